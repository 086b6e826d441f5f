// NMEA/proprietary sentence records of zendeNia.GNSS (the source was missing; the AllaTor copies in 010 are the template).
using System;

namespace zendeNia.GNSS
{
    public enum eSatelliteTyp
    {
        None,
        GPS,
        GLONASS,
        SBAS,
        GALILEO
    }

    public struct SatInfo
    {
        /// <summary>
        /// None is the first member, so a default SatInfo has SatelliteType None (0) and all
        /// numbers zero.
        /// </summary>
        public eSatelliteTyp SatelliteType;
        public int SvPrnNumber;
        public double Elevation;
        public double Azimuth;
        public int Db;
    }

    /// <summary>
    /// One GSV message. TotalNrInCycle and MessageNumber place it within its cycle of messages, and
    /// NrSatInView counts the satellites in view.
    /// </summary>
    public struct GPGSV_Data
    {
        public int TotalNrInCycle;
        public int MessageNumber;
        public int NrSatInView;
        /// <summary>
        /// The list is a reference, so copying the struct shares the same list rather than
        /// duplicating it.
        /// </summary>
        public System.Collections.Generic.List<SatInfo> SatList;
    }

    ////////////////////////////////////////////////////////////////

    public struct GSV_DataFull
    {
        public int NrSatInView;
        /// <summary>
        /// Also a reference, and null in a default GSV_DataFull until a list is assigned.
        /// </summary>
        public System.Collections.Generic.List<SatInfo> SatList;
    }

    ////////////////////////////////////////////////////////////////

    public struct GPGMP_Data
    {
        public DateTime Dt;
        public string MapProjId;
        public string MapZone;
        /// <summary>
        /// Hochwert and Rechtswert are the northing and easting in the projection named by
        /// MapProjId and MapZone.
        /// </summary>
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

    public struct GPGST_Data
    {
        /// <summary>
        /// The UTC time is kept as the plain number read from the sentence, not as a DateTime.
        /// </summary>
        public double UTC_Time;
        public double RMS_Value;
        public double sdev_majAxis; // (m)
        public double sdev_minAxis; // (m)
        public double orient_major; // (azimuth in °)
        public double sdev_latitude; // Standard deviation of latitude error (meters)
        public double sdev_longitude; // Standard deviation of longitude error (meters)
        public double sdev_altitude; // Standard deviation of altitude error (meters)
    }

    ////////////////////////////////////////////////////////////////
    ////////////////////////////////////////////////////////////////

    public struct RRE_Data
    {
        public int NrSat;
        public int SatId;
        public double RangeResidual;
        public double HRMS;
        public double VRMS;
    }

    ////////////////////////////////////////////////////////////////

    public struct PSSN_RBP_Data
    {
        public double UTC_Time;
        public double north;
        public double east;
        public double up;
        public e_RBx_QualityIndicator qualityIndicator;
        public double correctionAge;
        public string baseStationId; // korrespondiert mit station_id des RTCM-Objekts, um Zuordnung zu ermöglichen
    }

    ////////////////////////////////////////////////////////////////

    public struct PSSN_RBD_Data
    {
        public double UTC_Time;
        public double azimuth;
        public double elevation;
        public e_RBx_QualityIndicator qualityIndicator;
    }

    ////////////////////////////////////////////////////////////////

    //////////////////////////////////////////
    //GPPPM-Strukturen

    public enum e_GPPPM_POSITION_TYPE
    {
        /// <summary>
        /// Members count from 0 in this order, so a numeric position type maps by position: 4 is
        /// RTK_Fixed and 5 is RTK_Float. Reordering the members would change that mapping.
        /// </summary>
        No_Position,
        Autonomous_Position,
        DGPS,
        Not_used,
        RTK_Fixed,
        RTK_Float,
        Estimated,
        Manual,
        Simulation
    };

    //////////////////////////////////////////

    public enum e_RBx_QualityIndicator
    {
        /// <summary>
        /// The explicit values let a quality number from a sentence be cast straight to the enum. A
        /// 1 or 3 has no member; such a cast still succeeds but yields an unnamed value.
        /// </summary>
        Invalid = 0,
        DGPS = 2,
        RTK = 4,
        FloatRTK = 5
    };

    //////////////////////////////////////////

    public enum e_HRP_ModeIndicator
    {
        /// <summary>
        /// Mode numbers 0 to 4 are explicit. The names tell whether only heading and pitch, or also
        /// roll, were solved, and whether the solution is float or fixed.
        /// </summary>
        No_Attitude_Available = 0x00,
        H_P_float = 0x01,
        H_P_fixed = 0x02,
        H_P_R_float = 0x03,
        H_P_R_fixed = 0x04
    };


    public struct GPGGA_Data
    {
        public DateTime Dt;
        public double Latitude;
        /// <summary>
        /// The hemisphere is held apart from the number, in LatitudeDirection and
        /// LongitudeDirection.
        /// </summary>
        public string LatitudeDirection;
        public double Longitude;
        public string LongitudeDirection;
        public e_GPPPM_POSITION_TYPE PositionType;
        public int SatelliteCount;
        public double HDOP;
        public double correctionAge;
        public double Altitude;
        public double GeoidalSeparation;
        public string BaseStationId;
    }

    public struct GPHDT_Data
    {
        public double HeadingValue;
    }

    public struct GNGSA_Data
    {
        public char OutputMode;
        public int PositionIndicator;
        /// <summary>
        /// An array reference, so default(GNGSA_Data) leaves it null; check it before indexing.
        /// </summary>
        public int[] Satellites;
        public double PDOP;
    }

    public struct PSSN_HRP_Data
    {
        public double UTC_Time;
        public double heading;
        public double roll;
        public double pitch;
        public double stdDevH;
        public double stdDevR;
        public double stdDevP;
        /// <summary>
        /// Uses the e_HRP_ModeIndicator values above; a number outside 0 to 4 cast here has no
        /// name.
        /// </summary>
        public e_HRP_ModeIndicator modeIndicator;
    }
}
