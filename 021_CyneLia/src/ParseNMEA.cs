/*
 * Plain value holders for fields of parsed NMEA sentences: heading, map-projection position, DOP
 * and satellite selection, error statistics, and satellites in view. Nothing here parses or checks
 * the values.
 */
using System;
using System.Collections.Generic;
using obmeno.Util;

namespace CyneLia
{
    public struct GPHDT_Data
    {
        public double HeadingValue;
    }

    public struct GPGMP_Data
    {
        public DateTime Dt;
        public string MapProjId;
        public string MapZone;
        public double Hochwert;
        public double Rechtswert;
        public string ModeIndicator;
        public int NrOfSatellites;
        public double HDOP;
        public double Altitude;
        public double GeoidalSeparation;
        public double AgeOfDifferentialData;
        public string DiffRefStationId_And_Checksum;
    }

    public struct GNGSA_Data
    {
        public char OutputMode;
        public int PositionIndicator;
        /// <summary>
        /// These are structs, so copying one copies only this array reference, and both copies then
        /// share the same satellite numbers.
        /// </summary>
        public int[] Satellites;
        public double PDOP;
    }

    public struct GPGST_Data
    {
        public double UTC_Time;
        public double RMS_Value;
        public double sdev_majAxis;
        public double sdev_minAxis;
        public double orient_major;
        public double sdev_latitude;
        public double sdev_longitude;
        public double sdev_altitude;
    }
    public struct GPGSV_Data
    {
        public int TotalNrInCycle;
        public int MessageNumber;
        public int NrSatInView;
        /// <summary>
        /// As with Satellites, a copied struct shares this list, and a default-initialised struct
        /// leaves it null.
        /// </summary>
        public List<SatInfo> SatList;
    }

    public struct GSV_DataFull
    {
        public int NrSatInView;
        public List<SatInfo> SatList;
    }
}
