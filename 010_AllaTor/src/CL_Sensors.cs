/*
 * Wraps the collection of all sensors with creation and change times; Clone gives the same
 * Sensoren value to a new wrapper, which gets its own Created.
 */
using System;

namespace AllaTor
{
    public class CL_Sensors
    {
        #region Properties
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }


        /// <summary>
        /// holds all available sensors
        /// </summary>
        public Cl_All_Sensoren Sensoren { get; set; }

        #endregion //Properties

        public CL_Sensors()
        {
            Created = DateTime.Now;

        }

        public CL_Sensors Clone()
        {
            CL_Sensors clTemp = new CL_Sensors();
            clTemp.Sensoren = Sensoren;


            return clTemp;

        }

    }
}
