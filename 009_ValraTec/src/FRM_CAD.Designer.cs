namespace ValraTec
{
    partial class FRM_CAD
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FRM_CAD));
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PML_Unten = new System.Windows.Forms.Panel();
            this.BTN_Fertig = new OBMENO_Controls.CustomButton();
            this.BTN_Vor = new OBMENO_Controls.CustomButton();
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.BTN_Zurueck = new OBMENO_Controls.CustomButton();
            this.BTN_Abbruch = new OBMENO_Controls.CustomButton();
            this.PNL_Mitte = new System.Windows.Forms.Panel();
            this.PNL_Rechteck = new System.Windows.Forms.Panel();
            this.TXT_Rechteck_Winkel = new NumericTextBox();
            this.TXT_Rechteck_Laenge = new NumericTextBox();
            this.LBL_Rechteck_Hinweis2 = new System.Windows.Forms.Label();
            this.BTN_Rechteck_setzen = new OBMENO_Controls.CustomButton();
            this.CHK_rechtwinklig = new System.Windows.Forms.CheckBox();
            this.LBL_Rechteck_Laenge = new System.Windows.Forms.Label();
            this.LBL_Rechteck_Winkel = new System.Windows.Forms.Label();
            this.LBL_Rechteck_Hinweis1 = new System.Windows.Forms.Label();
            this.PNL_Kreis = new System.Windows.Forms.Panel();
            this.TXT_Kreis_Radius = new NumericTextBox();
            this.BTN_Kreis_Setzen = new OBMENO_Controls.CustomButton();
            this.LBL_Kreis_Radius = new System.Windows.Forms.Label();
            this.LBL_Kreis_Hinweis = new System.Windows.Forms.Label();
            this.PNL_Manuell = new System.Windows.Forms.Panel();
            this.LBL_Formfehler_Punkte_Text = new System.Windows.Forms.Label();
            this.LBL_Formfehler_Punkte_Wert = new System.Windows.Forms.Label();
            this.LBL_Formfehler_Hinweis = new System.Windows.Forms.Label();
            this.PNL_Grip = new System.Windows.Forms.Panel();
            this.BTN_Formfehler = new OBMENO_Controls.CustomButton();
            this.LBL_Grip_Punkte_Text = new System.Windows.Forms.Label();
            this.LBL_Grip_Punkte_Zahl = new System.Windows.Forms.Label();
            this.LBL_Grip_Hinweis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.PML_Unten.SuspendLayout();
            this.PNL_Mitte.SuspendLayout();
            this.PNL_Rechteck.SuspendLayout();
            this.PNL_Kreis.SuspendLayout();
            this.PNL_Manuell.SuspendLayout();
            this.PNL_Grip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
            this.PIC_Kugel.Location = new System.Drawing.Point(262, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(33, 33);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 21;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // LBL_Kopf
            // 
            this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
            this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
            this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
            this.LBL_Kopf.Name = "LBL_Kopf";
            this.LBL_Kopf.Size = new System.Drawing.Size(307, 33);
            this.LBL_Kopf.TabIndex = 20;
            this.LBL_Kopf.Text = "CAD";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PML_Unten
            // 
            this.PML_Unten.Controls.Add(this.BTN_Fertig);
            this.PML_Unten.Controls.Add(this.BTN_Vor);
            this.PML_Unten.Controls.Add(this.BTN_Zurueck);
            this.PML_Unten.Controls.Add(this.BTN_Abbruch);
            this.PML_Unten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PML_Unten.Location = new System.Drawing.Point(0, 216);
            this.PML_Unten.Name = "PML_Unten";
            this.PML_Unten.Size = new System.Drawing.Size(307, 73);
            this.PML_Unten.TabIndex = 1;
            // 
            // BTN_Fertig
            // 
            this.BTN_Fertig.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Fertig.ActiveBackgroundImage = null;
            this.BTN_Fertig.ActiveImageIndex = -1;
            this.BTN_Fertig.ActiveText = "";
            this.BTN_Fertig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Fertig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Fertig.BorderColor = System.Drawing.Color.Black;
            this.BTN_Fertig.CornerRadius = 20;
            this.BTN_Fertig.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Fertig.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Fertig.DisableImage = true;
            this.BTN_Fertig.Enabled = false;
            this.BTN_Fertig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Fertig.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Fertig.Location = new System.Drawing.Point(245, 11);
            this.BTN_Fertig.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Fertig.Name = "BTN_Fertig";
            this.BTN_Fertig.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Fertig.Size = new System.Drawing.Size(50, 50);
            this.BTN_Fertig.TabIndex = 0;
            this.BTN_Fertig.Text = "OK";
            this.BTN_Fertig.Translate = false;
            this.BTN_Fertig.UseVisualStyleBackColor = false;
            this.BTN_Fertig.Click += new System.EventHandler(this.BTN_Fertig_Click);
            // 
            // BTN_Vor
            // 
            this.BTN_Vor.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Vor.ActiveBackgroundImage = null;
            this.BTN_Vor.ActiveImageIndex = -1;
            this.BTN_Vor.ActiveText = "";
            this.BTN_Vor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Vor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Vor.BorderColor = System.Drawing.Color.Black;
            this.BTN_Vor.CornerRadius = 20;
            this.BTN_Vor.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Vor.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Vor.DisableImage = true;
            this.BTN_Vor.Enabled = false;
            this.BTN_Vor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Vor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Vor.ImageIndex = 1;
            this.BTN_Vor.ImageList = this.IMG_50;
            this.BTN_Vor.Location = new System.Drawing.Point(172, 11);
            this.BTN_Vor.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Vor.Name = "BTN_Vor";
            this.BTN_Vor.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Vor.Size = new System.Drawing.Size(50, 50);
            this.BTN_Vor.TabIndex = 3;
            this.BTN_Vor.Translate = false;
            this.BTN_Vor.UseVisualStyleBackColor = false;
            this.BTN_Vor.Click += new System.EventHandler(this.BTN_Vor_Click);
            // 
            // IMG_50
            // 
            for (int i = 0; i < 3; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "rueckpfeil.png");
            this.IMG_50.Images.SetKeyName(1, "Vor.png");
            this.IMG_50.Images.SetKeyName(2, "Zurueck.png");
            // 
            // BTN_Zurueck
            // 
            this.BTN_Zurueck.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Zurueck.ActiveBackgroundImage = null;
            this.BTN_Zurueck.ActiveImageIndex = -1;
            this.BTN_Zurueck.ActiveText = "";
            this.BTN_Zurueck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Zurueck.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Zurueck.BorderColor = System.Drawing.Color.Black;
            this.BTN_Zurueck.CornerRadius = 20;
            this.BTN_Zurueck.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Zurueck.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Zurueck.DisableImage = true;
            this.BTN_Zurueck.Enabled = false;
            this.BTN_Zurueck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Zurueck.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Zurueck.ImageIndex = 2;
            this.BTN_Zurueck.ImageList = this.IMG_50;
            this.BTN_Zurueck.Location = new System.Drawing.Point(93, 11);
            this.BTN_Zurueck.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Zurueck.Name = "BTN_Zurueck";
            this.BTN_Zurueck.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Zurueck.Size = new System.Drawing.Size(50, 50);
            this.BTN_Zurueck.TabIndex = 2;
            this.BTN_Zurueck.Translate = false;
            this.BTN_Zurueck.UseVisualStyleBackColor = false;
            this.BTN_Zurueck.Click += new System.EventHandler(this.BTN_Zurueck_Click);
            // 
            // BTN_Abbruch
            // 
            this.BTN_Abbruch.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Abbruch.ActiveBackgroundImage = null;
            this.BTN_Abbruch.ActiveImageIndex = -1;
            this.BTN_Abbruch.ActiveText = "";
            this.BTN_Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Abbruch.BorderColor = System.Drawing.Color.Black;
            this.BTN_Abbruch.CornerRadius = 20;
            this.BTN_Abbruch.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Abbruch.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Abbruch.DisableImage = true;
            this.BTN_Abbruch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.BTN_Abbruch.ImageIndex = 0;
            this.BTN_Abbruch.ImageList = this.IMG_50;
            this.BTN_Abbruch.Location = new System.Drawing.Point(15, 11);
            this.BTN_Abbruch.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Abbruch.Name = "BTN_Abbruch";
            this.BTN_Abbruch.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Abbruch.Size = new System.Drawing.Size(50, 50);
            this.BTN_Abbruch.TabIndex = 1;
            this.BTN_Abbruch.Translate = false;
            this.BTN_Abbruch.UseVisualStyleBackColor = false;
            this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
            // 
            // PNL_Mitte
            // 
            this.PNL_Mitte.Controls.Add(this.PNL_Rechteck);
            this.PNL_Mitte.Controls.Add(this.PNL_Kreis);
            this.PNL_Mitte.Controls.Add(this.PNL_Manuell);
            this.PNL_Mitte.Controls.Add(this.PNL_Grip);
            this.PNL_Mitte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PNL_Mitte.Location = new System.Drawing.Point(0, 33);
            this.PNL_Mitte.Name = "PNL_Mitte";
            this.PNL_Mitte.Size = new System.Drawing.Size(307, 183);
            this.PNL_Mitte.TabIndex = 0;
            // 
            // PNL_Rechteck
            // 
            this.PNL_Rechteck.Controls.Add(this.TXT_Rechteck_Winkel);
            this.PNL_Rechteck.Controls.Add(this.TXT_Rechteck_Laenge);
            this.PNL_Rechteck.Controls.Add(this.LBL_Rechteck_Hinweis2);
            this.PNL_Rechteck.Controls.Add(this.BTN_Rechteck_setzen);
            this.PNL_Rechteck.Controls.Add(this.CHK_rechtwinklig);
            this.PNL_Rechteck.Controls.Add(this.LBL_Rechteck_Laenge);
            this.PNL_Rechteck.Controls.Add(this.LBL_Rechteck_Winkel);
            this.PNL_Rechteck.Controls.Add(this.LBL_Rechteck_Hinweis1);
            this.PNL_Rechteck.Location = new System.Drawing.Point(0, 0);
            this.PNL_Rechteck.Name = "PNL_Rechteck";
            this.PNL_Rechteck.Size = new System.Drawing.Size(310, 146);
            this.PNL_Rechteck.TabIndex = 0;
            this.PNL_Rechteck.Visible = false;
            // 
            // TXT_Rechteck_Winkel
            // 
            this.TXT_Rechteck_Winkel.AllowSpace = false;
            this.TXT_Rechteck_Winkel.Location = new System.Drawing.Point(74, 90);
            this.TXT_Rechteck_Winkel.Name = "TXT_Rechteck_Winkel";
            this.TXT_Rechteck_Winkel.PositiveValue = true;
            this.TXT_Rechteck_Winkel.Size = new System.Drawing.Size(61, 20);
            this.TXT_Rechteck_Winkel.TabIndex = 51;
            this.TXT_Rechteck_Winkel.Text = "90";
            this.TXT_Rechteck_Winkel.Visible = false;
            // 
            // TXT_Rechteck_Laenge
            // 
            this.TXT_Rechteck_Laenge.AllowSpace = false;
            this.TXT_Rechteck_Laenge.Location = new System.Drawing.Point(74, 60);
            this.TXT_Rechteck_Laenge.Name = "TXT_Rechteck_Laenge";
            this.TXT_Rechteck_Laenge.PositiveValue = true;
            this.TXT_Rechteck_Laenge.Size = new System.Drawing.Size(61, 20);
            this.TXT_Rechteck_Laenge.TabIndex = 50;
            this.TXT_Rechteck_Laenge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_Rechteck_Laenge_KeyDown);
            // 
            // LBL_Rechteck_Hinweis2
            // 
            this.LBL_Rechteck_Hinweis2.Location = new System.Drawing.Point(0, 121);
            this.LBL_Rechteck_Hinweis2.Name = "LBL_Rechteck_Hinweis2";
            this.LBL_Rechteck_Hinweis2.Size = new System.Drawing.Size(310, 23);
            this.LBL_Rechteck_Hinweis2.TabIndex = 49;
            this.LBL_Rechteck_Hinweis2.Text = "Zeichnen mit ESC oder rechter Maustaste beenden";
            this.LBL_Rechteck_Hinweis2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BTN_Rechteck_setzen
            // 
            this.BTN_Rechteck_setzen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Rechteck_setzen.ActiveBackgroundImage = null;
            this.BTN_Rechteck_setzen.ActiveImageIndex = -1;
            this.BTN_Rechteck_setzen.ActiveText = "";
            this.BTN_Rechteck_setzen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Rechteck_setzen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Rechteck_setzen.CornerRadius = 10;
            this.BTN_Rechteck_setzen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Rechteck_setzen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Rechteck_setzen.DisableImage = true;
            this.BTN_Rechteck_setzen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Rechteck_setzen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BTN_Rechteck_setzen.ImageIndex = 1;
            this.BTN_Rechteck_setzen.Location = new System.Drawing.Point(182, 57);
            this.BTN_Rechteck_setzen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Rechteck_setzen.Name = "BTN_Rechteck_setzen";
            this.BTN_Rechteck_setzen.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Rechteck_setzen.Size = new System.Drawing.Size(100, 23);
            this.BTN_Rechteck_setzen.TabIndex = 3;
            this.BTN_Rechteck_setzen.Text = "Übernehmen";
            this.BTN_Rechteck_setzen.Translate = false;
            this.BTN_Rechteck_setzen.UseVisualStyleBackColor = false;
            this.BTN_Rechteck_setzen.Click += new System.EventHandler(this.BTN_Rechteck_setzen_Click);
            // 
            // CHK_rechtwinklig
            // 
            this.CHK_rechtwinklig.Checked = true;
            this.CHK_rechtwinklig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHK_rechtwinklig.Location = new System.Drawing.Point(112, 8);
            this.CHK_rechtwinklig.Name = "CHK_rechtwinklig";
            this.CHK_rechtwinklig.Size = new System.Drawing.Size(82, 17);
            this.CHK_rechtwinklig.TabIndex = 1;
            this.CHK_rechtwinklig.Text = "rechtwinklig";
            this.CHK_rechtwinklig.UseVisualStyleBackColor = true;
            // 
            // LBL_Rechteck_Laenge
            // 
            this.LBL_Rechteck_Laenge.Location = new System.Drawing.Point(11, 63);
            this.LBL_Rechteck_Laenge.Name = "LBL_Rechteck_Laenge";
            this.LBL_Rechteck_Laenge.Size = new System.Drawing.Size(37, 13);
            this.LBL_Rechteck_Laenge.TabIndex = 8;
            this.LBL_Rechteck_Laenge.Text = "Länge";
            // 
            // LBL_Rechteck_Winkel
            // 
            this.LBL_Rechteck_Winkel.Location = new System.Drawing.Point(18, 90);
            this.LBL_Rechteck_Winkel.Name = "LBL_Rechteck_Winkel";
            this.LBL_Rechteck_Winkel.Size = new System.Drawing.Size(40, 13);
            this.LBL_Rechteck_Winkel.TabIndex = 7;
            this.LBL_Rechteck_Winkel.Text = "Winkel";
            this.LBL_Rechteck_Winkel.Visible = false;
            // 
            // LBL_Rechteck_Hinweis1
            // 
            this.LBL_Rechteck_Hinweis1.Location = new System.Drawing.Point(0, 34);
            this.LBL_Rechteck_Hinweis1.Name = "LBL_Rechteck_Hinweis1";
            this.LBL_Rechteck_Hinweis1.Size = new System.Drawing.Size(310, 13);
            this.LBL_Rechteck_Hinweis1.TabIndex = 5;
            this.LBL_Rechteck_Hinweis1.Text = "Linie zeichnen (1.Punkt fest, Länge kann geändert werden)";
            this.LBL_Rechteck_Hinweis1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Kreis
            // 
            this.PNL_Kreis.Controls.Add(this.TXT_Kreis_Radius);
            this.PNL_Kreis.Controls.Add(this.BTN_Kreis_Setzen);
            this.PNL_Kreis.Controls.Add(this.LBL_Kreis_Radius);
            this.PNL_Kreis.Controls.Add(this.LBL_Kreis_Hinweis);
            this.PNL_Kreis.Location = new System.Drawing.Point(0, 0);
            this.PNL_Kreis.Name = "PNL_Kreis";
            this.PNL_Kreis.Size = new System.Drawing.Size(310, 146);
            this.PNL_Kreis.TabIndex = 3;
            this.PNL_Kreis.Visible = false;
            // 
            // TXT_Kreis_Radius
            // 
            this.TXT_Kreis_Radius.AllowSpace = false;
            this.TXT_Kreis_Radius.Location = new System.Drawing.Point(74, 34);
            this.TXT_Kreis_Radius.Name = "TXT_Kreis_Radius";
            this.TXT_Kreis_Radius.PositiveValue = true;
            this.TXT_Kreis_Radius.Size = new System.Drawing.Size(61, 20);
            this.TXT_Kreis_Radius.TabIndex = 12;
            this.TXT_Kreis_Radius.TextChanged += new System.EventHandler(this.TXT_Kreis_Radius_TextChanged);
            // 
            // BTN_Kreis_Setzen
            // 
            this.BTN_Kreis_Setzen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Kreis_Setzen.ActiveBackgroundImage = null;
            this.BTN_Kreis_Setzen.ActiveImageIndex = -1;
            this.BTN_Kreis_Setzen.ActiveText = "";
            this.BTN_Kreis_Setzen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Kreis_Setzen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Kreis_Setzen.CornerRadius = 10;
            this.BTN_Kreis_Setzen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Kreis_Setzen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Kreis_Setzen.DisableImage = true;
            this.BTN_Kreis_Setzen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Kreis_Setzen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BTN_Kreis_Setzen.ImageIndex = 1;
            this.BTN_Kreis_Setzen.Location = new System.Drawing.Point(194, 31);
            this.BTN_Kreis_Setzen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Kreis_Setzen.Name = "BTN_Kreis_Setzen";
            this.BTN_Kreis_Setzen.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Kreis_Setzen.Size = new System.Drawing.Size(88, 23);
            this.BTN_Kreis_Setzen.TabIndex = 1;
            this.BTN_Kreis_Setzen.Text = "Übernehmen";
            this.BTN_Kreis_Setzen.Translate = false;
            this.BTN_Kreis_Setzen.UseVisualStyleBackColor = false;
            this.BTN_Kreis_Setzen.Click += new System.EventHandler(this.BTN_Kreis_Setzen_Click);
            // 
            // LBL_Kreis_Radius
            // 
            this.LBL_Kreis_Radius.Location = new System.Drawing.Point(15, 37);
            this.LBL_Kreis_Radius.Name = "LBL_Kreis_Radius";
            this.LBL_Kreis_Radius.Size = new System.Drawing.Size(53, 13);
            this.LBL_Kreis_Radius.TabIndex = 11;
            this.LBL_Kreis_Radius.Text = "Radius";
            // 
            // LBL_Kreis_Hinweis
            // 
            this.LBL_Kreis_Hinweis.Location = new System.Drawing.Point(0, 11);
            this.LBL_Kreis_Hinweis.Name = "LBL_Kreis_Hinweis";
            this.LBL_Kreis_Hinweis.Size = new System.Drawing.Size(310, 13);
            this.LBL_Kreis_Hinweis.TabIndex = 6;
            this.LBL_Kreis_Hinweis.Text = "Zuerst Mittelpunkt, dann Radius festlegen";
            this.LBL_Kreis_Hinweis.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Manuell
            // 
            this.PNL_Manuell.Controls.Add(this.LBL_Formfehler_Punkte_Text);
            this.PNL_Manuell.Controls.Add(this.LBL_Formfehler_Punkte_Wert);
            this.PNL_Manuell.Controls.Add(this.LBL_Formfehler_Hinweis);
            this.PNL_Manuell.Location = new System.Drawing.Point(0, 0);
            this.PNL_Manuell.Name = "PNL_Manuell";
            this.PNL_Manuell.Size = new System.Drawing.Size(310, 146);
            this.PNL_Manuell.TabIndex = 3;
            // 
            // LBL_Formfehler_Punkte_Text
            // 
            this.LBL_Formfehler_Punkte_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Formfehler_Punkte_Text.Location = new System.Drawing.Point(53, 126);
            this.LBL_Formfehler_Punkte_Text.Name = "LBL_Formfehler_Punkte_Text";
            this.LBL_Formfehler_Punkte_Text.Size = new System.Drawing.Size(68, 20);
            this.LBL_Formfehler_Punkte_Text.TabIndex = 8;
            this.LBL_Formfehler_Punkte_Text.Text = "Punkte :";
            this.LBL_Formfehler_Punkte_Text.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_Formfehler_Punkte_Wert
            // 
            this.LBL_Formfehler_Punkte_Wert.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Formfehler_Punkte_Wert.Location = new System.Drawing.Point(127, 126);
            this.LBL_Formfehler_Punkte_Wert.Name = "LBL_Formfehler_Punkte_Wert";
            this.LBL_Formfehler_Punkte_Wert.Size = new System.Drawing.Size(55, 20);
            this.LBL_Formfehler_Punkte_Wert.TabIndex = 9;
            this.LBL_Formfehler_Punkte_Wert.Text = "0";
            // 
            // LBL_Formfehler_Hinweis
            // 
            this.LBL_Formfehler_Hinweis.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Formfehler_Hinweis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Formfehler_Hinweis.Location = new System.Drawing.Point(0, 0);
            this.LBL_Formfehler_Hinweis.Name = "LBL_Formfehler_Hinweis";
            this.LBL_Formfehler_Hinweis.Size = new System.Drawing.Size(310, 115);
            this.LBL_Formfehler_Hinweis.TabIndex = 10;
            this.LBL_Formfehler_Hinweis.Text = "Wählen Sie die Eckpunkte der Baugrube einzeln in einer Richtung aus.\r\n\r\n(mit / gege" +
    "n den Uhrzeigersinn auswählen)\r\n\r\nSTRG  nicht drücken";
            this.LBL_Formfehler_Hinweis.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Grip
            // 
            this.PNL_Grip.Controls.Add(this.BTN_Formfehler);
            this.PNL_Grip.Controls.Add(this.LBL_Grip_Punkte_Text);
            this.PNL_Grip.Controls.Add(this.LBL_Grip_Punkte_Zahl);
            this.PNL_Grip.Controls.Add(this.LBL_Grip_Hinweis);
            this.PNL_Grip.Location = new System.Drawing.Point(0, 0);
            this.PNL_Grip.Name = "PNL_Grip";
            this.PNL_Grip.Size = new System.Drawing.Size(310, 146);
            this.PNL_Grip.TabIndex = 0;
            this.PNL_Grip.Visible = false;
            // 
            // BTN_Formfehler
            // 
            this.BTN_Formfehler.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Formfehler.ActiveBackgroundImage = null;
            this.BTN_Formfehler.ActiveImageIndex = -1;
            this.BTN_Formfehler.ActiveText = "";
            this.BTN_Formfehler.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Formfehler.BorderColor = System.Drawing.Color.Black;
            this.BTN_Formfehler.CornerRadius = 10;
            this.BTN_Formfehler.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Formfehler.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Formfehler.DisableImage = true;
            this.BTN_Formfehler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Formfehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BTN_Formfehler.ImageIndex = 1;
            this.BTN_Formfehler.Location = new System.Drawing.Point(136, 120);
            this.BTN_Formfehler.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Formfehler.Name = "BTN_Formfehler";
            this.BTN_Formfehler.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.TopLeft | OBMENO_Controls.Corners.TopRight) 
            | OBMENO_Controls.Corners.BottomLeft) 
            | OBMENO_Controls.Corners.BottomRight)));
            this.BTN_Formfehler.Size = new System.Drawing.Size(158, 23);
            this.BTN_Formfehler.TabIndex = 0;
            this.BTN_Formfehler.Text = "Grube fehlerhaft / Manuell";
            this.BTN_Formfehler.Translate = false;
            this.BTN_Formfehler.UseVisualStyleBackColor = false;
            this.BTN_Formfehler.Click += new System.EventHandler(this.BTN_Formfehler_Click);
            // 
            // LBL_Grip_Punkte_Text
            // 
            this.LBL_Grip_Punkte_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Grip_Punkte_Text.Location = new System.Drawing.Point(15, 126);
            this.LBL_Grip_Punkte_Text.Name = "LBL_Grip_Punkte_Text";
            this.LBL_Grip_Punkte_Text.Size = new System.Drawing.Size(68, 20);
            this.LBL_Grip_Punkte_Text.TabIndex = 6;
            this.LBL_Grip_Punkte_Text.Text = "Punkte :";
            this.LBL_Grip_Punkte_Text.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_Grip_Punkte_Zahl
            // 
            this.LBL_Grip_Punkte_Zahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Grip_Punkte_Zahl.Location = new System.Drawing.Point(89, 126);
            this.LBL_Grip_Punkte_Zahl.Name = "LBL_Grip_Punkte_Zahl";
            this.LBL_Grip_Punkte_Zahl.Size = new System.Drawing.Size(55, 20);
            this.LBL_Grip_Punkte_Zahl.TabIndex = 7;
            this.LBL_Grip_Punkte_Zahl.Text = "0";
            // 
            // LBL_Grip_Hinweis
            // 
            this.LBL_Grip_Hinweis.Dock = System.Windows.Forms.DockStyle.Top;
            this.LBL_Grip_Hinweis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LBL_Grip_Hinweis.Location = new System.Drawing.Point(0, 0);
            this.LBL_Grip_Hinweis.Name = "LBL_Grip_Hinweis";
            this.LBL_Grip_Hinweis.Size = new System.Drawing.Size(310, 115);
            this.LBL_Grip_Hinweis.TabIndex = 4;
            this.LBL_Grip_Hinweis.Text = "Auswahlmöglichkeiten :\r\n- Wählen Sie die Eckpunkte der Baugrube einzeln aus.\r\n\r\n- Zie" +
    "hen Sie einen Rahmen um alle Punkte.\r\n  STRG drücken\r\n\r\n- Wählen Sie die Linie a" +
    "us die die Grube definiert.";
            // 
            // FRM_CAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 289);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Mitte);
            this.Controls.Add(this.PML_Unten);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FRM_CAD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_CAD_FormClosing);
            this.Shown += new System.EventHandler(this.FRM_CAD_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.PML_Unten.ResumeLayout(false);
            this.PNL_Mitte.ResumeLayout(false);
            this.PNL_Rechteck.ResumeLayout(false);
            this.PNL_Rechteck.PerformLayout();
            this.PNL_Kreis.ResumeLayout(false);
            this.PNL_Kreis.PerformLayout();
            this.PNL_Manuell.ResumeLayout(false);
            this.PNL_Grip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PIC_Kugel;
        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.Panel PML_Unten;
        private System.Windows.Forms.Panel PNL_Mitte;
        private System.Windows.Forms.Panel PNL_Rechteck;
        private System.Windows.Forms.Panel PNL_Kreis;
        private System.Windows.Forms.Panel PNL_Grip;
        private System.Windows.Forms.Label LBL_Grip_Punkte_Text;
        private System.Windows.Forms.Label LBL_Grip_Punkte_Zahl;
        private System.Windows.Forms.Label LBL_Grip_Hinweis;
        private System.Windows.Forms.CheckBox CHK_rechtwinklig;
        private System.Windows.Forms.Label LBL_Rechteck_Laenge;
        private System.Windows.Forms.Label LBL_Rechteck_Winkel;
        private System.Windows.Forms.Label LBL_Rechteck_Hinweis1;
        private System.Windows.Forms.Label LBL_Kreis_Hinweis;
        private OBMENO_Controls.CustomButton BTN_Abbruch;
        private OBMENO_Controls.CustomButton BTN_Fertig;
        private OBMENO_Controls.CustomButton BTN_Vor;
        private OBMENO_Controls.CustomButton BTN_Zurueck;
        private OBMENO_Controls.CustomButton BTN_Rechteck_setzen;
        private System.Windows.Forms.ImageList IMG_50;
        private System.Windows.Forms.Label LBL_Kreis_Radius;
        private OBMENO_Controls.CustomButton BTN_Kreis_Setzen;
        private System.Windows.Forms.Panel PNL_Manuell;
        private System.Windows.Forms.Label LBL_Formfehler_Hinweis;
        private System.Windows.Forms.Label LBL_Formfehler_Punkte_Text;
        private System.Windows.Forms.Label LBL_Formfehler_Punkte_Wert;
        private OBMENO_Controls.CustomButton BTN_Formfehler;
        private System.Windows.Forms.Label LBL_Rechteck_Hinweis2;
        private NumericTextBox TXT_Kreis_Radius;
        private NumericTextBox TXT_Rechteck_Winkel;
        private NumericTextBox TXT_Rechteck_Laenge;
    }
}
