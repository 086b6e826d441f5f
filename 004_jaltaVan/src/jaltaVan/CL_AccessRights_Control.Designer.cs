namespace jaltaVan
{
    partial class Cl_AccessRights_Control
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cl_AccessRights_Control));
            this.LBL_Category = new System.Windows.Forms.Label();
            this.BUT_AdminAcc = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.BUT_ExpertAcc = new System.Windows.Forms.Button();
            this.BUT_NoviceAcc = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.LBL_Category.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Category.Location = new System.Drawing.Point(3, 0);
            this.LBL_Category.Name = "LBL_Category";
            this.LBL_Category.Size = new System.Drawing.Size(227, 38);
            this.LBL_Category.TabIndex = 0;
            this.LBL_Category.Text = "label1";
            this.LBL_Category.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.BUT_AdminAcc.Enabled = false;
            this.BUT_AdminAcc.ImageIndex = 0;
            this.BUT_AdminAcc.ImageList = this.imageList2;
            this.BUT_AdminAcc.Location = new System.Drawing.Point(326, 0);
            this.BUT_AdminAcc.Name = "BUT_AdminAcc";
            this.BUT_AdminAcc.Size = new System.Drawing.Size(42, 38);
            this.BUT_AdminAcc.TabIndex = 1;
            this.BUT_AdminAcc.UseVisualStyleBackColor = true;
            this.BUT_AdminAcc.Click += new System.EventHandler(this.BUT_Click);

            this.imageList2.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) }); // blank placeholders: the .resx with the images is missing
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ok.png");
            this.imageList2.Images.SetKeyName(1, "kreuz.png");

            this.BUT_ExpertAcc.Enabled = false;
            this.BUT_ExpertAcc.ImageIndex = 0;
            this.BUT_ExpertAcc.ImageList = this.imageList2;
            this.BUT_ExpertAcc.Location = new System.Drawing.Point(410, 0);
            this.BUT_ExpertAcc.Name = "BUT_ExpertAcc";
            this.BUT_ExpertAcc.Size = new System.Drawing.Size(42, 38);
            this.BUT_ExpertAcc.TabIndex = 2;
            this.BUT_ExpertAcc.UseVisualStyleBackColor = true;
            this.BUT_ExpertAcc.Click += new System.EventHandler(this.BUT_Click);

            this.BUT_NoviceAcc.Enabled = false;
            this.BUT_NoviceAcc.ImageIndex = 1;
            this.BUT_NoviceAcc.ImageList = this.imageList2;
            this.BUT_NoviceAcc.Location = new System.Drawing.Point(495, 0);
            this.BUT_NoviceAcc.Name = "BUT_NoviceAcc";
            this.BUT_NoviceAcc.Size = new System.Drawing.Size(42, 38);
            this.BUT_NoviceAcc.TabIndex = 3;
            this.BUT_NoviceAcc.UseVisualStyleBackColor = true;
            this.BUT_NoviceAcc.Click += new System.EventHandler(this.BUT_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BUT_NoviceAcc);
            this.Controls.Add(this.BUT_ExpertAcc);
            this.Controls.Add(this.BUT_AdminAcc);
            this.Controls.Add(this.LBL_Category);
            this.Name = "Cl_AccessRights_Control";
            this.Size = new System.Drawing.Size(582, 38);
            this.Resize += new System.EventHandler(this.Cl_Control_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label LBL_Category;
        private System.Windows.Forms.Button BUT_AdminAcc;
        private System.Windows.Forms.Button BUT_ExpertAcc;
        private System.Windows.Forms.Button BUT_NoviceAcc;
        private System.Windows.Forms.ImageList imageList2;
    }
}
