/*
 * Process-wide start/stop flags that callbacks write and Core reads; all start false.
 */
namespace Navi40CoreInterfaces
{
    public static class Control
    {
        public static bool YesNo = false;
        public static bool cockpitYesNo = false;
        public static bool RoverYesNo = false;
    } 
}
