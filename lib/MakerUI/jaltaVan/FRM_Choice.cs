/*
 * Shows a touch-sized list: the first string is the caption, each later one a button that puts its
 * text in ChoosenResult and closes with OK, plus a final "Abbruch" button that cancels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace jaltaVan
{
    /// <summary>Touch list dialog: the first string is the title, the others are the choices. OK with ChoosenResult = the text picked.</summary>
    public class FRM_Choice : Form
    {
        public string ChoosenResult { get; private set; }

        public FRM_Choice(string[] items)
        {
            Text = items.Length > 0 ? items[0] : "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            TopMost = true;
            FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            // One pass beyond the choices adds the cancel button; an empty array gives no buttons
            // at all.
            for (int i = 1; i <= items.Length; i++)
            {
                Button b = new Button { Text = i < items.Length ? items[i] : "Abbruch", Size = new Size(380, 56), Font = new Font(FontFamily.GenericSansSerif, 14f) };
                if (i < items.Length) { string choice = items[i]; b.Click += delegate { ChoosenResult = choice; DialogResult = DialogResult.OK; }; }
                else { b.DialogResult = DialogResult.Cancel; CancelButton = b; }
                list.Controls.Add(b);
            }
            // Button count equals items.Length, so five strings give 5 * 62 + 10 = 320; above 700
            // the list scrolls.
            ClientSize = new Size(400, System.Math.Min(700, items.Length * 62 + 10));
            Controls.Add(list);
        }
    }
}
