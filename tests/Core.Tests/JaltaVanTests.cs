using System.Collections.Generic;
using jaltaVan;
using Xunit;

namespace Core.Tests
{
    public class JaltaVanTests
    {
        [Fact]
        public void FixPointHeight_OutlierPausesTheRun_ResultIsMeanAndStdDev()
        {
            Ui.Scratch();
            Pilot.Start();
            // 100.50 is the outlier. The other three give mean 100.01 and sample standard
            // deviation √(0.0002 / 2) = 0.01.
            var readings = new Queue<double>(new[] { 100.00, 100.02, 100.50, 100.01 });
            bool? finished = null;
            var panel = new DialogPanelLocTabu("Höhe", true, 100.0) { MeasurementPeriod = 4 };
            // Each poll adds one reading until the queue is empty.
            panel.GetNewValue = () => { if (readings.Count > 0) panel.MeasurementAdd(readings.Dequeue()); };
            panel.DialogFinished = ok => finished = ok;
            Assert.True(panel.MeasurementStart(500));

            Assert.True(Ui.Wait(() => panel.DelayedInternal)); // 100.50 pushed the spread over the limit
            panel.MeasurementResume();
            Assert.True(Ui.Wait(() => finished != null, 10000));
            Assert.True(finished.Value);
            Assert.Equal(100.01, panel.Mean, 6);
            Assert.Equal(0.01, panel.StdDev, 6);
            Assert.Equal(100.0, panel.HeightDesired);
        }

        [Fact]
        public void AccessRightsRow_ReportsOnlyRealChanges()
        {
            var row = new Cl_AccessRights_Control();
            int changes = 0;
            row.ExpertAllow_Changed += delegate { changes++; };
            // Only the first assignment changes the value. Repeating it, or setting AdminAllow,
            // raises no ExpertAllow_Changed.
            row.ExpertAllow = false;
            row.ExpertAllow = false;
            row.AdminAllow = false;
            Assert.Equal(1, changes);
            Assert.False(row.ExpertAllow);
            Assert.False(row.AdminAllow);
        }
    }
}
