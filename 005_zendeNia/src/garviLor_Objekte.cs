/*
 * Holds two pieces of start-up logic. Cl_Login gives the user a short time window for logging in:
 * its constructor starts a two-second UI timer, and if the first tick has arrived before tryLogin
 * is called, tryLogin returns false without showing the login form, while tryLogout shows the same
 * form in its other mode at any time. Cl_All_Objekte_UserConfig holds user settings in three
 * containers (item visibility, access rights per role, and string-valued misc entries) and its
 * constructor seeds them with defaults. MergeMiscEntries fills misc keys that have no value from
 * the static miscDefaults table and rewrites the XML file through SerializeXML when anything was
 * added. Cl_PilotData has no fields and an empty static method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace zendeNia
{
	/// <summary> Login mechanism. </summary>
	public class Cl_Login
	{
		/// <summary>
		/// A Windows Forms timer raises Tick through the UI message loop, so the login window only
		/// closes while messages are being pumped; a thread blocked for longer than two seconds
		/// will still see m_timerElapsed as false.
		/// </summary>
		private System.Windows.Forms.Timer m_t;
		
		/// <summary> Used to indicate whether the login view timer has timed out or not. </summary>
		private bool m_timerElapsed = false;

		/// <summary> Constructor. </summary>
		public Cl_Login()
		{
			// The timer is created and started here rather than in tryLogin, so the window is
			// measured from when the Cl_Login instance is built, not from the first login attempt.
			m_t = new System.Windows.Forms.Timer();
			// Interval is in milliseconds: 2000 means the first Tick, and so the end of the login
			// window, comes about two seconds after construction.
			m_t.Interval = 2000;
			m_t.Tick += new EventHandler(m_t_Tick);
			// Counting starts immediately; with no handler left after the first Tick, later ticks
			// do nothing until tryLogin stops the timer.
			m_t.Start();
		}
		
		/// <summary> Timer event handler. </summary>
		private void m_t_Tick(object sender, EventArgs e)
		{
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method, so this unhooks the handler added in the constructor and only the first
			// Tick ever sets the flag; the timer itself keeps running.
			m_t.Tick -= new EventHandler(m_t_Tick);
			// Nothing in this class resets the flag, so once it is true every later tryLogin on
			// this instance returns false without showing a dialog.
			m_timerElapsed = true;
		}
		
		/// <summary> Login. </summary>
		public bool tryLogin()
		{
			// Stays false unless the dialog ends with DialogResult.OK.
			bool loginOk = false;

			// Stopping before the flag is read means no Tick can arrive while the modal dialog
			// below pumps messages, so the outcome is fixed by the state at the moment of the
			// call.
			m_t.Stop();

			// Example: tryLogin called 500 ms after construction finds the flag false and shows
			// the form; called after 3 s of pumped messages it takes the else branch, where
			// m_timerElapsed is true, so !m_timerElapsed is false and the method returns false
			// without any dialog.
			if( !m_timerElapsed )
			{
				// Login-Dialog zeigen
				using( zendeNia.Login.FormLogin loginDlg = new zendeNia.Login.FormLogin( true ) )
				{
					// The form is built with true here while tryLogout passes false to the same
					// form; only an OK result counts as a successful login, and Cancel or closing
					// the window leaves loginOk false.
					if( loginDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
					{
						// Set inside the using block; the form is disposed when the block ends,
						// before the value is returned.
						loginOk = true;
					}
				}
				// The result only tells OK from any other dialog result; the form has already been
				// disposed here.
				return loginOk;
			}
			else
				return !m_timerElapsed;
		}
		
		/// <summary> Logout. </summary>
		public bool tryLogout()
		{
			// tryLogout reads neither the timer nor m_timerElapsed, so the logout dialog can be
			// shown at any time, including after the login window has closed.
			bool logoutOk = false;
			
			// Abmelden-Dialog zeigen
			using( zendeNia.Login.FormLogin loginDlg = new zendeNia.Login.FormLogin( false ) )
			{
				// Same rule as tryLogin: only DialogResult.OK yields true.
				if( loginDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					logoutOk = true;
				}
			}
			// The form is disposed by the using block before this value is returned.
			return logoutOk;
		}
	}
	
	/// <summary> Persistent user configuration that gets stored in the file Cl_Global.AllObjektUserConfPath. </summary>
	/// <remarks> This class gets serialized to XML, it cannot handle objects and it must be streamable. </remarks>
	public class Cl_All_Objekte_UserConfig
	{
		/// <summary>
		/// Visibility per item and view; the constructor adds twelve entries, all with laengsQuer
		/// and quer true and laengs and textMode false, and plan false only for RechtsLinks and
		/// NrCode.
		/// </summary>
		private Cl_ItemsShown_Container m_ItemsShown = new Cl_ItemsShown_Container();
		/// <summary>
		/// The constructor adds seven categories: adminAccess is true and noviceAccess false for
		/// all of them, and expertAccess is false only for Automatik_Hydraulik.
		/// </summary>
		private Cl_AccessRight_Container m_AccessRights = new Cl_AccessRight_Container();
		/// <summary>
		/// The constructor fills this through the MiscEntries property cast to
		/// SortedDictionary&lt;eMisc, string&gt;; the cast throws InvalidCastException if the
		/// container holds another dictionary type, and Add throws ArgumentException for a key
		/// already present, so each eMisc key may be added only once there.
		/// </summary>
		private Cl_Miscellaneous_Container m_Miscellaneous = new Cl_Miscellaneous_Container();

		/// <summary> Constructor with item defaults. </summary>
		public Cl_All_Objekte_UserConfig()
		{
			// setup item accessrights
			m_AccessRights.AccessRights.AddRange(new Cl_AccessRight[] {
				new Cl_AccessRight( eCategory.Anbaugeräte,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Angezeigte_Elemente,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Automatik_Hydraulik,
				                    new AccessPerRole() { adminAccess = true, expertAccess = false, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Baggereinstellungen,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Bildschirmanzeige,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Einheiten,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
				new Cl_AccessRight( eCategory.Empfängereinstellungen,
				                    new AccessPerRole() { adminAccess = true, expertAccess = true, noviceAccess = false }),
			} );

			// setup visibility of entities in graphic areas
			m_ItemsShown.ItemsShown.AddRange(new Cl_ItemsShown[]
            {
                new Cl_ItemsShown( eItem.Abtrag,                  new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
                new Cl_ItemsShown( eItem.Auftrag,                 new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.RechtsLinks,             new ViewMode() { laengsQuer = true, plan = false, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.HoeheIst,                new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.HoeheSoll,               new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.RechtsWert,              new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.HochWert,                new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.NrCode,                  new ViewMode() { laengsQuer = true, plan = false, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.FortschrittKarte,        new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.Verdichtungswerte,       new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.GemessenePunkte,         new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
				new Cl_ItemsShown( eItem.AbsteckPunkte,           new ViewMode() { laengsQuer = true, plan = true, laengs = false, quer = true, textMode = false }),
			} );

			// setup default misc. data
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.GpsHertz,                     "10" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ModbusCycleTime,              "120" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ModbusDelay,                  "20" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SimulationCycleTime,          "50" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DrawingCycleTime,             "50" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.GpsSlowdown,                  "50" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.BusyGif,                      "gold-brass-bronze-gears-spinning" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ProvokeCrashButton,           "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Log_Button,                   "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SimulationToggleRotation,     "true" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Tracing,                      "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieDicke,               "0.1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieFarbe,               "Magenta" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieDickeDynDgm,         "0.1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieFarbeDynDgm,         "Red" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieDickeDynDgm2,        "0.1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SpurLinieFarbeDynDgm2,        "DarkGreen" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Verstellausleger,             "on" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.OberwagenLaengs,              "on" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.OberwagenQuer,                "on" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Loeffelrotator,               "off" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LoeffelNeigung,               "off" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Schwenkausleger,              "off" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Ausleger3,                    "off" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SensorConnSerial,             "off" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SensorConnTcp,                "on" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ShowBucketRefPoint,           "true" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ShowRotationAxisPoint,        "false" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DrahtlosNetzwerkName,         "OBMENO Navi" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ConnIp,                       "169.254.1.254" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.WlanIp,                       "0.0.0.0" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.WlanSubnetMask,               "255.255.0.0" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ComPortRover,                 "COM45" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.IpPortGnss,                   "2011" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.IpPortSensoren,               "2021" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.HeadingDefault,               "0" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DistMinDgmCrossPoints,        "1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DistMinDgmCrossPointsWater,   "1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DistMinDgmCrossPointsGrass,   "1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.DistMinSideDgmCrossPointsGrass,"0.2" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.CorrDataSvcWritePort,         "2011" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.PositalSensoren,              "false" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.RGB_Dgm1,              "125, 128, 128" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.RGB_Dgm2,              "119, 136, 153" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.RGB_Plane,             "240, 128, 128" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Bp_Caterpillar,        "240, 128, 128" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.Bp_CaterpillarTrack,   "240, 128, 128" );

            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.JoystickLeft,          "0" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.JoystickRight,         "1" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LogOnlyMeasurements,         "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LogSchwenkauslegerCalib,     "false" );

            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_K1,          "0.342" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_K2,          "0.273" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_K3,          "0.26485" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_K4,          "0.00351" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_a,           "0.1829" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.TiltRotator_b,           "0.3049" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.AccuracyLimit,           "0.025" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.OrbitView,               "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ConnectionCheckTimeout,  "60" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SetBucketTipPoints,      "false" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LineType,                "SOLID" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LineScale,               "2.5" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.LinePenwidth,            "0.1" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ComPortListWithDetails,  "false" );

			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesLog,             "off" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesUser,            "nobody" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesShow,            "false" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesInitWait,        "2000" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesIpReceiver,      "169.254.1.200" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesPortReceiver,    "10001" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesIpSensors,       "169.254.1.200" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesPortSensors,     "10003" );
			((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesIpMoba,          "169.254.1.200" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ServicesPortMoba,        "10003" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.WizAvIp,                 "169.254.1.222" );
            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.WizAvPort,               "10003" );

            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.SplittedWindow,          "on" );

            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.ToggleHighLow,           "true" );

            ((SortedDictionary<eMisc, string>)MiscEntries.MiscEntries).Add( eMisc.CoPilotEnable,           "false" );
		}

		/// <summary> Getter/setter for the attribute 'ItemsShown'. </summary>
		public Cl_ItemsShown_Container ItemsShown
		{
			get { return m_ItemsShown; }
			// Assigning a new container replaces the constructor defaults entirely; later reads
			// through this property see only the assigned object.
			set { m_ItemsShown = value; }
		}
		
		/// <summary> Getter/setter for the attribute 'AccessRights'. </summary>
		public Cl_AccessRight_Container AccessRights
		{
			get { return m_AccessRights; }
			// Same as ItemsShown: the setter swaps the whole container reference, so the seven
			// default categories are gone once it is replaced.
			set { m_AccessRights = value; }
		}
		
		/// <summary> Getter/setter for the attribute 'MiscEntries'. </summary>
		public Cl_Miscellaneous_Container MiscEntries
		{
			get { return m_Miscellaneous; }
			// Both the constructor and MergeMiscEntries go through this property, so after the
			// setter assigns a different container, merging works on that new object.
			set { m_Miscellaneous = value; }
		}
		
		/// <summary>
		/// Merge entries of MiscEntries from defaults if required because of additions of
		/// new enum entries. MiscEntries has to be already instantiated with its constructor.
		/// </summary>
		public void MergeMiscEntries()
		{
			// Enum.GetValues yields every defined eMisc value, including None, so keys added to
			// the enum after a file was written are also checked.
			eMisc [] miscValues = (eMisc [])Enum.GetValues( typeof( eMisc ) );
			// Records whether any default was filled in, so the file is only rewritten when the
			// merge actually changed something.
			bool changes = false;
			
			// Each enum value is checked once; the loop runs over the enum, not over the stored
			// entries, so stored keys that are not in the enum are neither visited nor removed.
			foreach( eMisc m in miscValues )
			{
				// A null from GetValue is the only case treated as missing; any stored non-null
				// value is left unchanged, so values the user changed survive the merge.
				if( MiscEntries.GetValue( m ) == null )
				{
					// The miscDefaults indexer throws KeyNotFoundException for an eMisc value with
					// no row there, so every enum value that can be missing must have a default in
					// that table. Values come from miscDefaults, not from the constructor: for a
					// missing SplittedWindow the merge writes "false", while a freshly built
					// instance holds "on".
					MiscEntries.SetValue( m, miscDefaults[ m ] );
					// Example: a stored file lacks LogCommDebug and HW_Bandit; both get "false",
					// changes becomes true, and SerializeXML runs once after the loop.
					changes = true;
				}
			}
			
			// The bool from SerializeXML is not passed on, so MergeMiscEntries gives its caller no
			// sign of whether the write succeeded.
			if( changes ) SerializeXML();
		}

        /// <summary> Store the configuration in an XML file. </summary>
        /// <returns> True if writing the file was successful, otherwise false. </returns>
		public bool SerializeXML()
		{
            // the serializer requires an instance, so copy this to the clone
            Cl_All_Objekte_UserConfig tmp = ( Cl_All_Objekte_UserConfig )this.MemberwiseClone();
            // MemberwiseClone makes a shallow copy, so tmp shares the three container objects with
            // this instance and the file gets their current contents; the target is always
            // Cl_Global.AllObjektUserConfPath, and the serializer's bool is returned unchanged.
            return obmeno.Util.Cl_XmlSerDeser<Cl_All_Objekte_UserConfig>.
                SerializeXmlFile( zendeNia.Global.Cl_Global.AllObjektUserConfPath, tmp );
		}

		// defaults of user misc data
		private static Dictionary<eMisc, string> miscDefaults =
			new Dictionary<eMisc,string>()
			{
			    { eMisc.None,                     "" },
			    { eMisc.GpsHertz,                 "10" },
			    { eMisc.GpsSlowdown,              "50" },
			    { eMisc.ModbusCycleTime,          "120" },
			    { eMisc.ModbusDelay,              "20" },
			    { eMisc.SimulationCycleTime,      "50" },
			    { eMisc.DrawingCycleTime,         "50" },
			    { eMisc.BusyGif,                  "gold-brass-bronze-gears-spinning" },
			    { eMisc.ProvokeCrashButton,       "false" },
			    { eMisc.Log_Button,               "false" },
			    { eMisc.SimulationToggleRotation, "true" },
			    { eMisc.Tracing,                  "false" },
			    { eMisc.SpurLinieDicke,           "0.1" },
			    { eMisc.SpurLinieFarbe,           "Magenta" },
			    { eMisc.SpurLinieDickeDynDgm,     "0.1" },
			    { eMisc.SpurLinieFarbeDynDgm,     "Red" },
			    { eMisc.SpurLinieDickeDynDgm2,    "0.1" },
			    { eMisc.SpurLinieFarbeDynDgm2,    "DarkGreen" },
			    { eMisc.Verstellausleger,         "on" },
			    { eMisc.OberwagenLaengs,          "on" },
			    { eMisc.OberwagenQuer,            "on" },
			    { eMisc.Loeffelrotator,           "off" },
			    { eMisc.LoeffelNeigung,           "off" },
			    { eMisc.Schwenkausleger,          "off" },
			    { eMisc.Ausleger3,                "off" },
			    { eMisc.SensorConnTcp,            "on" },
			    { eMisc.SensorConnSerial,         "off" },
			    { eMisc.ShowBucketRefPoint,       "true" },
			    { eMisc.ShowRotationAxisPoint,    "false" },
			    { eMisc.DrahtlosNetzwerkName,     "OBMENO Navi" },
			    { eMisc.ConnIp,                   "169.254.1.254" },
			    { eMisc.WlanIp,                   "0.0.0.0" },
			    { eMisc.WlanSubnetMask,           "255.255.0.0" },
			    { eMisc.ComPortRover,             "COM45" },
			    { eMisc.IpPortGnss,               "2011" },
			    { eMisc.IpPortSensoren,           "2021" },
			    { eMisc.HeadingDefault,           "0" },
			    { eMisc.DistMinDgmCrossPoints,    "1" },
			    { eMisc.DistMinDgmCrossPointsWater, "1" },
			    { eMisc.DistMinDgmCrossPointsGrass, "1" },
			    { eMisc.DistMinSideDgmCrossPointsGrass,"0.2" },
			    { eMisc.CorrDataSvcWritePort,      "2011" },
			    { eMisc.PositalSensoren,          "false" },
			    { eMisc.RGB_Dgm1,          "125, 128, 128" },
			    { eMisc.RGB_Dgm2,          "119, 136, 153" },
			    { eMisc.RGB_Plane,         "240, 128, 128" },
			    { eMisc.Bp_Caterpillar,    "240, 128, 128" },
			    { eMisc.Bp_CaterpillarTrack, "240, 128, 128" },
                { eMisc.JoystickLeft,        "0" },
                { eMisc.JoystickRight,       "1" },
			    { eMisc.LogOnlyMeasurements,          "false" },
			    { eMisc.LogSchwenkauslegerCalib,      "false" },
			    { eMisc.TiltRotator_K1,    "0.342" },
			    { eMisc.TiltRotator_K2,    "0.273" },
			    { eMisc.TiltRotator_K3,    "0.26485" },
			    { eMisc.TiltRotator_K4,    "0.00351" },
			    { eMisc.TiltRotator_a,     "0.1829" },
			    { eMisc.TiltRotator_b,     "0.3049" },
			    { eMisc.AccuracyLimit,     "0.025" },
			    { eMisc.OrbitView,         "false" },
			    { eMisc.ConnectionCheckTimeout, "60" },
			    { eMisc.SetBucketTipPoints,"false" },
			    { eMisc.LinePenwidth,      "0.1" },
			    { eMisc.LineScale,         "2.5" },
			    { eMisc.LineType,          "SOLID" },
			    { eMisc.ComPortListWithDetails,"false" },
			    { eMisc.ServicesLog,       "off" },
			    { eMisc.ServicesUser,      "nobody" },
			    { eMisc.ServicesShow,      "false" },
			    { eMisc.ServicesInitWait,  "2000" },
			    { eMisc.ServicesIpReceiver, "169.254.1.200" },
			    { eMisc.ServicesPortReceiver, "10001" },
			    { eMisc.ServicesIpSensors, "169.254.1.200" },
			    { eMisc.ServicesPortSensors, "10003" },
			    { eMisc.ServicesIpMoba,   "169.254.1.200" },
			    { eMisc.ServicesPortMoba, "10003" },
			    { eMisc.WizAvIp,          "169.254.1.222" },
			    { eMisc.WizAvPort,        "10003" },
			    { eMisc.SplittedWindow, "false" },
			    { eMisc.ToggleHighLow,  "true" },
			    { eMisc.CoPilotEnable,  "false" },
			    { eMisc.LogCommDebug,   "false" },
			    { eMisc.HW_Bandit,      "false" },
			    { eMisc.BackhoeLeftGrappleCornerTipX,  "0.5" },
			    { eMisc.BackhoeRightGrappleCornerTipX, "0.5" },
			    { eMisc.BackhoeRightGrappleCornerTipY, "0.5" },
			    { eMisc.AdminPassword,  "obmeno" },
			};

		// String mapping for misc data
		public static Dictionary<string, eMisc> StrMisc = new Dictionary<string, eMisc>()
		{
			{"Ausleger3sensor", eMisc.Ausleger3 },
			{"Verstellauslegersensor", eMisc.Verstellausleger },
			{"Schwenkauslegersensor", eMisc.Schwenkausleger },
			{"Schwenklöffelsensor", eMisc.LoeffelNeigung },
			{"LöffelRotatorsensor", eMisc.Loeffelrotator },
			{"OberwagenLaengsNeigungssensor", eMisc.OberwagenLaengs },
			{"OberwagenQuerNeigungssensor", eMisc.OberwagenQuer }
		};
	}
	
	/// <summary>
	/// Holds no state and no logic. CheckGalvoNixDataDir currently does nothing when called.
	/// </summary>
	public class Cl_PilotData
	{
		/// <summary>
		/// Takes no arguments and does nothing, so creating an instance has no side effects.
		/// </summary>
		public Cl_PilotData()
		{ }
	
		/// <summary>
		/// Static with an empty body: calling it reads and changes nothing, and callers get no
		/// result back.
		/// </summary>
		public static void CheckGalvoNixDataDir()
		{
		}
	}
}
