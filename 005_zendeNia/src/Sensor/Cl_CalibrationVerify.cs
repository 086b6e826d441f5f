/*
 * Checks whether an upper-carriage tilt sensor's calibration is usable by trying to clone it. If
 * the clone throws, it shows a modal error dialog asking for equal numbers of measurements in the
 * 0° and 180° directions, and returns false. Every other case returns true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBMENOMessageBoxen;

namespace zendeNia.Sensor
{
    public static class Cl_CalibrationVerify
    {
        public static bool CalibrationVerify(CL_Sensor_Modbus sensor)
        {
            // Only the two Oberwagen sensor types are checked; a null sensor or any other type
            // passes unchecked.
            if (sensor != null && (sensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor || sensor.SensorTyp == eSensor.OberwagenQuerNeigungssensor))
            {
                if (sensor.CalibrationContainer != null)
                {
                    try
                    {
                        // The cloned object is discarded; cloning serves only as the test, and any
                        // exception counts as a failed calibration.
                        sensor.CalibrationContainer.UpperCarriageCalibration.Clone();
                    }
                    catch(Exception)
                    {
                        string sensorName = sensor.SensorTyp == eSensor.OberwagenLaengsNeigungssensor ? "Längs" : "Quer"; 
                        using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.nurOK, "Oberwagen-"+ sensorName + "sensor Kalibrierung" + "\r\nnicht korrekt!" + "\r\nBitte erst für gleiche Anzahl der Messungen" + "\r\nin 0° und 180° Richtung sorgen",
                            new Point(0, 0), new Size(720, 560)))
                        {
                            if (msgBox.ShowDialog() == DialogResult.OK)
                            {
                                msgBox.Dispose();
                            }

                            // False is returned whichever way the dialog is closed.
                            return false; 
                        }
                    }
                }
            }

            // Also reached when CalibrationContainer is null.
            return true; 
        }
    }
}
