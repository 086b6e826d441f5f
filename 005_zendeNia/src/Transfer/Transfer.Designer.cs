namespace zendeNia.Transfer
{
   partial class Transfer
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
         if (disposing && (components != null))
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Transfer));
         this.folderViewer = new System.Windows.Forms.TreeView();
         this.VerzeichnisseUndBilderListe = new System.Windows.Forms.ImageList(this.components);
         this.LBL_Kopf = new System.Windows.Forms.Label();
         this.LBL_Speichern = new System.Windows.Forms.Label();
         this.LBL_Export = new System.Windows.Forms.Label();
         this.LBL_Path = new System.Windows.Forms.Label();
         this.LBL_Filter = new System.Windows.Forms.Label();
         this.CBO_Filter = new System.Windows.Forms.ComboBox();
         this.PNL_Filter = new System.Windows.Forms.Panel();
         this.TXT_Dateiname = new System.Windows.Forms.TextBox();
         this.TXT_Bild_Groesse = new System.Windows.Forms.TextBox();
         this.imageList = new System.Windows.Forms.ImageList(this.components);
         this.PIC_Preview = new System.Windows.Forms.PictureBox();
         this.PIC_OBMENO_Logo = new System.Windows.Forms.PictureBox();
         this.PNL_PictureBox = new System.Windows.Forms.Panel();
         this.TXT_Bild_Hinweis = new System.Windows.Forms.TextBox();
         this.BTN_PIC_Original = new Util.CustomButton();
         this.BTN_PIC_Fit = new Util.CustomButton();
         this.BTN_OK = new Util.CustomButton();
         this.BTN_Abbruch = new Util.CustomButton();
         this.PNL_Filter.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.PIC_Preview)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).BeginInit();
         this.PNL_PictureBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // folderViewer
         // 
         this.folderViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.folderViewer.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.folderViewer.ImageIndex = 0;
         this.folderViewer.ImageList = this.VerzeichnisseUndBilderListe;
         this.folderViewer.Location = new System.Drawing.Point(0, 26);
         this.folderViewer.Name = "folderViewer";
         this.folderViewer.SelectedImageIndex = 0;
         this.folderViewer.Size = new System.Drawing.Size(633, 458);
         this.folderViewer.TabIndex = 0;
         this.folderViewer.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.FolderAndFiles_treeView_BeforeExpand);
         this.folderViewer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderViewer_AfterSelect);
         this.folderViewer.DoubleClick += new System.EventHandler(this.folderViewer_DoubleClick);
         // 
         // VerzeichnisseUndBilderListe
         // 
         this.VerzeichnisseUndBilderListe.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("VerzeichnisseUndBilderListe.ImageStream")));
         this.VerzeichnisseUndBilderListe.TransparentColor = System.Drawing.Color.Transparent;
         this.VerzeichnisseUndBilderListe.Images.SetKeyName(0, "fold2.ico");
         this.VerzeichnisseUndBilderListe.Images.SetKeyName(1, "all.ico");
         // 
         // LBL_Kopf
         // 
         this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
         this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
         this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
         this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
         this.LBL_Kopf.Name = "LBL_Kopf";
         this.LBL_Kopf.Size = new System.Drawing.Size(1214, 25);
         this.LBL_Kopf.TabIndex = 6;
         this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
         this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
         this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
         // 
         // LBL_Speichern
         // 
         this.LBL_Speichern.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.LBL_Speichern.Location = new System.Drawing.Point(27, 508);
         this.LBL_Speichern.Name = "LBL_Speichern";
         this.LBL_Speichern.Size = new System.Drawing.Size(130, 23);
         this.LBL_Speichern.TabIndex = 11;
         this.LBL_Speichern.Text = "Dateiname :";
         // 
         // LBL_Export
         // 
         this.LBL_Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.LBL_Export.Location = new System.Drawing.Point(403, 608);
         this.LBL_Export.Name = "LBL_Export";
         this.LBL_Export.Size = new System.Drawing.Size(143, 27);
         this.LBL_Export.TabIndex = 10;
         this.LBL_Export.Text = "Speichern nach:";
         this.LBL_Export.Visible = false;
         // 
         // LBL_Path
         // 
         this.LBL_Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.LBL_Path.BackColor = System.Drawing.Color.White;
         this.LBL_Path.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.LBL_Path.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.LBL_Path.Location = new System.Drawing.Point(577, 608);
         this.LBL_Path.Name = "LBL_Path";
         this.LBL_Path.Size = new System.Drawing.Size(460, 27);
         this.LBL_Path.TabIndex = 9;
         this.LBL_Path.Text = " ";
         this.LBL_Path.Visible = false;
         // 
         // LBL_Filter
         // 
         this.LBL_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.LBL_Filter.Location = new System.Drawing.Point(27, 12);
         this.LBL_Filter.Name = "LBL_Filter";
         this.LBL_Filter.Size = new System.Drawing.Size(103, 23);
         this.LBL_Filter.TabIndex = 18;
         this.LBL_Filter.Text = "Filter:";
         // 
         // CBO_Filter
         // 
         this.CBO_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.CBO_Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CBO_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.CBO_Filter.FormattingEnabled = true;
         this.CBO_Filter.Location = new System.Drawing.Point(161, 9);
         this.CBO_Filter.Name = "CBO_Filter";
         this.CBO_Filter.Size = new System.Drawing.Size(460, 28);
         this.CBO_Filter.TabIndex = 19;
         this.CBO_Filter.SelectedIndexChanged += new System.EventHandler(this.CBO_Filter_SelectedIndexChanged);
         // 
         // PNL_Filter
         // 
         this.PNL_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.PNL_Filter.Controls.Add(this.CBO_Filter);
         this.PNL_Filter.Controls.Add(this.LBL_Filter);
         this.PNL_Filter.Location = new System.Drawing.Point(0, 537);
         this.PNL_Filter.Name = "PNL_Filter";
         this.PNL_Filter.Size = new System.Drawing.Size(633, 44);
         this.PNL_Filter.TabIndex = 20;
         // 
         // TXT_Dateiname
         // 
         this.TXT_Dateiname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.TXT_Dateiname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.TXT_Dateiname.Location = new System.Drawing.Point(163, 505);
         this.TXT_Dateiname.Name = "TXT_Dateiname";
         this.TXT_Dateiname.Size = new System.Drawing.Size(460, 26);
         this.TXT_Dateiname.TabIndex = 21;
         this.TXT_Dateiname.Click += new System.EventHandler(this.TXT_Dateiname_Click);
         // 
         // TXT_Bild_Groesse
         // 
         this.TXT_Bild_Groesse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.TXT_Bild_Groesse.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.TXT_Bild_Groesse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.TXT_Bild_Groesse.Location = new System.Drawing.Point(1084, 483);
         this.TXT_Bild_Groesse.Multiline = true;
         this.TXT_Bild_Groesse.Name = "TXT_Bild_Groesse";
         this.TXT_Bild_Groesse.Size = new System.Drawing.Size(128, 22);
         this.TXT_Bild_Groesse.TabIndex = 23;
         this.TXT_Bild_Groesse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // imageList
         // 
         this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
         this.imageList.TransparentColor = System.Drawing.Color.Transparent;
         this.imageList.Images.SetKeyName(0, "arrow_out.png");
         // 
         // PIC_Preview
         // 
         this.PIC_Preview.BackColor = System.Drawing.Color.White;
         this.PIC_Preview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.PIC_Preview.Location = new System.Drawing.Point(0, 0);
         this.PIC_Preview.Name = "PIC_Preview";
         this.PIC_Preview.Size = new System.Drawing.Size(573, 458);
         this.PIC_Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.PIC_Preview.TabIndex = 22;
         this.PIC_Preview.TabStop = false;
         // 
         // PIC_OBMENO_Logo
         // 
         this.PIC_OBMENO_Logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.PIC_OBMENO_Logo.BackColor = System.Drawing.Color.Black;
         this.PIC_OBMENO_Logo.Image = ((System.Drawing.Image)(resources.GetObject("PIC_OBMENO_Logo.Image")));
         this.PIC_OBMENO_Logo.Location = new System.Drawing.Point(1177, 0);
         this.PIC_OBMENO_Logo.Name = "PIC_OBMENO_Logo";
         this.PIC_OBMENO_Logo.Size = new System.Drawing.Size(25, 25);
         this.PIC_OBMENO_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
         this.PIC_OBMENO_Logo.TabIndex = 7;
         this.PIC_OBMENO_Logo.TabStop = false;
         this.PIC_OBMENO_Logo.Click += new System.EventHandler(this.BTN_Abbruch_Click);
         // 
         // PNL_PictureBox
         // 
         this.PNL_PictureBox.BackColor = System.Drawing.Color.White;
         this.PNL_PictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.PNL_PictureBox.Controls.Add(this.PIC_Preview);
         this.PNL_PictureBox.Location = new System.Drawing.Point(639, 26);
         this.PNL_PictureBox.Name = "PNL_PictureBox";
         this.PNL_PictureBox.Size = new System.Drawing.Size(573, 458);
         this.PNL_PictureBox.TabIndex = 26;
         // 
         // TXT_Bild_Hinweis
         // 
         this.TXT_Bild_Hinweis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.TXT_Bild_Hinweis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.TXT_Bild_Hinweis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.TXT_Bild_Hinweis.Location = new System.Drawing.Point(956, 483);
         this.TXT_Bild_Hinweis.Multiline = true;
         this.TXT_Bild_Hinweis.Name = "TXT_Bild_Hinweis";
         this.TXT_Bild_Hinweis.Size = new System.Drawing.Size(128, 22);
         this.TXT_Bild_Hinweis.TabIndex = 27;
         this.TXT_Bild_Hinweis.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // BTN_PIC_Original
         // 
         this.BTN_PIC_Original.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.BTN_PIC_Original.BackColor = System.Drawing.Color.WhiteSmoke;
         this.BTN_PIC_Original.CornerRadius = 32;
         this.BTN_PIC_Original.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BTN_PIC_Original.Location = new System.Drawing.Point(784, 505);
         this.BTN_PIC_Original.Name = "BTN_PIC_Original";
         this.BTN_PIC_Original.RoundCorners = Util.Corners.All;
         this.BTN_PIC_Original.Size = new System.Drawing.Size(54, 54);
         this.BTN_PIC_Original.TabIndex = 25;
         this.BTN_PIC_Original.Text = "1:1";
         this.BTN_PIC_Original.Click += new System.EventHandler(this.BTN_PIC_Original_Click);
         // 
         // BTN_PIC_Fit
         // 
         this.BTN_PIC_Fit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.BTN_PIC_Fit.BackColor = System.Drawing.Color.WhiteSmoke;
         this.BTN_PIC_Fit.CornerRadius = 32;
         this.BTN_PIC_Fit.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BTN_PIC_Fit.ImageIndex = 0;
         this.BTN_PIC_Fit.ImageList = this.imageList;
         this.BTN_PIC_Fit.Location = new System.Drawing.Point(857, 505);
         this.BTN_PIC_Fit.Name = "BTN_PIC_Fit";
         this.BTN_PIC_Fit.RoundCorners = Util.Corners.All;
         this.BTN_PIC_Fit.Size = new System.Drawing.Size(54, 54);
         this.BTN_PIC_Fit.TabIndex = 24;
         this.BTN_PIC_Fit.Click += new System.EventHandler(this.BTN_PIC_Max_Min_Click);
         // 
         // BTN_OK
         // 
         this.BTN_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
         this.BTN_OK.CornerRadius = 32;
         this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BTN_OK.Location = new System.Drawing.Point(1057, 594);
         this.BTN_OK.Name = "BTN_OK";
         this.BTN_OK.RoundCorners = Util.Corners.All;
         this.BTN_OK.Size = new System.Drawing.Size(145, 54);
         this.BTN_OK.TabIndex = 2;
         this.BTN_OK.Text = "OK";
         this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
         // 
         // BTN_Abbruch
         // 
         this.BTN_Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.BTN_Abbruch.BackColor = System.Drawing.Color.WhiteSmoke;
         this.BTN_Abbruch.CornerRadius = 32;
         this.BTN_Abbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.BTN_Abbruch.Location = new System.Drawing.Point(12, 594);
         this.BTN_Abbruch.Name = "BTN_Abbruch";
         this.BTN_Abbruch.RoundCorners = Util.Corners.All;
         this.BTN_Abbruch.Size = new System.Drawing.Size(145, 54);
         this.BTN_Abbruch.TabIndex = 1;
         this.BTN_Abbruch.Text = "Abbruch";
         this.BTN_Abbruch.Click += new System.EventHandler(this.BTN_Abbruch_Click);
         // 
         // Transfer
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(194)))));
         this.ClientSize = new System.Drawing.Size(1214, 660);
         this.ControlBox = false;
         this.Controls.Add(this.TXT_Bild_Hinweis);
         this.Controls.Add(this.PNL_PictureBox);
         this.Controls.Add(this.BTN_PIC_Original);
         this.Controls.Add(this.BTN_PIC_Fit);
         this.Controls.Add(this.TXT_Bild_Groesse);
         this.Controls.Add(this.TXT_Dateiname);
         this.Controls.Add(this.PNL_Filter);
         this.Controls.Add(this.LBL_Speichern);
         this.Controls.Add(this.LBL_Export);
         this.Controls.Add(this.LBL_Path);
         this.Controls.Add(this.PIC_OBMENO_Logo);
         this.Controls.Add(this.LBL_Kopf);
         this.Controls.Add(this.BTN_OK);
         this.Controls.Add(this.BTN_Abbruch);
         this.Controls.Add(this.folderViewer);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
         this.Name = "Transfer";
         this.Load += new System.EventHandler(this.Transfer_Load);
         this.PNL_Filter.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.PIC_Preview)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.PIC_OBMENO_Logo)).EndInit();
         this.PNL_PictureBox.ResumeLayout(false);
         this.PNL_PictureBox.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.TreeView folderViewer;
      private System.Windows.Forms.ImageList VerzeichnisseUndBilderListe;
      private Util.CustomButton BTN_Abbruch;
      private Util.CustomButton BTN_OK;
      protected System.Windows.Forms.Label LBL_Kopf;
      private System.Windows.Forms.PictureBox PIC_OBMENO_Logo;
      private System.Windows.Forms.Label LBL_Speichern;
      private System.Windows.Forms.Label LBL_Export;
      private System.Windows.Forms.Label LBL_Path;
      private System.Windows.Forms.Label LBL_Filter;
      private System.Windows.Forms.ComboBox CBO_Filter;
      private System.Windows.Forms.Panel PNL_Filter;
      private System.Windows.Forms.TextBox TXT_Dateiname;
      private System.Windows.Forms.PictureBox PIC_Preview;
      private System.Windows.Forms.TextBox TXT_Bild_Groesse;
      private Util.CustomButton BTN_PIC_Fit;
      private System.Windows.Forms.ImageList imageList;
      private Util.CustomButton BTN_PIC_Original;
      private System.Windows.Forms.Panel PNL_PictureBox;
      private System.Windows.Forms.TextBox TXT_Bild_Hinweis;
   }
}
