/*
 * A WinForms user control for viewing, measuring and saving a bucket's zero position, buffer and
 * tilt direction. The constructor clones the global ZeroCalibration twice: a working copy that
 * feeds the text boxes and checkbox, and a snapshot that is never modified and is used to detect
 * edits. Saving reads the controls back into the working copy, puts it in place of the global
 * object and writes it as XML to a path built from the machine and bucket names. The calibrate
 * button takes two sensor readings through popups and sets the direction checkbox from their
 * difference. The IHandles_Buttons members forward OK and Cancel down a chain of linked controls,
 * so only the last control in the chain acts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using jaltaVan;
using zendeNia.Neigungen;
using zendeNia.Global;
using OBMENOMessageBoxen;
using OBMENOTastatur;
using obmeno.Util;

using Neigung = zendeNia.Neigungen.ZeroCalibration;
using Util;


namespace garviLor.Forms_Configuration
{
    public class Cl_LoeffelNullstellungKalibrierung : System.Windows.Forms.UserControl, IHandles_Buttons
    {
        #region eigene Variablen

        //-------- events -------------

        public event EventHandler DialogClose;

        #endregion

        //----------------------------
        #region Variablen für IHandles_Buttons

        protected IHandles_Buttons m_INextControl = null;
        /// <summary>
        /// Set by Wire; unwired when this control ends the chain with OK or Cancel, so the previous
        /// control becomes the end again.
        /// </summary>
        protected IHandles_Buttons m_IPrevControl = null;
        /// <summary>
        /// Invoked by PerformOk just before this control unwires its predecessor and saves.
        /// </summary>
        protected DelegatePerformNext m_PerformNextDelegate = null;
        protected DelegatePerformNext m_PerformNextDelegateCancel = null;

        #endregion
        //----------------------------

        private TastaturNum frm = null;
        private List<Label> m_Labels = new List<Label>();

        private int m_LabelIndex = 0;

        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Invariant culture gives '.' as the decimal separator for both formatting and parsing,
        /// matching the designer defaults "356.000" and "5.000".
        /// </summary>
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;

        private Neigung zeroCalibration = null;

        private Neigung originalZeroCalibration = null;

        private bool AnythingChanged = false;

        /// <summary>
        /// Computed once in the constructor, so the file path reflects the machine and bucket
        /// selected when the control was created.
        /// </summary>
        private string fnam = string.Empty;

        public Cl_LoeffelNullstellungKalibrierung()
        {
            InitializeComponent();

            // Parent folder of DefaultPath, then current/Maschine/Bagger/<machine
            // name>/Löffel/<bucket name>/ZeroCalibration.xml.
            fnam = Path.Combine
                (
                Directory.GetParent(Cl_Global.UserConfig.DefaultPath).FullName, 
                "current", 
                "Maschine", 
                "Bagger", 
                Cl_Global.MachineUserConfig.Machine.Name, 
                "Löffel", 
                Cl_Global.MachineUserConfig.Loeffel.Name,
                "ZeroCalibration.xml"
                );

            // Editing a clone keeps the global calibration unchanged until a save replaces it.
            zeroCalibration = Cl_Global.Zero_Calibration.Clone();

            originalZeroCalibration = zeroCalibration.Clone();

            // If filling the controls throws, the text boxes keep their designer defaults 356.000
            // and 5.000.
            try
            {
                SetUIValues();
            }
            catch
            {
                // Exception ingnorieren wenn z.B.: zwischenzeitlich abgefragt wird!
            }
        }


        //-------------
        private void SetUIValues()
        {
            // F3 always shows three decimals, e.g. 12.5 becomes "12.500".
            TXT_Box_Nullstelllung.Text = string.Format(cultInfo.NumberFormat, "{0:F3}", zeroCalibration.ZeroPosition);
            TXT_Box_Puffer.Text = string.Format(cultInfo.NumberFormat, "{0:F3}", zeroCalibration.Buffer);
            // Checked means any Direction other than 1; GetUIValues maps checked back to -1, so a
            // stored 0 would be saved as -1.
            CHbox_toggleDirection.Checked = zeroCalibration.Direction == 1 ? false : true;
        }

        private void GetUIValues()
        {
            zeroCalibration.Direction = CHbox_toggleDirection.Checked ? -1 : 1;

            double outValue;

            // A text that fails to parse leaves the previous Buffer value in place instead of
            // overwriting it.
            if (Double.TryParse(TXT_Box_Puffer.Text, NumberStyles.Any, cultInfo, out outValue))
                zeroCalibration.Buffer = outValue;

            if (Double.TryParse(TXT_Box_Nullstelllung.Text, NumberStyles.Any, cultInfo, out outValue))
                zeroCalibration.ZeroPosition = outValue;
            
        } // ---------------

        /// <summary>
        /// Order matters: the controls are read back first, so the global object and the XML file
        /// both hold the values shown on screen.
        /// </summary>
        private void OnDialogClose(bool saveChanges)
        {
            if (saveChanges) 
            {
                GetUIValues();
                // The global now references the working copy itself, not a clone of it.
                Cl_Global.Zero_Calibration = zeroCalibration;
                Cl_XmlSerDeser<Neigung>.SerializeXmlFile(fnam, zeroCalibration);
            }

        }

        /// <summary>
        /// Saves only when CheckAnythingChanged finds a difference between the working copy and the
        /// snapshot at the time of the click.
        /// </summary>
        private void m_Button_OK_Click(object sender, EventArgs e)
        {
            OnDialogClose(CheckAnythingChanged());
        }

        private void m_Button_Cancel_Click(object sender, EventArgs e)
        {
            // abbruch dialog
            OnDialogClose(false);
        }

        #region IHandles_Buttons

        /// <summary>
        /// Registers this control as the predecessor of next and stores next, so later OK and
        /// Cancel calls are forwarded to it.
        /// </summary>
        public virtual void Wire_Next(IHandles_Buttons next)
        {
            next.Wire(this);
            m_INextControl = next;
        }

        /// <summary>
        /// Clearing the successor makes this control the end of the chain, so it handles OK and
        /// Cancel itself again.
        /// </summary>
        public virtual void Unwire()
        {
            m_INextControl = null;
        }

        /// <summary>
        /// Forwarded down the chain until the last control; that control runs the delegate, unwires
        /// its predecessor and saves unconditionally, unlike the OK button handler, which checks
        /// for changes.
        /// </summary>
        public virtual void PerformOk()
        {
            if (m_INextControl != null)
            {
                // sonst gleich weitergeben an letztes Control 
                m_INextControl.PerformOk();
            }
            else
            {
                if (m_PerformNextDelegate != null)
                {
                    m_PerformNextDelegate();
                }

                if (m_IPrevControl != null)
                {
                    // jetzt gleich unwire wenn wirklich mit ok abgeschlossen wird
                    m_IPrevControl.Unwire();                    
                }

                OnDialogClose(true);
            }
        }

        /// <summary>
        /// Same forwarding as PerformOk, but it runs the cancel delegate and closes without saving.
        /// </summary>
        public virtual void PerformCancel()
        {
            if (m_INextControl != null)
            {
                // sonst gleich weitergeben an letztes Control 
                m_INextControl.PerformCancel();
            }
            else
            {
                if (m_PerformNextDelegateCancel != null)
                {
                    m_PerformNextDelegateCancel();
                }

                if (m_IPrevControl != null)
                {
                    m_IPrevControl.Unwire();
                }

                OnDialogClose(false);
            }
        }

        public virtual void Wire(IHandles_Buttons prev)
        {
            m_IPrevControl = prev;
        }

        #endregion

        //----------------------------
        #region Eigenschaften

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

        private void CHbox_toggleDirection_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Two-step measurement: reading one, taken with the bucket aligned, becomes the zero
        /// position shown; reading two, taken with the bucket raised, only decides the direction.
        /// </summary>
        private void BUT_Calibrate_Click(object sender, EventArgs e)
        {
            double bucketLevelOne = 0.0;
            int direction = 1;
            double bucketLevelTwo = 0.0;

            // With the sensor disconnected, only OK on the message box aborts; any other result
            // goes on to the measuring popups.
            if (Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.Connected == false)
            {
                using (ObmenoMessageBox messageBox = new ObmenoMessageBox(MsgTitle.MsgQuestion, ButLayout.OK_Cancel,
             "Sensoren nicht verbunden\r\nKalibrieren nicht möglich!", new Point(0, 0), new Size(720, 560)))
                {
                    if (messageBox.ShowDialog() == DialogResult.OK)
                    {
                        messageBox.Dispose();
                        return;
                    }
                }
            }

            using (SimplePopup simplePopup = new SimplePopup("\r\n1. Löffel ausrichten.\r\n\r\nJetzt messen!!!", false))
            {
                if (simplePopup.ShowDialog() != DialogResult.OK)
                {
                    simplePopup.Dispose();
                    return;
                }

                // Target.Val is read only if both the alarm and its target exist; otherwise the
                // fixed 356 is used.
                if (Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor != null
                    && Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor.Target != null)
                {
                    bucketLevelOne = Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor.Target.Val;
                }
                else
                {
                    bucketLevelOne = 356;
                }


                // Only the text box is updated; the value reaches the calibration object when
                // GetUIValues runs during a save.
                TXT_Box_Nullstelllung.Text = string.Format(cultInfo.NumberFormat, "{0:F3}", bucketLevelOne);

            }

            // Shows the raised-bucket picture for step two; cancelling that step restores the
            // zero-position picture.
            pictureBox1.Image = Properties.Resources.Aufstellen_Loeffel_Kies;

            using (SimplePopup simplePopup = new SimplePopup("\r\n2. Löffel aufstellen!\r\n\r\nJetzt messen !!!", false))
            {
                if (simplePopup.ShowDialog() != DialogResult.OK)
                {
                    simplePopup.Dispose();
                    pictureBox1.Image = Properties.Resources.Nullstellung_Loeffel_Kies;
                    return;
                }

                if (Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor != null
                    && Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor.Target != null)
                {
                    bucketLevelTwo = Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor.Target.Val;
                }
                else
                {
                    // Fallback reading used when the alarm or its target is missing.
                    bucketLevelTwo = 5;
                }
            }

            // Example: readings 10 then 80 give -70, so the box is checked and Direction becomes
            // -1 on save; the fallbacks 356 and 5 give 351, so it is unchecked and Direction
            // becomes 1.
            if ((bucketLevelOne - bucketLevelTwo) < 0)
                CHbox_toggleDirection.Checked = true;
            else
                CHbox_toggleDirection.Checked = false;
        }

        /// <summary>
        /// The designer wires this handler only to the buffer box; the zero-position box is
        /// disabled and changes only through calibration.
        /// </summary>
        private void TXT_Box_Click(object sender, EventArgs e)
        {
            (sender as TextBox).BorderStyle = BorderStyle.Fixed3D;
            (sender as TextBox).BackColor = Color.White;

            // Opens a numeric keypad bound to the clicked box unless one is still open; the using
            // block disposes it on return, so the next click creates a new keypad.
            if (frm == null || frm.IsDisposed)
            {
                using (frm = new TastaturNum(sender as TextBox))
                {
                    frm.TopMost = true;
                    //---------------
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        frm.Dispose();
                        return;
                    }
                }
            }
            (sender as TextBox).BackColor = Color.White;
        }


        // wenn Änderungen seit letztem Öffnen gemacht wurden, etwas tun...
        private bool CheckAnythingChanged()
        {

            // Exact double comparisons, returning true at the first field that differs.
            if (originalZeroCalibration.Buffer != zeroCalibration.Buffer)
                return true;

            if (originalZeroCalibration.Direction != zeroCalibration.Direction)
                return true;

            if (originalZeroCalibration.ZeroPosition != zeroCalibration.ZeroPosition)
                return true;


            return false;
        }

        #region Windows-Formularbeschreibung (nicht bearbeiten!)
        /// <summary>
        /// Container for designer components such as imageList1; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.Label LBL_NullStellung;
        protected System.Windows.Forms.Label LBL_Puffer;
        private System.Windows.Forms.TextBox TXT_Box_Nullstelllung;
        private System.Windows.Forms.TextBox TXT_Box_Puffer;
        private System.Windows.Forms.Label LBL_ToggleDirection;
        private System.Windows.Forms.CheckBox CHbox_toggleDirection;
        private Util.CustomButton BUT_Calibrate;

        #region Dispose-Methode implementieren
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose, not when called
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cl_LoeffelNullstellungKalibrierung));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_NullStellung = new System.Windows.Forms.Label();
            this.LBL_Puffer = new System.Windows.Forms.Label();
            this.TXT_Box_Nullstelllung = new System.Windows.Forms.TextBox();
            this.TXT_Box_Puffer = new System.Windows.Forms.TextBox();
            this.LBL_ToggleDirection = new System.Windows.Forms.Label();
            this.CHbox_toggleDirection = new System.Windows.Forms.CheckBox();
            this.BUT_Calibrate = new Util.CustomButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Aufstellen_Loeffel_Kies.PNG");
            this.imageList1.Images.SetKeyName(1, "Nullstellung_Loeffel_Kies.PNG");
            // 
            // LBL_NullStellung
            // 
            this.LBL_NullStellung.BackColor = System.Drawing.Color.LightGray;
            this.LBL_NullStellung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_NullStellung.Location = new System.Drawing.Point(41, 28);
            this.LBL_NullStellung.Name = "LBL_NullStellung";
            this.LBL_NullStellung.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.LBL_NullStellung.Size = new System.Drawing.Size(461, 46);
            this.LBL_NullStellung.TabIndex = 35;
            this.LBL_NullStellung.Text = "Nullstellung für Löffel [°]";
            this.LBL_NullStellung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Puffer
            // 
            this.LBL_Puffer.BackColor = System.Drawing.Color.LightGray;
            this.LBL_Puffer.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Puffer.Location = new System.Drawing.Point(41, 119);
            this.LBL_Puffer.Name = "LBL_Puffer";
            this.LBL_Puffer.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.LBL_Puffer.Size = new System.Drawing.Size(461, 46);
            this.LBL_Puffer.TabIndex = 36;
            this.LBL_Puffer.Text = "Puffer [°]";
            this.LBL_Puffer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TXT_Box_Nullstelllung
            // 
            this.TXT_Box_Nullstelllung.BackColor = System.Drawing.Color.LightGray;
            this.TXT_Box_Nullstelllung.Enabled = false;
            this.TXT_Box_Nullstelllung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_Nullstelllung.Location = new System.Drawing.Point(532, 28);
            this.TXT_Box_Nullstelllung.Multiline = true;
            this.TXT_Box_Nullstelllung.Name = "TXT_Box_Nullstelllung";
            this.TXT_Box_Nullstelllung.Size = new System.Drawing.Size(184, 46);
            this.TXT_Box_Nullstelllung.TabIndex = 56;
            this.TXT_Box_Nullstelllung.Text = "356.000";
            this.TXT_Box_Nullstelllung.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TXT_Box_Puffer
            // 
            this.TXT_Box_Puffer.BackColor = System.Drawing.Color.LightGray;
            this.TXT_Box_Puffer.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_Puffer.Location = new System.Drawing.Point(532, 119);
            this.TXT_Box_Puffer.Multiline = true;
            this.TXT_Box_Puffer.Name = "TXT_Box_Puffer";
            this.TXT_Box_Puffer.Size = new System.Drawing.Size(184, 46);
            this.TXT_Box_Puffer.TabIndex = 57;
            this.TXT_Box_Puffer.Text = "5.000";
            this.TXT_Box_Puffer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TXT_Box_Puffer.Click += new System.EventHandler(this.TXT_Box_Click);
            // 
            // LBL_ToggleDirection
            // 
            this.LBL_ToggleDirection.AutoSize = true;
            this.LBL_ToggleDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ToggleDirection.Location = new System.Drawing.Point(52, 225);
            this.LBL_ToggleDirection.Name = "LBL_ToggleDirection";
            this.LBL_ToggleDirection.Size = new System.Drawing.Size(228, 25);
            this.LBL_ToggleDirection.TabIndex = 58;
            this.LBL_ToggleDirection.Text = "Kipprichtung wechseln";
            // 
            // CHbox_toggleDirection
            // 
            this.CHbox_toggleDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CHbox_toggleDirection.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CHbox_toggleDirection.Location = new System.Drawing.Point(306, 225);
            this.CHbox_toggleDirection.Name = "CHbox_toggleDirection";
            this.CHbox_toggleDirection.Size = new System.Drawing.Size(30, 30);
            this.CHbox_toggleDirection.TabIndex = 59;
            this.CHbox_toggleDirection.UseVisualStyleBackColor = true;
            this.CHbox_toggleDirection.CheckedChanged += new System.EventHandler(this.CHbox_toggleDirection_CheckedChanged);
            // 
            // BUT_Calibrate
            // 
            this.BUT_Calibrate.BorderColor = System.Drawing.Color.Black;
            this.BUT_Calibrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Calibrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Calibrate.Location = new System.Drawing.Point(792, 28);
            this.BUT_Calibrate.Name = "BUT_Calibrate";
            this.BUT_Calibrate.Size = new System.Drawing.Size(187, 46);
            this.BUT_Calibrate.TabIndex = 60;
            this.BUT_Calibrate.Text = "Kalibrieren";
            this.BUT_Calibrate.UseVisualStyleBackColor = true;
            this.BUT_Calibrate.Click += new System.EventHandler(this.BUT_Calibrate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::garviLor.Properties.Resources.Nullstellung_Loeffel_Kies;
            this.pictureBox1.Location = new System.Drawing.Point(532, 225);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(478, 422);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Cl_LoeffelNullstellungKalibrierung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.BUT_Calibrate);
            this.Controls.Add(this.CHbox_toggleDirection);
            this.Controls.Add(this.LBL_ToggleDirection);
            this.Controls.Add(this.TXT_Box_Puffer);
            this.Controls.Add(this.TXT_Box_Nullstelllung);
            this.Controls.Add(this.LBL_Puffer);
            this.Controls.Add(this.LBL_NullStellung);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Cl_LoeffelNullstellungKalibrierung";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Size = new System.Drawing.Size(1050, 650);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
