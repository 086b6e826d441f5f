/*
 * Five CAN bus formats valued 0 to 4; an unset field defaults to Long, while None sits at 2.
 */
namespace zendeNia.Sensor
{
    internal enum eCanbusFormat
    {
        Long,
        Short,
        None,
        Obmeno,
        Schwenkausleger
    }
}
