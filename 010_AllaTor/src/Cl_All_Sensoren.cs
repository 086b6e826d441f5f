/*
 * Keeps the bus sensors in a serializable container, plus an address-keyed dictionary that is
 * rebuilt at run time and never saved. InitSensoren reconciles the sensor list with the global
 * Config.Machine, Config.Shield and Config.Loeffel settings. On a Raupe machine it rebuilds the
 * list from the shield sensors. Otherwise it adds or removes sensors to match the configured
 * features and the Loeffel Merkmal, then marks sensors for reading and fills the dictionary.
 * AdjustToNewAddressing first drops duplicate sensor types and then sets each address from the
 * numeric sensor type; it leaves the dictionary untouched, so InitSensoren has to run again to key
 * it on the new addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using obmeno.Util;
using talreLia;

namespace AllaTor
{
  /// <summary>
  /// Klasse zur Serialisierung in Sensoren.xml
  /// </summary>
  public class Cl_All_Sensoren
  {
    public Cl_All_Sensoren()
    { }

    /// <summary>
    /// The serialized part. The non-Raupe branch of InitSensoren extends or prunes this list as
    /// loaded instead of rebuilding it.
    /// </summary>
    CL_Sensor_Modbus_Container m_Sensoren_Modbus = new CL_Sensor_Modbus_Container();
    /// <summary>
    /// Container für alle Sensoren
    /// </summary>
    public CL_Sensor_Modbus_Container Sensoren_Modbus
    {
      get { return m_Sensoren_Modbus; }
      set { m_Sensoren_Modbus = value; }
    }

    /// <summary>
    /// Maps address to sensor. If several sensors share an address, the first one added keeps the
    /// key and the others are missing from the dictionary.
    /// </summary>
    Dictionary<byte, CL_Sensor_Modbus> m_dicModbusSensoren = new Dictionary<byte, CL_Sensor_Modbus>();
    /// <summary>
    /// Dictionary für die Sensoren mit dem Key Adresse
    /// </summary>
    /// 
    [XmlIgnore]
    public Dictionary<byte, CL_Sensor_Modbus> DictModbusSensoren
    {
      get { return m_dicModbusSensoren; }
      set { m_dicModbusSensoren = value; }
    }

    /// <summary>
    /// Reads Config.Machine.Attributes without a null check, so Config has to be populated first.
    /// It can be called repeatedly: the dictionary is cleared on each run, and a sensor is created
    /// only when none of its type is listed.
    /// </summary>
    public void InitSensoren()
    {
      // Records which of these types end up in the list; each entry starts false and turns true
      // when a matching sensor is visited.
      Dictionary<eSensor, bool> sensorExistence = new Dictionary<eSensor, bool>()
      {{eSensor.LoeffelNeigungssensor, false}, {eSensor.LoeffelRotatorsensor, false},
      {eSensor.Notdefined17, false}, {eSensor.Ausleger3sensor, false}, {eSensor.Stielsensor, false}, 
      {eSensor.Loeffelsensor, false}, {eSensor.Schwenkauslegersensor, false},
      {eSensor.Auslegersensor, false}, {eSensor.RotatorSchwenksensor, false},
      {eSensor.OberwagenLaengsNeigungssensor, false}, { eSensor.OberwagenQuerNeigungssensor, false},
      { eSensor.Verstellauslegersensor, false}, { eSensor.Mastsensor, false} };
      obmeno.Util.Logger.writeToLogFile("-------------------- InitSensoren ----------------");
      // Collects the address of every sensor visited in the non-Raupe branch, in list order and
      // including duplicates.
      List<int> addressList = new List<int>();
      if (Config.Machine.Attributes.Typ == MaschinenTyp.Raupe)
      {
        // The list is rebuilt in this branch, so sensors loaded from XML are discarded.
        m_Sensoren_Modbus.Sensoren.Clear();
        m_dicModbusSensoren.Clear();
        CL_Sensor_Modbus mastSensor = null;
        if (Config.Shield.Sensors == null)
        {
          // Creates an empty holder on first use, so the property reads below never meet a null
          // holder.
          Config.Shield.Sensors = new CL_ShieldSensors();
        }
        // Turns false once either sensor below has to be created, and only in that case are the
        // shield sensors written back through SerializeSensors.
        bool newlyCreated = true;
        mastSensor = Config.Shield.Sensors.MastSensor;
        if (mastSensor == null)
        {
          // A new mast sensor gets address 20 from the MODBUS table in its constructor, and that
          // address becomes its dictionary key below.
          mastSensor = new CL_Sensor_Modbus(eSensor.Mastsensor);
          mastSensor.Name = "Mastsensor";
          mastSensor.SmName = "Mastsensor";
          mastSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
          Config.Shield.Sensors.MastSensor = mastSensor;
          newlyCreated = false;
        }
        // Only the mast sensor goes into the list and the dictionary; the shield sensor is kept in
        // Config.Shield.Sensors alone.
        m_Sensoren_Modbus.Sensoren.Add(mastSensor);
        CL_Sensor_Modbus shieldSensor = null;
        shieldSensor = Config.Shield.Sensors.ShieldSensor;
        if (shieldSensor == null)
        {
          // Created with the RotatorSchwenksensor type, so it gets that type's default address 18.
          shieldSensor = new CL_Sensor_Modbus(eSensor.RotatorSchwenksensor);
          shieldSensor.Name = "Schildsensor";
          shieldSensor.SmName = "Schildsensor";
          shieldSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
          Config.Shield.Sensors.ShieldSensor = shieldSensor;
          newlyCreated = false;
        }
        if (newlyCreated == false)
          Config.Shield.SerializeSensors();
        sensorExistence[eSensor.Mastsensor] = true;
        // GetValuesAnyway is not saved and is false after loading, so it is set on every run.
        mastSensor.GetValuesAnyway = true;
        if (!m_dicModbusSensoren.ContainsKey(mastSensor.Adresse))
          m_dicModbusSensoren.Add(mastSensor.Adresse, mastSensor);
      }
      else
      {
        // Unlike the Raupe branch, the list is kept and only the dictionary is rebuilt.
        m_dicModbusSensoren.Clear();
        // Each optional sensor is created only when its feature is enabled and no sensor of that
        // type is listed yet, so repeated calls add no duplicates. Disabling a feature leaves an
        // existing sensor in the list.
        if (Config.Machine.Attributes.Verstellausleger &&
          m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Verstellauslegersensor) == null)
        {
          CL_Sensor_Modbus vsSensor = new CL_Sensor_Modbus(eSensor.Verstellauslegersensor);
          vsSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
          m_Sensoren_Modbus.Sensoren.Add(vsSensor);
        }
        if (Config.Machine.Attributes.Schwenkausleger &&
          m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Schwenkauslegersensor) == null)
        {
          CL_Sensor_Modbus ssSensor = new CL_Sensor_Modbus(eSensor.Schwenkauslegersensor);
          ssSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
          m_Sensoren_Modbus.Sensoren.Add(ssSensor);
        }
        if (Config.Machine.Attributes.Stielverlaengerung &&
          m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Ausleger3sensor) == null)
        {
          CL_Sensor_Modbus ausleger3Sensor;
          ausleger3Sensor = new CL_Sensor_Modbus(eSensor.Ausleger3sensor);
          ausleger3Sensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
          m_Sensoren_Modbus.Sensoren.Add(ausleger3Sensor);
        }
        string str = string.Empty;
        // With no Loeffel configuration or no attributes, the Loeffel-related sensors stay as they
        // are.
        if (Config.Loeffel != null && Config.Loeffel.Attributes != null)
        {
          // For schwenken, any rotator sensors are dropped first. The code then decides whether
          // the LoeffelNeigungssensor comes from the Loeffel configuration or from the machine
          // list.
          if (Config.Loeffel.Attributes.Merkmal == eLöffelMerkmal.schwenken)
          {
            // Rotator-Sensoren rausschmeissen, falls dabei (von RotatorLöffel auf SchwenkLöffel)
            CL_Sensor_Modbus tempSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.RotatorSchwenksensor);
            if (tempSensor != null)
              m_Sensoren_Modbus.Sensoren.Remove(tempSensor);
            tempSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelRotatorsensor);
            if (tempSensor != null)
              m_Sensoren_Modbus.Sensoren.Remove(tempSensor);

            // Config.Loeffel.Sensors must be non-null here; only Attributes was checked above.
            CL_Sensor_Modbus schwenkloeffelSensorFromLoeffel = Config.Loeffel.Sensors.SchwenkSensor;
            CL_Sensor_Modbus schwenkloeffelSensorFromMachine = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelNeigungssensor);
            if (schwenkloeffelSensorFromLoeffel != null)
            {
              // A Loeffel sensor with no calibration items takes over the machine sensor's
              // calibration container, the same object rather than a copy, and replaces that
              // sensor in the list. It is added even when the list held no machine sensor.
              if (schwenkloeffelSensorFromLoeffel.CalibrationContainer == null || schwenkloeffelSensorFromLoeffel.CalibrationContainer.Items.Count == 0)
              {
                if (schwenkloeffelSensorFromMachine != null)
                {
                  if (schwenkloeffelSensorFromMachine.CalibrationContainer != null)
                  {
                    schwenkloeffelSensorFromLoeffel.CalibrationContainer = schwenkloeffelSensorFromMachine.CalibrationContainer;
                  }
                  m_Sensoren_Modbus.Sensoren.Remove(schwenkloeffelSensorFromMachine);
                  str = "Moved Schwenklöffel Sensor from Machine to Löffel";
                }
                m_Sensoren_Modbus.Sensoren.Add(schwenkloeffelSensorFromLoeffel);
                str = "Moved Schwenklöffel Sensor from Machine to Löffel";
              }
              else
              {
                // A calibrated Loeffel sensor takes precedence: it is added when the list has
                // none, and otherwise it replaces the machine's sensor.
                if (schwenkloeffelSensorFromMachine == null)
                {
                  if (m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelNeigungssensor) == null)
                  {
                    m_Sensoren_Modbus.Sensoren.Add(schwenkloeffelSensorFromLoeffel);
                    str = "Added Schwenklöffel Sensor to Löffel";
                  }
                }
                else
                {
                  m_Sensoren_Modbus.Sensoren.Remove(schwenkloeffelSensorFromMachine);
                  str = "Removed Schwenklöffel Sensor from Machine";
                  m_Sensoren_Modbus.Sensoren.Add(schwenkloeffelSensorFromLoeffel);
                  str = "Added Schwenklöffel Sensor to Löffel";
                }
              }
            }
            else
            {
              // With no Loeffel sensor configured, an existing machine sensor stays in the list
              // under the new name. Otherwise a new one with address 14 and an empty calibration
              // container is added.
              if (schwenkloeffelSensorFromMachine != null)
              {
                schwenkloeffelSensorFromMachine.Name = "Schwenklöffelsensor";
                schwenkloeffelSensorFromMachine.SmName = "Schwenklöffelsensor";
                schwenkloeffelSensorFromLoeffel = schwenkloeffelSensorFromMachine;
              }
              else
              {
                CL_Sensor_Modbus schwenkloeffelSensor;
                schwenkloeffelSensor = new CL_Sensor_Modbus(eSensor.LoeffelNeigungssensor);
                schwenkloeffelSensor.Name = "Schwenklöffelsensor";
                schwenkloeffelSensor.SmName = "Schwenklöffelsensor";
                schwenkloeffelSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
                m_Sensoren_Modbus.Sensoren.Add(schwenkloeffelSensor);
                str = "Added Schwenklöffel Sensor to Löffel";
              }
            }
          }
          else if (Config.Loeffel.Attributes.Merkmal == eLöffelMerkmal.rotieren)
          {
            // Ensures one LoeffelRotatorsensor (default address 16) and one RotatorSchwenksensor
            // (default 18) are listed, and puts both into the dictionary right away. The loop
            // below then skips them, because their addresses are already keys.
            CL_Sensor_Modbus rotLoeffelSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelRotatorsensor);
            if (rotLoeffelSensor == null)
            {
              rotLoeffelSensor = new CL_Sensor_Modbus(eSensor.LoeffelRotatorsensor);
              rotLoeffelSensor.Name = "LoeffelRotatorsensor";
              rotLoeffelSensor.SmName = "LoeffelRotatorsensor";
              rotLoeffelSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
              m_Sensoren_Modbus.Sensoren.Add(rotLoeffelSensor);
              str = "Added Rotator Sensor to Löffel";
            }
            if (!m_dicModbusSensoren.ContainsKey(rotLoeffelSensor.Adresse))
              m_dicModbusSensoren.Add(rotLoeffelSensor.Adresse, rotLoeffelSensor);

            CL_Sensor_Modbus rotSchwenkSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.RotatorSchwenksensor);
            if (rotSchwenkSensor == null)
            {
              rotSchwenkSensor = new CL_Sensor_Modbus(eSensor.RotatorSchwenksensor);
              rotSchwenkSensor.Name = "RotatorSchwenksensor";
              rotSchwenkSensor.SmName = "RotatorSchwenksensor";
              rotSchwenkSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
              m_Sensoren_Modbus.Sensoren.Add(rotSchwenkSensor);
              str = "Added RotatorSchwenk Sensor to Löffel";
            }
            if (!m_dicModbusSensoren.ContainsKey(rotSchwenkSensor.Adresse))
              m_dicModbusSensoren.Add(rotSchwenkSensor.Adresse, rotSchwenkSensor);
          }
          else
          {
            // Any other Merkmal removes the RotatorSchwenksensor, LoeffelRotatorsensor and
            // LoeffelNeigungssensor entries.
            CL_Sensor_Modbus tempSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.RotatorSchwenksensor);
            if (tempSensor != null)
              m_Sensoren_Modbus.Sensoren.Remove(tempSensor);
            tempSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelRotatorsensor);
            if (tempSensor != null)
              m_Sensoren_Modbus.Sensoren.Remove(tempSensor);
            tempSensor = m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelNeigungssensor);
            if (tempSensor != null)
              m_Sensoren_Modbus.Sensoren.Remove(tempSensor);
            // Schwenklöffel Sensoren rausschmeissen, falls debei (von SchwenkLöffel auf einen anderen)
          }
        }
        // Marks each listed sensor of a handled type for reading and records its presence. Types
        // without a case, such as Mastsensor or Stiel2sensor, still get a dictionary entry.
        foreach( CL_Sensor_Modbus sensor in m_Sensoren_Modbus.Sensoren)
        {
          switch (sensor.SensorTyp)
          {
            case eSensor.Auslegersensor:
              sensorExistence[eSensor.Auslegersensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.Verstellauslegersensor:
              sensorExistence[eSensor.Verstellauslegersensor] = true;
              sensor.GetValuesAnyway = true;
              // DoNotUse is cleared only for this type and for Ausleger3sensor,
              // Schwenkauslegersensor and LoeffelNeigungssensor; other sensors keep their value.
              sensor.DoNotUse = false;
              break;
            case eSensor.Stielsensor:
              sensorExistence[eSensor.Stielsensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.Ausleger3sensor:
              sensorExistence[eSensor.Ausleger3sensor] = true;
              sensor.GetValuesAnyway = true;
              sensor.DoNotUse = false;
              break;
            case eSensor.Schwenkauslegersensor:
              sensorExistence[eSensor.Schwenkauslegersensor] = true;
              sensor.GetValuesAnyway = true;
              sensor.DoNotUse = false;
              break;
            case eSensor.Loeffelsensor:
              sensorExistence[eSensor.Loeffelsensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.LoeffelNeigungssensor:
              sensorExistence[eSensor.LoeffelNeigungssensor] = true;
              sensor.GetValuesAnyway = true;
              sensor.DoNotUse = false;
              break;
            case eSensor.LoeffelRotatorsensor:
              // Reset on every run, replacing any other name the sensor was loaded with.
              sensor.Name = "LoeffelRotatorsensor";
              sensorExistence[eSensor.LoeffelRotatorsensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.RotatorSchwenksensor:
              sensorExistence[eSensor.RotatorSchwenksensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.OberwagenLaengsNeigungssensor:
              sensorExistence[eSensor.OberwagenLaengsNeigungssensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.OberwagenQuerNeigungssensor:
              sensorExistence[eSensor.OberwagenQuerNeigungssensor] = true;
              sensor.GetValuesAnyway = true;
              break;
            case eSensor.Notdefined17:
              sensorExistence[eSensor.Notdefined17] = true;
              sensor.GetValuesAnyway = true;
              break;
          }
          // Example: for the list [Auslegersensor at 6, Stielsensor at 10, another sensor at 10],
          // the keys are 6 and 10, with 10 mapped to the Stielsensor that came first, while
          // addressList holds 6, 10, 10.
          addressList.Add(sensor.Adresse);
          if (!DictModbusSensoren.ContainsKey(sensor.Adresse))
            DictModbusSensoren.Add(sensor.Adresse, sensor);
        }
      }
    }
    /// <summary>
    /// Makes sure a Notdefined17 sensor exists (default address 17). It then adds every listed
    /// sensor's address to addressList, and to the dictionary when the address is not yet a key. Of
    /// the types it switches on, only Auslegersensor is marked in sensorExistence.
    /// </summary>
    private void InitJoystickSensoren(ref Dictionary<eSensor, bool> sensorExistence, List<int> addressList)
    {
      // Sensoren für Joystick hinzufügen
      if (m_Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Notdefined17) == null)
      {
        CL_Sensor_Modbus adaptionSensor = new CL_Sensor_Modbus(eSensor.Notdefined17);
        adaptionSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
        m_Sensoren_Modbus.Sensoren.Add(adaptionSensor);
      }
      foreach (CL_Sensor_Modbus sensor in m_Sensoren_Modbus.Sensoren)
      {
        switch (sensor.SensorTyp)
        {
          case eSensor.Auslegersensor:
            sensorExistence[eSensor.Auslegersensor] = true;
            break;
          case eSensor.Stielsensor:
            break;
          case eSensor.Loeffelsensor:
            break;
          case eSensor.Notdefined17:
            break;
          case eSensor.LoeffelNeigungssensor:
            break;
          case eSensor.LoeffelRotatorsensor:
            break;
          case eSensor.Notdefined11:
            break;
          case eSensor.Notdefined13:
            break;
          case eSensor.Notdefined15:
            break;
        }
        addressList.Add(sensor.Adresse);
        if (!DictModbusSensoren.ContainsKey(sensor.Adresse))
          DictModbusSensoren.Add(sensor.Adresse, sensor);
      }
    }
    /// <summary>
    /// Returns one more than the largest value in the list and appends it, so consecutive calls
    /// hand out increasing numbers and gaps are never reused. Example: [2, 6, 12] gives 13 and the
    /// list becomes [2, 6, 12, 13]; an empty list gives 1.
    /// </summary>
    private int getNextFreeAddress(ref List<int> list)
    {
      int retVal = 0;
      foreach (int number in list)
      {
        if (number > retVal)
          retVal = number;
      }
      list.Add(retVal + 1);
      return retVal + 1;
    }
    /// <summary>
    /// Sucht einen Sensor nach eSensor to
    /// </summary>
    /// <param name="eSensor">der Sensor, der gesucht wird</param>
    public CL_Sensor_Modbus GetSensor(eSensor eSensor)
    {
      // Same first-match scan as CL_Sensor_Modbus_Container.GetSensor, run over the container's
      // list; returns null when no sensor has the type.
      foreach (CL_Sensor_Modbus sensor in m_Sensoren_Modbus.Sensoren)
      {
        if (sensor.m_eSensor == eSensor)
          return sensor;
      }
      return null;
    }
    /// <summary>
    /// The address dictionary is not rebuilt here; its keys keep the old addresses until
    /// InitSensoren clears and refills it.
    /// </summary>
    public void AdjustToNewAddressing()
    {
      // Duplicates go first, so each type is readdressed only once and two sensors of one type
      // cannot end up on the same address.
      this.GetRidOfMultipleEntries();

      foreach (CL_Sensor_Modbus sensor in m_Sensoren_Modbus.Sensoren)
      {
        // Replaces the constructors' per-type address tables with the numeric value of the sensor
        // type.
        sensor.Adresse = (byte)sensor.SensorTyp;
      }
    }
    /// <summary>
    /// Keeps the first sensor of each type and removes later ones. A type missing from this
    /// dictionary is added to it when first seen.
    /// </summary>
    private void GetRidOfMultipleEntries()
    {
      // An unlisted type behaves the same way: TryGetValue fails, and the indexer then adds the
      // type as present.
      Dictionary<eSensor, bool> presenceKontroller = new Dictionary<eSensor, bool>()
      {{eSensor.Ausleger3sensor, false}, {eSensor.Auslegersensor, false}, {eSensor.LoeffelNeigungssensor, false},
      {eSensor.LoeffelRotatorsensor, false}, {eSensor.Loeffelsensor, false},
      { eSensor.OberwagenLaengsNeigungssensor, false}, 
      { eSensor.OberwagenQuerNeigungssensor, false}, {eSensor.Schwenkauslegersensor, false},
      { eSensor.RotatorSchwenksensor, false}, {eSensor.Stielsensor, false}, {eSensor.Verstellauslegersensor, false},
      { eSensor.Stiel2sensor, false}, {eSensor.Fabrikneusensor, false}, {eSensor.Notdefined17, false},
      {eSensor.Mastsensor, false}, {eSensor.None, false}
      };

      List<int> removableIndices = new List<int>();
      for (int index = 0; index < m_Sensoren_Modbus.Sensoren.Count; index++)
      {
        CL_Sensor_Modbus sensor = m_Sensoren_Modbus.Sensoren[index];
        bool present;
        if (presenceKontroller.TryGetValue(sensor.SensorTyp, out present) && present == true)
          removableIndices.Add(index);
        else
          presenceKontroller[sensor.SensorTyp] = true;
      }
      // Removing from the highest index down keeps the remaining indices valid. Example: types
      // [Stielsensor, Auslegersensor, Stielsensor, Stielsensor] give indices 2 and 3, which are
      // removed as 3 then 2, leaving the first two.
      removableIndices.Reverse();
      foreach (int index in removableIndices)
      {
        m_Sensoren_Modbus.Sensoren.RemoveAt(index);
      }
    }

  }
}
