/*
 * Drives the pilot's stores for sites, buckets and rods through their public entry points in a
 * scratch folder, then checks the files on disk. Transfer queues one step for the folder dialog
 * that export and import open. It must therefore be queued right before the call that shows that
 * dialog. Every test first calls Ui.Scratch and Pilot.Start, so the current, deleted and modified
 * trees are built under a fresh folder.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using zendeNia;
using GalvoNix;
using obmeno.Util;
using Xunit;

namespace Core.Tests
{
    public class DataStoreTests
    {
        /// <summary>The operator picks folder dir (and, for an import, the file) in the Transfer dialog and presses the button.</summary>
        private static void Transfer(string dir, string file)
        {
            Ui.Schritte.Enqueue(f =>
            {
                Ui.Find<Label>(f, "LBL_Path").Text = dir;
                // A null file means an export: the name box is cleared and only the target folder
                // counts.
                Ui.Find<TextBox>(f, "TXT_Dateiname").Text = file != null ? Path.GetFileName(file) : "";
                // GetField returns null if this private field is renamed, and SetValue would then
                // throw NullReferenceException, so this line ties the test to that field name.
                if (file != null) f.GetType().GetField("AlterDateiname", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, file); // the file picked in the folder tree
                Ui.Click(f, "BTN_OK");
            });
        }

        [Fact]
        public void Site_ExportAsZip_Delete_ImportAgain()
        {
            string dir = Ui.Scratch();
            Pilot.Start();
            string site = Path.Combine(dir, "current", "Baustelle", "B1");
            Directory.CreateDirectory(site);
            File.WriteAllText(Path.Combine(site, "Festpunkte.koo"), "P1 100.0 200.0 300.0");
            string usb = Path.Combine(dir, "usb");
            Directory.CreateDirectory(usb);

            Transfer(usb, null);
            // The assertion message joins every dialog text collected in the run, so a failed
            // export shows what the operator was told.
            Assert.True(Cl_ImportExportDelete.ExportBaustelle("B1"), string.Join("\n", Ui.Dialoge));
            string zip = Path.Combine(usb, "Baustelle", "Baustelle_B1.zip");
            // Export writes into a Baustelle subfolder of the chosen folder, as Baustelle_ plus
            // the site name. Entry names are normalised to forward slashes, so the B1/ prefix
            // matches whichever separator the archive used.
            using (ZipArchive a = ZipFile.OpenRead(zip))
                Assert.Contains("B1/Festpunkte.koo", a.Entries.Select(e => e.FullName.Replace('\\', '/')));

            Assert.True(Cl_ImportExportDelete.DeleteBaustelle("B1")); // "really delete?" answered yes
            Assert.False(Directory.Exists(site));
            // Deleting keeps a copy: the same file reappears under deleted/Baustelle/B1.
            Assert.True(File.Exists(Path.Combine(dir, "deleted", "Baustelle", "B1", "Festpunkte.koo")));

            string newEntry;
            // For an import, the folder is the zip's own folder and the file is the full zip path.
            Transfer(Path.GetDirectoryName(zip), zip);
            Assert.True(Cl_ImportExportDelete.ImportBaustelle(out newEntry), string.Join("\n", Ui.Dialoge));
            Assert.Equal("B1", newEntry);
            // The deleted site folder is filled again from the archive with the content written at
            // the start of the test.
            Assert.Equal("P1 100.0 200.0 300.0", File.ReadAllText(Path.Combine(site, "Festpunkte.koo")));
            // The import also records the site name in modified/ChangeLog.txt.
            Assert.Contains("B1", File.ReadAllText(Path.Combine(dir, "modified", "ChangeLog.txt")));
        }

        [Fact]
        public void Bucket_ImportUnderTheNameOfADeletedOne_KeepsItsBackup()
        {
            string dir = Ui.Scratch();
            Pilot.Start();
            Pilot.ConfigureMachine(2011, 2021);
            // Backup of a bucket named L1, as a deletion would leave it, set up before a bucket of
            // the same name is imported.
            string backup = Path.Combine(dir, "deleted", "Maschine", "Bagger", "Bagger1", "Löffel", "L1");
            Directory.CreateDirectory(backup);
            File.WriteAllText(Path.Combine(backup, "alt.txt"), "old bucket");
            string usb = Path.Combine(dir, "usb");
            Directory.CreateDirectory(Path.Combine(usb, "L1"));
            File.WriteAllText(Path.Combine(usb, "L1", "neu.txt"), "new bucket");
            string zip = Path.Combine(usb, "Löffel_L1.zip");
            // includeBaseDirectory true puts the entries under L1/, so the archive holds
            // L1/neu.txt.
            ZipFile.CreateFromDirectory(Path.Combine(usb, "L1"), zip, CompressionLevel.Fastest, true);

            string newEntry;
            Transfer(usb, zip);
            Assert.True(Cl_ImportExportDelete.ImportLöffel(out newEntry), string.Join("\n", Ui.Dialoge));
            Assert.Equal("L1", newEntry);
            string current = Path.Combine(dir, "current", "Maschine", "Bagger", "Bagger1", "Löffel", "L1");
            Assert.Equal("new bucket", File.ReadAllText(Path.Combine(current, "neu.txt")));
            // The current bucket holds only the imported file. The backup's alt.txt is neither
            // copied in nor removed from deleted.
            Assert.False(File.Exists(Path.Combine(current, "alt.txt")));
            Assert.Equal("old bucket", File.ReadAllText(Path.Combine(backup, "alt.txt")));
        }

        [Fact]
        public void Rod_ChosenByName_IsSavedToItsOwnFile()
        {
            string dir = Ui.Scratch();
            Pilot.Start();
            string stab = Path.Combine(dir, "current", "Maschine", "Rover", "Stab");
            // Two rods with the same height 2.0, so after the save only the file actually written
            // can differ.
            foreach (string name in new[] { "Default", "Stab2" })
                Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(Path.Combine(stab, name + ".xml"), new CL_Stab { Name = name, Path = stab, Hoehe = 2.0 });
            // Stab2 becomes the current rod, which makes it the object the next line gets back and
            // changes in memory.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Stab, GalvoNix_Data_Navi.eStatus.Current, "", "", "", "Stab2", GalvoNix_Data_Navi.eModus.permanently);
            ((CL_Stab)GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Stab, GalvoNix_Data_Navi.eModus.permanently)).Hoehe = 1.8;

            // The save must go to Stab2.xml, the file of the rod chosen by name. Default.xml
            // staying at 2.0 shows that nothing was written there.
            GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Stab, eFileContentType.Default, "Hoehe 1.8", string.Empty, GalvoNix_Data_Navi.eModus.permanently);
            Assert.Equal(1.8, Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(stab, "Stab2.xml")).Hoehe);
            Assert.Equal(2.0, Cl_XmlSerDeser<CL_Stab>.DeserializeXMLFile(Path.Combine(stab, "Default.xml")).Hoehe);
        }
    }
}
