/*
 * A Windows Forms user control for a calibration page. It shows an instruction label, a picture,
 * text boxes for measured and calibrated left, zero and right angles, a scale-factor box, and two
 * radio buttons for where the magnet is mounted. It does no calculation itself: public properties
 * hand its inner controls to callers and let them change the instruction text and image. It is
 * also one link in a chain of IHandles_Buttons: Wire_Next links a following control, and PerformOk
 * and PerformCancel go on to that control, or call a delegate when no control is linked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaVan;

namespace garviLor.Forms_Configuration
{
    /// <summary>
    /// SchwenkauslegerCalibration class
    /// </summary>
    public class Cl_SchwenkauslegerCalibration : UserControl, IHandles_Buttons
    {
        #region Eigenschaften
        private System.Windows.Forms.Label LBL_SchwenkArmInstructions;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label LBL_AngleLeft;
        private System.Windows.Forms.Label LBL_AngleRight;
        private System.Windows.Forms.Label LBL_AngleUserZero;
        private System.Windows.Forms.Label LBL_Gemessen;
        private System.Windows.Forms.Label LBL_Kalibriert;
        private System.Windows.Forms.Label LBL_ScaleFactor;
        private System.Windows.Forms.TextBox TXT_Box_AngleLeftMeasured;
        private System.Windows.Forms.TextBox TXT_Box_AngleZeroMeasured;
        private System.Windows.Forms.TextBox TXT_Box_AngleRightMeasured;
        private System.Windows.Forms.TextBox TXT_Box_AngleLeftCalibrated;
        private System.Windows.Forms.TextBox TXT_Box_AngleZeroCalibrated;
        private System.Windows.Forms.TextBox TXT_Box_AngleRightCalibrated;
        private System.Windows.Forms.TextBox TXT_Box_ScaleFactor;
        private System.Windows.Forms.RadioButton RB_Magnet_atTop;
        private System.Windows.Forms.RadioButton RB_Magnet_atBottom;
        private System.Windows.Forms.Label LBL_GrobKalibrierung;
        private System.Windows.Forms.Label LBL_FeinKalibrierung;
        private System.Windows.Forms.Label LBL_ArbeitsfensterVerweis;

        /// <summary>
        /// Next link in the chain; while it is set, Ok and Cancel go on to it and this control's
        /// delegates are not called.
        /// </summary>
        protected IHandles_Buttons m_INextControl = null;
        /// <summary>
        /// Set by Wire to the control that linked this one; PerformOk uses it only to unlink that
        /// control when nothing else can handle Ok.
        /// </summary>
        protected IHandles_Buttons m_IPrevControl = null;
        /// <summary>
        /// Called by PerformOk only when no next control is wired.
        /// </summary>
        protected DelegatePerformNext m_PerformNextDelegate = null;
        protected DelegatePerformNext m_PerformNextDelegateCancel = null;
        #endregion

        /// <summary>
        /// Filled in the constructor; InstructionImage can only show images whose key was added
        /// here.
        /// </summary>
        private Dictionary<ImageId, Image> imageDict = new Dictionary<ImageId, Image>();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Konstruktor
        /// <summary>
        /// Cl_SchwenkauslegerCalibration (Constructor)
        /// </summary>
        public Cl_SchwenkauslegerCalibration ( )
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            // Each ImageId may be added only once, because Dictionary.Add throws ArgumentException
            // on a duplicate key.
            imageDict.Add(ImageId.SchwenkarmLinks,  Properties.Resources.Schwenkarmlinks);
            imageDict.Add(ImageId.SchwenkarmRechts, Properties.Resources.SchwenkarmRechts);
            imageDict.Add(ImageId.WinkelSchwenkHalb, Properties.Resources.WinkelSchwenkHalb);
            imageDict.Add(ImageId.WinkelSchwenkAlles, Properties.Resources.WinkelSchwenkAlles);
        }
        #endregion
        #region interface for AutoCalibrationForm

        public System.Windows.Forms.Label LBL_Instruction
        {
            get { return LBL_SchwenkArmInstructions; }
        }
        public System.Windows.Forms.PictureBox Picture
        {
            get { return pictureBox1; }
        }

        public String InstructionText
        {
            get { return LBL_SchwenkArmInstructions.Text; }
            set { LBL_SchwenkArmInstructions.Text = value; }
        }

        /// <summary>
        /// Write-only; an ImageId not added in the constructor makes the indexer throw
        /// KeyNotFoundException, and the current image stays unchanged.
        /// </summary>
        public ImageId InstructionImage
        {
            set { pictureBox1.Image = imageDict[value]; }
        }

        public System.Drawing.Point ImageLocation
        {
            set { pictureBox1.Location = value;  }
        }

        public System.Windows.Forms.Label LblAngleLeft
        {
            get { return LBL_AngleLeft; }
        }

        public System.Windows.Forms.Label LblAngleRight
        {
            get { return LBL_AngleRight; }
        }

        public System.Windows.Forms.Label LblAngleUserZero
        {
            get { return LBL_AngleUserZero; }
        }


        public System.Windows.Forms.Label LblGrobKalibrierung
        {
            get { return LBL_GrobKalibrierung; }
        }

        public System.Windows.Forms.Label LblFeinKalibrierung
        {
            get { return LBL_FeinKalibrierung; }
        }

        public System.Windows.Forms.Label LblArbeitsfensterVerweis
        {
            get { return LBL_ArbeitsfensterVerweis; }
        }

        public System.Windows.Forms.TextBox TB_AngleLeftMeasured
        {
            get { return TXT_Box_AngleLeftMeasured; }
        }
        public System.Windows.Forms.TextBox TB_AngleZeroMeasured
        {
            get { return TXT_Box_AngleZeroMeasured; }
        }
        public System.Windows.Forms.TextBox TB_AngleRightMeasured
        {
            get { return TXT_Box_AngleRightMeasured; }
        }
        public System.Windows.Forms.TextBox TB_AngleLeftCalibrated
        {
            get { return TXT_Box_AngleLeftCalibrated; }
        }
        public System.Windows.Forms.TextBox TB_AngleRightCalibrated
        {
            get { return TXT_Box_AngleRightCalibrated; }
        }
        public System.Windows.Forms.TextBox TB_AngleZeroCalibrated
        {
            get { return TXT_Box_AngleZeroCalibrated; }
        }
        public System.Windows.Forms.TextBox TB_ScaleFactor
        {
            get { return TXT_Box_ScaleFactor; }
        }

        /// <summary>
        /// Reads and writes only the top radio button; the bottom button is never checked here, so
        /// the getter's result depends on the top button alone.
        /// </summary>
        public Boolean MagnetAtTop
        {
            get { return RB_Magnet_atTop.Checked; }
            set { RB_Magnet_atTop.Checked = value; }
        }

        /// <summary>
        /// next.Wire(this) runs first so that the next control knows its predecessor before this
        /// control starts forwarding Ok and Cancel to it.
        /// </summary>
        public virtual void Wire_Next(IHandles_Buttons next)
        {	//set input next to this Next and this to input's Previous
            next.Wire(this);

            m_INextControl = next;
        }
        /// <summary>
        /// Reset Method
        /// </summary>
        public virtual void Unwire()
        {
            // Only the forward link is cleared; m_IPrevControl and both delegates stay as they
            // are, so the next Ok reaches m_PerformNextDelegate if one is set.
            m_INextControl = null;
        }
        /// <summary>
        /// Performs the Next handle
        /// </summary>
        public virtual void PerformOk()
        {   //if "Next" InputControl was wired go to next input control using IHandles_Buttons
            // The order is next control, then delegate, then unlinking the predecessor. Example
            // with A wired to B: A.PerformOk goes on to B. B has no next control and no delegate,
            // so it calls A.Unwire. A's next Ok then goes to A's own delegate instead of B.
            if (m_INextControl != null)
            {
                m_INextControl.PerformOk();
            }
            else if (m_PerformNextDelegate != null)
            {
                m_PerformNextDelegate();
            }
            //break reference
            else if (m_IPrevControl != null)
                m_IPrevControl.Unwire();
        }
        /// <summary>
        /// Performs the cancel handle
        /// </summary>
        public virtual void PerformCancel()
        {
            // Cancel is passed down the chain. When no next control is wired, the cancel
            // delegate is called if one is set.
            if (m_INextControl != null)
                m_INextControl.PerformCancel();
            else if (m_PerformNextDelegateCancel != null)
                m_PerformNextDelegateCancel();
        }
        ///<summary>
        /// Sets this controls Previous InputControl
        ///</summary>
        ///<param name="prev"></param>
        public virtual void Wire(IHandles_Buttons prev)
        {
            // Called by the preceding control's Wire_Next; the link is only used by PerformOk to
            // unlink that control.
            m_IPrevControl = prev;
        }

        /// <summary>
        /// Lets the owner decide what Ok does at the end of the chain; replacing it affects only
        /// calls made after it is set.
        /// </summary>
        public DelegatePerformNext PerformNextDelegate
        {
            get
            {
                return m_PerformNextDelegate;
            }
            set
            {
                m_PerformNextDelegate = value;
            }
        }
        /// <summary>
        /// The Cancel counterpart; unlike Ok, a Cancel with neither a next control nor this
        /// delegate does nothing and leaves the links in place.
        /// </summary>
        public DelegatePerformNext PerformNextDelegateCancel
        {
            get
            {
                return m_PerformNextDelegateCancel;
            }
            set
            {
                m_PerformNextDelegateCancel = value;
            }
        }
        #endregion

        private void RB_Magnet_atTop_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void RB_Magnet_atBottom_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void LBL_FeinKalibrierung_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Inner components are released only on an explicit Dispose, not during finalization;
            // base.Dispose then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.LBL_SchwenkArmInstructions = new System.Windows.Forms.Label();
            this.LBL_AngleLeft = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.LBL_AngleRight = new System.Windows.Forms.Label();
            this.LBL_AngleUserZero = new System.Windows.Forms.Label();
            this.LBL_Gemessen = new System.Windows.Forms.Label();
            this.LBL_Kalibriert = new System.Windows.Forms.Label();
            this.LBL_ScaleFactor = new System.Windows.Forms.Label();
            this.TXT_Box_AngleLeftMeasured = new System.Windows.Forms.TextBox();
            this.TXT_Box_AngleZeroMeasured = new System.Windows.Forms.TextBox();
            this.TXT_Box_AngleRightMeasured = new System.Windows.Forms.TextBox();
            this.TXT_Box_AngleLeftCalibrated = new System.Windows.Forms.TextBox();
            this.TXT_Box_AngleZeroCalibrated = new System.Windows.Forms.TextBox();
            this.TXT_Box_AngleRightCalibrated = new System.Windows.Forms.TextBox();
            this.TXT_Box_ScaleFactor = new System.Windows.Forms.TextBox();
            this.RB_Magnet_atTop = new System.Windows.Forms.RadioButton();
            this.RB_Magnet_atBottom = new System.Windows.Forms.RadioButton();
            this.LBL_GrobKalibrierung = new System.Windows.Forms.Label();
            this.LBL_FeinKalibrierung = new System.Windows.Forms.Label();
            this.LBL_ArbeitsfensterVerweis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LBL_SchwenkArmInstructions
            // 
            this.LBL_SchwenkArmInstructions.AutoSize = true;
            this.LBL_SchwenkArmInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_SchwenkArmInstructions.Location = new System.Drawing.Point(2, 65);
            this.LBL_SchwenkArmInstructions.Name = "LBL_SchwenkArmInstructions";
            this.LBL_SchwenkArmInstructions.Size = new System.Drawing.Size(521, 29);
            this.LBL_SchwenkArmInstructions.TabIndex = 72;
            this.LBL_SchwenkArmInstructions.Text = "1. Schwenkarm bis Anschlag links bewegen";
            // 
            // LBL_AngleLeft
            // 
            this.LBL_AngleLeft.AutoSize = true;
            this.LBL_AngleLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_AngleLeft.Location = new System.Drawing.Point(137, 132);
            this.LBL_AngleLeft.Name = "LBL_AngleLeft";
            this.LBL_AngleLeft.Size = new System.Drawing.Size(121, 24);
            this.LBL_AngleLeft.TabIndex = 74;
            this.LBL_AngleLeft.Text = "Winkel links";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.Schwenkarmlinks;
            this.pictureBox1.Location = new System.Drawing.Point(600, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(500, 461);
            this.pictureBox1.TabIndex = 73;
            this.pictureBox1.TabStop = false;
            // 
            // LBL_AngleRight
            // 
            this.LBL_AngleRight.AutoSize = true;
            this.LBL_AngleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_AngleRight.Location = new System.Drawing.Point(458, 132);
            this.LBL_AngleRight.Name = "LBL_AngleRight";
            this.LBL_AngleRight.Size = new System.Drawing.Size(136, 24);
            this.LBL_AngleRight.TabIndex = 75;
            this.LBL_AngleRight.Text = "Winkel rechts";
            // 
            // LBL_AngleUserZero
            // 
            this.LBL_AngleUserZero.AutoSize = true;
            this.LBL_AngleUserZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_AngleUserZero.Location = new System.Drawing.Point(309, 132);
            this.LBL_AngleUserZero.Name = "LBL_AngleUserZero";
            this.LBL_AngleUserZero.Size = new System.Drawing.Size(90, 24);
            this.LBL_AngleUserZero.TabIndex = 76;
            this.LBL_AngleUserZero.Text = "Winkel 0";
            // 
            // LBL_Gemessen
            // 
            this.LBL_Gemessen.AutoSize = true;
            this.LBL_Gemessen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Gemessen.Location = new System.Drawing.Point(3, 177);
            this.LBL_Gemessen.Name = "LBL_Gemessen";
            this.LBL_Gemessen.Size = new System.Drawing.Size(99, 24);
            this.LBL_Gemessen.TabIndex = 77;
            this.LBL_Gemessen.Text = "gemessen";
            // 
            // LBL_Kalibriert
            // 
            this.LBL_Kalibriert.AutoSize = true;
            this.LBL_Kalibriert.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kalibriert.Location = new System.Drawing.Point(3, 237);
            this.LBL_Kalibriert.Name = "LBL_Kalibriert";
            this.LBL_Kalibriert.Size = new System.Drawing.Size(79, 24);
            this.LBL_Kalibriert.TabIndex = 78;
            this.LBL_Kalibriert.Text = "kalibriert";
            // 
            // LBL_ScaleFactor
            // 
            this.LBL_ScaleFactor.AutoSize = true;
            this.LBL_ScaleFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ScaleFactor.Location = new System.Drawing.Point(4, 289);
            this.LBL_ScaleFactor.Name = "LBL_ScaleFactor";
            this.LBL_ScaleFactor.Size = new System.Drawing.Size(152, 24);
            this.LBL_ScaleFactor.TabIndex = 79;
            this.LBL_ScaleFactor.Text = "Skalierungsfaktor";
            // 
            // TXT_Box_AngleLeftMeasured
            // 
            this.TXT_Box_AngleLeftMeasured.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleLeftMeasured.Location = new System.Drawing.Point(141, 172);
            this.TXT_Box_AngleLeftMeasured.Name = "TXT_Box_AngleLeftMeasured";
            this.TXT_Box_AngleLeftMeasured.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleLeftMeasured.TabIndex = 80;
            // 
            // TXT_Box_AngleZeroMeasured
            // 
            this.TXT_Box_AngleZeroMeasured.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleZeroMeasured.Location = new System.Drawing.Point(313, 172);
            this.TXT_Box_AngleZeroMeasured.Name = "TXT_Box_AngleZeroMeasured";
            this.TXT_Box_AngleZeroMeasured.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleZeroMeasured.TabIndex = 81;
            // 
            // TXT_Box_AngleRightMeasured
            // 
            this.TXT_Box_AngleRightMeasured.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleRightMeasured.Location = new System.Drawing.Point(462, 172);
            this.TXT_Box_AngleRightMeasured.Name = "TXT_Box_AngleRightMeasured";
            this.TXT_Box_AngleRightMeasured.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleRightMeasured.TabIndex = 82;
            // 
            // TXT_Box_AngleLeftCalibrated
            // 
            this.TXT_Box_AngleLeftCalibrated.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleLeftCalibrated.Location = new System.Drawing.Point(141, 232);
            this.TXT_Box_AngleLeftCalibrated.Name = "TXT_Box_AngleLeftCalibrated";
            this.TXT_Box_AngleLeftCalibrated.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleLeftCalibrated.TabIndex = 83;
            // 
            // TXT_Box_AngleZeroCalibrated
            // 
            this.TXT_Box_AngleZeroCalibrated.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleZeroCalibrated.Location = new System.Drawing.Point(313, 234);
            this.TXT_Box_AngleZeroCalibrated.Name = "TXT_Box_AngleZeroCalibrated";
            this.TXT_Box_AngleZeroCalibrated.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleZeroCalibrated.TabIndex = 84;
            // 
            // TXT_Box_AngleRightCalibrated
            // 
            this.TXT_Box_AngleRightCalibrated.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_AngleRightCalibrated.Location = new System.Drawing.Point(462, 234);
            this.TXT_Box_AngleRightCalibrated.Name = "TXT_Box_AngleRightCalibrated";
            this.TXT_Box_AngleRightCalibrated.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_AngleRightCalibrated.TabIndex = 85;
            // 
            // TXT_Box_ScaleFactor
            // 
            this.TXT_Box_ScaleFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_ScaleFactor.Location = new System.Drawing.Point(231, 284);
            this.TXT_Box_ScaleFactor.Name = "TXT_Box_ScaleFactor";
            this.TXT_Box_ScaleFactor.Size = new System.Drawing.Size(100, 29);
            this.TXT_Box_ScaleFactor.TabIndex = 86;
            // 
            // RB_Magnet_atTop
            // 
            this.RB_Magnet_atTop.AutoSize = true;
            this.RB_Magnet_atTop.Checked = true;
            this.RB_Magnet_atTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Magnet_atTop.Location = new System.Drawing.Point(7, 346);
            this.RB_Magnet_atTop.Name = "RB_Magnet_atTop";
            this.RB_Magnet_atTop.Size = new System.Drawing.Size(212, 28);
            this.RB_Magnet_atTop.TabIndex = 87;
            this.RB_Magnet_atTop.TabStop = true;
            this.RB_Magnet_atTop.Text = "Magnet oben montiert";
            this.RB_Magnet_atTop.UseVisualStyleBackColor = true;
            this.RB_Magnet_atTop.CheckedChanged += new System.EventHandler(this.RB_Magnet_atTop_CheckedChanged);
            // 
            // RB_Magnet_atBottom
            // 
            this.RB_Magnet_atBottom.AutoSize = true;
            this.RB_Magnet_atBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Magnet_atBottom.Location = new System.Drawing.Point(249, 346);
            this.RB_Magnet_atBottom.Name = "RB_Magnet_atBottom";
            this.RB_Magnet_atBottom.Size = new System.Drawing.Size(216, 28);
            this.RB_Magnet_atBottom.TabIndex = 88;
            this.RB_Magnet_atBottom.Text = "Magnet unten montiert";
            this.RB_Magnet_atBottom.UseVisualStyleBackColor = true;
            this.RB_Magnet_atBottom.CheckedChanged += new System.EventHandler(this.RB_Magnet_atBottom_CheckedChanged);
            // 
            // LBL_GrobKalibrierung
            // 
            this.LBL_GrobKalibrierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_GrobKalibrierung.Location = new System.Drawing.Point(3, 18);
            this.LBL_GrobKalibrierung.Name = "LBL_GrobKalibrierung";
            this.LBL_GrobKalibrierung.Size = new System.Drawing.Size(243, 38);
            this.LBL_GrobKalibrierung.TabIndex = 89;
            this.LBL_GrobKalibrierung.Text = "a) Grobkalibrierung";
            // 
            // LBL_FeinKalibrierung
            // 
            this.LBL_FeinKalibrierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_FeinKalibrierung.Location = new System.Drawing.Point(3, 425);
            this.LBL_FeinKalibrierung.Name = "LBL_FeinKalibrierung";
            this.LBL_FeinKalibrierung.Size = new System.Drawing.Size(243, 38);
            this.LBL_FeinKalibrierung.TabIndex = 90;
            this.LBL_FeinKalibrierung.Text = "b) Feinkalibrierung";
            this.LBL_FeinKalibrierung.Click += new System.EventHandler(this.LBL_FeinKalibrierung_Click);
            // 
            // LBL_ArbeitsfensterVerweis
            // 
            this.LBL_ArbeitsfensterVerweis.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ArbeitsfensterVerweis.Location = new System.Drawing.Point(30, 482);
            this.LBL_ArbeitsfensterVerweis.Name = "LBL_ArbeitsfensterVerweis";
            this.LBL_ArbeitsfensterVerweis.Size = new System.Drawing.Size(743, 38);
            this.LBL_ArbeitsfensterVerweis.TabIndex = 91;
            this.LBL_ArbeitsfensterVerweis.Text = "Im Arbeitsfenster OBMENO-Navi unter Assistenten: Kalibrierung (Admin)";
            // 
            // Cl_SchwenkauslegerCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.LBL_ArbeitsfensterVerweis);
            this.Controls.Add(this.LBL_FeinKalibrierung);
            this.Controls.Add(this.LBL_GrobKalibrierung);
            this.Controls.Add(this.RB_Magnet_atBottom);
            this.Controls.Add(this.RB_Magnet_atTop);
            this.Controls.Add(this.TXT_Box_ScaleFactor);
            this.Controls.Add(this.TXT_Box_AngleRightCalibrated);
            this.Controls.Add(this.TXT_Box_AngleZeroCalibrated);
            this.Controls.Add(this.TXT_Box_AngleLeftCalibrated);
            this.Controls.Add(this.TXT_Box_AngleRightMeasured);
            this.Controls.Add(this.TXT_Box_AngleZeroMeasured);
            this.Controls.Add(this.TXT_Box_AngleLeftMeasured);
            this.Controls.Add(this.LBL_ScaleFactor);
            this.Controls.Add(this.LBL_Kalibriert);
            this.Controls.Add(this.LBL_Gemessen);
            this.Controls.Add(this.LBL_AngleUserZero);
            this.Controls.Add(this.LBL_AngleRight);
            this.Controls.Add(this.LBL_AngleLeft);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.LBL_SchwenkArmInstructions);
            this.Name = "Cl_SchwenkauslegerCalibration";
            this.Size = new System.Drawing.Size(936, 528);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
} // Ende namespace
