/*
 * Drives the Transfer file dialog through its tree view, the way its callers open it, and checks
 * which path it returns. FindNode locates tree nodes by their Tag, and the tests pass full file
 * paths as tags. Every click is made from the Shown handler, once the dialog and its tree exist
 * and its modal loop is running.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalteDex;
using Xunit;

namespace Parts.Tests
{
    public class DalteDexTests
    {
        private static TreeNode FindNode(TreeNodeCollection nodes, string tag)
        {
            foreach (TreeNode n in nodes)
            {
                // tag.Equals(object) matches only a string Tag with the same text, so a null Tag
                // or a Tag of another type never matches. The search is depth-first and returns
                // null when no node matches.
                if (tag.Equals(n.Tag)) return n;
                TreeNode inner = FindNode(n.Nodes, tag);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void Dialog_ReturnsTheFileChosen()
        {
            // A unique temp folder for each run, from a random name.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "daltedex_" + Path.GetRandomFileName())).FullName;
            // a.txt sits beside the chosen file, so picking by path is tested against a second
            // file.
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            string chosen = Path.Combine(dir, "plan.dxf");
            File.WriteAllText(chosen, "0\nEOF\n");

            // as 019's design panel opens it: pick a file under the navigation folder
            using (Transfer dlg = new Transfer("Ok", DalteDex.DriveType.FileDrive, string.Empty, dir))
            {
                dlg.Shown += delegate
                {
                    TreeView tree = UiHelper.Find<TreeView>(dlg);
                    tree.SelectedNode = FindNode(tree.Nodes, chosen);
                    UiHelper.Find<Button>(dlg, "BTN_OK").PerformClick();
                };
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                // FileComplete is the full path, while FileName is only the name.
                Assert.Equal(chosen, dlg.FileComplete);
                Assert.Equal("plan.dxf", dlg.FileName);
            }
        }

        [Fact]
        public void Import_ReturnsTheLastFileClicked()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "daltedex_" + Path.GetRandomFileName())).FullName;
            string first = Path.Combine(dir, "Baustelle_A.zip");
            string chosen = Path.Combine(dir, "Baustelle_B.zip");
            File.WriteAllText(first, "a");
            File.WriteAllText(chosen, "b");

            // as the site import opens it: click one file, then the other, OK and "Ja"
            using (Transfer dlg = new Transfer("Import", DalteDex.DriveType.Harddisks, string.Empty, dir))
            {
                dlg.Shown += delegate
                {
                    TreeView tree = UiHelper.Find<TreeView>(dlg);
                    tree.SelectedNode = FindNode(tree.Nodes, first);
                    // The second node is selected after the first, so the last selection must win.
                    tree.SelectedNode = FindNode(tree.Nodes, chosen);
                    // Declared as null first, so the handler can unsubscribe itself.
                    EventHandler ja = null;
                    ja = delegate
                    {
                        Form box = Application.OpenForms.OfType<OBMENOMessageBoxen.ObmenoMessageBox>().FirstOrDefault();
                        // Until the confirmation box is open, idle events are ignored and the
                        // handler stays subscribed.
                        if (box == null) return;
                        Application.Idle -= ja;
                        // Clicks the box's button so the import can continue.
                        UiHelper.Find<Button>(box).PerformClick();
                    };
                    // Subscribed before OK, because PerformClick does not return while the modal
                    // box is open. Idle then fires from the box's message loop.
                    Application.Idle += ja;
                    UiHelper.Find<Button>(dlg, "BTN_OK").PerformClick();
                };
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal(chosen, dlg.SelectedPath);
            }
        }
    }
}
