/*
 * A touch-screen panel where the user enters a reference height, picks a measurement duration and
 * then watches a one-second timer drive a measurement run. Each tick advances the progress bar and
 * asks the host for a new value through GetNewValue. Values passed to MeasurementAdd go into
 * RunningStdDev, and a value is rejected, with the run paused, when it pushes the standard
 * deviation above LIMIT_STD_DEV. When the bar reaches MeasurementPeriod, MeasurementStop stores
 * StdDev and Mean and reports Okay through DialogFinished. Callers start a run with
 * MeasurementStart and can pause or resume it from outside with MeasurementDelay and
 * MeasurementResume.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;

using OBMENOTastatur;
using Util;


using aldenor.Tools;

namespace jaltaVan
{
    /// <summary>
    /// DialogPanelLocTabu ( Dialog to calculate a standard deviation )
    /// </summary>
    public class DialogPanelLocTabu : UserControl
    {

        #region Local Constants
        /// <summary>
        /// Upper bound for the running standard deviation; any value that would push it above this
        /// is taken back out in MeasurementAdd.
        /// </summary>
        private const double LIMIT_STD_DEV = 0.02;
        #endregion

        #region Local Variables

        private System.Windows.Forms.TextBox TXT_Box_Info1;
        private System.Windows.Forms.Label LBL_Text1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox TXT_Box_Info2;
        private System.Windows.Forms.ComboBox COMBO_Choice;
        private System.Windows.Forms.Label LBL_Unit1;
        private System.Windows.Forms.Label LBL_Unit2;
        private System.Windows.Forms.Label LBL_Info3;
        private Util.NewProgressBar progressBar1;
        private Util.CustomButton BUT_Cancel;
        private System.Windows.Forms.Label LBL_Sec;

        /// <summary>
        /// Set only by the Cancel button and reset by Clear; Okay returns its inverse, so
        /// DialogFinished receives false after a cancel.
        /// </summary>
        private bool Cancel = false;

        /// <summary>
        /// Fixes parsing and formatting of the height to '.' as the decimal separator, whatever the
        /// device culture is.
        /// </summary>
        private CultureInfo JustNeededNumberForamtFromInvariantCultInfo = CultureInfo.InvariantCulture;

        private TastaturNum fTastaturBlock = null;

        private DialogFinished_delegate DialogFinishedDelegate = null;

        private GetNewValue_delegate GetNewValueDelegate = null;

        private Timer timerMeasurement = new Timer();

        private List<double> measurements = new List<double>();

        private bool measurementRunning = false;

        /// <summary>
        /// Pause requested from outside; while this or delayedInternal is set, timer ticks return
        /// early and neither advance the bar nor request values.
        /// </summary>
        private bool delayed = false;

        /// <summary>
        /// Pause caused by a rejected value in MeasurementAdd, as opposed to an external pause.
        /// </summary>
        private bool delayedInternal = false;

        private bool heightPredefined = false;

        private System.ComponentModel.IContainer components = null;

        #endregion


        #region Public Properties

        public  string PointId
        {
            get;
            set;

        }

        public double StdDev
        {
            get;
            set;
        }

        public double Mean
        {
            get;
            set;
        }


        public int MeasurementPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the height of the panel.
        /// </summary>
        public int HeightOfSize
        {
            set { Size = new System.Drawing.Size(Width, value); }
        }

        public bool Okay
        {
            get { return !Cancel; }
        }

        /// <summary>
        /// Parses the entered height; an empty box makes double.Parse throw FormatException, so
        /// check AltitudeDefined first.
        /// </summary>
        public double HeightDesired
        {
            get
            {
                return double.Parse(textBox1.Text, JustNeededNumberForamtFromInvariantCultInfo);
            }
        }

        public bool HeightPredefined
        {
            get { return heightPredefined; }
            set { heightPredefined = value; }
        }

        public double PredefinedHeight
        {
            get
            {
                return double.Parse(textBox1.Text, JustNeededNumberForamtFromInvariantCultInfo);
            }

        }


        public bool MeasurementRunning
        {
            get { return measurementRunning; }
        }

        public bool Delayed
        {
            get { return delayed; }
        }

        public bool DelayedInternal
        {
            get { return delayedInternal;  }
        }

        public string TextInBox1 {
            
            get { return TXT_Box_Info1.Text; }
            set { TXT_Box_Info1.Text = value;   }
        }

        #endregion

        #region Instance Methods

        public DialogPanelLocTabu()
        {
            InitializeComponent();

            // One tick per second, and the bar steps by one per tick, so MeasurementPeriod counts
            // seconds.
            timerMeasurement.Interval = 1000;

            TXT_Box_Info1.Text = CL_aldenorString.DefLinesCrLf(zendeNia.Global.Cl_Global.m_clResources.Translate("Navi_HdHFp_eingeben","Höhe des Höhenfest-|  punktes eingeben:"));

            TXT_Box_Info2.Text = CL_aldenorString.DefLinesCrLf(zendeNia.Global.Cl_Global.m_clResources.Translate("SimpleLabelling_MessdauerAuswählen", "Messdauer auswählen:"));

            LBL_Text1.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Hoehe","Höhe");

            MeasurementPeriod = 15;
            // Selecting the first item raises SelectedIndexChanged, which also sets the "( 15 Sek
            // )" label.
            COMBO_Choice.SelectedItem = "1/4";

            Mean = 0.0;
            StdDev = 0.0;
        }

        public DialogPanelLocTabu(string text1)
            : this()
        {
            if (!string.IsNullOrEmpty(text1))
                TXT_Box_Info1.Text = text1;

        }


        /// <summary>
        /// With a predefined height the value is shown with two decimals, e.g. 12.3 becomes
        /// "12.30", and the box is disabled so it cannot be edited.
        /// </summary>
        public DialogPanelLocTabu(string text1, bool pheightPredefined, double height)
            : this(text1)
        {
            HeightPredefined = false;

            if (pheightPredefined)
            {
                HeightPredefined = true;
                textBox1.Text = String.Format(JustNeededNumberForamtFromInvariantCultInfo.NumberFormat, "{0:F2}", height);
                textBox1.Enabled = false;
            }

        }

        /// <summary>
        /// Resets the results and the cancel flag between runs; the progress bar is not touched
        /// here.
        /// </summary>
        public void Clear()
        {
            measurements.Clear();
            StdDev = 0.0;
            Mean = 0.0;
            Cancel = false;
            RunningStdDev.Clear();
        }

        public bool AltitudeDefined
        {
            get
            {
                return !string.IsNullOrEmpty(textBox1.Text);
            }
        }

        //Interface to the methode called when the measurements are done.
        public DialogFinished_delegate DialogFinished
        {
            get
            {
                return DialogFinishedDelegate;
            }
            set
            {
                DialogFinishedDelegate = value;
            }
        }

        //Interface to the methode that returns the measured value.
        public GetNewValue_delegate GetNewValue
        {
            get
            {
                return GetNewValueDelegate;
            }
            set
            {
                GetNewValueDelegate = value;
            }
        }

        /// <summary>
        /// Returns false without starting when no height has been entered; otherwise resizes the
        /// panel to heightNew, clears earlier samples, sets the bar range to MeasurementPeriod and
        /// starts the timer.
        /// </summary>
        public bool MeasurementStart(int heightNew)
        {
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                using (OBMENOMessageBoxen.ObmenoMessageBox dia = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Information,
                                                                                             OBMENOMessageBoxen.ButLayout.OK,
                                                                                             "\r\nBitte noch Höhe angeben!",
                                                                                             new Point(0, 0),
                                                                                             new Size(720, 560)))
                {
                    if (dia.ShowDialog() == DialogResult.OK)
                        dia.Dispose();
                    // The message box is disposed by the using block in every case; the run is not
                    // started whichever button closes it.
                    return false;
                }

            }
            else
            {
                HeightOfSize = heightNew;

                measurements.Clear();
                RunningStdDev.Clear();

                LBL_Info3.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("INFO_MessungLäuft","Messung läuft ...");
                progressBar1.ForeColor = Color.FromArgb(0, 176, 80);
                progressBar1.Maximum = MeasurementPeriod;
                measurementRunning = true;
                // The tick handler is attached on each start and detached in MeasurementStop, so
                // every start needs a matching stop.
                timerMeasurement.Tick += new EventHandler(m_t_Tick);
                timerMeasurement.Start();
            }

            return true;
        }

        /// <summary>
        /// The timer keeps running while paused; only the flags make m_t_Tick skip its work.
        /// </summary>
        public void MeasurementDelay(bool internalreason)
        {
            if (internalreason)
                delayedInternal = true;
            else
                delayed = true;

            LBL_Info3.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("INFO_MessungAngehalten","Messung angehalten");
            progressBar1.ForeColor = Color.Red;
            progressBar1.Invalidate();
        }

        public void MeasurementResume()
        {
            delayed = false;
            LBL_Info3.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("INFO_MessungLäuft","Messung läuft ...");
            delayedInternal = false;
            progressBar1.ForeColor = Color.FromArgb(0, 176, 80);
        }
        /// <summary>
        /// Stops the timer before reading RunningStdDev so no further tick can change the results,
        /// then resets the bar and calls DialogFinished with Okay.
        /// </summary>
        public void MeasurementStop()
        {
            timerMeasurement.Stop();
            timerMeasurement.Tick -= new EventHandler(m_t_Tick);
            LBL_Info3.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("INFO_MessungAngehalten","Messung angehalten");
            measurementRunning = false;
            delayed = false;
            delayedInternal = false;

            progressBar1.Value = progressBar1.Minimum;

            StdDev = RunningStdDev.StandardDeviation();
            Mean = RunningStdDev.Mean();

            if(DialogFinished != null)
                DialogFinished(Okay);
        }

        /// <summary>
        /// Adds the sample, then checks the resulting standard deviation; if it exceeds 0.02 the
        /// sample is removed again and the run is paused internally.
        /// </summary>
        public void MeasurementAdd(double val)
        {
            measurements.Add(val);
            RunningStdDev.Push(val);
            double tmp = RunningStdDev.StandardDeviation();

            if (RunningStdDev.StandardDeviation() > LIMIT_STD_DEV)
            {
                measurements.Remove(measurements.Last());
                RunningStdDev.Pop(val);
                
                delayedInternal = true;
                MeasurementDelay(true);
                // Takes back the step made by the tick that requested this sample, so rejected
                // samples do not count towards the measuring time.
                progressBar1.Increment(-1);
            }
            else
                delayedInternal = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Triggered when button CANCEL is used.
        /// </summary>
        private void BUT_Cancel_Click(object sender, EventArgs e)
        {
            Cancel = true;
            MeasurementStop();
        }


        /// <summary>
        /// Opens the numeric keypad modally for the clicked text box; the field is cleared
        /// afterwards, so every click creates a fresh keypad.
        /// </summary>
        private void TXT_Box_Clicked(object sender, EventArgs e)
        {
            if (fTastaturBlock == null || fTastaturBlock.IsDisposed)
            {
                fTastaturBlock = new TastaturNum(sender as TextBox, false);
                fTastaturBlock.TopMost = true;
                fTastaturBlock.ShowDialog();
            }
            fTastaturBlock = null;

        }



        /// <summary>
        /// "1/4" and "1/2" are fractions of a minute with fixed second counts; every other item is
        /// whole minutes, e.g. "5" gives 60 * 5 = 300 ticks, and the seconds label is hidden.
        /// </summary>
        private void COMBO_Choice_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tmp = COMBO_Choice.SelectedItem.ToString();

            if (tmp == "1/4")
            {
                MeasurementPeriod = 15;
                LBL_Sec.Text = "( 15 Sek )";
                LBL_Sec.Visible = true;
            }
            else if (tmp == "1/2")
            {
                MeasurementPeriod = 30;
                LBL_Sec.Text = "( 30 Sek )"; ;
                LBL_Sec.Visible = true;
            }
            else
            {
                MeasurementPeriod = 60 * int.Parse(COMBO_Choice.SelectedItem.ToString(), JustNeededNumberForamtFromInvariantCultInfo);
                LBL_Sec.Visible = false;
            }
        }

        /// <summary>
        /// Triggered by the timer.
        /// </summary>
        void m_t_Tick(object sender, EventArgs e)
        {
            // While paused the tick is ignored, so the run lasts longer than MeasurementPeriod
            // seconds of wall time.
            if (delayed || delayedInternal)
                return;

            progressBar1.PerformStep();

            // With MeasurementPeriod 15, ticks 1 to 14 request a value and tick 15 reaches the
            // limit and stops, so at most 14 values are requested.
            if (progressBar1.Value >= MeasurementPeriod)
                MeasurementStop();
            else
            {
                if (GetNewValue != null)
                    GetNewValue();
            }
        }

        #endregion

        #region View Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; the combo items here are the only strings the duration handler
        /// expects, and the bar's Step of 1 matches one second per tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.TXT_Box_Info1 = new System.Windows.Forms.TextBox();
            this.LBL_Text1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.TXT_Box_Info2 = new System.Windows.Forms.TextBox();
            this.COMBO_Choice = new System.Windows.Forms.ComboBox();
            this.LBL_Unit1 = new System.Windows.Forms.Label();
            this.LBL_Unit2 = new System.Windows.Forms.Label();
            this.LBL_Info3 = new System.Windows.Forms.Label();
            this.progressBar1 = new Util.NewProgressBar();
            this.LBL_Sec = new System.Windows.Forms.Label();
            this.BUT_Cancel = new Util.CustomButton();
            this.SuspendLayout();
            // 
            // TXT_Box_Info1
            // 
            this.TXT_Box_Info1.BackColor = System.Drawing.Color.Green;
            this.TXT_Box_Info1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT_Box_Info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_Info1.ForeColor = System.Drawing.Color.White;
            this.TXT_Box_Info1.Location = new System.Drawing.Point(24, 28);
            this.TXT_Box_Info1.Multiline = true;
            this.TXT_Box_Info1.Name = "TXT_Box_Info1";
            this.TXT_Box_Info1.Size = new System.Drawing.Size(275, 126);
            this.TXT_Box_Info1.TabIndex = 0;
            this.TXT_Box_Info1.Text = "      Höhe  eingeben";
            this.TXT_Box_Info1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LBL_Text1
            // 
            this.LBL_Text1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Text1.Location = new System.Drawing.Point(33, 177);
            this.LBL_Text1.Name = "LBL_Text1";
            this.LBL_Text1.Size = new System.Drawing.Size(275, 23);
            this.LBL_Text1.TabIndex = 1;
            this.LBL_Text1.Text = "Höhe";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(33, 203);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(198, 46);
            this.textBox1.TabIndex = 2;
            this.textBox1.Click += new System.EventHandler(this.TXT_Box_Clicked);
            // 
            // TXT_Box_Info2
            // 
            this.TXT_Box_Info2.BackColor = System.Drawing.Color.Green;
            this.TXT_Box_Info2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TXT_Box_Info2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_Info2.ForeColor = System.Drawing.Color.White;
            this.TXT_Box_Info2.Location = new System.Drawing.Point(33, 277);
            this.TXT_Box_Info2.Multiline = true;
            this.TXT_Box_Info2.Name = "TXT_Box_Info2";
            this.TXT_Box_Info2.ReadOnly = true;
            this.TXT_Box_Info2.Size = new System.Drawing.Size(275, 58);
            this.TXT_Box_Info2.TabIndex = 3;
            this.TXT_Box_Info2.Text = "      Messdauer auswählen";
            this.TXT_Box_Info2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // COMBO_Choice
            // 
            this.COMBO_Choice.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.COMBO_Choice.FormattingEnabled = true;
            this.COMBO_Choice.Items.AddRange(new object[] {
            "1/4",
            "1/2",
            "1",
            "2",
            "5",
            "10",
            "15"});
            this.COMBO_Choice.Location = new System.Drawing.Point(33, 364);
            this.COMBO_Choice.Name = "COMBO_Choice";
            this.COMBO_Choice.Size = new System.Drawing.Size(72, 32);
            this.COMBO_Choice.TabIndex = 4;
            this.COMBO_Choice.SelectedIndexChanged += new System.EventHandler(this.COMBO_Choice_SelectedIndexChanged);
            // 
            // LBL_Unit1
            // 
            this.LBL_Unit1.AutoSize = true;
            this.LBL_Unit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Unit1.Location = new System.Drawing.Point(249, 225);
            this.LBL_Unit1.Name = "LBL_Unit1";
            this.LBL_Unit1.Size = new System.Drawing.Size(27, 24);
            this.LBL_Unit1.TabIndex = 5;
            this.LBL_Unit1.Text = "m";
            // 
            // LBL_Unit2
            // 
            this.LBL_Unit2.AutoSize = true;
            this.LBL_Unit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Unit2.Location = new System.Drawing.Point(111, 372);
            this.LBL_Unit2.Name = "LBL_Unit2";
            this.LBL_Unit2.Size = new System.Drawing.Size(44, 24);
            this.LBL_Unit2.TabIndex = 6;
            this.LBL_Unit2.Text = "Min";
            // 
            // LBL_Info3
            // 
            this.LBL_Info3.AutoSize = true;
            this.LBL_Info3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Info3.Location = new System.Drawing.Point(100, 474);
            this.LBL_Info3.Name = "LBL_Info3";
            this.LBL_Info3.Size = new System.Drawing.Size(126, 24);
            this.LBL_Info3.TabIndex = 7;
            this.LBL_Info3.Text = "Messung läuft";
            this.LBL_Info3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(176)))), ((int)(((byte)(80)))));
            this.progressBar1.Location = new System.Drawing.Point(24, 510);
            this.progressBar1.Maximum = 15;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(275, 39);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 8;
            // 
            // LBL_Sec
            // 
            this.LBL_Sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Sec.Location = new System.Drawing.Point(161, 372);
            this.LBL_Sec.Name = "LBL_Sec";
            this.LBL_Sec.Size = new System.Drawing.Size(155, 23);
            this.LBL_Sec.TabIndex = 10;
            this.LBL_Sec.Text = "( Sek )";
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.CornerRadius = 48;
            this.BUT_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Cancel.Location = new System.Drawing.Point(104, 577);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.RoundCorners = ((ObviZa.Corners)(15));
            this.BUT_Cancel.Size = new System.Drawing.Size(110, 59);
            this.BUT_Cancel.TabIndex = 9;
            this.BUT_Cancel.Text = "Cancel";
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // DialogPanelLocTabu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LBL_Sec);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.LBL_Info3);
            this.Controls.Add(this.LBL_Unit2);
            this.Controls.Add(this.LBL_Unit1);
            this.Controls.Add(this.COMBO_Choice);
            this.Controls.Add(this.TXT_Box_Info2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.LBL_Text1);
            this.Controls.Add(this.TXT_Box_Info1);
            this.Name = "DialogPanelLocTabu";
            this.Size = new System.Drawing.Size(333, 663);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
