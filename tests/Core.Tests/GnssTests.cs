using Devices;
using GalvoNix;
using zendeNia;
using zendeNia.GNSS;
using zendeNia.Global;
using Xunit;

namespace Core.Tests
{
    public class GnssTests
    {
        [Fact]
        public void Connect_ReceiverOverTcp_UpdatesPositionHeadingAndQuality()
        {
            Ui.Scratch();
            Pilot.Start();
            // These values show up as ddmm in the checks below: 48.5° as 4830.0 and −9.25° as
            // −915.0.
            using (var rx = new GnssReceiver(48.5, -9.25, 320.5, 123.4, 1.5, -2.5, 0.011, 0.012, 0.02))
            {
                Pilot.ConfigureMachine(rx.Port, 2021);
                Cl_Global.MachineUserConfig.ActualEntity = GalvoNix_Data_Navi.eEntity.Bagger;
                bool ping = true;
                Assert.True(Cl_Connections.Connect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connection.ConnectionMode.ConnTcp,
                    "127.0.0.1", rx.Port, 0, "", 0, ref ping, false, false));
                try
                {
                    // pitch is published in 0..360, the heading mirrored (360 - value)
                    Assert.True(Ui.Wait(() => Cl_GNSS_Com.LastHRP().pitch == 357.5 && Cl_GNSS_Com.LastGST().sdev_altitude == 0.02 && Cl_GNSS_Com.LastGGA().Latitude == 4830.0));
                    GPGGA_Data gga = Cl_GNSS_Com.LastGGA();
                    Assert.Equal(4830.0, gga.Latitude, 6);
                    Assert.Equal(-915.0, gga.Longitude, 6);
                    Assert.Equal(e_GPPPM_POSITION_TYPE.RTK_Fixed, gga.PositionType);
                    Assert.Equal(12, gga.SatelliteCount);
                    Assert.Equal(360 - 123.4, Cl_GNSS_Com.LastHeading().HeadingValue, 6);
                    Assert.Equal(12, Cl_Global.Satellites.Val);
                }
                finally
                {
                    // Disconnecting in finally stops later tests from starting with a live GNSS
                    // connection.
                    Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
                }
            }
        }
    }
}
