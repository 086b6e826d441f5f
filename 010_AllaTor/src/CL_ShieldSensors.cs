/*
 * Holds only creation and change times, and Clone returns a fresh instance with default values.
 */
using System;

namespace AllaTor
{
    public class CL_ShieldSensors
    {
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }




        public CL_ShieldSensors Clone()
        {
            CL_ShieldSensors clS = new CL_ShieldSensors();


            return clS;
        }


    }


}
