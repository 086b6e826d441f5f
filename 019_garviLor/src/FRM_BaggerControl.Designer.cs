namespace garviLor
{
  partial class FRM_BaggerControl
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_BaggerControl));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.BUT_Up = new System.Windows.Forms.Button();
      this.BUT_Down = new System.Windows.Forms.Button();
      this.BUT_Left = new System.Windows.Forms.Button();
      this.BUT_Right = new System.Windows.Forms.Button();
      this.BUT_Forward = new System.Windows.Forms.Button();
      this.BUT_Backward = new System.Windows.Forms.Button();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.RB_Ausleger1 = new System.Windows.Forms.RadioButton();
      this.RB_Ausleger2 = new System.Windows.Forms.RadioButton();
      this.RB_Stiel = new System.Windows.Forms.RadioButton();
      this.RB_Loeffel = new System.Windows.Forms.RadioButton();
      this.RB_Bagger = new System.Windows.Forms.RadioButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.ChkB_Schwenkloeffel = new System.Windows.Forms.CheckBox();
      this.BUT_Simulation_On = new Util.CustomButton();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.InitialImage = null;
      this.pictureBox1.Location = new System.Drawing.Point(12, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(552, 379);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // BUT_Up
      // 
      this.BUT_Up.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Up.Location = new System.Drawing.Point(329, 202);
      this.BUT_Up.Name = "BUT_Up";
      this.BUT_Up.Size = new System.Drawing.Size(55, 23);
      this.BUT_Up.TabIndex = 1;
      this.BUT_Up.Text = "auf";
      this.BUT_Up.UseVisualStyleBackColor = false;
      this.BUT_Up.Click += new System.EventHandler(this.BUT_Up_Click);
      // 
      // BUT_Down
      // 
      this.BUT_Down.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Down.Location = new System.Drawing.Point(329, 245);
      this.BUT_Down.Name = "BUT_Down";
      this.BUT_Down.Size = new System.Drawing.Size(55, 23);
      this.BUT_Down.TabIndex = 2;
      this.BUT_Down.Text = "ab";
      this.BUT_Down.UseVisualStyleBackColor = false;
      this.BUT_Down.Click += new System.EventHandler(this.BUT_Down_Click);
      // 
      // BUT_Left
      // 
      this.BUT_Left.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Left.Location = new System.Drawing.Point(151, 231);
      this.BUT_Left.Name = "BUT_Left";
      this.BUT_Left.Size = new System.Drawing.Size(55, 23);
      this.BUT_Left.TabIndex = 3;
      this.BUT_Left.Text = "links";
      this.BUT_Left.UseVisualStyleBackColor = false;
      this.BUT_Left.Click += new System.EventHandler(this.BUT_Left_Click);
      // 
      // BUT_Right
      // 
      this.BUT_Right.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Right.Location = new System.Drawing.Point(233, 231);
      this.BUT_Right.Name = "BUT_Right";
      this.BUT_Right.Size = new System.Drawing.Size(55, 23);
      this.BUT_Right.TabIndex = 4;
      this.BUT_Right.Text = "rechts";
      this.BUT_Right.UseVisualStyleBackColor = false;
      this.BUT_Right.Click += new System.EventHandler(this.BUT_Right_Click);
      // 
      // BUT_Forward
      // 
      this.BUT_Forward.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Forward.Location = new System.Drawing.Point(193, 202);
      this.BUT_Forward.Name = "BUT_Forward";
      this.BUT_Forward.Size = new System.Drawing.Size(55, 23);
      this.BUT_Forward.TabIndex = 5;
      this.BUT_Forward.Text = "vor";
      this.BUT_Forward.UseVisualStyleBackColor = false;
      this.BUT_Forward.Click += new System.EventHandler(this.BUT_Forward_Click);
      // 
      // BUT_Backward
      // 
      this.BUT_Backward.BackColor = System.Drawing.Color.Transparent;
      this.BUT_Backward.Location = new System.Drawing.Point(193, 260);
      this.BUT_Backward.Name = "BUT_Backward";
      this.BUT_Backward.Size = new System.Drawing.Size(55, 23);
      this.BUT_Backward.TabIndex = 6;
      this.BUT_Backward.Text = "zurück";
      this.BUT_Backward.UseVisualStyleBackColor = false;
      this.BUT_Backward.Click += new System.EventHandler(this.BUT_Backward_Click);
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(12, 12);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(269, 59);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox2.TabIndex = 7;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
      this.pictureBox3.Location = new System.Drawing.Point(193, 289);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(191, 74);
      this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox3.TabIndex = 8;
      this.pictureBox3.TabStop = false;
      // 
      // RB_Ausleger1
      // 
      this.RB_Ausleger1.AutoSize = true;
      this.RB_Ausleger1.Location = new System.Drawing.Point(21, 15);
      this.RB_Ausleger1.Name = "RB_Ausleger1";
      this.RB_Ausleger1.Size = new System.Drawing.Size(75, 17);
      this.RB_Ausleger1.TabIndex = 9;
      this.RB_Ausleger1.TabStop = true;
      this.RB_Ausleger1.Text = "Ausleger 1";
      this.RB_Ausleger1.UseVisualStyleBackColor = true;
      this.RB_Ausleger1.CheckedChanged += new System.EventHandler(this.RB_Cl_Booms_CheckedChanged);
      // 
      // RB_Ausleger2
      // 
      this.RB_Ausleger2.AutoSize = true;
      this.RB_Ausleger2.Location = new System.Drawing.Point(21, 38);
      this.RB_Ausleger2.Name = "RB_Ausleger2";
      this.RB_Ausleger2.Size = new System.Drawing.Size(75, 17);
      this.RB_Ausleger2.TabIndex = 10;
      this.RB_Ausleger2.TabStop = true;
      this.RB_Ausleger2.Text = "Ausleger 2";
      this.RB_Ausleger2.UseVisualStyleBackColor = true;
      this.RB_Ausleger2.CheckedChanged += new System.EventHandler(this.RB_Cl_Booms_CheckedChanged);
      // 
      // RB_Stiel
      // 
      this.RB_Stiel.AutoSize = true;
      this.RB_Stiel.Location = new System.Drawing.Point(21, 61);
      this.RB_Stiel.Name = "RB_Stiel";
      this.RB_Stiel.Size = new System.Drawing.Size(45, 17);
      this.RB_Stiel.TabIndex = 11;
      this.RB_Stiel.TabStop = true;
      this.RB_Stiel.Text = "Stiel";
      this.RB_Stiel.UseVisualStyleBackColor = true;
      this.RB_Stiel.CheckedChanged += new System.EventHandler(this.RB_Cl_Booms_CheckedChanged);
      // 
      // RB_Loeffel
      // 
      this.RB_Loeffel.AutoSize = true;
      this.RB_Loeffel.Location = new System.Drawing.Point(13, 38);
      this.RB_Loeffel.Name = "RB_Loeffel";
      this.RB_Loeffel.Size = new System.Drawing.Size(51, 17);
      this.RB_Loeffel.TabIndex = 12;
      this.RB_Loeffel.TabStop = true;
      this.RB_Loeffel.Text = "Löffel";
      this.RB_Loeffel.UseVisualStyleBackColor = true;
      this.RB_Loeffel.CheckedChanged += new System.EventHandler(this.RB_BaggerLoeffel_CheckedChanged);
      // 
      // RB_Bagger
      // 
      this.RB_Bagger.AutoSize = true;
      this.RB_Bagger.Location = new System.Drawing.Point(13, 15);
      this.RB_Bagger.Name = "RB_Bagger";
      this.RB_Bagger.Size = new System.Drawing.Size(59, 17);
      this.RB_Bagger.TabIndex = 14;
      this.RB_Bagger.TabStop = true;
      this.RB_Bagger.Text = "Bagger";
      this.RB_Bagger.UseVisualStyleBackColor = true;
      this.RB_Bagger.CheckedChanged += new System.EventHandler(this.RB_BaggerLoeffel_CheckedChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.RB_Ausleger1);
      this.panel1.Controls.Add(this.RB_Ausleger2);
      this.panel1.Controls.Add(this.RB_Stiel);
      this.panel1.Location = new System.Drawing.Point(439, 125);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(125, 100);
      this.panel1.TabIndex = 15;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.ChkB_Schwenkloeffel);
      this.panel2.Controls.Add(this.RB_Bagger);
      this.panel2.Controls.Add(this.RB_Loeffel);
      this.panel2.Location = new System.Drawing.Point(12, 125);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(125, 100);
      this.panel2.TabIndex = 16;
      // 
      // ChkB_Schwenkloeffel
      // 
      this.ChkB_Schwenkloeffel.AutoSize = true;
      this.ChkB_Schwenkloeffel.Location = new System.Drawing.Point(13, 77);
      this.ChkB_Schwenkloeffel.Name = "ChkB_Schwenkloeffel";
      this.ChkB_Schwenkloeffel.Size = new System.Drawing.Size(93, 17);
      this.ChkB_Schwenkloeffel.TabIndex = 18;
      this.ChkB_Schwenkloeffel.Text = "Schwenklöffel";
      this.ChkB_Schwenkloeffel.UseVisualStyleBackColor = true;
      this.ChkB_Schwenkloeffel.CheckedChanged += new System.EventHandler(this.ChkB_Schwenkloeffel_CheckedChanged);
      // 
      // BUT_Simulation_On
      // 
      this.BUT_Simulation_On.BackColor = System.Drawing.Color.White;
      this.BUT_Simulation_On.CornerRadius = 60;
      this.BUT_Simulation_On.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.BUT_Simulation_On.ImageIndex = 1;
      this.BUT_Simulation_On.ImageList = this.imageList1;
      this.BUT_Simulation_On.Location = new System.Drawing.Point(474, 302);
      this.BUT_Simulation_On.Name = "BUT_Simulation_On";
      this.BUT_Simulation_On.RoundCorners = Util.Corners.TopLeft | Util.Corners.TopRight | Util.Corners.BottomLeft | Util.Corners.BottomRight;
      this.BUT_Simulation_On.Size = new System.Drawing.Size(61, 61);
      this.BUT_Simulation_On.TabIndex = 17;
      this.BUT_Simulation_On.Click += new System.EventHandler(this.BUT_Simulation_On_Click);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "green_round_button.jpg");
      this.imageList1.Images.SetKeyName(1, "red_round_button.jpg");
      // 
      // FRM_BaggerControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(576, 403);
      this.Controls.Add(this.BUT_Simulation_On);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.pictureBox3);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.BUT_Backward);
      this.Controls.Add(this.BUT_Forward);
      this.Controls.Add(this.BUT_Right);
      this.Controls.Add(this.BUT_Left);
      this.Controls.Add(this.BUT_Down);
      this.Controls.Add(this.BUT_Up);
      this.Controls.Add(this.pictureBox1);
      this.Name = "FRM_BaggerControl";
      this.Text = "FCRM_BaggerControl";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button BUT_Up;
    private System.Windows.Forms.Button BUT_Down;
    private System.Windows.Forms.Button BUT_Left;
    private System.Windows.Forms.Button BUT_Right;
    private System.Windows.Forms.Button BUT_Forward;
    private System.Windows.Forms.Button BUT_Backward;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.RadioButton RB_Ausleger1;
    private System.Windows.Forms.RadioButton RB_Ausleger2;
    private System.Windows.Forms.RadioButton RB_Stiel;
    private System.Windows.Forms.RadioButton RB_Loeffel;
    private System.Windows.Forms.RadioButton RB_Bagger;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private Util.CustomButton BUT_Simulation_On;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.CheckBox ChkB_Schwenkloeffel;
  }
}
