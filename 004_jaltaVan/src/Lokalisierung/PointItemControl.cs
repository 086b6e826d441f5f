/*
 * Shows one point as a row: id, type, two residual values and two toggle buttons for Lage and
 * Hoehe, whose image (0 or 1) mirrors a private use flag. Clicks on the row background or any
 * label go through PointItemControl_Click to ClickDelegate, with this control as sender. A toggle
 * click flips its flag, swaps the image and reports the dimension, the new state and this control
 * to ClickUseDelegate. Either delegate may be left null, in which case a click only updates the
 * row itself.
 */
using System;
using System.Windows.Forms;

namespace Lokalisierung
{
    public partial class PointItemControl : UserControl
    {

        public delegate void Click_delegate(object sender, EventArgs ea);

        /// <summary>
        /// A single callback slot, not an event: assigning a new delegate replaces the earlier one.
        /// </summary>
        public Click_delegate ClickDelegate
        {
            get { return m_ClickDelegate; }
            set { m_ClickDelegate = value; }

        }

        /// <summary>
        /// The receiver learns which dimension was toggled and its state after the click.
        /// </summary>
        public delegate void Click_Use_delegate(eUseDim dim, bool use, object sender, EventArgs ea);
        public Click_Use_delegate ClickUseDelegate
        {
            get { return m_ClickUseDelegate; }
            set { m_ClickUseDelegate = value; }
        }
        



        #region Fields (4) 

        private Click_delegate m_ClickDelegate = null;
        private Click_Use_delegate m_ClickUseDelegate = null;
        /// <summary>
        /// Both start true to match ImageIndex 0, which the designer sets on both buttons.
        /// </summary>
        private bool m_lageUse = true;
        private bool m_hoeheUse = true;

        #endregion Fields 

        #region Constructors (1) 

        public PointItemControl()
        {
            InitializeComponent();

            
        }

        #endregion Constructors 

        #region Properties (5) 

        public string Id
        {
            get { return LBL_Id.Text; }
            set { LBL_Id.Text = value; }
        }

        /// <summary>
        /// Index 0 means used; any other value, e.g. 1, clears the flag, so the next click turns it
        /// back on and shows image 0.
        /// </summary>
        public int LageUse
        {
            get { return But_Lage_Use.ImageIndex; }
            set
            {
                But_Lage_Use.ImageIndex = value;
                if (But_Lage_Use.ImageIndex == 0)
                    m_lageUse = true;
                else
                    m_lageUse = false;
            }
        }

        public int HoeheUse
        {
            get { return But_Hoehe_Use.ImageIndex; }
            set
            {
                But_Hoehe_Use.ImageIndex = value;
                if (But_Hoehe_Use.ImageIndex == 0)
                    m_hoeheUse = true;
                else
                    m_hoeheUse = false;
            }
        }

        public string RestklaffenLage
        {
            get { return LBL_RestklaffenLage.Text; }
            set { LBL_RestklaffenLage.Text = value; }
        }

        public string RestklaffenHoehe
        {
            get { return LBL_RestklaffeHoch.Text; }
            set { LBL_RestklaffeHoch.Text = value; }
        }

        #endregion Properties 
        #region Eventhandler (6) 
        
        private void But_Lage_Use_Click(object sender, EventArgs e)
        {
            // The flag is flipped first and the image is chosen from it, so after a click the
            // image index is always 0 or 1.
            m_lageUse = !m_lageUse;
            if (m_lageUse)
                But_Lage_Use.ImageIndex = 0;
            else
                But_Lage_Use.ImageIndex = 1;

            if (m_ClickUseDelegate != null)
                m_ClickUseDelegate(eUseDim.Lage, m_lageUse, (sender as Control).Parent, e);
        }

        private void But_Hoehe_Use_Click(object sender, EventArgs e)
        {
            m_hoeheUse = !m_hoeheUse;
            if (m_hoeheUse)
                But_Hoehe_Use.ImageIndex = 0;
            else
                But_Hoehe_Use.ImageIndex = 1;

            if (m_ClickUseDelegate != null)
                m_ClickUseDelegate(eUseDim.Hoehe, m_hoeheUse, (sender as Control).Parent, e);
        }

        private void PointItemControl_Click(object sender, EventArgs e)
        {
            if (m_ClickDelegate != null) m_ClickDelegate(sender, e);
        }

        private void LBL_Id_Click(object sender, EventArgs e)
        {
            // Passes this control as sender, so ClickDelegate sees the same object whether the row
            // or one of its labels was clicked.
            PointItemControl_Click((sender as Label).Parent, e);

            // The prompt appears only while the id label still holds the text set by the designer;
            // a row given a different Id skips it.
            if (LBL_Id.Text.Equals("4711"))
            {
                MessageBox.Show("hier wäre Name zu ändern ...");
            }
            
        }

        private void LBL_Typ_Click(object sender, EventArgs e)
        {
            PointItemControl_Click((sender as Label).Parent, e);
        }

        private void LBL_RestklaffenLage_Click(object sender, EventArgs e)
        {
            PointItemControl_Click((sender as Label).Parent, e);
        }

        private void LBL_RestklaffeHoch_Click(object sender, EventArgs e)
        {
            PointItemControl_Click((sender as Label).Parent, e);
        }

        #endregion Eventhandler
    }

    public enum eUseDim { Lage, Hoehe };
}
