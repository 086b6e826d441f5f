/*
 * Named modem type with no members beyond the Cl_Object_Base constructors.
 */
using obmeno.Util;

namespace zendeNia
{
    public class Cl_GRSMmodemTyp : Cl_Object_Base
    {
        public Cl_GRSMmodemTyp() : base() { }
        public Cl_GRSMmodemTyp(string csName) : base(csName) { }
    }
}
