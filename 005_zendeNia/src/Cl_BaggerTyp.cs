/*
 * Named excavator type with no data beyond Cl_Object_Base.
 */
using obmeno.Util;

namespace zendeNia
{
    public class Cl_BaggerTyp : Cl_Object_Base
    {
        public Cl_BaggerTyp() : base(){}
        public Cl_BaggerTyp(string csName) : base(csName) { }
    }
}
