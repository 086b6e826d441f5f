/*
 * Drives the start screen form through reflection. Private handlers such as "BUT_Maschine_Click"
 * and fields such as "LISTBOX_Edit" are reached by name, so renaming them in the form breaks these
 * tests only at run time. The static helpers write machines, a dozer, rovers and a site C as
 * folders and XML files under the relative "current" tree before a form is built. Pick, Details
 * and NewDesignWithPickedFile then replay a button click, a list choice and OK in the order the
 * form takes them. Dialogs that would block are answered ahead with NextDialog.Answer, queued
 * before the call that opens them. Results are read back from the global configs, the form's
 * labels and the written files. Pick, Dozer and Rover are internal and are also used by
 * ConfigurationTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>
    /// Start screen jobs behind the licence check: the form is built by its own constructor and the
    /// job methods run as the list box's OK would run them (the licence check at the end of
    /// FRM_First_Load is not part of these paths).
    /// </summary>
    [Collection("Pilot")]
    public class FirstScreenTests
    {
        /// <summary>
        /// Only instance members are found; a static member's name makes GetField or GetMethod
        /// return null, and Field or Call then fails with a NullReferenceException.
        /// </summary>
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// GetType() gives the runtime type, whose private fields are found only if that type
        /// declares them; private fields of a base class are not, which is why the list view is
        /// fetched through typeof(garviLorListBox_Base) below.
        /// </summary>
        private static object Field(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        /// <summary>
        /// Anything thrown inside the invoked method arrives wrapped in a
        /// TargetInvocationException, and a name with several overloads throws
        /// AmbiguousMatchException.
        /// </summary>
        private static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        /// <summary>Clicks a start-screen button, picks an entry in the list it opens and confirms with OK.</summary>
        internal static void Pick(garviLor.FRM_First frm, string button, string entry)
        {
            // For example, button "BUT_Maschine" calls BUT_Maschine_Click with the button itself
            // as sender, as a WinForms click event would.
            Call(frm, button + "_Click", Field(frm, button), EventArgs.Empty);
            // All start-screen buttons open this one shared list box, so it is read after the
            // click has filled it.
            var list = (jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit");
            // The entry is selected by its text rather than by a row click, so its position in the
            // list does not matter.
            list.SelectedString = entry;
            list.PerformOk();
        }

        /// <summary>Opens the machine list, selects the machine and taps Details, which shows its connections panel.</summary>
        private static garviLor.Sources.Forms_Configuration.Cl_Panel_Connections Details(garviLor.FRM_First frm, string machine)
        {
            // The machine list must be open first, because Details acts on the list's current
            // selection.
            Call(frm, "BUT_Maschine_Click", Field(frm, "BUT_Maschine"), EventArgs.Empty);
            var list = (jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit");
            list.SelectedString = machine;
            // The list's DetailsButton is passed as sender, as when the user taps it.
            Call(frm, "ListBox_Details_Click", list.DetailsButton, EventArgs.Empty);
            return (garviLor.Sources.Forms_Configuration.Cl_Panel_Connections)Field(frm, "cl_Panel_Connections1");
        }

        /// <summary>Makes site C (kept apart from the fixture's A and B) the current one.</summary>
        private static GalvoNix.CL_Baustelle SiteC()
        {
            // The Gewerk subfolder makes C a site that designs can be created in and read from;
            // paths are relative to the test's working folder.
            Directory.CreateDirectory(Path.Combine("current", "Baustelle", "C", "Gewerk"));
            // Sets C as the current site in permanent mode; the empty strings leave the further
            // names unset.
            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                "C", "", "", "", GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
            // Returns the site object the global user config now holds, so callers use its Path
            // and Name as the program sees them.
            return GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle;
        }

        /// <summary>An excavator M with bucket L1 in the data tree.</summary>
        private static string Machine() { return Machine("Bagger", "M", GalvoNix.MaschinenTyp.Kettenbagger, Path.Combine("Löffel", "L1")); }

        /// <summary>A dozer dz1 with blade SCHILD in the data tree.</summary>
        internal static void Dozer() { Machine("Raupe", "dz1", GalvoNix.MaschinenTyp.Raupe, Path.Combine("Schild", "SCHILD")); }

        /// <summary>A rover (or rover simulator) with its Rover.xml in the data tree.</summary>
        internal static string Rover(string name, bool simulator)
        {
            // The full path is stored in Rover.xml as Path, so it must be absolute to be found
            // from any working folder.
            string dir = Path.GetFullPath(Path.Combine("current", "Maschine", "Rover", name));
            Directory.CreateDirectory(dir);
            // Writes Rover.xml before any form is built; for example, Rover("rv2", true) writes a
            // simulator rover rv2.
            obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Rover>.SerializeXmlFile(Path.Combine(dir, "Rover.xml"), new GalvoNix.CL_Rover(name) { Path = dir, IsSimulator = simulator });
            return dir;
        }

        /// <summary>A machine with one attachment, its attributes and empty connections in its type folder.</summary>
        private static string Machine(string folder, string name, GalvoNix.MaschinenTyp typ, string attachment)
        {
            // Machines sit in a folder per kind, for example current/Maschine/Raupe/dz1 for the
            // dozer.
            string dir = Path.GetFullPath(Path.Combine("current", "Maschine", folder, name));
            // Creating the attachment folder also creates the machine folder above it, such as
            // Löffel/L1 under M.
            Directory.CreateDirectory(Path.Combine(dir, attachment));
            obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_MachineAttributes>.SerializeXmlFile(Path.Combine(dir, "attributes.xml"),
                new GalvoNix.CL_MachineAttributes { Name = name, Typ = typ });
            // Both connections are present but empty, which gives the Details grid its rows to
            // edit.
            obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Connections>.SerializeXmlFile(Path.Combine(dir, "connections.xml"),
                new GalvoNix.CL_Connections { ReceiverConnection = new GalvoNix.Cl_Connection(), SensorConnection = new GalvoNix.Cl_Connection() });
            return dir;
        }

        /// <summary>Answers the next file dialog (DalteDex.Transfer) as a user would: picks the file and presses OK.</summary>
        // New design on the start screen: its name as typed on the keyboard, one file picked by the given field's click, then OK.
        private static void NewDesignWithPickedFile(garviLor.FRM_First frm, GalvoNix.CL_Baustelle site, string name, string file, string pickHandler)
        {
            // The site is stored in the form's baustelleNew field directly instead of being picked
            // through the site list.
            frm.GetType().GetField("baustelleNew", Any).SetValue(frm, site);
            Call(frm, "BUT_Entwurf_Click", Field(frm, "BUT_Entwurf"), EventArgs.Empty);
            // A null sender is passed, so this handler must not use its sender.
            Call(frm, "ListBox_New_Click", null, EventArgs.Empty);
            var panel = (garviLor.Sources.Forms_Configuration.Cl_Panel_Define_BaustelleEntwurf)Field(frm, "cl_Panel_Define_BaustelleEntwurf");
            // The design name is set in the text box directly; no keyboard dialog is opened.
            panel.TXTBaustelleEntwurf.Text = name;
            // Queued before the pick handler, which opens the Transfer dialog that this answers.
            PickFileInNextDialog(file);
            // pickHandler names the panel's field click, such as TXT_Absteckpunkte_Click for a
            // stakeout file or TXT_Dgm1_Click for a terrain model.
            Call(panel, pickHandler, null, EventArgs.Empty);
            panel.PerformOk();
        }

        /// <summary>
        /// Splits the full path in two: for ".../import/p.csv" the dialog's LBL_Path gets
        /// ".../import" and TXT_Dateiname gets "p.csv", and BTN_OK_Click then confirms.
        /// </summary>
        private static void PickFileInNextDialog(string file)
        {
            NextDialog.Answer<DalteDex.Transfer>(dlg =>
            {
                ((Label)Field(dlg, "LBL_Path")).Text = Path.GetDirectoryName(file);
                ((TextBox)Field(dlg, "TXT_Dateiname")).Text = Path.GetFileName(file);
                Call(dlg, "BTN_OK_Click", null, EventArgs.Empty);
            });
        }

        /// <summary>Answers the next flag screen (OBMENO_Sprache.FRM_Flaggen) as a user would: taps the flag of the given language.</summary>
        private static void PickFlagInNextDialog(string code)
        {
            // Takes the first button on the flag screen's first container whose text equals the
            // code, such as "cz-CZ"; if no button matches, First throws and the dialog is left
            // open.
            NextDialog.Answer<OBMENO_Sprache.FRM_Flaggen>(dlg => dlg.Controls[0].Controls.OfType<Button>().First(b => b.Text == code).PerformClick());
        }

        [Fact]
        public void A_language_picked_by_flag_is_set_and_read_back_at_the_next_start()
        {
            using (var frm = new garviLor.FRM_First())
            {
                // Queued before PIC_Language_Click, which opens the flag screen.
                PickFlagInNextDialog("cz-CZ");
                Call(frm, "PIC_Language_Click", Field(frm, "PIC_Language"), EventArgs.Empty);
                Assert.Equal(OBMENO_LanguageManager.Language.CZ, OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage);

                // the next start reads the stored setting back as FRM_First_Load does
                var stored = Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), zendeNia.Global.Cl_Global.LanguageSetting.ActualLanguage);
                // The stored ActualLanguage string is parsed back to the enum, and languagesDict
                // must map it to the same code, "cz-CZ", that was tapped.
                Assert.Equal("cz-CZ", zendeNia.Global.Cl_Global.languagesDict[(aldenor.Language.eAldenorLanguage)stored]);
            }
        }

        [Fact]
        public void The_machine_list_shows_each_machine_once()
        {
            Machine();
            using (var frm = new garviLor.FRM_First())
            {
                Call(frm, "BUT_Maschine_Click", Field(frm, "BUT_Maschine"), EventArgs.Empty);
                // Assert.Single with a value counts the items equal to "M", so a machine listed
                // twice fails here.
                Assert.Single(((jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit")).Items, "M");
            }
        }

        [Fact]
        public void A_new_design_gets_the_picked_stakeout_file_copied_and_imported()
        {
            string csv = Path.Combine(Path.GetFullPath("import"), "p.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(csv));
            // Two points, each with a name and three comma-separated coordinates.
            File.WriteAllText(csv, "P1,100.5,200.25,300.0\r\nP2,101.5,201.25,301.0\r\n");
            var site = SiteC();
            using (var frm = new garviLor.FRM_First())
            {
                NewDesignWithPickedFile(frm, site, "N", csv, "TXT_Absteckpunkte_Click");

                Assert.Equal("N", ((Label)Field(frm, "LBL_Entwurf")).Text);
                // The picked p.csv arrives in the design folder N as p.koo: same base name, new
                // extension.
                Assert.True(File.Exists(Path.Combine(site.Path, "Gewerk", "N", "p.koo")));
            }
        }

        [Fact]
        public void A_new_design_gets_the_picked_terrain_model_copied_into_its_DGM1_folder()
        {
            string dg1 = Path.Combine(Path.GetFullPath("import"), "t.dg1");
            Directory.CreateDirectory(Path.GetDirectoryName(dg1));
            File.WriteAllText(dg1, "0 0 0\r\n");
            var site = SiteC();
            using (var frm = new garviLor.FRM_First())
            {
                NewDesignWithPickedFile(frm, site, "D", dg1, "TXT_Dgm1_Click");

                // The terrain model is copied unchanged, name included, into the design's DGM1
                // folder.
                Assert.True(File.Exists(Path.Combine(site.Path, "Gewerk", "D", "DGM1", "t.dg1")));
            }
        }

        [Fact]
        public void Picking_a_design_sets_it_and_remembers_it_for_the_site()
        {
            using (var frm = new garviLor.FRM_First())
            {
                var site = SiteC();
                // An empty folder E under Gewerk is enough for E to appear in the design list.
                Directory.CreateDirectory(Path.Combine(site.Path, "Gewerk", "E"));
                frm.GetType().GetField("baustelleNew", Any).SetValue(frm, site);
                Pick(frm, "BUT_Entwurf", "E");

                Assert.Equal("E", GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.Name);
                Assert.Equal("E", ((Label)Field(frm, "LBL_Entwurf")).Text);
                // The form's cache maps the site name to its last design, for example "C" to "E".
                Assert.Equal("E", ((Dictionary<string, string>)Field(frm, "BaustelleEntwurfCache"))[site.Name]);
            }
        }

        [Fact]
        public void Picking_a_machine_takes_its_first_bucket_and_picking_a_bucket_replaces_it()
        {
            string dir = Machine();
            using (var frm = new garviLor.FRM_First())
            {
                Pick(frm, "BUT_Maschine", "M");
                Assert.Equal("M", zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                Assert.Equal("L1", ((Label)Field(frm, "LBL_Löffel")).Text);

                // L2 is added only after the machine pick, so the bucket list must be reread when
                // BUT_Löffel is clicked.
                Directory.CreateDirectory(Path.Combine(dir, "Löffel", "L2"));
                Pick(frm, "BUT_Löffel", "L2");
                Assert.Equal("L2", zendeNia.Global.Cl_Global.MachineUserConfig.Loeffel.Name);
                Assert.Equal("L2", ((Label)Field(frm, "LBL_Löffel")).Text);
            }
        }

        [Fact]
        public void A_machine_without_a_type_is_picked_and_loaded_for_the_guidance_screen()
        {
            // MaschinenTyp.None, with the machine stored in the Bagger folder.
            Machine("Bagger", "T0", GalvoNix.MaschinenTyp.None, Path.Combine("Löffel", "B0"));
            using (var frm = new garviLor.FRM_First())   // holds no rover, as after the machine settings tab cleared it
            {
                Pick(frm, "BUT_Maschine", "T0");
                // Next loads the entities named on the screen first (ConnectFirstMachine)
                Call(frm, "LoadFirstEntities", "A", "D", GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger,
                    ((Label)Field(frm, "LBL_Maschine")).Text, ((Label)Field(frm, "LBL_Löffel")).Text);
                // Both names come from the labels filled by the pick above, so the entities loaded
                // are T0 and its bucket B0.
                Assert.Equal("T0", zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                Assert.Equal("B0", zendeNia.Global.Cl_Global.MachineUserConfig.Loeffel.Name);
            }
        }

        [Fact]
        public void Picking_a_dozer_takes_it_with_its_blade_and_preselects_it_in_the_machine_list()
        {
            Dozer();
            using (var frm = new garviLor.FRM_First())
            {
                Pick(frm, "BUT_Maschine", "dz1");
                Assert.Equal("dz1", zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                // A dozer sets the active entity to Raupe and fills Schild, not Loeffel.
                Assert.Equal(GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe, zendeNia.Global.Cl_Global.MachineUserConfig.ActualEntity);
                Assert.Equal("SCHILD", zendeNia.Global.Cl_Global.MachineUserConfig.Schild.Name);

                var list = (jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit");
                IntPtr onScreen = ((ListView)typeof(jaltaVan.garviLorListBox_Base).GetField("m_ListView", Any).GetValue(list)).Handle;   // Mono selects only once the window is made
                // Reopens the list, which must now come up with dz1 already selected.
                Call(frm, "BUT_Maschine_Click", Field(frm, "BUT_Maschine"), EventArgs.Empty);
                Assert.Equal("dz1", list.CurSelection);
            }
        }

        [Fact]
        public void Editing_a_machines_connections_saves_them_into_its_connections_file()
        {
            Machine();
            using (var frm = new garviLor.FRM_First())
            {
                var panel = Details(frm, "M");
                // The connections grid is the panel's first control; in row 0, cell 2 holds the
                // address and cell 3 the port.
                var grid = (DataGridView)panel.Controls[0];
                grid.Rows[0].Cells[2].Value = "127.0.0.1";
                grid.Rows[0].Cells[3].Value = "5017";
                panel.PerformOk();

                // The file is looked up through the form's machineNewSelected, so it is checked at
                // the path the form itself saved to.
                string file = Path.Combine(((GalvoNix.CL_Machine)Field(frm, "machineNewSelected")).Path, "connections.xml");
                var saved = obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Connections>.DeserializeXMLFile(file);
                // The port typed as the text "5017" is stored as the number 5017.
                Assert.Equal(5017, saved.ReceiverConnection.ConnectionData.ipPort);
                // After the panel's OK the start screen's site button is enabled again.
                Assert.True(((Button)Field(frm, "BUT_Baustelle")).Enabled);
            }
        }

        [Fact]
        public void Editing_the_active_dozers_connections_saves_them_into_its_connections_file_and_keeps_it_with_its_blade()
        {
            Dozer();
            using (var frm = new garviLor.FRM_First())
            {
                // Picked first, so dz1 is the active machine while its connections are edited.
                Pick(frm, "BUT_Maschine", "dz1");
                var panel = Details(frm, "dz1");
                ((DataGridView)panel.Controls[0]).Rows[0].Cells[3].Value = "5018";
                panel.PerformOk();

                var machine = (GalvoNix.CL_Machine)Field(frm, "machineNewSelected");
                Assert.Equal("dz1", Path.GetFileName(machine.Path));
                // The saved path must stay in the Raupe folder, not in another kind's folder.
                Assert.EndsWith("Raupe", Path.GetDirectoryName(machine.Path));
                var saved = obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Connections>.DeserializeXMLFile(Path.Combine(machine.Path, "connections.xml"));
                Assert.Equal(5018, saved.ReceiverConnection.ConnectionData.ipPort);
                // The active machine, entity and blade are still those set by the pick above.
                Assert.Equal("dz1", zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                Assert.Equal(GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe, zendeNia.Global.Cl_Global.MachineUserConfig.ActualEntity);
                Assert.Equal("SCHILD", zendeNia.Global.Cl_Global.MachineUserConfig.Schild.Name);
            }
        }

        [Fact]
        public void Details_for_a_machine_no_longer_on_disk_says_so_and_opens_no_panel()
        {
            using (var frm = new garviLor.FRM_First())
            {
                bool told = false;
                // Records the message box and closes it, so the call below is not blocked.
                NextDialog.Answer<OBMENOMessageBoxen.ObmenoMessageBox>(box => { told = true; box.Close(); });
                // G1 was never written to the data tree.
                Details(frm, "G1");   // e.g. the selection the list keeps after its Delete removed G1
                Assert.True(told);
                // The start screen stays usable after the message.
                Assert.True(((Button)Field(frm, "BUT_Maschine")).Enabled);
            }
        }

        [Fact]
        public void Editing_a_rover_simulators_connection_saves_it_into_its_rover_file()
        {
            string dir = Rover("rv2", true);
            using (var frm = new garviLor.FRM_First())
            {
                var panel = Details(frm, "rv2");
                ((DataGridView)panel.Controls[0]).Rows[0].Cells[3].Value = "3103";
                panel.PerformOk();

                var saved = obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Rover>.DeserializeXMLFile(Path.Combine(dir, "Rover.xml"));
                // The rover file on disk holds the new port.
                Assert.Equal(3103, saved.Connection.ConnectionData.ipPort);
                // The form's in-memory rover holds the same port.
                Assert.Equal(3103, ((GalvoNix.CL_Rover)Field(frm, "roverNewSelected")).Connection.ConnectionData.ipPort);
            }
        }

        [Fact]
        public void Picking_a_site_sets_it_and_its_first_design()
        {
            using (var frm = new garviLor.FRM_First())
            {
                // Sets the form to handle a site choice, as the site button would before its list
                // closes.
                frm.GetType().GetField("m_entity", Any).SetValue(frm, zendeNia.Global.Entity.Baustelle);
                frm.GetType().GetField("baustelleNew", Any).SetValue(frm, GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle);
                var list = (jaltaVan.garviLorListBox_Edit)Field(frm, "LISTBOX_Edit");
                list.SelectedString = "B";
                // Called with no arguments, as the list's OK would call it.
                frm.GetType().GetMethod("SelectFinishedEntity", Any).Invoke(frm, null);

                Assert.Equal("B", GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle.Name);
                Assert.Equal("B", ((Label)Field(frm, "LBL_Baustelle")).Text);
                // Design D is expected for B, as laid out by the fixture's data tree.
                Assert.Equal("D", ((Label)Field(frm, "LBL_Entwurf")).Text);
            }
        }
    }
}
