namespace garviLor
{
  partial class FRM_SensorConfig
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.BUT_Auslegersensor_1 = new System.Windows.Forms.Button();
      this.BUT_Auslegersensor_2 = new System.Windows.Forms.Button();
      this.BUT_Stielsensor1 = new System.Windows.Forms.Button();
      this.BUT_Löffelschwingensensor = new System.Windows.Forms.Button();
      this.BUT_Schwenklöffelsensor = new System.Windows.Forms.Button();
      this.BUT_Rotatorsensor = new System.Windows.Forms.Button();
      this.BUT_OberwagenQuerSensor = new System.Windows.Forms.Button();
      this.PANEL_Settings = new System.Windows.Forms.Panel();
      this.BUT_New_Messung = new System.Windows.Forms.Button();
      this.LBL_Angle = new System.Windows.Forms.Label();
      this.LBL_Height = new System.Windows.Forms.Label();
      this.LBL_Winkel = new System.Windows.Forms.Label();
      this.LBL_StdAbw = new System.Windows.Forms.Label();
      this.LBL_DeltaHeight = new System.Windows.Forms.Label();
      this.LBL_TurnedIn = new System.Windows.Forms.Label();
      this.LBL_UseIt = new System.Windows.Forms.Label();
      this.BUT_CancelMessung = new System.Windows.Forms.Button();
      this.BUT_DeleteMessung = new System.Windows.Forms.Button();
      this.PANEL_Calibration = new System.Windows.Forms.Panel();
      this.BUT_EditSensor = new System.Windows.Forms.Button();
      this.PANEL_SchwenkenTilt = new jaltaVan.Cl_SensorItem_Control();
      this.BUT_OberwagenLgSensor = new System.Windows.Forms.Button();
      this.BUT_Stielsensor2 = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.LBL_Fabrikat = new System.Windows.Forms.Label();
      this.PANEL_Mast = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Schwenkausleger = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_OberwagenQu = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_OberwagenLg = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Rotator = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Schwenklöffel = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Löffel = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Stiel2 = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Stiel = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Verstellausleger = new jaltaVan.Cl_SensorItem_Control();
      this.PANEL_Ausleger = new jaltaVan.Cl_SensorItem_Control();
      this.LBL_CalibRequ = new System.Windows.Forms.Label();
      this.LBL_Port = new System.Windows.Forms.Label();
      this.LBL_Address = new System.Windows.Forms.Label();
      this.LBL_Typ = new System.Windows.Forms.Label();
      this.BUT_Schwenkauslegersensor = new System.Windows.Forms.Button();
      this.panel3 = new System.Windows.Forms.Panel();
      this.BUT_Mast = new System.Windows.Forms.Button();
      this.BUT_SchwenkenTilt = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.PANEL_Calibration.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_BUT_OK
      // 
      this.m_BUT_OK.Click += new System.EventHandler(this.m_BUT_OK_Click);
      // 
      // m_BUT_Cancel
      // 
      this.m_BUT_Cancel.ImageIndex = 1;
      this.m_BUT_Cancel.Text = "";
      this.m_BUT_Cancel.Click += new System.EventHandler(this.m_BUT_Cancel_Click);
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point(0, 872);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::garviLor.Properties.Resources.Hauptlogo_RGB_183x45;
      // 
      // LBL_Caption
      // 
      this.LBL_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Caption.Location = new System.Drawing.Point(639, 23);
      this.LBL_Caption.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.LBL_Caption.Size = new System.Drawing.Size(173, 39);
      this.LBL_Caption.Text = "Sensoren";
      // 
      // BUT_Auslegersensor_1
      // 
      this.BUT_Auslegersensor_1.BackColor = System.Drawing.Color.Silver;
      this.BUT_Auslegersensor_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Auslegersensor_1.Location = new System.Drawing.Point(17, 105);
      this.BUT_Auslegersensor_1.Name = "BUT_Auslegersensor_1";
      this.BUT_Auslegersensor_1.Size = new System.Drawing.Size(257, 56);
      this.BUT_Auslegersensor_1.TabIndex = 3;
      this.BUT_Auslegersensor_1.Text = "Ausleger";
      this.BUT_Auslegersensor_1.UseVisualStyleBackColor = false;
      this.BUT_Auslegersensor_1.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Auslegersensor_2
      // 
      this.BUT_Auslegersensor_2.BackColor = System.Drawing.Color.Silver;
      this.BUT_Auslegersensor_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Auslegersensor_2.Location = new System.Drawing.Point(17, 167);
      this.BUT_Auslegersensor_2.Name = "BUT_Auslegersensor_2";
      this.BUT_Auslegersensor_2.Size = new System.Drawing.Size(257, 56);
      this.BUT_Auslegersensor_2.TabIndex = 4;
      this.BUT_Auslegersensor_2.Text = "Verstellausleger";
      this.BUT_Auslegersensor_2.UseVisualStyleBackColor = false;
      this.BUT_Auslegersensor_2.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Stielsensor1
      // 
      this.BUT_Stielsensor1.BackColor = System.Drawing.Color.Silver;
      this.BUT_Stielsensor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Stielsensor1.Location = new System.Drawing.Point(17, 229);
      this.BUT_Stielsensor1.Name = "BUT_Stielsensor1";
      this.BUT_Stielsensor1.Size = new System.Drawing.Size(257, 56);
      this.BUT_Stielsensor1.TabIndex = 5;
      this.BUT_Stielsensor1.Text = "Stiel";
      this.BUT_Stielsensor1.UseVisualStyleBackColor = false;
      this.BUT_Stielsensor1.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Löffelschwingensensor
      // 
      this.BUT_Löffelschwingensensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_Löffelschwingensensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Löffelschwingensensor.Location = new System.Drawing.Point(17, 353);
      this.BUT_Löffelschwingensensor.Name = "BUT_Löffelschwingensensor";
      this.BUT_Löffelschwingensensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_Löffelschwingensensor.TabIndex = 6;
      this.BUT_Löffelschwingensensor.Text = "Löffelschwinge";
      this.BUT_Löffelschwingensensor.UseVisualStyleBackColor = false;
      this.BUT_Löffelschwingensensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Schwenklöffelsensor
      // 
      this.BUT_Schwenklöffelsensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_Schwenklöffelsensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Schwenklöffelsensor.Location = new System.Drawing.Point(17, 415);
      this.BUT_Schwenklöffelsensor.Name = "BUT_Schwenklöffelsensor";
      this.BUT_Schwenklöffelsensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_Schwenklöffelsensor.TabIndex = 7;
      this.BUT_Schwenklöffelsensor.Text = "Schwenklöffel";
      this.BUT_Schwenklöffelsensor.UseVisualStyleBackColor = false;
      this.BUT_Schwenklöffelsensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Rotatorsensor
      // 
      this.BUT_Rotatorsensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_Rotatorsensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Rotatorsensor.Location = new System.Drawing.Point(17, 787);
      this.BUT_Rotatorsensor.Name = "BUT_Rotatorsensor";
      this.BUT_Rotatorsensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_Rotatorsensor.TabIndex = 8;
      this.BUT_Rotatorsensor.Text = "Rotator (Tilt)";
      this.BUT_Rotatorsensor.UseVisualStyleBackColor = false;
      this.BUT_Rotatorsensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_OberwagenQuerSensor
      // 
      this.BUT_OberwagenQuerSensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_OberwagenQuerSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_OberwagenQuerSensor.Location = new System.Drawing.Point(17, 539);
      this.BUT_OberwagenQuerSensor.Name = "BUT_OberwagenQuerSensor";
      this.BUT_OberwagenQuerSensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_OberwagenQuerSensor.TabIndex = 9;
      this.BUT_OberwagenQuerSensor.Text = "OberwagenQuer";
      this.BUT_OberwagenQuerSensor.UseVisualStyleBackColor = false;
      this.BUT_OberwagenQuerSensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // PANEL_Settings
      // 
      this.PANEL_Settings.AutoScroll = true;
      this.PANEL_Settings.Location = new System.Drawing.Point(7, 71);
      this.PANEL_Settings.Name = "PANEL_Settings";
      this.PANEL_Settings.Size = new System.Drawing.Size(1060, 463);
      this.PANEL_Settings.TabIndex = 12;
      // 
      // BUT_New_Messung
      // 
      this.BUT_New_Messung.BackColor = System.Drawing.Color.Gold;
      this.BUT_New_Messung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_New_Messung.Location = new System.Drawing.Point(778, 742);
      this.BUT_New_Messung.Name = "BUT_New_Messung";
      this.BUT_New_Messung.Size = new System.Drawing.Size(135, 44);
      this.BUT_New_Messung.TabIndex = 13;
      this.BUT_New_Messung.Text = "Neue Messung";
      this.BUT_New_Messung.UseVisualStyleBackColor = false;
      this.BUT_New_Messung.Click += new System.EventHandler(this.BUT_New_Messung_Click);
      // 
      // LBL_Angle
      // 
      this.LBL_Angle.AutoSize = true;
      this.LBL_Angle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Angle.Location = new System.Drawing.Point(23, 33);
      this.LBL_Angle.Name = "LBL_Angle";
      this.LBL_Angle.Size = new System.Drawing.Size(83, 25);
      this.LBL_Angle.TabIndex = 14;
      this.LBL_Angle.Text = "Winkel";
      // 
      // LBL_Height
      // 
      this.LBL_Height.AutoSize = true;
      this.LBL_Height.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Height.Location = new System.Drawing.Point(333, 33);
      this.LBL_Height.Name = "LBL_Height";
      this.LBL_Height.Size = new System.Drawing.Size(67, 25);
      this.LBL_Height.TabIndex = 15;
      this.LBL_Height.Text = "Höhe";
      // 
      // LBL_Winkel
      // 
      this.LBL_Winkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Winkel.Location = new System.Drawing.Point(8, 562);
      this.LBL_Winkel.Name = "LBL_Winkel";
      this.LBL_Winkel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
      this.LBL_Winkel.Size = new System.Drawing.Size(137, 31);
      this.LBL_Winkel.TabIndex = 16;
      this.LBL_Winkel.Text = "----";
      this.LBL_Winkel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LBL_StdAbw
      // 
      this.LBL_StdAbw.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_StdAbw.Location = new System.Drawing.Point(8, 600);
      this.LBL_StdAbw.Name = "LBL_StdAbw";
      this.LBL_StdAbw.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
      this.LBL_StdAbw.Size = new System.Drawing.Size(137, 28);
      this.LBL_StdAbw.TabIndex = 17;
      this.LBL_StdAbw.Text = "----";
      this.LBL_StdAbw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LBL_DeltaHeight
      // 
      this.LBL_DeltaHeight.AutoSize = true;
      this.LBL_DeltaHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_DeltaHeight.Location = new System.Drawing.Point(583, 33);
      this.LBL_DeltaHeight.Name = "LBL_DeltaHeight";
      this.LBL_DeltaHeight.Size = new System.Drawing.Size(129, 25);
      this.LBL_DeltaHeight.TabIndex = 18;
      this.LBL_DeltaHeight.Text = "Delta Höhe";
      // 
      // LBL_TurnedIn
      // 
      this.LBL_TurnedIn.AutoSize = true;
      this.LBL_TurnedIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_TurnedIn.Location = new System.Drawing.Point(178, 33);
      this.LBL_TurnedIn.Name = "LBL_TurnedIn";
      this.LBL_TurnedIn.Size = new System.Drawing.Size(124, 25);
      this.LBL_TurnedIn.TabIndex = 19;
      this.LBL_TurnedIn.Text = "eingedreht";
      // 
      // LBL_UseIt
      // 
      this.LBL_UseIt.AutoSize = true;
      this.LBL_UseIt.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_UseIt.Location = new System.Drawing.Point(796, 33);
      this.LBL_UseIt.Name = "LBL_UseIt";
      this.LBL_UseIt.Size = new System.Drawing.Size(126, 25);
      this.LBL_UseIt.TabIndex = 20;
      this.LBL_UseIt.Text = "verwenden";
      // 
      // BUT_CancelMessung
      // 
      this.BUT_CancelMessung.BackColor = System.Drawing.Color.Gold;
      this.BUT_CancelMessung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_CancelMessung.Location = new System.Drawing.Point(379, 742);
      this.BUT_CancelMessung.Name = "BUT_CancelMessung";
      this.BUT_CancelMessung.Size = new System.Drawing.Size(135, 44);
      this.BUT_CancelMessung.TabIndex = 21;
      this.BUT_CancelMessung.Text = "Abbrechen";
      this.BUT_CancelMessung.UseVisualStyleBackColor = false;
      this.BUT_CancelMessung.Click += new System.EventHandler(this.BUT_CancelMessung_Click);
      // 
      // BUT_DeleteMessung
      // 
      this.BUT_DeleteMessung.BackColor = System.Drawing.Color.Gold;
      this.BUT_DeleteMessung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_DeleteMessung.Location = new System.Drawing.Point(583, 742);
      this.BUT_DeleteMessung.Name = "BUT_DeleteMessung";
      this.BUT_DeleteMessung.Size = new System.Drawing.Size(135, 44);
      this.BUT_DeleteMessung.TabIndex = 22;
      this.BUT_DeleteMessung.Text = "Löschen";
      this.BUT_DeleteMessung.UseVisualStyleBackColor = false;
      this.BUT_DeleteMessung.Click += new System.EventHandler(this.BUT_DeleteMessung_Click);
      // 
      // PANEL_Calibration
      // 
      this.PANEL_Calibration.Controls.Add(this.BUT_EditSensor);
      this.PANEL_Calibration.Controls.Add(this.LBL_Angle);
      this.PANEL_Calibration.Controls.Add(this.PANEL_Settings);
      this.PANEL_Calibration.Controls.Add(this.LBL_UseIt);
      this.PANEL_Calibration.Controls.Add(this.LBL_Height);
      this.PANEL_Calibration.Controls.Add(this.LBL_TurnedIn);
      this.PANEL_Calibration.Controls.Add(this.LBL_Winkel);
      this.PANEL_Calibration.Controls.Add(this.LBL_DeltaHeight);
      this.PANEL_Calibration.Controls.Add(this.LBL_StdAbw);
      this.PANEL_Calibration.Location = new System.Drawing.Point(318, 142);
      this.PANEL_Calibration.Name = "PANEL_Calibration";
      this.PANEL_Calibration.Size = new System.Drawing.Size(1090, 644);
      this.PANEL_Calibration.TabIndex = 23;
      // 
      // BUT_EditSensor
      // 
      this.BUT_EditSensor.BackColor = System.Drawing.Color.Gold;
      this.BUT_EditSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_EditSensor.Location = new System.Drawing.Point(818, 551);
      this.BUT_EditSensor.Name = "BUT_EditSensor";
      this.BUT_EditSensor.Size = new System.Drawing.Size(135, 44);
      this.BUT_EditSensor.TabIndex = 23;
      this.BUT_EditSensor.Text = "Sensor definieren";
      this.BUT_EditSensor.UseVisualStyleBackColor = false;
      this.BUT_EditSensor.Click += new System.EventHandler(this.BUT_EditSensor_Click);
      // 
      // PANEL_SchwenkenTilt
      // 
      this.PANEL_SchwenkenTilt.Address = -1;
      this.PANEL_SchwenkenTilt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_SchwenkenTilt.CalibReq = true;
      this.PANEL_SchwenkenTilt.Fabrikat = "2E";
      this.PANEL_SchwenkenTilt.Location = new System.Drawing.Point(7, 642);
      this.PANEL_SchwenkenTilt.Name = "PANEL_SchwenkenTilt";
      this.PANEL_SchwenkenTilt.Port = "n. def.";
      this.PANEL_SchwenkenTilt.SensorValueChangedDelegate = null;
      this.PANEL_SchwenkenTilt.Size = new System.Drawing.Size(934, 50);
      this.PANEL_SchwenkenTilt.TabIndex = 31;
      this.PANEL_SchwenkenTilt.Typ = "None";
      // 
      // BUT_OberwagenLgSensor
      // 
      this.BUT_OberwagenLgSensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_OberwagenLgSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_OberwagenLgSensor.Location = new System.Drawing.Point(17, 477);
      this.BUT_OberwagenLgSensor.Name = "BUT_OberwagenLgSensor";
      this.BUT_OberwagenLgSensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_OberwagenLgSensor.TabIndex = 25;
      this.BUT_OberwagenLgSensor.Text = "OberwagenLängs";
      this.BUT_OberwagenLgSensor.UseVisualStyleBackColor = false;
      this.BUT_OberwagenLgSensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // BUT_Stielsensor2
      // 
      this.BUT_Stielsensor2.BackColor = System.Drawing.Color.Silver;
      this.BUT_Stielsensor2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Stielsensor2.Location = new System.Drawing.Point(17, 291);
      this.BUT_Stielsensor2.Name = "BUT_Stielsensor2";
      this.BUT_Stielsensor2.Size = new System.Drawing.Size(257, 56);
      this.BUT_Stielsensor2.TabIndex = 26;
      this.BUT_Stielsensor2.Text = "Stielverlängerung";
      this.BUT_Stielsensor2.UseVisualStyleBackColor = false;
      this.BUT_Stielsensor2.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.LBL_Fabrikat);
      this.panel2.Controls.Add(this.PANEL_Mast);
      this.panel2.Controls.Add(this.PANEL_Schwenkausleger);
      this.panel2.Controls.Add(this.PANEL_OberwagenQu);
      this.panel2.Controls.Add(this.PANEL_OberwagenLg);
      this.panel2.Controls.Add(this.PANEL_Rotator);
      this.panel2.Controls.Add(this.PANEL_Schwenklöffel);
      this.panel2.Controls.Add(this.PANEL_Löffel);
      this.panel2.Controls.Add(this.PANEL_Stiel2);
      this.panel2.Controls.Add(this.PANEL_Stiel);
      this.panel2.Controls.Add(this.PANEL_Verstellausleger);
      this.panel2.Controls.Add(this.PANEL_Ausleger);
      this.panel2.Controls.Add(this.PANEL_SchwenkenTilt);
      this.panel2.Controls.Add(this.LBL_CalibRequ);
      this.panel2.Controls.Add(this.LBL_Port);
      this.panel2.Controls.Add(this.LBL_Address);
      this.panel2.Controls.Add(this.LBL_Typ);
      this.panel2.Location = new System.Drawing.Point(318, 86);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(961, 768);
      this.panel2.TabIndex = 27;
      // 
      // LBL_Fabrikat
      // 
      this.LBL_Fabrikat.AutoSize = true;
      this.LBL_Fabrikat.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Fabrikat.Location = new System.Drawing.Point(222, 19);
      this.LBL_Fabrikat.Name = "LBL_Fabrikat";
      this.LBL_Fabrikat.Size = new System.Drawing.Size(98, 25);
      this.LBL_Fabrikat.TabIndex = 23;
      this.LBL_Fabrikat.Text = "Fabrikat";
      // 
      // PANEL_Mast
      // 
      this.PANEL_Mast.Address = -1;
      this.PANEL_Mast.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Mast.CalibReq = true;
      this.PANEL_Mast.Fabrikat = "2E";
      this.PANEL_Mast.Location = new System.Drawing.Point(7, 580);
      this.PANEL_Mast.Name = "PANEL_Mast";
      this.PANEL_Mast.Port = "n. def.";
      this.PANEL_Mast.SensorValueChangedDelegate = null;
      this.PANEL_Mast.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Mast.TabIndex = 22;
      this.PANEL_Mast.Typ = "None";
      // 
      // PANEL_Schwenkausleger
      // 
      this.PANEL_Schwenkausleger.Address = -1;
      this.PANEL_Schwenkausleger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Schwenkausleger.CalibReq = true;
      this.PANEL_Schwenkausleger.Fabrikat = "2E";
      this.PANEL_Schwenkausleger.Location = new System.Drawing.Point(7, 518);
      this.PANEL_Schwenkausleger.Name = "PANEL_Schwenkausleger";
      this.PANEL_Schwenkausleger.Port = "n. def.";
      this.PANEL_Schwenkausleger.SensorValueChangedDelegate = null;
      this.PANEL_Schwenkausleger.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Schwenkausleger.TabIndex = 22;
      this.PANEL_Schwenkausleger.Typ = "None";
      // 
      // PANEL_OberwagenQu
      // 
      this.PANEL_OberwagenQu.Address = -1;
      this.PANEL_OberwagenQu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_OberwagenQu.CalibReq = true;
      this.PANEL_OberwagenQu.Fabrikat = "2E";
      this.PANEL_OberwagenQu.Location = new System.Drawing.Point(7, 456);
      this.PANEL_OberwagenQu.Name = "PANEL_OberwagenQu";
      this.PANEL_OberwagenQu.Port = "n. def.";
      this.PANEL_OberwagenQu.SensorValueChangedDelegate = null;
      this.PANEL_OberwagenQu.Size = new System.Drawing.Size(934, 50);
      this.PANEL_OberwagenQu.TabIndex = 21;
      this.PANEL_OberwagenQu.Typ = "None";
      // 
      // PANEL_OberwagenLg
      // 
      this.PANEL_OberwagenLg.Address = -1;
      this.PANEL_OberwagenLg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_OberwagenLg.CalibReq = true;
      this.PANEL_OberwagenLg.Fabrikat = "2E";
      this.PANEL_OberwagenLg.Location = new System.Drawing.Point(7, 394);
      this.PANEL_OberwagenLg.Name = "PANEL_OberwagenLg";
      this.PANEL_OberwagenLg.Port = "n. def.";
      this.PANEL_OberwagenLg.SensorValueChangedDelegate = null;
      this.PANEL_OberwagenLg.Size = new System.Drawing.Size(934, 50);
      this.PANEL_OberwagenLg.TabIndex = 20;
      this.PANEL_OberwagenLg.Typ = "None";
      // 
      // PANEL_Rotator
      // 
      this.PANEL_Rotator.Address = -1;
      this.PANEL_Rotator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Rotator.CalibReq = true;
      this.PANEL_Rotator.Fabrikat = "2E";
      this.PANEL_Rotator.Location = new System.Drawing.Point(7, 700);
      this.PANEL_Rotator.Name = "PANEL_Rotator";
      this.PANEL_Rotator.Port = "n. def.";
      this.PANEL_Rotator.SensorValueChangedDelegate = null;
      this.PANEL_Rotator.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Rotator.TabIndex = 19;
      this.PANEL_Rotator.Typ = "None";
      // 
      // PANEL_Schwenklöffel
      // 
      this.PANEL_Schwenklöffel.Address = -1;
      this.PANEL_Schwenklöffel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Schwenklöffel.CalibReq = true;
      this.PANEL_Schwenklöffel.Fabrikat = "2E";
      this.PANEL_Schwenklöffel.Location = new System.Drawing.Point(7, 332);
      this.PANEL_Schwenklöffel.Name = "PANEL_Schwenklöffel";
      this.PANEL_Schwenklöffel.Port = "n. def.";
      this.PANEL_Schwenklöffel.SensorValueChangedDelegate = null;
      this.PANEL_Schwenklöffel.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Schwenklöffel.TabIndex = 18;
      this.PANEL_Schwenklöffel.Typ = "None";
      // 
      // PANEL_Löffel
      // 
      this.PANEL_Löffel.Address = -1;
      this.PANEL_Löffel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Löffel.CalibReq = true;
      this.PANEL_Löffel.Fabrikat = "2E";
      this.PANEL_Löffel.Location = new System.Drawing.Point(7, 270);
      this.PANEL_Löffel.Name = "PANEL_Löffel";
      this.PANEL_Löffel.Port = "n. def.";
      this.PANEL_Löffel.SensorValueChangedDelegate = null;
      this.PANEL_Löffel.Size = new System.Drawing.Size (934, 50);
      this.PANEL_Löffel.TabIndex = 17;
      this.PANEL_Löffel.Typ = "None";
      // 
      // PANEL_Stiel2
      // 
      this.PANEL_Stiel2.Address = -1;
      this.PANEL_Stiel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Stiel2.CalibReq = true;
      this.PANEL_Stiel2.Fabrikat = "2E";
      this.PANEL_Stiel2.Location = new System.Drawing.Point(7, 208);
      this.PANEL_Stiel2.Name = "PANEL_Stiel2";
      this.PANEL_Stiel2.Port = "n. def.";
      this.PANEL_Stiel2.SensorValueChangedDelegate = null;
      this.PANEL_Stiel2.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Stiel2.TabIndex = 16;
      this.PANEL_Stiel2.Typ = "None";
      // 
      // PANEL_Stiel
      // 
      this.PANEL_Stiel.Address = -1;
      this.PANEL_Stiel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Stiel.CalibReq = true;
      this.PANEL_Stiel.Fabrikat = "2E";
      this.PANEL_Stiel.Location = new System.Drawing.Point(7, 146);
      this.PANEL_Stiel.Name = "PANEL_Stiel";
      this.PANEL_Stiel.Port = "n. def.";
      this.PANEL_Stiel.SensorValueChangedDelegate = null;
      this.PANEL_Stiel.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Stiel.TabIndex = 15;
      this.PANEL_Stiel.Typ = "None";
      // 
      // PANEL_Verstellausleger
      // 
      this.PANEL_Verstellausleger.Address = -1;
      this.PANEL_Verstellausleger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Verstellausleger.CalibReq = true;
      this.PANEL_Verstellausleger.Fabrikat = "2E";
      this.PANEL_Verstellausleger.Location = new System.Drawing.Point(7, 84);
      this.PANEL_Verstellausleger.Name = "PANEL_Verstellausleger";
      this.PANEL_Verstellausleger.Port = "n. def.";
      this.PANEL_Verstellausleger.SensorValueChangedDelegate = null;
      this.PANEL_Verstellausleger.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Verstellausleger.TabIndex = 14;
      this.PANEL_Verstellausleger.Typ = "None";
      // 
      // PANEL_Ausleger
      // 
      this.PANEL_Ausleger.Address = -1;
      this.PANEL_Ausleger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.PANEL_Ausleger.CalibReq = true;
      this.PANEL_Ausleger.Fabrikat = "2E";
      this.PANEL_Ausleger.Location = new System.Drawing.Point(7, 24);
      this.PANEL_Ausleger.Name = "PANEL_Ausleger";
      this.PANEL_Ausleger.Port = "n. def.";
      this.PANEL_Ausleger.SensorValueChangedDelegate = null;
      this.PANEL_Ausleger.Size = new System.Drawing.Size(934, 50);
      this.PANEL_Ausleger.TabIndex = 13;
      this.PANEL_Ausleger.Typ = "None";
      // 
      // LBL_CalibRequ
      // 
      this.LBL_CalibRequ.AutoSize = true;
      this.LBL_CalibRequ.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_CalibRequ.Location = new System.Drawing.Point(668, 19);
      this.LBL_CalibRequ.Name = "LBL_CalibRequ";
      this.LBL_CalibRequ.Size = new System.Drawing.Size(257, 25);
      this.LBL_CalibRequ.TabIndex = 12;
      this.LBL_CalibRequ.Text = "Kalibrierung vorhanden";
      // 
      // LBL_Port
      // 
      this.LBL_Port.AutoSize = true;
      this.LBL_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Port.Location = new System.Drawing.Point(522, 19);
      this.LBL_Port.Name = "LBL_Port";
      this.LBL_Port.Size = new System.Drawing.Size(55, 25);
      this.LBL_Port.TabIndex = 11;
      this.LBL_Port.Text = "Port";
      // 
      // LBL_Address
      // 
      this.LBL_Address.AutoSize = true;
      this.LBL_Address.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Address.Location = new System.Drawing.Point(414, 19);
      this.LBL_Address.Name = "LBL_Address";
      this.LBL_Address.Size = new System.Drawing.Size(98, 25);
      this.LBL_Address.TabIndex = 10;
      this.LBL_Address.Text = "Adresse";
      // 
      // LBL_Typ
      // 
      this.LBL_Typ.AutoSize = true;
      this.LBL_Typ.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LBL_Typ.Location = new System.Drawing.Point(35, 19);
      this.LBL_Typ.Name = "LBL_Typ";
      this.LBL_Typ.Size = new System.Drawing.Size(51, 25);
      this.LBL_Typ.TabIndex = 9;
      this.LBL_Typ.Text = "Typ";
      // 
      // BUT_Schwenkauslegersensor
      // 
      this.BUT_Schwenkauslegersensor.BackColor = System.Drawing.Color.Silver;
      this.BUT_Schwenkauslegersensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Schwenkauslegersensor.Location = new System.Drawing.Point(17, 601);
      this.BUT_Schwenkauslegersensor.Name = "BUT_Schwenkauslegersensor";
      this.BUT_Schwenkauslegersensor.Size = new System.Drawing.Size(257, 56);
      this.BUT_Schwenkauslegersensor.TabIndex = 28;
      this.BUT_Schwenkauslegersensor.Text = "Schwenkausleger";
      this.BUT_Schwenkauslegersensor.UseVisualStyleBackColor = false;
      this.BUT_Schwenkauslegersensor.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // panel3
      // 
      this.panel3.Location = new System.Drawing.Point(318, 86);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(961, 700);
      this.panel3.TabIndex = 23;
      // 
      // BUT_Mast
      // 
      this.BUT_Mast.BackColor = System.Drawing.Color.Silver;
      this.BUT_Mast.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Mast.Location = new System.Drawing.Point(17, 663);
      this.BUT_Mast.Name = "BUT_Mast";
      this.BUT_Mast.Size = new System.Drawing.Size(257, 56);
      this.BUT_Mast.TabIndex = 29;
      this.BUT_Mast.Text = "Mast";
      this.BUT_Mast.UseVisualStyleBackColor = false;
      // 
      // BUT_SchwenkenTilt
      // 
      this.BUT_SchwenkenTilt.BackColor = System.Drawing.Color.Silver;
      this.BUT_SchwenkenTilt.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_SchwenkenTilt.Location = new System.Drawing.Point(17, 725);
      this.BUT_SchwenkenTilt.Name = "BUT_SchwenkenTilt";
      this.BUT_SchwenkenTilt.Size = new System.Drawing.Size(257, 56);
      this.BUT_SchwenkenTilt.TabIndex = 30;
      this.BUT_SchwenkenTilt.Text = "Schwenken(Tilt)";
      this.BUT_SchwenkenTilt.UseVisualStyleBackColor = false;
      this.BUT_SchwenkenTilt.Click += new System.EventHandler(this.Button_SelectSensor_Click);
      // 
      // FRM_SensorConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(1434, 1024);
      this.Controls.Add(this.BUT_SchwenkenTilt);
      this.Controls.Add(this.BUT_Mast);
      this.Controls.Add(this.BUT_Schwenkauslegersensor);
      this.Controls.Add(this.BUT_Stielsensor2);
      this.Controls.Add(this.BUT_OberwagenLgSensor);
      this.Controls.Add(this.BUT_OberwagenQuerSensor);
      this.Controls.Add(this.BUT_Rotatorsensor);
      this.Controls.Add(this.BUT_Schwenklöffelsensor);
      this.Controls.Add(this.BUT_Löffelschwingensensor);
      this.Controls.Add(this.BUT_Stielsensor1);
      this.Controls.Add(this.BUT_Auslegersensor_2);
      this.Controls.Add(this.BUT_Auslegersensor_1);
      this.Controls.Add(this.PANEL_Calibration);
      this.Controls.Add(this.BUT_New_Messung);
      this.Controls.Add(this.BUT_DeleteMessung);
      this.Controls.Add(this.BUT_CancelMessung);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Name = "FRM_SensorConfig";
      this.Load += new System.EventHandler(this.FRM_SensorConfig_Load);
      this.Controls.SetChildIndex(this.panel2, 0);
      this.Controls.SetChildIndex(this.panel3, 0);
      this.Controls.SetChildIndex(this.BUT_CancelMessung, 0);
      this.Controls.SetChildIndex(this.BUT_DeleteMessung, 0);
      this.Controls.SetChildIndex(this.BUT_New_Messung, 0);
      this.Controls.SetChildIndex(this.PANEL_Calibration, 0);
      this.Controls.SetChildIndex(this.BUT_Auslegersensor_1, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.pictureBox1, 0);
      this.Controls.SetChildIndex(this.LBL_Caption, 0);
      this.Controls.SetChildIndex(this.BUT_Auslegersensor_2, 0);
      this.Controls.SetChildIndex(this.BUT_Stielsensor1, 0);
      this.Controls.SetChildIndex(this.BUT_Löffelschwingensensor, 0);
      this.Controls.SetChildIndex(this.BUT_Schwenklöffelsensor, 0);
      this.Controls.SetChildIndex(this.BUT_Rotatorsensor, 0);
      this.Controls.SetChildIndex(this.BUT_OberwagenQuerSensor, 0);
      this.Controls.SetChildIndex(this.BUT_OberwagenLgSensor, 0);
      this.Controls.SetChildIndex(this.BUT_Stielsensor2, 0);
      this.Controls.SetChildIndex(this.BUT_Schwenkauslegersensor, 0);
      this.Controls.SetChildIndex(this.BUT_Mast, 0);
      this.Controls.SetChildIndex(this.BUT_SchwenkenTilt, 0);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.PANEL_Calibration.ResumeLayout(false);
      this.PANEL_Calibration.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
