using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using aldenor.Language;
using Xunit;

namespace Pilot.Tests
{
    /// <summary>Configuration screen jobs, run through FRM_KonfigInstallation and its panels' OK chain.</summary>
    [Collection("Pilot")]
    public class ConfigurationTests
    {
        private static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        /// <summary>Taps a row of the list box as a mouse click does; a locked list takes no click.</summary>
        private static void ClickRow(jaltaVan.garviLorListBox_Edit list, int row)
        {
            var view = (ListView)typeof(jaltaVan.garviLorListBox_Base).GetField("m_ListView", Any).GetValue(list);
            Assert.True(view.Enabled);
            IntPtr onScreen = view.Handle;   // Mono's list view selects only once its window is made, as on screen
            view.Items[row].Selected = true;
        }

        /// <summary>Taps the list box's name field and types the name on the on-screen keyboard it opens, then its OK.</summary>
        private static void TypeName(jaltaVan.garviLorListBox_Edit list, string name)
        {
            NextDialog.Answer<OBMENOTastatur.Tastatur>(keyboard =>
            {
                var keys = keyboard.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
                foreach (string key in name.Select(c => c.ToString()).Concat(new[] { "OK" })) keys.First(b => b.Text == key).PerformClick();
            });
            Call(typeof(jaltaVan.garviLorListBox_Edit).GetField("m_TXT_Name", Any).GetValue(list), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// As FRM_First's machine list "New" opens the machine settings (FRM_First.ListBoxNew, LoadKonfigInst): the name typed on the
        /// keyboard, OK, then the type list's row and OK. Load runs by hand: the form is not shown.
        /// </summary>
        private static garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen NewEntry(garviLor.FRM_KonfigInstallation frm, string name, int typeRow)
        {
            var panel = NamedNewEntry(frm, name);
            Call(panel, "BUT_BaggerTyp_Click", panel.GetType().GetField("BUT_BaggerTyp", Any).GetValue(panel), EventArgs.Empty);
            ClickRow(panel.Listbox, typeRow);   // Radbagger, Raupe, Laderaupe, LaderaupeSimulator, Kettenbagger, ..., Rover (7)
            frm.PerformOk();
            return panel;
        }

        /// <summary>As NewEntry, up to the name typed on the keyboard and its OK.</summary>
        private static garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen NamedNewEntry(garviLor.FRM_KonfigInstallation frm, string name)
        {
            Call(frm, "FRM_KonfigInstallation_Load", frm, EventArgs.Empty);
            var panel = (garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen)frm.GetType().GetField("m_panel", Any).GetValue(frm);
            Call(panel, "Cl_Panel_Baggereinstellungen_Load", panel, EventArgs.Empty);   // opens the name list in its "New" mode
            // The form's closing step names the alarm panel (ElementHost), which Mono can't load: left out.
            panel.PerformNextDelegate -= (jaltaVan.DelegatePerformNext)Delegate.CreateDelegate(typeof(jaltaVan.DelegatePerformNext), frm, "EinstellungenSelected");
            TypeName(panel.Listbox, name);
            frm.PerformOk();
            return panel;
        }

        /// <summary>
        /// Opens the dimensions editor and enters each value in its row ("Point_Drehachse_Gps.Z"), as the grid takes typed
        /// text, then the editor's OK.
        /// </summary>
        private static void TypeDimensions(garviLor.FRM_KonfigInstallation frm, garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen panel, params string[] rowValues)
        {
            Call(panel, "BUT_Baggerabmessungen_Click", panel.GetType().GetField("BUT_Baggerabmessungen", Any).GetValue(panel), EventArgs.Empty);
            var grid = panel.Controls.OfType<garviLor.Forms_Configuration.Cl_Baggerabmessungen_Config>().Single().Controls.OfType<PropertyGrid>().Single();
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            for (int i = 0; i < rowValues.Length; i += 2)
            {
                GridItem row = root;
                foreach (string label in rowValues[i].Split('.'))
                    row = All(row).First(g => g.Label == label);
                row.PropertyDescriptor.SetValue(row.Parent.Value, row.PropertyDescriptor.Converter.ConvertFromInvariantString(rowValues[i + 1]));
            }
            frm.PerformOk();
        }

        /// <summary>The rows under a grid item, the rows of its categories included.</summary>
        private static System.Collections.Generic.IEnumerable<GridItem> All(GridItem item)
        {
            return item.GridItems.Cast<GridItem>().SelectMany(g => g.GridItemType == GridItemType.Category ? All(g) : new[] { g });
        }

        /// <summary>Picks a machine in the start screen's machine list and confirms with OK.</summary>
        private static void ChooseOnStartScreen(string machine)
        {
            using (var first = new garviLor.FRM_First())
                FirstScreenTests.Pick(first, "BUT_Maschine", machine);
        }

        /// <summary>
        /// The README's link: machine files written to a fixed folder name (C:\obmeno-pilot-data\current\Maschine\ and the
        /// folder, as the code writes it) land under current\Maschine, where they are read back.
        /// </summary>
        private static void LinkFixedFolder(string folder)
        {
            string read = Path.Combine("current", "Maschine", folder.TrimEnd('\\').Replace('\\', '/'));
            Directory.CreateDirectory(read);
            System.Diagnostics.Process.Start("ln", "-s " + read + " 'C:\\obmeno-pilot-data\\current\\Maschine\\" + folder + "'").WaitForExit();
        }

        /// <summary>Opens the configuration's machine settings for the chosen machine, as its button does.</summary>
        private static garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen OpenMachineSettings(garviLor.FRM_KonfigInstallation frm)
        {
            // Load ends by opening the system-check panel (ElementHost), which Mono can't load.
            Assert.IsType<TypeLoadException>(Assert.Throws<TargetInvocationException>(() => Call(frm, "FRM_KonfigInstallation_Load", frm, EventArgs.Empty)).InnerException);
            Call(frm, "BUT_Maschineneinstellungen_Click", frm.GetType().GetField("BUT_Maschineneinstellungen", Any).GetValue(frm), EventArgs.Empty);
            var panel = (garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen)frm.GetType().GetField("m_panel", Any).GetValue(frm);
            Call(panel, "Cl_Panel_Baggereinstellungen_Load", panel, EventArgs.Empty);
            return panel;
        }

        [Fact]
        public void User_settings_language_choice_sets_the_program_language()
        {
            using (var frm = new garviLor.FRM_KonfigInstallation())
            {
                Call(frm, "BUT_Benutzerkonfiguration_Click", frm.GetType().GetField("BUT_Benutzerkonfiguration", Any).GetValue(frm), EventArgs.Empty);
                var panel = (garviLor.Forms_Configuration.Cl_Panel_Config_User)frm.GetType().GetField("m_panel", Any).GetValue(frm);
                Call(panel, "BUT_Language_Click", panel.GetType().GetField("BUT_Language", Any).GetValue(panel), EventArgs.Empty);
                ClickRow(panel.Listbox, 1);   // DE, EN, PL, RU, TH
                frm.PerformOk();
                Assert.Equal(eAldenorLanguage.EN, zendeNia.Global.Cl_Global.Language);
                Assert.False(panel.Listbox.Visible);
            }
        }

        [Fact]
        public void Access_rights_ok_saves_them_and_logs_the_change()
        {
            using (var frm = new garviLor.FRM_KonfigInstallation())
            {
                Call(frm, "BUT_Benutzerkonfiguration_Click", frm.GetType().GetField("BUT_Benutzerkonfiguration", Any).GetValue(frm), EventArgs.Empty);
                var panel = frm.GetType().GetField("m_panel", Any).GetValue(frm);
                Call(panel, "BUT_Zugriffsrechte_Click", panel.GetType().GetField("BUT_Zugriffsrechte", Any).GetValue(panel), EventArgs.Empty);
                frm.PerformOk();
                Assert.Contains("acc_shift_write", File.ReadAllText(zendeNia.Global.Cl_Global.FilenameOfFilekey("InfoFilePath")));
            }
        }

        [Fact]
        public void After_naming_a_new_machine_on_the_keyboard_its_type_list_takes_a_click_and_OK_saves_it()
        {
            LinkFixedFolder("Raupe");   // crawlers
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                NewEntry(frm, "exc7", 1);   // Raupe, right after the name step
                frm.ActiveControl = frm.OkButton;   // the user taps the form's OK button
                Call(frm, "m_BUT_OK_Click", frm.OkButton, EventArgs.Empty);

                string dir = Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Raupe", "exc7");   // CL_Machine's crawler folder
                foreach (string file in new[] { "attributes.xml", "dimensions.xml", "sensors.xml", "connections.xml" })
                    Assert.True(File.Exists(Path.Combine(dir, file)), file);
                Assert.Contains("<Typ>Raupe</Typ>", File.ReadAllText(Path.Combine(dir, "attributes.xml")));
            }
        }

        [Fact]
        public void OK_on_a_named_new_machine_before_its_type_is_chosen_warns_that_the_type_is_needed_and_saves_nothing()
        {
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                NamedNewEntry(frm, "exc9");
                string warning = null;
                NextDialog.Answer<OBMENOMessageBoxen.ObmenoMessageBox>(box => { warning = box.Controls.OfType<Label>().First().Text; box.DialogResult = DialogResult.OK; });
                frm.PerformOk();   // OK with no type chosen yet

                Assert.StartsWith("Maschinentyp ist Pflichtfeld!", warning);
                Assert.False(Directory.Exists(Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Bagger", "exc9")));
            }
        }

        [Fact]
        public void The_name_box_opens_its_keypad_again_on_a_second_tap()
        {
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                var box = (TextBox)typeof(garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen).GetField("TXT_Box_GeraeteName", Any).GetValue(NamedNewEntry(frm, "exc6"));
                int opened = 0;
                for (int tap = 0; tap < 2; tap++)
                {
                    NextDialog.Answer<OBMENOTastatur.TastaturNum>(pad => { opened++; pad.DialogResult = DialogResult.Cancel; });
                    Call(box, "OnClick", EventArgs.Empty);
                }
                Assert.Equal(2, opened);
            }
        }

        [Fact]
        public void New_machine_settings_end_the_busy_animation_once_loaded()
        {
            // As FRM_First's machine list "New" opens them (LoadKonfigInst), handing over the end of its busy animation.
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                bool busyEnded = false;
                frm.BusyCloseDelegate += () => busyEnded = true;
                Call(frm, "FRM_KonfigInstallation_Load", frm, EventArgs.Empty);

                Assert.True(busyEnded);
            }
        }

        [Fact]
        public void A_new_machines_antenna_point_and_boom_length_typed_in_its_dimensions_editor_are_saved_with_it()
        {
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                var panel = NewEntry(frm, "exc8", 4);   // Kettenbagger
                TypeDimensions(frm, panel, "Point_Drehachse_Gps.X", "0.5", "Point_Drehachse_Gps.Y", "-1.2", "Point_Drehachse_Gps.Z", "3.1", "DimAusleger.Length", "5.7");
                frm.PerformOk();

                var dim = obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_MachineDimensions>.DeserializeXMLFile(
                    Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Bagger", "exc8", "dimensions.xml"));   // CL_Machine's excavator folder
                Assert.Equal("0.500 -1.200 3.100", dim.AntennenReceiverPunkt.ToString());
                Assert.Equal(5.7, dim.DimAusleger.Length);
            }
        }

        [Fact]
        public void A_rod_height_typed_for_a_new_rover_is_what_the_rover_holds_when_it_is_chosen_again()
        {
            LinkFixedFolder(@"Rover\");   // rovers
            LinkFixedFolder(@"Rover\Stab");   // their rod
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                var panel = NewEntry(frm, "rv3", 7);   // Rover
                TypeDimensions(frm, panel, "Point_Drehachse_Gps.Z", "1.8");
                frm.PerformOk();
            }
            ChooseOnStartScreen("rv3");
            Assert.Equal(1.8, zendeNia.Global.Cl_Global.UserConfig.Stab.Hoehe);
        }

        [Theory]
        [InlineData(eAldenorLanguage.DE, "dzde")]
        [InlineData(eAldenorLanguage.EN, "dzen")]
        public void A_new_dozers_type_row_reads_Raupe_on_its_label_and_is_taken_as_Raupe(eAldenorLanguage language, string name)
        {
            // As above, in the language the user settings' language list sets; mtypSelected is what OK saves (tried above).
            zendeNia.Global.Cl_Global.Language = language;
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                var panel = NewEntry(frm, name, 1);   // Raupe

                Assert.Equal("Raupe", ((Label)panel.GetType().GetField("LBL_BaggerTyp", Any).GetValue(panel)).Text);
                Assert.Equal(GalvoNix.MaschinenTyp.Raupe, panel.GetType().GetField("mtypSelected", Any).GetValue(panel));
            }
        }

        [Fact]
        public void Machine_settings_with_a_dozer_chosen_show_that_dozer()
        {
            // dz1 with its blade is chosen on the start screen, which then opens the configuration (FRM_First.KonfigInstallation, LoadKonfigInst).
            FirstScreenTests.Dozer();
            ChooseOnStartScreen("dz1");
            using (var frm = new garviLor.FRM_KonfigInstallation())
            {
                var panel = OpenMachineSettings(frm);

                Assert.Equal("dz1", ((Label)panel.GetType().GetField("LBL_GeraeteName", Any).GetValue(panel)).Text);
                Assert.Equal("Raupe", ((Label)panel.GetType().GetField("LBL_BaggerTyp", Any).GetValue(panel)).Text);
            }
        }

        [Fact]
        public void While_a_new_machines_name_list_is_open_over_a_chosen_dozer_the_attachments_button_is_off_like_the_others()
        {
            FirstScreenTests.Dozer();
            ChooseOnStartScreen("dz1");
            // As FRM_First's machine list "New" opens the machine settings (LoadKonfigInst); shown, so the name list shows.
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Maschineneinstellungen" });
            var frm = new garviLor.FRM_KonfigInstallation(tabs);
            frm.Show();
            var panel = (garviLor.Forms_Configuration.Cl_Panel_Baggereinstellungen)frm.GetType().GetField("m_panel", Any).GetValue(frm);
            Assert.True(panel.Listbox.Visible);
            Assert.False(((Button)frm.GetType().GetField("BUT_Version", Any).GetValue(frm)).Enabled);
            Assert.False(((Button)frm.GetType().GetField("BUT_Anbaugeraete", Any).GetValue(frm)).Enabled);
            frm.Hide();
        }

        [Fact]
        public void Machine_settings_of_a_chosen_rover_save_its_new_type_and_log_the_change_for_its_rod()
        {
            // rv1 and its rod as a new rover's OK writes them (the rod as Default.xml in its fixed root folder, the README's link),
            // chosen on the start screen, which then opens the configuration (FRM_First.KonfigInstallation, LoadKonfigInst).
            string dir = FirstScreenTests.Rover("rv1", false);
            LinkFixedFolder(@"Rover\Stab");
            string stab = new GalvoNix.CL_Stab().Path;
            obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Stab>.SerializeXmlFile(Path.Combine(stab, "Default.xml"), new GalvoNix.CL_Stab { Name = "Default", Hoehe = 2.0 });
            ChooseOnStartScreen("rv1");
            using (var frm = new garviLor.FRM_KonfigInstallation())
            {
                var panel = OpenMachineSettings(frm);
                // The form's closing step names the alarm panel (ElementHost), which Mono can't load: left out.
                panel.PerformNextDelegate -= (jaltaVan.DelegatePerformNext)Delegate.CreateDelegate(typeof(jaltaVan.DelegatePerformNext), frm, "EinstellungenSelected");
                Call(panel, "BUT_BaggerTyp_Click", panel.GetType().GetField("BUT_BaggerTyp", Any).GetValue(panel), EventArgs.Empty);
                ClickRow(panel.Listbox, 11);   // RoverSimulator
                frm.PerformOk();
                frm.PerformOk();   // the form's OK, as its button passes it on (a test's repeated click would be taken for a double click)

                Assert.True(obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Rover>.DeserializeXMLFile(Path.Combine(dir, "Rover.xml")).IsSimulator);
                Assert.True(File.Exists(Path.Combine(stab.Replace("current", "modified"), "ChangeLog.txt")));
                Assert.Equal(2.0, obmeno.Util.Cl_XmlSerDeser<GalvoNix.CL_Stab>.DeserializeXMLFile(Path.Combine(stab, "Default.xml")).Hoehe);
            }
        }

        [Fact]
        public void A_new_bucket_named_on_the_keyboard_is_saved_by_OK()
        {
            // As FRM_First's bucket list "New" opens it (FRM_First.ListBoxNew, LoadKonfigInst), for the current machine.
            zendeNia.Global.Cl_Global.MachineUserConfig.Machine = new GalvoNix.CL_Machine("Exc8");
            var tabs = new System.Collections.Generic.Stack<string>(new[] { "NeuerEintrag", "Maschinenname", "Anbaugeraete" });
            using (var frm = new garviLor.FRM_KonfigInstallation(tabs))
            {
                Call(frm, "FRM_KonfigInstallation_Load", frm, EventArgs.Empty);
                var panel = (garviLor.Forms_Configuration.Cl_Panel_Anbaugeraete)frm.GetType().GetField("m_panel", Any).GetValue(frm);
                // The form's closing step names the alarm panel (ElementHost), which Mono can't load: left out.
                panel.PerformNextDelegate -= (jaltaVan.DelegatePerformNext)Delegate.CreateDelegate(typeof(jaltaVan.DelegatePerformNext), frm, "EinstellungenSelected");
                TypeName(panel.Listbox, "l9");
                frm.PerformOk();

                string dir = Path.Combine(@"C:\obmeno-pilot-data\current\Maschine\Bagger", "Exc8", "Löffel", "l9");   // CL_Löffel's folder
                foreach (string file in new[] { "attributes.xml", "dimensions.xml", "sensors.xml" })
                    Assert.True(File.Exists(Path.Combine(dir, file)), file);
            }
        }

        [Fact]
        public void Gnss_antenna_measurement_opens_the_measurement_for_the_chosen_antenna_layout()
        {
            // Shown forms are hidden, not disposed, at the end: Mono's X11 queue may still refer to them.
            var frm = new garviLor.FRM_Gnss_Messung();
            frm.Show();
            var item = (Control)frm.GetType().GetField("cl_DefinedUndefined5", Any).GetValue(frm);
            Call(item.Controls[0], "OnClick", EventArgs.Empty);   // the user taps the entry's text
            var ok = (Button)frm.GetType().GetField("m_BUT_OK", Any).GetValue(frm);
            Assert.True(ok.Visible);
            ok.PerformClick();
            var antennas = Application.OpenForms.OfType<garviLor.FRM_Gnss_Antennas>().Single();
            Assert.Equal(garviLor.e_MessungsTyp.gps_2_4.ToString(), antennas.Text);
            antennas.Hide();
            frm.Hide();
        }

        [Fact]
        public void Cancelling_a_new_swing_boom_calibration_keeps_the_stored_one()
        {
            var cfg = zendeNia.Global.Cl_Global.MachineUserConfig;
            var machine = cfg.Machine;
            var bucket = cfg.Loeffel;
            var alarm = zendeNia.Global.Cl_Global.m_alarmmonitor.Alarm_Schwenkauslegersensor;
            var target = alarm.Target;
            var sensor = new zendeNia.Sensor.CL_Sensor_Modbus(zendeNia.Sensor.eSensor.Schwenkauslegersensor) { CalibrationContainer = new talreLia.Cl_AngleCalibrationContainer() };
            foreach (double v in new[] { 20.0, 100.0, 60.0, 2.0 })   // left, right, zero, scale factor
                sensor.CalibrationContainer.Add(new talreLia.Cl_AngleCalibration(v, 0, aldenor.GEO.eAldenorUnitAngle.DEG));
            cfg.Machine = new GalvoNix.CL_Machine();
            cfg.Machine.Attributes.Schwenkausleger = true;
            cfg.Machine.Sensors.Sensoren = new zendeNia.Sensor.Cl_All_Sensoren();
            cfg.Machine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Add(sensor);
            cfg.Loeffel = new GalvoNix.CL_Löffel { Attributes = new GalvoNix.CL_LoeffelAttributes() };
            alarm.Target = sensor;   // the live reading the measurement steps show
            try
            {
                using (var owner = new Form())
                using (var frm = new garviLor.FRM_SensorConfig(false) { Owner = owner })
                {
                    Call(frm, "FRM_SensorConfig_Load", frm, EventArgs.Empty);
                    Call(frm, "Button_SelectSensor_Click", frm.GetType().GetField("BUT_Schwenkauslegersensor", Any).GetValue(frm), EventArgs.Empty);
                    // "New measurement", then Cancel on its first step (left stop)
                    NextDialog.Answer<Util.SimplePopup>(popup => popup.DialogResult = DialogResult.Cancel);
                    Call(frm, "BUT_New_Messung_Click", null, EventArgs.Empty);

                    Assert.Equal(new[] { 20.0, 100.0, 60.0, 2.0 }, sensor.CalibrationContainer.Items.Select(i => Math.Round(i.AngleDegree, 6)));
                }
            }
            finally
            {
                cfg.Machine = machine;
                cfg.Loeffel = bucket;
                alarm.Target = target;
            }
        }
    }
}
