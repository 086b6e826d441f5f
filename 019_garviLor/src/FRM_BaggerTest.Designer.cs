namespace garviLor
{
    partial class FRM_BaggerTest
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
            this.label1 = new System.Windows.Forms.Label();
            this.NUD_NeigungX = new System.Windows.Forms.NumericUpDown();
            this.NUD_NeigungY = new System.Windows.Forms.NumericUpDown();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.NUD_Richtung = new System.Windows.Forms.NumericUpDown();
            this.NUD_PosX = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.NUD_PosZ = new System.Windows.Forms.NumericUpDown();
            this.NUD_PosY = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.NUD_RotationSchwenkausleger = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.GrpB_Ausleger1 = new System.Windows.Forms.GroupBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.LBL_Ausleger1_DeltaH = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos2_Z = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos2_Y = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos2_X = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos1_Z = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos1_Y = new System.Windows.Forms.Label();
            this.LBL_Ausleger1Pos1_X = new System.Windows.Forms.Label();
            this.LBL_Ausleger1NeigungX = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.NUD_Ausleger1Laenge = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.NUD_Ausleger1NeigungX = new System.Windows.Forms.NumericUpDown();
            this.BUT_Start1 = new System.Windows.Forms.Button();
            this.LBL_Sensor_Kalibrierung_Val = new System.Windows.Forms.Label();
            this.LV_Calibration = new System.Windows.Forms.ListView();
            this.BUT_Sensor_Kalibrieren = new System.Windows.Forms.Button();
            this.BUT_Sensor_Kalibrierung_Clear = new System.Windows.Forms.Button();
            this.GrpB_Stiel = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.LBL_Stiel_DeltaH = new System.Windows.Forms.Label();
            this.LBL_StielPos2_Z = new System.Windows.Forms.Label();
            this.LBL_StielPos2_Y = new System.Windows.Forms.Label();
            this.LBL_StielPos2_X = new System.Windows.Forms.Label();
            this.LBL_StielPos1_Z = new System.Windows.Forms.Label();
            this.LBL_StielPos1_Y = new System.Windows.Forms.Label();
            this.LBL_StielPos1_X = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.NUD_StielLaengeFH = new System.Windows.Forms.NumericUpDown();
            this.NUD_StielLaengeDF = new System.Windows.Forms.NumericUpDown();
            this.NUD_StielLaengeGD = new System.Windows.Forms.NumericUpDown();
            this.LBL_StielNeigungX = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.NUD_StielLaenge = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.NUD_StielNeigungX = new System.Windows.Forms.NumericUpDown();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LBL_BasePntAusleger1_Z = new System.Windows.Forms.Label();
            this.LBL_BasePntAusleger1_Y = new System.Windows.Forms.Label();
            this.LBL_BasePntAusleger1_X = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.LBL_BasePntGPS_Z = new System.Windows.Forms.Label();
            this.LBL_BasePntGPS_Y = new System.Windows.Forms.Label();
            this.LBL_BasePntGPS_X = new System.Windows.Forms.Label();
            this.LBL_BasePnt_Z = new System.Windows.Forms.Label();
            this.LBL_Dist_GPS = new System.Windows.Forms.Label();
            this.LBL_BasePnt_Y = new System.Windows.Forms.Label();
            this.LBL_BasePnt_X = new System.Windows.Forms.Label();
            this.GrpB_Loeffel = new System.Windows.Forms.GroupBox();
            this.ChkB_Schnellwechsler = new System.Windows.Forms.CheckBox();
            this.LBL_LoeffelRechts_Z = new System.Windows.Forms.Label();
            this.LBL_LoeffelRechts_Y = new System.Windows.Forms.Label();
            this.LBL_LoeffelRechts_X = new System.Windows.Forms.Label();
            this.LBL_LoeffelMitte_Z = new System.Windows.Forms.Label();
            this.LBL_LoeffelMitte_Y = new System.Windows.Forms.Label();
            this.LBL_LoeffelMitte_X = new System.Windows.Forms.Label();
            this.LBL_LoeffelLinks_Z = new System.Windows.Forms.Label();
            this.LBL_LoeffelLinks_Y = new System.Windows.Forms.Label();
            this.LBL_LoeffelLinks_X = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.NUD_LoeffelLaengeGH = new System.Windows.Forms.NumericUpDown();
            this.NUD_LoeffelLaengeBJ = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.NUD_LoeffelLaengeGJ = new System.Windows.Forms.NumericUpDown();
            this.NUD_LoeffelLaengeGI = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.NUD_LoeffelLaengeGF = new System.Windows.Forms.NumericUpDown();
            this.LBL_LoeffelNeigungX = new System.Windows.Forms.Label();
            this.ChkB_LoeffelNeigungY = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.NUD_LoeffelDrehung = new System.Windows.Forms.NumericUpDown();
            this.NUD_LoeffelNeigungY = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.NUD_LoeffelNeigungX = new System.Windows.Forms.NumericUpDown();
            this.GrpB_Ausleger2 = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos2_Z = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos2_Y = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos2_X = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos1_Z = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos1_Y = new System.Windows.Forms.Label();
            this.LBL_Ausleger2Pos1_X = new System.Windows.Forms.Label();
            this.LBL_Ausleger2_DeltaH = new System.Windows.Forms.Label();
            this.LBL_Ausleger2NeigungX = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.NUD_Ausleger2Laenge = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.NUD_Ausleger2NeigungX = new System.Windows.Forms.NumericUpDown();
            this.BUT_Save = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RB_Schwenklöffel = new System.Windows.Forms.RadioButton();
            this.RB_Stiel_Löffel = new System.Windows.Forms.RadioButton();
            this.RB_Stiel = new System.Windows.Forms.RadioButton();
            this.RB_Ausleger2 = new System.Windows.Forms.RadioButton();
            this.RB_Ausleger1 = new System.Windows.Forms.RadioButton();
            this.BUT_ManualData = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Richtung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosY)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_RotationSchwenkausleger)).BeginInit();
            this.GrpB_Ausleger1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger1Laenge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger1NeigungX)).BeginInit();
            this.GrpB_Stiel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeFH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeGD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaenge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielNeigungX)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.GrpB_Loeffel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeBJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelDrehung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelNeigungY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelNeigungX)).BeginInit();
            this.GrpB_Ausleger2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger2Laenge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger2NeigungX)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Neigung in X:";
            // 
            // NUD_NeigungX
            // 
            this.NUD_NeigungX.DecimalPlaces = 2;
            this.NUD_NeigungX.Location = new System.Drawing.Point(92, 137);
            this.NUD_NeigungX.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.NUD_NeigungX.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.NUD_NeigungX.Name = "NUD_NeigungX";
            this.NUD_NeigungX.Size = new System.Drawing.Size(103, 20);
            this.NUD_NeigungX.TabIndex = 2;
            this.NUD_NeigungX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // NUD_NeigungY
            // 
            this.NUD_NeigungY.DecimalPlaces = 2;
            this.NUD_NeigungY.Location = new System.Drawing.Point(92, 163);
            this.NUD_NeigungY.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.NUD_NeigungY.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.NUD_NeigungY.Name = "NUD_NeigungY";
            this.NUD_NeigungY.Size = new System.Drawing.Size(103, 20);
            this.NUD_NeigungY.TabIndex = 3;
            this.NUD_NeigungY.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.Location = new System.Drawing.Point(877, 609);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BUT_Cancel.TabIndex = 5;
            this.BUT_Cancel.Text = "Beenden";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Richtung:";
            // 
            // NUD_Richtung
            // 
            this.NUD_Richtung.DecimalPlaces = 2;
            this.NUD_Richtung.Location = new System.Drawing.Point(92, 111);
            this.NUD_Richtung.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.NUD_Richtung.Name = "NUD_Richtung";
            this.NUD_Richtung.Size = new System.Drawing.Size(103, 20);
            this.NUD_Richtung.TabIndex = 7;
            this.NUD_Richtung.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // NUD_PosX
            // 
            this.NUD_PosX.DecimalPlaces = 3;
            this.NUD_PosX.Location = new System.Drawing.Point(92, 27);
            this.NUD_PosX.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.NUD_PosX.Minimum = new decimal(new int[] { 2000, 0, 0, -2147483648 });
            this.NUD_PosX.Name = "NUD_PosX";
            this.NUD_PosX.Size = new System.Drawing.Size(103, 20);
            this.NUD_PosX.TabIndex = 13;
            this.NUD_PosX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "X:";
            // 
            // NUD_PosZ
            // 
            this.NUD_PosZ.DecimalPlaces = 3;
            this.NUD_PosZ.Location = new System.Drawing.Point(92, 79);
            this.NUD_PosZ.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.NUD_PosZ.Minimum = new decimal(new int[] { 2000, 0, 0, -2147483648 });
            this.NUD_PosZ.Name = "NUD_PosZ";
            this.NUD_PosZ.Size = new System.Drawing.Size(103, 20);
            this.NUD_PosZ.TabIndex = 11;
            this.NUD_PosZ.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // NUD_PosY
            // 
            this.NUD_PosY.DecimalPlaces = 3;
            this.NUD_PosY.Location = new System.Drawing.Point(92, 53);
            this.NUD_PosY.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.NUD_PosY.Minimum = new decimal(new int[] { 2000, 0, 0, -2147483648 });
            this.NUD_PosY.Name = "NUD_PosY";
            this.NUD_PosY.Size = new System.Drawing.Size(103, 20);
            this.NUD_PosY.TabIndex = 10;
            this.NUD_PosY.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Z:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Y:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.NUD_RotationSchwenkausleger);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.NUD_PosX);
            this.groupBox1.Controls.Add(this.NUD_NeigungX);
            this.groupBox1.Controls.Add(this.NUD_PosZ);
            this.groupBox1.Controls.Add(this.NUD_NeigungY);
            this.groupBox1.Controls.Add(this.NUD_PosY);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.NUD_Richtung);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(15, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(205, 221);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Oberwagen (GPS)";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 191);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(77, 13);
            this.label27.TabIndex = 16;
            this.label27.Text = "Schwenkausl.:";
            // 
            // NUD_RotationSchwenkausleger
            // 
            this.NUD_RotationSchwenkausleger.DecimalPlaces = 2;
            this.NUD_RotationSchwenkausleger.Location = new System.Drawing.Point(92, 189);
            this.NUD_RotationSchwenkausleger.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.NUD_RotationSchwenkausleger.Minimum = new decimal(new int[] { 400, 0, 0, -2147483648 });
            this.NUD_RotationSchwenkausleger.Name = "NUD_RotationSchwenkausleger";
            this.NUD_RotationSchwenkausleger.Size = new System.Drawing.Size(103, 20);
            this.NUD_RotationSchwenkausleger.TabIndex = 15;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 165);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(71, 13);
            this.label29.TabIndex = 14;
            this.label29.Text = "Neigung in Y:";
            // 
            // GrpB_Ausleger1
            // 
            this.GrpB_Ausleger1.Controls.Add(this.label49);
            this.GrpB_Ausleger1.Controls.Add(this.label50);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1_DeltaH);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos2_Z);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos2_Y);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos2_X);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos1_Z);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos1_Y);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1Pos1_X);
            this.GrpB_Ausleger1.Controls.Add(this.LBL_Ausleger1NeigungX);
            this.GrpB_Ausleger1.Controls.Add(this.label8);
            this.GrpB_Ausleger1.Controls.Add(this.NUD_Ausleger1Laenge);
            this.GrpB_Ausleger1.Controls.Add(this.label7);
            this.GrpB_Ausleger1.Controls.Add(this.NUD_Ausleger1NeigungX);
            this.GrpB_Ausleger1.Location = new System.Drawing.Point(15, 270);
            this.GrpB_Ausleger1.Name = "GrpB_Ausleger1";
            this.GrpB_Ausleger1.Size = new System.Drawing.Size(210, 176);
            this.GrpB_Ausleger1.TabIndex = 16;
            this.GrpB_Ausleger1.TabStop = false;
            this.GrpB_Ausleger1.Text = "Ausleger 1";
            // 
            // label49
            // 
            this.label49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(100, 94);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(37, 13);
            this.label49.TabIndex = 42;
            this.label49.Text = "Pos 2:";
            // 
            // label50
            // 
            this.label50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(8, 94);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(37, 13);
            this.label50.TabIndex = 41;
            this.label50.Text = "Pos 1:";
            // 
            // LBL_Ausleger1_DeltaH
            // 
            this.LBL_Ausleger1_DeltaH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1_DeltaH.AutoSize = true;
            this.LBL_Ausleger1_DeltaH.Location = new System.Drawing.Point(8, 151);
            this.LBL_Ausleger1_DeltaH.Name = "LBL_Ausleger1_DeltaH";
            this.LBL_Ausleger1_DeltaH.Size = new System.Drawing.Size(46, 13);
            this.LBL_Ausleger1_DeltaH.TabIndex = 29;
            this.LBL_Ausleger1_DeltaH.Text = "Delta H:";
            // 
            // LBL_Ausleger1Pos2_Z
            // 
            this.LBL_Ausleger1Pos2_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos2_Z.AutoSize = true;
            this.LBL_Ausleger1Pos2_Z.Location = new System.Drawing.Point(100, 138);
            this.LBL_Ausleger1Pos2_Z.Name = "LBL_Ausleger1Pos2_Z";
            this.LBL_Ausleger1Pos2_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos2_Z.TabIndex = 28;
            this.LBL_Ausleger1Pos2_Z.Text = "Z:";
            // 
            // LBL_Ausleger1Pos2_Y
            // 
            this.LBL_Ausleger1Pos2_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos2_Y.AutoSize = true;
            this.LBL_Ausleger1Pos2_Y.Location = new System.Drawing.Point(100, 126);
            this.LBL_Ausleger1Pos2_Y.Name = "LBL_Ausleger1Pos2_Y";
            this.LBL_Ausleger1Pos2_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos2_Y.TabIndex = 27;
            this.LBL_Ausleger1Pos2_Y.Text = "Y:";
            // 
            // LBL_Ausleger1Pos2_X
            // 
            this.LBL_Ausleger1Pos2_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos2_X.AutoSize = true;
            this.LBL_Ausleger1Pos2_X.Location = new System.Drawing.Point(100, 113);
            this.LBL_Ausleger1Pos2_X.Name = "LBL_Ausleger1Pos2_X";
            this.LBL_Ausleger1Pos2_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos2_X.TabIndex = 26;
            this.LBL_Ausleger1Pos2_X.Text = "X:";
            // 
            // LBL_Ausleger1Pos1_Z
            // 
            this.LBL_Ausleger1Pos1_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos1_Z.AutoSize = true;
            this.LBL_Ausleger1Pos1_Z.Location = new System.Drawing.Point(8, 138);
            this.LBL_Ausleger1Pos1_Z.Name = "LBL_Ausleger1Pos1_Z";
            this.LBL_Ausleger1Pos1_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos1_Z.TabIndex = 25;
            this.LBL_Ausleger1Pos1_Z.Text = "Z:";
            // 
            // LBL_Ausleger1Pos1_Y
            // 
            this.LBL_Ausleger1Pos1_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos1_Y.AutoSize = true;
            this.LBL_Ausleger1Pos1_Y.Location = new System.Drawing.Point(8, 126);
            this.LBL_Ausleger1Pos1_Y.Name = "LBL_Ausleger1Pos1_Y";
            this.LBL_Ausleger1Pos1_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos1_Y.TabIndex = 24;
            this.LBL_Ausleger1Pos1_Y.Text = "Y:";
            // 
            // LBL_Ausleger1Pos1_X
            // 
            this.LBL_Ausleger1Pos1_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger1Pos1_X.AutoSize = true;
            this.LBL_Ausleger1Pos1_X.Location = new System.Drawing.Point(8, 113);
            this.LBL_Ausleger1Pos1_X.Name = "LBL_Ausleger1Pos1_X";
            this.LBL_Ausleger1Pos1_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger1Pos1_X.TabIndex = 23;
            this.LBL_Ausleger1Pos1_X.Text = "X:";
            // 
            // LBL_Ausleger1NeigungX
            // 
            this.LBL_Ausleger1NeigungX.AutoSize = true;
            this.LBL_Ausleger1NeigungX.Location = new System.Drawing.Point(120, 67);
            this.LBL_Ausleger1NeigungX.Name = "LBL_Ausleger1NeigungX";
            this.LBL_Ausleger1NeigungX.Size = new System.Drawing.Size(35, 13);
            this.LBL_Ausleger1NeigungX.TabIndex = 22;
            this.LBL_Ausleger1NeigungX.Text = "label2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Blue;
            this.label8.Location = new System.Drawing.Point(8, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Länge:";
            // 
            // NUD_Ausleger1Laenge
            // 
            this.NUD_Ausleger1Laenge.DecimalPlaces = 3;
            this.NUD_Ausleger1Laenge.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_Ausleger1Laenge.Location = new System.Drawing.Point(123, 20);
            this.NUD_Ausleger1Laenge.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_Ausleger1Laenge.Name = "NUD_Ausleger1Laenge";
            this.NUD_Ausleger1Laenge.Size = new System.Drawing.Size(72, 20);
            this.NUD_Ausleger1Laenge.TabIndex = 20;
            this.NUD_Ausleger1Laenge.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.NUD_Ausleger1Laenge.DoubleClick += new System.EventHandler(this.NUD_Ausleger1Laenge_DoubleClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(8, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Neigung:";
            // 
            // NUD_Ausleger1NeigungX
            // 
            this.NUD_Ausleger1NeigungX.DecimalPlaces = 3;
            this.NUD_Ausleger1NeigungX.Location = new System.Drawing.Point(123, 44);
            this.NUD_Ausleger1NeigungX.Maximum = new decimal(new int[] { 450, 0, 0, 0 });
            this.NUD_Ausleger1NeigungX.Minimum = new decimal(new int[] { 450, 0, 0, -2147483648 });
            this.NUD_Ausleger1NeigungX.Name = "NUD_Ausleger1NeigungX";
            this.NUD_Ausleger1NeigungX.Size = new System.Drawing.Size(72, 20);
            this.NUD_Ausleger1NeigungX.TabIndex = 4;
            this.NUD_Ausleger1NeigungX.Value = new decimal(new int[] { 7612, 0, 0, -2147287040 });
            this.NUD_Ausleger1NeigungX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // BUT_Start1
            // 
            this.BUT_Start1.Location = new System.Drawing.Point(15, 609);
            this.BUT_Start1.Name = "BUT_Start1";
            this.BUT_Start1.Size = new System.Drawing.Size(100, 23);
            this.BUT_Start1.TabIndex = 9;
            this.BUT_Start1.Text = "Start";
            this.BUT_Start1.UseVisualStyleBackColor = true;
            this.BUT_Start1.Click += new System.EventHandler(this.BUT_Start1_Click);
            // 
            // LBL_Sensor_Kalibrierung_Val
            // 
            this.LBL_Sensor_Kalibrierung_Val.AutoSize = true;
            this.LBL_Sensor_Kalibrierung_Val.Location = new System.Drawing.Point(238, 15);
            this.LBL_Sensor_Kalibrierung_Val.Name = "LBL_Sensor_Kalibrierung_Val";
            this.LBL_Sensor_Kalibrierung_Val.Size = new System.Drawing.Size(22, 13);
            this.LBL_Sensor_Kalibrierung_Val.TabIndex = 17;
            this.LBL_Sensor_Kalibrierung_Val.Text = "0.0";
            // 
            // LV_Calibration
            // 
            this.LV_Calibration.CheckBoxes = true;
            this.LV_Calibration.GridLines = true;
            this.LV_Calibration.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_Calibration.Location = new System.Drawing.Point(241, 36);
            this.LV_Calibration.Name = "LV_Calibration";
            this.LV_Calibration.Size = new System.Drawing.Size(142, 129);
            this.LV_Calibration.TabIndex = 18;
            this.LV_Calibration.UseCompatibleStateImageBehavior = false;
            this.LV_Calibration.View = System.Windows.Forms.View.Details;
            // 
            // BUT_Sensor_Kalibrieren
            // 
            this.BUT_Sensor_Kalibrieren.Location = new System.Drawing.Point(389, 36);
            this.BUT_Sensor_Kalibrieren.Name = "BUT_Sensor_Kalibrieren";
            this.BUT_Sensor_Kalibrieren.Size = new System.Drawing.Size(52, 23);
            this.BUT_Sensor_Kalibrieren.TabIndex = 12;
            this.BUT_Sensor_Kalibrieren.Text = "Kalibr.";
            this.BUT_Sensor_Kalibrieren.UseVisualStyleBackColor = true;
            this.BUT_Sensor_Kalibrieren.Click += new System.EventHandler(this.BUT_Sensor_Kalibrieren_Click);
            // 
            // BUT_Sensor_Kalibrierung_Clear
            // 
            this.BUT_Sensor_Kalibrierung_Clear.Location = new System.Drawing.Point(389, 65);
            this.BUT_Sensor_Kalibrierung_Clear.Name = "BUT_Sensor_Kalibrierung_Clear";
            this.BUT_Sensor_Kalibrierung_Clear.Size = new System.Drawing.Size(52, 23);
            this.BUT_Sensor_Kalibrierung_Clear.TabIndex = 15;
            this.BUT_Sensor_Kalibrierung_Clear.Text = "Clear";
            this.BUT_Sensor_Kalibrierung_Clear.UseVisualStyleBackColor = true;
            this.BUT_Sensor_Kalibrierung_Clear.Click += new System.EventHandler(this.BUT_Sensor_Kalibrierung_Clear_Click);
            // 
            // GrpB_Stiel
            // 
            this.GrpB_Stiel.Controls.Add(this.label51);
            this.GrpB_Stiel.Controls.Add(this.label52);
            this.GrpB_Stiel.Controls.Add(this.LBL_Stiel_DeltaH);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos2_Z);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos2_Y);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos2_X);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos1_Z);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos1_Y);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielPos1_X);
            this.GrpB_Stiel.Controls.Add(this.label35);
            this.GrpB_Stiel.Controls.Add(this.label36);
            this.GrpB_Stiel.Controls.Add(this.label37);
            this.GrpB_Stiel.Controls.Add(this.NUD_StielLaengeFH);
            this.GrpB_Stiel.Controls.Add(this.NUD_StielLaengeDF);
            this.GrpB_Stiel.Controls.Add(this.NUD_StielLaengeGD);
            this.GrpB_Stiel.Controls.Add(this.LBL_StielNeigungX);
            this.GrpB_Stiel.Controls.Add(this.label11);
            this.GrpB_Stiel.Controls.Add(this.NUD_StielLaenge);
            this.GrpB_Stiel.Controls.Add(this.label12);
            this.GrpB_Stiel.Controls.Add(this.NUD_StielNeigungX);
            this.GrpB_Stiel.Location = new System.Drawing.Point(451, 270);
            this.GrpB_Stiel.Name = "GrpB_Stiel";
            this.GrpB_Stiel.Size = new System.Drawing.Size(210, 254);
            this.GrpB_Stiel.TabIndex = 17;
            this.GrpB_Stiel.TabStop = false;
            this.GrpB_Stiel.Text = "Stiel";
            // 
            // label51
            // 
            this.label51.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(97, 174);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(37, 13);
            this.label51.TabIndex = 55;
            this.label51.Text = "Pos 2:";
            // 
            // label52
            // 
            this.label52.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(7, 174);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(37, 13);
            this.label52.TabIndex = 54;
            this.label52.Text = "Pos 1:";
            // 
            // LBL_Stiel_DeltaH
            // 
            this.LBL_Stiel_DeltaH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Stiel_DeltaH.AutoSize = true;
            this.LBL_Stiel_DeltaH.Location = new System.Drawing.Point(7, 232);
            this.LBL_Stiel_DeltaH.Name = "LBL_Stiel_DeltaH";
            this.LBL_Stiel_DeltaH.Size = new System.Drawing.Size(46, 13);
            this.LBL_Stiel_DeltaH.TabIndex = 53;
            this.LBL_Stiel_DeltaH.Text = "Delta H:";
            // 
            // LBL_StielPos2_Z
            // 
            this.LBL_StielPos2_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos2_Z.AutoSize = true;
            this.LBL_StielPos2_Z.Location = new System.Drawing.Point(99, 219);
            this.LBL_StielPos2_Z.Name = "LBL_StielPos2_Z";
            this.LBL_StielPos2_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos2_Z.TabIndex = 52;
            this.LBL_StielPos2_Z.Text = "Z:";
            // 
            // LBL_StielPos2_Y
            // 
            this.LBL_StielPos2_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos2_Y.AutoSize = true;
            this.LBL_StielPos2_Y.Location = new System.Drawing.Point(99, 207);
            this.LBL_StielPos2_Y.Name = "LBL_StielPos2_Y";
            this.LBL_StielPos2_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos2_Y.TabIndex = 51;
            this.LBL_StielPos2_Y.Text = "Y:";
            // 
            // LBL_StielPos2_X
            // 
            this.LBL_StielPos2_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos2_X.AutoSize = true;
            this.LBL_StielPos2_X.Location = new System.Drawing.Point(99, 194);
            this.LBL_StielPos2_X.Name = "LBL_StielPos2_X";
            this.LBL_StielPos2_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos2_X.TabIndex = 50;
            this.LBL_StielPos2_X.Text = "X:";
            // 
            // LBL_StielPos1_Z
            // 
            this.LBL_StielPos1_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos1_Z.AutoSize = true;
            this.LBL_StielPos1_Z.Location = new System.Drawing.Point(7, 219);
            this.LBL_StielPos1_Z.Name = "LBL_StielPos1_Z";
            this.LBL_StielPos1_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos1_Z.TabIndex = 49;
            this.LBL_StielPos1_Z.Text = "Z:";
            // 
            // LBL_StielPos1_Y
            // 
            this.LBL_StielPos1_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos1_Y.AutoSize = true;
            this.LBL_StielPos1_Y.Location = new System.Drawing.Point(7, 207);
            this.LBL_StielPos1_Y.Name = "LBL_StielPos1_Y";
            this.LBL_StielPos1_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos1_Y.TabIndex = 48;
            this.LBL_StielPos1_Y.Text = "Y:";
            // 
            // LBL_StielPos1_X
            // 
            this.LBL_StielPos1_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StielPos1_X.AutoSize = true;
            this.LBL_StielPos1_X.Location = new System.Drawing.Point(7, 194);
            this.LBL_StielPos1_X.Name = "LBL_StielPos1_X";
            this.LBL_StielPos1_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_StielPos1_X.TabIndex = 47;
            this.LBL_StielPos1_X.Text = "X:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Location = new System.Drawing.Point(7, 92);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(57, 13);
            this.label35.TabIndex = 46;
            this.label35.Text = "Länge FH:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Blue;
            this.label36.Location = new System.Drawing.Point(6, 68);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(57, 13);
            this.label36.TabIndex = 45;
            this.label36.Text = "Länge DF:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Blue;
            this.label37.Location = new System.Drawing.Point(7, 46);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 13);
            this.label37.TabIndex = 44;
            this.label37.Text = "Länge GD:";
            // 
            // NUD_StielLaengeFH
            // 
            this.NUD_StielLaengeFH.DecimalPlaces = 3;
            this.NUD_StielLaengeFH.Enabled = false;
            this.NUD_StielLaengeFH.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_StielLaengeFH.Location = new System.Drawing.Point(92, 89);
            this.NUD_StielLaengeFH.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_StielLaengeFH.Name = "NUD_StielLaengeFH";
            this.NUD_StielLaengeFH.Size = new System.Drawing.Size(72, 20);
            this.NUD_StielLaengeFH.TabIndex = 35;
            this.NUD_StielLaengeFH.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // NUD_StielLaengeDF
            // 
            this.NUD_StielLaengeDF.DecimalPlaces = 3;
            this.NUD_StielLaengeDF.Enabled = false;
            this.NUD_StielLaengeDF.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_StielLaengeDF.Location = new System.Drawing.Point(92, 67);
            this.NUD_StielLaengeDF.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_StielLaengeDF.Name = "NUD_StielLaengeDF";
            this.NUD_StielLaengeDF.Size = new System.Drawing.Size(72, 20);
            this.NUD_StielLaengeDF.TabIndex = 34;
            this.NUD_StielLaengeDF.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // NUD_StielLaengeGD
            // 
            this.NUD_StielLaengeGD.DecimalPlaces = 3;
            this.NUD_StielLaengeGD.Enabled = false;
            this.NUD_StielLaengeGD.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_StielLaengeGD.Location = new System.Drawing.Point(92, 44);
            this.NUD_StielLaengeGD.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_StielLaengeGD.Name = "NUD_StielLaengeGD";
            this.NUD_StielLaengeGD.Size = new System.Drawing.Size(72, 20);
            this.NUD_StielLaengeGD.TabIndex = 33;
            this.NUD_StielLaengeGD.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // LBL_StielNeigungX
            // 
            this.LBL_StielNeigungX.AutoSize = true;
            this.LBL_StielNeigungX.Location = new System.Drawing.Point(89, 138);
            this.LBL_StielNeigungX.Name = "LBL_StielNeigungX";
            this.LBL_StielNeigungX.Size = new System.Drawing.Size(35, 13);
            this.LBL_StielNeigungX.TabIndex = 32;
            this.LBL_StielNeigungX.Text = "label2";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Länge:";
            // 
            // NUD_StielLaenge
            // 
            this.NUD_StielLaenge.DecimalPlaces = 3;
            this.NUD_StielLaenge.Enabled = false;
            this.NUD_StielLaenge.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_StielLaenge.Location = new System.Drawing.Point(92, 20);
            this.NUD_StielLaenge.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_StielLaenge.Name = "NUD_StielLaenge";
            this.NUD_StielLaenge.Size = new System.Drawing.Size(72, 20);
            this.NUD_StielLaenge.TabIndex = 27;
            this.NUD_StielLaenge.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(7, 117);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Neigung:";
            // 
            // NUD_StielNeigungX
            // 
            this.NUD_StielNeigungX.DecimalPlaces = 3;
            this.NUD_StielNeigungX.Location = new System.Drawing.Point(92, 115);
            this.NUD_StielNeigungX.Maximum = new decimal(new int[] { 450, 0, 0, 0 });
            this.NUD_StielNeigungX.Minimum = new decimal(new int[] { 450, 0, 0, -2147483648 });
            this.NUD_StielNeigungX.Name = "NUD_StielNeigungX";
            this.NUD_StielNeigungX.Size = new System.Drawing.Size(103, 20);
            this.NUD_StielNeigungX.TabIndex = 4;
            this.NUD_StielNeigungX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.LBL_BasePntAusleger1_Z);
            this.groupBox4.Controls.Add(this.LBL_BasePntAusleger1_Y);
            this.groupBox4.Controls.Add(this.LBL_BasePntAusleger1_X);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.LBL_BasePntGPS_Z);
            this.groupBox4.Controls.Add(this.LBL_BasePntGPS_Y);
            this.groupBox4.Controls.Add(this.LBL_BasePntGPS_X);
            this.groupBox4.Controls.Add(this.LBL_BasePnt_Z);
            this.groupBox4.Controls.Add(this.LBL_Dist_GPS);
            this.groupBox4.Controls.Add(this.LBL_BasePnt_Y);
            this.groupBox4.Controls.Add(this.LBL_BasePnt_X);
            this.groupBox4.Location = new System.Drawing.Point(235, 27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(175, 221);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Drehkreuz";
            // 
            // LBL_BasePntAusleger1_Z
            // 
            this.LBL_BasePntAusleger1_Z.AutoSize = true;
            this.LBL_BasePntAusleger1_Z.Location = new System.Drawing.Point(93, 170);
            this.LBL_BasePntAusleger1_Z.Name = "LBL_BasePntAusleger1_Z";
            this.LBL_BasePntAusleger1_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntAusleger1_Z.TabIndex = 16;
            this.LBL_BasePntAusleger1_Z.Text = "Z:";
            // 
            // LBL_BasePntAusleger1_Y
            // 
            this.LBL_BasePntAusleger1_Y.AutoSize = true;
            this.LBL_BasePntAusleger1_Y.Location = new System.Drawing.Point(93, 152);
            this.LBL_BasePntAusleger1_Y.Name = "LBL_BasePntAusleger1_Y";
            this.LBL_BasePntAusleger1_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntAusleger1_Y.TabIndex = 15;
            this.LBL_BasePntAusleger1_Y.Text = "Y:";
            // 
            // LBL_BasePntAusleger1_X
            // 
            this.LBL_BasePntAusleger1_X.AutoSize = true;
            this.LBL_BasePntAusleger1_X.Location = new System.Drawing.Point(93, 137);
            this.LBL_BasePntAusleger1_X.Name = "LBL_BasePntAusleger1_X";
            this.LBL_BasePntAusleger1_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntAusleger1_X.TabIndex = 14;
            this.LBL_BasePntAusleger1_X.Text = "X:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(93, 113);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 13);
            this.label30.TabIndex = 13;
            this.label30.Text = "Ausleger1:";
            // 
            // LBL_BasePntGPS_Z
            // 
            this.LBL_BasePntGPS_Z.AutoSize = true;
            this.LBL_BasePntGPS_Z.Location = new System.Drawing.Point(6, 170);
            this.LBL_BasePntGPS_Z.Name = "LBL_BasePntGPS_Z";
            this.LBL_BasePntGPS_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntGPS_Z.TabIndex = 12;
            this.LBL_BasePntGPS_Z.Text = "Z:";
            // 
            // LBL_BasePntGPS_Y
            // 
            this.LBL_BasePntGPS_Y.AutoSize = true;
            this.LBL_BasePntGPS_Y.Location = new System.Drawing.Point(6, 152);
            this.LBL_BasePntGPS_Y.Name = "LBL_BasePntGPS_Y";
            this.LBL_BasePntGPS_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntGPS_Y.TabIndex = 11;
            this.LBL_BasePntGPS_Y.Text = "Y:";
            // 
            // LBL_BasePntGPS_X
            // 
            this.LBL_BasePntGPS_X.AutoSize = true;
            this.LBL_BasePntGPS_X.Location = new System.Drawing.Point(6, 137);
            this.LBL_BasePntGPS_X.Name = "LBL_BasePntGPS_X";
            this.LBL_BasePntGPS_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePntGPS_X.TabIndex = 10;
            this.LBL_BasePntGPS_X.Text = "X:";
            // 
            // LBL_BasePnt_Z
            // 
            this.LBL_BasePnt_Z.AutoSize = true;
            this.LBL_BasePnt_Z.Location = new System.Drawing.Point(6, 81);
            this.LBL_BasePnt_Z.Name = "LBL_BasePnt_Z";
            this.LBL_BasePnt_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePnt_Z.TabIndex = 9;
            this.LBL_BasePnt_Z.Text = "Z:";
            // 
            // LBL_Dist_GPS
            // 
            this.LBL_Dist_GPS.AutoSize = true;
            this.LBL_Dist_GPS.Location = new System.Drawing.Point(6, 113);
            this.LBL_Dist_GPS.Name = "LBL_Dist_GPS";
            this.LBL_Dist_GPS.Size = new System.Drawing.Size(53, 13);
            this.LBL_Dist_GPS.TabIndex = 7;
            this.LBL_Dist_GPS.Text = "Dist GPS:";
            // 
            // LBL_BasePnt_Y
            // 
            this.LBL_BasePnt_Y.AutoSize = true;
            this.LBL_BasePnt_Y.Location = new System.Drawing.Point(6, 55);
            this.LBL_BasePnt_Y.Name = "LBL_BasePnt_Y";
            this.LBL_BasePnt_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePnt_Y.TabIndex = 5;
            this.LBL_BasePnt_Y.Text = "Y:";
            // 
            // LBL_BasePnt_X
            // 
            this.LBL_BasePnt_X.AutoSize = true;
            this.LBL_BasePnt_X.Location = new System.Drawing.Point(6, 29);
            this.LBL_BasePnt_X.Name = "LBL_BasePnt_X";
            this.LBL_BasePnt_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_BasePnt_X.TabIndex = 3;
            this.LBL_BasePnt_X.Text = "X:";
            // 
            // GrpB_Loeffel
            // 
            this.GrpB_Loeffel.Controls.Add(this.ChkB_Schnellwechsler);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelRechts_Z);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelRechts_Y);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelRechts_X);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelMitte_Z);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelMitte_Y);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelMitte_X);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelLinks_Z);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelLinks_Y);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelLinks_X);
            this.GrpB_Loeffel.Controls.Add(this.label2);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelLaengeGH);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelLaengeBJ);
            this.GrpB_Loeffel.Controls.Add(this.label38);
            this.GrpB_Loeffel.Controls.Add(this.label34);
            this.GrpB_Loeffel.Controls.Add(this.label33);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelLaengeGJ);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelLaengeGI);
            this.GrpB_Loeffel.Controls.Add(this.label28);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelLaengeGF);
            this.GrpB_Loeffel.Controls.Add(this.LBL_LoeffelNeigungX);
            this.GrpB_Loeffel.Controls.Add(this.ChkB_LoeffelNeigungY);
            this.GrpB_Loeffel.Controls.Add(this.label22);
            this.GrpB_Loeffel.Controls.Add(this.label21);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelDrehung);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelNeigungY);
            this.GrpB_Loeffel.Controls.Add(this.label20);
            this.GrpB_Loeffel.Controls.Add(this.NUD_LoeffelNeigungX);
            this.GrpB_Loeffel.Location = new System.Drawing.Point(676, 270);
            this.GrpB_Loeffel.Name = "GrpB_Loeffel";
            this.GrpB_Loeffel.Size = new System.Drawing.Size(274, 329);
            this.GrpB_Loeffel.TabIndex = 18;
            this.GrpB_Loeffel.TabStop = false;
            this.GrpB_Loeffel.Text = "Löffel";
            // 
            // ChkB_Schnellwechsler
            // 
            this.ChkB_Schnellwechsler.AutoSize = true;
            this.ChkB_Schnellwechsler.Location = new System.Drawing.Point(9, 140);
            this.ChkB_Schnellwechsler.Name = "ChkB_Schnellwechsler";
            this.ChkB_Schnellwechsler.Size = new System.Drawing.Size(103, 17);
            this.ChkB_Schnellwechsler.TabIndex = 56;
            this.ChkB_Schnellwechsler.Text = "Schnellwechsler";
            this.ChkB_Schnellwechsler.UseVisualStyleBackColor = true;
            this.ChkB_Schnellwechsler.CheckedChanged += new System.EventHandler(this.ChkB_Schnellwechsler_CheckedChanged);
            // 
            // LBL_LoeffelRechts_Z
            // 
            this.LBL_LoeffelRechts_Z.AutoSize = true;
            this.LBL_LoeffelRechts_Z.Location = new System.Drawing.Point(193, 295);
            this.LBL_LoeffelRechts_Z.Name = "LBL_LoeffelRechts_Z";
            this.LBL_LoeffelRechts_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelRechts_Z.TabIndex = 58;
            this.LBL_LoeffelRechts_Z.Text = "Z:";
            // 
            // LBL_LoeffelRechts_Y
            // 
            this.LBL_LoeffelRechts_Y.AutoSize = true;
            this.LBL_LoeffelRechts_Y.Location = new System.Drawing.Point(193, 283);
            this.LBL_LoeffelRechts_Y.Name = "LBL_LoeffelRechts_Y";
            this.LBL_LoeffelRechts_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelRechts_Y.TabIndex = 57;
            this.LBL_LoeffelRechts_Y.Text = "Y:";
            // 
            // LBL_LoeffelRechts_X
            // 
            this.LBL_LoeffelRechts_X.AutoSize = true;
            this.LBL_LoeffelRechts_X.Location = new System.Drawing.Point(193, 270);
            this.LBL_LoeffelRechts_X.Name = "LBL_LoeffelRechts_X";
            this.LBL_LoeffelRechts_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelRechts_X.TabIndex = 56;
            this.LBL_LoeffelRechts_X.Text = "X:";
            // 
            // LBL_LoeffelMitte_Z
            // 
            this.LBL_LoeffelMitte_Z.AutoSize = true;
            this.LBL_LoeffelMitte_Z.Location = new System.Drawing.Point(99, 295);
            this.LBL_LoeffelMitte_Z.Name = "LBL_LoeffelMitte_Z";
            this.LBL_LoeffelMitte_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelMitte_Z.TabIndex = 55;
            this.LBL_LoeffelMitte_Z.Text = "Z:";
            // 
            // LBL_LoeffelMitte_Y
            // 
            this.LBL_LoeffelMitte_Y.AutoSize = true;
            this.LBL_LoeffelMitte_Y.Location = new System.Drawing.Point(99, 283);
            this.LBL_LoeffelMitte_Y.Name = "LBL_LoeffelMitte_Y";
            this.LBL_LoeffelMitte_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelMitte_Y.TabIndex = 54;
            this.LBL_LoeffelMitte_Y.Text = "Y:";
            // 
            // LBL_LoeffelMitte_X
            // 
            this.LBL_LoeffelMitte_X.AutoSize = true;
            this.LBL_LoeffelMitte_X.Location = new System.Drawing.Point(99, 270);
            this.LBL_LoeffelMitte_X.Name = "LBL_LoeffelMitte_X";
            this.LBL_LoeffelMitte_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelMitte_X.TabIndex = 53;
            this.LBL_LoeffelMitte_X.Text = "X:";
            // 
            // LBL_LoeffelLinks_Z
            // 
            this.LBL_LoeffelLinks_Z.AutoSize = true;
            this.LBL_LoeffelLinks_Z.Location = new System.Drawing.Point(7, 295);
            this.LBL_LoeffelLinks_Z.Name = "LBL_LoeffelLinks_Z";
            this.LBL_LoeffelLinks_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelLinks_Z.TabIndex = 52;
            this.LBL_LoeffelLinks_Z.Text = "Z:";
            // 
            // LBL_LoeffelLinks_Y
            // 
            this.LBL_LoeffelLinks_Y.AutoSize = true;
            this.LBL_LoeffelLinks_Y.Location = new System.Drawing.Point(7, 283);
            this.LBL_LoeffelLinks_Y.Name = "LBL_LoeffelLinks_Y";
            this.LBL_LoeffelLinks_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelLinks_Y.TabIndex = 51;
            this.LBL_LoeffelLinks_Y.Text = "Y:";
            // 
            // LBL_LoeffelLinks_X
            // 
            this.LBL_LoeffelLinks_X.AutoSize = true;
            this.LBL_LoeffelLinks_X.Location = new System.Drawing.Point(7, 270);
            this.LBL_LoeffelLinks_X.Name = "LBL_LoeffelLinks_X";
            this.LBL_LoeffelLinks_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_LoeffelLinks_X.TabIndex = 50;
            this.LBL_LoeffelLinks_X.Text = "X:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Länge GH:";
            // 
            // NUD_LoeffelLaengeGH
            // 
            this.NUD_LoeffelLaengeGH.DecimalPlaces = 3;
            this.NUD_LoeffelLaengeGH.Enabled = false;
            this.NUD_LoeffelLaengeGH.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_LoeffelLaengeGH.Location = new System.Drawing.Point(121, 19);
            this.NUD_LoeffelLaengeGH.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_LoeffelLaengeGH.Name = "NUD_LoeffelLaengeGH";
            this.NUD_LoeffelLaengeGH.Size = new System.Drawing.Size(72, 20);
            this.NUD_LoeffelLaengeGH.TabIndex = 46;
            this.NUD_LoeffelLaengeGH.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // NUD_LoeffelLaengeBJ
            // 
            this.NUD_LoeffelLaengeBJ.DecimalPlaces = 3;
            this.NUD_LoeffelLaengeBJ.Enabled = false;
            this.NUD_LoeffelLaengeBJ.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_LoeffelLaengeBJ.Location = new System.Drawing.Point(121, 116);
            this.NUD_LoeffelLaengeBJ.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_LoeffelLaengeBJ.Name = "NUD_LoeffelLaengeBJ";
            this.NUD_LoeffelLaengeBJ.Size = new System.Drawing.Size(72, 20);
            this.NUD_LoeffelLaengeBJ.TabIndex = 45;
            this.NUD_LoeffelLaengeBJ.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Blue;
            this.label38.Location = new System.Drawing.Point(6, 118);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(55, 13);
            this.label38.TabIndex = 44;
            this.label38.Text = "Länge BJ:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Blue;
            this.label34.Location = new System.Drawing.Point(7, 93);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(56, 13);
            this.label34.TabIndex = 43;
            this.label34.Text = "Länge GJ:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Blue;
            this.label33.Location = new System.Drawing.Point(6, 69);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(54, 13);
            this.label33.TabIndex = 42;
            this.label33.Text = "Länge GI:";
            // 
            // NUD_LoeffelLaengeGJ
            // 
            this.NUD_LoeffelLaengeGJ.DecimalPlaces = 3;
            this.NUD_LoeffelLaengeGJ.Enabled = false;
            this.NUD_LoeffelLaengeGJ.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_LoeffelLaengeGJ.Location = new System.Drawing.Point(121, 91);
            this.NUD_LoeffelLaengeGJ.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_LoeffelLaengeGJ.Name = "NUD_LoeffelLaengeGJ";
            this.NUD_LoeffelLaengeGJ.Size = new System.Drawing.Size(72, 20);
            this.NUD_LoeffelLaengeGJ.TabIndex = 41;
            this.NUD_LoeffelLaengeGJ.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // NUD_LoeffelLaengeGI
            // 
            this.NUD_LoeffelLaengeGI.DecimalPlaces = 3;
            this.NUD_LoeffelLaengeGI.Enabled = false;
            this.NUD_LoeffelLaengeGI.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_LoeffelLaengeGI.Location = new System.Drawing.Point(121, 67);
            this.NUD_LoeffelLaengeGI.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_LoeffelLaengeGI.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.NUD_LoeffelLaengeGI.Name = "NUD_LoeffelLaengeGI";
            this.NUD_LoeffelLaengeGI.Size = new System.Drawing.Size(72, 20);
            this.NUD_LoeffelLaengeGI.TabIndex = 40;
            this.NUD_LoeffelLaengeGI.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Blue;
            this.label28.Location = new System.Drawing.Point(7, 47);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(57, 13);
            this.label28.TabIndex = 38;
            this.label28.Text = "Länge GF:";
            // 
            // NUD_LoeffelLaengeGF
            // 
            this.NUD_LoeffelLaengeGF.DecimalPlaces = 3;
            this.NUD_LoeffelLaengeGF.Enabled = false;
            this.NUD_LoeffelLaengeGF.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_LoeffelLaengeGF.Location = new System.Drawing.Point(121, 45);
            this.NUD_LoeffelLaengeGF.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_LoeffelLaengeGF.Name = "NUD_LoeffelLaengeGF";
            this.NUD_LoeffelLaengeGF.Size = new System.Drawing.Size(72, 20);
            this.NUD_LoeffelLaengeGF.TabIndex = 37;
            this.NUD_LoeffelLaengeGF.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // LBL_LoeffelNeigungX
            // 
            this.LBL_LoeffelNeigungX.AutoSize = true;
            this.LBL_LoeffelNeigungX.Location = new System.Drawing.Point(119, 186);
            this.LBL_LoeffelNeigungX.Name = "LBL_LoeffelNeigungX";
            this.LBL_LoeffelNeigungX.Size = new System.Drawing.Size(35, 13);
            this.LBL_LoeffelNeigungX.TabIndex = 33;
            this.LBL_LoeffelNeigungX.Text = "label2";
            // 
            // ChkB_LoeffelNeigungY
            // 
            this.ChkB_LoeffelNeigungY.AutoSize = true;
            this.ChkB_LoeffelNeigungY.Location = new System.Drawing.Point(100, 212);
            this.ChkB_LoeffelNeigungY.Name = "ChkB_LoeffelNeigungY";
            this.ChkB_LoeffelNeigungY.Size = new System.Drawing.Size(15, 14);
            this.ChkB_LoeffelNeigungY.TabIndex = 13;
            this.ChkB_LoeffelNeigungY.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Location = new System.Drawing.Point(6, 210);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 13);
            this.label22.TabIndex = 12;
            this.label22.Text = "Neigung in Y:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Location = new System.Drawing.Point(6, 241);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(50, 13);
            this.label21.TabIndex = 11;
            this.label21.Text = "Rotation:";
            // 
            // NUD_LoeffelDrehung
            // 
            this.NUD_LoeffelDrehung.DecimalPlaces = 2;
            this.NUD_LoeffelDrehung.Location = new System.Drawing.Point(121, 234);
            this.NUD_LoeffelDrehung.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.NUD_LoeffelDrehung.Name = "NUD_LoeffelDrehung";
            this.NUD_LoeffelDrehung.Size = new System.Drawing.Size(74, 20);
            this.NUD_LoeffelDrehung.TabIndex = 10;
            this.NUD_LoeffelDrehung.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // NUD_LoeffelNeigungY
            // 
            this.NUD_LoeffelNeigungY.DecimalPlaces = 3;
            this.NUD_LoeffelNeigungY.Location = new System.Drawing.Point(121, 208);
            this.NUD_LoeffelNeigungY.Maximum = new decimal(new int[] { 450, 0, 0, 0 });
            this.NUD_LoeffelNeigungY.Minimum = new decimal(new int[] { 450, 0, 0, -2147483648 });
            this.NUD_LoeffelNeigungY.Name = "NUD_LoeffelNeigungY";
            this.NUD_LoeffelNeigungY.Size = new System.Drawing.Size(74, 20);
            this.NUD_LoeffelNeigungY.TabIndex = 9;
            this.NUD_LoeffelNeigungY.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(6, 165);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Neigung in X:";
            // 
            // NUD_LoeffelNeigungX
            // 
            this.NUD_LoeffelNeigungX.DecimalPlaces = 3;
            this.NUD_LoeffelNeigungX.Location = new System.Drawing.Point(121, 163);
            this.NUD_LoeffelNeigungX.Maximum = new decimal(new int[] { 450, 0, 0, 0 });
            this.NUD_LoeffelNeigungX.Minimum = new decimal(new int[] { 450, 0, 0, -2147483648 });
            this.NUD_LoeffelNeigungX.Name = "NUD_LoeffelNeigungX";
            this.NUD_LoeffelNeigungX.Size = new System.Drawing.Size(74, 20);
            this.NUD_LoeffelNeigungX.TabIndex = 4;
            this.NUD_LoeffelNeigungX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // GrpB_Ausleger2
            // 
            this.GrpB_Ausleger2.Controls.Add(this.label48);
            this.GrpB_Ausleger2.Controls.Add(this.label47);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos2_Z);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos2_Y);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos2_X);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos1_Z);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos1_Y);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2Pos1_X);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2_DeltaH);
            this.GrpB_Ausleger2.Controls.Add(this.LBL_Ausleger2NeigungX);
            this.GrpB_Ausleger2.Controls.Add(this.label26);
            this.GrpB_Ausleger2.Controls.Add(this.NUD_Ausleger2Laenge);
            this.GrpB_Ausleger2.Controls.Add(this.label32);
            this.GrpB_Ausleger2.Controls.Add(this.NUD_Ausleger2NeigungX);
            this.GrpB_Ausleger2.Location = new System.Drawing.Point(235, 270);
            this.GrpB_Ausleger2.Name = "GrpB_Ausleger2";
            this.GrpB_Ausleger2.Size = new System.Drawing.Size(210, 176);
            this.GrpB_Ausleger2.TabIndex = 19;
            this.GrpB_Ausleger2.TabStop = false;
            this.GrpB_Ausleger2.Text = "Ausleger 2";
            // 
            // label48
            // 
            this.label48.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(104, 93);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(37, 13);
            this.label48.TabIndex = 40;
            this.label48.Text = "Pos 2:";
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(12, 93);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(37, 13);
            this.label47.TabIndex = 39;
            this.label47.Text = "Pos 1:";
            // 
            // LBL_Ausleger2Pos2_Z
            // 
            this.LBL_Ausleger2Pos2_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos2_Z.AutoSize = true;
            this.LBL_Ausleger2Pos2_Z.Location = new System.Drawing.Point(104, 139);
            this.LBL_Ausleger2Pos2_Z.Name = "LBL_Ausleger2Pos2_Z";
            this.LBL_Ausleger2Pos2_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos2_Z.TabIndex = 38;
            this.LBL_Ausleger2Pos2_Z.Text = "Z:";
            // 
            // LBL_Ausleger2Pos2_Y
            // 
            this.LBL_Ausleger2Pos2_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos2_Y.AutoSize = true;
            this.LBL_Ausleger2Pos2_Y.Location = new System.Drawing.Point(104, 127);
            this.LBL_Ausleger2Pos2_Y.Name = "LBL_Ausleger2Pos2_Y";
            this.LBL_Ausleger2Pos2_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos2_Y.TabIndex = 37;
            this.LBL_Ausleger2Pos2_Y.Text = "Y:";
            // 
            // LBL_Ausleger2Pos2_X
            // 
            this.LBL_Ausleger2Pos2_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos2_X.AutoSize = true;
            this.LBL_Ausleger2Pos2_X.Location = new System.Drawing.Point(104, 114);
            this.LBL_Ausleger2Pos2_X.Name = "LBL_Ausleger2Pos2_X";
            this.LBL_Ausleger2Pos2_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos2_X.TabIndex = 36;
            this.LBL_Ausleger2Pos2_X.Text = "X:";
            // 
            // LBL_Ausleger2Pos1_Z
            // 
            this.LBL_Ausleger2Pos1_Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos1_Z.AutoSize = true;
            this.LBL_Ausleger2Pos1_Z.Location = new System.Drawing.Point(12, 139);
            this.LBL_Ausleger2Pos1_Z.Name = "LBL_Ausleger2Pos1_Z";
            this.LBL_Ausleger2Pos1_Z.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos1_Z.TabIndex = 35;
            this.LBL_Ausleger2Pos1_Z.Text = "Z:";
            // 
            // LBL_Ausleger2Pos1_Y
            // 
            this.LBL_Ausleger2Pos1_Y.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos1_Y.AutoSize = true;
            this.LBL_Ausleger2Pos1_Y.Location = new System.Drawing.Point(12, 127);
            this.LBL_Ausleger2Pos1_Y.Name = "LBL_Ausleger2Pos1_Y";
            this.LBL_Ausleger2Pos1_Y.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos1_Y.TabIndex = 34;
            this.LBL_Ausleger2Pos1_Y.Text = "Y:";
            // 
            // LBL_Ausleger2Pos1_X
            // 
            this.LBL_Ausleger2Pos1_X.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2Pos1_X.AutoSize = true;
            this.LBL_Ausleger2Pos1_X.Location = new System.Drawing.Point(12, 114);
            this.LBL_Ausleger2Pos1_X.Name = "LBL_Ausleger2Pos1_X";
            this.LBL_Ausleger2Pos1_X.Size = new System.Drawing.Size(17, 13);
            this.LBL_Ausleger2Pos1_X.TabIndex = 33;
            this.LBL_Ausleger2Pos1_X.Text = "X:";
            // 
            // LBL_Ausleger2_DeltaH
            // 
            this.LBL_Ausleger2_DeltaH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Ausleger2_DeltaH.AutoSize = true;
            this.LBL_Ausleger2_DeltaH.Location = new System.Drawing.Point(12, 152);
            this.LBL_Ausleger2_DeltaH.Name = "LBL_Ausleger2_DeltaH";
            this.LBL_Ausleger2_DeltaH.Size = new System.Drawing.Size(46, 13);
            this.LBL_Ausleger2_DeltaH.TabIndex = 32;
            this.LBL_Ausleger2_DeltaH.Text = "Delta H:";
            // 
            // LBL_Ausleger2NeigungX
            // 
            this.LBL_Ausleger2NeigungX.AutoSize = true;
            this.LBL_Ausleger2NeigungX.Location = new System.Drawing.Point(119, 67);
            this.LBL_Ausleger2NeigungX.Name = "LBL_Ausleger2NeigungX";
            this.LBL_Ausleger2NeigungX.Size = new System.Drawing.Size(35, 13);
            this.LBL_Ausleger2NeigungX.TabIndex = 31;
            this.LBL_Ausleger2NeigungX.Text = "label2";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Blue;
            this.label26.Location = new System.Drawing.Point(7, 22);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 13);
            this.label26.TabIndex = 30;
            this.label26.Text = "Länge:";
            // 
            // NUD_Ausleger2Laenge
            // 
            this.NUD_Ausleger2Laenge.DecimalPlaces = 3;
            this.NUD_Ausleger2Laenge.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.NUD_Ausleger2Laenge.Location = new System.Drawing.Point(122, 20);
            this.NUD_Ausleger2Laenge.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.NUD_Ausleger2Laenge.Name = "NUD_Ausleger2Laenge";
            this.NUD_Ausleger2Laenge.Size = new System.Drawing.Size(72, 20);
            this.NUD_Ausleger2Laenge.TabIndex = 29;
            this.NUD_Ausleger2Laenge.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.NUD_Ausleger2Laenge.DoubleClick += new System.EventHandler(this.NUD_Ausleger2Laenge_DoubleClick);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Red;
            this.label32.Location = new System.Drawing.Point(7, 46);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(50, 13);
            this.label32.TabIndex = 3;
            this.label32.Text = "Neigung:";
            // 
            // NUD_Ausleger2NeigungX
            // 
            this.NUD_Ausleger2NeigungX.DecimalPlaces = 3;
            this.NUD_Ausleger2NeigungX.Location = new System.Drawing.Point(122, 44);
            this.NUD_Ausleger2NeigungX.Maximum = new decimal(new int[] { 450, 0, 0, 0 });
            this.NUD_Ausleger2NeigungX.Minimum = new decimal(new int[] { 450, 0, 0, -2147483648 });
            this.NUD_Ausleger2NeigungX.Name = "NUD_Ausleger2NeigungX";
            this.NUD_Ausleger2NeigungX.Size = new System.Drawing.Size(72, 20);
            this.NUD_Ausleger2NeigungX.TabIndex = 4;
            this.NUD_Ausleger2NeigungX.Value = new decimal(new int[] { 7612, 0, 0, -2147287040 });
            this.NUD_Ausleger2NeigungX.ValueChanged += new System.EventHandler(this.NUD_ValueChanged);
            // 
            // BUT_Save
            // 
            this.BUT_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Save.Location = new System.Drawing.Point(768, 609);
            this.BUT_Save.Name = "BUT_Save";
            this.BUT_Save.Size = new System.Drawing.Size(103, 23);
            this.BUT_Save.TabIndex = 55;
            this.BUT_Save.Text = "Sichern als...";
            this.BUT_Save.UseVisualStyleBackColor = true;
            this.BUT_Save.Click += new System.EventHandler(this.BUT_Save_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RB_Schwenklöffel);
            this.groupBox2.Controls.Add(this.RB_Stiel_Löffel);
            this.groupBox2.Controls.Add(this.RB_Stiel);
            this.groupBox2.Controls.Add(this.RB_Ausleger2);
            this.groupBox2.Controls.Add(this.RB_Ausleger1);
            this.groupBox2.Controls.Add(this.LBL_Sensor_Kalibrierung_Val);
            this.groupBox2.Controls.Add(this.LV_Calibration);
            this.groupBox2.Controls.Add(this.BUT_Sensor_Kalibrieren);
            this.groupBox2.Controls.Add(this.BUT_Sensor_Kalibrierung_Clear);
            this.groupBox2.Location = new System.Drawing.Point(492, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(458, 221);
            this.groupBox2.TabIndex = 59;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sensor Kalibrierung";
            // 
            // RB_Schwenklöffel
            // 
            this.RB_Schwenklöffel.AutoSize = true;
            this.RB_Schwenklöffel.Location = new System.Drawing.Point(109, 43);
            this.RB_Schwenklöffel.Name = "RB_Schwenklöffel";
            this.RB_Schwenklöffel.Size = new System.Drawing.Size(92, 17);
            this.RB_Schwenklöffel.TabIndex = 23;
            this.RB_Schwenklöffel.TabStop = true;
            this.RB_Schwenklöffel.Text = "Schwenklöffel";
            this.RB_Schwenklöffel.UseVisualStyleBackColor = true;
            // 
            // RB_Stiel_Löffel
            // 
            this.RB_Stiel_Löffel.AutoSize = true;
            this.RB_Stiel_Löffel.Location = new System.Drawing.Point(109, 20);
            this.RB_Stiel_Löffel.Name = "RB_Stiel_Löffel";
            this.RB_Stiel_Löffel.Size = new System.Drawing.Size(108, 17);
            this.RB_Stiel_Löffel.TabIndex = 22;
            this.RB_Stiel_Löffel.TabStop = true;
            this.RB_Stiel_Löffel.Text = "Löffelumlenkgest.";
            this.RB_Stiel_Löffel.UseVisualStyleBackColor = true;
            this.RB_Stiel_Löffel.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // RB_Stiel
            // 
            this.RB_Stiel.AutoSize = true;
            this.RB_Stiel.Location = new System.Drawing.Point(6, 66);
            this.RB_Stiel.Name = "RB_Stiel";
            this.RB_Stiel.Size = new System.Drawing.Size(45, 17);
            this.RB_Stiel.TabIndex = 21;
            this.RB_Stiel.TabStop = true;
            this.RB_Stiel.Text = "Stiel";
            this.RB_Stiel.UseVisualStyleBackColor = true;
            this.RB_Stiel.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // RB_Ausleger2
            // 
            this.RB_Ausleger2.AutoSize = true;
            this.RB_Ausleger2.Location = new System.Drawing.Point(6, 43);
            this.RB_Ausleger2.Name = "RB_Ausleger2";
            this.RB_Ausleger2.Size = new System.Drawing.Size(75, 17);
            this.RB_Ausleger2.TabIndex = 20;
            this.RB_Ausleger2.TabStop = true;
            this.RB_Ausleger2.Text = "Ausleger 2";
            this.RB_Ausleger2.UseVisualStyleBackColor = true;
            this.RB_Ausleger2.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // RB_Ausleger1
            // 
            this.RB_Ausleger1.AutoSize = true;
            this.RB_Ausleger1.Location = new System.Drawing.Point(6, 20);
            this.RB_Ausleger1.Name = "RB_Ausleger1";
            this.RB_Ausleger1.Size = new System.Drawing.Size(75, 17);
            this.RB_Ausleger1.TabIndex = 19;
            this.RB_Ausleger1.TabStop = true;
            this.RB_Ausleger1.Text = "Ausleger 1";
            this.RB_Ausleger1.UseVisualStyleBackColor = true;
            this.RB_Ausleger1.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // BUT_ManualData
            // 
            this.BUT_ManualData.Location = new System.Drawing.Point(125, 609);
            this.BUT_ManualData.Name = "BUT_ManualData";
            this.BUT_ManualData.Size = new System.Drawing.Size(100, 23);
            this.BUT_ManualData.TabIndex = 60;
            this.BUT_ManualData.Text = "manuelle Daten";
            this.BUT_ManualData.UseVisualStyleBackColor = true;
            this.BUT_ManualData.Click += new System.EventHandler(this.BUT_ManualData_Click);
            // 
            // FRM_BaggerTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 644);
            this.Controls.Add(this.BUT_ManualData);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BUT_Start1);
            this.Controls.Add(this.BUT_Save);
            this.Controls.Add(this.GrpB_Ausleger2);
            this.Controls.Add(this.GrpB_Loeffel);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.GrpB_Stiel);
            this.Controls.Add(this.GrpB_Ausleger1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BUT_Cancel);
            this.Name = "FRM_BaggerTest";
            this.Text = "FRM_BaggerTest";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_BaggerTest_FormClosing);
            this.Load += new System.EventHandler(this.FRM_BaggerTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Richtung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_PosY)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_RotationSchwenkausleger)).EndInit();
            this.GrpB_Ausleger1.ResumeLayout(false);
            this.GrpB_Ausleger1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger1Laenge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger1NeigungX)).EndInit();
            this.GrpB_Stiel.ResumeLayout(false);
            this.GrpB_Stiel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeFH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaengeGD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielLaenge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_StielNeigungX)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.GrpB_Loeffel.ResumeLayout(false);
            this.GrpB_Loeffel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeBJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelLaengeGF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelDrehung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelNeigungY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LoeffelNeigungX)).EndInit();
            this.GrpB_Ausleger2.ResumeLayout(false);
            this.GrpB_Ausleger2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger2Laenge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Ausleger2NeigungX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NUD_NeigungX;
        private System.Windows.Forms.NumericUpDown NUD_NeigungY;
        private System.Windows.Forms.Button BUT_Cancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown NUD_Richtung;
        private System.Windows.Forms.NumericUpDown NUD_PosX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown NUD_PosZ;
        private System.Windows.Forms.NumericUpDown NUD_PosY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox GrpB_Ausleger1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox GrpB_Stiel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown NUD_StielNeigungX;
        private System.Windows.Forms.Button BUT_Start1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label LBL_Dist_GPS;
        private System.Windows.Forms.Label LBL_BasePnt_Y;
        private System.Windows.Forms.Label LBL_BasePnt_X;
        private System.Windows.Forms.NumericUpDown NUD_Ausleger1NeigungX;
        private System.Windows.Forms.Label LBL_BasePnt_Z;
        private System.Windows.Forms.GroupBox GrpB_Loeffel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelDrehung;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelNeigungY;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelNeigungX;
        private System.Windows.Forms.Button BUT_Sensor_Kalibrieren;
        private System.Windows.Forms.Label LBL_Sensor_Kalibrierung_Val;
        private System.Windows.Forms.Button BUT_Sensor_Kalibrierung_Clear;
        private System.Windows.Forms.CheckBox ChkB_LoeffelNeigungY;
        private System.Windows.Forms.ListView LV_Calibration;
        private System.Windows.Forms.GroupBox GrpB_Ausleger2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown NUD_Ausleger2NeigungX;
        private System.Windows.Forms.Button BUT_Save;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown NUD_Ausleger1Laenge;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown NUD_StielLaenge;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown NUD_Ausleger2Laenge;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton RB_Stiel_Löffel;
        private System.Windows.Forms.RadioButton RB_Stiel;
        private System.Windows.Forms.RadioButton RB_Ausleger2;
        private System.Windows.Forms.RadioButton RB_Ausleger1;
        private System.Windows.Forms.Label LBL_Ausleger1NeigungX;
        private System.Windows.Forms.Label LBL_StielNeigungX;
        private System.Windows.Forms.Label LBL_LoeffelNeigungX;
        private System.Windows.Forms.Label LBL_Ausleger2NeigungX;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelLaengeGF;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelLaengeGJ;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelLaengeGI;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.NumericUpDown NUD_StielLaengeFH;
        private System.Windows.Forms.NumericUpDown NUD_StielLaengeDF;
        private System.Windows.Forms.NumericUpDown NUD_StielLaengeGD;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelLaengeBJ;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown NUD_LoeffelLaengeGH;
        private System.Windows.Forms.Button BUT_ManualData;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label LBL_BasePntGPS_Z;
        private System.Windows.Forms.Label LBL_BasePntGPS_Y;
        private System.Windows.Forms.Label LBL_BasePntGPS_X;
        private System.Windows.Forms.Label LBL_BasePntAusleger1_Z;
        private System.Windows.Forms.Label LBL_BasePntAusleger1_Y;
        private System.Windows.Forms.Label LBL_BasePntAusleger1_X;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label LBL_Ausleger1Pos1_Z;
        private System.Windows.Forms.Label LBL_Ausleger1Pos1_Y;
        private System.Windows.Forms.Label LBL_Ausleger1Pos1_X;
        private System.Windows.Forms.Label LBL_Ausleger1Pos2_Z;
        private System.Windows.Forms.Label LBL_Ausleger1Pos2_Y;
        private System.Windows.Forms.Label LBL_Ausleger1Pos2_X;
        private System.Windows.Forms.Label LBL_Ausleger1_DeltaH;
        private System.Windows.Forms.Label LBL_Ausleger2Pos2_Z;
        private System.Windows.Forms.Label LBL_Ausleger2Pos2_Y;
        private System.Windows.Forms.Label LBL_Ausleger2Pos2_X;
        private System.Windows.Forms.Label LBL_Ausleger2Pos1_Z;
        private System.Windows.Forms.Label LBL_Ausleger2Pos1_Y;
        private System.Windows.Forms.Label LBL_Ausleger2Pos1_X;
        private System.Windows.Forms.Label LBL_Ausleger2_DeltaH;
        private System.Windows.Forms.Label LBL_Stiel_DeltaH;
        private System.Windows.Forms.Label LBL_StielPos2_Z;
        private System.Windows.Forms.Label LBL_StielPos2_Y;
        private System.Windows.Forms.Label LBL_StielPos2_X;
        private System.Windows.Forms.Label LBL_StielPos1_Z;
        private System.Windows.Forms.Label LBL_StielPos1_Y;
        private System.Windows.Forms.Label LBL_StielPos1_X;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label LBL_LoeffelRechts_Z;
        private System.Windows.Forms.Label LBL_LoeffelRechts_Y;
        private System.Windows.Forms.Label LBL_LoeffelRechts_X;
        private System.Windows.Forms.Label LBL_LoeffelMitte_Z;
        private System.Windows.Forms.Label LBL_LoeffelMitte_Y;
        private System.Windows.Forms.Label LBL_LoeffelMitte_X;
        private System.Windows.Forms.Label LBL_LoeffelLinks_Z;
        private System.Windows.Forms.Label LBL_LoeffelLinks_Y;
        private System.Windows.Forms.Label LBL_LoeffelLinks_X;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.RadioButton RB_Schwenklöffel;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown NUD_RotationSchwenkausleger;
        private System.Windows.Forms.CheckBox ChkB_Schnellwechsler;
    }
}
