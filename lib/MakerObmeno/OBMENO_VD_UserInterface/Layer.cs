/*
 * Builds a dialog that lists the document's layers as check boxes. Closing it with OK freezes each
 * listed layer that is unchecked and thaws each one that is checked. The list is filled on Load,
 * so OBMENOLayer must be set before the form is shown. Layers left out by that filter are not
 * touched by Apply.
 */
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace OBMENO_VD_UserInterface
{
    /// <summary>
    /// Layer dialog: one check box a layer of the drawing (checked = shown, i.e. not frozen).
    /// OK writes the states back to the layers. Layers named "OBMENO..." are listed only when OBMENOLayer is set.
    /// </summary>
    public class Layer : Form
    {
        private readonly vdDocument m_doc;
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Button m_hatch = new Button { Text = "Schraffur", Dock = DockStyle.Bottom };

        public bool OBMENOLayer { get; set; } = true;
        public bool ButtonSchraffurAnzeigen { get { return m_hatch.Visible; } set { m_hatch.Visible = value; } }

        public Layer(vdDocument doc, bool modal)
        {
            m_doc = doc;
            Text = "Layer";
            ClientSize = new Size(320, 420);
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { m_list, m_hatch, ok });
            AcceptButton = ok;
            Load += (s, e) => Fill();
            // Apply runs only when the dialog closes with OK, so closing it any other way discards
            // the check changes. Fill clears the list on every Load, so reopening shows the
            // layers' current states.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) Apply(); };
        }

        private void Fill()
        {
            m_list.Items.Clear();
            foreach (vdLayer layer in m_doc.Layers)
                if (OBMENOLayer || !layer.Name.StartsWith("OBMENO"))
                    m_list.Items.Add(layer.Name, !layer.Frozen);
        }

        private void Apply()
        {
            for (int i = 0; i < m_list.Items.Count; i++)
            {
                // Each item is looked up by its name again, so a layer removed from the document
                // while the dialog was open is skipped.
                vdLayer layer = m_doc.Layers.FindName((string)m_list.Items[i]);
                if (layer != null) layer.Frozen = !m_list.GetItemChecked(i);
            }
        }
    }
}
