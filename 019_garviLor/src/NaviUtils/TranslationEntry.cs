/*
 * Pairs four string fields, de, en, fr and cz, with an eWizard value.
 */
using System;
using garviLor;

namespace NaviUtils {
    internal struct TranslationEntry  {

        public String de;
        public String en;
        public String fr;
        public String cz;
        public eWizard wizard;
    }
}
