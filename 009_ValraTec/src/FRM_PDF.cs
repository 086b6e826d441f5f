/*
 * Shows the document at a given URI in a maximized, topmost dialog and returns the user's choice
 * as DialogResult: Cancel from the back button or header close image, OK, or Yes from the
 * signature button. The black header label serves as a drag handle, and the press, move and
 * release handlers share the FensterBewegen flag and the grab offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBMENO_Controls;

namespace ValraTec
{
	internal class FRM_PDF : Form
	{
		internal System.Drawing.Point MausPosition;

		internal bool FensterBewegen = false;

		private System.ComponentModel.IContainer components = null;

		protected internal PictureBox PIC_OBMENO_Logo;

		protected internal Label FRM_PDF_LBL_Kopf;

		private Panel PNL_Unten;

		private CustomButton BTN_OK;

		private CustomButton BTN_Unterschrift;

		private CustomButton BTN_Abbruch;

		private ImageList IMG_50;

		private WebBrowser webBrowser1;

		public FRM_PDF(string Dokument)
		{
			this.InitializeComponent();
			this.BTN_Unterschrift.Visible = !Maincontroller.Daten.AusCAD;
			// The signature button shows only outside AusCAD and while the stored Baugrube lacks
			// the client's signature.
			this.BTN_Unterschrift.Visible = !Maincontroller.Daten.AusCAD && !Maincontroller.Daten.gespeicherteBaugrube.UnterschriftAuftraggeber;
			this.SpracheUmsetzen();
			// new Uri throws for a relative or malformed string.
			this.webBrowser1.Url = new Uri(Dokument);
		}

		private void BTN_Abbruch_Click(object sender, EventArgs e)
		{
			this.webBrowser1.Dispose();
			base.DialogResult = DialogResult.Cancel;
		}

		private void BTN_OK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		private void BTN_Unterschrift_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_PDF));
			this.FRM_PDF_LBL_Kopf = new System.Windows.Forms.Label();
			this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
			this.PNL_Unten = new System.Windows.Forms.Panel();
			this.BTN_OK = new OBMENO_Controls.CustomButton();
			this.BTN_Unterschrift = new OBMENO_Controls.CustomButton();
			this.BTN_Abbruch = new OBMENO_Controls.CustomButton();
			this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
			this.PNL_Unten.SuspendLayout();
			base.SuspendLayout();
			this.FRM_PDF_LBL_Kopf.BackColor = System.Drawing.Color.Black;
			this.FRM_PDF_LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
			this.FRM_PDF_LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.FRM_PDF_LBL_Kopf.ForeColor = System.Drawing.Color.White;
			this.FRM_PDF_LBL_Kopf.Location = new System.Drawing.Point(0, 0);
			this.FRM_PDF_LBL_Kopf.Name = "FRM_PDF_LBL_Kopf";
			this.FRM_PDF_LBL_Kopf.Size = new System.Drawing.Size(761, 50);
			this.FRM_PDF_LBL_Kopf.TabIndex = 40;
			this.FRM_PDF_LBL_Kopf.Text = "Protokoll Vorschau";
			this.FRM_PDF_LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.FRM_PDF_LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
			this.FRM_PDF_LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
			this.FRM_PDF_LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
			this.PIC_OBMENO_Logo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
			this.PIC_OBMENO_Logo.Image = ValraTec.Properties.Resources.Close_Box_Red_1_;
			this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(699, 0);
			this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
			this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(50, 50);
			this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PIC_OBMENO_Logo.TabIndex = 41;
			this.PIC_OBMENO_Logo.TabStop = false;
			this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
			this.PNL_Unten.Controls.Add(this.BTN_OK);
			this.PNL_Unten.Controls.Add(this.BTN_Unterschrift);
			this.PNL_Unten.Controls.Add(this.BTN_Abbruch);
			this.PNL_Unten.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PNL_Unten.Location = new System.Drawing.Point(0, 434);
			this.PNL_Unten.Name = "PNL_Unten";
			this.PNL_Unten.Size = new System.Drawing.Size(761, 101);
			this.PNL_Unten.TabIndex = 42;
			this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_OK.ActiveBackgroundImage = null;
			this.BTN_OK.ActiveImageIndex = -1;
			this.BTN_OK.ActiveText = "";
			this.BTN_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_OK.BorderColor = System.Drawing.Color.Black;
			this.BTN_OK.CornerRadius = 20;
			this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_OK.DisableImage = true;
			this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BTN_OK.Location = new System.Drawing.Point(679, 16);
			this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
			this.BTN_OK.Name = "BTN_OK";
			this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight | OBMENO_Controls.Corners.LowerLeft | OBMENO_Controls.Corners.LowerRight;
			this.BTN_OK.Size = new System.Drawing.Size(70, 70);
			this.BTN_OK.TabIndex = 10;
			this.BTN_OK.Text = "OK";
			this.BTN_OK.Translate = false;
			this.BTN_OK.UseVisualStyleBackColor = false;
			this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
			this.BTN_Unterschrift.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Unterschrift.ActiveBackgroundImage = null;
			this.BTN_Unterschrift.ActiveImageIndex = -1;
			this.BTN_Unterschrift.ActiveText = "";
			this.BTN_Unterschrift.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.BTN_Unterschrift.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Unterschrift.BorderColor = System.Drawing.Color.Black;
			this.BTN_Unterschrift.CornerRadius = 20;
			this.BTN_Unterschrift.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Unterschrift.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Unterschrift.DisableImage = true;
			this.BTN_Unterschrift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Unterschrift.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BTN_Unterschrift.Location = new System.Drawing.Point(323, 16);
			this.BTN_Unterschrift.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Unterschrift.Name = "BTN_Unterschrift";
			this.BTN_Unterschrift.RoundCorners = OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight | OBMENO_Controls.Corners.LowerLeft | OBMENO_Controls.Corners.LowerRight;
			this.BTN_Unterschrift.Size = new System.Drawing.Size(120, 70);
			this.BTN_Unterschrift.TabIndex = 9;
			this.BTN_Unterschrift.Text = "Unterschrift";
			this.BTN_Unterschrift.Translate = false;
			this.BTN_Unterschrift.UseVisualStyleBackColor = false;
			this.BTN_Unterschrift.Click += new System.EventHandler(this.BTN_Unterschrift_Click);
			this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Abbruch.ActiveBackgroundImage = null;
			this.BTN_Abbruch.ActiveImageIndex = -1;
			this.BTN_Abbruch.ActiveText = "";
			this.BTN_Abbruch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
			this.BTN_Abbruch.CornerRadius = 20;
			this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Abbruch.DisableImage = true;
			this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BTN_Abbruch.ImageIndex = 0;
			this.BTN_Abbruch.ImageList = this.IMG_50;
			this.BTN_Abbruch.Location = new System.Drawing.Point(12, 16);
			this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Abbruch.Name = "BTN_Abbruch";
			this.BTN_Abbruch.RoundCorners = OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight | OBMENO_Controls.Corners.LowerLeft | OBMENO_Controls.Corners.LowerRight;
			this.BTN_Abbruch.Size = new System.Drawing.Size(70, 70);
			this.BTN_Abbruch.TabIndex = 8;
			this.BTN_Abbruch.Translate = false;
			this.BTN_Abbruch.UseVisualStyleBackColor = false;
			this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
			for (int i = 0; i < 1; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
			this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
			this.IMG_50.Images.SetKeyName(0, "rueckpfeil.png");
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(0, 50);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(761, 384);
			this.webBrowser1.TabIndex = 43;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(761, 535);
			base.ControlBox = false;
			base.Controls.Add(this.webBrowser1);
			base.Controls.Add(this.PNL_Unten);
			base.Controls.Add(this.PIC_OBMENO_Logo);
			base.Controls.Add(this.FRM_PDF_LBL_Kopf);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.Name = "FRM_PDF";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			base.TopMost = true;
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
			this.PNL_Unten.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
		{
			this.FensterBewegen = true;
			this.MausPosition = new System.Drawing.Point(e.X, e.Y);
		}

		private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.FensterBewegen)
			{
				// MousePosition is in screen coordinates, so a grab at (100,20) with the cursor at
				// (500,300) moves the form to (400,280).
				base.Location = new System.Drawing.Point(MousePosition.X - this.MausPosition.X, MousePosition.Y - this.MausPosition.Y);
			}
		}

		private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
		{
			this.FensterBewegen = false;
		}

		private void SpracheUmsetzen()
		{
			// Runs after InitializeComponent, so translations replace the designer texts.
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt(this.FRM_PDF_LBL_Kopf);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt(this.BTN_OK);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt(this.BTN_Unterschrift);
		}
	}
}
