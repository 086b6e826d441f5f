using System.Collections.Generic;
using System.IO.Ports;

namespace OBMENO_COM
{
    /// <summary>Serial ports of this computer, name -> description.</summary>
    public class OBMENO_COM
    {
        /// <summary>Ports with a name of the form COMn.</summary>
        public Dictionary<string, string> Liste()
        {
            var d = new Dictionary<string, string>();
            foreach (string p in SerialPort.GetPortNames())
                if (p.StartsWith("COM") && !d.ContainsKey(p)) d.Add(p, p);
            return d;
        }

        public Dictionary<string, string> ListeAlle()
        {
            var d = new Dictionary<string, string>();
            foreach (string p in SerialPort.GetPortNames())
                if (!d.ContainsKey(p)) d.Add(p, p);
            return d;
        }
    }
}
