namespace garviLor.Forms_Configuration
{
    partial class Cl_Panel_Config_List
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LISTBOX_Edit = new jaltaVan.garviLorListBox_Edit();
            this.SuspendLayout();
            // 
            // LISTBOX_Edit
            // 
            this.LISTBOX_Edit._ListFont = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LISTBOX_Edit.But_Neu_Visible = true;
            this.LISTBOX_Edit.Items = null;
            this.LISTBOX_Edit.Location = new System.Drawing.Point(0, 0);
            this.LISTBOX_Edit.Name = "LISTBOX_Edit";
            this.LISTBOX_Edit.PerformNextDelegate = null;
            this.LISTBOX_Edit.SelectedIndex = -1;
            this.LISTBOX_Edit.SelectedString = "";
            this.LISTBOX_Edit.Size = new System.Drawing.Size(520, 494);
            this.LISTBOX_Edit.TabIndex = 37;
            this.LISTBOX_Edit.Visible = false;
            // 
            // Cl_Panel_Config_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.LISTBOX_Edit);
            this.Name = "Cl_Panel_Config_List";
            this.Size = new System.Drawing.Size(520, 520);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
