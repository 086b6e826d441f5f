/*
 * Lists the sentence kinds passed to NmeaWaitTimeElapsed; GGA is 0.
 */
namespace CyneLia
{
    public enum eNmea { GGA, HDT, GSA, GST, GMP, GSV, HRP, RBP, RBD, RRE };
}
