/*
 * Names the units in which an inclination value can be given.
 */
namespace AllaTor
{
    public enum unit_inclination
    {
        degree,
        percent,
        unitFraction
    }
}
