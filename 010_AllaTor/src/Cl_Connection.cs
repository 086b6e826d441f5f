/*
 * Keeps the settings of one device connection in a Connection_Data value, together with a runtime
 * Connected flag. ConnectionData is what XmlSerializer stores. NullConnectionData is a reset
 * template that Clear copies in, and Connected is runtime-only. Equals compares only the fields
 * that matter for the connection mode.
 */
using System;
using System.Xml.Serialization;

namespace GalvoNix
{
    /// <summary>
    /// Class for all connection parameters e.g. Connection_Data Struct
    /// </summary>
    public class Cl_Connection
    {
        #region Enum + Struct
        /// <summary>
        /// As a struct it is copied on every get and set. To change one field, read ConnectionData,
        /// edit the copy and assign it back; assigning a field through the property directly does
        /// not compile.
        /// </summary>
        public struct Connection_Data
        {
            public ConnectionMode connMode;
            public string ipAddress;
            public int    ipPort;
            public int    ipPortCanbus;
            public bool   modbus;
            public bool   canbus;
            public string comPort;
            public int    baudrate;
            public bool   corrDataService;
            public bool   joystick;
        }

        public enum ConnectionMode
        { 
            ConnSerial,
            ConnTcp,
            ConnNmea,
            ConnFile,
            None
        }  
        #endregion


        #region member
        /// <summary>
        /// Reset template used by Clear: mode None at baud rate 19200; ipPortCanbus, modbus and
        /// canbus take their defaults of 0 and false.
        /// </summary>
        private  Connection_Data m_nullConnectionData = new Connection_Data() { connMode = ConnectionMode.None, ipAddress = "", ipPort = 0, comPort = "", baudrate = 19200, corrDataService = false, joystick = false };
        /// <summary>
        /// Initial settings of a new instance: serial mode at 19200 baud, with an empty COM port
        /// and IP address.
        /// </summary>
        private  Connection_Data m_ConnectionData = new Connection_Data() { connMode = ConnectionMode.ConnSerial, ipAddress = "", ipPort = 0, comPort = "", baudrate = 19200, corrDataService = false, joystick = false };
        private Boolean m_connected = false;
        #endregion


        #region Property
        public Cl_Connection.Connection_Data ConnectionData
        {
            get
            {
                return m_ConnectionData;
            }
            set 
            {
                m_ConnectionData = value;
            }
        }
        [XmlIgnore()] 
        public Cl_Connection.Connection_Data NullConnectionData 
        {
            get
            {
                return m_nullConnectionData;
            }
            set
            {
                m_nullConnectionData = value;
            }
        }

        [XmlIgnore()]
        public Boolean Connected
        {
            get
            {
                return m_connected;
            }
            set
            {
                m_connected = value;
            }
        }
        #endregion

        #region konstruktor
        public Cl_Connection()
        {
        }
        public Cl_Connection(Cl_Connection.ConnectionMode mode, String ip, int port, String comport, int baud, Boolean joy)
            : this()
        {
            // corrDataService is forced to false, while ipPortCanbus, modbus and canbus keep their
            // defaults.
            m_ConnectionData = new Connection_Data() { comPort = comport, ipAddress = ip, ipPort = port, connMode = mode, baudrate = baud, corrDataService=false, joystick = joy };
        }
        public Cl_Connection(Cl_Connection.ConnectionMode mode, String ip, int port, int portCanbus, String comport, int baud, Boolean joy, Boolean modbus, Boolean canbus)
            : this()
        {
            // corrDataService is not set here, so it keeps its default of false.
            m_ConnectionData = new Connection_Data() { comPort = comport, ipAddress = ip, ipPort = port, ipPortCanbus = portCanbus, connMode = mode, baudrate = baud, joystick = joy, modbus = modbus, canbus = canbus };
        }
        #endregion

        #region public Methoden
        public void Clear()
        {
            // Because Connection_Data is a value type, Clear copies the template, and later edits
            // to ConnectionData leave NullConnectionData unchanged; Connected is not reset.
            ConnectionData = m_nullConnectionData;
        }
        public Cl_Connection Clone()
        {
            // Only ConnectionData is carried over; the clone gets the default template and
            // Connected false.
            Cl_Connection clConn = new Cl_Connection();
            clConn.ConnectionData = ConnectionData;
            return clConn;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                Cl_Connection clOtherConn = obj as Cl_Connection;
                if (clOtherConn == null)
                {
                    return false;
                }
                // Different modes are never equal. Serial compares COM port, baud rate and
                // corrDataService, and TCP compares address, port and corrDataService. Every other
                // mode compares only the joystick flag, e.g. two ConnFile instances with different
                // addresses are equal when both have joystick false.
                if (m_ConnectionData.connMode == clOtherConn.ConnectionData.connMode)
                {
                    if (m_ConnectionData.connMode == ConnectionMode.ConnSerial)
                    {
                        return ((m_ConnectionData.comPort == clOtherConn.ConnectionData.comPort) && (m_ConnectionData.baudrate == clOtherConn.ConnectionData.baudrate) && (m_ConnectionData.corrDataService == clOtherConn.ConnectionData.corrDataService));
                    }
                    else if (m_ConnectionData.connMode == ConnectionMode.ConnTcp)
                    {
                        return ((m_ConnectionData.ipAddress == clOtherConn.ConnectionData.ipAddress) && (m_ConnectionData.ipPort == clOtherConn.ConnectionData.ipPort) && (m_ConnectionData.corrDataService == clOtherConn.ConnectionData.corrDataService));
                    }
                    else
                    {
                        return (m_ConnectionData.joystick == clOtherConn.ConnectionData.joystick);
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
