namespace aldenor.MAP
{
	partial class FRM_aldenorMAP_Define
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_aldenorMAP_Define));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.TP_Layout = new System.Windows.Forms.TabPage();
			this.NUD_Masstab = new System.Windows.Forms.NumericUpDown();
			this.GrpB_Grid = new System.Windows.Forms.GroupBox();
			this.NUD_GridStep = new System.Windows.Forms.NumericUpDown();
			this.NUD_GridLength = new System.Windows.Forms.NumericUpDown();
			this.CB_GridLineType = new System.Windows.Forms.ComboBox();
			this.CB_GridStil = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.GrpB_Stil = new System.Windows.Forms.GroupBox();
			this.NUD_KlColor = new System.Windows.Forms.NumericUpDown();
			this.NUD_KlSchriftHoehe = new System.Windows.Forms.NumericUpDown();
			this.NUD_KlStrichStaerke = new System.Windows.Forms.NumericUpDown();
			this.NUD_KlBreite = new System.Windows.Forms.NumericUpDown();
			this.BUT_KlColor = new System.Windows.Forms.Button();
			this.CB_KlFormat = new System.Windows.Forms.ComboBox();
			this.CB_KlSchriftStil = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.CB_KoordLeiste = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.BUT_Layout4 = new System.Windows.Forms.Button();
			this.BUT_Layout3 = new System.Windows.Forms.Button();
			this.BUT_Layout2 = new System.Windows.Forms.Button();
			this.BUT_Layout1 = new System.Windows.Forms.Button();
			this.GrpB_PapierFmt = new System.Windows.Forms.GroupBox();
			this.NUD_Hoehe = new System.Windows.Forms.NumericUpDown();
			this.NUD_Breite = new System.Windows.Forms.NumericUpDown();
			this.NUD_MaxHoehe = new System.Windows.Forms.NumericUpDown();
			this.NUD_MaxBreite = new System.Windows.Forms.NumericUpDown();
			this.BUT_Picken = new System.Windows.Forms.Button();
			this.ChkB_Anpassen = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.BUT_LoadBlattschnitt = new System.Windows.Forms.Button();
			this.ChkB_Userdefined = new System.Windows.Forms.CheckBox();
			this.ChkB_Blattschnitt = new System.Windows.Forms.CheckBox();
			this.LV_PaperFmt = new System.Windows.Forms.ListView();
			this.EDT_Layer = new System.Windows.Forms.TextBox();
			this.EDT_Layout = new System.Windows.Forms.TextBox();
			this.LBL_Layer = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ChkB_ImWKS = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TP_Legende = new System.Windows.Forms.TabPage();
			this.GrpB_AbsParam = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.CB_TextStyle = new System.Windows.Forms.ComboBox();
			this.CB_Ausrichtung = new System.Windows.Forms.ComboBox();
			this.NUD_TextHeight = new System.Windows.Forms.NumericUpDown();
			this.NUD_LineDist = new System.Windows.Forms.NumericUpDown();
			this.BUT_Color = new System.Windows.Forms.Button();
			this.CB_LineType = new System.Windows.Forms.ComboBox();
			this.NUD_Color = new System.Windows.Forms.NumericUpDown();
			this.NUD_LineWidth = new System.Windows.Forms.NumericUpDown();
			this.panel3 = new System.Windows.Forms.Panel();
			this.PNL_Abs3F2 = new System.Windows.Forms.Panel();
			this.ChkB_Abs3F2 = new System.Windows.Forms.CheckBox();
			this.label34 = new System.Windows.Forms.Label();
			this.NUD_Abs3F2_Width = new System.Windows.Forms.NumericUpDown();
			this.PNL_Abs3F1 = new System.Windows.Forms.Panel();
			this.RB_Ticks25 = new System.Windows.Forms.RadioButton();
			this.RB_Ticks10 = new System.Windows.Forms.RadioButton();
			this.ChkB_Abs3F1 = new System.Windows.Forms.CheckBox();
			this.NUD_UnitMasstab = new System.Windows.Forms.NumericUpDown();
			this.label33 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.ChkB_StrichMasstab = new System.Windows.Forms.CheckBox();
			this.NUD_Abs3F1_Width = new System.Windows.Forms.NumericUpDown();
			this.ChkB_Masstab = new System.Windows.Forms.CheckBox();
			this.PNL_Abs2F1 = new System.Windows.Forms.Panel();
			this.ChkB_OrtDate = new System.Windows.Forms.CheckBox();
			this.PNL_Abs1F2 = new System.Windows.Forms.Panel();
			this.ChkB_Abs1F2 = new System.Windows.Forms.CheckBox();
			this.label30 = new System.Windows.Forms.Label();
			this.NUD_Abs1F2_Width = new System.Windows.Forms.NumericUpDown();
			this.PNL_Abs1F1 = new System.Windows.Forms.Panel();
			this.ChkB_Abs1F1 = new System.Windows.Forms.CheckBox();
			this.label29 = new System.Windows.Forms.Label();
			this.BUT_LogoFileName = new System.Windows.Forms.Button();
			this.NUD_Abs1F1_Width = new System.Windows.Forms.NumericUpDown();
			this.ChkB_Logo = new System.Windows.Forms.CheckBox();
			this.EDT_LogoFileName = new System.Windows.Forms.TextBox();
			this.ChkB_Abs1 = new System.Windows.Forms.CheckBox();
			this.RB_Abs1 = new System.Windows.Forms.RadioButton();
			this.label28 = new System.Windows.Forms.Label();
			this.NUD_Abs1_Height = new System.Windows.Forms.NumericUpDown();
			this.ChkB_Abs2 = new System.Windows.Forms.CheckBox();
			this.label31 = new System.Windows.Forms.Label();
			this.RB_Abs2 = new System.Windows.Forms.RadioButton();
			this.NUD_Abs3_Height = new System.Windows.Forms.NumericUpDown();
			this.NUD_Abs2_Height = new System.Windows.Forms.NumericUpDown();
			this.ChkB_Abs3 = new System.Windows.Forms.CheckBox();
			this.label32 = new System.Windows.Forms.Label();
			this.RB_Abs3 = new System.Windows.Forms.RadioButton();
			this.NUD_TextFieldHeight = new System.Windows.Forms.NumericUpDown();
			this.NUD_TextFieldWidth = new System.Windows.Forms.NumericUpDown();
			this.NUD_TotalHeight = new System.Windows.Forms.NumericUpDown();
			this.NUD_TotalWidth = new System.Windows.Forms.NumericUpDown();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.EDT_Abs3F2 = new System.Windows.Forms.TextBox();
			this.EDT_Abs3F1 = new System.Windows.Forms.TextBox();
			this.EDT_Abs2F1 = new System.Windows.Forms.TextBox();
			this.EDT_Abs1F2 = new System.Windows.Forms.TextBox();
			this.EDT_Abs1F1 = new System.Windows.Forms.TextBox();
			this.ChkB_MitFalteMarken = new System.Windows.Forms.CheckBox();
			this.ChkB_MitTextFeld = new System.Windows.Forms.CheckBox();
			this.ChkB_MitTitel = new System.Windows.Forms.CheckBox();
			this.CB_TitelPos = new System.Windows.Forms.ComboBox();
			this.BUT_Save = new System.Windows.Forms.Button();
			this.BUT_Load = new System.Windows.Forms.Button();
			this.BUT_Ok = new System.Windows.Forms.Button();
			this.BUT_Help = new System.Windows.Forms.Button();
			this.BUT_Cancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.TP_Layout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Masstab)).BeginInit();
			this.GrpB_Grid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_GridStep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_GridLength)).BeginInit();
			this.GrpB_Stil.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlSchriftHoehe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlStrichStaerke)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlBreite)).BeginInit();
			this.GrpB_PapierFmt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Hoehe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Breite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_MaxHoehe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_MaxBreite)).BeginInit();
			this.TP_Legende.SuspendLayout();
			this.GrpB_AbsParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_LineDist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_LineWidth)).BeginInit();
			this.panel3.SuspendLayout();
			this.PNL_Abs3F2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3F2_Width)).BeginInit();
			this.PNL_Abs3F1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_UnitMasstab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3F1_Width)).BeginInit();
			this.PNL_Abs2F1.SuspendLayout();
			this.PNL_Abs1F2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1F2_Width)).BeginInit();
			this.PNL_Abs1F1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1F1_Width)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs2_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextFieldHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextFieldWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TotalHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TotalWidth)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.TP_Layout);
			this.tabControl1.Controls.Add(this.TP_Legende);
			this.tabControl1.Location = new System.Drawing.Point(12, 52);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(648, 651);
			this.tabControl1.TabIndex = 0;
			// 
			// TP_Layout
			// 
			this.TP_Layout.Controls.Add(this.NUD_Masstab);
			this.TP_Layout.Controls.Add(this.GrpB_Grid);
			this.TP_Layout.Controls.Add(this.GrpB_Stil);
			this.TP_Layout.Controls.Add(this.GrpB_PapierFmt);
			this.TP_Layout.Controls.Add(this.EDT_Layer);
			this.TP_Layout.Controls.Add(this.EDT_Layout);
			this.TP_Layout.Controls.Add(this.LBL_Layer);
			this.TP_Layout.Controls.Add(this.label2);
			this.TP_Layout.Controls.Add(this.ChkB_ImWKS);
			this.TP_Layout.Controls.Add(this.label1);
			this.TP_Layout.Location = new System.Drawing.Point(4, 22);
			this.TP_Layout.Name = "TP_Layout";
			this.TP_Layout.Padding = new System.Windows.Forms.Padding(3);
			this.TP_Layout.Size = new System.Drawing.Size(640, 625);
			this.TP_Layout.TabIndex = 0;
			this.TP_Layout.Text = "Layout";
			this.TP_Layout.UseVisualStyleBackColor = true;
			// 
			// NUD_Masstab
			// 
			this.NUD_Masstab.Increment = new decimal(new int[] { 500, 0, 0, 0 });
			this.NUD_Masstab.Location = new System.Drawing.Point(112, 18);
			this.NUD_Masstab.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Masstab.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.NUD_Masstab.Name = "NUD_Masstab";
			this.NUD_Masstab.Size = new System.Drawing.Size(81, 20);
			this.NUD_Masstab.TabIndex = 10;
			this.NUD_Masstab.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_Masstab.Value = new decimal(new int[] { 500, 0, 0, 0 });
			this.NUD_Masstab.ValueChanged += new System.EventHandler(this.NUD_Masstab_ValueChanged);
			// 
			// GrpB_Grid
			// 
			this.GrpB_Grid.Controls.Add(this.NUD_GridStep);
			this.GrpB_Grid.Controls.Add(this.NUD_GridLength);
			this.GrpB_Grid.Controls.Add(this.CB_GridLineType);
			this.GrpB_Grid.Controls.Add(this.CB_GridStil);
			this.GrpB_Grid.Controls.Add(this.label19);
			this.GrpB_Grid.Controls.Add(this.label18);
			this.GrpB_Grid.Controls.Add(this.label17);
			this.GrpB_Grid.Controls.Add(this.label11);
			this.GrpB_Grid.Location = new System.Drawing.Point(359, 339);
			this.GrpB_Grid.Name = "GrpB_Grid";
			this.GrpB_Grid.Size = new System.Drawing.Size(263, 157);
			this.GrpB_Grid.TabIndex = 9;
			this.GrpB_Grid.TabStop = false;
			this.GrpB_Grid.Text = "Gitternetz";
			// 
			// NUD_GridStep
			// 
			this.NUD_GridStep.DecimalPlaces = 2;
			this.NUD_GridStep.InterceptArrowKeys = false;
			this.NUD_GridStep.Location = new System.Drawing.Point(121, 114);
			this.NUD_GridStep.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_GridStep.Name = "NUD_GridStep";
			this.NUD_GridStep.Size = new System.Drawing.Size(74, 20);
			this.NUD_GridStep.TabIndex = 25;
			this.NUD_GridStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_GridStep.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// NUD_GridLength
			// 
			this.NUD_GridLength.DecimalPlaces = 2;
			this.NUD_GridLength.InterceptArrowKeys = false;
			this.NUD_GridLength.Location = new System.Drawing.Point(120, 85);
			this.NUD_GridLength.Name = "NUD_GridLength";
			this.NUD_GridLength.Size = new System.Drawing.Size(74, 20);
			this.NUD_GridLength.TabIndex = 24;
			this.NUD_GridLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_GridLength.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// CB_GridLineType
			// 
			this.CB_GridLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_GridLineType.FormattingEnabled = true;
			this.CB_GridLineType.Location = new System.Drawing.Point(120, 56);
			this.CB_GridLineType.Name = "CB_GridLineType";
			this.CB_GridLineType.Size = new System.Drawing.Size(121, 21);
			this.CB_GridLineType.TabIndex = 9;
			// 
			// CB_GridStil
			// 
			this.CB_GridStil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_GridStil.FormattingEnabled = true;
			this.CB_GridStil.Location = new System.Drawing.Point(120, 27);
			this.CB_GridStil.Name = "CB_GridStil";
			this.CB_GridStil.Size = new System.Drawing.Size(121, 21);
			this.CB_GridStil.TabIndex = 8;
			this.CB_GridStil.SelectedIndexChanged += new System.EventHandler(this.CB_GridStil_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(11, 87);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 13);
			this.label19.TabIndex = 7;
			this.label19.Text = "Kreuzlänge [mm]:";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(11, 116);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(65, 13);
			this.label18.TabIndex = 2;
			this.label18.Text = "Schrittweite:";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(11, 59);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(52, 13);
			this.label17.TabIndex = 1;
			this.label17.Text = "Linientyp:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(11, 27);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(24, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "Stil:";
			// 
			// GrpB_Stil
			// 
			this.GrpB_Stil.Controls.Add(this.NUD_KlColor);
			this.GrpB_Stil.Controls.Add(this.NUD_KlSchriftHoehe);
			this.GrpB_Stil.Controls.Add(this.NUD_KlStrichStaerke);
			this.GrpB_Stil.Controls.Add(this.NUD_KlBreite);
			this.GrpB_Stil.Controls.Add(this.BUT_KlColor);
			this.GrpB_Stil.Controls.Add(this.CB_KlFormat);
			this.GrpB_Stil.Controls.Add(this.CB_KlSchriftStil);
			this.GrpB_Stil.Controls.Add(this.label16);
			this.GrpB_Stil.Controls.Add(this.CB_KoordLeiste);
			this.GrpB_Stil.Controls.Add(this.label15);
			this.GrpB_Stil.Controls.Add(this.label14);
			this.GrpB_Stil.Controls.Add(this.label13);
			this.GrpB_Stil.Controls.Add(this.label12);
			this.GrpB_Stil.Controls.Add(this.label10);
			this.GrpB_Stil.Controls.Add(this.BUT_Layout4);
			this.GrpB_Stil.Controls.Add(this.BUT_Layout3);
			this.GrpB_Stil.Controls.Add(this.BUT_Layout2);
			this.GrpB_Stil.Controls.Add(this.BUT_Layout1);
			this.GrpB_Stil.Location = new System.Drawing.Point(16, 339);
			this.GrpB_Stil.Name = "GrpB_Stil";
			this.GrpB_Stil.Size = new System.Drawing.Size(326, 280);
			this.GrpB_Stil.TabIndex = 8;
			this.GrpB_Stil.TabStop = false;
			this.GrpB_Stil.Text = "Stil";
			// 
			// NUD_KlColor
			// 
			this.NUD_KlColor.InterceptArrowKeys = false;
			this.NUD_KlColor.Location = new System.Drawing.Point(114, 168);
			this.NUD_KlColor.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
			this.NUD_KlColor.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.NUD_KlColor.Name = "NUD_KlColor";
			this.NUD_KlColor.Size = new System.Drawing.Size(74, 20);
			this.NUD_KlColor.TabIndex = 25;
			this.NUD_KlColor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_KlColor.Value = new decimal(new int[] { 7, 0, 0, 0 });
			this.NUD_KlColor.ValueChanged += new System.EventHandler(this.NUD_KlColor_ValueChanged);
			// 
			// NUD_KlSchriftHoehe
			// 
			this.NUD_KlSchriftHoehe.DecimalPlaces = 2;
			this.NUD_KlSchriftHoehe.InterceptArrowKeys = false;
			this.NUD_KlSchriftHoehe.Location = new System.Drawing.Point(114, 221);
			this.NUD_KlSchriftHoehe.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.NUD_KlSchriftHoehe.Name = "NUD_KlSchriftHoehe";
			this.NUD_KlSchriftHoehe.Size = new System.Drawing.Size(74, 20);
			this.NUD_KlSchriftHoehe.TabIndex = 24;
			this.NUD_KlSchriftHoehe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_KlSchriftHoehe.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// NUD_KlStrichStaerke
			// 
			this.NUD_KlStrichStaerke.DecimalPlaces = 2;
			this.NUD_KlStrichStaerke.InterceptArrowKeys = false;
			this.NUD_KlStrichStaerke.Location = new System.Drawing.Point(114, 142);
			this.NUD_KlStrichStaerke.Name = "NUD_KlStrichStaerke";
			this.NUD_KlStrichStaerke.Size = new System.Drawing.Size(74, 20);
			this.NUD_KlStrichStaerke.TabIndex = 23;
			this.NUD_KlStrichStaerke.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_KlStrichStaerke.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// NUD_KlBreite
			// 
			this.NUD_KlBreite.DecimalPlaces = 2;
			this.NUD_KlBreite.InterceptArrowKeys = false;
			this.NUD_KlBreite.Location = new System.Drawing.Point(114, 116);
			this.NUD_KlBreite.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_KlBreite.Name = "NUD_KlBreite";
			this.NUD_KlBreite.Size = new System.Drawing.Size(74, 20);
			this.NUD_KlBreite.TabIndex = 22;
			this.NUD_KlBreite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_KlBreite.Value = new decimal(new int[] { 20, 0, 0, 0 });
			// 
			// BUT_KlColor
			// 
			this.BUT_KlColor.Location = new System.Drawing.Point(194, 165);
			this.BUT_KlColor.Name = "BUT_KlColor";
			this.BUT_KlColor.Size = new System.Drawing.Size(49, 23);
			this.BUT_KlColor.TabIndex = 21;
			this.BUT_KlColor.Text = "Farbe";
			this.BUT_KlColor.UseVisualStyleBackColor = true;
			this.BUT_KlColor.Click += new System.EventHandler(this.BUT_KlColor_Click);
			// 
			// CB_KlFormat
			// 
			this.CB_KlFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_KlFormat.FormattingEnabled = true;
			this.CB_KlFormat.Location = new System.Drawing.Point(114, 247);
			this.CB_KlFormat.Name = "CB_KlFormat";
			this.CB_KlFormat.Size = new System.Drawing.Size(203, 21);
			this.CB_KlFormat.TabIndex = 16;
			// 
			// CB_KlSchriftStil
			// 
			this.CB_KlSchriftStil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_KlSchriftStil.FormattingEnabled = true;
			this.CB_KlSchriftStil.Location = new System.Drawing.Point(114, 194);
			this.CB_KlSchriftStil.Name = "CB_KlSchriftStil";
			this.CB_KlSchriftStil.Size = new System.Drawing.Size(203, 21);
			this.CB_KlSchriftStil.TabIndex = 14;
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 118);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(62, 13);
			this.label16.TabIndex = 11;
			this.label16.Text = "Breite [mm]:";
			// 
			// CB_KoordLeiste
			// 
			this.CB_KoordLeiste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_KoordLeiste.FormattingEnabled = true;
			this.CB_KoordLeiste.Location = new System.Drawing.Point(114, 89);
			this.CB_KoordLeiste.Name = "CB_KoordLeiste";
			this.CB_KoordLeiste.Size = new System.Drawing.Size(203, 21);
			this.CB_KoordLeiste.TabIndex = 10;
			this.CB_KoordLeiste.SelectedIndexChanged += new System.EventHandler(this.CB_KoordLeiste_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 250);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 13);
			this.label15.TabIndex = 9;
			this.label15.Text = "Zahlenformat:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 223);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(92, 13);
			this.label14.TabIndex = 8;
			this.label14.Text = "Schriftgröße [mm]:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 197);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(52, 13);
			this.label13.TabIndex = 7;
			this.label13.Text = "Schriftstil:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 144);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(91, 13);
			this.label12.TabIndex = 6;
			this.label12.Text = "Strichstärke [mm]:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 92);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(91, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "Koordinatenleiste:";
			// 
			// BUT_Layout4
			// 
			this.BUT_Layout4.Image = global::aldenor.MAP.Properties.Resources.Layout_4;
			this.BUT_Layout4.Location = new System.Drawing.Point(254, 18);
			this.BUT_Layout4.Name = "BUT_Layout4";
			this.BUT_Layout4.Size = new System.Drawing.Size(63, 59);
			this.BUT_Layout4.TabIndex = 3;
			this.BUT_Layout4.UseVisualStyleBackColor = true;
			this.BUT_Layout4.Click += new System.EventHandler(this.BUT_Layout4_Click);
			// 
			// BUT_Layout3
			// 
			this.BUT_Layout3.Image = global::aldenor.MAP.Properties.Resources.Layout_3;
			this.BUT_Layout3.Location = new System.Drawing.Point(173, 19);
			this.BUT_Layout3.Name = "BUT_Layout3";
			this.BUT_Layout3.Size = new System.Drawing.Size(63, 59);
			this.BUT_Layout3.TabIndex = 2;
			this.BUT_Layout3.UseVisualStyleBackColor = true;
			this.BUT_Layout3.Click += new System.EventHandler(this.BUT_Layout3_Click);
			// 
			// BUT_Layout2
			// 
			this.BUT_Layout2.Image = global::aldenor.MAP.Properties.Resources.Layout_2;
			this.BUT_Layout2.Location = new System.Drawing.Point(92, 18);
			this.BUT_Layout2.Name = "BUT_Layout2";
			this.BUT_Layout2.Size = new System.Drawing.Size(63, 59);
			this.BUT_Layout2.TabIndex = 1;
			this.BUT_Layout2.UseVisualStyleBackColor = true;
			this.BUT_Layout2.Click += new System.EventHandler(this.BUT_Layout2_Click);
			// 
			// BUT_Layout1
			// 
			this.BUT_Layout1.Image = global::aldenor.MAP.Properties.Resources.Layout_1;
			this.BUT_Layout1.Location = new System.Drawing.Point(11, 19);
			this.BUT_Layout1.Name = "BUT_Layout1";
			this.BUT_Layout1.Size = new System.Drawing.Size(63, 59);
			this.BUT_Layout1.TabIndex = 0;
			this.BUT_Layout1.UseVisualStyleBackColor = true;
			this.BUT_Layout1.Click += new System.EventHandler(this.BUT_Layout1_Click);
			// 
			// GrpB_PapierFmt
			// 
			this.GrpB_PapierFmt.Controls.Add(this.NUD_Hoehe);
			this.GrpB_PapierFmt.Controls.Add(this.NUD_Breite);
			this.GrpB_PapierFmt.Controls.Add(this.NUD_MaxHoehe);
			this.GrpB_PapierFmt.Controls.Add(this.NUD_MaxBreite);
			this.GrpB_PapierFmt.Controls.Add(this.BUT_Picken);
			this.GrpB_PapierFmt.Controls.Add(this.ChkB_Anpassen);
			this.GrpB_PapierFmt.Controls.Add(this.label8);
			this.GrpB_PapierFmt.Controls.Add(this.label9);
			this.GrpB_PapierFmt.Controls.Add(this.label7);
			this.GrpB_PapierFmt.Controls.Add(this.label6);
			this.GrpB_PapierFmt.Controls.Add(this.label5);
			this.GrpB_PapierFmt.Controls.Add(this.label4);
			this.GrpB_PapierFmt.Controls.Add(this.BUT_LoadBlattschnitt);
			this.GrpB_PapierFmt.Controls.Add(this.ChkB_Userdefined);
			this.GrpB_PapierFmt.Controls.Add(this.ChkB_Blattschnitt);
			this.GrpB_PapierFmt.Controls.Add(this.LV_PaperFmt);
			this.GrpB_PapierFmt.Location = new System.Drawing.Point(16, 81);
			this.GrpB_PapierFmt.Name = "GrpB_PapierFmt";
			this.GrpB_PapierFmt.Size = new System.Drawing.Size(606, 239);
			this.GrpB_PapierFmt.TabIndex = 7;
			this.GrpB_PapierFmt.TabStop = false;
			this.GrpB_PapierFmt.Text = "Papierformat";
			// 
			// NUD_Hoehe
			// 
			this.NUD_Hoehe.DecimalPlaces = 2;
			this.NUD_Hoehe.InterceptArrowKeys = false;
			this.NUD_Hoehe.Location = new System.Drawing.Point(440, 202);
			this.NUD_Hoehe.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_Hoehe.Name = "NUD_Hoehe";
			this.NUD_Hoehe.Size = new System.Drawing.Size(74, 20);
			this.NUD_Hoehe.TabIndex = 19;
			this.NUD_Hoehe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_Hoehe.Value = new decimal(new int[] { 280, 0, 0, 0 });
			// 
			// NUD_Breite
			// 
			this.NUD_Breite.DecimalPlaces = 2;
			this.NUD_Breite.InterceptArrowKeys = false;
			this.NUD_Breite.Location = new System.Drawing.Point(440, 176);
			this.NUD_Breite.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_Breite.Name = "NUD_Breite";
			this.NUD_Breite.Size = new System.Drawing.Size(74, 20);
			this.NUD_Breite.TabIndex = 18;
			this.NUD_Breite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_Breite.Value = new decimal(new int[] { 200, 0, 0, 0 });
			// 
			// NUD_MaxHoehe
			// 
			this.NUD_MaxHoehe.DecimalPlaces = 2;
			this.NUD_MaxHoehe.InterceptArrowKeys = false;
			this.NUD_MaxHoehe.Location = new System.Drawing.Point(440, 125);
			this.NUD_MaxHoehe.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_MaxHoehe.Name = "NUD_MaxHoehe";
			this.NUD_MaxHoehe.Size = new System.Drawing.Size(74, 20);
			this.NUD_MaxHoehe.TabIndex = 17;
			this.NUD_MaxHoehe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_MaxHoehe.Value = new decimal(new int[] { 290, 0, 0, 0 });
			// 
			// NUD_MaxBreite
			// 
			this.NUD_MaxBreite.DecimalPlaces = 2;
			this.NUD_MaxBreite.InterceptArrowKeys = false;
			this.NUD_MaxBreite.Location = new System.Drawing.Point(440, 99);
			this.NUD_MaxBreite.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.NUD_MaxBreite.Name = "NUD_MaxBreite";
			this.NUD_MaxBreite.Size = new System.Drawing.Size(74, 20);
			this.NUD_MaxBreite.TabIndex = 16;
			this.NUD_MaxBreite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.NUD_MaxBreite.Value = new decimal(new int[] { 210, 0, 0, 0 });
			// 
			// BUT_Picken
			// 
			this.BUT_Picken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Picken.Location = new System.Drawing.Point(520, 173);
			this.BUT_Picken.Name = "BUT_Picken";
			this.BUT_Picken.Size = new System.Drawing.Size(68, 23);
			this.BUT_Picken.TabIndex = 15;
			this.BUT_Picken.Text = "picken <<";
			this.BUT_Picken.UseVisualStyleBackColor = true;
			this.BUT_Picken.Click += new System.EventHandler(this.BUT_Picken_Click);
			// 
			// ChkB_Anpassen
			// 
			this.ChkB_Anpassen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChkB_Anpassen.AutoSize = true;
			this.ChkB_Anpassen.Location = new System.Drawing.Point(440, 151);
			this.ChkB_Anpassen.Name = "ChkB_Anpassen";
			this.ChkB_Anpassen.Size = new System.Drawing.Size(147, 17);
			this.ChkB_Anpassen.TabIndex = 14;
			this.ChkB_Anpassen.Text = "an Papiergröße anpassen";
			this.ChkB_Anpassen.UseVisualStyleBackColor = true;
			this.ChkB_Anpassen.CheckedChanged += new System.EventHandler(this.ChkB_Anpassen_CheckedChanged);
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(354, 204);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(61, 13);
			this.label8.TabIndex = 9;
			this.label8.Text = "Höhe [mm]:";
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(354, 178);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(62, 13);
			this.label9.TabIndex = 8;
			this.label9.Text = "Breite [mm]:";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(354, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Ausschnitt:";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(354, 127);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(61, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "Höhe [mm]:";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(354, 101);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Breite [mm]:";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(354, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Aussenmaß:";
			// 
			// BUT_LoadBlattschnitt
			// 
			this.BUT_LoadBlattschnitt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_LoadBlattschnitt.Location = new System.Drawing.Point(480, 15);
			this.BUT_LoadBlattschnitt.Name = "BUT_LoadBlattschnitt";
			this.BUT_LoadBlattschnitt.Size = new System.Drawing.Size(108, 23);
			this.BUT_LoadBlattschnitt.TabIndex = 3;
			this.BUT_LoadBlattschnitt.Text = "Blattschnitte laden";
			this.BUT_LoadBlattschnitt.UseVisualStyleBackColor = true;
			this.BUT_LoadBlattschnitt.Click += new System.EventHandler(this.BUT_LoadBlattschnitt_Click);
			// 
			// ChkB_Userdefined
			// 
			this.ChkB_Userdefined.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChkB_Userdefined.AutoSize = true;
			this.ChkB_Userdefined.Location = new System.Drawing.Point(357, 42);
			this.ChkB_Userdefined.Name = "ChkB_Userdefined";
			this.ChkB_Userdefined.Size = new System.Drawing.Size(108, 17);
			this.ChkB_Userdefined.TabIndex = 2;
			this.ChkB_Userdefined.Text = "Benutzer definiert";
			this.ChkB_Userdefined.UseVisualStyleBackColor = true;
			this.ChkB_Userdefined.CheckedChanged += new System.EventHandler(this.ChkB_Userdefined_CheckedChanged);
			// 
			// ChkB_Blattschnitt
			// 
			this.ChkB_Blattschnitt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ChkB_Blattschnitt.AutoSize = true;
			this.ChkB_Blattschnitt.Location = new System.Drawing.Point(357, 19);
			this.ChkB_Blattschnitt.Name = "ChkB_Blattschnitt";
			this.ChkB_Blattschnitt.Size = new System.Drawing.Size(84, 17);
			this.ChkB_Blattschnitt.TabIndex = 1;
			this.ChkB_Blattschnitt.Text = "Blattschnitte";
			this.ChkB_Blattschnitt.UseVisualStyleBackColor = true;
			this.ChkB_Blattschnitt.CheckedChanged += new System.EventHandler(this.ChkB_Blattschnitt_CheckedChanged);
			// 
			// LV_PaperFmt
			// 
			this.LV_PaperFmt.FullRowSelect = true;
			this.LV_PaperFmt.GridLines = true;
			this.LV_PaperFmt.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LV_PaperFmt.HideSelection = false;
			this.LV_PaperFmt.Location = new System.Drawing.Point(20, 19);
			this.LV_PaperFmt.MultiSelect = false;
			this.LV_PaperFmt.Name = "LV_PaperFmt";
			this.LV_PaperFmt.Size = new System.Drawing.Size(306, 202);
			this.LV_PaperFmt.TabIndex = 0;
			this.LV_PaperFmt.UseCompatibleStateImageBehavior = false;
			this.LV_PaperFmt.View = System.Windows.Forms.View.Details;
			this.LV_PaperFmt.SelectedIndexChanged += new System.EventHandler(this.LV_PaperFmt_SelectedIndexChanged);
			// 
			// EDT_Layer
			// 
			this.EDT_Layer.Location = new System.Drawing.Point(418, 46);
			this.EDT_Layer.Name = "EDT_Layer";
			this.EDT_Layer.Size = new System.Drawing.Size(204, 20);
			this.EDT_Layer.TabIndex = 6;
			// 
			// EDT_Layout
			// 
			this.EDT_Layout.Location = new System.Drawing.Point(418, 17);
			this.EDT_Layout.Name = "EDT_Layout";
			this.EDT_Layout.Size = new System.Drawing.Size(204, 20);
			this.EDT_Layout.TabIndex = 5;
			// 
			// LBL_Layer
			// 
			this.LBL_Layer.Location = new System.Drawing.Point(292, 49);
			this.LBL_Layer.Name = "LBL_Layer";
			this.LBL_Layer.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LBL_Layer.Size = new System.Drawing.Size(120, 13);
			this.LBL_Layer.TabIndex = 4;
			this.LBL_Layer.Text = "Layer:";
			this.LBL_Layer.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(370, 20);
			this.label2.Name = "label2";
			this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Layout:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ChkB_ImWKS
			// 
			this.ChkB_ImWKS.AutoSize = true;
			this.ChkB_ImWKS.Location = new System.Drawing.Point(22, 48);
			this.ChkB_ImWKS.Name = "ChkB_ImWKS";
			this.ChkB_ImWKS.Size = new System.Drawing.Size(239, 17);
			this.ChkB_ImWKS.TabIndex = 2;
			this.ChkB_ImWKS.Text = "Darstellung im Weltkoordinatensystem (WKS)";
			this.ChkB_ImWKS.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Massstab [1 : x ]:";
			// 
			// TP_Legende
			// 
			this.TP_Legende.Controls.Add(this.GrpB_AbsParam);
			this.TP_Legende.Controls.Add(this.panel3);
			this.TP_Legende.Controls.Add(this.NUD_TextFieldHeight);
			this.TP_Legende.Controls.Add(this.NUD_TextFieldWidth);
			this.TP_Legende.Controls.Add(this.NUD_TotalHeight);
			this.TP_Legende.Controls.Add(this.NUD_TotalWidth);
			this.TP_Legende.Controls.Add(this.label36);
			this.TP_Legende.Controls.Add(this.label35);
			this.TP_Legende.Controls.Add(this.label27);
			this.TP_Legende.Controls.Add(this.label26);
			this.TP_Legende.Controls.Add(this.panel1);
			this.TP_Legende.Location = new System.Drawing.Point(4, 22);
			this.TP_Legende.Name = "TP_Legende";
			this.TP_Legende.Padding = new System.Windows.Forms.Padding(3);
			this.TP_Legende.Size = new System.Drawing.Size(640, 625);
			this.TP_Legende.TabIndex = 1;
			this.TP_Legende.Text = "Legende";
			this.TP_Legende.UseVisualStyleBackColor = true;
			// 
			// GrpB_AbsParam
			// 
			this.GrpB_AbsParam.Controls.Add(this.label20);
			this.GrpB_AbsParam.Controls.Add(this.label21);
			this.GrpB_AbsParam.Controls.Add(this.label22);
			this.GrpB_AbsParam.Controls.Add(this.label23);
			this.GrpB_AbsParam.Controls.Add(this.label24);
			this.GrpB_AbsParam.Controls.Add(this.label25);
			this.GrpB_AbsParam.Controls.Add(this.CB_TextStyle);
			this.GrpB_AbsParam.Controls.Add(this.CB_Ausrichtung);
			this.GrpB_AbsParam.Controls.Add(this.NUD_TextHeight);
			this.GrpB_AbsParam.Controls.Add(this.NUD_LineDist);
			this.GrpB_AbsParam.Controls.Add(this.BUT_Color);
			this.GrpB_AbsParam.Controls.Add(this.CB_LineType);
			this.GrpB_AbsParam.Controls.Add(this.NUD_Color);
			this.GrpB_AbsParam.Controls.Add(this.NUD_LineWidth);
			this.GrpB_AbsParam.Location = new System.Drawing.Point(350, 12);
			this.GrpB_AbsParam.Name = "GrpB_AbsParam";
			this.GrpB_AbsParam.Size = new System.Drawing.Size(280, 208);
			this.GrpB_AbsParam.TabIndex = 62;
			this.GrpB_AbsParam.TabStop = false;
			this.GrpB_AbsParam.Text = "Parameter für Abschnitt";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(21, 23);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(52, 13);
			this.label20.TabIndex = 4;
			this.label20.Text = "Schriftstil:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(21, 50);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(66, 13);
			this.label21.TabIndex = 5;
			this.label21.Text = "Ausrichtung:";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(21, 76);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(92, 13);
			this.label22.TabIndex = 6;
			this.label22.Text = "Schriftgröße [mm]:";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(21, 102);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(102, 13);
			this.label23.TabIndex = 7;
			this.label23.Text = "Zeilenabstand [mm]:";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(21, 129);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(52, 13);
			this.label24.TabIndex = 8;
			this.label24.Text = "Linientyp:";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(21, 155);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(91, 13);
			this.label25.TabIndex = 9;
			this.label25.Text = "Strichstärke [mm]:";
			// 
			// CB_TextStyle
			// 
			this.CB_TextStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_TextStyle.FormattingEnabled = true;
			this.CB_TextStyle.Location = new System.Drawing.Point(129, 20);
			this.CB_TextStyle.Name = "CB_TextStyle";
			this.CB_TextStyle.Size = new System.Drawing.Size(121, 21);
			this.CB_TextStyle.TabIndex = 10;
			// 
			// CB_Ausrichtung
			// 
			this.CB_Ausrichtung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_Ausrichtung.FormattingEnabled = true;
			this.CB_Ausrichtung.Location = new System.Drawing.Point(129, 47);
			this.CB_Ausrichtung.Name = "CB_Ausrichtung";
			this.CB_Ausrichtung.Size = new System.Drawing.Size(121, 21);
			this.CB_Ausrichtung.TabIndex = 11;
			// 
			// NUD_TextHeight
			// 
			this.NUD_TextHeight.DecimalPlaces = 2;
			this.NUD_TextHeight.Location = new System.Drawing.Point(129, 74);
			this.NUD_TextHeight.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.NUD_TextHeight.Name = "NUD_TextHeight";
			this.NUD_TextHeight.Size = new System.Drawing.Size(120, 20);
			this.NUD_TextHeight.TabIndex = 12;
			this.NUD_TextHeight.Value = new decimal(new int[] { 3, 0, 0, 0 });
			// 
			// NUD_LineDist
			// 
			this.NUD_LineDist.DecimalPlaces = 2;
			this.NUD_LineDist.Location = new System.Drawing.Point(129, 100);
			this.NUD_LineDist.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.NUD_LineDist.Name = "NUD_LineDist";
			this.NUD_LineDist.Size = new System.Drawing.Size(120, 20);
			this.NUD_LineDist.TabIndex = 13;
			this.NUD_LineDist.Value = new decimal(new int[] { 32, 0, 0, 65536 });
			// 
			// BUT_Color
			// 
			this.BUT_Color.Location = new System.Drawing.Point(24, 176);
			this.BUT_Color.Name = "BUT_Color";
			this.BUT_Color.Size = new System.Drawing.Size(75, 23);
			this.BUT_Color.TabIndex = 17;
			this.BUT_Color.Text = "Farbe";
			this.BUT_Color.UseVisualStyleBackColor = true;
			this.BUT_Color.Click += new System.EventHandler(this.BUT_Color_Click);
			// 
			// CB_LineType
			// 
			this.CB_LineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_LineType.FormattingEnabled = true;
			this.CB_LineType.Location = new System.Drawing.Point(129, 126);
			this.CB_LineType.Name = "CB_LineType";
			this.CB_LineType.Size = new System.Drawing.Size(121, 21);
			this.CB_LineType.TabIndex = 14;
			// 
			// NUD_Color
			// 
			this.NUD_Color.Location = new System.Drawing.Point(130, 179);
			this.NUD_Color.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
			this.NUD_Color.Name = "NUD_Color";
			this.NUD_Color.Size = new System.Drawing.Size(120, 20);
			this.NUD_Color.TabIndex = 16;
			this.NUD_Color.ValueChanged += new System.EventHandler(this.NUD_Color_ValueChanged);
			// 
			// NUD_LineWidth
			// 
			this.NUD_LineWidth.DecimalPlaces = 2;
			this.NUD_LineWidth.Location = new System.Drawing.Point(129, 153);
			this.NUD_LineWidth.Name = "NUD_LineWidth";
			this.NUD_LineWidth.Size = new System.Drawing.Size(120, 20);
			this.NUD_LineWidth.TabIndex = 15;
			this.NUD_LineWidth.Value = new decimal(new int[] { 1, 0, 0, 65536 });
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.PNL_Abs3F2);
			this.panel3.Controls.Add(this.PNL_Abs3F1);
			this.panel3.Controls.Add(this.PNL_Abs2F1);
			this.panel3.Controls.Add(this.PNL_Abs1F2);
			this.panel3.Controls.Add(this.PNL_Abs1F1);
			this.panel3.Controls.Add(this.ChkB_Abs1);
			this.panel3.Controls.Add(this.RB_Abs1);
			this.panel3.Controls.Add(this.label28);
			this.panel3.Controls.Add(this.NUD_Abs1_Height);
			this.panel3.Controls.Add(this.ChkB_Abs2);
			this.panel3.Controls.Add(this.label31);
			this.panel3.Controls.Add(this.RB_Abs2);
			this.panel3.Controls.Add(this.NUD_Abs3_Height);
			this.panel3.Controls.Add(this.NUD_Abs2_Height);
			this.panel3.Controls.Add(this.ChkB_Abs3);
			this.panel3.Controls.Add(this.label32);
			this.panel3.Controls.Add(this.RB_Abs3);
			this.panel3.Location = new System.Drawing.Point(10, 288);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(620, 331);
			this.panel3.TabIndex = 61;
			// 
			// PNL_Abs3F2
			// 
			this.PNL_Abs3F2.BackColor = System.Drawing.SystemColors.Control;
			this.PNL_Abs3F2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PNL_Abs3F2.Controls.Add(this.ChkB_Abs3F2);
			this.PNL_Abs3F2.Controls.Add(this.label34);
			this.PNL_Abs3F2.Controls.Add(this.NUD_Abs3F2_Width);
			this.PNL_Abs3F2.Location = new System.Drawing.Point(356, 231);
			this.PNL_Abs3F2.Name = "PNL_Abs3F2";
			this.PNL_Abs3F2.Size = new System.Drawing.Size(243, 89);
			this.PNL_Abs3F2.TabIndex = 2;
			// 
			// ChkB_Abs3F2
			// 
			this.ChkB_Abs3F2.AutoSize = true;
			this.ChkB_Abs3F2.Location = new System.Drawing.Point(8, 12);
			this.ChkB_Abs3F2.Name = "ChkB_Abs3F2";
			this.ChkB_Abs3F2.Size = new System.Drawing.Size(55, 17);
			this.ChkB_Abs3F2.TabIndex = 33;
			this.ChkB_Abs3F2.Text = "Feld 2";
			this.ChkB_Abs3F2.UseVisualStyleBackColor = true;
			this.ChkB_Abs3F2.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(69, 13);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(62, 13);
			this.label34.TabIndex = 26;
			this.label34.Text = "Breite [mm]:";
			// 
			// NUD_Abs3F2_Width
			// 
			this.NUD_Abs3F2_Width.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs3F2_Width.Location = new System.Drawing.Point(149, 11);
			this.NUD_Abs3F2_Width.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs3F2_Width.Name = "NUD_Abs3F2_Width";
			this.NUD_Abs3F2_Width.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs3F2_Width.TabIndex = 49;
			// 
			// PNL_Abs3F1
			// 
			this.PNL_Abs3F1.BackColor = System.Drawing.SystemColors.Control;
			this.PNL_Abs3F1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PNL_Abs3F1.Controls.Add(this.RB_Ticks25);
			this.PNL_Abs3F1.Controls.Add(this.RB_Ticks10);
			this.PNL_Abs3F1.Controls.Add(this.ChkB_Abs3F1);
			this.PNL_Abs3F1.Controls.Add(this.NUD_UnitMasstab);
			this.PNL_Abs3F1.Controls.Add(this.label33);
			this.PNL_Abs3F1.Controls.Add(this.label38);
			this.PNL_Abs3F1.Controls.Add(this.ChkB_StrichMasstab);
			this.PNL_Abs3F1.Controls.Add(this.NUD_Abs3F1_Width);
			this.PNL_Abs3F1.Controls.Add(this.ChkB_Masstab);
			this.PNL_Abs3F1.Location = new System.Drawing.Point(16, 231);
			this.PNL_Abs3F1.Name = "PNL_Abs3F1";
			this.PNL_Abs3F1.Size = new System.Drawing.Size(342, 89);
			this.PNL_Abs3F1.TabIndex = 1;
			// 
			// RB_Ticks25
			// 
			this.RB_Ticks25.AutoSize = true;
			this.RB_Ticks25.Location = new System.Drawing.Point(287, 60);
			this.RB_Ticks25.Name = "RB_Ticks25";
			this.RB_Ticks25.Size = new System.Drawing.Size(45, 17);
			this.RB_Ticks25.TabIndex = 1;
			this.RB_Ticks25.TabStop = true;
			this.RB_Ticks25.Text = "25 x";
			this.RB_Ticks25.UseVisualStyleBackColor = true;
			// 
			// RB_Ticks10
			// 
			this.RB_Ticks10.AutoSize = true;
			this.RB_Ticks10.Location = new System.Drawing.Point(236, 60);
			this.RB_Ticks10.Name = "RB_Ticks10";
			this.RB_Ticks10.Size = new System.Drawing.Size(45, 17);
			this.RB_Ticks10.TabIndex = 0;
			this.RB_Ticks10.TabStop = true;
			this.RB_Ticks10.Text = "10 x";
			this.RB_Ticks10.UseVisualStyleBackColor = true;
			// 
			// ChkB_Abs3F1
			// 
			this.ChkB_Abs3F1.AutoSize = true;
			this.ChkB_Abs3F1.Location = new System.Drawing.Point(6, 12);
			this.ChkB_Abs3F1.Name = "ChkB_Abs3F1";
			this.ChkB_Abs3F1.Size = new System.Drawing.Size(55, 17);
			this.ChkB_Abs3F1.TabIndex = 32;
			this.ChkB_Abs3F1.Text = "Feld 1";
			this.ChkB_Abs3F1.UseVisualStyleBackColor = true;
			this.ChkB_Abs3F1.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// NUD_UnitMasstab
			// 
			this.NUD_UnitMasstab.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			this.NUD_UnitMasstab.Location = new System.Drawing.Point(171, 60);
			this.NUD_UnitMasstab.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.NUD_UnitMasstab.Name = "NUD_UnitMasstab";
			this.NUD_UnitMasstab.Size = new System.Drawing.Size(59, 20);
			this.NUD_UnitMasstab.TabIndex = 60;
			this.NUD_UnitMasstab.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(76, 13);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(62, 13);
			this.label33.TabIndex = 25;
			this.label33.Text = "Breite [mm]:";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(123, 62);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(42, 13);
			this.label38.TabIndex = 56;
			this.label38.Text = "Einheit:";
			// 
			// ChkB_StrichMasstab
			// 
			this.ChkB_StrichMasstab.AutoSize = true;
			this.ChkB_StrichMasstab.Location = new System.Drawing.Point(24, 61);
			this.ChkB_StrichMasstab.Name = "ChkB_StrichMasstab";
			this.ChkB_StrichMasstab.Size = new System.Drawing.Size(93, 17);
			this.ChkB_StrichMasstab.TabIndex = 55;
			this.ChkB_StrichMasstab.Text = "Strichmaßstab";
			this.ChkB_StrichMasstab.UseVisualStyleBackColor = true;
			this.ChkB_StrichMasstab.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// NUD_Abs3F1_Width
			// 
			this.NUD_Abs3F1_Width.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs3F1_Width.Location = new System.Drawing.Point(145, 11);
			this.NUD_Abs3F1_Width.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs3F1_Width.Name = "NUD_Abs3F1_Width";
			this.NUD_Abs3F1_Width.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs3F1_Width.TabIndex = 48;
			this.NUD_Abs3F1_Width.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// ChkB_Masstab
			// 
			this.ChkB_Masstab.AutoSize = true;
			this.ChkB_Masstab.Location = new System.Drawing.Point(24, 38);
			this.ChkB_Masstab.Name = "ChkB_Masstab";
			this.ChkB_Masstab.Size = new System.Drawing.Size(87, 17);
			this.ChkB_Masstab.TabIndex = 52;
			this.ChkB_Masstab.Text = "Textmaßstab";
			this.ChkB_Masstab.UseVisualStyleBackColor = true;
			// 
			// PNL_Abs2F1
			// 
			this.PNL_Abs2F1.BackColor = System.Drawing.SystemColors.Control;
			this.PNL_Abs2F1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PNL_Abs2F1.Controls.Add(this.ChkB_OrtDate);
			this.PNL_Abs2F1.Location = new System.Drawing.Point(16, 128);
			this.PNL_Abs2F1.Name = "PNL_Abs2F1";
			this.PNL_Abs2F1.Size = new System.Drawing.Size(591, 68);
			this.PNL_Abs2F1.TabIndex = 1;
			// 
			// ChkB_OrtDate
			// 
			this.ChkB_OrtDate.AutoSize = true;
			this.ChkB_OrtDate.Location = new System.Drawing.Point(6, 38);
			this.ChkB_OrtDate.Name = "ChkB_OrtDate";
			this.ChkB_OrtDate.Size = new System.Drawing.Size(77, 17);
			this.ChkB_OrtDate.TabIndex = 51;
			this.ChkB_OrtDate.Text = "Ort, Datum";
			this.ChkB_OrtDate.UseVisualStyleBackColor = true;
			// 
			// PNL_Abs1F2
			// 
			this.PNL_Abs1F2.BackColor = System.Drawing.Color.Beige;
			this.PNL_Abs1F2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PNL_Abs1F2.Controls.Add(this.ChkB_Abs1F2);
			this.PNL_Abs1F2.Controls.Add(this.label30);
			this.PNL_Abs1F2.Controls.Add(this.NUD_Abs1F2_Width);
			this.PNL_Abs1F2.Location = new System.Drawing.Point(355, 29);
			this.PNL_Abs1F2.Name = "PNL_Abs1F2";
			this.PNL_Abs1F2.Size = new System.Drawing.Size(252, 68);
			this.PNL_Abs1F2.TabIndex = 1;
			// 
			// ChkB_Abs1F2
			// 
			this.ChkB_Abs1F2.AutoSize = true;
			this.ChkB_Abs1F2.Location = new System.Drawing.Point(8, 6);
			this.ChkB_Abs1F2.Name = "ChkB_Abs1F2";
			this.ChkB_Abs1F2.Size = new System.Drawing.Size(55, 17);
			this.ChkB_Abs1F2.TabIndex = 29;
			this.ChkB_Abs1F2.Text = "Feld 2";
			this.ChkB_Abs1F2.UseVisualStyleBackColor = true;
			this.ChkB_Abs1F2.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(69, 7);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(62, 13);
			this.label30.TabIndex = 22;
			this.label30.Text = "Breite [mm]:";
			// 
			// NUD_Abs1F2_Width
			// 
			this.NUD_Abs1F2_Width.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs1F2_Width.Location = new System.Drawing.Point(137, 5);
			this.NUD_Abs1F2_Width.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs1F2_Width.Name = "NUD_Abs1F2_Width";
			this.NUD_Abs1F2_Width.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs1F2_Width.TabIndex = 45;
			// 
			// PNL_Abs1F1
			// 
			this.PNL_Abs1F1.BackColor = System.Drawing.Color.Beige;
			this.PNL_Abs1F1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PNL_Abs1F1.Controls.Add(this.ChkB_Abs1F1);
			this.PNL_Abs1F1.Controls.Add(this.label29);
			this.PNL_Abs1F1.Controls.Add(this.BUT_LogoFileName);
			this.PNL_Abs1F1.Controls.Add(this.NUD_Abs1F1_Width);
			this.PNL_Abs1F1.Controls.Add(this.ChkB_Logo);
			this.PNL_Abs1F1.Controls.Add(this.EDT_LogoFileName);
			this.PNL_Abs1F1.Location = new System.Drawing.Point(16, 29);
			this.PNL_Abs1F1.Name = "PNL_Abs1F1";
			this.PNL_Abs1F1.Size = new System.Drawing.Size(342, 68);
			this.PNL_Abs1F1.TabIndex = 0;
			// 
			// ChkB_Abs1F1
			// 
			this.ChkB_Abs1F1.AutoSize = true;
			this.ChkB_Abs1F1.Location = new System.Drawing.Point(6, 6);
			this.ChkB_Abs1F1.Name = "ChkB_Abs1F1";
			this.ChkB_Abs1F1.Size = new System.Drawing.Size(55, 17);
			this.ChkB_Abs1F1.TabIndex = 28;
			this.ChkB_Abs1F1.Text = "Feld 1";
			this.ChkB_Abs1F1.UseVisualStyleBackColor = true;
			this.ChkB_Abs1F1.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(77, 7);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(62, 13);
			this.label29.TabIndex = 21;
			this.label29.Text = "Breite [mm]:";
			// 
			// BUT_LogoFileName
			// 
			this.BUT_LogoFileName.Location = new System.Drawing.Point(62, 41);
			this.BUT_LogoFileName.Name = "BUT_LogoFileName";
			this.BUT_LogoFileName.Size = new System.Drawing.Size(76, 23);
			this.BUT_LogoFileName.TabIndex = 59;
			this.BUT_LogoFileName.Text = "Dateiname";
			this.BUT_LogoFileName.UseVisualStyleBackColor = true;
			this.BUT_LogoFileName.Click += new System.EventHandler(this.BUT_LogoFileName_Click);
			// 
			// NUD_Abs1F1_Width
			// 
			this.NUD_Abs1F1_Width.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs1F1_Width.Location = new System.Drawing.Point(145, 5);
			this.NUD_Abs1F1_Width.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs1F1_Width.Name = "NUD_Abs1F1_Width";
			this.NUD_Abs1F1_Width.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs1F1_Width.TabIndex = 44;
			this.NUD_Abs1F1_Width.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// ChkB_Logo
			// 
			this.ChkB_Logo.AutoSize = true;
			this.ChkB_Logo.Location = new System.Drawing.Point(6, 45);
			this.ChkB_Logo.Name = "ChkB_Logo";
			this.ChkB_Logo.Size = new System.Drawing.Size(50, 17);
			this.ChkB_Logo.TabIndex = 50;
			this.ChkB_Logo.Text = "Logo";
			this.ChkB_Logo.UseVisualStyleBackColor = true;
			// 
			// EDT_LogoFileName
			// 
			this.EDT_LogoFileName.Location = new System.Drawing.Point(145, 43);
			this.EDT_LogoFileName.Name = "EDT_LogoFileName";
			this.EDT_LogoFileName.Size = new System.Drawing.Size(186, 20);
			this.EDT_LogoFileName.TabIndex = 54;
			// 
			// ChkB_Abs1
			// 
			this.ChkB_Abs1.AutoSize = true;
			this.ChkB_Abs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChkB_Abs1.Location = new System.Drawing.Point(46, 6);
			this.ChkB_Abs1.Name = "ChkB_Abs1";
			this.ChkB_Abs1.Size = new System.Drawing.Size(90, 17);
			this.ChkB_Abs1.TabIndex = 27;
			this.ChkB_Abs1.Text = "Abschnitt 1";
			this.ChkB_Abs1.UseVisualStyleBackColor = true;
			this.ChkB_Abs1.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// RB_Abs1
			// 
			this.RB_Abs1.AutoSize = true;
			this.RB_Abs1.Location = new System.Drawing.Point(16, 7);
			this.RB_Abs1.Name = "RB_Abs1";
			this.RB_Abs1.Size = new System.Drawing.Size(14, 13);
			this.RB_Abs1.TabIndex = 34;
			this.RB_Abs1.TabStop = true;
			this.RB_Abs1.UseVisualStyleBackColor = true;
			this.RB_Abs1.CheckedChanged += new System.EventHandler(this.RB_Abs1_CheckedChanged);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(144, 8);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(61, 13);
			this.label28.TabIndex = 20;
			this.label28.Text = "Höhe [mm]:";
			// 
			// NUD_Abs1_Height
			// 
			this.NUD_Abs1_Height.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs1_Height.Location = new System.Drawing.Point(211, 6);
			this.NUD_Abs1_Height.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs1_Height.Name = "NUD_Abs1_Height";
			this.NUD_Abs1_Height.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs1_Height.TabIndex = 43;
			this.NUD_Abs1_Height.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// ChkB_Abs2
			// 
			this.ChkB_Abs2.AutoSize = true;
			this.ChkB_Abs2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChkB_Abs2.Location = new System.Drawing.Point(46, 105);
			this.ChkB_Abs2.Name = "ChkB_Abs2";
			this.ChkB_Abs2.Size = new System.Drawing.Size(90, 17);
			this.ChkB_Abs2.TabIndex = 30;
			this.ChkB_Abs2.Text = "Abschnitt 2";
			this.ChkB_Abs2.UseVisualStyleBackColor = true;
			this.ChkB_Abs2.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(146, 106);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(61, 13);
			this.label31.TabIndex = 23;
			this.label31.Text = "Höhe [mm]:";
			// 
			// RB_Abs2
			// 
			this.RB_Abs2.AutoSize = true;
			this.RB_Abs2.Location = new System.Drawing.Point(16, 106);
			this.RB_Abs2.Name = "RB_Abs2";
			this.RB_Abs2.Size = new System.Drawing.Size(14, 13);
			this.RB_Abs2.TabIndex = 35;
			this.RB_Abs2.TabStop = true;
			this.RB_Abs2.UseVisualStyleBackColor = true;
			this.RB_Abs2.CheckedChanged += new System.EventHandler(this.RB_Abs2_CheckedChanged);
			// 
			// NUD_Abs3_Height
			// 
			this.NUD_Abs3_Height.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs3_Height.Location = new System.Drawing.Point(211, 207);
			this.NUD_Abs3_Height.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs3_Height.Name = "NUD_Abs3_Height";
			this.NUD_Abs3_Height.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs3_Height.TabIndex = 47;
			this.NUD_Abs3_Height.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// NUD_Abs2_Height
			// 
			this.NUD_Abs2_Height.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_Abs2_Height.Location = new System.Drawing.Point(213, 104);
			this.NUD_Abs2_Height.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_Abs2_Height.Name = "NUD_Abs2_Height";
			this.NUD_Abs2_Height.Size = new System.Drawing.Size(74, 20);
			this.NUD_Abs2_Height.TabIndex = 46;
			this.NUD_Abs2_Height.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// ChkB_Abs3
			// 
			this.ChkB_Abs3.AutoSize = true;
			this.ChkB_Abs3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChkB_Abs3.Location = new System.Drawing.Point(46, 208);
			this.ChkB_Abs3.Name = "ChkB_Abs3";
			this.ChkB_Abs3.Size = new System.Drawing.Size(90, 17);
			this.ChkB_Abs3.TabIndex = 31;
			this.ChkB_Abs3.Text = "Abschnitt 3";
			this.ChkB_Abs3.UseVisualStyleBackColor = true;
			this.ChkB_Abs3.CheckedChanged += new System.EventHandler(this.ChkB_AbsX_CheckedChanged);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(144, 209);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(61, 13);
			this.label32.TabIndex = 24;
			this.label32.Text = "Höhe [mm]:";
			// 
			// RB_Abs3
			// 
			this.RB_Abs3.AutoSize = true;
			this.RB_Abs3.Location = new System.Drawing.Point(16, 209);
			this.RB_Abs3.Name = "RB_Abs3";
			this.RB_Abs3.Size = new System.Drawing.Size(14, 13);
			this.RB_Abs3.TabIndex = 36;
			this.RB_Abs3.TabStop = true;
			this.RB_Abs3.UseVisualStyleBackColor = true;
			this.RB_Abs3.CheckedChanged += new System.EventHandler(this.RB_Abs3_CheckedChanged);
			// 
			// NUD_TextFieldHeight
			// 
			this.NUD_TextFieldHeight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_TextFieldHeight.Location = new System.Drawing.Point(368, 256);
			this.NUD_TextFieldHeight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_TextFieldHeight.Name = "NUD_TextFieldHeight";
			this.NUD_TextFieldHeight.Size = new System.Drawing.Size(74, 20);
			this.NUD_TextFieldHeight.TabIndex = 42;
			// 
			// NUD_TextFieldWidth
			// 
			this.NUD_TextFieldWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_TextFieldWidth.Location = new System.Drawing.Point(367, 230);
			this.NUD_TextFieldWidth.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_TextFieldWidth.Name = "NUD_TextFieldWidth";
			this.NUD_TextFieldWidth.Size = new System.Drawing.Size(74, 20);
			this.NUD_TextFieldWidth.TabIndex = 41;
			// 
			// NUD_TotalHeight
			// 
			this.NUD_TotalHeight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_TotalHeight.Location = new System.Drawing.Point(163, 256);
			this.NUD_TotalHeight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_TotalHeight.Name = "NUD_TotalHeight";
			this.NUD_TotalHeight.Size = new System.Drawing.Size(74, 20);
			this.NUD_TotalHeight.TabIndex = 40;
			// 
			// NUD_TotalWidth
			// 
			this.NUD_TotalWidth.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.NUD_TotalWidth.Location = new System.Drawing.Point(163, 230);
			this.NUD_TotalWidth.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.NUD_TotalWidth.Name = "NUD_TotalWidth";
			this.NUD_TotalWidth.Size = new System.Drawing.Size(74, 20);
			this.NUD_TotalWidth.TabIndex = 39;
			this.NUD_TotalWidth.ValueChanged += new System.EventHandler(this.NUD_X_ValueChanged);
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(300, 258);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(61, 13);
			this.label36.TabIndex = 38;
			this.label36.Text = "Höhe [mm]:";
			this.label36.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(252, 232);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(109, 13);
			this.label35.TabIndex = 37;
			this.label35.Text = "Textfeld   Breite [mm]:";
			this.label35.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(62, 258);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(95, 13);
			this.label27.TabIndex = 19;
			this.label27.Text = "Gesamthöhe [mm]:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(14, 232);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(143, 13);
			this.label26.TabIndex = 18;
			this.label26.Text = "Titelfeld   Gesamtbreite [mm]:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.EDT_Abs3F2);
			this.panel1.Controls.Add(this.EDT_Abs3F1);
			this.panel1.Controls.Add(this.EDT_Abs2F1);
			this.panel1.Controls.Add(this.EDT_Abs1F2);
			this.panel1.Controls.Add(this.EDT_Abs1F1);
			this.panel1.Location = new System.Drawing.Point(14, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(309, 208);
			this.panel1.TabIndex = 3;
			// 
			// EDT_Abs3F2
			// 
			this.EDT_Abs3F2.Location = new System.Drawing.Point(123, 148);
			this.EDT_Abs3F2.Multiline = true;
			this.EDT_Abs3F2.Name = "EDT_Abs3F2";
			this.EDT_Abs3F2.Size = new System.Drawing.Size(183, 57);
			this.EDT_Abs3F2.TabIndex = 4;
			// 
			// EDT_Abs3F1
			// 
			this.EDT_Abs3F1.Location = new System.Drawing.Point(3, 147);
			this.EDT_Abs3F1.Multiline = true;
			this.EDT_Abs3F1.Name = "EDT_Abs3F1";
			this.EDT_Abs3F1.Size = new System.Drawing.Size(114, 57);
			this.EDT_Abs3F1.TabIndex = 3;
			// 
			// EDT_Abs2F1
			// 
			this.EDT_Abs2F1.Location = new System.Drawing.Point(3, 66);
			this.EDT_Abs2F1.Multiline = true;
			this.EDT_Abs2F1.Name = "EDT_Abs2F1";
			this.EDT_Abs2F1.Size = new System.Drawing.Size(303, 75);
			this.EDT_Abs2F1.TabIndex = 2;
			// 
			// EDT_Abs1F2
			// 
			this.EDT_Abs1F2.Location = new System.Drawing.Point(123, 3);
			this.EDT_Abs1F2.Multiline = true;
			this.EDT_Abs1F2.Name = "EDT_Abs1F2";
			this.EDT_Abs1F2.Size = new System.Drawing.Size(183, 57);
			this.EDT_Abs1F2.TabIndex = 1;
			// 
			// EDT_Abs1F1
			// 
			this.EDT_Abs1F1.Location = new System.Drawing.Point(3, 3);
			this.EDT_Abs1F1.Multiline = true;
			this.EDT_Abs1F1.Name = "EDT_Abs1F1";
			this.EDT_Abs1F1.Size = new System.Drawing.Size(114, 57);
			this.EDT_Abs1F1.TabIndex = 0;
			// 
			// ChkB_MitFalteMarken
			// 
			this.ChkB_MitFalteMarken.AutoSize = true;
			this.ChkB_MitFalteMarken.Location = new System.Drawing.Point(562, 14);
			this.ChkB_MitFalteMarken.Name = "ChkB_MitFalteMarken";
			this.ChkB_MitFalteMarken.Size = new System.Drawing.Size(94, 17);
			this.ChkB_MitFalteMarken.TabIndex = 20;
			this.ChkB_MitFalteMarken.Text = "mit Faltmarken";
			this.ChkB_MitFalteMarken.UseVisualStyleBackColor = true;
			// 
			// ChkB_MitTextFeld
			// 
			this.ChkB_MitTextFeld.AutoSize = true;
			this.ChkB_MitTextFeld.Location = new System.Drawing.Point(306, 14);
			this.ChkB_MitTextFeld.Name = "ChkB_MitTextFeld";
			this.ChkB_MitTextFeld.Size = new System.Drawing.Size(80, 17);
			this.ChkB_MitTextFeld.TabIndex = 19;
			this.ChkB_MitTextFeld.Text = "mit Textfeld";
			this.ChkB_MitTextFeld.UseVisualStyleBackColor = true;
			this.ChkB_MitTextFeld.CheckedChanged += new System.EventHandler(this.ChkB_MitTextFeld_CheckedChanged);
			// 
			// ChkB_MitTitel
			// 
			this.ChkB_MitTitel.AutoSize = true;
			this.ChkB_MitTitel.Location = new System.Drawing.Point(16, 12);
			this.ChkB_MitTitel.Name = "ChkB_MitTitel";
			this.ChkB_MitTitel.Size = new System.Drawing.Size(62, 17);
			this.ChkB_MitTitel.TabIndex = 18;
			this.ChkB_MitTitel.Text = "mit Titel";
			this.ChkB_MitTitel.UseVisualStyleBackColor = true;
			this.ChkB_MitTitel.CheckedChanged += new System.EventHandler(this.ChkB_MitTitel_CheckedChanged);
			// 
			// CB_TitelPos
			// 
			this.CB_TitelPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_TitelPos.FormattingEnabled = true;
			this.CB_TitelPos.Location = new System.Drawing.Point(86, 10);
			this.CB_TitelPos.Name = "CB_TitelPos";
			this.CB_TitelPos.Size = new System.Drawing.Size(179, 21);
			this.CB_TitelPos.TabIndex = 17;
			this.CB_TitelPos.SelectedIndexChanged += new System.EventHandler(this.CB_TitelPos_SelectedIndexChanged);
			// 
			// BUT_Save
			// 
			this.BUT_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Save.Location = new System.Drawing.Point(126, 718);
			this.BUT_Save.Name = "BUT_Save";
			this.BUT_Save.Size = new System.Drawing.Size(108, 23);
			this.BUT_Save.TabIndex = 11;
			this.BUT_Save.Text = "Vorlage sichern";
			this.BUT_Save.UseVisualStyleBackColor = true;
			this.BUT_Save.Click += new System.EventHandler(this.BUT_Save_Click);
			// 
			// BUT_Load
			// 
			this.BUT_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Load.Location = new System.Drawing.Point(12, 718);
			this.BUT_Load.Name = "BUT_Load";
			this.BUT_Load.Size = new System.Drawing.Size(108, 23);
			this.BUT_Load.TabIndex = 10;
			this.BUT_Load.Text = "Vorlage laden";
			this.BUT_Load.UseVisualStyleBackColor = true;
			this.BUT_Load.Click += new System.EventHandler(this.BUT_Load_Click);
			// 
			// BUT_Ok
			// 
			this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Ok.Location = new System.Drawing.Point(585, 718);
			this.BUT_Ok.Name = "BUT_Ok";
			this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
			this.BUT_Ok.TabIndex = 1;
			this.BUT_Ok.Text = "Ok";
			this.BUT_Ok.UseVisualStyleBackColor = true;
			this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
			// 
			// BUT_Help
			// 
			this.BUT_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Help.Location = new System.Drawing.Point(423, 718);
			this.BUT_Help.Name = "BUT_Help";
			this.BUT_Help.Size = new System.Drawing.Size(75, 23);
			this.BUT_Help.TabIndex = 2;
			this.BUT_Help.Text = "Hilfe";
			this.BUT_Help.UseVisualStyleBackColor = true;
			this.BUT_Help.Click += new System.EventHandler(this.BUT_Help_Click);
			// 
			// BUT_Cancel
			// 
			this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BUT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BUT_Cancel.Location = new System.Drawing.Point(504, 718);
			this.BUT_Cancel.Name = "BUT_Cancel";
			this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
			this.BUT_Cancel.TabIndex = 21;
			this.BUT_Cancel.Text = "Abbrechen";
			this.BUT_Cancel.UseVisualStyleBackColor = true;
			this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
			// 
			// FRM_aldenorMAP_Define
			// 
			this.AcceptButton = this.BUT_Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BUT_Cancel;
			this.ClientSize = new System.Drawing.Size(672, 753);
			this.Controls.Add(this.BUT_Cancel);
			this.Controls.Add(this.BUT_Save);
			this.Controls.Add(this.BUT_Help);
			this.Controls.Add(this.BUT_Load);
			this.Controls.Add(this.BUT_Ok);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ChkB_MitFalteMarken);
			this.Controls.Add(this.CB_TitelPos);
			this.Controls.Add(this.ChkB_MitTextFeld);
			this.Controls.Add(this.ChkB_MitTitel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FRM_aldenorMAP_Define";
			this.Text = "aldenorMAP";
			this.tabControl1.ResumeLayout(false);
			this.TP_Layout.ResumeLayout(false);
			this.TP_Layout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Masstab)).EndInit();
			this.GrpB_Grid.ResumeLayout(false);
			this.GrpB_Grid.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_GridStep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_GridLength)).EndInit();
			this.GrpB_Stil.ResumeLayout(false);
			this.GrpB_Stil.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlSchriftHoehe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlStrichStaerke)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_KlBreite)).EndInit();
			this.GrpB_PapierFmt.ResumeLayout(false);
			this.GrpB_PapierFmt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Hoehe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Breite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_MaxHoehe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_MaxBreite)).EndInit();
			this.TP_Legende.ResumeLayout(false);
			this.TP_Legende.PerformLayout();
			this.GrpB_AbsParam.ResumeLayout(false);
			this.GrpB_AbsParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_LineDist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Color)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_LineWidth)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.PNL_Abs3F2.ResumeLayout(false);
			this.PNL_Abs3F2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3F2_Width)).EndInit();
			this.PNL_Abs3F1.ResumeLayout(false);
			this.PNL_Abs3F1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_UnitMasstab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3F1_Width)).EndInit();
			this.PNL_Abs2F1.ResumeLayout(false);
			this.PNL_Abs2F1.PerformLayout();
			this.PNL_Abs1F2.ResumeLayout(false);
			this.PNL_Abs1F2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1F2_Width)).EndInit();
			this.PNL_Abs1F1.ResumeLayout(false);
			this.PNL_Abs1F1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1F1_Width)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs1_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs3_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_Abs2_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextFieldHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TextFieldWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TotalHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NUD_TotalWidth)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage TP_Layout;
		private System.Windows.Forms.TabPage TP_Legende;
		private System.Windows.Forms.GroupBox GrpB_PapierFmt;
		private System.Windows.Forms.TextBox EDT_Layer;
		private System.Windows.Forms.TextBox EDT_Layout;
		private System.Windows.Forms.Label LBL_Layer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox ChkB_ImWKS;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox GrpB_Grid;
		private System.Windows.Forms.GroupBox GrpB_Stil;
		private System.Windows.Forms.Button BUT_Layout4;
		private System.Windows.Forms.Button BUT_Layout3;
		private System.Windows.Forms.Button BUT_Layout2;
		private System.Windows.Forms.Button BUT_Layout1;
		private System.Windows.Forms.Button BUT_LoadBlattschnitt;
		private System.Windows.Forms.CheckBox ChkB_Userdefined;
		private System.Windows.Forms.CheckBox ChkB_Blattschnitt;
		private System.Windows.Forms.ListView LV_PaperFmt;
		private System.Windows.Forms.Button BUT_Picken;
		private System.Windows.Forms.CheckBox ChkB_Anpassen;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox ChkB_MitFalteMarken;
		private System.Windows.Forms.CheckBox ChkB_MitTextFeld;
		private System.Windows.Forms.CheckBox ChkB_MitTitel;
		private System.Windows.Forms.ComboBox CB_TitelPos;
		private System.Windows.Forms.ComboBox CB_KlFormat;
		private System.Windows.Forms.ComboBox CB_KlSchriftStil;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox CB_KoordLeiste;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button BUT_KlColor;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button BUT_Save;
		private System.Windows.Forms.Button BUT_Load;
		private System.Windows.Forms.ComboBox CB_GridLineType;
		private System.Windows.Forms.ComboBox CB_GridStil;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button BUT_Ok;
		private System.Windows.Forms.Button BUT_Help;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox EDT_Abs2F1;
		private System.Windows.Forms.TextBox EDT_Abs1F2;
		private System.Windows.Forms.TextBox EDT_Abs1F1;
		private System.Windows.Forms.Button BUT_Color;
		private System.Windows.Forms.NumericUpDown NUD_Color;
		private System.Windows.Forms.NumericUpDown NUD_LineWidth;
		private System.Windows.Forms.ComboBox CB_LineType;
		private System.Windows.Forms.NumericUpDown NUD_LineDist;
		private System.Windows.Forms.NumericUpDown NUD_TextHeight;
		private System.Windows.Forms.ComboBox CB_Ausrichtung;
		private System.Windows.Forms.ComboBox CB_TextStyle;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox EDT_Abs3F2;
		private System.Windows.Forms.TextBox EDT_Abs3F1;
		private System.Windows.Forms.RadioButton RB_Abs3;
		private System.Windows.Forms.RadioButton RB_Abs2;
		private System.Windows.Forms.RadioButton RB_Abs1;
		private System.Windows.Forms.CheckBox ChkB_Abs3F2;
		private System.Windows.Forms.CheckBox ChkB_Abs3F1;
		private System.Windows.Forms.CheckBox ChkB_Abs3;
		private System.Windows.Forms.CheckBox ChkB_Abs2;
		private System.Windows.Forms.CheckBox ChkB_Abs1F2;
		private System.Windows.Forms.CheckBox ChkB_Abs1F1;
		private System.Windows.Forms.CheckBox ChkB_Abs1;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.NumericUpDown NUD_TextFieldHeight;
		private System.Windows.Forms.NumericUpDown NUD_TextFieldWidth;
		private System.Windows.Forms.NumericUpDown NUD_TotalHeight;
		private System.Windows.Forms.NumericUpDown NUD_TotalWidth;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.RadioButton RB_Ticks25;
		private System.Windows.Forms.RadioButton RB_Ticks10;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.CheckBox ChkB_StrichMasstab;
		private System.Windows.Forms.TextBox EDT_LogoFileName;
		private System.Windows.Forms.CheckBox ChkB_Masstab;
		private System.Windows.Forms.CheckBox ChkB_OrtDate;
		private System.Windows.Forms.CheckBox ChkB_Logo;
		private System.Windows.Forms.NumericUpDown NUD_Abs3F2_Width;
		private System.Windows.Forms.NumericUpDown NUD_Abs3F1_Width;
		private System.Windows.Forms.NumericUpDown NUD_Abs3_Height;
		private System.Windows.Forms.NumericUpDown NUD_Abs2_Height;
		private System.Windows.Forms.NumericUpDown NUD_Abs1F2_Width;
		private System.Windows.Forms.NumericUpDown NUD_Abs1F1_Width;
		private System.Windows.Forms.NumericUpDown NUD_Abs1_Height;
		private System.Windows.Forms.Button BUT_LogoFileName;
		private System.Windows.Forms.NumericUpDown NUD_Masstab;
		private System.Windows.Forms.NumericUpDown NUD_Hoehe;
		private System.Windows.Forms.NumericUpDown NUD_Breite;
		private System.Windows.Forms.NumericUpDown NUD_MaxHoehe;
		private System.Windows.Forms.NumericUpDown NUD_MaxBreite;
		private System.Windows.Forms.NumericUpDown NUD_GridStep;
		private System.Windows.Forms.NumericUpDown NUD_GridLength;
		private System.Windows.Forms.NumericUpDown NUD_KlSchriftHoehe;
		private System.Windows.Forms.NumericUpDown NUD_KlStrichStaerke;
		private System.Windows.Forms.NumericUpDown NUD_KlBreite;
		private System.Windows.Forms.NumericUpDown NUD_KlColor;
		private System.Windows.Forms.NumericUpDown NUD_UnitMasstab;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel PNL_Abs1F1;
		private System.Windows.Forms.Panel PNL_Abs3F2;
		private System.Windows.Forms.Panel PNL_Abs3F1;
		private System.Windows.Forms.Panel PNL_Abs2F1;
		private System.Windows.Forms.Panel PNL_Abs1F2;
		private System.Windows.Forms.Button BUT_Cancel;
		private System.Windows.Forms.GroupBox GrpB_AbsParam;
	}
}
