/*
 * Loads the machine and shield configuration by file name. It then copies the needed dimensions
 * and sensor calibrations into a talreLia Cl_Caterpillar and Cl_Shield. The constructor selects
 * and fetches both entities through GalvoNix_Data_Navi, creates the talreLia objects, initialises
 * the caterpillar, then calls Rw_Raupe. Rw_Raupe copies the points, derives the base point,
 * attaches calibration containers and runs the dimension calibration. Afterwards RW_raupe and
 * RW_schild hold the results that InitCaterpillar hands to Navi.
 */
using System;
using System.IO;
using System.Windows;
using aldenor.GEO;
using obmeno.Util;

namespace AllaTor
{
    public class Raupe
    {
        #region Member-Variablen
        /// <summary>
        /// RW_raupe is set at the end of the constructor. RW_schild is set at the start of
        /// Rw_Raupe.
        /// </summary>
        public talreLia.Cl_Caterpillar RW_raupe = null;
        public talreLia.Cl_Shield RW_schild = null;

        public CL_Machine machine = null;
        public CL_Shield shield = null;

        /// <summary>
        /// Holds the AngleDegree of the first shield-sensor calibration item, once Rw_Raupe finds
        /// at least one item.
        /// </summary>
        double schwenkZeroAngleOffset = 0.0;
        #endregion

        System.Globalization.CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        public Raupe(string raupenPath, string shieldPath)
        {
            // Only the last path segment is used as the entity name, so "cfg/R1.xml" becomes
            // "R1.xml".
            string machineName = Path.GetFileName(raupenPath);
            string shieldName = Path.GetFileName(shieldPath);

            // Selects the machine by name as the current entity. The GetEntityObject call below
            // then fetches that selection and casts it to CL_Machine.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Raupe,
                                                GalvoNix_Data_Navi.eStatus.Current,
                                                String.Empty,
                                                String.Empty,
                                                machineName,
                                                String.Empty,
                                                GalvoNix_Data_Navi.eModus.permanently);
            this.machine = (CL_Machine)GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Raupe,
                                                                                    GalvoNix_Data_Navi.eModus.permanently);

            // The shield is selected by both machine name and shield name before it is fetched.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Schild,
                                               GalvoNix_Data_Navi.eStatus.Current,
                                               String.Empty,
                                               String.Empty,
                                               machineName,
                                               shieldName,
                                               GalvoNix_Data_Navi.eModus.permanently);
            this.shield = (CL_Shield)GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Schild,
                                                                                    GalvoNix_Data_Navi.eModus.permanently);

            Control.Log("(Raupe-Constructor) read config for caterpillar and shield ok (Raupe: " + machineName +
                              "; Schild: " + shieldName);

            Control.Log("(Raupe-Constructor) new Cl_Caterpillar() ...");
            talreLia.Cl_Caterpillar rwraupe = null;
            // A failure in the Cl_Caterpillar constructor is only logged here. rwraupe then stays
            // null when Initialize is called below.
            try
            {
                rwraupe = new talreLia.Cl_Caterpillar();
            }
            catch (Exception exc)
            {
                Control.Log("(Raupe-Constructor) Exception caught: " + exc.Message);
            }
            Control.Log("(Raupe-Constructor) new Cl_Shield() ...");
            talreLia.Cl_Shield rwschild = new talreLia.Cl_Shield();

            Control.Log("(Raupe-Constructor) rwraupe.Initialize ...");
            // Initialize runs before Rw_Raupe, so the Shield and Dimensions objects it writes to
            // are set up by this call.
            rwraupe.Initialize();

            Control.Log("(Raupe-Constructor) ...");
            // Daten aus Config-Files an Klassen übergeben
            Rw_Raupe(this.machine, this.shield, ref rwraupe, ref rwschild);
            RW_raupe = rwraupe;
        }

        /// <summary>
        /// Copies the configured points and sizes into rw_raupe, then derives the base point from
        /// the two bottom shield points. It attaches the sensor calibrations and finally runs
        /// Dimensions.Calibration, so the calibration sees every value set above it.
        /// </summary>
        public void Rw_Raupe(CL_Machine raupe, CL_Shield schild, ref talreLia.Cl_Caterpillar rw_raupe, ref talreLia.Cl_Shield rw_schild)
        {
            this.RW_schild = rw_schild;

            Control.Log(" (Raupe)");

            // The left antenna point comes from AntennenReceiverPunkt, and the left bottom shield
            // point from AuslegerbolzenMitte.
            rw_raupe.Shield.Dimensions.GPS_AntennaLeft = raupe.Dimensions.AntennenReceiverPunkt;
            rw_raupe.Shield.Dimensions.Shield_BottomLeft = raupe.Dimensions.AuslegerbolzenMitte;
            rw_raupe.Shield.Dimensions.Shield_BottomRight = raupe.Dimensions.SchildUntenRechts;
            rw_raupe.Shield.Dimensions.Hight = schild.Dimensions.Height;
            rw_raupe.Shield.Dimensions.Width = schild.Dimensions.Width;
            // For example, BottomLeft (1, 2, 3) and BottomRight (3, 4, 5) give x = -0.8 * (1 + 3)
            // = -3.2, y = (2 + 4) / 2 = 3 and z = 3 + 1 = 4.
            double x = -0.8 * (rw_raupe.Shield.Dimensions.Shield_BottomLeft.X + rw_raupe.Shield.Dimensions.Shield_BottomRight.X);
            double y = (rw_raupe.Shield.Dimensions.Shield_BottomLeft.Y + rw_raupe.Shield.Dimensions.Shield_BottomRight.Y) / 2;
            double z = rw_raupe.Shield.Dimensions.Shield_BottomLeft.Z + 1;
            rw_raupe.Shield.Dimensions.BasePoint_Caterpillar = new aldenor.GEO.Point3D(x, y, z);
            // Both base points get the same coordinates, each as its own Point3D.
            rw_raupe.Shield.Dimensions.BasePoint_CaterpillarTrack = new aldenor.GEO.Point3D(x, y, z);

            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar: x={0:F5}; y={1:F5}; z={2:F5}",
                     rw_raupe.Shield.Dimensions.BasePoint_Caterpillar.X,
                     rw_raupe.Shield.Dimensions.BasePoint_Caterpillar.Y,
                     rw_raupe.Shield.Dimensions.BasePoint_Caterpillar.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.GPS_AntennaLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                     rw_raupe.Shield.Dimensions.GPS_AntennaLeft.X,
                     rw_raupe.Shield.Dimensions.GPS_AntennaLeft.Y,
                     rw_raupe.Shield.Dimensions.GPS_AntennaLeft.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                     rw_raupe.Shield.Dimensions.Shield_BottomLeft.X,
                     rw_raupe.Shield.Dimensions.Shield_BottomLeft.Y,
                     rw_raupe.Shield.Dimensions.Shield_BottomLeft.Z));
            Control.Log(string.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomRight: x={0:F5}; y={1:F5}; z={2:F5}",
                     rw_raupe.Shield.Dimensions.Shield_BottomRight.X,
                     rw_raupe.Shield.Dimensions.Shield_BottomRight.Y,
                     rw_raupe.Shield.Dimensions.Shield_BottomRight.Z));

            // The mast calibration is marked as a tilt-bucket sensor in the config object, then
            // cloned into TiltCalibrationX.
            if (schild.Sensors.MastSensor != null &&
                schild.Sensors.MastSensor.CalibrationContainer != null)
            {
                schild.Sensors.MastSensor.CalibrationContainer.IsTiltBucketSensor = true;
                rw_raupe.Shield.TiltCalibrationX = schild.Sensors.MastSensor.CalibrationContainer.Clone();
            }
            // This block needs at least one calibration item, because item 0 supplies the zero
            // angle offset.
            if (schild.Sensors.ShieldSensor != null &&
                schild.Sensors.ShieldSensor.CalibrationContainer != null &&
                schild.Sensors.ShieldSensor.CalibrationContainer.Items.Count > 0
                )
            {
                schwenkZeroAngleOffset = schild.Sensors.ShieldSensor.CalibrationContainer.Items[0].AngleDegree;

                schild.Sensors.ShieldSensor.CalibrationContainer.IsTiltBucketSensor = true;
                rw_raupe.Shield.TiltCalibrationY = schild.Sensors.ShieldSensor.CalibrationContainer.Clone();
                rw_raupe.Shield.TiltCalibrationY.Calculate_TiltBucketSensor();
                // TiltCalibrationX is calculated only inside this block. It therefore runs only
                // when the shield sensor has calibration items, and it uses the value set in the
                // mast block above.
                rw_raupe.Shield.TiltCalibrationX.Calculate_TiltBucketSensor();
            }

            // Runs last, after all points, sizes and calibrations have been assigned.
            rw_raupe.Shield.Dimensions.Calibration();

            Logger.writeToLogFile("(RW_Raupe) Translation to RW Classes ok");
        }


    }
}
