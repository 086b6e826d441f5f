/*
 * Holds the latest values of a GGA position record in public fields. UpdateGGA replaces all ten of
 * them together under a lock. The lock is static, so updates on different instances also wait for
 * one another. LastGGA returns this same object, not a copy of its values.
 */
#region Using directives
using System;
using aldenor.GEO;
#endregion

namespace AllaTor
{
    public class GPGGA_Data
    {
        #region Variables
        public DateTime Dt;
        public double Latitude;
        public double Longitude;

        public e_GPPPM_POSITION_TYPE PositionType;
        public int SatelliteCount;
        public double HDOP;
        public double CorrectionAge;
        public double Altitude;
        public double GeoidalSeparation;
        public string BaseStationId;

        /// <summary>
        /// Static lock shared by every GPGGA_Data instance.
        /// </summary>
        private static readonly object _object = new object();
        #endregion

        #region Properties
        /// <summary>
        /// Returns this same instance, so readers see later updates made through UpdateGGA.
        /// </summary>
        public GPGGA_Data LastGGA
        { get { return this; } }
        #endregion

        #region Public methods
        public void UpdateGGA(
            DateTime dt,
            double latitude,
            double longitude,
            e_GPPPM_POSITION_TYPE positionType,
            int satelliteCount,
            double hdop,
            double correctionAge,
            double altitude,
            double geoidalSeparation,
            string baseStationId
            )
        {
            lock (_object)
            {
                Dt = dt;
                Latitude = latitude;
                Longitude = longitude;
                PositionType = positionType;
                SatelliteCount = satelliteCount;
                HDOP = hdop;
                CorrectionAge = correctionAge;
                Altitude = altitude;
                GeoidalSeparation = geoidalSeparation;
                BaseStationId = baseStationId;
            }
        }
        #endregion
    }
}
