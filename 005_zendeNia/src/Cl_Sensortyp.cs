/*
 * Named sensor type; Cl_Bagger holds one for OberwagensensorTyp and one for ArmsensorTyp.
 */
using obmeno.Util;

namespace zendeNia
{
    public class Cl_Sensortyp : Cl_Object_Base
    {
        public Cl_Sensortyp()
            : base()
        { }
        public Cl_Sensortyp(string csName) : base(csName) { }
    }
}
