/*
 * Numbers working modes 0 to 6; the zero default is simulation, not nothing.
 */
namespace garviLor {
    public enum eWorkingMode {
        simulation = 0,
        noGnss = 1,
        noSensors = 2,
        nothing = 3,
        hybrid = 4,
        joystick = 5,
        all = 6
    }
}
