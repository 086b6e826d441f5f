namespace CalteLix
{
    partial class FRM_Volumen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Volumen));
            this.LBL_Kopf = new System.Windows.Forms.Label();
            this.PIC_Kugel = new System.Windows.Forms.PictureBox();
            this.LBL_TXT_Grundflaeche = new System.Windows.Forms.Label();
            this.LBL_TXT_Abtrag = new System.Windows.Forms.Label();
            this.LBL_TXT_Auftrag = new System.Windows.Forms.Label();
            this.LBL_Grundflaeche = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.LBL_Auftrag = new System.Windows.Forms.Label();
            this.LBL_Abtrag = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
            this.LST_DGMOben = new System.Windows.Forms.ListBox();
            this.LST_DGMUnten = new System.Windows.Forms.ListBox();
            this.PNL_Raster = new System.Windows.Forms.Panel();
            this.LBL_Test = new System.Windows.Forms.Label();
            this.GRP_Raster = new System.Windows.Forms.GroupBox();
            this.LBL_Einheit = new System.Windows.Forms.Label();
            this.TXT_Raster_Schriftgroesse = new System.Windows.Forms.TextBox();
            this.TXT_Raster_Schrittweite_Hochwert = new System.Windows.Forms.TextBox();
            this.LBL_Schriftgroesse = new System.Windows.Forms.Label();
            this.LBL_Schrittweite_Rechtswert = new System.Windows.Forms.Label();
            this.LBL_m1 = new System.Windows.Forms.Label();
            this.LBL_Schrittweite_Hochwert = new System.Windows.Forms.Label();
            this.LBL_m2 = new System.Windows.Forms.Label();
            this.TXT_Raster_Schrittweite_Rechtswert = new System.Windows.Forms.TextBox();
            this.GRP_Loeschen = new System.Windows.Forms.GroupBox();
            this.RDB_loeschen_nichts = new System.Windows.Forms.RadioButton();
            this.RDB_loeschen_alles = new System.Windows.Forms.RadioButton();
            this.BTN_Raster_OK = new OBMENO_Controls.CustomButton();
            this.BTN_Raster_Cancel = new OBMENO_Controls.CustomButton();
            this.BTN_Auf_Abtrag = new OBMENO_Controls.CustomButton();
            this.BTN_Raster = new OBMENO_Controls.CustomButton();
            this.PNL_Export_Button = new System.Windows.Forms.Panel();
            this.BTN_Aufmassblatt = new OBMENO_Controls.CustomButton();
            this.BTN_REB = new OBMENO_Controls.CustomButton();
            this.PNL_Umring = new System.Windows.Forms.Panel();
            this.LBL_Umring_Text = new System.Windows.Forms.Label();
            this.LBL_Umring_Ueberschrift = new System.Windows.Forms.Label();
            this.PNL_Umring_Fehler = new System.Windows.Forms.Panel();
            this.BTN_Umring_Fehler = new OBMENO_Controls.CustomButton();
            this.LBL_ERR_Umring_Text = new System.Windows.Forms.Label();
            this.LBL_ERR_Umring_Oben = new System.Windows.Forms.Label();
            this.PNL_KeineDGM = new System.Windows.Forms.Panel();
            this.LBL_ERR_DGM_Text = new System.Windows.Forms.Label();
            this.LBL_ERR_DGM_Oben = new System.Windows.Forms.Label();
            this.PNL_Hilfe = new System.Windows.Forms.Panel();
            this.BTN_HilfePDF = new OBMENO_Controls.CustomButton();
            this.BTN_HilfeOK = new OBMENO_Controls.CustomButton();
            this.LBL_HLP_Oben = new System.Windows.Forms.Label();
            this.LBL_HLP_Text = new System.Windows.Forms.Label();
            this.BTN_Umring_Loeschen = new OBMENO_Controls.CustomButton();
            this.BTN_Settings = new OBMENO_Controls.CustomButton();
            this.BTN_Ende = new OBMENO_Controls.CustomButton();
            this.BTN_DGMUnten = new OBMENO_Controls.CustomButton();
            this.BTN_DGMOben = new OBMENO_Controls.CustomButton();
            this.BTN_Umring = new OBMENO_Controls.CustomButton();
            this.LBL_DGMOben = new System.Windows.Forms.Label();
            this.LBL_DGMUnten = new System.Windows.Forms.Label();
            this.BTN_Expand = new OBMENO_Controls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
            this.PNL_Raster.SuspendLayout();
            this.GRP_Raster.SuspendLayout();
            this.GRP_Loeschen.SuspendLayout();
            this.PNL_Export_Button.SuspendLayout();
            this.PNL_Umring.SuspendLayout();
            this.PNL_Umring_Fehler.SuspendLayout();
            this.PNL_KeineDGM.SuspendLayout();
            this.PNL_Hilfe.SuspendLayout();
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
            this.LBL_Kopf.Size = new System.Drawing.Size(414, 50);
            this.LBL_Kopf.TabIndex = 16;
            this.LBL_Kopf.Text = "OBMENO - Volumenberechnung";
            this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
            this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
            this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
            // 
            // PIC_Kugel
            // 
            this.PIC_Kugel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
            this.PIC_Kugel.Image = ((System.Drawing.Image)(resources.GetObject("PIC_Kugel.Image")));
            this.PIC_Kugel.Location = new System.Drawing.Point(350, 0);
            this.PIC_Kugel.Name = "PIC_Kugel";
            this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
            this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PIC_Kugel.TabIndex = 18;
            this.PIC_Kugel.TabStop = false;
            this.PIC_Kugel.Click += new System.EventHandler(this.BTN_Ende_Click);
            // 
            // LBL_TXT_Grundflaeche
            // 
            this.LBL_TXT_Grundflaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_Grundflaeche.Location = new System.Drawing.Point(18, 515);
            this.LBL_TXT_Grundflaeche.Name = "LBL_TXT_Grundflaeche";
            this.LBL_TXT_Grundflaeche.Size = new System.Drawing.Size(118, 24);
            this.LBL_TXT_Grundflaeche.TabIndex = 29;
            this.LBL_TXT_Grundflaeche.Text = "Grundfläche:";
            this.LBL_TXT_Grundflaeche.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_TXT_Abtrag
            // 
            this.LBL_TXT_Abtrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_Abtrag.Location = new System.Drawing.Point(17, 558);
            this.LBL_TXT_Abtrag.Name = "LBL_TXT_Abtrag";
            this.LBL_TXT_Abtrag.Size = new System.Drawing.Size(119, 24);
            this.LBL_TXT_Abtrag.TabIndex = 30;
            this.LBL_TXT_Abtrag.Text = "Abtrag:";
            this.LBL_TXT_Abtrag.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_TXT_Auftrag
            // 
            this.LBL_TXT_Auftrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_TXT_Auftrag.Location = new System.Drawing.Point(17, 600);
            this.LBL_TXT_Auftrag.Name = "LBL_TXT_Auftrag";
            this.LBL_TXT_Auftrag.Size = new System.Drawing.Size(119, 24);
            this.LBL_TXT_Auftrag.TabIndex = 31;
            this.LBL_TXT_Auftrag.Text = "Auftrag:";
            this.LBL_TXT_Auftrag.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_Grundflaeche
            // 
            this.LBL_Grundflaeche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Grundflaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Grundflaeche.Location = new System.Drawing.Point(171, 515);
            this.LBL_Grundflaeche.Name = "LBL_Grundflaeche";
            this.LBL_Grundflaeche.Size = new System.Drawing.Size(150, 24);
            this.LBL_Grundflaeche.TabIndex = 32;
            this.LBL_Grundflaeche.Text = "0,00";
            this.LBL_Grundflaeche.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(327, 515);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 24);
            this.label12.TabIndex = 35;
            this.label12.Text = "m²";
            // 
            // LBL_Auftrag
            // 
            this.LBL_Auftrag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Auftrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Auftrag.Location = new System.Drawing.Point(171, 600);
            this.LBL_Auftrag.Name = "LBL_Auftrag";
            this.LBL_Auftrag.Size = new System.Drawing.Size(150, 24);
            this.LBL_Auftrag.TabIndex = 36;
            this.LBL_Auftrag.Text = "0,00";
            this.LBL_Auftrag.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_Abtrag
            // 
            this.LBL_Abtrag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Abtrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Abtrag.Location = new System.Drawing.Point(171, 558);
            this.LBL_Abtrag.Name = "LBL_Abtrag";
            this.LBL_Abtrag.Size = new System.Drawing.Size(150, 24);
            this.LBL_Abtrag.TabIndex = 37;
            this.LBL_Abtrag.Text = "0,00";
            this.LBL_Abtrag.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(327, 558);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 24);
            this.label10.TabIndex = 38;
            this.label10.Text = "m³";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(327, 600);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(31, 24);
            this.label11.TabIndex = 39;
            this.label11.Text = "m³";
            // 
            // IMG_50
            // 
            for (int i = 0; i < 5; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
            this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
            this.IMG_50.Images.SetKeyName(0, "Home.png");
            this.IMG_50.Images.SetKeyName(1, "Ok.png");
            this.IMG_50.Images.SetKeyName(2, "Grid.png");
            this.IMG_50.Images.SetKeyName(3, "rueckpfeil.png");
            this.IMG_50.Images.SetKeyName(4, "pdf.png");
            // 
            // LST_DGMOben
            // 
            this.LST_DGMOben.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LST_DGMOben.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_DGMOben.FormattingEnabled = true;
            this.LST_DGMOben.ItemHeight = 33;
            this.LST_DGMOben.Location = new System.Drawing.Point(12, 156);
            this.LST_DGMOben.Name = "LST_DGMOben";
            this.LST_DGMOben.Size = new System.Drawing.Size(385, 136);
            this.LST_DGMOben.TabIndex = 41;
            this.LST_DGMOben.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBoxZeichnen);
            this.LST_DGMOben.SelectedIndexChanged += new System.EventHandler(this.LST_DGMObenUnten_SelectedIndexChanged);
            // 
            // LST_DGMUnten
            // 
            this.LST_DGMUnten.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LST_DGMUnten.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LST_DGMUnten.FormattingEnabled = true;
            this.LST_DGMUnten.ItemHeight = 33;
            this.LST_DGMUnten.Location = new System.Drawing.Point(12, 363);
            this.LST_DGMUnten.Name = "LST_DGMUnten";
            this.LST_DGMUnten.Size = new System.Drawing.Size(385, 136);
            this.LST_DGMUnten.TabIndex = 42;
            this.LST_DGMUnten.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBoxZeichnen);
            this.LST_DGMUnten.SelectedIndexChanged += new System.EventHandler(this.LST_DGMObenUnten_SelectedIndexChanged);
            // 
            // PNL_Raster
            // 
            this.PNL_Raster.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Raster.Controls.Add(this.LBL_Test);
            this.PNL_Raster.Controls.Add(this.GRP_Raster);
            this.PNL_Raster.Controls.Add(this.GRP_Loeschen);
            this.PNL_Raster.Controls.Add(this.BTN_Raster_OK);
            this.PNL_Raster.Controls.Add(this.BTN_Raster_Cancel);
            this.PNL_Raster.Controls.Add(this.BTN_Auf_Abtrag);
            this.PNL_Raster.Controls.Add(this.BTN_Raster);
            this.PNL_Raster.Location = new System.Drawing.Point(0, 51);
            this.PNL_Raster.Name = "PNL_Raster";
            this.PNL_Raster.Size = new System.Drawing.Size(414, 678);
            this.PNL_Raster.TabIndex = 44;
            this.PNL_Raster.Visible = false;
            // 
            // LBL_Test
            // 
            this.LBL_Test.AutoSize = true;
            this.LBL_Test.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Test.Location = new System.Drawing.Point(397, 14);
            this.LBL_Test.Name = "LBL_Test";
            this.LBL_Test.Size = new System.Drawing.Size(93, 33);
            this.LBL_Test.TabIndex = 53;
            this.LBL_Test.Text = "label1";
            this.LBL_Test.Visible = false;
            // 
            // GRP_Raster
            // 
            this.GRP_Raster.Controls.Add(this.LBL_Einheit);
            this.GRP_Raster.Controls.Add(this.TXT_Raster_Schriftgroesse);
            this.GRP_Raster.Controls.Add(this.TXT_Raster_Schrittweite_Hochwert);
            this.GRP_Raster.Controls.Add(this.LBL_Schriftgroesse);
            this.GRP_Raster.Controls.Add(this.LBL_Schrittweite_Rechtswert);
            this.GRP_Raster.Controls.Add(this.LBL_m1);
            this.GRP_Raster.Controls.Add(this.LBL_Schrittweite_Hochwert);
            this.GRP_Raster.Controls.Add(this.LBL_m2);
            this.GRP_Raster.Controls.Add(this.TXT_Raster_Schrittweite_Rechtswert);
            this.GRP_Raster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Raster.Location = new System.Drawing.Point(12, 164);
            this.GRP_Raster.Name = "GRP_Raster";
            this.GRP_Raster.Size = new System.Drawing.Size(376, 228);
            this.GRP_Raster.TabIndex = 51;
            this.GRP_Raster.TabStop = false;
            this.GRP_Raster.Text = "Raster";
            // 
            // LBL_Einheit
            // 
            this.LBL_Einheit.AutoSize = true;
            this.LBL_Einheit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Einheit.Location = new System.Drawing.Point(289, 132);
            this.LBL_Einheit.Name = "LBL_Einheit";
            this.LBL_Einheit.Size = new System.Drawing.Size(22, 20);
            this.LBL_Einheit.TabIndex = 48;
            this.LBL_Einheit.Text = "m";
            // 
            // TXT_Raster_Schriftgroesse
            // 
            this.TXT_Raster_Schriftgroesse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TXT_Raster_Schriftgroesse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Raster_Schriftgroesse.Location = new System.Drawing.Point(183, 129);
            this.TXT_Raster_Schriftgroesse.Name = "TXT_Raster_Schriftgroesse";
            this.TXT_Raster_Schriftgroesse.Size = new System.Drawing.Size(100, 26);
            this.TXT_Raster_Schriftgroesse.TabIndex = 47;
            this.TXT_Raster_Schriftgroesse.Text = "0.5";
            this.TXT_Raster_Schriftgroesse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TXT_Raster_Schriftgroesse.Click += new System.EventHandler(this.TXT_alle_Textboxen_Click);
            // 
            // TXT_Raster_Schrittweite_Hochwert
            // 
            this.TXT_Raster_Schrittweite_Hochwert.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Raster_Schrittweite_Hochwert.Location = new System.Drawing.Point(183, 83);
            this.TXT_Raster_Schrittweite_Hochwert.Name = "TXT_Raster_Schrittweite_Hochwert";
            this.TXT_Raster_Schrittweite_Hochwert.Size = new System.Drawing.Size(100, 26);
            this.TXT_Raster_Schrittweite_Hochwert.TabIndex = 44;
            this.TXT_Raster_Schrittweite_Hochwert.Text = "10.0";
            this.TXT_Raster_Schrittweite_Hochwert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TXT_Raster_Schrittweite_Hochwert.Click += new System.EventHandler(this.TXT_alle_Textboxen_Click);
            // 
            // LBL_Schriftgroesse
            // 
            this.LBL_Schriftgroesse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Schriftgroesse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Schriftgroesse.Location = new System.Drawing.Point(42, 132);
            this.LBL_Schriftgroesse.Name = "LBL_Schriftgroesse";
            this.LBL_Schriftgroesse.Size = new System.Drawing.Size(134, 20);
            this.LBL_Schriftgroesse.TabIndex = 46;
            this.LBL_Schriftgroesse.Text = "Schriftgröße :";
            this.LBL_Schriftgroesse.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_Schrittweite_Rechtswert
            // 
            this.LBL_Schrittweite_Rechtswert.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Schrittweite_Rechtswert.Location = new System.Drawing.Point(34, 35);
            this.LBL_Schrittweite_Rechtswert.Name = "LBL_Schrittweite_Rechtswert";
            this.LBL_Schrittweite_Rechtswert.Size = new System.Drawing.Size(142, 20);
            this.LBL_Schrittweite_Rechtswert.TabIndex = 39;
            this.LBL_Schrittweite_Rechtswert.Text = "Schrittweite (R) :";
            this.LBL_Schrittweite_Rechtswert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_m1
            // 
            this.LBL_m1.AutoSize = true;
            this.LBL_m1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_m1.Location = new System.Drawing.Point(289, 35);
            this.LBL_m1.Name = "LBL_m1";
            this.LBL_m1.Size = new System.Drawing.Size(22, 20);
            this.LBL_m1.TabIndex = 41;
            this.LBL_m1.Text = "m";
            // 
            // LBL_Schrittweite_Hochwert
            // 
            this.LBL_Schrittweite_Hochwert.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Schrittweite_Hochwert.Location = new System.Drawing.Point(38, 86);
            this.LBL_Schrittweite_Hochwert.Name = "LBL_Schrittweite_Hochwert";
            this.LBL_Schrittweite_Hochwert.Size = new System.Drawing.Size(138, 20);
            this.LBL_Schrittweite_Hochwert.TabIndex = 40;
            this.LBL_Schrittweite_Hochwert.Text = "Schrittweite (H) :";
            this.LBL_Schrittweite_Hochwert.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LBL_m2
            // 
            this.LBL_m2.AutoSize = true;
            this.LBL_m2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_m2.Location = new System.Drawing.Point(289, 86);
            this.LBL_m2.Name = "LBL_m2";
            this.LBL_m2.Size = new System.Drawing.Size(22, 20);
            this.LBL_m2.TabIndex = 38;
            this.LBL_m2.Text = "m";
            // 
            // TXT_Raster_Schrittweite_Rechtswert
            // 
            this.TXT_Raster_Schrittweite_Rechtswert.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Raster_Schrittweite_Rechtswert.Location = new System.Drawing.Point(183, 32);
            this.TXT_Raster_Schrittweite_Rechtswert.Name = "TXT_Raster_Schrittweite_Rechtswert";
            this.TXT_Raster_Schrittweite_Rechtswert.Size = new System.Drawing.Size(100, 26);
            this.TXT_Raster_Schrittweite_Rechtswert.TabIndex = 43;
            this.TXT_Raster_Schrittweite_Rechtswert.Text = "10.0";
            this.TXT_Raster_Schrittweite_Rechtswert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TXT_Raster_Schrittweite_Rechtswert.Click += new System.EventHandler(this.TXT_alle_Textboxen_Click);
            // 
            // GRP_Loeschen
            // 
            this.GRP_Loeschen.Controls.Add(this.RDB_loeschen_nichts);
            this.GRP_Loeschen.Controls.Add(this.RDB_loeschen_alles);
            this.GRP_Loeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRP_Loeschen.Location = new System.Drawing.Point(12, 404);
            this.GRP_Loeschen.Name = "GRP_Loeschen";
            this.GRP_Loeschen.Size = new System.Drawing.Size(375, 142);
            this.GRP_Loeschen.TabIndex = 52;
            this.GRP_Loeschen.TabStop = false;
            this.GRP_Loeschen.Text = "Löschen";
            this.GRP_Loeschen.Visible = false;
            // 
            // RDB_loeschen_nichts
            // 
            this.RDB_loeschen_nichts.AutoSize = true;
            this.RDB_loeschen_nichts.Location = new System.Drawing.Point(75, 86);
            this.RDB_loeschen_nichts.Name = "RDB_loeschen_nichts";
            this.RDB_loeschen_nichts.Size = new System.Drawing.Size(128, 24);
            this.RDB_loeschen_nichts.TabIndex = 2;
            this.RDB_loeschen_nichts.Text = "nichts löschen";
            this.RDB_loeschen_nichts.UseVisualStyleBackColor = true;
            this.RDB_loeschen_nichts.CheckedChanged += new System.EventHandler(this.RDB_loeschen_alle_CheckedChanged);
            // 
            // RDB_loeschen_alles
            // 
            this.RDB_loeschen_alles.AutoSize = true;
            this.RDB_loeschen_alles.Checked = true;
            this.RDB_loeschen_alles.Location = new System.Drawing.Point(75, 48);
            this.RDB_loeschen_alles.Name = "RDB_loeschen_alles";
            this.RDB_loeschen_alles.Size = new System.Drawing.Size(118, 24);
            this.RDB_loeschen_alles.TabIndex = 1;
            this.RDB_loeschen_alles.TabStop = true;
            this.RDB_loeschen_alles.Text = "alles löschen";
            this.RDB_loeschen_alles.UseVisualStyleBackColor = true;
            this.RDB_loeschen_alles.CheckedChanged += new System.EventHandler(this.RDB_loeschen_alle_CheckedChanged);
            // 
            // BTN_Raster_OK
            // 
            this.BTN_Raster_OK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster_OK.ActiveBackgroundImage = null;
            this.BTN_Raster_OK.ActiveImageIndex = -1;
            this.BTN_Raster_OK.ActiveText = "";
            this.BTN_Raster_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_Raster_OK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Raster_OK.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster_OK.BorderColor = System.Drawing.Color.Black;
            this.BTN_Raster_OK.CornerRadius = 20;
            this.BTN_Raster_OK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Raster_OK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Raster_OK.DisableImage = true;
            this.BTN_Raster_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Raster_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Raster_OK.ImageIndex = 1;
            this.BTN_Raster_OK.ImageList = this.IMG_50;
            this.BTN_Raster_OK.Location = new System.Drawing.Point(305, 596);
            this.BTN_Raster_OK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Raster_OK.Name = "BTN_Raster_OK";
            this.BTN_Raster_OK.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Raster_OK.Size = new System.Drawing.Size(85, 70);
            this.BTN_Raster_OK.TabIndex = 49;
            this.BTN_Raster_OK.Translate = false;
            this.BTN_Raster_OK.UseVisualStyleBackColor = false;
            this.BTN_Raster_OK.Click += new System.EventHandler(this.BTN_Raster_OK_Click);
            // 
            // BTN_Raster_Cancel
            // 
            this.BTN_Raster_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster_Cancel.ActiveBackgroundImage = null;
            this.BTN_Raster_Cancel.ActiveImageIndex = -1;
            this.BTN_Raster_Cancel.ActiveText = "";
            this.BTN_Raster_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Raster_Cancel.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster_Cancel.BorderColor = System.Drawing.Color.Black;
            this.BTN_Raster_Cancel.CornerRadius = 20;
            this.BTN_Raster_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Raster_Cancel.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Raster_Cancel.DisableImage = true;
            this.BTN_Raster_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Raster_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Raster_Cancel.ImageIndex = 3;
            this.BTN_Raster_Cancel.ImageList = this.IMG_50;
            this.BTN_Raster_Cancel.Location = new System.Drawing.Point(12, 596);
            this.BTN_Raster_Cancel.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Raster_Cancel.Name = "BTN_Raster_Cancel";
            this.BTN_Raster_Cancel.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Raster_Cancel.Size = new System.Drawing.Size(85, 70);
            this.BTN_Raster_Cancel.TabIndex = 48;
            this.BTN_Raster_Cancel.Translate = false;
            this.BTN_Raster_Cancel.UseVisualStyleBackColor = false;
            this.BTN_Raster_Cancel.Click += new System.EventHandler(this.BTN_Raster_Cancel_Click);
            // 
            // BTN_Auf_Abtrag
            // 
            this.BTN_Auf_Abtrag.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Auf_Abtrag.ActiveBackgroundImage = null;
            this.BTN_Auf_Abtrag.ActiveImageIndex = -1;
            this.BTN_Auf_Abtrag.ActiveText = "";
            this.BTN_Auf_Abtrag.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Auf_Abtrag.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Auf_Abtrag.BorderColor = System.Drawing.Color.Black;
            this.BTN_Auf_Abtrag.CornerRadius = 10;
            this.BTN_Auf_Abtrag.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Auf_Abtrag.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Auf_Abtrag.DisableImage = true;
            this.BTN_Auf_Abtrag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Auf_Abtrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Auf_Abtrag.Location = new System.Drawing.Point(131, 26);
            this.BTN_Auf_Abtrag.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Auf_Abtrag.Name = "BTN_Auf_Abtrag";
            this.BTN_Auf_Abtrag.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Auf_Abtrag.Size = new System.Drawing.Size(141, 41);
            this.BTN_Auf_Abtrag.TabIndex = 25;
            this.BTN_Auf_Abtrag.Text = "Auf- / Abtrag";
            this.BTN_Auf_Abtrag.Translate = false;
            this.BTN_Auf_Abtrag.UseVisualStyleBackColor = false;
            this.BTN_Auf_Abtrag.Click += new System.EventHandler(this.BTN_Auf_Abtrag_Click);
            // 
            // BTN_Raster
            // 
            this.BTN_Raster.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster.ActiveBackgroundImage = null;
            this.BTN_Raster.ActiveImageIndex = -1;
            this.BTN_Raster.ActiveText = "";
            this.BTN_Raster.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Raster.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Raster.BorderColor = System.Drawing.Color.Black;
            this.BTN_Raster.CornerRadius = 10;
            this.BTN_Raster.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Raster.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Raster.DisableImage = true;
            this.BTN_Raster.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Raster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Raster.IsToggle = true;
            this.BTN_Raster.Location = new System.Drawing.Point(131, 92);
            this.BTN_Raster.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Raster.Name = "BTN_Raster";
            this.BTN_Raster.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Raster.Size = new System.Drawing.Size(141, 41);
            this.BTN_Raster.TabIndex = 24;
            this.BTN_Raster.Text = "Raster";
            this.BTN_Raster.Translate = false;
            this.BTN_Raster.UseVisualStyleBackColor = false;
            this.BTN_Raster.Click += new System.EventHandler(this.BTN_Raster_Click);
            // 
            // PNL_Export_Button
            // 
            this.PNL_Export_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Export_Button.Controls.Add(this.BTN_Aufmassblatt);
            this.PNL_Export_Button.Controls.Add(this.BTN_REB);
            this.PNL_Export_Button.Location = new System.Drawing.Point(215, 641);
            this.PNL_Export_Button.Name = "PNL_Export_Button";
            this.PNL_Export_Button.Size = new System.Drawing.Size(183, 76);
            this.PNL_Export_Button.TabIndex = 45;
            // 
            // BTN_Aufmassblatt
            // 
            this.BTN_Aufmassblatt.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Aufmassblatt.ActiveBackgroundImage = null;
            this.BTN_Aufmassblatt.ActiveImageIndex = -1;
            this.BTN_Aufmassblatt.ActiveText = "";
            this.BTN_Aufmassblatt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Aufmassblatt.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Aufmassblatt.BorderColor = System.Drawing.Color.Black;
            this.BTN_Aufmassblatt.CornerRadius = 20;
            this.BTN_Aufmassblatt.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Aufmassblatt.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Aufmassblatt.DisableImage = true;
            this.BTN_Aufmassblatt.Enabled = false;
            this.BTN_Aufmassblatt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Aufmassblatt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Aufmassblatt.Location = new System.Drawing.Point(98, 6);
            this.BTN_Aufmassblatt.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Aufmassblatt.Name = "BTN_Aufmassblatt";
            this.BTN_Aufmassblatt.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Aufmassblatt.Size = new System.Drawing.Size(85, 70);
            this.BTN_Aufmassblatt.TabIndex = 28;
            this.BTN_Aufmassblatt.Text = "Aufmaß";
            this.BTN_Aufmassblatt.Translate = false;
            this.BTN_Aufmassblatt.UseVisualStyleBackColor = false;
            this.BTN_Aufmassblatt.Click += new System.EventHandler(this.BTN_Aufmassblatt_Click);
            // 
            // BTN_REB
            // 
            this.BTN_REB.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_REB.ActiveBackgroundImage = null;
            this.BTN_REB.ActiveImageIndex = -1;
            this.BTN_REB.ActiveText = "";
            this.BTN_REB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_REB.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_REB.BorderColor = System.Drawing.Color.Black;
            this.BTN_REB.CornerRadius = 20;
            this.BTN_REB.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_REB.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_REB.DisableImage = true;
            this.BTN_REB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_REB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_REB.Location = new System.Drawing.Point(3, 6);
            this.BTN_REB.MarkerColor = System.Drawing.Color.Red;
            this.BTN_REB.Name = "BTN_REB";
            this.BTN_REB.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_REB.Size = new System.Drawing.Size(85, 70);
            this.BTN_REB.TabIndex = 27;
            this.BTN_REB.Text = "REB 22";
            this.BTN_REB.Translate = false;
            this.BTN_REB.UseVisualStyleBackColor = false;
            this.BTN_REB.Click += new System.EventHandler(this.BTN_REB_Click);
            // 
            // PNL_Umring
            // 
            this.PNL_Umring.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Umring.BackColor = System.Drawing.Color.Green;
            this.PNL_Umring.Controls.Add(this.LBL_Umring_Text);
            this.PNL_Umring.Controls.Add(this.LBL_Umring_Ueberschrift);
            this.PNL_Umring.Location = new System.Drawing.Point(12, 109);
            this.PNL_Umring.Name = "PNL_Umring";
            this.PNL_Umring.Size = new System.Drawing.Size(385, 526);
            this.PNL_Umring.TabIndex = 46;
            this.PNL_Umring.Visible = false;
            // 
            // LBL_Umring_Text
            // 
            this.LBL_Umring_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Umring_Text.ForeColor = System.Drawing.Color.White;
            this.LBL_Umring_Text.Location = new System.Drawing.Point(54, 109);
            this.LBL_Umring_Text.Name = "LBL_Umring_Text";
            this.LBL_Umring_Text.Size = new System.Drawing.Size(271, 162);
            this.LBL_Umring_Text.TabIndex = 1;
            this.LBL_Umring_Text.Text = "Der Umring muss innerhalb der verwendeten DGM\'s liegen";
            this.LBL_Umring_Text.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_Umring_Ueberschrift
            // 
            this.LBL_Umring_Ueberschrift.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Umring_Ueberschrift.ForeColor = System.Drawing.Color.White;
            this.LBL_Umring_Ueberschrift.Location = new System.Drawing.Point(1, 42);
            this.LBL_Umring_Ueberschrift.Name = "LBL_Umring_Ueberschrift";
            this.LBL_Umring_Ueberschrift.Size = new System.Drawing.Size(373, 23);
            this.LBL_Umring_Ueberschrift.TabIndex = 0;
            this.LBL_Umring_Ueberschrift.Text = "Hinweis";
            this.LBL_Umring_Ueberschrift.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Umring_Fehler
            // 
            this.PNL_Umring_Fehler.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Umring_Fehler.BackColor = System.Drawing.Color.Orange;
            this.PNL_Umring_Fehler.Controls.Add(this.BTN_Umring_Fehler);
            this.PNL_Umring_Fehler.Controls.Add(this.LBL_ERR_Umring_Text);
            this.PNL_Umring_Fehler.Controls.Add(this.LBL_ERR_Umring_Oben);
            this.PNL_Umring_Fehler.Location = new System.Drawing.Point(12, 109);
            this.PNL_Umring_Fehler.Name = "PNL_Umring_Fehler";
            this.PNL_Umring_Fehler.Size = new System.Drawing.Size(385, 526);
            this.PNL_Umring_Fehler.TabIndex = 47;
            this.PNL_Umring_Fehler.Visible = false;
            // 
            // BTN_Umring_Fehler
            // 
            this.BTN_Umring_Fehler.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring_Fehler.ActiveBackgroundImage = null;
            this.BTN_Umring_Fehler.ActiveImageIndex = -1;
            this.BTN_Umring_Fehler.ActiveText = "";
            this.BTN_Umring_Fehler.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Umring_Fehler.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring_Fehler.BorderColor = System.Drawing.Color.Black;
            this.BTN_Umring_Fehler.CornerRadius = 20;
            this.BTN_Umring_Fehler.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Umring_Fehler.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Umring_Fehler.DisableImage = true;
            this.BTN_Umring_Fehler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Umring_Fehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Umring_Fehler.ImageIndex = 1;
            this.BTN_Umring_Fehler.ImageList = this.IMG_50;
            this.BTN_Umring_Fehler.Location = new System.Drawing.Point(139, 373);
            this.BTN_Umring_Fehler.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Umring_Fehler.Name = "BTN_Umring_Fehler";
            this.BTN_Umring_Fehler.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Umring_Fehler.Size = new System.Drawing.Size(85, 70);
            this.BTN_Umring_Fehler.TabIndex = 41;
            this.BTN_Umring_Fehler.Translate = false;
            this.BTN_Umring_Fehler.UseVisualStyleBackColor = false;
            this.BTN_Umring_Fehler.Click += new System.EventHandler(this.BTN_Umring_Fehler_Click);
            // 
            // LBL_ERR_Umring_Text
            // 
            this.LBL_ERR_Umring_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ERR_Umring_Text.ForeColor = System.Drawing.Color.White;
            this.LBL_ERR_Umring_Text.Location = new System.Drawing.Point(54, 109);
            this.LBL_ERR_Umring_Text.Name = "LBL_ERR_Umring_Text";
            this.LBL_ERR_Umring_Text.Size = new System.Drawing.Size(271, 162);
            this.LBL_ERR_Umring_Text.TabIndex = 1;
            this.LBL_ERR_Umring_Text.Text = "Der Umring muss innerhalb der verwendeten DGM\'s liegen";
            this.LBL_ERR_Umring_Text.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_ERR_Umring_Oben
            // 
            this.LBL_ERR_Umring_Oben.BackColor = System.Drawing.Color.Orange;
            this.LBL_ERR_Umring_Oben.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ERR_Umring_Oben.ForeColor = System.Drawing.Color.White;
            this.LBL_ERR_Umring_Oben.Location = new System.Drawing.Point(1, 42);
            this.LBL_ERR_Umring_Oben.Name = "LBL_ERR_Umring_Oben";
            this.LBL_ERR_Umring_Oben.Size = new System.Drawing.Size(373, 23);
            this.LBL_ERR_Umring_Oben.TabIndex = 0;
            this.LBL_ERR_Umring_Oben.Text = "Fehler";
            this.LBL_ERR_Umring_Oben.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_KeineDGM
            // 
            this.PNL_KeineDGM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_KeineDGM.BackColor = System.Drawing.Color.Orange;
            this.PNL_KeineDGM.Controls.Add(this.LBL_ERR_DGM_Text);
            this.PNL_KeineDGM.Controls.Add(this.LBL_ERR_DGM_Oben);
            this.PNL_KeineDGM.Location = new System.Drawing.Point(0, 51);
            this.PNL_KeineDGM.Name = "PNL_KeineDGM";
            this.PNL_KeineDGM.Size = new System.Drawing.Size(414, 584);
            this.PNL_KeineDGM.TabIndex = 53;
            this.PNL_KeineDGM.Visible = false;
            // 
            // LBL_ERR_DGM_Text
            // 
            this.LBL_ERR_DGM_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ERR_DGM_Text.ForeColor = System.Drawing.Color.White;
            this.LBL_ERR_DGM_Text.Location = new System.Drawing.Point(64, 173);
            this.LBL_ERR_DGM_Text.Name = "LBL_ERR_DGM_Text";
            this.LBL_ERR_DGM_Text.Size = new System.Drawing.Size(271, 162);
            this.LBL_ERR_DGM_Text.TabIndex = 3;
            this.LBL_ERR_DGM_Text.Text = "Es muss mindestens 1 DGM vorhanden sein.\r\n\r\nVolumenberechnung nicht möglich.";
            this.LBL_ERR_DGM_Text.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_ERR_DGM_Oben
            // 
            this.LBL_ERR_DGM_Oben.BackColor = System.Drawing.Color.Orange;
            this.LBL_ERR_DGM_Oben.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_ERR_DGM_Oben.ForeColor = System.Drawing.Color.White;
            this.LBL_ERR_DGM_Oben.Location = new System.Drawing.Point(21, 58);
            this.LBL_ERR_DGM_Oben.Name = "LBL_ERR_DGM_Oben";
            this.LBL_ERR_DGM_Oben.Size = new System.Drawing.Size(373, 23);
            this.LBL_ERR_DGM_Oben.TabIndex = 2;
            this.LBL_ERR_DGM_Oben.Text = "Fehler";
            this.LBL_ERR_DGM_Oben.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PNL_Hilfe
            // 
            this.PNL_Hilfe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Hilfe.BackColor = System.Drawing.Color.Green;
            this.PNL_Hilfe.Controls.Add(this.BTN_HilfePDF);
            this.PNL_Hilfe.Controls.Add(this.BTN_HilfeOK);
            this.PNL_Hilfe.Controls.Add(this.LBL_HLP_Oben);
            this.PNL_Hilfe.Controls.Add(this.LBL_HLP_Text);
            this.PNL_Hilfe.Location = new System.Drawing.Point(0, 51);
            this.PNL_Hilfe.Name = "PNL_Hilfe";
            this.PNL_Hilfe.Size = new System.Drawing.Size(414, 678);
            this.PNL_Hilfe.TabIndex = 54;
            this.PNL_Hilfe.Visible = false;
            // 
            // BTN_HilfePDF
            // 
            this.BTN_HilfePDF.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_HilfePDF.ActiveBackgroundImage = null;
            this.BTN_HilfePDF.ActiveImageIndex = -1;
            this.BTN_HilfePDF.ActiveText = "";
            this.BTN_HilfePDF.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_HilfePDF.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_HilfePDF.BorderColor = System.Drawing.Color.Black;
            this.BTN_HilfePDF.CornerRadius = 20;
            this.BTN_HilfePDF.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_HilfePDF.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_HilfePDF.DisableImage = true;
            this.BTN_HilfePDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_HilfePDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_HilfePDF.ImageIndex = 4;
            this.BTN_HilfePDF.ImageList = this.IMG_50;
            this.BTN_HilfePDF.Location = new System.Drawing.Point(12, 602);
            this.BTN_HilfePDF.MarkerColor = System.Drawing.Color.Red;
            this.BTN_HilfePDF.Name = "BTN_HilfePDF";
            this.BTN_HilfePDF.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_HilfePDF.Size = new System.Drawing.Size(64, 64);
            this.BTN_HilfePDF.TabIndex = 42;
            this.BTN_HilfePDF.Translate = false;
            this.BTN_HilfePDF.UseVisualStyleBackColor = false;
            this.BTN_HilfePDF.Click += new System.EventHandler(this.BTN_HilfePDF_Click);
            // 
            // BTN_HilfeOK
            // 
            this.BTN_HilfeOK.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_HilfeOK.ActiveBackgroundImage = null;
            this.BTN_HilfeOK.ActiveImageIndex = -1;
            this.BTN_HilfeOK.ActiveText = "";
            this.BTN_HilfeOK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_HilfeOK.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_HilfeOK.BorderColor = System.Drawing.Color.Black;
            this.BTN_HilfeOK.CornerRadius = 20;
            this.BTN_HilfeOK.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_HilfeOK.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_HilfeOK.DisableImage = true;
            this.BTN_HilfeOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_HilfeOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_HilfeOK.ImageIndex = 1;
            this.BTN_HilfeOK.ImageList = this.IMG_50;
            this.BTN_HilfeOK.Location = new System.Drawing.Point(330, 602);
            this.BTN_HilfeOK.MarkerColor = System.Drawing.Color.Red;
            this.BTN_HilfeOK.Name = "BTN_HilfeOK";
            this.BTN_HilfeOK.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_HilfeOK.Size = new System.Drawing.Size(64, 64);
            this.BTN_HilfeOK.TabIndex = 41;
            this.BTN_HilfeOK.Translate = false;
            this.BTN_HilfeOK.UseVisualStyleBackColor = false;
            this.BTN_HilfeOK.Click += new System.EventHandler(this.BTN_HilfeOK_Click);
            // 
            // LBL_HLP_Oben
            // 
            this.LBL_HLP_Oben.BackColor = System.Drawing.Color.Green;
            this.LBL_HLP_Oben.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_HLP_Oben.ForeColor = System.Drawing.Color.White;
            this.LBL_HLP_Oben.Location = new System.Drawing.Point(17, 9);
            this.LBL_HLP_Oben.Name = "LBL_HLP_Oben";
            this.LBL_HLP_Oben.Size = new System.Drawing.Size(373, 23);
            this.LBL_HLP_Oben.TabIndex = 2;
            this.LBL_HLP_Oben.Text = "Ablauf";
            this.LBL_HLP_Oben.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LBL_HLP_Text
            // 
            this.LBL_HLP_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_HLP_Text.ForeColor = System.Drawing.Color.White;
            this.LBL_HLP_Text.Location = new System.Drawing.Point(21, 58);
            this.LBL_HLP_Text.Name = "LBL_HLP_Text";
            this.LBL_HLP_Text.Size = new System.Drawing.Size(369, 515);
            this.LBL_HLP_Text.TabIndex = 3;
            this.LBL_HLP_Text.Text = resources.GetString("LBL_HLP_Text.Text");
            this.LBL_HLP_Text.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BTN_Umring_Loeschen
            // 
            this.BTN_Umring_Loeschen.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring_Loeschen.ActiveBackgroundImage = null;
            this.BTN_Umring_Loeschen.ActiveImageIndex = -1;
            this.BTN_Umring_Loeschen.ActiveText = "";
            this.BTN_Umring_Loeschen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Umring_Loeschen.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring_Loeschen.BorderColor = System.Drawing.Color.Black;
            this.BTN_Umring_Loeschen.CornerRadius = 10;
            this.BTN_Umring_Loeschen.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Umring_Loeschen.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Umring_Loeschen.DisableImage = true;
            this.BTN_Umring_Loeschen.Enabled = false;
            this.BTN_Umring_Loeschen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Umring_Loeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Umring_Loeschen.Location = new System.Drawing.Point(208, 57);
            this.BTN_Umring_Loeschen.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Umring_Loeschen.Name = "BTN_Umring_Loeschen";
            this.BTN_Umring_Loeschen.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Umring_Loeschen.Size = new System.Drawing.Size(180, 41);
            this.BTN_Umring_Loeschen.TabIndex = 47;
            this.BTN_Umring_Loeschen.Text = "Umring löschen";
            this.BTN_Umring_Loeschen.Translate = false;
            this.BTN_Umring_Loeschen.UseVisualStyleBackColor = false;
            this.BTN_Umring_Loeschen.Click += new System.EventHandler(this.BTN_Umring_Loeschen_Click);
            // 
            // BTN_Settings
            // 
            this.BTN_Settings.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Settings.ActiveBackgroundImage = null;
            this.BTN_Settings.ActiveImageIndex = -1;
            this.BTN_Settings.ActiveText = "";
            this.BTN_Settings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Settings.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Settings.BorderColor = System.Drawing.Color.Black;
            this.BTN_Settings.CornerRadius = 20;
            this.BTN_Settings.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Settings.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Settings.DisableImage = true;
            this.BTN_Settings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Settings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Settings.ImageIndex = 2;
            this.BTN_Settings.ImageList = this.IMG_50;
            this.BTN_Settings.Location = new System.Drawing.Point(112, 647);
            this.BTN_Settings.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Settings.Name = "BTN_Settings";
            this.BTN_Settings.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Settings.Size = new System.Drawing.Size(85, 70);
            this.BTN_Settings.TabIndex = 43;
            this.BTN_Settings.Translate = false;
            this.BTN_Settings.UseVisualStyleBackColor = false;
            this.BTN_Settings.Click += new System.EventHandler(this.BTN_Settings_Click);
            // 
            // BTN_Ende
            // 
            this.BTN_Ende.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Ende.ActiveBackgroundImage = null;
            this.BTN_Ende.ActiveImageIndex = -1;
            this.BTN_Ende.ActiveText = "";
            this.BTN_Ende.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Ende.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Ende.BorderColor = System.Drawing.Color.Black;
            this.BTN_Ende.CornerRadius = 20;
            this.BTN_Ende.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Ende.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Ende.DisableImage = true;
            this.BTN_Ende.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Ende.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Ende.ImageIndex = 3;
            this.BTN_Ende.ImageList = this.IMG_50;
            this.BTN_Ende.Location = new System.Drawing.Point(12, 647);
            this.BTN_Ende.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Ende.Name = "BTN_Ende";
            this.BTN_Ende.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Ende.Size = new System.Drawing.Size(85, 70);
            this.BTN_Ende.TabIndex = 40;
            this.BTN_Ende.Translate = false;
            this.BTN_Ende.UseVisualStyleBackColor = false;
            this.BTN_Ende.Click += new System.EventHandler(this.BTN_Ende_Click);
            // 
            // BTN_DGMUnten
            // 
            this.BTN_DGMUnten.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGMUnten.ActiveBackgroundImage = null;
            this.BTN_DGMUnten.ActiveImageIndex = -1;
            this.BTN_DGMUnten.ActiveText = "";
            this.BTN_DGMUnten.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DGMUnten.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGMUnten.BorderColor = System.Drawing.Color.Black;
            this.BTN_DGMUnten.CornerRadius = 10;
            this.BTN_DGMUnten.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DGMUnten.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DGMUnten.DisableImage = true;
            this.BTN_DGMUnten.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DGMUnten.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DGMUnten.Location = new System.Drawing.Point(12, 316);
            this.BTN_DGMUnten.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DGMUnten.Name = "BTN_DGMUnten";
            this.BTN_DGMUnten.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_DGMUnten.Size = new System.Drawing.Size(375, 41);
            this.BTN_DGMUnten.TabIndex = 23;
            this.BTN_DGMUnten.Text = "unteres DGM aus Plan";
            this.BTN_DGMUnten.Translate = false;
            this.BTN_DGMUnten.UseVisualStyleBackColor = false;
            this.BTN_DGMUnten.Click += new System.EventHandler(this.BTN_DGMUnten_Click);
            // 
            // BTN_DGMOben
            // 
            this.BTN_DGMOben.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGMOben.ActiveBackgroundImage = null;
            this.BTN_DGMOben.ActiveImageIndex = -1;
            this.BTN_DGMOben.ActiveText = "";
            this.BTN_DGMOben.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_DGMOben.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_DGMOben.BorderColor = System.Drawing.Color.Black;
            this.BTN_DGMOben.CornerRadius = 10;
            this.BTN_DGMOben.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_DGMOben.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_DGMOben.DisableImage = true;
            this.BTN_DGMOben.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_DGMOben.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_DGMOben.Location = new System.Drawing.Point(12, 109);
            this.BTN_DGMOben.MarkerColor = System.Drawing.Color.Red;
            this.BTN_DGMOben.Name = "BTN_DGMOben";
            this.BTN_DGMOben.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_DGMOben.Size = new System.Drawing.Size(375, 41);
            this.BTN_DGMOben.TabIndex = 22;
            this.BTN_DGMOben.Text = "oberes DGM aus Plan";
            this.BTN_DGMOben.Translate = false;
            this.BTN_DGMOben.UseVisualStyleBackColor = false;
            this.BTN_DGMOben.Visible = false;
            this.BTN_DGMOben.Click += new System.EventHandler(this.BTN_DGMOben_Click);
            // 
            // BTN_Umring
            // 
            this.BTN_Umring.ActiveBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring.ActiveBackgroundImage = null;
            this.BTN_Umring.ActiveImageIndex = -1;
            this.BTN_Umring.ActiveText = "";
            this.BTN_Umring.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Umring.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Umring.BorderColor = System.Drawing.Color.Black;
            this.BTN_Umring.CornerRadius = 10;
            this.BTN_Umring.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Umring.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Umring.DisableImage = true;
            this.BTN_Umring.Enabled = false;
            this.BTN_Umring.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Umring.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Umring.IsToggle = true;
            this.BTN_Umring.Location = new System.Drawing.Point(12, 57);
            this.BTN_Umring.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Umring.Name = "BTN_Umring";
            this.BTN_Umring.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Umring.Size = new System.Drawing.Size(180, 41);
            this.BTN_Umring.TabIndex = 21;
            this.BTN_Umring.Text = "Umring ziehen";
            this.BTN_Umring.Translate = false;
            this.BTN_Umring.UseVisualStyleBackColor = false;
            this.BTN_Umring.Click += new System.EventHandler(this.BTN_Umring_Click);
            // 
            // LBL_DGMOben
            // 
            this.LBL_DGMOben.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DGMOben.Location = new System.Drawing.Point(12, 109);
            this.LBL_DGMOben.Name = "LBL_DGMOben";
            this.LBL_DGMOben.Size = new System.Drawing.Size(375, 41);
            this.LBL_DGMOben.TabIndex = 53;
            this.LBL_DGMOben.Text = "Geplant";
            this.LBL_DGMOben.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LBL_DGMUnten
            // 
            this.LBL_DGMUnten.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_DGMUnten.Location = new System.Drawing.Point(12, 316);
            this.LBL_DGMUnten.Name = "LBL_DGMUnten";
            this.LBL_DGMUnten.Size = new System.Drawing.Size(375, 41);
            this.LBL_DGMUnten.TabIndex = 54;
            this.LBL_DGMUnten.Text = "Bestand";
            this.LBL_DGMUnten.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BTN_Expand
            // 
            this.BTN_Expand.ActiveBackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Expand.ActiveBackgroundImage = global::CalteLix.Properties.Resources.collapse;
            this.BTN_Expand.ActiveImageIndex = -1;
            this.BTN_Expand.ActiveText = "";
            this.BTN_Expand.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BTN_Expand.BackgroundImage = global::CalteLix.Properties.Resources.Expand1;
            this.BTN_Expand.BlinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.BTN_Expand.BorderColor = System.Drawing.Color.Black;
            this.BTN_Expand.CornerRadius = 20;
            this.BTN_Expand.DisabledBackColor = System.Drawing.Color.LightGray;
            this.BTN_Expand.DisabledTextColor = System.Drawing.Color.White;
            this.BTN_Expand.DisableImage = true;
            this.BTN_Expand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_Expand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTN_Expand.IsToggle = true;
            this.BTN_Expand.Location = new System.Drawing.Point(294, 0);
            this.BTN_Expand.MarkerColor = System.Drawing.Color.Red;
            this.BTN_Expand.Name = "BTN_Expand";
            this.BTN_Expand.RoundCorners = ((OBMENO_Controls.Corners)((((OBMENO_Controls.Corners.UpperLeft | OBMENO_Controls.Corners.UpperRight) 
            | OBMENO_Controls.Corners.LowerLeft) 
            | OBMENO_Controls.Corners.LowerRight)));
            this.BTN_Expand.Size = new System.Drawing.Size(50, 50);
            this.BTN_Expand.TabIndex = 55;
            this.BTN_Expand.Translate = false;
            this.BTN_Expand.UseVisualStyleBackColor = false;
            this.BTN_Expand.Visible = false;
            this.BTN_Expand.Click += new System.EventHandler(this.BTN_Expand_Click);
            // 
            // FRM_Volumen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(414, 739);
            this.ControlBox = false;
            this.Controls.Add(this.PNL_Raster);
            this.Controls.Add(this.BTN_Expand);
            this.Controls.Add(this.LBL_DGMUnten);
            this.Controls.Add(this.LBL_DGMOben);
            this.Controls.Add(this.BTN_Umring_Loeschen);
            this.Controls.Add(this.PNL_Export_Button);
            this.Controls.Add(this.BTN_Settings);
            this.Controls.Add(this.LST_DGMUnten);
            this.Controls.Add(this.LST_DGMOben);
            this.Controls.Add(this.BTN_Ende);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.LBL_Abtrag);
            this.Controls.Add(this.LBL_Auftrag);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.LBL_Grundflaeche);
            this.Controls.Add(this.LBL_TXT_Auftrag);
            this.Controls.Add(this.LBL_TXT_Abtrag);
            this.Controls.Add(this.LBL_TXT_Grundflaeche);
            this.Controls.Add(this.PIC_Kugel);
            this.Controls.Add(this.LBL_Kopf);
            this.Controls.Add(this.BTN_Umring);
            this.Controls.Add(this.PNL_Umring);
            this.Controls.Add(this.PNL_Umring_Fehler);
            this.Controls.Add(this.PNL_Hilfe);
            this.Controls.Add(this.PNL_KeineDGM);
            this.Controls.Add(this.BTN_DGMOben);
            this.Controls.Add(this.BTN_DGMUnten);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximumSize = new System.Drawing.Size(4200, 745);
            this.MinimumSize = new System.Drawing.Size(420, 745);
            this.Name = "FRM_Volumen";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_Volumen_FormClosing);
            this.Shown += new System.EventHandler(this.FRM_Volumen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
            this.PNL_Raster.ResumeLayout(false);
            this.PNL_Raster.PerformLayout();
            this.GRP_Raster.ResumeLayout(false);
            this.GRP_Raster.PerformLayout();
            this.GRP_Loeschen.ResumeLayout(false);
            this.GRP_Loeschen.PerformLayout();
            this.PNL_Export_Button.ResumeLayout(false);
            this.PNL_Umring.ResumeLayout(false);
            this.PNL_Umring_Fehler.ResumeLayout(false);
            this.PNL_KeineDGM.ResumeLayout(false);
            this.PNL_Hilfe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LBL_Kopf;
        private System.Windows.Forms.PictureBox PIC_Kugel;
        private OBMENO_Controls.CustomButton BTN_Umring;
        private OBMENO_Controls.CustomButton BTN_DGMOben;
        private OBMENO_Controls.CustomButton BTN_DGMUnten;
        private OBMENO_Controls.CustomButton BTN_REB;
        private OBMENO_Controls.CustomButton BTN_Aufmassblatt;
        private System.Windows.Forms.Label LBL_TXT_Grundflaeche;
        private System.Windows.Forms.Label LBL_TXT_Abtrag;
        private System.Windows.Forms.Label LBL_TXT_Auftrag;
        private System.Windows.Forms.Label LBL_Grundflaeche;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label LBL_Auftrag;
        private System.Windows.Forms.Label LBL_Abtrag;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private OBMENO_Controls.CustomButton BTN_Ende;
        private System.Windows.Forms.ImageList IMG_50;
        private System.Windows.Forms.ListBox LST_DGMOben;
        private System.Windows.Forms.ListBox LST_DGMUnten;
        private OBMENO_Controls.CustomButton BTN_Settings;
        private System.Windows.Forms.Panel PNL_Raster;
        private OBMENO_Controls.CustomButton BTN_Auf_Abtrag;
        private OBMENO_Controls.CustomButton BTN_Raster;
        private System.Windows.Forms.Label LBL_m1;
        private System.Windows.Forms.Label LBL_m2;
        private System.Windows.Forms.TextBox TXT_Raster_Schrittweite_Hochwert;
        private System.Windows.Forms.TextBox TXT_Raster_Schrittweite_Rechtswert;
        private System.Windows.Forms.Label LBL_Schrittweite_Hochwert;
        private System.Windows.Forms.Label LBL_Schrittweite_Rechtswert;
        private OBMENO_Controls.CustomButton BTN_Raster_OK;
        private OBMENO_Controls.CustomButton BTN_Raster_Cancel;
        private System.Windows.Forms.TextBox TXT_Raster_Schriftgroesse;
        private System.Windows.Forms.Label LBL_Schriftgroesse;
        private System.Windows.Forms.Panel PNL_Export_Button;
        private System.Windows.Forms.GroupBox GRP_Raster;
        private System.Windows.Forms.GroupBox GRP_Loeschen;
        private System.Windows.Forms.RadioButton RDB_loeschen_nichts;
        private System.Windows.Forms.RadioButton RDB_loeschen_alles;
        private System.Windows.Forms.Panel PNL_Umring;
        private System.Windows.Forms.Label LBL_Umring_Text;
        private System.Windows.Forms.Label LBL_Umring_Ueberschrift;
        private OBMENO_Controls.CustomButton BTN_Umring_Loeschen;
        private System.Windows.Forms.Panel PNL_Umring_Fehler;
        private OBMENO_Controls.CustomButton BTN_Umring_Fehler;
        private System.Windows.Forms.Label LBL_ERR_Umring_Text;
        private System.Windows.Forms.Label LBL_ERR_Umring_Oben;
        private System.Windows.Forms.Panel PNL_KeineDGM;
        private System.Windows.Forms.Label LBL_ERR_DGM_Text;
        private System.Windows.Forms.Label LBL_ERR_DGM_Oben;
        private System.Windows.Forms.Panel PNL_Hilfe;
        private OBMENO_Controls.CustomButton BTN_HilfeOK;
        private System.Windows.Forms.Label LBL_HLP_Text;
        private System.Windows.Forms.Label LBL_HLP_Oben;
        private OBMENO_Controls.CustomButton BTN_HilfePDF;
        private System.Windows.Forms.Label LBL_Einheit;
        private System.Windows.Forms.Label LBL_DGMUnten;
        private System.Windows.Forms.Label LBL_DGMOben;
        private OBMENO_Controls.CustomButton BTN_Expand;
        private System.Windows.Forms.Label LBL_Test;

    }
}
