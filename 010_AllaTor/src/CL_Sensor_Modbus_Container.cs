/*
 * Holds the list of bus sensors and the serial port name, and writes or reads the whole object as
 * XML. The three lookup methods scan the list in order and return the first match or null.
 * SerializeXML reports failure through its return value. DeserializeXML never returns null: a
 * blank file name, or any failure while opening or parsing, yields a new empty container on port
 * COM1 after the exception chain is logged.
 */
using System;
using System.Xml.Serialization;
using obmeno.Util;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using talreLia;
using System.Windows.Controls;

namespace AllaTor
{
  /// <summary>
  /// Container für Sensoren. Alle Sensoren können in dieser Klasse gespeichert wwerden
  /// </summary>
  public class CL_Sensor_Modbus_Container
  {
    /// <summary>
    /// List order matters, because every lookup returns the first match.
    /// </summary>
    List<CL_Sensor_Modbus> m_Sensoren = new List<CL_Sensor_Modbus>();
    /// <summary>
    /// Kept when the XML carries no port, and used by every empty fallback container.
    /// </summary>
    string m_ComPort = "COM1";

    public CL_Sensor_Modbus_Container()
    { }

    public string ComPort
    {
      get { return m_ComPort; }
      set { m_ComPort = value; }
    }
    public List<CL_Sensor_Modbus> Sensoren
    {
      get { return m_Sensoren; }
      set { m_Sensoren = value; }
    }
    /// <summary>
    /// Sucht einen Sensor nach eSensor to
    /// </summary>
    /// <param name="eSensor">der Sensor, der gesucht wird</param>
    public CL_Sensor_Modbus GetSensor(eSensor eSensor)
    {
      foreach (CL_Sensor_Modbus sensor in m_Sensoren)
      {
        // Reads the internal type field directly; when several sensors share a type, only the
        // earliest is found.
        if (sensor.m_eSensor == eSensor)
          return sensor;
      }
      return null;
    }
    public CL_Sensor_Modbus GetSensorByName(string csName)
    {
      foreach (CL_Sensor_Modbus sensor in m_Sensoren)
      {
        // Exact, case-sensitive string comparison.
        if (sensor.Name == csName)
          return sensor;
      }
      return null;
    }
    public CL_Sensor_Modbus GetSensorByAdress(byte bAdr)
    {
      foreach (CL_Sensor_Modbus sensor in m_Sensoren)
      {
        // Several sensors can share an address, for example after a file is loaded; the first one
        // in the list wins.
        if (sensor.Adresse == bAdr)
          return sensor;
      }
      return null;
    }
    public bool SerializeXML(string csFileName)
    {
      // Stays false for a null or empty file name and for any exception. Exceptions are logged
      // with their message plus the first inner exception's message.
      bool bRes = false;
      if (string.IsNullOrEmpty(csFileName))
        return bRes;

      System.IO.TextWriter tw = null;
      try
      {
        // StreamWriter creates the file or overwrites an existing one; the finally block closes it
        // on success and on failure alike.
        tw = new System.IO.StreamWriter(csFileName);
        System.Xml.Serialization.XmlSerializer xmlS = new System.Xml.Serialization.XmlSerializer(typeof(CL_Sensor_Modbus_Container));
        xmlS.Serialize(tw, this);
        bRes = true;
      }
      catch (Exception ex)
      {
        string csMsg = ex.Message;
        if (ex.InnerException != null)
        {
          csMsg += "\n" + ex.InnerException.Message;
        }
        obmeno.Util.Logger.writeToLogFile("Exception in CL_Sensor_Modbus_Container.SerializeXML : " + csMsg);
      }
      finally
      {
        if (tw != null)
          tw.Close();
      }

      return bRes;
    }
    public static CL_Sensor_Modbus_Container DeserializeXML(string csFileName)
    {
      CL_Sensor_Modbus_Container ccMyContainer = null;
      // Whitespace-only names count as blank here, while SerializeXML rejects only null or empty
      // names.
      if (csFileName == null || csFileName.Trim().Length == 0)
      {
        ccMyContainer = new CL_Sensor_Modbus_Container();
        return ccMyContainer;
      }
      try
      {
        System.Xml.Serialization.XmlSerializer xmlS = new System.Xml.Serialization.XmlSerializer(typeof(CL_Sensor_Modbus_Container));
        // If building the serializer or opening the file fails, for example because the file does
        // not exist, the outer catch handles it.
        System.IO.FileStream fs = new System.IO.FileStream(csFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

        try
        {
          // On malformed XML the inner catch logs every nested exception message, closes the
          // stream and returns an empty container.
          ccMyContainer = (CL_Sensor_Modbus_Container)xmlS.Deserialize(fs);
          fs.Close();

          return ccMyContainer;
        }
        catch (Exception ex)
        {
          Logger.writeToLogFile("Inner Exception in CL_Sensor_Modbus_Container-Deserialisierung \r\n" + ex.Message);
          Exception exIn = ex.InnerException;
          while (exIn != null)
          {
            Logger.writeToLogFile(exIn.Message);
            exIn = exIn.InnerException;
          }

          if (fs != null)
            fs.Close();

          ccMyContainer = new CL_Sensor_Modbus_Container();
          return ccMyContainer;
        }

      }
      catch (Exception ex)
      {
        Logger.writeToLogFile("Outer Exception in CL_Sensor_Modbus_Container-Deserialisierung \r\n" + ex.Message);
        Exception exIn = ex.InnerException;
        while (exIn != null)
        {
          Logger.writeToLogFile(exIn.Message);
          exIn = exIn.InnerException;
        }
        ccMyContainer = new CL_Sensor_Modbus_Container();
        return ccMyContainer;
      }
    }

  }
}
