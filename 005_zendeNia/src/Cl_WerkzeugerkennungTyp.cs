/*
 * Named type with no members beyond Cl_Object_Base; Cl_Bagger holds one as WerkzeugerkennungTyp.
 */
using obmeno.Util;

namespace zendeNia
{
    public class Cl_WerkzeugerkennungTyp : Cl_Object_Base
    {
        public Cl_WerkzeugerkennungTyp()
            : base()
        { }
        public Cl_WerkzeugerkennungTyp(string csName) : base (csName)
        { }

    }
}
