namespace jaltaVan
{
    partial class AlarmControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmControl));
            this.BUT_Signal = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.LBL_SignalType = new System.Windows.Forms.Label();
            this.LBL_SignalValue = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.BUT_Signal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BUT_Signal.Dock = System.Windows.Forms.DockStyle.Left;
            this.BUT_Signal.ImageIndex = 0;
            this.BUT_Signal.ImageList = this.imageList1;
            this.BUT_Signal.Location = new System.Drawing.Point(0, 0);
            this.BUT_Signal.Name = "BUT_Signal";
            this.BUT_Signal.Size = new System.Drawing.Size(38, 35);
            this.BUT_Signal.TabIndex = 0;
            this.BUT_Signal.UseVisualStyleBackColor = true;

            this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) }); // blank placeholders: the .resx with the images is missing
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ok.png");
            this.imageList1.Images.SetKeyName(1, "kreuz.png");
            this.imageList1.Images.SetKeyName(2, "grey.jpg");

            this.LBL_SignalType.Dock = System.Windows.Forms.DockStyle.Left;
            this.LBL_SignalType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_SignalType.Location = new System.Drawing.Point(38, 0);
            this.LBL_SignalType.Name = "LBL_SignalType";
            this.LBL_SignalType.Size = new System.Drawing.Size(453, 35);
            this.LBL_SignalType.TabIndex = 1;
            this.LBL_SignalType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.LBL_SignalValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.LBL_SignalValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_SignalValue.Location = new System.Drawing.Point(497, 0);
            this.LBL_SignalValue.Name = "LBL_SignalValue";
            this.LBL_SignalValue.Size = new System.Drawing.Size(185, 35);
            this.LBL_SignalValue.TabIndex = 2;
            this.LBL_SignalValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.LBL_SignalValue);
            this.Controls.Add(this.LBL_SignalType);
            this.Controls.Add(this.BUT_Signal);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AlarmControl";
            this.Size = new System.Drawing.Size(682, 35);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button BUT_Signal;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label LBL_SignalType;
        private System.Windows.Forms.Label LBL_SignalValue;
    }
}
