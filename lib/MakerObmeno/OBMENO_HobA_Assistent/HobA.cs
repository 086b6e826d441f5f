/*
 * Keeps the soil zones of one site and records measured points into them. Maincontroller holds all
 * state in static fields. InitHomogenbereichsassistent loads or creates the zones, makes the first
 * one current and builds the Sidebar, whose buttons call back into the controller. A recording
 * runs StartPunktaufnahme, then DoPunktaufnahme for each point, then EndPunktaufnahme. Each start
 * opens a new Punktgruppe in the current zone, and each added or deleted point is written to the
 * XML file at once. The controller's events tell the host what happened, and the recording events
 * pass the current zone as sender.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using obmeno.PaL;
using OBMENO_HobA_Assistent.Konstrukte.Punktaufnahme;
using OBMENO_HobA_Assistent.Xml.ControlLayers;
using OBMENO_HobA_Assistent.Xml.Xml_Layer;

namespace OBMENO_HobA_Assistent.Konstrukte.Punktaufnahme
{
    /// <summary>Points recorded in one go (between start and end of a point recording).</summary>
    public class Punktgruppe
    {
        public List<CL_obmenoPoint_Hoba> Punktliste = new List<CL_obmenoPoint_Hoba>();
    }
}

namespace OBMENO_HobA_Assistent.Xml.Xml_Layer
{
    /// <summary>A soil zone (Homogenbereich): name, colour and its recorded point groups.</summary>
    public class XML_Layer_HobA
    {
        public string Bezeichnung = string.Empty;
        public int FarbeArgb;
        /// <summary>
        /// Only FarbeArgb is serialised; Farbe converts to and from it, so setting Farbe is what
        /// stores a colour.
        /// </summary>
        [XmlIgnore] public System.Drawing.Color Farbe { get { return System.Drawing.Color.FromArgb(FarbeArgb); } set { FarbeArgb = value.ToArgb(); } }
        public List<Punktgruppe> Punktgruppenliste = new List<Punktgruppe>();

        public Punktgruppe GetLastPunktgruppe()
        {
            // Creates a group on demand, so a point can be added before any recording start; even
            // a plain lookup can therefore change the list.
            if (Punktgruppenliste.Count == 0) Punktgruppenliste.Add(new Punktgruppe());
            return Punktgruppenliste[Punktgruppenliste.Count - 1];
        }
    }
}

namespace OBMENO_HobA_Assistent.Xml.ControlLayers
{
    /// <summary>
    /// Root of the zones file; XmlSerializer reads and writes its Layers list.
    /// </summary>
    public class ControlLayers
    {
        public List<XML_Layer_HobA> Layers = new List<XML_Layer_HobA>();
    }
}

namespace OBMENO_HobA_Assistent
{
    /// <summary>
    /// Soil-zone assistant: the site's zones (&lt;DataRoot&gt;\current\Baustelle\&lt;site&gt;\Homogenbereiche.xml), the current
    /// zone and point recording into it; the sidebar raises the events the pilot reacts to.
    /// </summary>
    public static class Maincontroller
    {
        public static string DataRoot = @"C:\obmeno-pilot-data";
        /// <summary>Subscribers stay attached until they unsubscribe (Reset keeps them).</summary>
        public static event EventHandler PunktaufnahmeStartEvent, PunktaufnahmeEndEvent, PunktaufnahmeDeleteLastPointEvent, LayerChangedEvent,
            HomogenbereichsassistentEndEvent, HomogenbereichsassistentMinimizeEvent, HomogenbereichsassistentMaximizeEvent,
            HbaSelectionImagesOpenedEvent, HbaSelectionImagesClosedEvent, ShowAllLayersToggledEvent;

        public static ControlLayers controlLayers = new ControlLayers();
        public static XML_Layer_HobA currentLayer;
        public static bool punktaufnahme;
        public static Sidebar mainControl;
        /// <summary>Window of the selection images; not open unless shown.</summary>
        public static Window mainWindow;
        public static string FileName { get; private set; }

        /// <summary>
        /// FileName and mainControl keep their values, so a later Save still writes to the last
        /// site's file.
        /// </summary>
        public static void Reset()
        {
            controlLayers = new ControlLayers();
            currentLayer = null;
            punktaufnahme = false;
        }

        /// <summary>Loads the site's zones (three empty ones for a new site) and builds the sidebar.</summary>
        public static void InitHomogenbereichsassistent(string baustelle)
        {
            FileName = Path.Combine(DataRoot, "current", "Baustelle", baustelle ?? "", "Homogenbereiche.xml");
            // An existing file replaces controlLayers as a whole; the three default zones exist
            // only in memory until the first Save.
            if (File.Exists(FileName))
                using (FileStream fs = File.OpenRead(FileName))
                    controlLayers = (ControlLayers)new XmlSerializer(typeof(ControlLayers)).Deserialize(fs);
            else
                controlLayers.Layers = new List<XML_Layer_HobA>
                {
                    new XML_Layer_HobA { Bezeichnung = "Homogenbereich_1", Farbe = System.Drawing.Color.SaddleBrown },
                    new XML_Layer_HobA { Bezeichnung = "Homogenbereich_2", Farbe = System.Drawing.Color.Olive },
                    new XML_Layer_HobA { Bezeichnung = "Homogenbereich_3", Farbe = System.Drawing.Color.SteelBlue }
                };
            // Null when the file holds no zones; the recording methods then return without doing
            // anything.
            currentLayer = controlLayers.Layers.FirstOrDefault();
            // Built last because the Sidebar constructor binds to controlLayers.Layers and
            // currentLayer as they are at this moment.
            mainControl = new Sidebar();
        }

        /// <summary>
        /// The sender is the new zone, and it is null when the list selection is cleared.
        /// </summary>
        public static void SelectLayer(XML_Layer_HobA layer) { currentLayer = layer; LayerChangedEvent?.Invoke(layer, EventArgs.Empty); }

        public static void StartPunktaufnahme()
        {
            if (currentLayer == null) return;
            punktaufnahme = true;
            // Each start opens a fresh group, so each recording run keeps its points apart; the
            // empty group reaches the file only with a later Save.
            currentLayer.Punktgruppenliste.Add(new Punktgruppe());
            PunktaufnahmeStartEvent?.Invoke(currentLayer, EventArgs.Empty);
        }

        /// <summary>
        /// Saves even when no recording was running; the sender may be null.
        /// </summary>
        public static void EndPunktaufnahme() { punktaufnahme = false; PunktaufnahmeEndEvent?.Invoke(currentLayer, EventArgs.Empty); Save(); }

        /// <summary>Adds a measured point to the current zone's current group and saves.</summary>
        public static void DoPunktaufnahme(CL_obmenoPoint_Hoba point)
        {
            if (currentLayer == null) return;
            // The point goes into the newest group of the current zone; the punktaufnahme flag is
            // not checked here.
            currentLayer.GetLastPunktgruppe().Punktliste.Add(point);
            Save();
        }

        public static void DeleteLastPoint()
        {
            // Only the newest group is looked at: when it is empty nothing is removed, even if
            // older groups hold points.
            if (currentLayer == null || currentLayer.GetLastPunktgruppe().Punktliste.Count == 0) return;
            // Raised before the removal, so handlers still find the point being deleted as the
            // last one of the group.
            PunktaufnahmeDeleteLastPointEvent?.Invoke(currentLayer, EventArgs.Empty);
            List<CL_obmenoPoint_Hoba> l = currentLayer.GetLastPunktgruppe().Punktliste;
            l.RemoveAt(l.Count - 1);
            Save();
        }

        /// <summary>
        /// The sender is the boxed hideAll value, which is true when only the current zone should
        /// be shown.
        /// </summary>
        public static void ToggleShowAllLayers(bool hideAll) { ShowAllLayersToggledEvent?.Invoke(hideAll, EventArgs.Empty); }
        public static void Minimize() { HomogenbereichsassistentMinimizeEvent?.Invoke(null, EventArgs.Empty); }
        public static void Maximize() { HomogenbereichsassistentMaximizeEvent?.Invoke(null, EventArgs.Empty); }
        /// <summary>
        /// A running recording is ended first, which also saves, before the host is told the
        /// assistant closes.
        /// </summary>
        public static void End() { if (punktaufnahme) EndPunktaufnahme(); HomogenbereichsassistentEndEvent?.Invoke(null, EventArgs.Empty); }

        /// <summary>
        /// Does nothing before InitHomogenbereichsassistent has built the sidebar.
        /// </summary>
        public static void Sidebar_DisablePunktaufnahme(bool disable) { if (mainControl != null) mainControl.DisableRecording(disable); }

        public static void Save()
        {
            // FileName is only set by InitHomogenbereichsassistent; before that call nothing is
            // written.
            if (string.IsNullOrEmpty(FileName)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (StreamWriter w = new StreamWriter(FileName))
                new XmlSerializer(typeof(ControlLayers)).Serialize(w, controlLayers);
        }
    }

    /// <summary>Sidebar of the assistant (WPF): the zones, point recording and the window buttons.</summary>
    public class Sidebar : UserControl
    {
        /// <summary>
        /// Kept as fields because DisableRecording switches them after construction.
        /// </summary>
        private readonly Button start = new Button { Content = "Punktaufnahme Start" }, end = new Button { Content = "Punktaufnahme Ende" };

        public Sidebar()
        {
            StackPanel p = new StackPanel { Margin = new Thickness(4) };
            // SelectedItem is set before the SelectionChanged handler is attached, so building the
            // list raises no LayerChangedEvent.
            ListBox zones = new ListBox { DisplayMemberPath = "Bezeichnung", ItemsSource = Maincontroller.controlLayers.Layers, SelectedItem = Maincontroller.currentLayer };
            zones.SelectionChanged += (s, e) => Maincontroller.SelectLayer(zones.SelectedItem as XML_Layer_HobA);
            Button delete = new Button { Content = "Letzten Punkt löschen" }, min = new Button { Content = "_" }, max = new Button { Content = "□" }, close = new Button { Content = "Beenden" };
            CheckBox hide = new CheckBox { Content = "Nur aktuellen Bereich zeigen" };
            start.Click += (s, e) => Maincontroller.StartPunktaufnahme();
            end.Click += (s, e) => Maincontroller.EndPunktaufnahme();
            delete.Click += (s, e) => Maincontroller.DeleteLastPoint();
            // IsChecked is nullable; only a checked box counts as true.
            hide.Click += (s, e) => Maincontroller.ToggleShowAllLayers(hide.IsChecked == true);
            min.Click += (s, e) => Maincontroller.Minimize();
            max.Click += (s, e) => Maincontroller.Maximize();
            close.Click += (s, e) => Maincontroller.End();
            foreach (UIElement e in new UIElement[] { zones, start, end, delete, hide, min, max, close }) p.Children.Add(e);
            Content = p;
        }

        internal void DisableRecording(bool disable) { start.IsEnabled = end.IsEnabled = !disable; }
    }
}
