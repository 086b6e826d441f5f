/*
 * Empty internal class with only a parameterless constructor.
 */
using aldenor.Tools;


namespace zendeNia
{
    class Cl_Einheiten
    {
        public Cl_Einheiten()
        {
        }
    }
}
