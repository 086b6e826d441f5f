/*
 * Holds one plate entry: a display name, two numeric values and three flags that decide for which
 * of the V6, V8 and V10 WA compressor types the plate picker offers it.
 */
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Schüttlagenassistent
{
    public class CL_Platten
    {
        public string Typ { get; set; }
        public double Breite { get; set; }
        public double Schüttlage { get; set; }

        public bool V6 { get; set; }
        public bool V8 { get; set; }
        public bool V10 { get; set; }

        public CL_Platten()
        {
            Typ = string.Empty;
            Breite = 0.0;
            Schüttlage = 0.0;
            V6 = false;
            V8 = false;
            V10 = false;
        }

        public CL_Platten(string typ, double breite, double schüttlage, bool v6, bool v8, bool v10)
        {
            Typ =typ;
            Breite = breite;
            Schüttlage = schüttlage;
            V6 = v6;
            V8 = v8;
            V10 = v10;
        }

        /// <summary>
        /// Builds a new instance with all six properties copied, so changing the copy leaves this
        /// entry unchanged.
        /// </summary>
        public CL_Platten Clone()
        {
            CL_Platten neuerEintrag = new CL_Platten();
            neuerEintrag.Typ = Typ;
            neuerEintrag.Breite = Breite;
            neuerEintrag.Schüttlage = Schüttlage;
            neuerEintrag.V6 = V6;
            neuerEintrag.V8 = V8;
            neuerEintrag.V10 = V10;
            return neuerEintrag;
        }
    }
}
