/*
 * Holds the start form's nested types, its static state and its designer layout. The fields are
 * static, so every FRM_First instance shares them and their values, such as the three connection
 * snapshots, survive closing and reopening the form. InitializeComponent creates the labels,
 * buttons, list box, panels and pictures, places them, and hooks their Click and Load events to
 * the form's handler methods.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using jaltaVan;
using zendeNia.Global;
using GalvoNix;
using garviLor.Sources.Forms_Configuration;

namespace garviLor {

    /// <summary>
    /// FRM_First
    /// First Form to get started with navi40
    /// User can chose setups(machine, bucket) and draw plans
    /// </summary>
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons {

        #region Enums

        /// <summary>
        /// Defines all view mode for this form
        /// </summary>
        private enum editMode {
            New,
            Details,
            Remove,
            None
        }

        #endregion

        #region internal structures

        /// <summary>
        /// ConnectionConfig
        /// </summary>
        private struct ConnectionConfig {
            /// <summary>
            /// As a struct, assigning one ConnectionConfig to another copies all four fields, but
            /// both copies still point to the same Cl_Connection objects.
            /// </summary>
            public Cl_Connection receiverConn;
            public Cl_Connection sensorConn;
            public GalvoNix_Data_Navi.eEntity entity;
            public string name;
        }

        /// <summary>
        /// ServiceStarter
        /// </summary>
        private enum eServiceStarter {
            /// <summary>
            /// when config
            /// </summary>
            config,
            /// <summary>
            /// at button draw
            /// </summary>
            drawing,
            /// <summary>
            /// none not defined
            /// </summary>
            none
        }

        #endregion

        #region fields

        #region log4net

        private static readonly ILog log = LogManager.GetLogger(typeof(FRM_First));

        #endregion
        private static bool specialAdmin = false;

        /// <summary>
        /// Read once when the type is first initialized; if Cl_Global later holds a different
        /// object, these fields keep the old references.
        /// </summary>
        private static CL_UserConfig m_UserConf = Cl_Global.UserConfig;
        private static CL_MachineUserConfig m_UserConfMachine = Cl_Global.MachineUserConfig;

        private static bool m_CancelImplicit = false;

        #endregion

        #region connection
        private static bool connectionFakeReady = false;

        private static eServiceStarter serviceStarter = eServiceStarter.none;

        /// <summary>
        /// All three snapshots start empty, with no connections, entity None and an empty name.
        /// </summary>
        private static ConnectionConfig startConnConfig = new ConnectionConfig { receiverConn = null, sensorConn = null, entity = GalvoNix_Data_Navi.eEntity.None, name = string.Empty };
        private static ConnectionConfig lastConnConfig = new ConnectionConfig { receiverConn = null, sensorConn = null, entity = GalvoNix_Data_Navi.eEntity.None, name = string.Empty };
        private static ConnectionConfig currConnConfig = new ConnectionConfig { receiverConn = null, sensorConn = null, entity = GalvoNix_Data_Navi.eEntity.None, name = string.Empty };

        #endregion
        private static CL_Löffel loeffelNew = null;

        #region designer

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_First));
            this.LBL_Baustelle = new System.Windows.Forms.Label();
            this.LBL_Maschine = new System.Windows.Forms.Label();
            this.LBL_Löffel = new System.Windows.Forms.Label();
            this.LBL_Entwurf = new System.Windows.Forms.Label();
            this.LISTBOX_Edit = new jaltaVan.garviLorListBox_Edit();
            this.BUT_Baustelle = new System.Windows.Forms.Button();
            this.BUT_Maschine = new System.Windows.Forms.Button();
            this.BUT_Löffel = new System.Windows.Forms.Button();
            this.BUT_Entwurf = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.cl_Panel_Define_BaustelleEntwurf = new garviLor.Sources.Forms_Configuration.Cl_Panel_Define_BaustelleEntwurf();
            this.PBOX_Navi = new System.Windows.Forms.PictureBox();
            this.cl_Panel_Connections1 = new garviLor.Sources.Forms_Configuration.Cl_Panel_Connections();
            this.PIC_Language = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOX_Navi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Language)).BeginInit();
            this.SuspendLayout();
            // 
            // m_BUT_OK
            // 
            this.m_BUT_OK.Click += new System.EventHandler(this.BUT_OK_Click);
            // 
            // m_BUT_Cancel
            // 
            this.m_BUT_Cancel.Text = "Konfig";
            this.m_BUT_Cancel.Click += new System.EventHandler(this.m_BUT_Cancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::garviLor.Properties.Resources.Hauptlogo_RGB_183x45;
            this.pictureBox1.Location = new System.Drawing.Point(12, 3);
            this.pictureBox1.Size = new System.Drawing.Size(190, 70);
            // 
            // LBL_Caption
            // 
            this.LBL_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Caption.Location = new System.Drawing.Point(565, 30);
            this.LBL_Caption.Size = new System.Drawing.Size(435, 37);
            this.LBL_Caption.Text = "Ihre aktuellen Einstellungen";
            // 
            // LBL_Baustelle
            // 
            this.LBL_Baustelle.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Baustelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Baustelle.Location = new System.Drawing.Point(329, 130);
            this.LBL_Baustelle.Name = "LBL_Baustelle";
            this.LBL_Baustelle.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.LBL_Baustelle.Size = new System.Drawing.Size(671, 91);
            this.LBL_Baustelle.TabIndex = 7;
            this.LBL_Baustelle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Maschine
            // 
            this.LBL_Maschine.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Maschine.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Maschine.Location = new System.Drawing.Point(329, 422);
            this.LBL_Maschine.Name = "LBL_Maschine";
            this.LBL_Maschine.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.LBL_Maschine.Size = new System.Drawing.Size(671, 91);
            this.LBL_Maschine.TabIndex = 8;
            this.LBL_Maschine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Löffel
            // 
            this.LBL_Löffel.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Löffel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Löffel.Location = new System.Drawing.Point(329, 566);
            this.LBL_Löffel.Name = "LBL_Löffel";
            this.LBL_Löffel.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.LBL_Löffel.Size = new System.Drawing.Size(671, 91);
            this.LBL_Löffel.TabIndex = 9;
            this.LBL_Löffel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Entwurf
            // 
            this.LBL_Entwurf.BackColor = System.Drawing.Color.Transparent;
            this.LBL_Entwurf.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Entwurf.Location = new System.Drawing.Point(329, 276);
            this.LBL_Entwurf.Name = "LBL_Entwurf";
            this.LBL_Entwurf.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.LBL_Entwurf.Size = new System.Drawing.Size(671, 91);
            this.LBL_Entwurf.TabIndex = 10;
            this.LBL_Entwurf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LISTBOX_Edit
            // 
            this.LISTBOX_Edit._ListFont = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LISTBOX_Edit.AllowDrop = true;
            this.LISTBOX_Edit.But_Neu_Visible = false;
            this.LISTBOX_Edit.CheckDefCompleteDelegate = null;
            this.LISTBOX_Edit.DeleteDelegate = null;
            this.LISTBOX_Edit.ExportDelegate = null;
            this.LISTBOX_Edit.ImportDelegate = null;
            this.LISTBOX_Edit.Items = null;
            this.LISTBOX_Edit.Location = new System.Drawing.Point(218, 132);
            this.LISTBOX_Edit.Name = "LISTBOX_Edit";
            this.LISTBOX_Edit.PerformNextDelegate = null;
            this.LISTBOX_Edit.PerformNextDelegateCancel = null;
            this.LISTBOX_Edit.SelectedIndex = -1;
            this.LISTBOX_Edit.SelectedString = "";
            this.LISTBOX_Edit.Size = new System.Drawing.Size(1200, 674);
            this.LISTBOX_Edit.TabIndex = 11;
            this.LISTBOX_Edit.Visible = false;
            // 
            // BUT_Baustelle
            // 
            this.BUT_Baustelle.BackColor = System.Drawing.Color.LightGray;
            this.BUT_Baustelle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BUT_Baustelle.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BUT_Baustelle.FlatAppearance.BorderSize = 8;
            this.BUT_Baustelle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.BUT_Baustelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Baustelle.Location = new System.Drawing.Point(12, 132);
            this.BUT_Baustelle.Name = "BUT_Baustelle";
            this.BUT_Baustelle.Size = new System.Drawing.Size(203, 91);
            this.BUT_Baustelle.TabIndex = 12;
            this.BUT_Baustelle.Text = "Baustelle";
            this.BUT_Baustelle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.BUT_Baustelle.UseVisualStyleBackColor = true;
            this.BUT_Baustelle.Click += new System.EventHandler(this.BUT_Baustelle_Click);
            // 
            // BUT_Maschine
            // 
            this.BUT_Maschine.BackColor = System.Drawing.Color.LightGray;
            this.BUT_Maschine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BUT_Maschine.FlatAppearance.BorderColor = System.Drawing.Color.Gold;
            this.BUT_Maschine.FlatAppearance.BorderSize = 4;
            this.BUT_Maschine.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSlateGray;
            this.BUT_Maschine.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Maschine.Location = new System.Drawing.Point(12, 423);
            this.BUT_Maschine.Name = "BUT_Maschine";
            this.BUT_Maschine.Size = new System.Drawing.Size(203, 91);
            this.BUT_Maschine.TabIndex = 13;
            this.BUT_Maschine.Text = "Maschine";
            this.BUT_Maschine.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.BUT_Maschine.UseVisualStyleBackColor = true;
            this.BUT_Maschine.Click += new System.EventHandler(this.BUT_Maschine_Click);
            // 
            // BUT_Löffel
            // 
            this.BUT_Löffel.BackColor = System.Drawing.Color.LightGray;
            this.BUT_Löffel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BUT_Löffel.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BUT_Löffel.FlatAppearance.BorderSize = 8;
            this.BUT_Löffel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.BUT_Löffel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Löffel.Location = new System.Drawing.Point(12, 569);
            this.BUT_Löffel.Name = "BUT_Löffel";
            this.BUT_Löffel.Size = new System.Drawing.Size(203, 91);
            this.BUT_Löffel.TabIndex = 14;
            this.BUT_Löffel.Text = "Löffel";
            this.BUT_Löffel.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.BUT_Löffel.UseVisualStyleBackColor = true;
            this.BUT_Löffel.Click += new System.EventHandler(this.BUT_Löffel_Click);
            // 
            // BUT_Entwurf
            // 
            this.BUT_Entwurf.BackColor = System.Drawing.Color.LightGray;
            this.BUT_Entwurf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BUT_Entwurf.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BUT_Entwurf.FlatAppearance.BorderSize = 8;
            this.BUT_Entwurf.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.BUT_Entwurf.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Entwurf.Location = new System.Drawing.Point(12, 276);
            this.BUT_Entwurf.Name = "BUT_Entwurf";
            this.BUT_Entwurf.Size = new System.Drawing.Size(203, 91);
            this.BUT_Entwurf.TabIndex = 15;
            this.BUT_Entwurf.Text = "Gewerk";
            this.BUT_Entwurf.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.BUT_Entwurf.UseVisualStyleBackColor = true;
            this.BUT_Entwurf.Click += new System.EventHandler(this.BUT_Entwurf_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.InitialDirectory = "C:\\obmeno-pilot-data";
            // 
            // cl_Panel_Define_BaustelleEntwurf
            // 
            this.cl_Panel_Define_BaustelleEntwurf.Location = new System.Drawing.Point(231, 132);
            this.cl_Panel_Define_BaustelleEntwurf.Name = "cl_Panel_Define_BaustelleEntwurf";
            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate = null;
            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel = null;
            this.cl_Panel_Define_BaustelleEntwurf.Size = new System.Drawing.Size(1250, 629);
            this.cl_Panel_Define_BaustelleEntwurf.TabIndex = 16;
            this.cl_Panel_Define_BaustelleEntwurf.Load += new System.EventHandler(this.cl_Panel_Define_BaustelleEntwurf_Load);
            // 
            // PBOX_Navi
            // 
            this.PBOX_Navi.Image = global::garviLor.Properties.Resources.Navi_Ico;
            this.PBOX_Navi.Location = new System.Drawing.Point(862, 245);
            this.PBOX_Navi.Name = "PBOX_Navi";
            this.PBOX_Navi.Size = new System.Drawing.Size(450, 481);
            this.PBOX_Navi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PBOX_Navi.TabIndex = 17;
            this.PBOX_Navi.TabStop = false;
            this.PBOX_Navi.Click += new System.EventHandler(this.PBOX_Navi_Click);
            // 
            // cl_Panel_Connections1
            // 
            this.cl_Panel_Connections1.Entity = default(GalvoNix_Data_Navi.eEntity);
            this.cl_Panel_Connections1.Location = new System.Drawing.Point(221, 108);
            this.cl_Panel_Connections1.Machine = null;
            this.cl_Panel_Connections1.MachineType = default(GalvoNix_Data_Navi.eEntity);
            this.cl_Panel_Connections1.Name = "cl_Panel_Connections1";
            this.cl_Panel_Connections1.PerformNextDelegate = null;
            this.cl_Panel_Connections1.PerformNextDelegateCancel = null;
            this.cl_Panel_Connections1.Rover = null;
            this.cl_Panel_Connections1.SelectionModus = default(GalvoNix_Data_Navi.eModus);
            this.cl_Panel_Connections1.Size = new System.Drawing.Size(1213, 666);
            this.cl_Panel_Connections1.TabIndex = 18;
            // 
            // PIC_Language
            // 
            this.PIC_Language.Location = new System.Drawing.Point(231, 3);
            this.PIC_Language.Name = "PIC_Language";
            this.PIC_Language.Size = new System.Drawing.Size(74, 74);
            this.PIC_Language.TabIndex = 19;
            this.PIC_Language.TabStop = false;
            this.PIC_Language.Click += new System.EventHandler(this.PIC_Language_Click);
            // 
            // FRM_First
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1434, 972);
            this.Controls.Add(this.PIC_Language);
            this.Controls.Add(this.PBOX_Navi);
            this.Controls.Add(this.LISTBOX_Edit);
            this.Controls.Add(this.BUT_Entwurf);
            this.Controls.Add(this.BUT_Löffel);
            this.Controls.Add(this.BUT_Maschine);
            this.Controls.Add(this.BUT_Baustelle);
            this.Controls.Add(this.LBL_Baustelle);
            this.Controls.Add(this.LBL_Maschine);
            this.Controls.Add(this.LBL_Löffel);
            this.Controls.Add(this.LBL_Entwurf);
            this.Controls.Add(this.cl_Panel_Define_BaustelleEntwurf);
            this.Controls.Add(this.cl_Panel_Connections1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FRM_First";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FRM_First_Load);
            this.Controls.SetChildIndex(this.cl_Panel_Connections1, 0);
            this.Controls.SetChildIndex(this.cl_Panel_Define_BaustelleEntwurf, 0);
            this.Controls.SetChildIndex(this.LBL_Entwurf, 0);
            this.Controls.SetChildIndex(this.LBL_Löffel, 0);
            this.Controls.SetChildIndex(this.LBL_Maschine, 0);
            this.Controls.SetChildIndex(this.LBL_Baustelle, 0);
            this.Controls.SetChildIndex(this.LBL_Caption, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.BUT_Baustelle, 0);
            this.Controls.SetChildIndex(this.BUT_Maschine, 0);
            this.Controls.SetChildIndex(this.BUT_Löffel, 0);
            this.Controls.SetChildIndex(this.BUT_Entwurf, 0);
            this.Controls.SetChildIndex(this.LISTBOX_Edit, 0);
            this.Controls.SetChildIndex(this.PBOX_Navi, 0);
            this.Controls.SetChildIndex(this.PIC_Language, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOX_Navi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIC_Language)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
