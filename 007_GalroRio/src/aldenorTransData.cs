/*
 * Result codes for a transformation are grouped as general errors from 100 up and as 2D or 3D
 * point shortages. The dimension enum's values equal the axis count.
 */
namespace GalroRio
{
    public enum aldenorTransResult
    {
        NONE = 0,
        OK = 1,
        ERR_NoTransData = 100,
        ERR_DimensionMismatch = 101,

        ERR_2D_NotEnoughPoints = 1000,

        ERR_3D_NotEnoughPoints = 2000

    }
    public enum aldenorTransDimension
    {
        Trans_2D = 2,
        Trans_3D = 3
    }
}
