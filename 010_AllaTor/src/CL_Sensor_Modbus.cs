/*
 * Describes one sensor on the bus: its address, brand, bus type, rotation direction, calibration
 * data and connection data, plus a reading and two flags that XML serialization skips. The
 * single-argument constructor takes the display name from a static table keyed by sensor type.
 * Both type-based constructors pick a default address for that type from one of two address
 * tables, chosen by the bus type field. The remaining constructors leave name and address to the
 * caller. Cl_All_Sensoren later sets the skipped flags, and its AdjustToNewAddressing can replace
 * the address with the numeric sensor type.
 */
using System.Xml.Serialization;
using obmeno.Util;
using System.Collections.Generic;
using System.Windows;
using talreLia;
using System.Windows.Controls;

namespace AllaTor
{
  /// <summary>
  /// Ein Sensor am Bus mit Adresse, Kalibrierdaten und Verbindungsdaten
  /// </summary>
  public class CL_Sensor_Modbus : Cl_Sensor_Base, ISensor
  {
    /// <summary>
    /// Starts as NaN, so a sensor that has never been read reports NaN rather than 0. Because Val
    /// is not serialized, a sensor loaded from XML is back at NaN.
    /// </summary>
    double m_dValue = double.NaN;
    /// <summary>
    /// Bus address; stays 0 when a type-based constructor finds no case for the sensor type.
    /// </summary>
    byte m_byAdresse = 0;
    eFabrikat m_fabrikat = eFabrikat.TwoE;
    Cl_AngleCalibrationContainer m_clCalibrationContainer = null;
    /// <summary>
    /// Starts as MODBUS; the type-based constructors read it to choose between the two address
    /// tables.
    /// </summary>
    eBusType m_busType = eBusType.MODBUS;
    /// <summary>
    /// Not serialized, so it is false after loading until InitSensoren sets it to true for the
    /// sensors it handles.
    /// </summary>
    bool m_getValuesAnyway = false;
    bool m_orientationClockwise = true;
    Cl_Connection m_connectionData = null;
    /// <summary>
    /// Not serialized; InitSensoren resets it to false for some sensor types.
    /// </summary>
    bool m_doNotUse = false;

    /// <summary>
    /// Used by XmlSerializer when the container is read, which needs a public parameterless
    /// constructor; all fields keep their initializers, so the type is None and the address is 0
    /// until the XML sets them.
    /// </summary>
    public CL_Sensor_Modbus()
    { }

    /// <summary>
    /// The name lookup throws KeyNotFoundException for a type missing from m_defaultNames, before
    /// any address is chosen. Example: Stielsensor is named "Stielsensor" and gets address 10 from
    /// the MODBUS table.
    /// </summary>
    public CL_Sensor_Modbus(eSensor eSensorTyp)
    {
      this.m_csName = m_defaultNames[eSensorTyp];
      m_eSensor = eSensorTyp;

      if (m_busType == eBusType.MODBUS)
      {
        // Types without a case, such as None or Stiel2sensor, keep address 0.
        switch (eSensorTyp)
        {
          case eSensor.Auslegersensor:
            m_byAdresse = 6;
            break;
          case eSensor.Verstellauslegersensor:
            m_byAdresse = 8;
            break;
          case eSensor.Ausleger3sensor:
            m_byAdresse = 9;
            break;
          case eSensor.Schwenkauslegersensor:
            m_byAdresse = 5;
            break;
          case eSensor.Stielsensor:
            m_byAdresse = 10;
            break;
          case eSensor.Loeffelsensor:
            m_byAdresse = 12;
            break;
          case eSensor.LoeffelNeigungssensor:
            m_byAdresse = 14;
            break;
          case eSensor.LoeffelRotatorsensor:
            m_byAdresse = 16;
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            m_byAdresse = 2;
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            m_byAdresse = 4;
            break;
          case eSensor.Notdefined17:
            m_byAdresse = 17;
            break;
          case eSensor.RotatorSchwenksensor:
            m_byAdresse = 18;
            break;
          case eSensor.Mastsensor:
            m_byAdresse = 20;
            break;
          default:
            break;
        }
      }
      else
      {
        // Every address in this table is the MODBUS address plus 130, e.g. Auslegersensor 6
        // becomes 136 and Mastsensor 20 becomes 150.
        switch (eSensorTyp)
        {
          case eSensor.Auslegersensor:
            m_byAdresse = 136;
            break;
          case eSensor.Verstellauslegersensor:
            m_byAdresse = 138;
            break;
          case eSensor.Ausleger3sensor:
            m_byAdresse = 139;
            break;
          case eSensor.Schwenkauslegersensor:
            m_byAdresse = 135;
            break;
          case eSensor.Stielsensor:
            m_byAdresse = 140;
            break;
          case eSensor.Loeffelsensor:
            m_byAdresse = 142;
            break;
          case eSensor.LoeffelNeigungssensor:
            m_byAdresse = 144;
            break;
          case eSensor.LoeffelRotatorsensor:
            m_byAdresse = 146;
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            m_byAdresse = 132;
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            m_byAdresse = 134;
            break;
          case eSensor.Notdefined17:
            m_byAdresse = 147;
            break;
          case eSensor.RotatorSchwenksensor:
            m_byAdresse = 148;
            break;
          case eSensor.Mastsensor:
            m_byAdresse = 150;
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Name and address come straight from the caller; the sensor type stays at the base default
    /// eSensor.None, so GetSensor lookups by type will not find this sensor.
    /// </summary>
    public CL_Sensor_Modbus(string csName, byte byAdr)
    {
      this.m_csName = csName;
      this.m_byAdresse = byAdr;
    }

    /// <summary>
    /// Same address selection as the single-argument constructor, but the caller supplies the name,
    /// so no default-name lookup takes place and none can throw.
    /// </summary>
    public CL_Sensor_Modbus(string csName, eSensor eSensorTyp)
    {
      this.m_csName = csName;
      m_eSensor = eSensorTyp;

      if (m_busType == eBusType.MODBUS)
      {
        switch (eSensorTyp)
        {
          case eSensor.Auslegersensor:
            m_byAdresse = 6;
            break;
          case eSensor.Verstellauslegersensor:
            m_byAdresse = 8;
            break;
          case eSensor.Ausleger3sensor:
            m_byAdresse = 9;
            break;
          case eSensor.Schwenkauslegersensor:
            m_byAdresse = 5;
            break;
          case eSensor.Stielsensor:
            m_byAdresse = 10;
            break;
          case eSensor.Loeffelsensor:
            m_byAdresse = 12;
            break;
          case eSensor.LoeffelNeigungssensor:
            m_byAdresse = 14;
            break;
          case eSensor.LoeffelRotatorsensor:
            m_byAdresse = 16;
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            m_byAdresse = 2;
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            m_byAdresse = 4;
            break;
          case eSensor.Notdefined17:
            m_byAdresse = 17;
            break;
          case eSensor.RotatorSchwenksensor:
            m_byAdresse = 18;
            break;
          case eSensor.Mastsensor:
            m_byAdresse = 20;
            break;
          default:
            break;
        }
      }
      else
      {
        switch (eSensorTyp)
        {
          case eSensor.Auslegersensor:
            m_byAdresse = 136;
            break;
          case eSensor.Verstellauslegersensor:
            m_byAdresse = 138;
            break;
          case eSensor.Ausleger3sensor:
            m_byAdresse = 139;
            break;
          case eSensor.Schwenkauslegersensor:
            m_byAdresse = 135;
            break;
          case eSensor.Stielsensor:
            m_byAdresse = 140;
            break;
          case eSensor.Loeffelsensor:
            m_byAdresse = 142;
            break;
          case eSensor.LoeffelNeigungssensor:
            m_byAdresse = 144;
            break;
          case eSensor.LoeffelRotatorsensor:
            m_byAdresse = 146;
            break;
          case eSensor.OberwagenLaengsNeigungssensor:
            m_byAdresse = 132;
            break;
          case eSensor.OberwagenQuerNeigungssensor:
            m_byAdresse = 134;
            break;
          case eSensor.Notdefined17:
            m_byAdresse = 147;
            break;
          case eSensor.RotatorSchwenksensor:
            m_byAdresse = 148;
            break;
          case eSensor.Mastsensor:
            m_byAdresse = 150;
            break;
          default:
            break;
        }
      }
    }
    /// <summary>
    /// Liefert bzw. setzt die Adresse des Sensors
    /// </summary>
    public byte Adresse 
    {
      get { return this.m_byAdresse; }
      // AdjustToNewAddressing overwrites this with the numeric sensor type. The address dictionary
      // in Cl_All_Sensoren keys on whatever value is current when InitSensoren runs.
      set { this.m_byAdresse = value; }
    }
    /// <summary>
    /// Liefert bzw. setzt die Fabrikat des Sensors
    /// </summary>
    public eFabrikat Brand
    {
      get { return m_fabrikat; }
      set {m_fabrikat = value; }
    }
    /// <summary>
    /// Liefert bzw. setzt den SM-Namen des Sensors
    /// </summary>
    public string SmName
    {
      get { return m_csName; }
      // Writes the same m_csName field that the constructors fill, so setting SmName replaces the
      // name a constructor chose.
      set { m_csName = value; }
    }
    /// <summary>
    /// Liefert bzw. setzt den Bustypen des Sensors
    /// </summary>
    public eBusType BusTyp
    {
      get { return m_busType; }
      set { m_busType = value; }
    }
    /// <summary>
    /// Liefert bzw. setzt die Drehrichtung des Sensors
    /// </summary>
    public bool OrientationClockwise
    {
      get { return m_orientationClockwise; }
      set { m_orientationClockwise = value; }
    }
    /// <summary>
    /// Liefert bzw. setzt den Kalibrierdaten für die Bestimmung des Winkels des Sensors
    /// </summary>
    public Cl_AngleCalibrationContainer CalibrationContainer
    {
      get { return m_clCalibrationContainer; }
      set
      {
        // May be null. Cl_All_Sensoren gives each sensor it creates a new empty container, and it
        // can assign one sensor's container to another, so both then refer to the same object.
        m_clCalibrationContainer = value;
      }
    }
    /// <summary>
    /// Liefert bzw. setzt den Wert des Sensors
    /// </summary>
    [XmlIgnore]
    public double Val
    {
      get { return m_dValue; }
      set
      {
        if (m_dValue != value)
        {
          m_dValue = value;
        }
        m_dValue = value;
      }
    }
    /// <summary>
    /// Liefert bzw. setzt die Einstellung, ob dieser Sensor immer ausgelesen werden soll, oder nur bei Bedarf (Schlitzwandbetrieb, ...)
    /// </summary>
    [XmlIgnore]
    public bool GetValuesAnyway { get { return m_getValuesAnyway; } set { m_getValuesAnyway = value; } }
    /// <summary>
    /// Not serialized; false after loading until code sets it.
    /// </summary>
    [XmlIgnore]
    public bool DoNotUse { get { return m_doNotUse; } set { m_doNotUse = value; } }

    /// <summary>
    /// Liefert bzw. setzt die Verbindungsdaten des Sensors
    /// </summary>
    public Cl_Connection ConnectionData
    {
      // Null unless assigned; none of the constructors set it.
      get { return m_connectionData; }
      set { m_connectionData = value; }
    }
    public void Messen()
    { }
    /// <summary>
    /// Private and read only by the single-argument constructor. A display name can differ from the
    /// enum name: Loeffelsensor maps to "Löffelsensor", LoeffelNeigungssensor to
    /// "Schwenklöffelsensor" and Notdefined3 to "AnbaugeraeteWechsel".
    /// </summary>
    private static System.Collections.Generic.Dictionary<eSensor, string> m_defaultNames = new System.Collections.Generic.Dictionary<eSensor, string>()
    {
      {eSensor.None, "None"},
      {eSensor.Fabrikneusensor, "Fabrikneusensor"},
      {eSensor.OberwagenLaengsNeigungssensor, "OberwagenLaengsNeigungssensor"},
      { eSensor.Notdefined3, "AnbaugeraeteWechsel"}, {eSensor.OberwagenQuerNeigungssensor, "OberwagenQuerNeigungssensor"},
      {eSensor.Schwenkauslegersensor, "Schwenkauslegersensor"}, {eSensor.Auslegersensor, "Auslegersensor"},
      {eSensor.Notdefined7, "Notdefined7"}, {eSensor.Verstellauslegersensor, "Verstellauslegersensor"},
      {eSensor.Ausleger3sensor, "Ausleger3sensor"}, {eSensor.Stielsensor, "Stielsensor"},
      {eSensor.Notdefined11, "Notdefined11"}, {eSensor.Loeffelsensor, "Löffelsensor"},
      {eSensor.Notdefined13, "Notdefined13"}, {eSensor.LoeffelNeigungssensor, "Schwenklöffelsensor"},
      {eSensor.Notdefined15, "Notdefined15"}, {eSensor.LoeffelRotatorsensor, "LöffelRotatorsensor"},
      {eSensor.Notdefined17, "Notdefined17"}, {eSensor.RotatorSchwenksensor, "RotatorSchwenksensor"},
      {eSensor.Notdefined19, "Notdefined19"}, {eSensor.Mastsensor, "Mastsensor"},
      {eSensor.Stiel2sensor, "Stiel2sensor"},
    };
  }
}
