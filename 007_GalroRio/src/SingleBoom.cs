/*
 * Holds one Cl_Boom_Hls in a settable property named cabin.
 */
namespace GalroRio
{
    public class SingleBoom
    {
        public Cl_Boom_Hls cabin { get; set; }
    }
}
