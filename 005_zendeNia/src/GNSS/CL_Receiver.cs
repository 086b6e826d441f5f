/*
 * Holds the connection settings for a receiver: the parameterless constructor fills in TCP
 * defaults with a fixed address, port and serial port name, while the other constructor and the
 * ConnectionData property take a caller-supplied Connection_Data as it is.
 */
using static GalvoNix.Cl_Connection;

namespace zendeNia.GNSS
{
    public class CL_Receiver
    {
        private Connection_Data m_connectionData;
        public CL_Receiver()
        {
            m_connectionData = new Connection_Data();
            m_connectionData.connMode = ConnectionMode.ConnTcp;
            m_connectionData.ipAddress = "169.254.1.254";
            m_connectionData.ipPort = 2011;
            m_connectionData.comPort = "Com0";
        }
        public CL_Receiver(Connection_Data data)
        {
            m_connectionData = data;
        }
        public Connection_Data ConnectionData
        {
            get { return m_connectionData; }
            set { m_connectionData = value; }
        }
    }
}
