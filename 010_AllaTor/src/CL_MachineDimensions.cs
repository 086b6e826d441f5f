using System;
using aldenor.GEO;
using talreLia;


namespace AllaTor
{
    /// <summary>
    /// Geometry of the machine, stored as dimensions.xml.
    /// </summary>
    public class CL_MachineDimensions
    {
        #region Properties

        public DateTime Created { get; set; }

        public DateTime Changed { get; set; }


        /// <summary>
        /// in 3d coordinate system:
        /// x: left = positive value
        /// y: front = positive value 
        /// z: up = positive value 
        /// 
        /// (local) mountpoint of boom realtive to receiver 
        /// </summary>
        public Point3D AntennenReceiverPunkt { get; set; }


        /// <summary>
        /// local mountpoint of boom relative to carrier
        /// </summary>
        public Point3D AuslegerbolzenMitte { get; set; }


        /// <summary>
        /// local mountpoint of non flipped boom relative to carrier
        /// </summary>
        public Point3D SchwenkauslegerDrehpunkt { get; set; }


        /// <summary>
        /// distance between mounting pins @ bucket when quickcouler is attached
        /// </summary>
        public Point3D BolzenAbstaendeSchnellwechsler { get; set; }

        /// <summary>
        /// Initialized here and again in the constructor to the origin.
        /// </summary>
        private Point3D m_schildUntenRechts = new Point3D(0, 0, 0);
        /// <summary>
        /// lower right point on the doser blade
        /// </summary>
        public Point3D SchildUntenRechts 
        {
            get
            {
                return m_schildUntenRechts;
            }
            set
            {
                m_schildUntenRechts = value;
            }
        }


        /// <summary>
        /// height of doser blade
        /// </summary>
        public double Hoehe { get; set; }


        /// <summary>
        /// width of doser blade
        /// </summary>
        public double Breite { get; set; }



        /// <summary>
        /// dimensions and angle range of boom
        /// </summary>
        public Cl_BoomDimensions DimAusleger { get; set; }

        /// <summary>
        /// dimensions and angle range of adjustable boom
        /// </summary>
        public Cl_BoomDimensions DimVerstellausleger { get; set; }

        /// <summary>
        /// dimensions and angle range of telescopic stick that elongats a standard stick
        /// </summary>
        public Cl_BoomDimensions DimStielverlaengerung { get; set; }


        /// <summary>
        /// dimensions and angle range of standard stick
        /// </summary>
        public Cl_BoomDimensions DimStiel { get; set; }


        /// <summary>
        /// angle between receiver axis and machine axis x at 0° sensor temperatur
        /// </summary>
        public double WinkelAntennenAuslegerachse { get; set; }


        #endregion


        public CL_MachineDimensions()
        {
            AntennenReceiverPunkt = new Point3D(0, 0, 0);
            AuslegerbolzenMitte = new Point3D(0, 0, 0);
            SchwenkauslegerDrehpunkt = new Point3D(0, 0, 0);
            BolzenAbstaendeSchnellwechsler = new Point3D(0, 0, 0);
            SchildUntenRechts = new Point3D(0, 0, 0);
            Hoehe = 0;
            // All zeros, so DefComplete fails for excavators until Breite, the boom and stick
            // lengths and both points are entered.
            Breite = 0;

            DimAusleger = new Cl_BoomDimensions();
            DimVerstellausleger = new Cl_BoomDimensions();
            DimStiel = new Cl_BoomDimensions();
            DimStielverlaengerung = new Cl_BoomDimensions();

            WinkelAntennenAuslegerachse = 0;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Point3D and boom values are assigned, not copied, so the copy may share them with this
        /// object; Created gets the current time.
        /// </summary>
        public CL_MachineDimensions Clone()
        {
            CL_MachineDimensions clTemp = new CL_MachineDimensions();
            clTemp.AntennenReceiverPunkt = AntennenReceiverPunkt;
            clTemp.AuslegerbolzenMitte = AuslegerbolzenMitte;
            clTemp.SchwenkauslegerDrehpunkt = SchwenkauslegerDrehpunkt;
            clTemp.BolzenAbstaendeSchnellwechsler = BolzenAbstaendeSchnellwechsler;
            clTemp.SchildUntenRechts = SchildUntenRechts;
            clTemp.Hoehe = Hoehe;
            clTemp.Breite = Breite;

            clTemp.DimVerstellausleger = DimVerstellausleger;
            clTemp.DimAusleger = DimAusleger;
            clTemp.DimStiel = DimStiel;
            clTemp.DimStielverlaengerung = DimStielverlaengerung;

            clTemp.WinkelAntennenAuslegerachse = WinkelAntennenAuslegerachse;

            return clTemp;



        }
    }
}
