/*
 * Reads and writes the NTRIP settings as key=value text lines and edits them in a WinForms dialog.
 * Load returns a dictionary holding every key of Keys. Parameter shows one text box per key and,
 * on OK, calls Save, which writes the lines back in Keys order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OBMENO_Korrekturdaten
{
    /// <summary>
    /// NTRIP correction-data settings (caster, port, mount point, user, password), kept as
    /// "key=value" lines in a file (default NTRIP.cfg beside the program).
    /// </summary>
    public static class NTRIP
    {
        public static readonly string[] Keys = { "Caster", "Port", "Mountpoint", "User", "Password" };

        public static Dictionary<string, string> Load(string file)
        {
            // Each key starts with a default, Port with 2101 and the others empty, so a missing or
            // partial file still gives a full set.
            Dictionary<string, string> values = Keys.ToDictionary(k => k, k => k == "Port" ? "2101" : string.Empty);
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    // Only the first '=' splits the line, so a value may contain '=': 'Caster=a=b'
                    // gives Caster the value 'a=b'. Lines with an empty, unknown or differently
                    // cased key are skipped, and a repeated key keeps its last value.
                    int i = line.IndexOf('=');
                    if (i > 0 && values.ContainsKey(line.Substring(0, i))) values[line.Substring(0, i)] = line.Substring(i + 1);
                }
            return values;
        }

        public static void Save(string file, Dictionary<string, string> values)
        {
            // Every key of Keys must be in values, or the dictionary indexer throws; any other
            // entries are not written.
            File.WriteAllLines(file, Keys.Select(k => k + "=" + values[k]));
        }

        /// <summary>Edits the settings in a dialog at the given position; OK saves them.</summary>
        public static void Parameter(string file, Point location, string language)
        {
            // Without a file name, the settings are kept beside the program.
            if (string.IsNullOrEmpty(file)) file = Path.Combine(Application.StartupPath, "NTRIP.cfg");
            Dictionary<string, string> values = Load(file);
            using (Form f = new Form { Text = "NTRIP", StartPosition = FormStartPosition.Manual, Location = location, ClientSize = new Size(360, 260) })
            {
                TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
                Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();
                foreach (string k in Keys)
                {
                    t.Controls.Add(new Label { Text = k, AutoSize = true });
                    t.Controls.Add(boxes[k] = new TextBox { Text = values[k], Width = 220, UseSystemPasswordChar = k == "Password" });
                }
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(t);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                // Cancel or closing the window leaves the file untouched.
                if (f.ShowDialog() != DialogResult.OK) return;
                foreach (string k in Keys) values[k] = boxes[k].Text;
                Save(file, values);
            }
        }
    }
}
