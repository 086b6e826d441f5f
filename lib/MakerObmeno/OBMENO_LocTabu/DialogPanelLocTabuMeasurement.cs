using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using aldenor.Language;

namespace OBMENO_LocTabu
{
    /// <summary>
    /// Height reference measurement (WPF panel hosted by the pilot): while it runs the panel asks every second for a
    /// new height (GetNewValue → MeasurementAdd); a reading that lifts the spread above 2 cm is dropped and the run
    /// pauses. After MeasurementPeriod readings Mean, StdDev and VTranslation (Mean − HeightDesired) are set and
    /// DialogFinished(ok) is called.
    /// </summary>
    public class DialogPanelLocTabuMeasurement : UserControl
    {
        private const double LIMIT_STD_DEV = 0.02;
        private readonly List<double> measurements = new List<double>();
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private readonly TextBlock info = new TextBlock(), bucket = new TextBlock(), bucketTip = new TextBlock(), state = new TextBlock();
        private readonly TextBox height = new TextBox();
        private readonly ProgressBar progress = new ProgressBar { Height = 20 };
        private int count;
        private bool cancel;

        public Action ChangeBucket, ChangeBucketSide, GetNewValue;
        public Action<bool> DialogFinished;

        public int MeasurementPeriod { get; set; } = 15;
        public double Mean { get; private set; } = double.NaN;
        public double StdDev { get; private set; } = double.NaN;
        public double VTranslation { get { return Mean - HeightDesired; } }
        public bool HeihtSetFromExtern { get; private set; }
        public bool MeasurementRunning { get; private set; }
        public bool DelayedInternal { get; private set; }

        /// <summary>The height the measured point should have (typed in, or set from a picked point).</summary>
        public double HeightDesired
        {
            get { double h; return double.TryParse(height.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out h) ? h : double.NaN; }
        }

        public string Set_Text_Loeffelname { set { bucket.Text = value; } }
        public string Set_Text_Loeffelspitze { set { bucketTip.Text = value; } }

        public DialogPanelLocTabuMeasurement(eAldenorLanguage language, bool withBucket)
        {
            StackPanel p = new StackPanel { Margin = new Thickness(6) };
            Button change = new Button { Content = "Löffel", Visibility = withBucket ? Visibility.Visible : Visibility.Collapsed };
            Button side = new Button { Content = "Löffelspitze", Visibility = withBucket ? Visibility.Visible : Visibility.Collapsed };
            Button abort = new Button { Content = "Abbrechen" };
            change.Click += (s, e) => ChangeBucket?.Invoke();
            side.Click += (s, e) => ChangeBucketSide?.Invoke();
            abort.Click += (s, e) => { cancel = true; MeasurementStop(); };
            foreach (UIElement e in new UIElement[] { info, bucket, change, bucketTip, side, new TextBlock { Text = "Höhe [m]" }, height, progress, state, abort })
                p.Children.Add(e);
            Content = p;
            timer.Tick += (s, e) => Tick();
        }

        public void Set_Info_Text(string text) { info.Text = text; }

        /// <summary>Height taken from a picked point instead of typed in.</summary>
        public void SetHeight(double h)
        {
            height.Text = h.ToString("F3", CultureInfo.InvariantCulture);
            HeihtSetFromExtern = true;
        }

        /// <summary>Starts the run; refused (false) while no height is given.</summary>
        public bool MeasurementStart(int sizeHeight)
        {
            if (double.IsNaN(HeightDesired)) { state.Text = "Bitte noch Höhe angeben!"; return false; }
            measurements.Clear();
            count = 0;
            progress.Maximum = MeasurementPeriod;
            progress.Value = 0;
            state.Text = "Messung läuft ...";
            MeasurementRunning = true;
            timer.Start();
            return true;
        }

        private void Tick()
        {
            GetNewValue?.Invoke();
            if (DelayedInternal) return;
            progress.Value = ++count;
            if (count >= MeasurementPeriod) MeasurementStop();
        }

        /// <summary>Adds a reading; one that lifts the spread above the limit is dropped and pauses the run until a good one comes.</summary>
        public void MeasurementAdd(double value)
        {
            measurements.Add(value);
            DelayedInternal = Spread(measurements) > LIMIT_STD_DEV;
            if (DelayedInternal)
            {
                measurements.RemoveAt(measurements.Count - 1);
                state.Text = "Messung angehalten";
            }
            else if (MeasurementRunning) state.Text = "Messung läuft ...";
        }

        public void MeasurementStop()
        {
            timer.Stop();
            MeasurementRunning = false;
            Mean = measurements.Count > 0 ? measurements.Average() : double.NaN;
            StdDev = Spread(measurements);
            DialogFinished?.Invoke(!cancel && measurements.Count > 0);
        }

        public void Clear()
        {
            timer.Stop();
            measurements.Clear();
            cancel = false;
            MeasurementRunning = DelayedInternal = false;
        }

        private static double Spread(List<double> v)
        {
            if (v.Count < 2) return 0;
            double m = v.Average();
            return Math.Sqrt(v.Sum(x => (x - m) * (x - m)) / (v.Count - 1));
        }
    }
}
