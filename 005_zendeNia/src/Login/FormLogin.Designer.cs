namespace zendeNia.Login
{
    partial class FormLogin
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
            this.LBL_Password = new System.Windows.Forms.Label();
            this.TXTBOX_Password = new System.Windows.Forms.TextBox();
            this.BUT_Cancel = new System.Windows.Forms.Button();
            this.BUT_Login = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BUT_ChangeOk = new System.Windows.Forms.Button();
            this.BUT_ChangeCancel = new System.Windows.Forms.Button();
            this.RB_Einsteiger = new System.Windows.Forms.RadioButton();
            this.RB_Expert = new System.Windows.Forms.RadioButton();
            this.LBL_SetUserRole = new System.Windows.Forms.Label();
            this.LBL_Info = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_Password
            // 
            this.LBL_Password.AutoSize = true;
            this.LBL_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Password.Location = new System.Drawing.Point(23, 50);
            this.LBL_Password.Name = "LBL_Password";
            this.LBL_Password.Size = new System.Drawing.Size(92, 24);
            this.LBL_Password.TabIndex = 1;
            this.LBL_Password.Text = "Password";
            // 
            // TXTBOX_Password
            // 
            this.TXTBOX_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXTBOX_Password.Location = new System.Drawing.Point(144, 45);
            this.TXTBOX_Password.Multiline = true;
            this.TXTBOX_Password.Name = "TXTBOX_Password";
            this.TXTBOX_Password.PasswordChar = '.';
            this.TXTBOX_Password.Size = new System.Drawing.Size(164, 29);
            this.TXTBOX_Password.TabIndex = 3;
            this.TXTBOX_Password.Click += new System.EventHandler(this.TXTBOX_Password_Click);
            this.TXTBOX_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.t_KeyDown);
            // 
            // BUT_Cancel
            // 
            this.BUT_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Cancel.Location = new System.Drawing.Point(27, 134);
            this.BUT_Cancel.Name = "BUT_Cancel";
            this.BUT_Cancel.Size = new System.Drawing.Size(88, 39);
            this.BUT_Cancel.TabIndex = 4;
            this.BUT_Cancel.Text = "Cancel";
            this.BUT_Cancel.UseVisualStyleBackColor = true;
            this.BUT_Cancel.Click += new System.EventHandler(this.BUT_Cancel_Click);
            // 
            // BUT_Login
            // 
            this.BUT_Login.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Login.Location = new System.Drawing.Point(219, 134);
            this.BUT_Login.Name = "BUT_Login";
            this.BUT_Login.Size = new System.Drawing.Size(89, 39);
            this.BUT_Login.TabIndex = 5;
            this.BUT_Login.Text = "Login";
            this.BUT_Login.UseVisualStyleBackColor = true;
            this.BUT_Login.Click += new System.EventHandler(this.BUT_Login_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BUT_ChangeOk);
            this.panel1.Controls.Add(this.BUT_ChangeCancel);
            this.panel1.Controls.Add(this.RB_Einsteiger);
            this.panel1.Controls.Add(this.RB_Expert);
            this.panel1.Controls.Add(this.LBL_SetUserRole);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 224);
            this.panel1.TabIndex = 6;
            // 
            // BUT_ChangeOk
            // 
            this.BUT_ChangeOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_ChangeOk.Location = new System.Drawing.Point(217, 134);
            this.BUT_ChangeOk.Name = "BUT_ChangeOk";
            this.BUT_ChangeOk.Size = new System.Drawing.Size(88, 39);
            this.BUT_ChangeOk.TabIndex = 6;
            this.BUT_ChangeOk.Text = "Ok";
            this.BUT_ChangeOk.UseVisualStyleBackColor = true;
            this.BUT_ChangeOk.Click += new System.EventHandler(this.BUT_ChangeOk_Click);
            // 
            // BUT_ChangeCancel
            // 
            this.BUT_ChangeCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_ChangeCancel.Location = new System.Drawing.Point(25, 134);
            this.BUT_ChangeCancel.Name = "BUT_ChangeCancel";
            this.BUT_ChangeCancel.Size = new System.Drawing.Size(88, 39);
            this.BUT_ChangeCancel.TabIndex = 5;
            this.BUT_ChangeCancel.Text = "Cancel";
            this.BUT_ChangeCancel.UseVisualStyleBackColor = true;
            this.BUT_ChangeCancel.Click += new System.EventHandler(this.BUT_ChangeCancel_Click);
            // 
            // RB_Einsteiger
            // 
            this.RB_Einsteiger.AutoSize = true;
            this.RB_Einsteiger.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Einsteiger.Location = new System.Drawing.Point(90, 102);
            this.RB_Einsteiger.Name = "RB_Einsteiger";
            this.RB_Einsteiger.Size = new System.Drawing.Size(98, 24);
            this.RB_Einsteiger.TabIndex = 2;
            this.RB_Einsteiger.TabStop = true;
            this.RB_Einsteiger.Text = "Einsteiger";
            this.RB_Einsteiger.UseVisualStyleBackColor = true;
            this.RB_Einsteiger.CheckedChanged += new System.EventHandler(this.RB_Einsteiger_CheckedChanged);
            // 
            // RB_Expert
            // 
            this.RB_Expert.AutoSize = true;
            this.RB_Expert.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Expert.Location = new System.Drawing.Point(90, 65);
            this.RB_Expert.Name = "RB_Expert";
            this.RB_Expert.Size = new System.Drawing.Size(82, 24);
            this.RB_Expert.TabIndex = 1;
            this.RB_Expert.TabStop = true;
            this.RB_Expert.Text = "Experte";
            this.RB_Expert.UseVisualStyleBackColor = true;
            this.RB_Expert.CheckedChanged += new System.EventHandler(this.RB_Expert_CheckedChanged);
            // 
            // LBL_SetUserRole
            // 
            this.LBL_SetUserRole.AutoSize = true;
            this.LBL_SetUserRole.BackColor = System.Drawing.SystemColors.Control;
            this.LBL_SetUserRole.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_SetUserRole.Location = new System.Drawing.Point(86, 28);
            this.LBL_SetUserRole.Name = "LBL_SetUserRole";
            this.LBL_SetUserRole.Size = new System.Drawing.Size(168, 20);
            this.LBL_SetUserRole.TabIndex = 0;
            this.LBL_SetUserRole.Text = "Setze Benutzerrolle";
            // 
            // LBL_Info
            // 
            this.LBL_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Info.ForeColor = System.Drawing.Color.Red;
            this.LBL_Info.Location = new System.Drawing.Point(25, 198);
            this.LBL_Info.Name = "LBL_Info";
            this.LBL_Info.Size = new System.Drawing.Size(283, 23);
            this.LBL_Info.TabIndex = 7;
            this.LBL_Info.Text = " ";
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 223);
            this.ControlBox = false;
            this.Controls.Add(this.BUT_Login);
            this.Controls.Add(this.BUT_Cancel);
            this.Controls.Add(this.TXTBOX_Password);
            this.Controls.Add(this.LBL_Password);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LBL_Info);
            this.Name = "FormLogin";
            this.Text = "Login";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LBL_Password;
        private System.Windows.Forms.TextBox TXTBOX_Password;
        private System.Windows.Forms.Button BUT_Cancel;
        private System.Windows.Forms.Button BUT_Login;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton RB_Einsteiger;
        private System.Windows.Forms.RadioButton RB_Expert;
        private System.Windows.Forms.Label LBL_SetUserRole;
        private System.Windows.Forms.Button BUT_ChangeOk;
        private System.Windows.Forms.Button BUT_ChangeCancel;
        private System.Windows.Forms.Label LBL_Info;
    }
}
