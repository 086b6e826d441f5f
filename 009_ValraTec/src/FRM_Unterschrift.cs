/*
 * Captures a handwritten signature drawn with the mouse, lets the user pick or add a staff name,
 * and on OK saves a shrunk PNG with a transparent background. Mouse moves add line segments to one
 * GraphicsPath, which is redrawn onto the bitmap that the picture box shows. The constructor, or
 * the eigeneFirma setter, picks the staff list and the file name: temp1.png when eigeneFirma is
 * true, temp0.png otherwise. Setting Firmendaten clears the drawing and refills the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using OBMENO_Controls;
using OBMENO_Firmendaten;
using OBMENOTastatur;

namespace ValraTec
{
	internal class FRM_Unterschrift : Form
	{
		internal Point MausPosition;
		private PictureBox PIC_Unterschrift;
		internal Graphics grafikUnterschrift;
		/// <summary>
		/// Point.Empty marks that no stroke is in progress, so the next left-button move starts a
		/// new figure.
		/// </summary>
		internal Point oldCoords;
		internal Bitmap bmpUnterschrift;
		internal bool FensterBewegen = false;
		internal readonly Pen pen = new Pen(Color.Navy, 7);
		/// <summary>
		/// Holds every stroke since the last clear; it is redrawn whole on each move.
		/// </summary>
		internal GraphicsPath graphicsPaths = new GraphicsPath();
		/// <summary>
		/// Scale factor for the saved image: 796x356 becomes 159x71.
		/// </summary>
		internal double Verkleinerung = 0.2;
		protected internal CustomButton BTN_OK;
		protected internal CustomButton BTN_Cancel;
		protected internal PictureBox PIC_OBMENO_Logo;
		protected internal Label FRM_Unterschrift_LBL_Kopf;
		protected internal ImageList IMG_List_50;
		protected internal CustomButton BTN_Loeschen;
		internal bool m_eigeneFirma = true;
		private Label FRM_Unterschrift_LBL_Mitarbeiter;
		private ComboBox CBO_Mitarbeiter;
		internal string m_MitarbeiterAuswahl = string.Empty;
		internal List<string> MitarbeiterListe = new List<string>();
		internal Firmendaten m_Firmendaten = new Firmendaten();
		private TextBox TXT_Mitarbeiter;
		private Button BTN_CBO_Down;
		internal string TXT_anlegen = "anlegen";
		private IContainer components = null;
		public Firmendaten Firmendaten
		{
			set
			{
				// Passes null and EventArgs.Empty to the clear handler, which needs the bitmap
				// graphics that InitBild has already created.
				BTN_Loeschen_Click(null, EventArgs.Empty);
				m_Firmendaten = value;
				MitarbeiterFuellen();
			}
		}

		public string MitarbeiterAuswahl
		{
			get
			{
				// The "anlegen" entry is not a name, so selecting it gives an empty string and
				// also resets the stored value.
				if (m_MitarbeiterAuswahl == TXT_anlegen)
				{
					m_MitarbeiterAuswahl = string.Empty;
				}
				return m_MitarbeiterAuswahl;
			}
		}

		public bool eigeneFirma
		{
			set
			{
				m_eigeneFirma = value;
				if (!m_eigeneFirma)
				{
					FRM_Unterschrift_LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Unterschrift_TXT_Auftraggeber");
				}
				MitarbeiterFuellen();
				InitBild();
			}
		}

		private Panel PNL_Unten;
		private Panel PNL_Oben;

		public FRM_Unterschrift(Firmendaten Firmendaten)
		{
			// InitializeComponent must run first, because InitBild sizes the bitmap from the
			// picture box.
			InitializeComponent();
			m_Firmendaten = Firmendaten;
			InitBild();
			MitarbeiterFuellen();
			SpracheUmsetzen();

		}

		private void InitBild()
		{
			PIC_Unterschrift.Image = null;
			bmpUnterschrift = null;
			grafikUnterschrift = null;
			// The bitmap is exactly the picture box's size at this moment, so strokes map one to
			// one onto its pixels.
			bmpUnterschrift = new Bitmap(PIC_Unterschrift.Width, PIC_Unterschrift.Height);
			grafikUnterschrift = Graphics.FromImage(bmpUnterschrift);
			PIC_Unterschrift.Image = bmpUnterschrift;
		}

		private void MitarbeiterFuellen()
		{
			// Detached so that setting the index below does not run the new-entry branch. With an
			// empty staff list nothing is selected, so picking the "anlegen" entry is a change.
			CBO_Mitarbeiter.SelectedIndexChanged -= CBO_Mitarbeiter_SelectedIndexChanged;
			MitarbeiterListe = new List<string>();

			if (m_eigeneFirma)
			{
				MitarbeiterListe = m_Firmendaten.EigeneFirma.Mitarbeiter;
			}
			else
			{
				MitarbeiterListe = m_Firmendaten.Auftraggeber.Mitarbeiter;
			}
			CBO_Mitarbeiter.Items.Clear();
			foreach (string s in MitarbeiterListe)
			{
				CBO_Mitarbeiter.Items.Add(s);
			}
			CBO_Mitarbeiter.Items.Add(TXT_anlegen);
			// Selects the first name, or nothing when the list is empty; in that case only the
			// "anlegen" entry is in the box.
			CBO_Mitarbeiter.SelectedIndex = MitarbeiterListe.Count > 0 ? 0 : -1;
			m_MitarbeiterAuswahl = CBO_Mitarbeiter.SelectedIndex >= 0 ? CBO_Mitarbeiter.SelectedItem.ToString() : string.Empty;

			CBO_Mitarbeiter.SelectedIndexChanged += CBO_Mitarbeiter_SelectedIndexChanged;
		}

		private void PIC_Unterschrift_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// First move of a drag: only the point is stored, and OK and delete become usable.
				if (oldCoords.IsEmpty)
				{
					graphicsPaths.StartFigure();
					BTN_Loeschen.Enabled = true;
					BTN_OK.Enabled = true;
				}
				else
				{
					graphicsPaths.AddLine(oldCoords, new Point(e.X, e.Y));
					// Draws the whole path again, not just the new segment.
					grafikUnterschrift.DrawPath(pen, graphicsPaths);
				}
				oldCoords = new Point(e.X, e.Y);
			}

			else
			{
				// Releasing the button ends the stroke, so the next drag does not join on with a
				// line.
				oldCoords = Point.Empty;
			}
		}

		private void PIC_Unterschrift_Paint(object sender, PaintEventArgs e)
		{
			grafikUnterschrift.DrawPath(pen, graphicsPaths);
			PIC_Unterschrift.Invalidate();
		}

		private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
		{
			FensterBewegen = true;
			// Stores the grab offset inside the header. For example, a grab at (100,20) with the
			// cursor at screen (600,320) moves the form to (500,300).
			MausPosition = new Point(e.X, e.Y);
		}

		private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
		{
			if (FensterBewegen)
			{
				Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
			}
		}

		private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
		{
			FensterBewegen = false;
		}

		private void BTN_Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void BTN_OK_Click(object sender, EventArgs e)
		{
			// White background pixels become transparent before scaling, so only the ink stays
			// visible.
			bmpUnterschrift.MakeTransparent(Color.White);
			Image resizedImage = ResizeImage(bmpUnterschrift);
			// Convert.ToInt32 maps true to 1 and false to 0, which gives temp1.png or temp0.png.
			resizedImage.Save(Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, "temp" + Convert.ToInt32(m_eigeneFirma) + ".png"), ImageFormat.Png);

			DialogResult = DialogResult.OK;
		}

		private Bitmap ResizeImage(Image image)
		{
			int newWidth = (int)Math.Round(image.Width * Verkleinerung, 0);
			int newHeight = (int)Math.Round(image.Height * Verkleinerung, 0);

			Rectangle destRect = new Rectangle(0, 0, newWidth, newHeight);
			Bitmap destImage = new Bitmap(newWidth, newHeight);

			destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(destImage))
			{
				// SourceCopy writes the source alpha directly instead of blending, which keeps the
				// transparent areas transparent.
				graphics.CompositingMode = CompositingMode.SourceCopy;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

				using (ImageAttributes wrapMode = new ImageAttributes())
				{
					// Mirrors pixels past the edges so bicubic sampling at the border does not
					// blend in outside colour.
					wrapMode.SetWrapMode(WrapMode.TileFlipXY);
					graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
				}
			}
			return destImage;
		}

		private void BTN_Loeschen_Click(object sender, EventArgs e)
		{
			grafikUnterschrift.Clear(Color.White);
			oldCoords = Point.Empty;
			// A fresh path drops every old stroke; otherwise the next redraw would paint them
			// back.
			graphicsPaths = new GraphicsPath();
			BTN_Loeschen.Enabled = false;
			BTN_OK.Enabled = false;
		}

		private void BTN_CBO_Down_Click(object sender, EventArgs e)
		{
			CBO_Mitarbeiter.DroppedDown = true;
		}

		private void CBO_Mitarbeiter_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The last item is always the "anlegen" entry. The handler is detached while the new
			// name is inserted and selected, so this branch does not run again.
			if (CBO_Mitarbeiter.SelectedIndex == CBO_Mitarbeiter.Items.Count - 1)
			{
				CBO_Mitarbeiter.SelectedIndexChanged -= CBO_Mitarbeiter_SelectedIndexChanged;
				// Opens the on-screen keyboard for the hidden text box; its text becomes the new
				// name.
				TastaturKomplett.Eingabe(TXT_Mitarbeiter, Maincontroller.Daten.Uebersetzung.aktuellesLand.Code);
				CBO_Mitarbeiter.Items.Insert(CBO_Mitarbeiter.Items.Count - 1, TXT_Mitarbeiter.Text);
				CBO_Mitarbeiter.SelectedItem = TXT_Mitarbeiter.Text;
				MitarbeiterListe.Add(TXT_Mitarbeiter.Text);
				CBO_Mitarbeiter.SelectedIndexChanged += CBO_Mitarbeiter_SelectedIndexChanged;
			}
			m_MitarbeiterAuswahl = CBO_Mitarbeiter.SelectedItem.ToString();
		}

		private void SpracheUmsetzen()
		{
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt(FRM_Unterschrift_LBL_Kopf);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt(FRM_Unterschrift_LBL_Mitarbeiter);
			// Translates the text of the "anlegen" entry, which the MitarbeiterAuswahl getter
			// compares against.
			TXT_anlegen = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Unterschrift_TXT_anlegen");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The close image at top right shares the Cancel handler. OK and delete start disabled
		/// until the first stroke.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FRM_Unterschrift));
			PIC_Unterschrift = new PictureBox();
			PIC_OBMENO_Logo = new PictureBox();
			FRM_Unterschrift_LBL_Kopf = new Label();
			IMG_List_50 = new ImageList(components);
			FRM_Unterschrift_LBL_Mitarbeiter = new Label();
			CBO_Mitarbeiter = new ComboBox();
			TXT_Mitarbeiter = new TextBox();
			BTN_CBO_Down = new Button();
			PNL_Unten = new Panel();
			BTN_Loeschen = new CustomButton();
			BTN_OK = new CustomButton();
			BTN_Cancel = new CustomButton();
			PNL_Oben = new Panel();
			((ISupportInitialize)PIC_Unterschrift).BeginInit();
			((ISupportInitialize)PIC_OBMENO_Logo).BeginInit();
			PNL_Unten.SuspendLayout();
			PNL_Oben.SuspendLayout();
			SuspendLayout();
			// 
			// PIC_Unterschrift
			// 
			PIC_Unterschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			PIC_Unterschrift.BackColor = Color.White;
			PIC_Unterschrift.BorderStyle = BorderStyle.FixedSingle;
			PIC_Unterschrift.Location = new Point(15, 90);
			PIC_Unterschrift.Name = "PIC_Unterschrift";
			PIC_Unterschrift.Size = new Size(796, 356);
			PIC_Unterschrift.TabIndex = 0;
			PIC_Unterschrift.TabStop = false;
			PIC_Unterschrift.Paint += PIC_Unterschrift_Paint;
			PIC_Unterschrift.MouseMove += PIC_Unterschrift_MouseMove;
			// 
			// PIC_OBMENO_Logo
			// 
			PIC_OBMENO_Logo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			PIC_OBMENO_Logo.BackColor = Color.Black;
			PIC_OBMENO_Logo.Image = Properties.Resources.Close_Box_Red_1_;
			PIC_OBMENO_Logo.Location = new Point(761, 0);
			PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
			PIC_OBMENO_Logo.Size = new Size(50, 50);
			PIC_OBMENO_Logo.SizeMode = PictureBoxSizeMode.Zoom;
			PIC_OBMENO_Logo.TabIndex = 39;
			PIC_OBMENO_Logo.TabStop = false;
			PIC_OBMENO_Logo.Click += BTN_Cancel_Click;
			// 
			// FRM_Unterschrift_LBL_Kopf
			// 
			FRM_Unterschrift_LBL_Kopf.BackColor = Color.Black;
			FRM_Unterschrift_LBL_Kopf.Dock = DockStyle.Top;
			FRM_Unterschrift_LBL_Kopf.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			FRM_Unterschrift_LBL_Kopf.ForeColor = Color.White;
			FRM_Unterschrift_LBL_Kopf.Location = new Point(0, 0);
			FRM_Unterschrift_LBL_Kopf.Name = "FRM_Unterschrift_LBL_Kopf";
			FRM_Unterschrift_LBL_Kopf.Size = new Size(826, 50);
			FRM_Unterschrift_LBL_Kopf.TabIndex = 38;
			FRM_Unterschrift_LBL_Kopf.Text = "Auftragnehmer";
			FRM_Unterschrift_LBL_Kopf.TextAlign = ContentAlignment.MiddleLeft;
			FRM_Unterschrift_LBL_Kopf.MouseDown += LBL_Kopf_MouseDown;
			FRM_Unterschrift_LBL_Kopf.MouseMove += LBL_Kopf_MouseMove;
			FRM_Unterschrift_LBL_Kopf.MouseUp += LBL_Kopf_MouseUp;
			// 
			// IMG_List_50
			// 
			for (int i = 0; i < 4; i++) IMG_List_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
			IMG_List_50.TransparentColor = Color.Transparent;
			IMG_List_50.Images.SetKeyName(0, "rueckpfeil.png");
			IMG_List_50.Images.SetKeyName(1, "Ok.png");
			IMG_List_50.Images.SetKeyName(2, "Trash.png");
			IMG_List_50.Images.SetKeyName(3, "Down.png");
			// 
			// FRM_Unterschrift_LBL_Mitarbeiter
			// 
			FRM_Unterschrift_LBL_Mitarbeiter.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			FRM_Unterschrift_LBL_Mitarbeiter.Location = new Point(15, 4);
			FRM_Unterschrift_LBL_Mitarbeiter.Name = "FRM_Unterschrift_LBL_Mitarbeiter";
			FRM_Unterschrift_LBL_Mitarbeiter.Size = new Size(142, 24);
			FRM_Unterschrift_LBL_Mitarbeiter.TabIndex = 43;
			FRM_Unterschrift_LBL_Mitarbeiter.Text = "Mitarbeiter";
			FRM_Unterschrift_LBL_Mitarbeiter.TextAlign = ContentAlignment.TopRight;
			// 
			// CBO_Mitarbeiter
			// 
			CBO_Mitarbeiter.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			CBO_Mitarbeiter.FormattingEnabled = true;
			CBO_Mitarbeiter.Location = new Point(163, 2);
			CBO_Mitarbeiter.Name = "CBO_Mitarbeiter";
			CBO_Mitarbeiter.Size = new Size(389, 32);
			CBO_Mitarbeiter.TabIndex = 44;
			CBO_Mitarbeiter.SelectedIndexChanged += CBO_Mitarbeiter_SelectedIndexChanged;
			// 
			// TXT_Mitarbeiter
			// 
			TXT_Mitarbeiter.Location = new Point(607, 10);
			TXT_Mitarbeiter.Name = "TXT_Mitarbeiter";
			TXT_Mitarbeiter.Size = new Size(100, 20);
			TXT_Mitarbeiter.TabIndex = 45;
			TXT_Mitarbeiter.Visible = false;
			// 
			// BTN_CBO_Down
			// 
			BTN_CBO_Down.BackgroundImage = ((Image)(resources.GetObject("BTN_CBO_Down.BackgroundImage")));
			BTN_CBO_Down.BackgroundImageLayout = ImageLayout.Zoom;
			BTN_CBO_Down.Location = new Point(536, 2);
			BTN_CBO_Down.Name = "BTN_CBO_Down";
			BTN_CBO_Down.Size = new Size(32, 32);
			BTN_CBO_Down.TabIndex = 46;
			BTN_CBO_Down.UseVisualStyleBackColor = true;
			BTN_CBO_Down.Click += BTN_CBO_Down_Click;
			// 
			// PNL_Unten
			// 
			PNL_Unten.Controls.Add(BTN_Loeschen);
			PNL_Unten.Controls.Add(BTN_OK);
			PNL_Unten.Controls.Add(BTN_Cancel);
			PNL_Unten.Dock = DockStyle.Bottom;
			PNL_Unten.Location = new Point(0, 452);
			PNL_Unten.Name = "PNL_Unten";
			PNL_Unten.Size = new Size(826, 98);
			PNL_Unten.TabIndex = 47;
			// 
			// BTN_Loeschen
			// 
			BTN_Loeschen.ActiveBackColor = Color.FromArgb(255, 204, 0);
			BTN_Loeschen.ActiveBackgroundImage = null;
			BTN_Loeschen.ActiveImageIndex = -1;
			BTN_Loeschen.ActiveText = "";
			BTN_Loeschen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			BTN_Loeschen.BorderColor = Color.Black;
			BTN_Loeschen.CornerRadius = 15;
			BTN_Loeschen.DisabledBackColor = Color.LightGray;
			BTN_Loeschen.DisabledTextColor = Color.White;
			BTN_Loeschen.DisableImage = true;
			BTN_Loeschen.Enabled = false;
			BTN_Loeschen.FlatStyle = FlatStyle.Flat;
			BTN_Loeschen.ImageIndex = 2;
			BTN_Loeschen.ImageList = IMG_List_50;
			BTN_Loeschen.Location = new Point(388, 16);
			BTN_Loeschen.MarkerColor = Color.Red;
			BTN_Loeschen.Name = "BTN_Loeschen";
			BTN_Loeschen.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
			BTN_Loeschen.Size = new Size(70, 70);
			BTN_Loeschen.TabIndex = 42;
			BTN_Loeschen.Translate = false;
			BTN_Loeschen.Click += BTN_Loeschen_Click;
			// 
			// BTN_OK
			// 
			BTN_OK.ActiveBackColor = Color.FromArgb(255, 204, 0);
			BTN_OK.ActiveBackgroundImage = null;
			BTN_OK.ActiveImageIndex = -1;
			BTN_OK.ActiveText = "";
			BTN_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			BTN_OK.BorderColor = Color.Black;
			BTN_OK.CornerRadius = 15;
			BTN_OK.DisabledBackColor = Color.LightGray;
			BTN_OK.DisabledTextColor = Color.White;
			BTN_OK.DisableImage = true;
			BTN_OK.Enabled = false;
			BTN_OK.FlatStyle = FlatStyle.Flat;
			BTN_OK.ImageIndex = 1;
			BTN_OK.ImageList = IMG_List_50;
			BTN_OK.Location = new Point(741, 16);
			BTN_OK.MarkerColor = Color.Red;
			BTN_OK.Name = "BTN_OK";
			BTN_OK.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
			BTN_OK.Size = new Size(70, 70);
			BTN_OK.TabIndex = 41;
			BTN_OK.Translate = false;
			BTN_OK.Click += BTN_OK_Click;
			// 
			// BTN_Cancel
			// 
			BTN_Cancel.ActiveBackColor = Color.FromArgb(255, 204, 0);
			BTN_Cancel.ActiveBackgroundImage = null;
			BTN_Cancel.ActiveImageIndex = -1;
			BTN_Cancel.ActiveText = "";
			BTN_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			BTN_Cancel.BorderColor = Color.Black;
			BTN_Cancel.CornerRadius = 15;
			BTN_Cancel.DisabledBackColor = Color.LightGray;
			BTN_Cancel.DisabledTextColor = Color.White;
			BTN_Cancel.DisableImage = true;
			BTN_Cancel.FlatStyle = FlatStyle.Flat;
			BTN_Cancel.ImageIndex = 0;
			BTN_Cancel.ImageList = IMG_List_50;
			BTN_Cancel.Location = new Point(15, 16);
			BTN_Cancel.MarkerColor = Color.Red;
			BTN_Cancel.Name = "BTN_Cancel";
			BTN_Cancel.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
			BTN_Cancel.Size = new Size(70, 70);
			BTN_Cancel.TabIndex = 40;
			BTN_Cancel.Translate = false;
			BTN_Cancel.Click += BTN_Cancel_Click;
			// 
			// PNL_Oben
			// 
			PNL_Oben.Controls.Add(BTN_CBO_Down);
			PNL_Oben.Controls.Add(TXT_Mitarbeiter);
			PNL_Oben.Controls.Add(CBO_Mitarbeiter);
			PNL_Oben.Controls.Add(FRM_Unterschrift_LBL_Mitarbeiter);
			PNL_Oben.Dock = DockStyle.Top;
			PNL_Oben.Location = new Point(0, 50);
			PNL_Oben.Name = "PNL_Oben";
			PNL_Oben.Size = new Size(826, 36);
			PNL_Oben.TabIndex = 48;
			// 
			// FRM_Unterschrift
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(826, 550);
			ControlBox = false;
			Controls.Add(PNL_Oben);
			Controls.Add(PNL_Unten);
			Controls.Add(PIC_OBMENO_Logo);
			Controls.Add(FRM_Unterschrift_LBL_Kopf);
			Controls.Add(PIC_Unterschrift);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Name = "FRM_Unterschrift";
			ShowIcon = false;
			ShowInTaskbar = false;
			TopMost = true;
			((ISupportInitialize)PIC_Unterschrift).EndInit();
			((ISupportInitialize)PIC_OBMENO_Logo).EndInit();
			PNL_Unten.ResumeLayout(false);
			PNL_Oben.ResumeLayout(false);
			PNL_Oben.PerformLayout();
			ResumeLayout(false);
		}
	}
}
