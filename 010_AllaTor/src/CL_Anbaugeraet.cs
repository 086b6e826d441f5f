/*
 * Models an attachment as three parts, attributes, dimensions and sensors, all set from outside;
 * the attribute and dimension classes have no members.
 */
using aldenor.GEO;

namespace AllaTor
{
    /// <summary>
    /// representation of an attachment
    /// </summary>
    public class CL_Anbaugeraet
    {
        public CL_AnbauAttributes Attributes { get; set; }

        public CL_AnbauDimensions Dimensions { get; set; }

        public CL_Sensors Sensors { get; set; }
    }

    public class CL_AnbauAttributes
    {
    }

    public class CL_AnbauDimensions
    {
    }


}
