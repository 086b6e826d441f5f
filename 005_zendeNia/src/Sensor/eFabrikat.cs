/*
 * Five sensor manufacturers valued 0 to 4 in declaration order, so an unset field reads as TwoE.
 */
namespace zendeNia.Sensor
{
    public enum eFabrikat
    {
        TwoE,
        Posital,
        Kübler,
        Vemcon,
        Epsilon
    }
}
