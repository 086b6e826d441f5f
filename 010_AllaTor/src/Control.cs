/*
 * Keeps process-wide static state shared across the navigation side: the drawing control, the
 * navigation and machine clients, logging and mock flags, the accuracy limit and the broker
 * callback sink. InitParseCallback builds a ParseCallback and a duplex named-pipe channel to the
 * parse service and stores both in static fields. It therefore has to run before any handler
 * reaches Control.parseCallBack.pipeProxy. The ParseCallback handlers take CallbackMutex around
 * each incoming message, and Test starts a UI timer that resets the test state every ten seconds.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Professional.Control;
using obmeno.Util;

namespace AllaTor
{
    public static class Control
    {
        public static VectorDrawBaseControl VdBaseControl;

        public static Navi NaviClient { get; set; }
        
        public static Moba mobaClient { get; set; }
        
        public static string User { get; set; }

        public static bool Logging { get; set; }

        public static bool Show { get; set; }

        // Nur für MOCK: wenn true, wird ParseMock und nicht das ParseCallback verwendet
        public static bool ParseMock { get; set; }

        /// <summary>
        /// Static funktion to initialize ParseCallback instance;
        /// now ParseCallback is used not ParseCallBackMock
        /// </summary>
        public static void InitParseCallback()
        {
            parseCallBack = new ParseCallback();
            // The duplex factory routes messages that the service pushes back to parseCallBack;
            // sends and receives time out after 20 seconds.
            pipeFactoryParse = new DuplexChannelFactory<IParseService>(parseCallBack, new NetNamedPipeBinding() {
                CloseTimeout = new TimeSpan(0, 0, 5, 0),        // 5 min
                ReceiveTimeout = new TimeSpan(0, 0, 0, 20),     // 20s
                SendTimeout = new TimeSpan(0, 0, 0, 20)         // 20s
            });


            // Set ParseMock before calling this method, because its value only selects which
            // endpoint the proxy is created for.
            if (!ParseMock)
                parseCallBack.pipeProxy = pipeFactoryParse.CreateChannel(new EndpointAddress("net.pipe://localhost/CyneLia/PipeCyneLia"));
            else
                parseCallBack.pipeProxy = pipeFactoryParse.CreateChannel(new EndpointAddress("net.pipe://localhost/CyneLia_Mock/PipeCyneLiaMock"));
            
            User = string.Empty;
        }

        // *****Callback-Section*******
        #region Callback
        public static ParseCallback parseCallBack = null;
        public static DuplexChannelFactory<IParseService> pipeFactoryParse = null;
        #endregion

        /// <summary>
        /// A named mutex is shared by every process that opens the same name, so the serialization
        /// reaches beyond this process; it starts unowned.
        /// </summary>
        public static Mutex CallbackMutex = new Mutex(false, "ParseCallback");

        public static void Test()
        {
            m_timerPollTest = new System.Windows.Forms.Timer();
            // This is ten seconds in milliseconds; a Forms timer raises Tick on the thread that
            // started it, so Test needs a running message loop.
            m_timerPollTest.Interval = 10 * 1000;
            m_timerPollTest.Tick += new EventHandler(m_t_Tick);
            m_timerPollTest.Start();
        }

        private static int timerIx = 0;
        private static eTestId[] testBase = new eTestId[] { eTestId.normal, eTestId.one, eTestId.normal, eTestId.three, eTestId.normal, eTestId.four, eTestId.normal, eTestId.seven };
        public static eTestId currentTestState = eTestId.normal;

        private static System.Windows.Forms.Timer m_timerPollTest;

        private static void m_t_Tick(object sender, EventArgs e)
        {
            currentTestState = eTestId.normal;
            timerIx++;
        }

        public static void Log(string msg)
        {
            // Handlers in ParseCallback that call Logger.writeToLogFile directly bypass this flag.
            if (Logging)
                Logger.writeToLogFile(msg);
        }

        public static bool InConnecting = false;

        public static double ACCURACY_LIMIT = 0.025;

        public static IBrokerNaviCallback BrokerNaviCallback = null;
    }
}
