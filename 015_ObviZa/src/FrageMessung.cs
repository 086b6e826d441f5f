/*
 * Asks after a recording whether to run another measurement: each button sets Stop and, if a
 * callback is assigned, passes that value to it.
 */
using System;
using System.Windows.Forms;

namespace ObviZa
{
    public partial class FrageMessung : UserControl
    {
        /// <summary>
        /// Null means clicks only update Stop.
        /// </summary>
        private StopDelegate m_StopDelegate = null;
        public StopDelegate Stop_Delegate { get { return m_StopDelegate; } set { m_StopDelegate = value; } }

        public FrageMessung()
        {
            InitializeComponent();
            // Starts as false, so before any click the control reports that measuring may
            // continue.
            Stop = false;
        }
        public bool Stop { get; set; }

        private void BUT_Finished_Click(object sender, EventArgs e)
        {
            Stop = true;
            //  Callbackfunktion wird ausgeführt, wenn Messung beendet werden soll
            if (m_StopDelegate != null) m_StopDelegate(Stop);
            
        }

        private void BUT_Yes_Click(object sender, EventArgs e)
        {
            Stop = false;
            //  Callbackfunktion wird ausgeführt
            if (m_StopDelegate != null) m_StopDelegate(Stop);
        }
    }
}
