using System;
using System.Linq;
using talreLia;
using aldenor.GEO;

namespace AllaTor
{
    /// <summary>
    /// Bucket geometry plus user offsets, stored as dimensions.xml.
    /// </summary>
    public class CL_LoeffelDimensions
    {
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }

        /// <summary>
        /// this object holds the original dimensions that have been imported by a cad data file
        /// </summary>
        public Cl_BucketDimensions Dimensions { get; set; }

        /// <summary>
        /// angle offset converted from vendor to OBMENO sign for tilting bucket 
        /// </summary>
        public double OffsetTiltAxis { get; set; }

        /// <summary>
        /// angle offset specified by end user to compensate assemly tolerances (up-down)
        /// </summary>
        public double OffsetTiltAxis_V { get; set; }

        /// <summary>
        /// end user definable (leftright, frontback, updown) to compensate assembly arrangement for bucket transformation model 
        /// </summary>
        public Point3D Offset_G_GS { get; set; }

        public CL_LoeffelDimensions()
        {
            Created = DateTime.Now;
            OffsetTiltAxis_V = 0.0;
            Offset_G_GS = new Point3D(0, 0, 0);

        }

        /// <summary>
        /// Dimensions and Offset_G_GS are assigned, not copied, and may be shared; Created gets the
        /// current time.
        /// </summary>
        public CL_LoeffelDimensions Clone()
        {
            CL_LoeffelDimensions clLD = new CL_LoeffelDimensions();
            clLD.Dimensions = Dimensions;

            clLD.OffsetTiltAxis = OffsetTiltAxis;
            clLD.OffsetTiltAxis_V = OffsetTiltAxis_V;
            clLD.Offset_G_GS = Offset_G_GS;
            

            return clLD;
        }
    }


}
