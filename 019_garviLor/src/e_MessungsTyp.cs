/*
 * Numbers None as zero, followed by three gps variants numbered 1 to 3.
 */
namespace garviLor {
    public enum e_MessungsTyp {
        None = 0,
        gps_1_2 = 1,
        gps_2_3 = 2,
        gps_2_4 = 3
    }
}
