/*
 * Holds the machine's Modbus sensors and prepares them for use. InitSensoren picks the sensor set
 * for the configured machine type. It adds or rebuilds optional and bucket sensors from the user
 * configuration, wires each active sensor to its alarm in the global alarm monitor, and fills an
 * address-to-sensor dictionary. The container property stays visible to XmlSerializer, while the
 * dictionary is excluded and rebuilt at runtime. Once a measurement object is wired,
 * MessungComplete resolves every reported address through that dictionary, so initialization must
 * run before measurements arrive.
 */
using System.Collections.Generic;

using zendeNia.Global;
using System.Xml.Serialization;
using System;
using System.IO;
using System.Linq;
using System.Configuration;
using talreLia;
using obmeno.Util;
using zendeNia.Alarm;
using GalvoNix;

namespace zendeNia.Sensor
{

	#region Containerklasse
	
	/// <summary>
	/// Sammlung aller Sensoren. 
	/// </summary>
	public class Cl_All_Sensoren
	{
        /// <summary>
        /// InitSensoren edits this sensor list in place: it clears it for crawlers and adds or
        /// removes optional and bucket sensors. GetSensor and AdjustToNewAddressing work on it.
        /// </summary>
        private CL_Sensor_Modbus_Container m_Sensoren_Modbus = new CL_Sensor_Modbus_Container();

		/// <summary>
		/// Runtime lookup from Modbus address to sensor. In InitSensoren the first sensor
		/// registered for an address keeps the slot, because every insert is guarded by
		/// ContainsKey.
		/// </summary>
		private Dictionary<byte, CL_Sensor_Modbus> m_dicModbusSensoren = new Dictionary<byte, CL_Sensor_Modbus>();

		public Cl_All_Sensoren()
		{
		}

		/// <summary>
		/// The setter only swaps the container. The address dictionary keeps pointing at the
		/// previous sensors until an init method runs again.
		/// </summary>
		public CL_Sensor_Modbus_Container Sensoren_Modbus
		{
			get { return m_Sensoren_Modbus; }
			set { m_Sensoren_Modbus = value; }
		}

		/// <summary>
		/// Excluded from XML serialization. XmlSerializer cannot write a Dictionary, and the
		/// content is derived at runtime anyway.
		/// </summary>
		[XmlIgnore]
		public Dictionary<byte, CL_Sensor_Modbus> DictModbusSensoren
		{
			get { return m_dicModbusSensoren; }
			set{m_dicModbusSensoren = value;}
		}

		/// <summary>
		/// Lädt die Sensorkonfiguration und konfiguriert die Sensoren. 
		/// </summary>
		public void InitSensoren_old()
		{
			// This path loads the sensor file directly and assigns roles by fixed addresses
			// instead of by sensor type.
			Cl_AlarmMonitor cl_alarm = Cl_Global.m_alarmmonitor;
			
			// The file path is the dataDir setting joined with the ModBus_info_FileName setting.
			// If either app setting is missing, the null reaches Path.Combine, which throws
			// ArgumentNullException.
			string s_ModBus_SensorFileName = ConfigurationManager.AppSettings["ModBus_info_FileName"];
			string dataDir = ConfigurationManager.AppSettings["dataDir"];
			s_ModBus_SensorFileName = Path.Combine(dataDir, s_ModBus_SensorFileName);

			// Replaces the whole container with the deserialized one, so any sensors added before
			// are discarded.
			m_Sensoren_Modbus = CL_Sensor_Modbus_Container.DeserializeXML(s_ModBus_SensorFileName);

			foreach (CL_Sensor_Modbus mod_sensor in m_Sensoren_Modbus.Sensoren)
			{
				// Address 1 becomes Auslegersensor, 2 Verstellauslegersensor, 3 Stielsensor and 4
				// Loeffelsensor. Any other address is only stored in the dictionary, with no alarm
				// and no type set.
				switch (mod_sensor.Adresse)
				{
					case 1:
						cl_alarm.Alarm_Auslegersensor.Wire(mod_sensor);
						mod_sensor.m_eSensor = eSensor.Auslegersensor;
						break;
					case 2:
						cl_alarm.Alarm_Verstellauslegersensor.Wire(mod_sensor);
						mod_sensor.m_eSensor = eSensor.Verstellauslegersensor;
						break;
					case 3:
						cl_alarm.Alarm_Stielsensor.Wire(mod_sensor);
						mod_sensor.m_eSensor = eSensor.Stielsensor;
						break;
					case 4:
						cl_alarm.Alarm_Löffelschwingsensor.Wire(mod_sensor);
						mod_sensor.m_eSensor = eSensor.Loeffelsensor;
						break;
				}//switch (mod_sensor.Adresse)
				// Dictionary.Add throws ArgumentException if the file holds two sensors with the
				// same address, and the loop stops there.
				m_dicModbusSensoren.Add(mod_sensor.Adresse, mod_sensor);
			}//foreach (CL_Sensor_Modbus mod_sensor)
		}//public void InitSensoren_old()

		public void InitSensoren()
		{
			// Presence flags, one per known sensor type. A flag turns true when a sensor of that
			// type is activated below. Notdefined17 is the type wired to the heading alarm.
			Dictionary<eSensor, bool> dict = new Dictionary<eSensor, bool>
			{ 
				{eSensor.Auslegersensor, false},
				{eSensor.Verstellauslegersensor, false},
				{eSensor.Stielsensor, false},
				{eSensor.Ausleger3sensor, false},
				{eSensor.Schwenkauslegersensor, false},
				{eSensor.Loeffelsensor, false},
				{eSensor.Schwenkloeffelsensor, false},
				{eSensor.LoeffelRotatorsensor, false},
				{eSensor.RotatorSchwenksensor, false},
				{eSensor.OberwagenLaengsNeigungssensor, false},
				{eSensor.OberwagenQuerNeigungssensor, false},
				{eSensor.Mastsensor, false},
				{eSensor.Notdefined17, false},
			};

			Logger.writeToLogFile("-------------------- InitSensoren ----------------");
			// Collects the address of each sensor the wiring loops visit.
			List<int> ListAddresses = new List<int>();
			Cl_AlarmMonitor cl_alarm = Cl_Global.m_alarmmonitor;

			// Both simulator types take the joystick path, where alarms are fed from joystick
			// inputs rather than Modbus readings.
			if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.BaggerSimulator ||
				Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.SchiffsbaggerSimulator)
			{
				// Without a joystick in the sensor connection data the method returns here. The
				// loaded sensors stay unwired and the dictionary unchanged.
				if (!Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.joystick) return;

				InitJoystickSensoren(ref dict, cl_alarm, ListAddresses);
				
			}//if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.BaggerSimulator)
			else if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Raupe ||
				Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.RaupeAutomatisiert)
			{
				// Crawlers drop every loaded sensor, so only the mast sensor below stays in the
				// list and dictionary; the shield pitch comes from the GNSS.
				m_Sensoren_Modbus.Sensoren.Clear();
				// The dictionary is cleared along with the list, so no address from an earlier
				// load can still resolve to a dropped sensor.
				m_dicModbusSensoren.Clear();
				CL_Sensor_Modbus gsm = null;

				if (Cl_Global.MachineUserConfig.Schild.Sensors == null)
				{
					Cl_Global.MachineUserConfig.Schild.Sensors = new CL_ShieldSensors();
				}

				// savingNeeded stays true when the shield configuration already holds both
				// sensors. It turns false as soon as one of them has to be created, and only then
				// is SerializeSensors called.
				bool savingNeeded = true;
				gsm = Cl_Global.MachineUserConfig.Schild.Sensors.MastSensor;
				if (gsm == null)
				{
					gsm = new CL_Sensor_Modbus(eSensor.Mastsensor);
					gsm.Name = "Mastsensor"; gsm.SmName = "Mastsensor";
					gsm.CalibrationContainer = new Cl_AngleCalibrationContainer();
					Cl_Global.MachineUserConfig.Schild.Sensors.MastSensor = gsm;
					savingNeeded = false;
				}

				// The mast sensor, whether loaded from the shield configuration or just created,
				// becomes the only entry of the runtime list.
				m_Sensoren_Modbus.Sensoren.Add(gsm);


				CL_Sensor_Modbus hg = null;

				// The shield sensor is created and stored in the shield configuration when absent.
				// It is not added to the runtime list or to the address dictionary here.
				hg = Cl_Global.MachineUserConfig.Schild.Sensors.ShieldSensor;
				if (hg == null)
				{
					hg = new CL_Sensor_Modbus(eSensor.RotatorSchwenksensor);
					hg.Name = "Schildsensor"; hg.SmName = "Schildsensor";
					hg.CalibrationContainer = new Cl_AngleCalibrationContainer();
					Cl_Global.MachineUserConfig.Schild.Sensors.ShieldSensor = hg;
					savingNeeded = false;
				}
				if(!savingNeeded) Cl_Global.MachineUserConfig.Schild.SerializeSensors();

				// UpdateConfig runs on every crawler initialization, whether or not a sensor was
				// created.
				GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.eEntity.Schild], eFileContentType.Sensors, string.Empty, string.Empty, GalvoNix_Data_Navi.eModus.permanently);

				// The mast alarm is wired, switched on and marked as required, so the mast sensor
				// is monitored like the boom sensors of other machines.
				cl_alarm.Alarm_Raupenmast.Wire(gsm);
				cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Raupenmast, true);
				cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Raupenmast);

				dict[eSensor.Mastsensor] = true;
				gsm.GetValuesAnyway = true;
				// so wird der Sensor gleich gelesen

				if(!m_dicModbusSensoren.ContainsKey(gsm.Adresse))
					m_dicModbusSensoren.Add(gsm.Adresse, gsm);
			}//else if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Raupe)
			else
			{
				// at first add the sensors dependant on the machine config if they are missing
				if (Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger && 
					m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Verstellauslegersensor) == null )
				{
					// A sensor created here gets only its type and an empty calibration container.
					// The wiring loop below activates it, because it checks the same machine
					// attribute.
					CL_Sensor_Modbus gsm = new CL_Sensor_Modbus(eSensor.Verstellauslegersensor);
					gsm.CalibrationContainer = new Cl_AngleCalibrationContainer();
					m_Sensoren_Modbus.Sensoren.Add(gsm);
				}
				if (Cl_Global.MachineUserConfig.Machine.Attributes.Schwenkausleger && 
					m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Schwenkauslegersensor) == null )
				{
					CL_Sensor_Modbus gsm = new CL_Sensor_Modbus(eSensor.Schwenkauslegersensor);
					gsm.CalibrationContainer = new Cl_AngleCalibrationContainer();
					m_Sensoren_Modbus.Sensoren.Add(gsm);
				}
				if (Cl_Global.MachineUserConfig.Machine.Attributes.Stielverlaengerung && 
					m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Ausleger3sensor) == null)
				{
					CL_Sensor_Modbus gsm = new CL_Sensor_Modbus(eSensor.Ausleger3sensor);
					gsm.CalibrationContainer = new Cl_AngleCalibrationContainer();
					m_Sensoren_Modbus.Sensoren.Add(gsm);
				}

				// Text handed to UpdateConfig as the log message for whichever bucket sensor
				// change happens below.
				string sLog = string.Empty;
				// Löffelsensoren
				if (Cl_Global.MachineUserConfig.Loeffel != null && Cl_Global.MachineUserConfig.Loeffel.Attributes != null)
				{
					// All three bucket-dependent types are removed from the loaded list first.
					// After the switch below, the list holds only the sensors taken from or
					// created for the current bucket configuration.
					CL_Sensor_Modbus fo = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Schwenkloeffelsensor);
					if (fo != null) m_Sensoren_Modbus.Sensoren.Remove(fo);
					fo = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.RotatorSchwenksensor);
					if (fo != null) m_Sensoren_Modbus.Sensoren.Remove(fo);
					fo = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelRotatorsensor);
					if (fo != null) m_Sensoren_Modbus.Sensoren.Remove(fo);

					// schwenken yields one pivot sensor, rotieren yields a pivot sensor and a
					// rotator sensor, and keins or any other value yields none of the three.
					switch (Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal)
					{
						case eLöffelMerkmal.schwenken:
							CL_Sensor_Modbus gsm2 = Cl_Global.MachineUserConfig.Loeffel.Sensors.SchwenkSensor;
							if (gsm2 != null)
							{
								// A pivot sensor from the bucket configuration is always added;
								// the configuration is only updated when it has no calibration
								// points.
								m_Sensoren_Modbus.Sensoren.Add(gsm2);
								if (gsm2.CalibrationContainer == null || gsm2.CalibrationContainer.Items.Count == 0)
								{
									sLog = "Moved Schwenklöffel Sensor from Machine to Löffel";
									GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.eEntity.Anbaugeraet], eFileContentType.Sensors, sLog, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
								}
							}
							else
							{
								// When the bucket has no pivot sensor, a new one of type
								// Schwenkloeffelsensor is created. It is stored back into the
								// bucket configuration and persisted through UpdateConfig with the
								// log text.
								gsm2 = new CL_Sensor_Modbus(eSensor.Schwenkloeffelsensor);
								gsm2.Name = "Schwenklöffelsensor";
								gsm2.SmName = "Schwenklöffelsensor";
								gsm2.CalibrationContainer = new Cl_AngleCalibrationContainer();
								m_Sensoren_Modbus.Sensoren.Add(gsm2);
								Cl_Global.MachineUserConfig.Loeffel.Sensors.SchwenkSensor = gsm2;
								sLog = "Added Schwenklöffel Sensor to Löffel";
								GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.eEntity.Anbaugeraet], eFileContentType.Sensors, sLog, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
							}
							// Registered in the dictionary right away. The ContainsKey check at
							// the end of the wiring loop then leaves this entry in place.
							if (!m_dicModbusSensoren.ContainsKey(gsm2.Adresse))
								m_dicModbusSensoren.Add(gsm2.Adresse, gsm2);
							break;
						case eLöffelMerkmal.rotieren:
							CL_Sensor_Modbus gsmSchwenk = Cl_Global.MachineUserConfig.Loeffel.Sensors.SchwenkSensor;

							if (gsmSchwenk != null)
							{
								// An existing pivot sensor of a rotating bucket gets a new, empty
								// calibration container before it is added, replacing the
								// calibration it carried.
								gsmSchwenk.CalibrationContainer = new Cl_AngleCalibrationContainer();
								m_Sensoren_Modbus.Sensoren.Add(gsmSchwenk);
							}
							else
							{
								// For a rotating bucket the new pivot sensor has type
								// RotatorSchwenksensor, not Schwenkloeffelsensor. Both kinds are
								// kept in the same SchwenkSensor slot of the bucket configuration.
								gsmSchwenk = new CL_Sensor_Modbus(eSensor.RotatorSchwenksensor);
								gsmSchwenk.Name = "RotatorSchwenksensor";
								gsmSchwenk.SmName = "RotatorSchwenksensor";
								gsmSchwenk.CalibrationContainer = new Cl_AngleCalibrationContainer();
								m_Sensoren_Modbus.Sensoren.Add(gsmSchwenk);
								Cl_Global.MachineUserConfig.Loeffel.Sensors.SchwenkSensor = gsmSchwenk;
								sLog = "Added Rotator Sensor to Löffel";
								GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.eEntity.Anbaugeraet], eFileContentType.Sensors, sLog, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
							}
							if (!m_dicModbusSensoren.ContainsKey(gsmSchwenk.Adresse))
								m_dicModbusSensoren.Add(gsmSchwenk.Adresse, gsmSchwenk);
							CL_Sensor_Modbus gsmRot = Cl_Global.MachineUserConfig.Loeffel.Sensors.RotatorSensor;
							if (gsmRot != null)
							{
								// As with the pivot sensor, an existing rotator sensor starts over
								// with an empty calibration container.
								gsmRot.CalibrationContainer = new Cl_AngleCalibrationContainer();
								m_Sensoren_Modbus.Sensoren.Add(gsmRot);
							}
							else
							{
								gsmRot = new CL_Sensor_Modbus(eSensor.LoeffelRotatorsensor);
								gsmRot.Name = "LoeffelRotatorsensor"; gsmRot.SmName = "LoeffelRotatorsensor";
								gsmRot.CalibrationContainer = new Cl_AngleCalibrationContainer();
								m_Sensoren_Modbus.Sensoren.Add(gsmRot);
								Cl_Global.MachineUserConfig.Loeffel.Sensors.RotatorSensor = gsmRot;
								sLog = "Added Rotator Sensor to Löffel";
								GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.eEntity.Anbaugeraet], eFileContentType.Sensors, sLog, string.Empty, GalvoNix_Data_Navi.eModus.permanently);
							}
							if (!m_dicModbusSensoren.ContainsKey(gsmRot.Adresse))
								m_dicModbusSensoren.Add(gsmRot.Adresse, gsmRot);
							break;
						case eLöffelMerkmal.keins:
							break;
						default:
							break;
					}
				}
				// Loaders drop the stick sensor before wiring, so no stick alarm is wired or
				// required for them.
				if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Lader)
				{
					CL_Sensor_Modbus fo = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Stielsensor);
					if (fo != null) m_Sensoren_Modbus.Sensoren.Remove(fo);
				}

				// Each remaining sensor is either activated (alarm wired, status true, alarm
				// required, values read) or deactivated (alarm status false, unwired, not read,
				// DoNotUse). Machine and bucket attributes decide which. All removals happen
				// before this loop, because changing the list during foreach would throw
				// InvalidOperationException.
				foreach (CL_Sensor_Modbus mod_sensor in m_Sensoren_Modbus.Sensoren)
				{
					switch (mod_sensor.SensorTyp)
					{
						case eSensor.Auslegersensor:
							cl_alarm.Alarm_Auslegersensor.Wire(mod_sensor);
							dict[eSensor.Auslegersensor] = true;
							cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Auslegersensor, true);
							cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Auslegersensor);
							mod_sensor.GetValuesAnyway = true;
							break;
						case eSensor.Verstellauslegersensor:
							// The presence flag is set even when the attribute is off and the
							// sensor ends up deactivated.
							dict[eSensor.Verstellauslegersensor] = true;
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger)
							{
								cl_alarm.Alarm_Verstellauslegersensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Verstellauslegersensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Verstellauslegersensor);
								mod_sensor.GetValuesAnyway = true;
								mod_sensor.DoNotUse = false;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Verstellauslegersensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.Stielsensor:
							cl_alarm.Alarm_Stielsensor.Wire(mod_sensor);
							cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Stielsensor, true);
							cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Stielsensor);
							dict[eSensor.Stielsensor] = true;
							mod_sensor.GetValuesAnyway = true;
							break;
						case eSensor.Ausleger3sensor:
							dict[eSensor.Ausleger3sensor] = true;
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Stielverlaengerung)
							{
								cl_alarm.Alarm_Ausleger3sensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Ausleger3sensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Ausleger3sensor);
								mod_sensor.GetValuesAnyway = true;
								mod_sensor.DoNotUse = false;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Ausleger3sensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.Schwenkauslegersensor:
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Schwenkausleger)
							{
								cl_alarm.Alarm_Schwenkauslegersensor.Wire(mod_sensor);
								// Unlike the adjustable boom above, this flag is set only when the
								// sensor is actually activated.
								dict[eSensor.Schwenkauslegersensor] = true;
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Schwenkauslegersensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Schwenkauslegersensor);
								mod_sensor.GetValuesAnyway = true;
								mod_sensor.DoNotUse = false;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Schwenkauslegersensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.Loeffelsensor:
							cl_alarm.Alarm_Löffelschwingsensor.Wire(mod_sensor);
							cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Löffelschwingsensor, true);
							cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Löffelschwingsensor);
							dict[eSensor.Loeffelsensor] = true;
							mod_sensor.GetValuesAnyway = true;
							break;
						case eSensor.Schwenkloeffelsensor:
							// Wenn kein Löffel montiert ist kann es Null sein.
							if (Cl_Global.MachineUserConfig.Loeffel == null || Cl_Global.MachineUserConfig.Loeffel.Attributes == null)
							{
								// continue also skips the address recording at the end of the
								// loop. Without a bucket this sensor lands neither in
								// ListAddresses nor in the dictionary.
								continue;
							}
							dict[eSensor.Schwenkloeffelsensor] = true;
							if (Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal == eLöffelMerkmal.schwenken)
							{
								cl_alarm.Alarm_Schwenklöffelsensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Schwenklöffelsensor, true);
								if (!cl_alarm.AlarmsRequired.Contains(cl_alarm.Alarm_Schwenklöffelsensor))
									cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Schwenklöffelsensor);
								mod_sensor.GetValuesAnyway = true;
								mod_sensor.DoNotUse = false;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Schwenklöffelsensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.LoeffelRotatorsensor:
							// Without a bucket with attributes this sensor is switched off.
							if (Cl_Global.MachineUserConfig.Loeffel != null && Cl_Global.MachineUserConfig.Loeffel.Attributes != null &&
								Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal == eLöffelMerkmal.rotieren)
							{
								mod_sensor.Name = "LoeffelRotatorsensor";
								cl_alarm.Alarm_Rotatorsensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Rotatorsensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Rotatorsensor);
								dict[eSensor.LoeffelRotatorsensor] = true;
								mod_sensor.GetValuesAnyway = true;
								// Writes the list instance back into the bucket configuration, so
								// the configuration and the runtime list share the same rotator
								// sensor object.
								Cl_Global.MachineUserConfig.Loeffel.Sensors.RotatorSensor = mod_sensor;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Rotatorsensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.RotatorSchwenksensor:
							if (Cl_Global.MachineUserConfig.Loeffel != null && Cl_Global.MachineUserConfig.Loeffel.Attributes != null &&
								Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal == eLöffelMerkmal.rotieren)
							{
								mod_sensor.Name = "RotatorSchwenksensor";
								cl_alarm.Alarm_RotatorSchwenksensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_RotatorSchwenksensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_RotatorSchwenksensor);
								dict[eSensor.RotatorSchwenksensor] = true;
								mod_sensor.GetValuesAnyway = true;
								// Likewise, the bucket's SchwenkSensor slot is pointed at the list
								// instance used here.
								Cl_Global.MachineUserConfig.Loeffel.Sensors.SchwenkSensor = mod_sensor;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Rotatorsensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.OberwagenLaengsNeigungssensor:
							// On a HybridBagger both upper-carriage tilt sensors are switched off;
							// on every other machine type they are activated.
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ != MaschinenTyp.HybridBagger)
							{
								cl_alarm.Alarm_OberwagenLaengssensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_OberwagenLaengssensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_OberwagenLaengssensor);
								dict[eSensor.OberwagenLaengsNeigungssensor] = true;
								mod_sensor.GetValuesAnyway = true;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_OberwagenLaengssensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.OberwagenQuerNeigungssensor:
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ != MaschinenTyp.HybridBagger)
							{
								cl_alarm.Alarm_OberwagenQuersensor.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_OberwagenQuersensor, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_OberwagenQuersensor);
								dict[eSensor.OberwagenQuerNeigungssensor] = true;
								mod_sensor.GetValuesAnyway = true;
							}
							else
							{
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_OberwagenQuersensor, false);
								mod_sensor.UnWireAlarm();
								mod_sensor.GetValuesAnyway = false;
								mod_sensor.DoNotUse = true;
							}
							break;
						case eSensor.Notdefined17:
							// The heading sensor is activated only on a HybridBagger. On other
							// machine types it is neither wired nor marked DoNotUse.
							if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.HybridBagger)
							{
								cl_alarm.Alarm_Heading.Wire(mod_sensor);
								cl_alarm.SetAlarmStatus(cl_alarm.Alarm_Heading, true);
								cl_alarm.AlarmsRequired.Add(cl_alarm.Alarm_Heading);
								dict[eSensor.Notdefined17] = true;
								mod_sensor.GetValuesAnyway = true;
							}
							break;

					}//switch (mod_sensor.SensorTyp)
					// Every sensor reaching this point is recorded, activated or not. Only the
					// continue in the Schwenkloeffelsensor case skips it.
					ListAddresses.Add(mod_sensor.Adresse);
					if (!m_dicModbusSensoren.ContainsKey(mod_sensor.Adresse))
						m_dicModbusSensoren.Add(mod_sensor.Adresse, mod_sensor);
				}//foreach (CL_Sensor_Modbus mod_sensor)
			}//else
		}//public void InitSensoren()

		/// <summary>
		/// In the simulator the alarms are wired to the joystick sensor objects held in Cl_Global,
		/// not to the Modbus sensors of the list. The list entries are still registered in the
		/// dictionary by address.
		/// </summary>
		private void InitJoystickSensoren(ref Dictionary<eSensor, bool> sensorExistence, Cl_AlarmMonitor alarmMonitor, List<int> addressList)
		{
			// Ensures a Notdefined17 entry exists, so the loop below always wires the heading
			// alarm to the joystick heading input.
			if (m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Notdefined17) == null)
			{
				CL_Sensor_Modbus gsm = new CL_Sensor_Modbus(eSensor.Notdefined17);
				gsm.CalibrationContainer = new Cl_AngleCalibrationContainer();
				m_Sensoren_Modbus.Sensoren.Add(gsm);
			}

			foreach (CL_Sensor_Modbus mod_sensor in m_Sensoren_Modbus.Sensoren)
			{
				switch (mod_sensor.SensorTyp)
				{
					case eSensor.Auslegersensor:
						alarmMonitor.Alarm_Auslegersensor.Wire(Cl_Global.JsAuslegersensor);
						sensorExistence[eSensor.Auslegersensor] = true;
						alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Auslegersensor, true);
						alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Auslegersensor);
						break;
					case eSensor.Stielsensor:
						alarmMonitor.Alarm_Stielsensor.Wire(Cl_Global.JsStielsensor);
						alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Stielsensor, true);
						alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Stielsensor);
						break;
					case eSensor.Loeffelsensor:
						alarmMonitor.Alarm_Löffelschwingsensor.Wire(Cl_Global.JsLoeffelsensor);
						alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Löffelschwingsensor, true);
						alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Löffelschwingsensor);
						break;
					case eSensor.Notdefined17:
						alarmMonitor.Alarm_Heading.Wire(Cl_Global.JsHeadingsensor);
						alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Heading, true);
						alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Heading);
						break;
					case eSensor.Schwenkloeffelsensor:
						// Wenn kein Löffel montiert ist kann es Null sein.
						if (Cl_Global.MachineUserConfig.Loeffel == null || Cl_Global.MachineUserConfig.Loeffel.Attributes == null)
						{
							// As in InitSensoren, continue skips the address recording for this
							// sensor when no bucket is configured.
							continue;
						}
						if (Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal == eLöffelMerkmal.schwenken)
						{
							alarmMonitor.Alarm_Schwenklöffelsensor.Wire(Cl_Global.JsSchwenksensor);
							alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Schwenklöffelsensor, true);
							if (!alarmMonitor.AlarmsRequired.Contains(alarmMonitor.Alarm_Schwenklöffelsensor))
								alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Schwenklöffelsensor);
						}
						break;
					case eSensor.LoeffelRotatorsensor:
						if(Cl_Global.MachineUserConfig.Loeffel != null && Cl_Global.MachineUserConfig.Loeffel.Attributes != null &&
							Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal == eLöffelMerkmal.rotieren)
						{
							mod_sensor.Name = "LoeffelRotatorsensor";
							alarmMonitor.Alarm_Rotatorsensor.Wire(Cl_Global.JsRotationsensor); //Für Löffelrotator
							alarmMonitor.SetAlarmStatus(alarmMonitor.Alarm_Rotatorsensor, true);
							alarmMonitor.AlarmsRequired.Add(alarmMonitor.Alarm_Rotatorsensor);
						}
						break;
					// These types get no alarm but still fall through to the address recording
					// below.
					case eSensor.Notdefined11:
						break;
					case eSensor.Notdefined13:
						break;
					case eSensor.Notdefined15:
						break;
				}
				addressList.Add(mod_sensor.Adresse);
				if (!m_dicModbusSensoren.ContainsKey(mod_sensor.Adresse))
					m_dicModbusSensoren.Add(mod_sensor.Adresse, mod_sensor);
			}
		}

		/// <summary>
		/// Returns the largest address in the list plus one and appends it. For example, {3, 7, 5}
		/// returns 8 and the list becomes {3, 7, 5, 8}; an empty list returns 1.
		/// </summary>
		private int getNextFreeAddress(ref List<int> list)
		{
			int ret = 0;
			foreach (int i in list)
			{
				if (i > ret) ret = i;
			}
			list.Add(ret + 1);
			return ret + 1;
		}

		/// <summary>
		/// Linear search that returns the first sensor of the requested type, or null if there is
		/// none. After GetRidOfMultipleEntries at most one entry per type exists.
		/// </summary>
		public CL_Sensor_Modbus GetSensor (eSensor eSensor)
		{
			foreach (CL_Sensor_Modbus sensor in this.m_Sensoren_Modbus.Sensoren)
			{
				if (sensor.SensorTyp == eSensor) return sensor;
			}
			return null;
		}

		#region WireMessung
		public void WireMessungComplete(Cl_Modbus_Messung clMessung)
		{
			Logger.writeToLogFile("wireMessungComplete");
			// Each call adds one more subscription. Wiring the same measurement twice makes
			// MessungComplete run twice per event.
			if (clMessung != null) clMessung.MessungComplete += new MessungCompleteHandler(MessungComplete);
		}

		public void UnwireMessungComplete(Cl_Modbus_Messung clMessung)
		{
			Logger.writeToLogFile("unwireMessungComplete");
			// Removing with a new delegate instance works because delegate equality compares
			// target and method, not the instance.
			if (clMessung != null) clMessung.MessungComplete -= new MessungCompleteHandler(MessungComplete);
		}


		private void MessungComplete(object sender, EventArgs_MessungComplete e)
		{
			List<Cl_Adress_Value_Pair> entries = e.Entries;


			foreach (Cl_Adress_Value_Pair entry in entries)
			{
				// The dictionary indexer throws KeyNotFoundException for an address no init method
				// registered. The lookup happens even when logging is off.
				string sensor = m_dicModbusSensoren[entry.Adress].SmName;
				if (Cl_Global.LoggingEnabled)
				{
					Logger.writeToLogFile("sv(" + entry.Adress.ToString()
						+ ", " + sensor + ") = "
						+ entry.Value.ToString());
				}
			}
		}
		#endregion

		#region Sensorenanpassungen für neue Adressierung
		/// <summary>
		/// Adapts the sensor addresses to the new addressing: each sensor gets its sensor type as address.
		/// Multiple entries of the same sensor type are removed first.
		/// </summary>
		public void AdjustToNewAddressing()
		{
			// Duplicates are removed first because two sensors of the same type would otherwise
			// end up with the same address.
			GetRidOfMultipleEntries();

			foreach (CL_Sensor_Modbus sensor in this.m_Sensoren_Modbus.Sensoren)
			{
				// The address becomes the numeric value of the sensor type. The address dictionary
				// is not rebuilt here, so InitSensoren must run again for lookups to use the new
				// addresses.
				sensor.Adresse = (byte)sensor.SensorTyp;
			}
		}

		private void GetRidOfMultipleEntries()
		{
			// Known types start as not seen. Types missing from this table are handled by the
			// TryGetValue below.
			Dictionary<eSensor, bool> sensorExistence = new Dictionary<eSensor, bool>
			{
				{eSensor.Ausleger3sensor, false},
				{eSensor.Auslegersensor, false},
				{eSensor.Schwenkloeffelsensor, false},
				{eSensor.LoeffelRotatorsensor, false},
				{eSensor.Loeffelsensor, false},
				{eSensor.OberwagenLaengsNeigungssensor, false},
				{eSensor.OberwagenQuerNeigungssensor, false},
				{eSensor.Schwenkauslegersensor, false},
				{eSensor.RotatorSchwenksensor, false},
				{eSensor.Stielsensor, false},
				{eSensor.Verstellauslegersensor, false},
				{eSensor.Stiel2sensor, false},
				{eSensor.Fabrikneusensor, false},
				{eSensor.Notdefined17, false},
				{eSensor.Mastsensor, false},
				{eSensor.None, false}
			};

			List<int> listToDelete = new List<int>();
			// A single forward pass keeps the first entry of each type and marks every later entry
			// of that type for deletion.
			for (int i = 0; i < m_Sensoren_Modbus.Sensoren.Count; i++)
			{
				CL_Sensor_Modbus sensor = m_Sensoren_Modbus.Sensoren[i];
				// A sensor type missing from sensorExistence is added to it on its first entry.
				bool seen;
				if (sensorExistence.TryGetValue(sensor.SensorTyp, out seen) && seen)
					listToDelete.Add(i);
				else
					sensorExistence[sensor.SensorTyp] = true;
			}
			// Deleting from the highest index down keeps the pending indices valid. For the types
			// [A, B, A, A], indices 2 and 3 are marked and removed in the order 3, then 2.
			listToDelete.Reverse();
			foreach (var index in listToDelete)
				m_Sensoren_Modbus.Sensoren.RemoveAt(index);
		}
		#endregion

	}//class Cl_All_Sensoren

	#endregion

}//namespace zendeNia.Sensor
