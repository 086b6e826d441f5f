using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OBMENO_ExplorerSelect
{
    /// <summary>
    /// Chooses folder and file name to save to. WindowsExplorer: the Windows save dialog; otherwise a touch form with
    /// folder and name boxes (Browse: the folder can be changed). Results: FilePath, FileName.
    /// </summary>
    public class Explorer : Form
    {
        private readonly TextBox TXT_Pfad = new TextBox { Name = "TXT_Pfad", Dock = DockStyle.Top };
        private readonly TextBox TXT_Name = new TextBox { Name = "TXT_Name", Dock = DockStyle.Top };

        public bool WindowsExplorer { get; set; }
        public bool Browse { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; private set; }

        public Explorer(string laendercode)
        {
            bool en = laendercode != null && laendercode.StartsWith("en", StringComparison.OrdinalIgnoreCase);
            Text = en ? "Save" : "Speichern";
            Font = new Font(FontFamily.GenericSansSerif, 14f);
            ClientSize = new Size(640, 200);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel knoepfe = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button ok = new Button { Name = "BTN_OK", Text = "OK", AutoSize = true };
            Button abbruch = new Button { Name = "BTN_Cancel", Text = en ? "Cancel" : "Abbruch", AutoSize = true, DialogResult = DialogResult.Cancel };
            ok.Click += delegate { if (Uebernehmen(TXT_Pfad.Text, TXT_Name.Text)) DialogResult = DialogResult.OK; };
            knoepfe.Controls.Add(ok);
            knoepfe.Controls.Add(abbruch);
            Controls.Add(knoepfe);
            Controls.Add(TXT_Name);
            Controls.Add(TXT_Pfad);
            AcceptButton = ok;
            CancelButton = abbruch;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TXT_Pfad.Text = InitialDirectory;
            TXT_Pfad.ReadOnly = !Browse;
            TXT_Name.Text = FileName;
            if (!WindowsExplorer) return;
            using (SaveFileDialog dlg = new SaveFileDialog { InitialDirectory = InitialDirectory, FileName = FileName })
                DialogResult = dlg.ShowDialog() == DialogResult.OK && Uebernehmen(Path.GetDirectoryName(dlg.FileName), Path.GetFileName(dlg.FileName)) ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>Takes folder and name; the folder is created if missing. False for an empty name or an unusable folder.</summary>
        private bool Uebernehmen(string pfad, string name)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(pfad) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return false;
            try { Directory.CreateDirectory(pfad); }
            catch (Exception) { return false; }
            FilePath = pfad;
            FileName = name;
            return true;
        }
    }
}
