/*
 * Holds the setup of a machine, its attachments (CL_Löffel, CL_Shield) and the last working
 * configuration, and stores them as XML. CL_Machine and CL_Löffel write each part (attributes,
 * dimensions, sensors, connections) as its own file, such as attributes.xml, into one folder per
 * machine or attachment. That folder is built from a fixed root, the names and the machine type.
 * Each Serialize method writes a fresh container made by the part's Clone. DefComplete methods
 * judge from the type and from products of dimension values whether enough data is filled in.
 * CL_MachineUserConfig bundles one machine, one CL_Löffel and one shield into a single file named
 * by the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using aldenor.GEO;
using zendeNia;
using zendeNia.Sensor;
using obmeno.Util;


namespace GalvoNix
{
    // *******************************************************************************************
    // classs FÜR MASCHINEN
    // *******************************************************************************************


	public class CL_Machine
		{
			/// <summary>
			/// Root for machine folders that do not go under DefaultPathCaterpillar; one machine's
			/// folder is this root plus Name.
			/// </summary>
			internal string DefaultPath
				{
				get { return @"C:\obmeno-pilot-data\current\Maschine\Bagger"; }
				}
			/// <summary>
			/// Root for the Raupe group. The Serialize methods switch Path here for Raupe,
			/// RaupeSimulator and RaupeAutomatisiert, while the three-argument constructor does so
			/// only for Raupe.
			/// </summary>
			internal string DefaultPathCaterpillar
				{
				get { return @"C:\obmeno-pilot-data\current\Maschine\Raupe"; }
				}

		public CL_MachineAttributes Attributes { get; set; }
		public CL_MachineDimensions Dimensions { get; set; }
		public CL_Sensors           Sensors    { get; set; }
		public CL_Connections       Connections{ get; set; }
		/// <summary>
		/// Path is not written to XML, so a machine read back from XML has no folder until Path is
		/// assigned again. The Serialize methods rebuild it from Name only for the Raupe group.
		/// </summary>
		[XmlIgnore]
		public String               Path       { get; set; }
		public String               Name       { get; set; }


		/// <summary>
		/// Creates empty parts but leaves Name and Path null and touches no folder; XmlSerializer,
		/// used by CL_MachineUserConfig, needs a public parameterless constructor like this one.
		/// </summary>
		public CL_Machine()
			{
			Attributes = new CL_MachineAttributes();         //Attributes
			Dimensions = new CL_MachineDimensions();         //Dimensions
			Sensors    = new CL_Sensors();                   //Sensors
			Connections= new CL_Connections();               //Connections
			}


        /// <summary>
        /// Creates the folder under DefaultPath at once, whatever type the machine gets later.
        /// Attributes.Name mirrors Name so the name also travels with the attributes part.
        /// </summary>
        public CL_Machine(string name)
			{
			Name          = name;
			Path          = System.IO.Path.Combine(DefaultPath, Name);
			if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }

			Attributes    = new CL_MachineAttributes();         //Attributes
			Attributes.Name = name;
			Dimensions    = new CL_MachineDimensions();         //Dimensions
			Sensors       = new CL_Sensors();                   //Sensors
			Connections   =    new CL_Connections();            //Connections
			}


		/// <summary>
		/// Attributes.Typ is not taken from mt, so it stays None until the caller sets it; mt only
		/// picks the folder.
		/// </summary>
		public CL_Machine(string name, MaschinenTyp mt)
			{
			Name          = name;
            // Only MaschinenTyp.Raupe picks the Raupe root here. RaupeSimulator,
            // RaupeAutomatisiert and every other value get a folder under DefaultPath, which the
            // Serialize methods later replace for the whole Raupe group.
            if      (mt == MaschinenTyp.Raupe)
                { Path    = System.IO.Path.Combine(DefaultPathCaterpillar, Name); }
            else
                { Path    = System.IO.Path.Combine(DefaultPath, Name); }

            if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }

			Attributes    = new CL_MachineAttributes();         //Attributes
			Attributes.Name = name;
			Dimensions    = new CL_MachineDimensions();         //Dimensions
			Sensors       = new CL_Sensors();                   //Sensors
			Connections   =    new CL_Connections();            //Connections
			}




		/// <summary>
		/// Klonmethode
		/// </summary>
		public CL_Machine Clone()
			{
			// Uses the named constructor when Name is set, so cloning creates the Bagger\<Name>
			// folder if it is missing. The parts are shared with the original, not copied.
			CL_Machine Machine_Clone = (this.Name == null) ? new CL_Machine() : new CL_Machine(this.Name);
			Machine_Clone.Attributes  = this.Attributes;
			Machine_Clone.Dimensions  = this.Dimensions;
			Machine_Clone.Sensors     = this.Sensors;
			Machine_Clone.Connections = this.Connections;

			return Machine_Clone;
			}


		public bool SerializeAttributes()
			{
			// The snapshot carries Name, Typ and the five flags. Created is the clone's
			// construction time and Changed keeps its default, so neither comes from this object.
			CL_MachineAttributes _Attributes = Attributes.Clone();
            // For the Raupe group Path is rebuilt from Name under the Raupe root, overwriting any
            // earlier value. For every other type Path must already be set, because Path.Combine
            // throws on a null first argument.
            if ((Attributes.Typ == MaschinenTyp.Raupe) || (Attributes.Typ == MaschinenTyp.RaupeSimulator) || (Attributes.Typ == MaschinenTyp.RaupeAutomatisiert))
                {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
                }

			// Creates the folder when missing so the write has a target, for example on the first
			// save of a Raupe machine built with the parameterless constructor.
			if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
			// Returns the helper's bool result unchanged; no exception handling is added here.
			return Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "attributes.xml"),
				_Attributes);
			}

        public bool SerializeDimensions()
            {
            // Same folder handling as SerializeAttributes; the snapshot holds the current
            // dimension values taken through CL_MachineDimensions.Clone.
            CL_MachineDimensions _Dimensions = Dimensions.Clone();

            if ((Attributes.Typ == MaschinenTyp.Raupe) || (Attributes.Typ == MaschinenTyp.RaupeSimulator) || (Attributes.Typ == MaschinenTyp.RaupeAutomatisiert))
                {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
                }

            if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
			return Cl_XmlSerDeser<CL_MachineDimensions>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "dimensions.xml"),
				_Dimensions);
            }

        public bool SerializeSensors()
			{
            // Path and folder are settled before the sensor list is touched, so a failure here
            // leaves the list unchanged.
            if ((Attributes.Typ == MaschinenTyp.Raupe) || (Attributes.Typ == MaschinenTyp.RaupeSimulator) || (Attributes.Typ == MaschinenTyp.RaupeAutomatisiert))
                {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
                }
            if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
			// The Modbus removals below must act on the clone's list, but Clone copies only the
			// Sensoren reference, so the Find and Remove calls reach the same Cl_All_Sensoren
			// object that this machine holds. The removed entries are put back at their places
			// after writing.
			CL_Sensors _Sensors = Sensors.Clone();
            // Only the first Schwenkloeffelsensor is found and kept out of sensors.xml; a second
            // entry of that type would stay in the list and be written.
            CL_Sensor_Modbus modbus = _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(delegate(CL_Sensor_Modbus o) { return o.SensorTyp == eSensor.Schwenkloeffelsensor; });
            // The index is read before the removal so the sensor can go back to the same position.
            int modbusIndex = _Sensors.Sensoren.Sensoren_Modbus.Sensoren.IndexOf(modbus);
            if (modbus != null) { _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Remove(modbus); }
            CL_Sensor_Modbus modbus2 = _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(delegate(CL_Sensor_Modbus o) { return o.SensorTyp == eSensor.Mastsensor; });
            // This index is read after the first removal and so refers to the shortened list,
            // which is why the finally block restores the Mastsensor first.
            int modbus2Index = _Sensors.Sensoren.Sensoren_Modbus.Sensoren.IndexOf(modbus2);
            if (modbus2 != null) { _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Remove(modbus2); }
            // The finally block runs even when writing throws, so the live list is put back on
            // every path.
            try
                {
			    return Cl_XmlSerDeser<CL_Sensors>.SerializeXmlFile(
                    System.IO.Path.Combine(Path, "sensors.xml"),
				    _Sensors);
                }
            finally
                {
                // Example: for [A, S, B, M], with S the Schwenkloeffelsensor and M the Mastsensor,
                // modbusIndex is 1. Removing S leaves [A, B, M], so modbus2Index is 2, and
                // removing M leaves [A, B]. Inserting M at 2 gives [A, B, M], then S at 1 gives
                // [A, S, B, M]. Inserting S first would give [A, S, M, B].
                if (modbus2 != null) { _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Insert(modbus2Index, modbus2); }
                if (modbus != null) { _Sensors.Sensoren.Sensoren_Modbus.Sensoren.Insert(modbusIndex, modbus); }
                }
			}

        public bool SerializeConnections()
			{
			// Same folder handling as the other Serialize methods; the snapshot holds the receiver
			// and sensor connections of this machine.
			CL_Connections _Connections = Connections.Clone();

            if ((Attributes.Typ == MaschinenTyp.Raupe) || (Attributes.Typ == MaschinenTyp.RaupeSimulator) || (Attributes.Typ == MaschinenTyp.RaupeAutomatisiert))
                {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
                }

			if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
			return Cl_XmlSerDeser<CL_Connections>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "connections.xml"),
				_Connections);
			}

		public bool DefComplete()
            {

			// Checks Attributes.Name, not the Name property, so a machine made with the
			// parameterless constructor fails here until Attributes.Name is filled. Rover,
			// RoverSimulator and the whole Raupe group then pass without any dimension check.
			if     (Attributes.Typ == MaschinenTyp.None || string.IsNullOrEmpty(Attributes.Name)) { return false; }


			else if ((Attributes.Typ == MaschinenTyp.RoverSimulator) || (Attributes.Typ == MaschinenTyp.Rover) || (Attributes.Typ == MaschinenTyp.RaupeSimulator) || (Attributes.Typ == MaschinenTyp.Raupe) || (Attributes.Typ == MaschinenTyp.RaupeAutomatisiert)) { return true; }

            else if ((Dimensions.Breite * 
                Dimensions.DimAusleger.Length *
                Dimensions.DimStiel.Length *
                Dimensions.AuslegerbolzenMitte.X *
                Dimensions.AuslegerbolzenMitte.Y *
                Dimensions.AntennenReceiverPunkt.X *
                Dimensions.AntennenReceiverPunkt.Y) == 0)
                {
                // Reached when the product of the seven values is 0, which happens as soon as any
                // one of them is 0. For example, Breite 2.5, boom length 6 and stick length 0 give
                // 0 and false. Only zero fails; negative values pass. A fresh CL_MachineDimensions
                // holds zeros, so a machine of any other type with nothing entered is reported
                // incomplete.
                return false;
                }

			else { return true; }
			} //Methode
		} //Klasse

    public class CL_Anbaugeraet
        {
        public CL_AnbauAttributes   Attributes { get; set; }
        public CL_AnbauDimensions   Dimensions { get; set; }
        public CL_Sensors           Sensors    { get; set; }

        public CL_Anbaugeraet()
            {}
        } //class


    public class CL_AnbauAttributes
        {
        public CL_AnbauAttributes()
            {}
        } //class

    public class CL_AnbauDimensions
        {
        public CL_AnbauDimensions()
            {}
        } //class



    /// <summary>
    /// Type and five equipment flags of a machine. Each flag has a Specified companion that is kept
    /// in step with Typ and decides whether XmlSerializer writes that flag.
    /// </summary>
    public class CL_MachineAttributes
		{
		public DateTime Created { get; set; }
		public DateTime Changed { get; set; }

		public String   Name    { get; set; }

        /// <summary>
        /// Starts at None. The constructor also sets Typ through the property, which runs the
        /// setter and turns all five Specified flags true.
        /// </summary>
        private MaschinenTyp m_typ = MaschinenTyp.None;
        public MaschinenTyp Typ
            {
            // The getter derives the five Specified flags from m_typ again on every read, so a
            // flag changed by hand holds only until Typ is next read or set.
            get
                {
                // Raupe group: none of the five flags are written.
                if ((m_typ == MaschinenTyp.Raupe) || (m_typ == MaschinenTyp.RaupeSimulator) || (m_typ == MaschinenTyp.RaupeAutomatisiert))
                    {
                    this.VerstellauslegerSpecified   = false;
                    this.SchwenkauslegerSpecified    = false;
                    this.StielverlaengerungSpecified = false;
                    this.SchnellwechslerSpecified    = false;
                    this.LoeffelBaggerunabhaengigSpecified = false;
                    }
                else if ((m_typ == MaschinenTyp.Lader) || (m_typ == MaschinenTyp.LaderSimulator))
                    {
                    this.VerstellauslegerSpecified = false;
                    this.SchwenkauslegerSpecified = false;
                    this.StielverlaengerungSpecified = false;
                    this.SchnellwechslerSpecified = true;
                    this.LoeffelBaggerunabhaengigSpecified = false;
                    }
                else
                    {
                    this.VerstellauslegerSpecified = true;
                    this.SchwenkauslegerSpecified = true;
                    this.StielverlaengerungSpecified = true;
                    this.SchnellwechslerSpecified = true;
                    this.LoeffelBaggerunabhaengigSpecified = true;
                    }
                return m_typ;
                }
            set
                {
                // The value is stored first, so the m_typ tests below already see the new type;
                // mixing value and m_typ in the first test makes no difference at this point.
                m_typ = value;
                if ((value == MaschinenTyp.Raupe) || (value == MaschinenTyp.RaupeSimulator) || (m_typ == MaschinenTyp.RaupeAutomatisiert))
                    {
                    this.VerstellauslegerSpecified = false;
                    this.SchwenkauslegerSpecified = false;
                    this.StielverlaengerungSpecified = false;
                    this.SchnellwechslerSpecified = false;
                    this.LoeffelBaggerunabhaengigSpecified = false;
                    }
                else if ((m_typ == MaschinenTyp.Lader) || (m_typ == MaschinenTyp.LaderSimulator))
                    {
                    this.VerstellauslegerSpecified = false;
                    this.SchwenkauslegerSpecified = false;
                    this.StielverlaengerungSpecified = false;
                    this.SchnellwechslerSpecified = true;
                    this.LoeffelBaggerunabhaengigSpecified = false;
                    }
                else
                    {
                    this.VerstellauslegerSpecified = true;
                    this.SchwenkauslegerSpecified = true;
                    this.StielverlaengerungSpecified = true;
                    this.SchnellwechslerSpecified = true;
                    this.LoeffelBaggerunabhaengigSpecified = true;
                    }
                }
            }

		/// <summary>
		/// The flags keep their values whatever Typ is; only whether they appear in the XML depends
		/// on the matching Specified property.
		/// </summary>
		public bool Verstellausleger { get; set; }
		public bool Schwenkausleger { get; set; }
		public bool Stielverlaengerung { get; set; }
		public bool Schnellwechsler { get; set; }
        public bool LoeffelBaggerunabhaengig { get; set; }
        /// <summary>
        /// XmlSerializer treats a bool named after a member plus "Specified" as the switch for
        /// writing that member, and XmlIgnore keeps the switch itself out of the file. DefaultValue
        /// does not set the property; its value comes from the Typ setter.
        /// </summary>
        [XmlIgnore]
        [DefaultValue(true)]
        public bool VerstellauslegerSpecified { get; set; }
        [XmlIgnore]
        [DefaultValue(true)]
        public bool SchwenkauslegerSpecified { get; set; }
        [XmlIgnore]
        [DefaultValue(true)]
        public bool StielverlaengerungSpecified { get; set; }
        [XmlIgnore]
        [DefaultValue(true)]
        public bool SchnellwechslerSpecified { get; set; }
        [XmlIgnore]
        [DefaultValue(true)]
        public bool LoeffelBaggerunabhaengigSpecified { get; set; }


		/// <summary>
		/// Changed is left at its default; only Created is stamped.
		/// </summary>
		public CL_MachineAttributes()
			{
			Name          = string.Empty;
			Typ           = MaschinenTyp.None;
			Verstellausleger = false;
			Schwenkausleger  = false;
			Stielverlaengerung = false;
			Schnellwechsler = false;
            LoeffelBaggerunabhaengig = false;

			Created       = DateTime.Now;
			} //Konstruktor


		public CL_MachineAttributes Clone()
			{
			CL_MachineAttributes BagA_Clone = new CL_MachineAttributes() { };

            BagA_Clone.Name         = this.Name;
			// Reading this.Typ runs the getter, which also refreshes this object's Specified
			// flags. Assigning it runs the clone's setter, so the clone's flags match the type.
			BagA_Clone.Typ          = this.Typ;
			BagA_Clone.Verstellausleger = this.Verstellausleger;
			BagA_Clone.Schwenkausleger  = this.Schwenkausleger;
			BagA_Clone.Stielverlaengerung = this.Stielverlaengerung;
			BagA_Clone.Schnellwechsler  = this.Schnellwechsler;
            BagA_Clone.LoeffelBaggerunabhaengig  = this.LoeffelBaggerunabhaengig;

			return BagA_Clone;
			}
		} //Klasse MaschinenAttribut


	public class CL_MachineDimensions
		{
		/// <summary>
		/// Gives every point and boom part an object, so CL_Machine.DefComplete can read lengths
		/// and coordinates of a fresh instance; they read 0 there and the check fails.
		/// </summary>
		public CL_MachineDimensions()
			{
            AntennenReceiverPunkt   = new Point3D(0, 0, 0);
            AuslegerbolzenMitte    = new Point3D(0, 0, 0);
            SchwenkauslegerDrehpunkt = new Point3D(0, 0, 0);
            BolzenAbstaendeSchnellwechsler  = new Point3D(0, 0, 0);
            SchildUntenRechts = new Point3D(0, 0, 0);

            Hoehe                = 0;
			Breite               = 0;
            DimAusleger          = new talreLia.Cl_BoomDimensions();
            DimVerstellausleger  = new talreLia.Cl_BoomDimensions();
            DimStiel             = new talreLia.Cl_BoomDimensions();
            DimStielverlaengerung = new talreLia.Cl_BoomDimensions();

            Created              = DateTime.Now;
            WinkelAntennenAuslegerachse = 0;
			}

		public CL_MachineDimensions Clone()
			{
			// The points and boom dimension objects are assigned straight from this object without
			// calling a Clone on them. Created is new and Changed is not carried over.
			CL_MachineDimensions BagD_Clone = new CL_MachineDimensions() { };

			BagD_Clone.AntennenReceiverPunkt  = this.AntennenReceiverPunkt;
			BagD_Clone.AuslegerbolzenMitte    = this.AuslegerbolzenMitte;
            BagD_Clone.SchwenkauslegerDrehpunkt = this.SchwenkauslegerDrehpunkt;
            BagD_Clone.BolzenAbstaendeSchnellwechsler  = this.BolzenAbstaendeSchnellwechsler;
            BagD_Clone.SchildUntenRechts      = this.SchildUntenRechts;

			BagD_Clone.Hoehe                = this.Hoehe;
			BagD_Clone.Breite               = this.Breite;
            BagD_Clone.DimVerstellausleger  = this.DimVerstellausleger;
            BagD_Clone.DimAusleger          = this.DimAusleger;
            BagD_Clone.DimStiel             = this.DimStiel;
            BagD_Clone.DimStielverlaengerung = this.DimStielverlaengerung;

            BagD_Clone.WinkelAntennenAuslegerachse = this.WinkelAntennenAuslegerachse;

			return BagD_Clone;
			} //Methode



        DateTime _created;
        DateTime _changed;

        public DateTime Created
            {
            get { return _created; }
            set { _created = value; }
            }

        public DateTime Changed
            {
            get { return _changed; }
            set { _changed = value; }
            }


        Point3D _AntennenReceiverPunkt;
        public Point3D AntennenReceiverPunkt
            {
            get { return _AntennenReceiverPunkt; }
            set { _AntennenReceiverPunkt = value; }
            }

        Point3D _auslegerbolzenMitte;
        public Point3D AuslegerbolzenMitte
            {
            get { return _auslegerbolzenMitte; }
            set { _auslegerbolzenMitte = value; }
            }

        Point3D _schwenkauslegerDrehpunkt;
        public Point3D SchwenkauslegerDrehpunkt
            {
            get { return _schwenkauslegerDrehpunkt; }
            set { _schwenkauslegerDrehpunkt = value; }
            }

        Point3D _bolzenAbstaendeSchnellwechsler;
        public Point3D BolzenAbstaendeSchnellwechsler
            {
            get { return _bolzenAbstaendeSchnellwechsler; }
            set { _bolzenAbstaendeSchnellwechsler = value; }
            }

        Point3D _SchildUntenRechts = new Point3D(0, 0, 0);
        public Point3D SchildUntenRechts
            {
            get { return _SchildUntenRechts; }
            set { _SchildUntenRechts = value; }
            }

        double _Hoehe;
        public double Hoehe
            {
            get { return _Hoehe; }
            set { _Hoehe = value; }
            }

        double _Breite;
        public double Breite
            {
            get { return _Breite; }
            set { _Breite = value; }
            }

        talreLia.Cl_BoomDimensions _dimAusleger;
        public talreLia.Cl_BoomDimensions DimAusleger
            {
            get { return _dimAusleger; }
            set { _dimAusleger = value; }
            }

        talreLia.Cl_BoomDimensions _dimVerstellausleger;
        public talreLia.Cl_BoomDimensions DimVerstellausleger
            {
            get { return _dimVerstellausleger; }
            set { _dimVerstellausleger = value; }
            }

        talreLia.Cl_BoomDimensions _dimStiel;
        public talreLia.Cl_BoomDimensions DimStiel
            {
            get { return _dimStiel; }
            set { _dimStiel = value; }
            }

        talreLia.Cl_BoomDimensions _dimStielverlaengerung;
        public talreLia.Cl_BoomDimensions DimStielverlaengerung
            {
            get { return _dimStielverlaengerung; }
            set { _dimStielverlaengerung = value; }
            }

        double _WinkelAntennenAuslegerachse;
        public double WinkelAntennenAuslegerachse
            {
            get { return _WinkelAntennenAuslegerachse; }
            set { _WinkelAntennenAuslegerachse = value; }
            }

        }  //class


	/// <summary>
	/// Sensoren is not created by the constructor and stays null until assigned.
	/// CL_Machine.SerializeSensors reads Sensoren.Sensoren_Modbus.Sensoren, so it must be set
	/// before saving.
	/// </summary>
	public class CL_Sensors
		{
		DateTime _created;
		DateTime _changed;

		public DateTime Created
			{
			get { return _created; }
			set { _created = value; }
			}

		public DateTime Changed
			{
			get { return _changed; }
			set { _changed = value; }
			}

        Cl_All_Sensoren _Sensoren;
        public Cl_All_Sensoren Sensoren
            {
            get { return _Sensoren; }
            set { _Sensoren = value; }
            }


		public CL_Sensors()
			{
			_created = DateTime.Now;
			} //Konstruktor


		public CL_Sensors Clone()
			{
			// Created is the clone's own time and Changed is not carried over.
			CL_Sensors BagS_Clone = new CL_Sensors() { };
            BagS_Clone.Sensoren = this.Sensoren;
			return BagS_Clone;
			}
		} //Klasse MaschineSensor


    /// <summary>
    /// ReceiverConnection and SensorConnection stay null until assigned; the constructor only
    /// stamps Created.
    /// </summary>
    public class CL_Connections
        {
        DateTime _created;
        DateTime _changed;

        public DateTime Created
            {
            get { return _created; }
            set { _created = value; }
            }

        public DateTime Changed
            {
            get { return _changed; }
            set { _changed = value; }
            }

        Cl_Connection _ReceiverConnection;
        public Cl_Connection ReceiverConnection
            {
            get { return _ReceiverConnection; }
            set { _ReceiverConnection = value; }
            }

        Cl_Connection _SensorConnection;
        public Cl_Connection SensorConnection
            {
            get { return _SensorConnection; }
            set { _SensorConnection = value; }
            }


        public CL_Connections()
            {
            _created = DateTime.Now;
            } //Konstruktor


        public CL_Connections Clone()
            {
            CL_Connections Bag_Clone = new CL_Connections() { };
            Bag_Clone.ReceiverConnection = ReceiverConnection;
            Bag_Clone.SensorConnection   = SensorConnection;

            return Bag_Clone;
            }
        } //class


    public class CL_Löffel
        {
        /// <summary>
        /// Attachment folders sit below the machine folder under this root, for every type outside
        /// the Raupe group.
        /// </summary>
        internal string DefaultPath
            {
            get { return @"C:\obmeno-pilot-data\current\Maschine\Bagger"; }
            }
        internal string DefaultPathCaterpillar
            {
            get { return @"C:\obmeno-pilot-data\current\Maschine\Raupe"; }
            }

        public CL_LoeffelAttributes Attributes { get; set; }
        public CL_LoeffelDimensions Dimensions { get; set; }
        /// <summary>
        /// Used instead of Dimensions for Lader machines; the three-argument constructor creates
        /// only one of the two.
        /// </summary>
        public talreLia.Cl_LoadingShovelDimensions LSdimensions { get; set; }
        public CL_LoeffelSensors    Sensors    { get; set; }
        [XmlIgnore]
        public String               Path       { get; set; }
        public String               Name       { get; set; }


        /// <summary>
        /// Leaves every part, Name and Path null. XmlSerializer, Clone and CL_MachineUserConfig use
        /// this constructor.
        /// </summary>
        public CL_Löffel()
            { }


        /// <summary>
        /// The folder is always &lt;DefaultPath&gt;\&lt;bagger&gt;\Löffel\&lt;name&gt;, whatever
        /// the machine type. Attributes.Typ stays None.
        /// </summary>
        public CL_Löffel(string bagger, string name)
            {
            Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name);
            if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
            Name = name;

            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;

            Dimensions = new CL_LoeffelDimensions();
            Dimensions.Dimensions = new talreLia.Cl_BucketDimensions();

            Sensors = new CL_LoeffelSensors();
            }


        public CL_Löffel(string bagger, string name, MaschinenTyp mt)
            {
            // Example: bagger "B1", name "L2" and mt Lader give <DefaultPath>\B1\Ladeschaufel\L2.
            // The Raupe group gets a "Schild" folder under the Raupe root, the same place
            // CL_Shield uses.
            if ((mt == MaschinenTyp.Raupe) || (mt == MaschinenTyp.RaupeSimulator) || (mt == MaschinenTyp.RaupeAutomatisiert))
                { Path = System.IO.Path.Combine(DefaultPathCaterpillar, bagger, "Schild", name); }
            else if ((mt == MaschinenTyp.Lader) || (mt == MaschinenTyp.LaderSimulator))
                { Path = System.IO.Path.Combine(DefaultPath, bagger, "Ladeschaufel", name); }
            else
                { Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name); }

            if (!Directory.Exists(Path)) { Directory.CreateDirectory(Path); }
            Name = name;

            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;

            // The other dimensions part stays null. SerializeDimensions and DefComplete choose by
            // Attributes.Typ, which this constructor leaves None, so the caller must set
            // Ladeschaufel for a Lader attachment before saving its dimensions.
            if ((mt == MaschinenTyp.Lader) || (mt == MaschinenTyp.LaderSimulator))
                {
                LSdimensions = new talreLia.Cl_LoadingShovelDimensions();
                }
            else
                {
                Dimensions = new CL_LoeffelDimensions();
                Dimensions.Dimensions = new talreLia.Cl_BucketDimensions();
                }

            Sensors = new CL_LoeffelSensors();
            }


        /// <summary>
        /// Klonmethode
        /// </summary>
        public CL_Löffel Clone()
            {
            // Attributes, Dimensions and Sensors are the same objects as in the original. Path and
            // Name are not copied, so the clone cannot be saved until Path is set.
            CL_Löffel Loeffel_Clone = new CL_Löffel();

            Loeffel_Clone.Attributes   = this.Attributes;
            Loeffel_Clone.Dimensions   = this.Dimensions;
            Loeffel_Clone.LSdimensions = this.LSdimensions;
            Loeffel_Clone.Sensors      = this.Sensors;

            return Loeffel_Clone;
            }

        public bool SerializeAttributes()
            {
            // Path must be set, which only the named constructors do. Unlike CL_Machine, no folder
            // is created here, so the write relies on the constructor having made it.
            CL_LoeffelAttributes _Attributes = Attributes.Clone();
            return Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "attributes.xml"),
                _Attributes);
            }

        public bool SerializeDimensions()
            {
            // Both branches write dimensions.xml, so the shape of that file depends on
            // Attributes.Typ at save time.
            if (Attributes.Typ == eAnbauTyp.Ladeschaufel)
                {
                talreLia.Cl_LoadingShovelDimensions _LSdimensions = LSdimensions.Clone();
                return Cl_XmlSerDeser<talreLia.Cl_LoadingShovelDimensions>.SerializeXmlFile(
                    System.IO.Path.Combine(Path, "dimensions.xml"),
                    _LSdimensions);
                }
            else
                {
                CL_LoeffelDimensions _Dimensions = Dimensions.Clone();
                return Cl_XmlSerDeser<CL_LoeffelDimensions>.SerializeXmlFile(
                    System.IO.Path.Combine(Path, "dimensions.xml"),
                    _Dimensions);
                }
            }

        public bool SerializeSensors()
            {
            // Either sensor may be null; the snapshot holds whatever is set.
            CL_LoeffelSensors _Sensors = Sensors.Clone();
            return Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "sensors.xml"),
                _Sensors);
            }

        public bool DefComplete()
            {
            // Ladeschaufel: LSdimensions must exist, and Height, Length_GI, Length_IJ and Width
            // must all be non-zero, because one zero makes the product zero.
            if (Attributes.Typ == eAnbauTyp.Ladeschaufel)
                {
                if (LSdimensions == null) { return false; }
                else if ((LSdimensions.Height * LSdimensions.Length_GI * LSdimensions.Length_IJ * LSdimensions.Width) == 0) { return false; }
                else { return true; }
                }

            else if (Dimensions == null) { return false; }

            else if (Attributes.Typ == eAnbauTyp.Schild) { return true; }

            // Reaching this line means Dimensions is set and Typ is neither Ladeschaufel nor
            // Schild; a Schild counts as complete as soon as Dimensions exists.
            talreLia.Cl_BucketDimensions dim = Dimensions.Dimensions;
            if (dim == null) { return false; }

            // With DistinctSensorX only Length_GJ and Length_GI must be non-zero, and the sensor
            // checks are skipped.
            if (dim.DistinctSensorX)
                {
                if ((dim.Length_GJ * dim.Length_GI) == 0) { return false; }
                }
            else if ((dim.Width * dim.Length_BJ * dim.Length_GF * dim.Length_GH * dim.Length_GI * dim.Length_GJ) == 0)
                {
                // A zero in the six lengths fails only for keins. Example: Width 0.8 and Length_GF
                // 0 give 0, yet with schwenken and a SchwenkSensor that has a CalibrationContainer
                // the method goes on to the tilt test. A Merkmal value not listed here also goes
                // on.
                switch (Attributes.Merkmal)
                    {
                    case eLöffelMerkmal.keins:
                        return false;
                    case eLöffelMerkmal.schwenken:
                        if (Sensors == null || Sensors.SchwenkSensor == null || Sensors.SchwenkSensor.CalibrationContainer == null) { return false; }
                        break;
                    case eLöffelMerkmal.rotieren:
                        // rotieren needs both the swing sensor and the rotator sensor, each with a
                        // calibration container.
                        if (Sensors == null || Sensors.SchwenkSensor == null || Sensors.SchwenkSensor.CalibrationContainer == null) { return false; }
                        if (Sensors.RotatorSensor == null || Sensors.RotatorSensor.CalibrationContainer == null) { return false; }
                        break;
                    }
                }

            // Every path that gets this far ends here: a tilting bucket also needs a non-zero
            // Length_KJ.
            if (dim.IsTilting && dim.Length_KJ == 0) { return false; }
            else { return true; }
            } //Methode
        } //class


    public class CL_LoeffelDimensions
        {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public talreLia.Cl_BucketDimensions Dimensions { get; set; }
        public double  OffsetTiltAxis   { get; set; }
        public double  OffsetTiltAxis_V { get; set; }
        public Point3D Offset_G_GS      { get; set; }

        /// <summary>
        /// Dimensions stays null until assigned, and OffsetTiltAxis keeps its default of 0.
        /// </summary>
        public CL_LoeffelDimensions()
            {
            Created          = DateTime.Now;
            OffsetTiltAxis_V = 0;
            Offset_G_GS      = new Point3D(0, 0, 0);
            } //Konstruktor

        public CL_LoeffelDimensions Clone()
            {
            // Dimensions and Offset_G_GS are assigned without calling their own Clone; Created is
            // new.
            CL_LoeffelDimensions LoeD_Clone = new CL_LoeffelDimensions();
            LoeD_Clone.Dimensions       = this.Dimensions;
            LoeD_Clone.OffsetTiltAxis   = this.OffsetTiltAxis;
            LoeD_Clone.OffsetTiltAxis_V = this.OffsetTiltAxis_V;
            LoeD_Clone.Offset_G_GS      = this.Offset_G_GS;

            return LoeD_Clone;
            }
        } //class


    public class CL_LoeffelAttributes
        {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public String         Name      { get; set; }
        public eAnbauTyp      Typ       { get; set; }
        public eLöffelMerkmal Merkmal   { get; set; }
        public String         TypDetail { get; set; }

        /// <summary>
        /// With Merkmal keins, DefComplete rejects a bucket that has a zero among the six lengths.
        /// </summary>
        public CL_LoeffelAttributes()
            {
            Name      = string.Empty;
            Typ       = eAnbauTyp.None;
            TypDetail = string.Empty;
            Merkmal   = eLöffelMerkmal.keins;
            Created   = DateTime.Now;
            } //Konstruktor

        public CL_LoeffelAttributes Clone()
            {
            // Created is the clone's own time and Changed is not carried over.
            CL_LoeffelAttributes LoeA_Clone = new CL_LoeffelAttributes();
            LoeA_Clone.Name      = this.Name;
            LoeA_Clone.Typ       = this.Typ;
            LoeA_Clone.TypDetail = this.TypDetail;
            LoeA_Clone.Merkmal   = this.Merkmal;

            return LoeA_Clone;
            }
        } //class


    public class CL_LoeffelSensors
        {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public CL_Sensor_Modbus SchwenkSensor { get; set; }
        public CL_Sensor_Modbus RotatorSensor { get; set; }

        /// <summary>
        /// Both sensors start null; DefComplete checks them only for schwenken and rotieren.
        /// </summary>
        public CL_LoeffelSensors()
            {
            SchwenkSensor = null;
            RotatorSensor = null;
            Created       = DateTime.Now;
            } //Konstruktor

        public CL_LoeffelSensors Clone()
            {
            CL_LoeffelSensors LoeS_Clone = new CL_LoeffelSensors();
            LoeS_Clone.SchwenkSensor = this.SchwenkSensor;
            LoeS_Clone.RotatorSensor = this.RotatorSensor;

            return LoeS_Clone;
            }
        } //class


    public class CL_MachineUserConfig
        {
        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }

        public String     Title        { get; set; }
        public GalvoNix_Data_Navi.eEntity ActualEntity { get; set; }
        public CL_Machine Machine      { get; set; }
        public CL_Löffel  Loeffel      { get; set; }
        public CL_Shield  Schild       { get; set; }

        /// <summary>
        /// Every part gets a parameterless instance, so Clone and XmlSerializer find objects. None
        /// of them has a Path.
        /// </summary>
        public CL_MachineUserConfig()
            {
            Title        = "LastWorkConfig";
            Created      = DateTime.Now;
            ActualEntity = GalvoNix_Data_Navi.eEntity.None;
            Machine      = new CL_Machine();
            Loeffel      = new CL_Löffel();
            Schild       = new CL_Shield();
            } //Konstruktor

        internal string DefaultPath
            {
            get { return @"C:\obmeno-pilot-data\OBMENO-Navi\MachineUserConfig.xml"; }
            }

        public CL_MachineUserConfig Clone()
            {
            // Changed is not copied. Machine.Clone and Loeffel.Clone share their parts with the
            // originals, and the CL_Löffel clone loses Path and Name. Schild.Clone copies Path and
            // Name and clones its parts.
            CL_MachineUserConfig Config_Clone = new CL_MachineUserConfig();
            Config_Clone.Title        = this.Title;
            Config_Clone.Created      = this.Created;
            Config_Clone.ActualEntity = this.ActualEntity;
            Config_Clone.Machine      = this.Machine.Clone();
            Config_Clone.Loeffel      = this.Loeffel.Clone();
            Config_Clone.Schild       = this.Schild.Clone();

            return Config_Clone;
            }

        public bool SerializeXML(string csFileName, ref string errorMessage)
            {
            bool result = false;
            // A blank file name returns false and leaves errorMessage as passed in; errorMessage
            // is also left unchanged on success.
            if (string.IsNullOrWhiteSpace(csFileName)) { return result; }

            TextWriter writer = null;
            try
                {
                // StreamWriter creates the file or overwrites an existing one.
                writer = new StreamWriter(csFileName);
                XmlSerializer serializer = new XmlSerializer(typeof(CL_MachineUserConfig));
                serializer.Serialize(writer, this);
                result = true;
                }
            catch (Exception ex)
                {
                string msg = "Outer Exception in CL_MachineUserConfig.SerializeXML:\r\n" + ex.Message;
                // Only the first inner exception is added here.
                if (ex.InnerException != null) { msg = msg + "\n" + ex.InnerException.Message; }
                errorMessage = msg;
                }
            finally
                {
                // Closing in finally releases the file on failure too; if the StreamWriter
                // constructor threw, writer is still null.
                if (writer != null) { writer.Close(); }
                }
            return result;
            }

        public static CL_MachineUserConfig DeserializeXML(string csFileName, ref string errorMessage)
            {
            CL_MachineUserConfig config = new CL_MachineUserConfig();
            // Cleared first, so an empty message after the call means no exception was caught.
            errorMessage = string.Empty;
            // A blank name or a missing file gives a default configuration with an empty message.
            if (string.IsNullOrWhiteSpace(csFileName) || !File.Exists(csFileName)) { return config; }

            // The outer catch covers creating the serializer or opening the file; the inner catch
            // covers Deserialize and closes the stream.
            try
                {
                XmlSerializer serializer = new XmlSerializer(typeof(CL_MachineUserConfig));
                FileStream stream = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
                try
                    {
                    // If Deserialize throws, config still holds the default instance created
                    // above, because this assignment never happens.
                    config = (CL_MachineUserConfig)serializer.Deserialize(stream);
                    stream.Close();
                    return config;
                    }
                catch (Exception ex)
                    {
                    string msg = "Outer Exception in CL_MachineUserConfig-Deserialisierung \r\n" + ex.Message;
                    // Walks the whole chain. For example, XmlSerializer wraps an XmlException in
                    // an InvalidOperationException, so both messages appear on separate lines.
                    for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                        { msg = msg + "\r\n" + inner.Message; }
                    errorMessage = "MachineUserConfig is empty because of:\n" + msg;
                    if (stream != null) { stream.Close(); }
                    return config;
                    }
                }
            catch (Exception exOuter)
                {
                string msg = "Outer Exception in Cl_MachineUserConfig-Deserialisierung \r\n" + exOuter.Message;
                for (Exception inner = exOuter.InnerException; inner != null; inner = inner.InnerException)
                    { msg = msg + "\r\n" + inner.Message; }
                errorMessage = "UserConfig is empty because of:\n" + msg;
                return config;
                }
            }
        } //class

	}//ns
