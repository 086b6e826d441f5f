using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows;
using obmeno.Util;

namespace AllaTor
{
    /// <summary>
    /// Start of the broker: reads the switches the pilot passes (-l -u -s -a), connects to the parse
    /// service and hosts BrokerNaviService on net.pipe://localhost/AllaTor/PipeAllaTorNavi.
    /// </summary>
    public partial class MainWindow : Window
    {
        private ServiceHost host;

        public MainWindow()
        {
            InitializeComponent();
            Control.VdBaseControl = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            Control.InitParseCallback();            // clears Control.User, so the switches are read after it
            ReadArgs(Environment.GetCommandLineArgs().Skip(1).ToArray());
            if (!Control.Show) Loaded += (s, e) => Hide();   // "-s false": runs in the background

            host = new ServiceHost(typeof(BrokerNaviService), new Uri("net.pipe://localhost/AllaTor"));
            host.AddServiceEndpoint(typeof(IBrokerNaviService), new NetNamedPipeBinding(), "PipeAllaTorNavi");
            host.Open();
            Logger.writeToLogFile("Broker service is available.");
            TXT_State.Text = "net.pipe://localhost/AllaTor/PipeAllaTorNavi";
            Closed += (s, e) => host.Close();
        }

        /// <summary>Same switch syntax as the other programs: "-l on|true", "-u user", "-s true", "-a 0.025".</summary>
        public static void ReadArgs(string[] args)
        {
            Control.Logging = false;
            Control.User = string.Empty;
            Control.Show = false;
            Match m = new Regex(@"-(?<o>[a-zA-Z]+)\s+(?<v>[\w.]+)").Match(string.Join(" ", args));
            for (; m.Success; m = m.NextMatch())
            {
                string opt = m.Groups["o"].Value.ToLower(), val = m.Groups["v"].Value;
                if (opt.StartsWith("l")) Control.Logging = val == "true" || val == "on";
                if (opt.StartsWith("s")) Control.Show = val == "true";
                if (opt.StartsWith("u")) Control.User = val;
                if (opt.StartsWith("a")) Control.ACCURACY_LIMIT = double.Parse(val, CultureInfo.InvariantCulture);
            }
        }
    }
}
