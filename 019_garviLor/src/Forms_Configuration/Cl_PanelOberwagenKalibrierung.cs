/*
 * A configuration panel with two setting areas, one per radio button, and a checkbox for a sign
 * flag. Checking a radio button highlights its area in white, greys the other in Gainsboro and
 * swaps the "Aktiviert"/"Deaktiviert" captions. Hosts fill the exposed inner panels and read
 * BaggerLage. The checkbox keeps m_vorzeichenUmdrehen in step and passes each new state to the
 * optional delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace garviLor.Forms_Configuration
{
    public partial class Cl_PanelOberwagenKalibrierung : UserControl
    {
        // Anzeige der Verdrehung 180°
        // Anzeige welche Wagenstellung aktiv ist.
        public Panel BaggerGestellt { get { return panel1; } }
        public Panel BaggerGedreht { get { return panel2; } }

        /// <summary>
        /// Only radioButtonGestellt is tested, so any state where it is unchecked reports gedreht.
        /// </summary>
        public eBaggerLage BaggerLage
        {
            get
            {
                if (radioButtonGestellt.Checked)
                    return eBaggerLage.gestellt;
                else
                    return eBaggerLage.gedreht;
            }
        }

        private bool m_vorzeichenUmdrehen = false;
        public bool VorzeichenUmdrehen
        {
            get { return m_vorzeichenUmdrehen; }
            set
            {
                // If the value differs, this raises checkBox1_CheckedChanged, which also calls the
                // delegate; an unchanged value raises no event, so the next line still keeps the
                // field in sync.
                checkBox1.Checked = value;
                m_vorzeichenUmdrehen = value;
            }
        }

        private VorzeichenWechseln_delegate m_vorzeichenWechselnDelegate = null;

        public VorzeichenWechseln_delegate VorzeichenWechselnDelegate
        {
            get { return m_vorzeichenWechselnDelegate; }
            set { m_vorzeichenWechselnDelegate = value; }
        }

        public Cl_PanelOberwagenKalibrierung()
        {
            InitializeComponent();

            // The designer checks radioButtonGestellt before its handler is attached, so the
            // matching colours are set here.
            PANEL_Ow_Settings1.BackColor = System.Drawing.Color.White;
            PANEL_Ow_Settings2.BackColor = System.Drawing.Color.Gainsboro;

            // The radio buttons lie over the panel areas and would otherwise be hidden behind
            // them.
            radioButtonGedreht.BringToFront();
            radioButtonGestellt.BringToFront();
        }

        private void radioButtonGestellt_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons raise CheckedChanged on a switch; only the newly checked one applies
            // the change.
            if ((sender as RadioButton).Checked)
            {
                PANEL_Ow_Settings1.BackColor = System.Drawing.Color.White;
                PANEL_Ow_Settings2.BackColor = System.Drawing.Color.Gainsboro;
                radioButtonGestellt.Text = "Aktiviert";
                radioButtonGedreht.Text = "Deaktiviert";
            }
        }

        private void radioButtonGedreht_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                PANEL_Ow_Settings1.BackColor = System.Drawing.Color.Gainsboro;
                PANEL_Ow_Settings2.BackColor = System.Drawing.Color.White;
                radioButtonGestellt.Text = "Deaktiviert";
                radioButtonGedreht.Text = "Aktiviert";
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                m_vorzeichenUmdrehen = true;
                // A null delegate skips notification; the field is still updated.
                if (m_vorzeichenWechselnDelegate != null)
                {
                    m_vorzeichenWechselnDelegate(true);
                }
            }
            else
            {
                m_vorzeichenUmdrehen = false;
                if (m_vorzeichenWechselnDelegate != null)
                {
                    m_vorzeichenWechselnDelegate(false);
                }
            }
        }
    }
}
