/*
 * Declares a class whose only member is an empty constructor.
 */
namespace zendeNia.Sensor
{
    public class Cl_Messystem
    {
        public Cl_Messystem()
        {
            
        }
    }
}
