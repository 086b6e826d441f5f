/*
 * Holds the receiver and sensor connections with creation and change times. Clone carries over
 * only the two connections, so the copy gets its own Created and a default Changed.
 */
using System;

namespace AllaTor
{
    public class CL_Connections
    {
        #region Properties
        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }

        public Cl_Connection ReceiverConnection { get; set; }

        public Cl_Connection SensorConnection { get; set; }

        #endregion //Properties

        public CL_Connections()
        {
            Created = DateTime.Now;

        }

        public CL_Connections Clone()
        {
            CL_Connections clTemp = new CL_Connections();
            clTemp.ReceiverConnection = ReceiverConnection;
            clTemp.SensorConnection = SensorConnection;

            return clTemp;

        }
    }

}
