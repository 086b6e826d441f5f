namespace garviLor
{
    partial class FRM_Bagger_Calibration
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
        /// </summary>
        private void InitializeComponent()
        {
            this.LV_Data = new System.Windows.Forms.ListView();
            this.NUD_DeltaH = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.NUD_NeigungX = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.BUT_Kalibrierung_Add = new System.Windows.Forms.Button();
            this.BUT_Kalibrieren = new System.Windows.Forms.Button();
            this.BUT_Kalibrierung_Clear = new System.Windows.Forms.Button();
            this.LBL_Kalibrierung_Val = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LBL_StandardAbw = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.NUD_Offset = new System.Windows.Forms.NumericUpDown();
            this.BUT_Add_Offset = new System.Windows.Forms.Button();
            this.BUT_Kalibrierung_Del = new System.Windows.Forms.Button();
            this.BUT_Kalibrierung_Modi = new System.Windows.Forms.Button();
            this.BUT_Save = new System.Windows.Forms.Button();
            this.BUT_Load = new System.Windows.Forms.Button();
            this.ChkB_CW = new System.Windows.Forms.CheckBox();
            this.BUT_Sub_Offset = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.NUD_ProbeWkl = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.LBL_ProbeX = new System.Windows.Forms.Label();
            this.LBL_ProbeZ = new System.Windows.Forms.Label();
            this.LBL_ProbeWklNorm = new System.Windows.Forms.Label();
            this.BUT_Ok = new System.Windows.Forms.Button();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.NUD_Length = new System.Windows.Forms.NumericUpDown();
            this.ChkB_Eingedreht = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ChkB_IsTiltBucketSensor = new System.Windows.Forms.CheckBox();
            this.vdBaseControl1 = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.BUT_Draw = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_DeltaH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_ProbeWkl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Length)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LV_Data
            // 
            this.LV_Data.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LV_Data.CheckBoxes = true;
            this.LV_Data.FullRowSelect = true;
            this.LV_Data.GridLines = true;
            this.LV_Data.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV_Data.Location = new System.Drawing.Point(12, 12);
            this.LV_Data.Name = "LV_Data";
            this.LV_Data.Size = new System.Drawing.Size(632, 224);
            this.LV_Data.TabIndex = 19;
            this.LV_Data.UseCompatibleStateImageBehavior = false;
            this.LV_Data.View = System.Windows.Forms.View.Details;
            this.LV_Data.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.LV_Data_ItemChecked);
            this.LV_Data.SelectedIndexChanged += new System.EventHandler(this.LV_Data_SelectedIndexChanged);
            // 
            // NUD_DeltaH
            // 
            this.NUD_DeltaH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NUD_DeltaH.DecimalPlaces = 2;
            this.NUD_DeltaH.Location = new System.Drawing.Point(117, 319);
            this.NUD_DeltaH.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.NUD_DeltaH.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.NUD_DeltaH.Name = "NUD_DeltaH";
            this.NUD_DeltaH.Size = new System.Drawing.Size(72, 20);
            this.NUD_DeltaH.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 295);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Winkel:";
            // 
            // NUD_NeigungX
            // 
            this.NUD_NeigungX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NUD_NeigungX.DecimalPlaces = 3;
            this.NUD_NeigungX.Location = new System.Drawing.Point(117, 293);
            this.NUD_NeigungX.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.NUD_NeigungX.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.NUD_NeigungX.Name = "NUD_NeigungX";
            this.NUD_NeigungX.Size = new System.Drawing.Size(72, 20);
            this.NUD_NeigungX.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 321);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Höhe:";
            // 
            // BUT_Kalibrierung_Add
            // 
            this.BUT_Kalibrierung_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Kalibrierung_Add.Location = new System.Drawing.Point(15, 378);
            this.BUT_Kalibrierung_Add.Name = "BUT_Kalibrierung_Add";
            this.BUT_Kalibrierung_Add.Size = new System.Drawing.Size(52, 23);
            this.BUT_Kalibrierung_Add.TabIndex = 26;
            this.BUT_Kalibrierung_Add.Text = "Add";
            this.BUT_Kalibrierung_Add.UseVisualStyleBackColor = true;
            this.BUT_Kalibrierung_Add.Click += new System.EventHandler(this.BUT_Kalibrierung_Add_Click);
            // 
            // BUT_Kalibrieren
            // 
            this.BUT_Kalibrieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Kalibrieren.Location = new System.Drawing.Point(189, 378);
            this.BUT_Kalibrieren.Name = "BUT_Kalibrieren";
            this.BUT_Kalibrieren.Size = new System.Drawing.Size(52, 23);
            this.BUT_Kalibrieren.TabIndex = 24;
            this.BUT_Kalibrieren.Text = "Kalibr.";
            this.BUT_Kalibrieren.UseVisualStyleBackColor = true;
            this.BUT_Kalibrieren.Click += new System.EventHandler(this.BUT_Kalibrieren_Click);
            // 
            // BUT_Kalibrierung_Clear
            // 
            this.BUT_Kalibrierung_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Kalibrierung_Clear.Location = new System.Drawing.Point(247, 378);
            this.BUT_Kalibrierung_Clear.Name = "BUT_Kalibrierung_Clear";
            this.BUT_Kalibrierung_Clear.Size = new System.Drawing.Size(52, 23);
            this.BUT_Kalibrierung_Clear.TabIndex = 25;
            this.BUT_Kalibrierung_Clear.Text = "Clear";
            this.BUT_Kalibrierung_Clear.UseVisualStyleBackColor = true;
            this.BUT_Kalibrierung_Clear.Click += new System.EventHandler(this.BUT_Kalibrierung_Clear_Click);
            // 
            // LBL_Kalibrierung_Val
            // 
            this.LBL_Kalibrierung_Val.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_Kalibrierung_Val.AutoSize = true;
            this.LBL_Kalibrierung_Val.Location = new System.Drawing.Point(322, 295);
            this.LBL_Kalibrierung_Val.Name = "LBL_Kalibrierung_Val";
            this.LBL_Kalibrierung_Val.Size = new System.Drawing.Size(22, 13);
            this.LBL_Kalibrierung_Val.TabIndex = 27;
            this.LBL_Kalibrierung_Val.Text = "0.0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(216, 295);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Additionskonstante:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(216, 321);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Standardabw.:";
            // 
            // LBL_StandardAbw
            // 
            this.LBL_StandardAbw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_StandardAbw.AutoSize = true;
            this.LBL_StandardAbw.Location = new System.Drawing.Point(322, 321);
            this.LBL_StandardAbw.Name = "LBL_StandardAbw";
            this.LBL_StandardAbw.Size = new System.Drawing.Size(22, 13);
            this.LBL_StandardAbw.TabIndex = 29;
            this.LBL_StandardAbw.Text = "0.0";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 347);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "Offset:";
            // 
            // NUD_Offset
            // 
            this.NUD_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NUD_Offset.DecimalPlaces = 2;
            this.NUD_Offset.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.NUD_Offset.Location = new System.Drawing.Point(117, 345);
            this.NUD_Offset.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.NUD_Offset.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.NUD_Offset.Name = "NUD_Offset";
            this.NUD_Offset.Size = new System.Drawing.Size(72, 20);
            this.NUD_Offset.TabIndex = 31;
            // 
            // BUT_Add_Offset
            // 
            this.BUT_Add_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Add_Offset.Location = new System.Drawing.Point(219, 342);
            this.BUT_Add_Offset.Name = "BUT_Add_Offset";
            this.BUT_Add_Offset.Size = new System.Drawing.Size(97, 23);
            this.BUT_Add_Offset.TabIndex = 33;
            this.BUT_Add_Offset.Text = "Add Offset";
            this.BUT_Add_Offset.UseVisualStyleBackColor = true;
            this.BUT_Add_Offset.Click += new System.EventHandler(this.BUT_Add_Offset_Click);
            // 
            // BUT_Kalibrierung_Del
            // 
            this.BUT_Kalibrierung_Del.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Kalibrierung_Del.Location = new System.Drawing.Point(131, 378);
            this.BUT_Kalibrierung_Del.Name = "BUT_Kalibrierung_Del";
            this.BUT_Kalibrierung_Del.Size = new System.Drawing.Size(52, 23);
            this.BUT_Kalibrierung_Del.TabIndex = 34;
            this.BUT_Kalibrierung_Del.Text = "Del";
            this.BUT_Kalibrierung_Del.UseVisualStyleBackColor = true;
            this.BUT_Kalibrierung_Del.Click += new System.EventHandler(this.BUT_Kalibrierung_Del_Click);
            // 
            // BUT_Kalibrierung_Modi
            // 
            this.BUT_Kalibrierung_Modi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Kalibrierung_Modi.Location = new System.Drawing.Point(73, 378);
            this.BUT_Kalibrierung_Modi.Name = "BUT_Kalibrierung_Modi";
            this.BUT_Kalibrierung_Modi.Size = new System.Drawing.Size(52, 23);
            this.BUT_Kalibrierung_Modi.TabIndex = 35;
            this.BUT_Kalibrierung_Modi.Text = "Modi";
            this.BUT_Kalibrierung_Modi.UseVisualStyleBackColor = true;
            this.BUT_Kalibrierung_Modi.Click += new System.EventHandler(this.BUT_Kalibrierung_Modi_Click);
            // 
            // BUT_Save
            // 
            this.BUT_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Save.Location = new System.Drawing.Point(534, 378);
            this.BUT_Save.Name = "BUT_Save";
            this.BUT_Save.Size = new System.Drawing.Size(52, 23);
            this.BUT_Save.TabIndex = 36;
            this.BUT_Save.Text = "Save";
            this.BUT_Save.UseVisualStyleBackColor = true;
            this.BUT_Save.Click += new System.EventHandler(this.BUT_Save_Click);
            // 
            // BUT_Load
            // 
            this.BUT_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Load.Location = new System.Drawing.Point(592, 378);
            this.BUT_Load.Name = "BUT_Load";
            this.BUT_Load.Size = new System.Drawing.Size(52, 23);
            this.BUT_Load.TabIndex = 37;
            this.BUT_Load.Text = "Load";
            this.BUT_Load.UseVisualStyleBackColor = true;
            this.BUT_Load.Click += new System.EventHandler(this.BUT_Load_Click);
            // 
            // ChkB_CW
            // 
            this.ChkB_CW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkB_CW.AutoSize = true;
            this.ChkB_CW.Location = new System.Drawing.Point(461, 294);
            this.ChkB_CW.Name = "ChkB_CW";
            this.ChkB_CW.Size = new System.Drawing.Size(44, 17);
            this.ChkB_CW.TabIndex = 38;
            this.ChkB_CW.Text = "CW";
            this.ChkB_CW.UseVisualStyleBackColor = true;
            this.ChkB_CW.CheckedChanged += new System.EventHandler(this.ChkB_CW_CheckedChanged);
            // 
            // BUT_Sub_Offset
            // 
            this.BUT_Sub_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Sub_Offset.Location = new System.Drawing.Point(334, 342);
            this.BUT_Sub_Offset.Name = "BUT_Sub_Offset";
            this.BUT_Sub_Offset.Size = new System.Drawing.Size(97, 23);
            this.BUT_Sub_Offset.TabIndex = 39;
            this.BUT_Sub_Offset.Text = "Sub Offset";
            this.BUT_Sub_Offset.UseVisualStyleBackColor = true;
            this.BUT_Sub_Offset.Click += new System.EventHandler(this.BUT_Sub_Offset_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 41;
            this.label4.Text = "Winkel:";
            // 
            // NUD_ProbeWkl
            // 
            this.NUD_ProbeWkl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NUD_ProbeWkl.DecimalPlaces = 2;
            this.NUD_ProbeWkl.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.NUD_ProbeWkl.Location = new System.Drawing.Point(90, 24);
            this.NUD_ProbeWkl.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.NUD_ProbeWkl.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.NUD_ProbeWkl.Name = "NUD_ProbeWkl";
            this.NUD_ProbeWkl.Size = new System.Drawing.Size(72, 20);
            this.NUD_ProbeWkl.TabIndex = 40;
            this.NUD_ProbeWkl.ValueChanged += new System.EventHandler(this.NUD_ProbeWkl_ValueChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(168, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "fl. Länge:";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(168, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 43;
            this.label8.Text = "Delta Z:";
            // 
            // LBL_ProbeX
            // 
            this.LBL_ProbeX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_ProbeX.AutoSize = true;
            this.LBL_ProbeX.Location = new System.Drawing.Point(237, 26);
            this.LBL_ProbeX.Name = "LBL_ProbeX";
            this.LBL_ProbeX.Size = new System.Drawing.Size(13, 13);
            this.LBL_ProbeX.TabIndex = 45;
            this.LBL_ProbeX.Text = "--";
            // 
            // LBL_ProbeZ
            // 
            this.LBL_ProbeZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_ProbeZ.AutoSize = true;
            this.LBL_ProbeZ.Location = new System.Drawing.Point(237, 48);
            this.LBL_ProbeZ.Name = "LBL_ProbeZ";
            this.LBL_ProbeZ.Size = new System.Drawing.Size(13, 13);
            this.LBL_ProbeZ.TabIndex = 46;
            this.LBL_ProbeZ.Text = "--";
            // 
            // LBL_ProbeWklNorm
            // 
            this.LBL_ProbeWklNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LBL_ProbeWklNorm.AutoSize = true;
            this.LBL_ProbeWklNorm.Location = new System.Drawing.Point(87, 48);
            this.LBL_ProbeWklNorm.Name = "LBL_ProbeWklNorm";
            this.LBL_ProbeWklNorm.Size = new System.Drawing.Size(13, 13);
            this.LBL_ProbeWklNorm.TabIndex = 47;
            this.LBL_ProbeWklNorm.Text = "--";
            // 
            // BUT_Ok
            // 
            this.BUT_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Ok.Location = new System.Drawing.Point(874, 378);
            this.BUT_Ok.Name = "BUT_Ok";
            this.BUT_Ok.Size = new System.Drawing.Size(75, 23);
            this.BUT_Ok.TabIndex = 48;
            this.BUT_Ok.Text = "Ok";
            this.BUT_Ok.UseVisualStyleBackColor = true;
            this.BUT_Ok.Click += new System.EventHandler(this.BUT_Ok_Click);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BUT_Cancel.Location = new System.Drawing.Point(793, 378);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BUT_Cancel.TabIndex = 49;
            this.BUT_Cancel.Text = "Abbrechen";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 244);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 50;
            this.label9.Text = "Länge:";
            // 
            // NUD_Length
            // 
            this.NUD_Length.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NUD_Length.DecimalPlaces = 3;
            this.NUD_Length.Location = new System.Drawing.Point(117, 242);
            this.NUD_Length.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.NUD_Length.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.NUD_Length.Name = "NUD_Length";
            this.NUD_Length.Size = new System.Drawing.Size(72, 20);
            this.NUD_Length.TabIndex = 51;
            this.NUD_Length.DoubleClick += new System.EventHandler(this.NUD_Length_DoubleClick);
            // 
            // ChkB_Eingedreht
            // 
            this.ChkB_Eingedreht.AutoSize = true;
            this.ChkB_Eingedreht.Location = new System.Drawing.Point(15, 275);
            this.ChkB_Eingedreht.Name = "ChkB_Eingedreht";
            this.ChkB_Eingedreht.Size = new System.Drawing.Size(97, 17);
            this.ChkB_Eingedreht.TabIndex = 52;
            this.ChkB_Eingedreht.Text = "m_bEingedreht";
            this.ChkB_Eingedreht.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.NUD_ProbeWkl);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.LBL_ProbeX);
            this.groupBox1.Controls.Add(this.LBL_ProbeZ);
            this.groupBox1.Controls.Add(this.LBL_ProbeWklNorm);
            this.groupBox1.Location = new System.Drawing.Point(534, 265);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 100);
            this.groupBox1.TabIndex = 53;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Probe";
            // 
            // ChkB_IsTiltBucketSensor
            // 
            this.ChkB_IsTiltBucketSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkB_IsTiltBucketSensor.AutoSize = true;
            this.ChkB_IsTiltBucketSensor.Location = new System.Drawing.Point(228, 243);
            this.ChkB_IsTiltBucketSensor.Name = "ChkB_IsTiltBucketSensor";
            this.ChkB_IsTiltBucketSensor.Size = new System.Drawing.Size(142, 17);
            this.ChkB_IsTiltBucketSensor.TabIndex = 54;
            this.ChkB_IsTiltBucketSensor.Text = "ist Schwenklöffel-Sensor";
            this.ChkB_IsTiltBucketSensor.UseVisualStyleBackColor = true;
            this.ChkB_IsTiltBucketSensor.CheckedChanged += new System.EventHandler(this.ChkB_IsTiltBucketSensor_CheckedChanged);
            // 
            // vdBaseControl1
            // 
            this.vdBaseControl1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.vdBaseControl1.AllowDrop = true;
            this.vdBaseControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdBaseControl1.DisableVdrawDxf = false;
            this.vdBaseControl1.EnableAutoGripOn = true;
            this.vdBaseControl1.Location = new System.Drawing.Point(653, 12);
            this.vdBaseControl1.Name = "vdBaseControl1";
            this.vdBaseControl1.Size = new System.Drawing.Size(296, 224);
            this.vdBaseControl1.TabIndex = 55;
            // 
            // BUT_Draw
            // 
            this.BUT_Draw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BUT_Draw.Location = new System.Drawing.Point(650, 378);
            this.BUT_Draw.Name = "BUT_Draw";
            this.BUT_Draw.Size = new System.Drawing.Size(52, 23);
            this.BUT_Draw.TabIndex = 56;
            this.BUT_Draw.Text = "Draw";
            this.BUT_Draw.UseVisualStyleBackColor = true;
            this.BUT_Draw.Click += new System.EventHandler(this.BUT_Draw_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 48);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 48;
            this.label10.Text = "norm Wkl.:";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 61);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 49;
            this.label11.Text = "ccw, 0 = +X:";
            // 
            // FRM_Bagger_Calibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 413);
            this.Controls.Add(this.BUT_Draw);
            this.Controls.Add(this.vdBaseControl1);
            this.Controls.Add(this.ChkB_IsTiltBucketSensor);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ChkB_Eingedreht);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.NUD_Length);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.BUT_Ok);
            this.Controls.Add(this.BUT_Sub_Offset);
            this.Controls.Add(this.ChkB_CW);
            this.Controls.Add(this.BUT_Load);
            this.Controls.Add(this.BUT_Save);
            this.Controls.Add(this.BUT_Kalibrierung_Modi);
            this.Controls.Add(this.BUT_Kalibrierung_Del);
            this.Controls.Add(this.BUT_Add_Offset);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.NUD_Offset);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.LBL_StandardAbw);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LBL_Kalibrierung_Val);
            this.Controls.Add(this.BUT_Kalibrierung_Add);
            this.Controls.Add(this.BUT_Kalibrieren);
            this.Controls.Add(this.BUT_Kalibrierung_Clear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NUD_DeltaH);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.NUD_NeigungX);
            this.Controls.Add(this.LV_Data);
            this.Name = "FRM_Bagger_Calibration";
            this.Text = "FRM_Bagger_Calibration";
            this.Load += new System.EventHandler(this.FRM_Bagger_Calibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NUD_DeltaH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_NeigungX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_ProbeWkl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_Length)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView LV_Data;
        private System.Windows.Forms.NumericUpDown NUD_DeltaH;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BUT_Kalibrierung_Add;
        private System.Windows.Forms.Button BUT_Kalibrieren;
        private System.Windows.Forms.Button BUT_Kalibrierung_Clear;
        private System.Windows.Forms.Label LBL_Kalibrierung_Val;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label LBL_StandardAbw;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NUD_Offset;
        private System.Windows.Forms.Button BUT_Add_Offset;
        private System.Windows.Forms.Button BUT_Kalibrierung_Del;
        private System.Windows.Forms.Button BUT_Kalibrierung_Modi;
        private System.Windows.Forms.Button BUT_Save;
        private System.Windows.Forms.Button BUT_Load;
        private System.Windows.Forms.CheckBox ChkB_CW;
        private System.Windows.Forms.Button BUT_Sub_Offset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown NUD_ProbeWkl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label LBL_ProbeX;
        private System.Windows.Forms.Label LBL_ProbeZ;
        private System.Windows.Forms.Label LBL_ProbeWklNorm;
        internal System.Windows.Forms.NumericUpDown NUD_NeigungX;
        private System.Windows.Forms.Button BUT_Ok;
        private System.Windows.Forms.Button BUT_Cancel;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.NumericUpDown NUD_Length;
        private System.Windows.Forms.CheckBox ChkB_Eingedreht;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ChkB_IsTiltBucketSensor;
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl1;
        private System.Windows.Forms.Button BUT_Draw;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
    }
}
