/*
 * Named radio modem type with no data beyond Cl_Object_Base.
 */
using obmeno.Util;

namespace zendeNia
{
    public class Cl_FunkmodemTyp : Cl_Object_Base
    {
        public Cl_FunkmodemTyp() : base() { }
        public Cl_FunkmodemTyp(string csName) : base(csName) { }
    }
}
