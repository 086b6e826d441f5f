/*
 * Represents bus-addressed sensors and a container that saves them to XML and loads them back.
 * Each CL_Sensor_Modbus holds a type, a name, a bus address derived from the type at construction,
 * a last value and an optional alarm that is set whenever that value changes.
 * CL_Sensor_Modbus_Container keeps the sensors in a list and finds one by type, name or address
 * with a linear search. It writes or reads the whole list through XmlSerializer, and
 * DeserializeXML always returns a container, which is empty when loading fails.
 */
using talreLia;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using zendeNia.Alarm;
using GalvoNix;
using System.Collections.Generic;
using System.Configuration;


namespace zendeNia.Sensor
	{
	/// <summary>
	/// Properties marked XmlIgnore (Alarm, Val, GetValuesAnyway, DoNotUse) exist at runtime only;
	/// the other public read/write properties declared here are what the container's XML stores for
	/// each sensor.
	/// </summary>
	public class CL_Sensor_Modbus :Cl_Sensor_Base, ISensor , I_IsAlarmUeberwacht
		{
		private Cl_Alarm                     m_alarm         =null;
		/// <summary>
		/// Stays NaN until the first assignment through Val.
		/// </summary>
		private                double        m_dValue        =double.NaN;
		/// <summary>
		/// Stays 0 for any sensor type that neither address table in the constructors lists, for
		/// example Hub, None or the IDW_ types.
		/// </summary>
		private                byte          m_byAdresse     =0;
		private                eFabrikat     m_fabrikat      =eFabrikat.Vemcon;
		private                Cl_AngleCalibrationContainer m_clCalibrationContainer =null;
		private                eBusType      m_busType       =eBusType.CANBUS;
		private                bool          m_getValuesAnyway =false;
		private                Cl_Connection   m_connectionData =null  ;
		private                bool            m_orientationClockwise =true;	
		private                bool          m_doNotUse 	  =false;



		/// <summary>
		/// Shared by all instances; supplies the name the one-argument constructor gives each type.
		/// Most names repeat the enum name, but Notdefined3 maps to "AnbaugeraeteWechsel" and
		/// several names use umlauts where the enum uses "oe". A type missing from this table makes
		/// the indexer throw KeyNotFoundException.
		/// </summary>
		private static Dictionary<eSensor, string> m_defaultNames = new Dictionary<eSensor, string>()
			{
				{eSensor.None                            , "None"                          } , // 0
				{eSensor.Fabrikneusensor                 , "Fabrikneusensor"               } , // 1
				{eSensor.OberwagenLaengsNeigungssensor   , "OberwagenLaengsNeigungssensor" } , // 2
				{eSensor.Notdefined3                     , "AnbaugeraeteWechsel"           } , // 3
				{eSensor.OberwagenQuerNeigungssensor     , "OberwagenQuerNeigungssensor"   } , // 4
				{eSensor.Schwenkauslegersensor           , "Schwenkauslegersensor"         } , // 5
				{eSensor.Auslegersensor                  , "Auslegersensor"                } , // 6
				{eSensor.Notdefined7                     , "Notdefined7"                   } , // 7
				{eSensor.Verstellauslegersensor          , "Verstellauslegersensor"        } , // 8
				{eSensor.Ausleger3sensor                 , "Ausleger3sensor"               } , // 9
				{eSensor.Stielsensor                     , "Stielsensor"                   } , // 10
				{eSensor.Notdefined11                    , "Notdefined11"                  } , // 11
				{eSensor.Loeffelsensor                   , "Löffelsensor"                  } , // 12
				{eSensor.Notdefined13                    , "Notdefined13"                  } , // 13
				{eSensor.Schwenkloeffelsensor            , "Schwenklöffelsensor"           } , // 14
				{eSensor.Notdefined15                    , "Notdefined15"                  } , // 15
				{eSensor.LoeffelRotatorsensor            , "LöffelRotatorsensor"           } , // 16
				{eSensor.Notdefined17                    , "Notdefined17"                  } , // 17
				{eSensor.RotatorSchwenksensor            , "RotatorSchwenksensor"          } , // 18
				{eSensor.Notdefined19                    , "Notdefined19"                  } , // 19
				{eSensor.Mastsensor                      , "Mastsensor"                    } , // 20
				{eSensor.Stiel2sensor                    , "Stiel2sensor"                  } , // 21
				{eSensor.Hub                             , "Hub"                            } , // 22
				{eSensor.Neigung                         , "Neigung"                        } , // 23
				{eSensor.IDW_VERLAENGERUNG               , "IDW_VERLAENGERUNG"              } , // 24
				{eSensor.IDW_AUSGANG_VERSTELL            , "IDW_AUSGANG_VERSTELL"           } , // 25
				{eSensor.IDW_AUSGANG_SCHWENKE            , "IDW_AUSGANG_SCHWENKE"           } , // 26
				{eSensor.IDW_AUSGANG_AUSLEGER            , "IDW_AUSGANG_AUSLEGER"           } , // 27
				{eSensor.IDW_AUSGANG_STIEL               , "IDW_AUSGANG_STIEL"              } , // 28
				{eSensor.IDW_CYL_STATUS                  , "IDW_CYL_STATUS"                 } , // 29
				{eSensor.IDW_VEL_AUSGAUNG                , "IDW_VEL_AUSGAUNG"               } , // 30
				{eSensor.IDW_SCHILD                      , "IDW_SCHILD"                     } , // 31
				{eSensor.IDW_VERSTELLAUSLEGER            , "IDW_VERSTELLAUSLEGER"           } , // 32
				{eSensor.IDW_AUSGANG_S_AUSLEG            , "IDW_AUSGANG_S_AUSLEG"           }   // 33
			};
			
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild sensors when a
		/// container is read; a sensor made here keeps address 0 and type None until properties are
		/// set.
		/// </summary>
		public CL_Sensor_Modbus(){}

		public CL_Sensor_Modbus(eSensor eSensorTyp)
			{
			if (eSensorTyp == eSensor.Schwenkloeffelsensor)
				eSensorTyp = eSensor.Schwenkloeffelsensor;
			// Throws KeyNotFoundException for a type missing from m_defaultNames, before type or
			// address are assigned.
			m_csName      = m_defaultNames[eSensorTyp];
			m_eSensor     =eSensorTyp;
			// Constructors run after the field initializers, so m_busType here still holds its
			// initial CANBUS and the address comes from the second table; changing BusTyp later
			// does not recompute Adresse.
			if ( m_busType == eBusType.MODBUS )
				{
				// Address per type for MODBUS, for example Stielsensor gives 10; types not listed
				// keep 0.
				switch (eSensorTyp)
					{
					case eSensor.Auslegersensor          :
						m_byAdresse = 6;
						break;
					case eSensor.Verstellauslegersensor  :
						m_byAdresse = 8;
						break;
					case eSensor.Ausleger3sensor  :
						m_byAdresse = 9;
						break;
					case eSensor.Schwenkauslegersensor   :
						m_byAdresse = 5;
						break;
					case eSensor.Stielsensor             :
						m_byAdresse = 10;
						break;
					case eSensor.Loeffelsensor           :
						m_byAdresse = 12;
						break;
					case eSensor.Schwenkloeffelsensor    :
						m_byAdresse = 14;
						break;
					case eSensor.LoeffelRotatorsensor    :
						m_byAdresse = 16;
						break;
					case eSensor.OberwagenLaengsNeigungssensor   :
						m_byAdresse = 2;
						break;

					case eSensor.OberwagenQuerNeigungssensor :
						m_byAdresse = 4;
						break;

					case eSensor.Notdefined17 :
						m_byAdresse = 17;
						break;

					case eSensor.RotatorSchwenksensor :
						m_byAdresse = 18;
						break;

					case eSensor.Mastsensor :
						m_byAdresse = 20;
						break;

					}
				}
			else
				{
				// Address per type for any other bus type, for example Stielsensor gives 0x8C
				// (140); unlisted types keep 0.
				switch (eSensorTyp)
					{
					case eSensor.Auslegersensor          :
						m_byAdresse = 0x88;
						break;
					case eSensor.Verstellauslegersensor  :
						m_byAdresse = 0x8A;
						break;
					case eSensor.Ausleger3sensor  :
						m_byAdresse = 0x8B;
						break;
					case eSensor.Schwenkauslegersensor   :
						m_byAdresse = 0x87;
						break;
					case eSensor.Stielsensor             :
						m_byAdresse = 0x8C;
						break;
					case eSensor.Loeffelsensor           :
						m_byAdresse = 0x8E;
						break;
					case eSensor.Schwenkloeffelsensor    :
						m_byAdresse = 0x90;
						break;
					case eSensor.LoeffelRotatorsensor    :
						m_byAdresse = 0x92;
						break;
					case eSensor.OberwagenLaengsNeigungssensor   :
						m_byAdresse = 0x84;
						break;

					case eSensor.OberwagenQuerNeigungssensor :
						m_byAdresse = 0x86;
						break;

					case eSensor.Notdefined17 :
						m_byAdresse = 0x93;
						break;

					case eSensor.RotatorSchwenksensor :
						m_byAdresse = 0x94;
						break;

					case eSensor.Mastsensor :
						m_byAdresse = 0x96;
						break;

					}
				}
			}


		/// <summary>
		/// Takes the address exactly as given; the type stays None, so GetSensor finds this sensor
		/// only when searching for None.
		/// </summary>
		public CL_Sensor_Modbus(string csName , byte byAdr)
			{
			m_csName              =csName;
			m_byAdresse           =byAdr;
			}

		/// <summary>
		/// Same address selection as the one-argument constructor, but the caller supplies the
		/// name, so no lookup in m_defaultNames happens and no exception arises for types missing
		/// from it.
		/// </summary>
		public CL_Sensor_Modbus(string csName , eSensor eSensorTyp)
			{
			m_csName              =csName    ;
			m_eSensor             =eSensorTyp;
			if ( m_busType == eBusType.MODBUS )
				{
				switch (eSensorTyp)
					{
					case eSensor.Auslegersensor          :
						m_byAdresse = 6;
						break;
					case eSensor.Verstellauslegersensor  :
						m_byAdresse = 8;
						break;
					case eSensor.Ausleger3sensor  :
						m_byAdresse = 9;
						break;
					case eSensor.Schwenkauslegersensor   :
						m_byAdresse = 5;
						break;
					case eSensor.Stielsensor             :
						m_byAdresse = 10;
						break;
					case eSensor.Loeffelsensor           :
						m_byAdresse = 12;
						break;
					case eSensor.Schwenkloeffelsensor    :
						m_byAdresse = 14;
						break;
					case eSensor.LoeffelRotatorsensor    :
						m_byAdresse = 16;
						break;
					case eSensor.OberwagenLaengsNeigungssensor   :
						m_byAdresse = 2;
						break;

					case eSensor.OberwagenQuerNeigungssensor :
						m_byAdresse = 4;
						break;

					case eSensor.Notdefined17 :
						m_byAdresse = 17;
						break;

					case eSensor.RotatorSchwenksensor :
						m_byAdresse = 18;
						break;

					case eSensor.Mastsensor :
						m_byAdresse = 20;
						break;

					}
				}
			else
				{
				switch (eSensorTyp)
					{
					case eSensor.Auslegersensor          :
						m_byAdresse = 0x88;
						break;
					case eSensor.Verstellauslegersensor  :
						m_byAdresse = 0x8A;
						break;
					case eSensor.Ausleger3sensor  :
						m_byAdresse = 0x8B;
						break;
					case eSensor.Schwenkauslegersensor   :
						m_byAdresse = 0x87;
						break;
					case eSensor.Stielsensor             :
						m_byAdresse = 0x8C;
						break;
					case eSensor.Loeffelsensor           :
						m_byAdresse = 0x8E;
						break;
					case eSensor.Schwenkloeffelsensor    :
						m_byAdresse = 0x90;
						break;
					case eSensor.LoeffelRotatorsensor    :
						m_byAdresse = 0x92;
						break;
					case eSensor.OberwagenLaengsNeigungssensor   :
						m_byAdresse = 0x84;
						break;

					case eSensor.OberwagenQuerNeigungssensor :
						m_byAdresse = 0x86;
						break;

					case eSensor.Notdefined17 :
						m_byAdresse = 0x93;
						break;

					case eSensor.RotatorSchwenksensor :
						m_byAdresse = 0x94;
						break;

					case eSensor.Mastsensor :
						m_byAdresse = 0x96;
						break;

					}

				}

			}

		/// <summary>
		/// A new address is checked neither against the type nor against other sensors in a
		/// container; when two sensors share an address, GetSensorByAdress returns the one that
		/// comes first in the list.
		/// </summary>
		public byte Adresse
			{
			get      { return m_byAdresse;  }
			set      { m_byAdresse =value;  }
			}

		public eFabrikat Brand
			{
			get       { return m_fabrikat;  }

			set       { m_fabrikat = value; }
			}


		public string SmName
			{
			get       { return m_csName; }
			set       { m_csName=value;  }
			}

		/// <summary>
		/// Changing the bus type does not update Adresse.
		/// </summary>
		public eBusType BusTyp
			{
			get       { return m_busType ; }
			set       { m_busType =value ; }
			}

		public bool OrientationClockwise
			{
			get
				{
				return m_orientationClockwise;
				}
			set
				{
				m_orientationClockwise=value;
				}
			}
		//                      field not serializable		
		[XmlIgnore]
		public Cl_Alarm Alarm
			{
			get      { return m_alarm;   }
			set       {m_alarm=value ; }
			}

		public Cl_AngleCalibrationContainer CalibrationContainer
			{
			get      { return m_clCalibrationContainer;   }
			set       {m_clCalibrationContainer=value ; }
			}

		//                      field not serializable		
		[XmlIgnore]
		public double Val
			{
			get      { return m_dValue ;   }
			set
				{
				// Only a changed value runs the alarm check. While m_dValue is NaN the inequality
				// is always true, so the first assignment always checks. Assigning the same value
				// again leaves the alarm as it is.
				if ( m_dValue != value ) 
					{
					m_dValue = value;
					CheckAlarmGrenzwerte();
					}
				m_dValue = value;
				}
			}
  //                      field not serializable		
		[XmlIgnore]
		public bool GetValuesAnyway
			{
			get
				{ return m_getValuesAnyway;   }
			set
				{
				m_getValuesAnyway=value;
				}
			}
		//field not serializable
		[XmlIgnore]
		public bool DoNotUse
			{
			get {return m_doNotUse;}
			set {m_doNotUse=value;}
			}


		public Cl_Connection ConnectionData
			{
			get      { return m_connectionData;   }
			set       {m_connectionData=value ; }
			} 

		public void Messen()
			{

			}
			

		/// <summary>
		/// Replaces any earlier alarm without clearing that alarm's status; the new alarm is first
		/// updated on the next change of Val.
		/// </summary>
		public void WireAlarm(Cl_Alarm clAlarm)
			{
			m_alarm    =clAlarm;
			}
			
		/// <summary>
		/// Clears the status before letting go, so the released alarm is not left switched on by
		/// this sensor.
		/// </summary>
		public void UnWireAlarm()
			{
			if ( m_alarm == null ) return;
			m_alarm.AlarmStatus =false;
			m_alarm    =null;
			}

		private void CheckAlarmGrenzwerte()
			{
			if ( m_alarm == null ) return;
			// Status becomes true for values below 654 and false otherwise: Val 100 gives true,
			// 700 gives false, and NaN compares false and gives false.
			m_alarm.AlarmStatus =(m_dValue<654) ;

			}

		}

	/// <summary>
	/// Root object of the sensor XML: a COM port name, "COM1" unless set, and the sensor list.
	/// </summary>
	public class CL_Sensor_Modbus_Container 
		{
		List<CL_Sensor_Modbus> m_Sensoren =new List<CL_Sensor_Modbus>();
		string                 m_ComPort  ="COM1";

		/// <summary>
		/// Required by XmlSerializer to create the container when reading.
		/// </summary>
		public CL_Sensor_Modbus_Container()
			{}

		public string ComPort 
			{
			get   { return m_ComPort;  }
			set   { m_ComPort = value; }
			}
		public List<CL_Sensor_Modbus> Sensoren 
			{ 
			get   { return m_Sensoren;  }
			set   { m_Sensoren= value;  }
			}
		/// <summary>
		/// Returns the first sensor in list order whose type matches, or null; when types repeat,
		/// later sensors with the same type are never returned.
		/// </summary>
		public CL_Sensor_Modbus GetSensor(eSensor eSensor)
			{
			foreach (CL_Sensor_Modbus msensor in m_Sensoren)
				{
				if ( msensor.m_eSensor == eSensor)
					return msensor;
				}
			return null;
			}
      
    /// <summary>
    /// Compares Name with ordinal string equality and returns the first match or null.
    /// </summary>
    public CL_Sensor_Modbus GetSensorByName(string csName)
			{
			foreach (CL_Sensor_Modbus msensor in m_Sensoren)
				{
				if ( msensor.Name == csName)
					return msensor;
				}
			return null;
			}
      
    /// <summary>
    /// Returns the first sensor with that address or null; searching for 0 also finds any sensor
    /// whose type had no entry in the address tables.
    /// </summary>
    public CL_Sensor_Modbus GetSensorByAdress(byte bAdr)
			{
			foreach (CL_Sensor_Modbus msensor in m_Sensoren)
				{
				if ( msensor.Adresse == bAdr)
					return msensor;
				}
			return null;
			}



    /// <summary>
    /// Takes the folder from the "dataDir" setting and the file name from
    /// "All_Objects_Maschine_info_FileName", creates the folder when it is missing, and only then
    /// writes. Returns false when the folder cannot be created, tracing the exception and each
    /// nested inner exception.
    /// </summary>
    public bool SerializeXML()
			{
			string         csFileName      =ConfigurationManager.AppSettings["All_Objects_Maschine_info_FileName"];
			string         csDataDir       =ConfigurationManager.AppSettings["dataDir"];
			csFileName =Path.Combine(csDataDir,csFileName);


			if ( ! Directory.Exists( csDataDir )  )
				{
				try
					{
					Directory.CreateDirectory(csDataDir);
					// Checks again after creation and returns false if the folder is still absent.
					if ( ! Directory.Exists( csDataDir )  )
				 		{
						return false;
						}
					}
				catch (Exception exp)
					{
					talreLia.Cl_Trace.Trace("modbusSensorenDirectory kann nicht erzeugt werden \r\n" + exp.Message );
					for (Exception innerexp =exp.InnerException; innerexp != null; innerexp = innerexp.InnerException)
					 	{
						talreLia.Cl_Trace.Trace(innerexp.Message);
						}
					return false;			
					}
				}
			return SerializeXML(csFileName);
			}
    /// <summary>
    /// Returns false for a null or empty name without touching the file system.
    /// </summary>
    public bool SerializeXML(string csFileName)
			{
			bool          bResult         =false;
			if ( string.IsNullOrEmpty(csFileName) ) return bResult;

			System.IO.TextWriter myTextWriter = null;
			try
				{
				// To write to a file, create a StreamWriter.
				myTextWriter = new System.IO.StreamWriter(csFileName);

				// Construct an XMLSerializer object to serialize objects of type CL_Sensor_Modbus_Container
				XmlSerializer mySerializer = new XmlSerializer(typeof(CL_Sensor_Modbus_Container));

				// Serialize the class and close the TextWriter
				mySerializer.Serialize(myTextWriter, this);
				// Set only after Serialize returned without throwing.
				bResult =true;
				}
			catch(Exception exp)
				{
				// Only the first inner exception is added here, whereas the folder and deserialize
				// paths walk the whole chain.
				string  csMessage =exp.Message;
				if ( exp.InnerException != null ) 
					{
					csMessage +="\n" +exp.InnerException.Message;
					}
				Cl_Trace.Trace("Exception in CL_Sensor_Modbus_Container.SerializeXML : " + csMessage );

				}
			finally
				{
				// StreamWriter(path) creates or overwrites the file; closing in finally flushes
				// the buffer and releases the file whether or not Serialize threw.
				if ( myTextWriter != null )
					myTextWriter.Close();
				}

			return bResult;
			}


		//Deserialize the xml document in the specified file and return
		//an instance of the CL_Sensor_Modbus_Container class
    public static CL_Sensor_Modbus_Container DeserializeXML(string csFileName)
			{
			CL_Sensor_Modbus_Container clResult    =null;

			// A null or blank name yields an empty container; no path through this method returns
			// null.
			if ( csFileName == null || csFileName.Trim().Length==0 )
				{
				clResult = new CL_Sensor_Modbus_Container();
				return clResult;
				}

			try
				{
				// Construct an instance of the XmlSerializer with the type
				// of object that is being deserialized.
				XmlSerializer mySerializer = new XmlSerializer(typeof(CL_Sensor_Modbus_Container));
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// Prohibit makes the reader throw on a DTD in the file, and a null XmlResolver
				// keeps it from fetching external resources; such a file ends in the inner catch
				// with an empty container.
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				readerSettings.XmlResolver   = null;
				// To read the file, create a FileStream.
				FileStream myFileStream = new FileStream(csFileName , FileMode.Open, FileAccess.Read);

				// The inner try covers reading an already opened file. The outer catch covers
				// creating the serializer or opening the file, for example the
				// FileNotFoundException raised when the file does not exist.
				try
					{
					// Call the Deserialize method and cast to the object type.
					using (XmlReader myReader = XmlReader.Create(myFileStream, readerSettings))
						{
						clResult =(CL_Sensor_Modbus_Container)mySerializer.Deserialize(myReader);
						}
					// XmlReader.Create on a stream leaves that stream open by default (CloseInput
					// is false), so the FileStream is closed here explicitly.
					myFileStream.Close();
					return clResult;
					}
				catch (Exception exp)
					{
					Cl_Trace.Trace("Inner Exception in CL_Sensor_Modbus_Container-Deserialisierung \r\n" + exp.Message );
					for (Exception innerexp =exp.InnerException; innerexp != null; innerexp = innerexp.InnerException)
					 	{
						Cl_Trace.Trace(innerexp.Message);
						}
					if ( myFileStream !=null ) myFileStream.Close();
					// A failed load returns the same empty container as a file with no sensors;
					// only the trace shows the difference.
					clResult = new CL_Sensor_Modbus_Container();
					return clResult;
					}
				}
			catch (Exception exp)
				{
				Cl_Trace.Trace("Outer Exception in CL_Sensor_Modbus_Container-Deserialisierung \r\n" + exp.Message );
				for (Exception innerexp =exp.InnerException; innerexp != null; innerexp = innerexp.InnerException)
					{
					Cl_Trace.Trace(innerexp.Message);
					}
				clResult = new CL_Sensor_Modbus_Container();
				return clResult;
				}
			}
		}
	}
