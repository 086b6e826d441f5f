/*
 * Draws GNSS satellite positions as a polar sky plot on a WPF canvas. Callers fill the list with
 * ClearSatellite_List and SetToSatellite_List, then call GetSkyplot. GetSkyplot clears the canvas
 * and redraws the rings, the north mark, each satellite and the optional legend from the current
 * list; changing the list alone does not redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace obmeno
{
    /// <summary>A satellite in view: PRN, constellation (GPS, GLONASS, GALILEO, SBAS ...), elevation and azimuth in degrees, signal in dB.</summary>
    public class Satellite
    {
        public int Prn;
        public string System;
        public double Elevation, Azimuth;
        public int Db;

        public Satellite(int prn, Enum satelliteType, double elevation, double azimuth, int db)
        {
            // A null type gives an empty system name, which Color maps to gray; otherwise the enum
            // member's name is used, so only members named GPS, GLONASS, GALILEO or SBAS, in any
            // case, get their own colour.
            Prn = prn; System = satelliteType == null ? "" : satelliteType.ToString(); Elevation = elevation; Azimuth = azimuth; Db = db;
        }
    }

    /// <summary>Sky plot (WPF): horizon and 30°/60° elevation rings, north up, satellites as dots coloured by constellation.</summary>
    public class Skyplot : UserControl
    {
        private readonly List<Satellite> satellites = new List<Satellite>();
        private readonly Canvas canvas = new Canvas();
        public bool WithLegend { get; set; }

        public Skyplot(int size)
        {
            Width = Height = size;
            Content = canvas;
        }

        public void ClearSatellite_List() { satellites.Clear(); }

        public void SetToSatellite_List(Satellite satellite) { satellites.Add(satellite); }

        static Brush Color(string system)
        {
            switch (system.ToUpperInvariant())
            {
                case "GPS": return Brushes.Blue;
                case "GLONASS": return Brushes.Red;
                case "GALILEO": return Brushes.Green;
                case "SBAS": return Brushes.Orange;
                default: return Brushes.Gray;
            }
        }

        /// <summary>Draws the plot into a height × width area.</summary>
        public void GetSkyplot(int height, int width)
        {
            canvas.Children.Clear();
            Width = width; Height = height;
            // The radius leaves a 12-pixel margin for the north label; a 224 × 224 area gives r =
            // 100, centred at (112, 112).
            double r = Math.Min(height, width) / 2.0 - 12, cx = width / 2.0, cy = height / 2.0;
            foreach (double e in new[] { 0.0, 30.0, 60.0 })
            {
                // Elevation maps linearly to radius, with 90° at the centre: for r = 100 the 0°,
                // 30° and 60° rings get radii 100, 66.7 and 33.3.
                double rr = r * (90 - e) / 90;
                Ellipse ring = new Ellipse { Width = 2 * rr, Height = 2 * rr, Stroke = Brushes.Black, StrokeThickness = 1 };
                Canvas.SetLeft(ring, cx - rr); Canvas.SetTop(ring, cy - rr);
                canvas.Children.Add(ring);
            }
            TextBlock north = new TextBlock { Text = "N" };
            Canvas.SetLeft(north, cx - 4); Canvas.SetTop(north, cy - r - 12);
            canvas.Children.Add(north);
            foreach (Satellite s in satellites)
            {
                // Elevation is clamped to 0–90, so values outside that range still land within the
                // horizon ring.
                double rr = r * (90 - Math.Max(0, Math.Min(90, s.Elevation))) / 90, a = s.Azimuth * Math.PI / 180;
                // Azimuth runs clockwise from north, and screen y grows downwards, hence the
                // minus. Azimuth 90° at elevation 0 lands at (cx + r, cy), on the east edge.
                double x = cx + rr * Math.Sin(a), y = cy - rr * Math.Cos(a);
                Ellipse dot = new Ellipse { Width = 10, Height = 10, Fill = Color(s.System) };
                Canvas.SetLeft(dot, x - 5); Canvas.SetTop(dot, y - 5);
                TextBlock prn = new TextBlock { Text = s.Prn.ToString(), FontSize = 9 };
                Canvas.SetLeft(prn, x + 6); Canvas.SetTop(prn, y - 6);
                canvas.Children.Add(dot);
                canvas.Children.Add(prn);
            }
            if (!WithLegend) return;
            int i = 0;
            // Legend entries stack down the top-left corner, 12 pixels apart, each in its
            // constellation's colour.
            foreach (string sys in new[] { "GPS", "GLONASS", "GALILEO", "SBAS" })
            {
                TextBlock t = new TextBlock { Text = sys, Foreground = Color(sys), FontSize = 10 };
                Canvas.SetLeft(t, 2); Canvas.SetTop(t, 2 + 12 * i++);
                canvas.Children.Add(t);
            }
        }
    }
}
