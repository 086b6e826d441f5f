/*
 * Provides a borderless modal drawing dialog, built on a VectorDraw control, in which the pit
 * outline and floor points or floor lines from Maincontroller.Daten are drawn and the user picks
 * segments, sets a value per segment and navigates the view. Load creates a fresh document and
 * hooks grip selection; Shown, which runs afterwards, draws the geometry and zooms to extents. One
 * of the Sohle, Arbeitrsraum or Boeschung properties is set before showing; it sets the header
 * text and shows or hides the value panel, and Shown copies that header into the input label.
 * Picking a line or list entry draws a red marker over that segment, and a new value moves the
 * segment in X within ArbeitsraumLinie. OK, Cancel and the header ball end any running VectorDraw
 * command before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using aldenor.VDRAW;
using aldenor.GEO;
using obmeno.PaL;

namespace ValraTec
{
    internal class FRM_Zeichnen : Form
    {
        /// <summary>
        /// Set in Load from the control's active document; every handler below assumes Load has
        /// already run.
        /// </summary>
        internal vdDocument m_vdDocument;
        internal vdHandle tempHandle;
        internal vdLine tempLinie;
        /// <summary>
        /// Vertices are indexed per segment: segment n runs from vertex n to vertex n+1, wrapping
        /// to 0 after the last.
        /// </summary>
        internal PolyLine3D ArbeitsraumLinie;
        /// <summary>
        /// Cursor offset inside the header label at mouse down, used to drag the form.
        /// </summary>
        private Point MausPosition;

        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.PictureBox PIC_Kugel;
        private OBMENO_Controls.CustomButton BTN_Cancel;
        private OBMENO_Controls.CustomButton BTN_OK;
        private System.Windows.Forms.ImageList IMG_50;
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl;
        private System.Windows.Forms.ListBox LST_Punkte;
        private OBMENO_Controls.CustomButton BTN_Orbit;
        private System.Windows.Forms.TextBox TXT_Eingabe;
        private System.Windows.Forms.Label LBL_Eingabe;
        private System.Windows.Forms.Label LBL_Einheit;
        private System.Windows.Forms.Panel PNL_Werte;
        private OBMENO_Controls.CustomButton BTN_PAN;
        private OBMENO_Controls.CustomButton BTN_ZoomIn;
        private OBMENO_Controls.CustomButton BTN_ZoomOut;
        private OBMENO_Controls.CustomButton BTN_ZoomAll;
        private OBMENO_Controls.CustomButton BTN_TopView;

        /// <summary>
        /// Segment value per list index, keyed by the index as a string, such as "0" or "1"; also
        /// matched against a picked line's Label.
        /// </summary>
        internal Dictionary<string, double> ListeWerte = new Dictionary<string, double>();
        /// <summary>
        /// Keyed by the integer list index; the list shows a value only when an index is in both
        /// this and ListeWerte.
        /// </summary>
        internal Dictionary<int, vdLine> ListeLinien = new Dictionary<int, vdLine>();
        /// <summary>
        /// Handle of the current red marker line, or null before the first marking.
        /// </summary>
        internal vdHandle MarkierungHandle = null;
        internal List<Point3D> PunktlisteAussen = new List<Point3D>();
        internal PolyLine3D GrubePolyLinie = new PolyLine3D();

        internal double WinkelSchrift = 0;
        internal Point3D MittelpunktSchrift = new Point3D();
        /// <summary>
        /// Block file in the startup folder that is inserted once for each floor point in Shown.
        /// </summary>
        internal string PunktSymbol = Application.StartupPath + @"\PS_RingCross_Black.vdcl";
        internal vdInsert ReferenzSohle = null;
        internal bool PANAktiv = false;
        internal bool OrbitAktiv = false;

        internal bool m_Sohle = false;
        /// <summary>
        /// Setting true sets the header title and hides the value panel and orbit button; setting
        /// false changes only the flag and leaves the controls as they were. It touches controls,
        /// so it works only after the constructor has run.
        /// </summary>
        public bool Sohle
        {
            get { return m_Sohle; }
            set
            {
                m_Sohle = value;
                if (m_Sohle == true)
                {
                    LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Zeichnen_TXT_Sohltiefe", "Sohlentiefe");
                    PNL_Werte.Visible = false;
                    BTN_Orbit.Visible = false;
                }
            }
        }

        internal bool m_Arbeitrsraum = false;
        /// <summary>
        /// Setting true sets the header title, sets the unit to "m" and shows the value panel and
        /// orbit button; setting false changes nothing visible.
        /// </summary>
        public bool Arbeitrsraum
        {
            get { return m_Arbeitrsraum; }
            set
            {
                m_Arbeitrsraum = value;
                if (m_Arbeitrsraum == true)
                {
                    LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Zeichnen_TXT_Arbeitsraum", "Arbeitsraum");
                    LBL_Einheit.Text = "m";
                    PNL_Werte.Visible = true;
                    BTN_Orbit.Visible = true;
                }
            }
        }

        internal bool m_Boeschung = false;
        /// <summary>
        /// Same as Arbeitrsraum but with the angle title and the unit "grad".
        /// </summary>
        public bool Boeschung
        {
            get { return m_Boeschung; }
            set
            {
                m_Boeschung = value;
                if (m_Boeschung == true)
                {
                    LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Zeichnen_TXT_Boeschungswinkel","Böschungswinkel");
                    LBL_Einheit.Text = "grad";
                    PNL_Werte.Visible = true;
                    BTN_Orbit.Visible = true;
                }
            }
        }


        private bool FensterBewegen = false;

        private System.ComponentModel.IContainer components = null;


        public FRM_Zeichnen()
        {
            InitializeComponent();
            SpracheUmschalten();
        }

        /// <summary>
        /// These three handlers let the black header act as a title bar, since the form has no
        /// control box.
        /// </summary>
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new Point(e.X, e.Y);
        }

        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen == true)
            {
                // Places the form's top-left at the screen cursor minus the grab offset, so the
                // point that was grabbed stays under the cursor while dragging.
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        private void BTN_Cancel_Click(object sender, EventArgs e)
        {
            // Ending the running VectorDraw command before DialogResult closes the modal form.
            m_vdDocument.CommandAction.Cancel1();
            DialogResult = DialogResult.Cancel;
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.Cancel1();
            DialogResult = DialogResult.OK;
        }

        private void FRM_Zeichnen_Shown(object sender, EventArgs e)
        {
            LBL_Eingabe.Text = LBL_Kopf.Text;
            if ((m_Sohle == true) | (m_Arbeitrsraum == true)| (m_Boeschung == true))
            {
                // The local declared here hides the field tempHandle, so the field keeps its old
                // value.
                vdHandle tempHandle = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, Maincontroller.Daten.GrubePolyLinie, 1.0, Maincontroller.Daten.TempName, Color.Black, new CL_aldenorXData());
                // With no floor lines, each floor point is shown as the PunktSymbol block;
                // otherwise only the floor polylines are drawn and the points are skipped.
                if (Maincontroller.Daten.SohlenLinien.Count == 0)
                {
                    foreach (KeyValuePair<CL_obmenoPoint, bool> sohlenpunkt in Maincontroller.Daten.Sohlenpunkte)
                    {
                        bool tempBool = CL_aldenorVDRAW.BlockInsert(m_vdDocument, PunktSymbol, sohlenpunkt.Key.obmenoPoint, 1.0, 0.0, Maincontroller.Daten.TempName, (CL_aldenorXData)null);
                    }
                }
                else
                {
                    foreach (PolyLine3D Sohle in Maincontroller.Daten.SohlenLinien)
                    {
                        tempHandle = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, Sohle, 1.0, Maincontroller.Daten.TempName, Color.Black, new CL_aldenorXData());
                    }
                }
            }
            m_vdDocument.Redraw(true);
            // Zoom "E" fits the view to everything drawn above.
            m_vdDocument.CommandAction.Zoom("E", 0, 0);
        }

        /// <summary>
        /// Replaces the red marker with one over segment Eintrag of PunkteUnten. The previous
        /// marker is found by handle and flagged deleted, so only one marker is visible.
        /// </summary>
        private void LinieMarkieren(int Eintrag)
        {
            if (MarkierungHandle != null)
            {
                tempLinie = (vdLine)m_vdDocument.FindFromHandle(MarkierungHandle, typeof(vdLine));
                if (tempLinie != null)
                {
                    tempLinie.Deleted = true;
                    tempLinie.Update();
                    tempLinie.Invalidate();
                }
            }

            int I1 = Eintrag + 1;
            // Closes the outline: with 4 points, Eintrag 3 gives a line from point 3 back to point
            // 0.
            if (Eintrag == Maincontroller.Daten.PunkteUnten.Count - 1)
            {
                I1 = 0;
            }
            MarkierungHandle = CL_aldenorVDRAW.CreateLine(m_vdDocument, Maincontroller.Daten.PunkteUnten[Eintrag].obmenoPoint, Maincontroller.Daten.PunkteUnten[I1].obmenoPoint, Maincontroller.Daten.TempName,(short) 0, 0.1, (CL_aldenorXData)null);
            tempLinie = (vdLine)m_vdDocument.FindFromHandle(MarkierungHandle, typeof(vdLine));
            tempLinie.LineType = m_vdDocument.LineTypes.FindName("BYLAYER");
            tempLinie.LineTypeScale = 1.0;
            tempLinie.PenColor = new vdColor(Color.Red);
            tempLinie.Update();
            tempLinie.Invalidate();
            m_vdDocument.Redraw(true);
        }

        /// <summary>
        /// Starts a new empty drawing with a white background; this runs before Shown, which draws
        /// into m_vdDocument.
        /// </summary>
        private void FRM_Zeichnen_Load(object sender, EventArgs e)
        {
            /////////////////////////////////////////////////////////////
            // Actions for new DWG 
            vdBaseControl.ActiveDocument.New();
            vdBaseControl.ActiveDocument.Palette.Background = Color.White;
            vdBaseControl.ActiveDocument.Redraw(true);
            /////////////////////////////////////////////////////////////

            vdBaseControl.ActiveDocument.Palette.Background = Color.White;
            m_vdDocument = vdBaseControl.ActiveDocument;
            m_vdDocument.EnableAutoFocus = true;
            m_vdDocument.ShowUCSAxis = false;
            // Lets a click on a drawn line, text or block drive the list selection.
            m_vdDocument.GripSelectionModified += new vdDocument.GripSelectionModifiedEventHandler(OnGripSelectionModified);
            m_vdDocument.ActiveTextStyle.Height = 0.4;

            this.ListeLinien.Clear();
            this.ListeWerte.Clear();

        }

        /// <summary>
        /// The handler unsubscribes itself first and subscribes again at the end, so selection
        /// changes made here, including RemoveAt and Cancel1, do not call it again while it runs.
        /// </summary>
        private void OnGripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection)
        {
            m_vdDocument.GripSelectionModified -= new vdDocument.GripSelectionModifiedEventHandler(OnGripSelectionModified);
            if (gripSelection.Count > 1)
            {
                // Keeps only the last grip: with 3 items the first two are removed.
                while (gripSelection.Count > 1)
                {
                    gripSelection.RemoveAt(0);
                }
                m_vdDocument.Redraw(true);
            }
            if (gripSelection.Count != 0)
            {
                if (gripSelection[0] is vdLine)
                {
                    tempLinie = (vdLine)gripSelection[0];
                    // Only a line whose Label is a key in ListeWerte is taken; its Label is read
                    // as the list index to select and mark.
                    if (this.ListeWerte.ContainsKey(tempLinie.Label) == true)
                    {
                        LST_Punkte.SelectedIndex = int.Parse(tempLinie.Label);
                        LinieMarkieren(LST_Punkte.SelectedIndex);
                        m_vdDocument.Redraw(true);
                    }
                }
                if (gripSelection[0] is vdText)
                {
                    vdText tempText = (vdText)gripSelection[0];
                    // A picked text is read as a list index, so label texts are expected to be
                    // segment numbers.
                    LST_Punkte.SelectedIndex = int.Parse(tempText.TextString);
                }
                if (gripSelection[0] is vdInsert)
                {
                    // Only one block stays highlighted: the previous reference is un-highlighted
                    // before the new insert becomes ReferenzSohle.
                    if (ReferenzSohle != null)
                    {
                        ReferenzSohle.HighLight = false;
                        ReferenzSohle.Update();
                        ReferenzSohle.Invalidate();
                    }
                    ReferenzSohle = (vdInsert)gripSelection[0];
                    int I1;
                    int.TryParse(ReferenzSohle.Label, out I1);
                    ReferenzSohle.HighLight = true;
                    ReferenzSohle.Update();
                    ReferenzSohle.Invalidate();
                    m_vdDocument.Redraw(true);
                }
            }
            m_vdDocument.CommandAction.Cancel1();
            m_vdDocument.GripSelectionModified += new vdDocument.GripSelectionModifiedEventHandler(OnGripSelectionModified);
        }

        private void LST_Punkte_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.Cancel1();
            if (this.ListeLinien.ContainsKey(LST_Punkte.SelectedIndex) == true)
            {
                LinieMarkieren(LST_Punkte.SelectedIndex);

                // Shows the stored value with three decimals in invariant culture, so 2.5 becomes
                // "2.500" whatever the system locale.
                TXT_Eingabe.Text = String.Format(System.Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:F3}", this.ListeWerte[LST_Punkte.SelectedIndex.ToString()]);
            }
        }

        private void BTN_Orbit_Click(object sender, EventArgs e)
        {
            // Each click toggles orbit mode; Cancel1 then ends any running command, and a new
            // rotate command starts only when the mode is turned on.
            OrbitAktiv = !OrbitAktiv;
            if (OrbitAktiv == true)
            {
                BTN_Orbit.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
            }
            else
            {
                BTN_Orbit.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
            }
            m_vdDocument.CommandAction.Cancel1();
            if (OrbitAktiv == true)
            {
                m_vdDocument.CommandAction.View3D("VROT");
            }
        }

        private void TXT_Eingabe_Click(object sender, EventArgs e)
        {
            // Opens the numeric input for the text box first, then reads what was entered.
            OBMENOTastatur.TastaturNum.Eingabe(TXT_Eingabe);
            double Wert = 0;
            if (double.TryParse(TXT_Eingabe.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Wert) == true)
            {
                // A segment moves only when the parsed value differs from the stored one, so
                // entering the same value again does nothing.
                if (ListeWerte.ContainsKey(LST_Punkte.SelectedIndex.ToString()) && Wert != ListeWerte[LST_Punkte.SelectedIndex.ToString()])
                {
                    LinieVerschieben(LST_Punkte.SelectedIndex, Wert);
                }
            }
        }

        /// <summary>
        /// Shifts both end vertices of the segment in X by the value change and stores the new
        /// value. Example: stored 2.000, new 2.500 gives a difference of 0.5, so both X values drop
        /// by 0.5.
        /// </summary>
        private void LinieVerschieben(int Liniennummer, double neuerWert)
        {
            int Index1 = Liniennummer;
            int Index2 = Liniennummer + 1;
            // With 4 values, segment 3 pairs vertex 3 with vertex 0.
            if (Liniennummer == this.ListeWerte.Count - 1)
            {
                Index2 = 0;
            }
            // The old value is read through the list's current selection, not through
            // Liniennummer.
            double tempWert = neuerWert - this.ListeWerte[LST_Punkte.SelectedIndex.ToString()];
            ArbeitsraumLinie[Index1].X -= tempWert;
            ArbeitsraumLinie[Index2].X -= tempWert;
            this.ListeWerte[LST_Punkte.SelectedIndex.ToString()] = neuerWert;
            m_vdDocument.Redraw(true);
        }

        private void BTN_ZoomOut_Click(object sender, EventArgs e)
        {
            // Scale factor 0.75 shrinks the view; ZoomIn uses 1.25 to enlarge it.
            m_vdDocument.CommandAction.Zoom("S", 0.75, 0);
        }

        private void BTN_ZoomIn_Click(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.Zoom("S", 1.25, 0);
        }

        private void BTN_ZoomAll_Click(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.Zoom("E", 0, 0);
        }

        private void BTN_TopView_Click(object sender, EventArgs e)
        {
            m_vdDocument.CommandAction.View3D("VTop");
        }

        private void BTN_PAN_Click(object sender, EventArgs e)
        {
            // Works like the orbit toggle: Cancel1 ends any running command, and interactive
            // panning starts only when the mode is on.
            PANAktiv = !PANAktiv;
            if (PANAktiv == true)
            {
                BTN_PAN.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
            }
            else
            {
                BTN_PAN.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
            }
            m_vdDocument.CommandAction.Cancel1();
            if (PANAktiv == true)
            {
                m_vdDocument.ActionUtility.getUserPan();
            }
        }

        /// <summary>
        /// Translates the three labels with the form prefix; the mode setters later overwrite
        /// LBL_Kopf.
        /// </summary>
        public void SpracheUmschalten()
        {
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Zeichnen_", this.LBL_Eingabe, "");
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Zeichnen_", this.LBL_Einheit, "");
            Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Zeichnen_", this.LBL_Kopf, "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the header ball PIC_Kugel shares the Cancel click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Zeichnen));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.vdBaseControl = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.LST_Punkte = new System.Windows.Forms.ListBox();
            this.TXT_Eingabe = new System.Windows.Forms.TextBox();
            this.LBL_Eingabe = new System.Windows.Forms.Label();
            this.LBL_Einheit = new System.Windows.Forms.Label();
            this.PNL_Werte = new System.Windows.Forms.Panel();
            this.BTN_Orbit = new OBMENO_Controls.CustomButton();
            this.BTN_OK = new OBMENO_Controls.CustomButton();
            this.BTN_Cancel = new OBMENO_Controls.CustomButton();
            this.BTN_PAN = new OBMENO_Controls.CustomButton();
            this.BTN_ZoomIn = new OBMENO_Controls.CustomButton();
            this.BTN_ZoomOut = new OBMENO_Controls.CustomButton();
            this.BTN_ZoomAll = new OBMENO_Controls.CustomButton();
            this.BTN_TopView = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.PNL_Werte.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(936, 33);
            this.LBL_Kopf.TabIndex = 16;
            this.LBL_Kopf.Text = "Böschungswinkel";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = ((System.Drawing.Image)(resources.GetObject("PIC_Kugel.Image")));
            this.PIC_Kugel.Location = new System.Drawing.Point(891, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(33, 33);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 18;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // IMG_50
            // 
            for (int i = 0; i < 9; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "Cancel.png");
            this.IMG_50.Images.SetKeyName(1, "Ok.png");
            this.IMG_50.Images.SetKeyName(2, "orbit.png");
            this.IMG_50.Images.SetKeyName(3, "zentrierenRover.png");
            this.IMG_50.Images.SetKeyName(4, "pan.png");
            this.IMG_50.Images.SetKeyName(5, "ZoomAll.png");
            this.IMG_50.Images.SetKeyName(6, "ZoomIn.png");
            this.IMG_50.Images.SetKeyName(7, "ZoomOut.png");
            this.IMG_50.Images.SetKeyName(8, "TopView.png");
            // 
            // vdBaseControl
            // 
            this.vdBaseControl.AccessibleRole = System.Windows.Forms.AccessibleRole.Pane;
            this.vdBaseControl.AllowDrop = true;
            this.vdBaseControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vdBaseControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vdBaseControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdBaseControl.DisableVdrawDxf = false;
            this.vdBaseControl.EnableAutoGripOn = true;
            this.vdBaseControl.Location = new System.Drawing.Point(0, 36);
            this.vdBaseControl.Name = "vdBaseControl";
            this.vdBaseControl.Size = new System.Drawing.Size(764, 502);
            this.vdBaseControl.TabIndex = 34;
            // 
            // LST_Punkte
            // 
            this.LST_Punkte.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_Punkte.FormattingEnabled = true;
            this.LST_Punkte.ItemHeight = 20;
            this.LST_Punkte.Location = new System.Drawing.Point(11, 2);
            this.LST_Punkte.Name = "LST_Punkte";
            this.LST_Punkte.Size = new System.Drawing.Size(144, 364);
            this.LST_Punkte.TabIndex = 35;
            this.LST_Punkte.SelectedIndexChanged += new System.EventHandler(this.LST_Punkte_SelectedIndexChanged);
            // 
            // TXT_Eingabe
            // 
            this.TXT_Eingabe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Eingabe.Location = new System.Drawing.Point(11, 446);
            this.TXT_Eingabe.Name = "TXT_Eingabe";
            this.TXT_Eingabe.Size = new System.Drawing.Size(109, 26);
            this.TXT_Eingabe.TabIndex = 37;
            this.TXT_Eingabe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TXT_Eingabe.Click += new System.EventHandler(this.TXT_Eingabe_Click);
            // 
            // LBL_Eingabe
            // 
            this.LBL_Eingabe.AutoSize = true;
            this.LBL_Eingabe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Eingabe.Location = new System.Drawing.Point(7, 407);
            this.LBL_Eingabe.Name = "LBL_Eingabe";
            this.LBL_Eingabe.Size = new System.Drawing.Size(132, 20);
            this.LBL_Eingabe.TabIndex = 38;
            this.LBL_Eingabe.Text = "Böschungswinkel";
            // 
            // LBL_Einheit
            // 
            this.LBL_Einheit.AutoSize = true;
            this.LBL_Einheit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Einheit.Location = new System.Drawing.Point(117, 449);
            this.LBL_Einheit.Name = "LBL_Einheit";
            this.LBL_Einheit.Size = new System.Drawing.Size(41, 20);
            this.LBL_Einheit.TabIndex = 39;
            this.LBL_Einheit.Text = "grad";
            // 
            // PNL_Werte
            // 
            this.PNL_Werte.Controls.Add(this.LBL_Eingabe);
            this.PNL_Werte.Controls.Add(this.TXT_Eingabe);
            this.PNL_Werte.Controls.Add(this.LBL_Einheit);
            this.PNL_Werte.Controls.Add(this.LST_Punkte);
            this.PNL_Werte.Location = new System.Drawing.Point(770, 34);
            this.PNL_Werte.Name = "PNL_Werte";
            this.PNL_Werte.Size = new System.Drawing.Size(166, 489);
            this.PNL_Werte.TabIndex = 41;
            // 
            // BTN_Orbit
            // 
            this.BTN_Orbit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Orbit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Orbit.CornerRadius = 20;
            this.BTN_Orbit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Orbit.ImageIndex = 2;
            this.BTN_Orbit.ImageList = this.IMG_50;
            this.BTN_Orbit.Location = new System.Drawing.Point(333, 632);
            this.BTN_Orbit.Name = "BTN_Orbit";
            this.BTN_Orbit.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Orbit.Size = new System.Drawing.Size(60, 60);
            this.BTN_Orbit.TabIndex = 36;
            this.BTN_Orbit.Click += new System.EventHandler(this.BTN_Orbit_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_OK.CornerRadius = 20;
            this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_OK.ImageIndex = 1;
            this.BTN_OK.ImageList = this.IMG_50;
            this.BTN_OK.Location = new System.Drawing.Point(864, 632);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_OK.Size = new System.Drawing.Size(60, 60);
            this.BTN_OK.TabIndex = 33;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Cancel.CornerRadius = 20;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Cancel.ImageIndex = 0;
            this.BTN_Cancel.ImageList = this.IMG_50;
            this.BTN_Cancel.Location = new System.Drawing.Point(12, 632);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_Cancel.Size = new System.Drawing.Size(60, 60);
            this.BTN_Cancel.TabIndex = 32;
            this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
            // 
            // BTN_PAN
            // 
            this.BTN_PAN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_PAN.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_PAN.CornerRadius = 20;
            this.BTN_PAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_PAN.ImageIndex = 4;
            this.BTN_PAN.ImageList = this.IMG_50;
            this.BTN_PAN.Location = new System.Drawing.Point(704, 632);
            this.BTN_PAN.Name = "BTN_PAN";
            this.BTN_PAN.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_PAN.Size = new System.Drawing.Size(60, 60);
            this.BTN_PAN.TabIndex = 42;
            this.BTN_PAN.Click += new System.EventHandler(this.BTN_PAN_Click);
            // 
            // BTN_ZoomIn
            // 
            this.BTN_ZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_ZoomIn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_ZoomIn.CornerRadius = 20;
            this.BTN_ZoomIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_ZoomIn.ImageIndex = 6;
            this.BTN_ZoomIn.ImageList = this.IMG_50;
            this.BTN_ZoomIn.Location = new System.Drawing.Point(622, 632);
            this.BTN_ZoomIn.Name = "BTN_ZoomIn";
            this.BTN_ZoomIn.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_ZoomIn.Size = new System.Drawing.Size(60, 60);
            this.BTN_ZoomIn.TabIndex = 43;
            this.BTN_ZoomIn.Click += new System.EventHandler(this.BTN_ZoomIn_Click);
            // 
            // BTN_ZoomOut
            // 
            this.BTN_ZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_ZoomOut.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_ZoomOut.CornerRadius = 20;
            this.BTN_ZoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_ZoomOut.ImageIndex = 7;
            this.BTN_ZoomOut.ImageList = this.IMG_50;
            this.BTN_ZoomOut.Location = new System.Drawing.Point(532, 632);
            this.BTN_ZoomOut.Name = "BTN_ZoomOut";
            this.BTN_ZoomOut.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_ZoomOut.Size = new System.Drawing.Size(60, 60);
            this.BTN_ZoomOut.TabIndex = 44;
            this.BTN_ZoomOut.Click += new System.EventHandler(this.BTN_ZoomOut_Click);
            // 
            // BTN_ZoomAll
            // 
            this.BTN_ZoomAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_ZoomAll.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_ZoomAll.CornerRadius = 20;
            this.BTN_ZoomAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_ZoomAll.ImageIndex = 5;
            this.BTN_ZoomAll.ImageList = this.IMG_50;
            this.BTN_ZoomAll.Location = new System.Drawing.Point(438, 632);
            this.BTN_ZoomAll.Name = "BTN_ZoomAll";
            this.BTN_ZoomAll.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_ZoomAll.Size = new System.Drawing.Size(60, 60);
            this.BTN_ZoomAll.TabIndex = 45;
            this.BTN_ZoomAll.Click += new System.EventHandler(this.BTN_ZoomAll_Click);
            // 
            // BTN_TopView
            // 
            this.BTN_TopView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_TopView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_TopView.CornerRadius = 20;
            this.BTN_TopView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_TopView.ImageIndex = 8;
            this.BTN_TopView.ImageList = this.IMG_50;
            this.BTN_TopView.Location = new System.Drawing.Point(249, 632);
            this.BTN_TopView.Name = "BTN_TopView";
            this.BTN_TopView.RoundCorners = OBMENO_Controls.Corners.All;
            this.BTN_TopView.Size = new System.Drawing.Size(60, 60);
            this.BTN_TopView.TabIndex = 46;
            this.BTN_TopView.Click += new System.EventHandler(this.BTN_TopView_Click);
            // 
            // FRM_Zeichnen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 704);
            this.ControlBox = false;
            this.Controls.Add(this.BTN_TopView);
            this.Controls.Add(this.BTN_ZoomAll);
            this.Controls.Add(this.BTN_ZoomOut);
            this.Controls.Add(this.BTN_ZoomIn);
            this.Controls.Add(this.BTN_PAN);
            this.Controls.Add(this.PNL_Werte);
            this.Controls.Add(this.BTN_Orbit);
            this.Controls.Add(this.vdBaseControl);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_Zeichnen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FRM_Zeichnen_Load);
            this.Shown += new System.EventHandler(this.FRM_Zeichnen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.PNL_Werte.ResumeLayout(false);
            this.PNL_Werte.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
