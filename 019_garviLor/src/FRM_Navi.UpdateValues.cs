/*
 * Runs one update tick of the navigation form. It adjusts the raw inclination and GNSS values held
 * in form fields, then feeds them into the excavator, caterpillar or loader model through that
 * model's DataChanged. It then publishes the resulting pose to the WPF view, the log, a JSON
 * stream through Json_Server, the form labels and the VectorDraw drawing. Sensor angles are read
 * from and written back to fields, so the NaN replacements and offsets made here stay in those
 * fields after the tick. The output blocks after the machine switch read the positions that
 * DataChanged leaves in the model, so the calculation steps must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Dialogs;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using System.Drawing;
using VectorDraw.Professional.vdFigures;
using System.Xml.Serialization;
using System.Net;
using System.Net.Sockets;
using System.IO;

using talreLia;
using aldenor.GEO;
using zendeNia;
using zendeNia.Global;
using zendeNia.Neigungen;
using zendeNia.Sources;
using jaltaVan;
using GalroRio;
using obmeno.Util;
using MathNet.Numerics;
using GalvoNix;
using VectorDraw.Professional.vdCollections;
using GNSS = zendeNia.GNSS;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        /// <summary>
        /// Refreshes sensor angles, machine pose, labels, logs, JSON output and drawing for one
        /// update tick. The m_bUpdating flag makes the method non-reentrant. The flag is reset at
        /// the end of the outer try and in the outer catch, so an exception escaping the inner
        /// try/catch does not leave it set.
        /// </summary>
        private void UpdateValues(CL_BaseMachine clAktMaschine, eView eAktView, bool bDrawPrimaryDocument)
        {
            // The outer try wraps everything, including the type checks, the model update and the
            // JSON server setup. Any exception that reaches its catch is logged as
            // "UpdateValues_1" and releases the flag.
            try
            {
                // A call that arrives while another is still running is dropped, not queued. It
                // returns before touching the flag, so the running call keeps ownership and clears
                // the flag itself.
                if (m_bUpdating)
                {
                    Logger.writeToLogFile("updating is true; update ignored");
                    return;
                }
                // The casts compare exact runtime types, so a subclass of Cl_Excavator,
                // Cl_Caterpillar or Cl_Loader yields null here. At most one of the three variables
                // is non-null, and excavator-only output further down is gated on clBagger0 !=
                // null.
                Cl_Excavator clBagger0 = clAktMaschine.GetType() == typeof(Cl_Excavator) ? clAktMaschine as Cl_Excavator : null;
                Cl_Caterpillar clRaupe0 = clAktMaschine.GetType() == typeof(Cl_Caterpillar) ? clAktMaschine as Cl_Caterpillar : null;
                Cl_Loader clLoader0 = clAktMaschine.GetType() == typeof(Cl_Loader) ? clAktMaschine as Cl_Loader : null;

                // From here until the flag is cleared at the end of the outer try or in its catch,
                // any further call returns at the check above.
                m_bUpdating = true;

                // The GST standard deviations are fetched again for each component. If any of the
                // three is NaN, both the horizontal and the vertical part of the accuracy text
                // become the placeholder.
                if (double.IsNaN(GNSS.Cl_GNSS_Com.LastGST().sdev_longitude) ||
                    double.IsNaN(GNSS.Cl_GNSS_Com.LastGST().sdev_latitude) ||
                    double.IsNaN(GNSS.Cl_GNSS_Com.LastGST().sdev_altitude)) {
                    m_csPunktGenauigkeit = "H: n.def. V: n.def.";
                }
                else {
                    // Horizontal accuracy is the root sum of squares of the latitude and longitude
                    // deviations, and vertical accuracy is the altitude deviation alone. For
                    // deviations of 0.03 and 0.04 the text starts "H: 0.050". cultInfo fixes the
                    // number format.
                    m_csPunktGenauigkeit = string.Format(cultInfo,
                        "H: {0:F3} V: {1:F3}",
                        Math.Sqrt(Math.Pow(GNSS.Cl_GNSS_Com.LastGST().sdev_latitude, 2) + Math.Pow(GNSS.Cl_GNSS_Com.LastGST().sdev_longitude, 2)),
                        GNSS.Cl_GNSS_Com.LastGST().sdev_altitude);
                }
                // The WPF core gets the raw deviations in longitude, latitude, altitude order.
                // This call is not gated by the NaN check above, so NaN values are passed through.
                // With coreWpf null nothing is sent.
                coreWpf?.ValuesGnssLongLatAlt(new List<double>(){
                    GNSS.Cl_GNSS_Com.LastGST().sdev_longitude,
                    GNSS.Cl_GNSS_Com.LastGST().sdev_latitude,
                    GNSS.Cl_GNSS_Com.LastGST().sdev_altitude});
                

                // Wird das 3D-Modell neu gezeichnet
                if (bDrawPrimaryDocument)
                    nCoutUpdateZeichnung++;

                // The bucket angle is shifted by m_tiltAxisOffset only in the noGnss, hybrid and
                // all working modes. A NaN reading first becomes 0, so the result is then the
                // offset alone. The prahm indicator near the end of the method subtracts this
                // offset again to recover the sensor angle.
                if (m_workingMode == eWorkingMode.noGnss || m_workingMode == eWorkingMode.hybrid || m_workingMode == eWorkingMode.all)
                {
                    if (Double.IsNaN(m_dWklLoeffelsensor))
                        m_dWklLoeffelsensor = 0;
                    m_dWklLoeffelsensor = m_dWklLoeffelsensor + m_tiltAxisOffset; //add angle offset of the prahm for final angle
                }

                // Both upper-carriage angles go into the excavator and loader DataChanged calls,
                // so NaN is replaced by 0 before any branch runs.
                if (Double.IsNaN(m_dWklOberwagenLgsensor))
                    m_dWklOberwagenLgsensor = 0;
                if (Double.IsNaN(m_dWklOberwagenQuersensor))
                    m_dWklOberwagenQuersensor = 0;

                // For excavators the tilt label is built from the tilt sensor value before NaN is
                // replaced. GetNeigungText therefore receives NaN when there is no reading, and
                // the field is set to 0 only afterwards.
                if (IstBagger)
                {
                    if (m_LöffelConfig.Attributes.Merkmal == eLöffelMerkmal.schwenken)
                    {
                        if (Double.IsNaN(m_dWklSchwenkloeffelsensor))
                        {
                            BUT_Neigung.Text = GetNeigungText(m_dWklSchwenkloeffelsensor, inclinationUnit, eLöffelMerkmal.schwenken);
                            m_dWklSchwenkloeffelsensor = 0;
                        }
                        else
                            
                            BUT_Neigung.Text = GetNeigungText(m_dWklSchwenkloeffelsensor, inclinationUnit, eLöffelMerkmal.schwenken);
                    }
                    else if (m_LöffelConfig.Attributes.Merkmal == eLöffelMerkmal.rotieren)
                    {
                        // A rotating attachment gets the same label update, also passing
                        // eLöffelMerkmal.schwenken. In addition, the rotator value drives the
                        // circular progress bar.
                        if (Double.IsNaN(m_dWklSchwenkloeffelsensor))
                        {
                            BUT_Neigung.Text = GetNeigungText(m_dWklSchwenkloeffelsensor, inclinationUnit, eLöffelMerkmal.schwenken);
                            m_dWklSchwenkloeffelsensor = 0;
                        }
                        else
                            BUT_Neigung.Text = GetNeigungText(m_dWklSchwenkloeffelsensor, inclinationUnit, eLöffelMerkmal.schwenken);

                        //update value for circular progress bar 
                        if (Double.IsNaN(m_dWklRotatorsensor))
                        {
                            // 400 lies outside the 0 to 359 range that the else branch can write
                            // for readings of -360 or more.
                            circularProgressBar1.Value = 400; //set circular progress bar offline
                            m_dWklRotatorsensor = 0;
                        }
                        else
                        {
                            double rotator = m_dWklRotatorsensor;
                            // Floor, plus 360, then modulo 360 gives whole degrees. For example
                            // 45.7 gives 45, and -30.4 floors to -31 and becomes 329. C# % keeps
                            // the sign of the left operand, so a reading below -360 stays
                            // negative: -400.2 becomes -41.
                            circularProgressBar1.Value = (((long)Math.Floor(rotator) + 360)) % 360;
                        }


                    }

                }

                // Korrektur des Schwenkauslegers über Polynom
                if (IstBagger && clBagger0.MitSchwenkausleger && corrPolynomForSchwenkauslegerOk && schwenkauslegerMitPolynom)
                {
                    if (Double.IsNaN(m_dWklSchwenkauslegersensor))
                        m_dWklSchwenkauslegersensor = 0;
                    m_dWklSchwenkauslegersensor = corrPolynom.Calculate(m_dWklSchwenkauslegersensor);
                }

                // A Bohrgeraet configuration pins the bucket, tilt and rotator angles to 90, 90
                // and 0 degrees. This overwrites every adjustment made above, including the
                // tilt-axis offset.
                if (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Bohrgeraet)
                {
                    m_dWklLoeffelsensor = 90;
                    m_dWklSchwenkloeffelsensor = 90;
                    m_dWklRotatorsensor = 0;
                }

                // For a Greifer the bucket is marked as tilting and 90 degrees are added to the
                // bucket angle, on top of any tilt-axis offset. Tilt and rotator are fixed at 90
                // and 0. The block writes through clBagger0, so it needs the current machine to be
                // a Cl_Excavator.
                if (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Greifer)
                {
                    clBagger0.Loeffel.Dimensions.IsTilting = true;
                    m_dWklLoeffelsensor = m_dWklLoeffelsensor + 90;
                    m_dWklSchwenkloeffelsensor = 90;
                    m_dWklRotatorsensor = 0;
                }

                // The remaining boom, stick and rotator angles and the GNSS point are made finite,
                // so DataChanged gets no NaN from these fields. A missing GNSS coordinate becomes
                // 0, so a point with no fix is treated as (0, 0, 0).
                if (Double.IsNaN(m_dWklAuslegersensor))
                    m_dWklAuslegersensor = 0;
                if (Double.IsNaN(m_dWklVerstellauslegersensor))
                    m_dWklVerstellauslegersensor = 0;
                if (Double.IsNaN(m_dWklStiel2sensor))
                    m_dWklStiel2sensor = 0;
                if (Double.IsNaN(m_dWklStielsensor))
                    m_dWklStielsensor = 0;
                if (Double.IsNaN(m_dWklRotatorsensor))
                    m_dWklRotatorsensor = 0;
                if (Double.IsNaN(m_clGpsPoint.X))
                    m_clGpsPoint.X = 0;
                if (Double.IsNaN(m_clGpsPoint.Y))
                    m_clGpsPoint.Y = 0;
                if (Double.IsNaN(m_clGpsPoint.Z))
                    m_clGpsPoint.Z = 0;


                #region set excavator here
                // Only the branch matching m_machineType runs. Any other value leaves every model
                // untouched this tick, while the labels and drawing below still run.
                switch (m_machineType)
                {
                    case eMachineType.Excavator:
                        // When a schuettlage measurement exists, the excavator is first evaluated
                        // with a temporary tilt-rotator geometry built from it, and the result is
                        // kept in the ava fields. The real bucket geometry is then restored before
                        // the normal DataChanged call. The temporary and restoring steps belong
                        // together; without the restore, the bucket would keep the measurement
                        // geometry in the following ticks.
                        if (schuettlage != null)
                        {
                            // Sichere aktuellen Löffel
                            // ------------------------
                            Cl_Bucket oldLoeffel = new Cl_Bucket();
                            Cl_Boom stiel = clBagger0.Stiel;

                            // doppeltes Schnellwechsler Offset zum Anpassen auf 
                            // Schnellwechsler-auf-Tiltrotator
                            // --------------------------------------------------------------
                            clBagger0.Loeffel.Dimensions.CopyTo(oldLoeffel.Dimensions);

                            Cl_Bucket tempLoeffel = new Cl_Bucket();
                            Cl_QuickHitchDimensions tempQuickHitchDimensions = new Cl_QuickHitchDimensions();
                            Cl_TiltRotatorDimensions tempTiltRotatorDimensions = new Cl_TiltRotatorDimensions();

                            // Berechne letzte Seite von Tilt-Rotator als Abstand zwsichen
                            // Schnellwechsler Bolzen Achse und Referenzpunkt der Berechnung
                            // =============================================================
                            double dXr = schuettlage.m_dK1 / 1000;                  // X Koordinate Seiltriebpunkt
                            double dYr = schuettlage.m_dK2 / 1000;                  // Y Koordinate Seiltriebpunkt

                            // The schuettlage values are in millimetres and are divided by 1000
                            // into metres, so m_dK1 = 350 gives 0.35. The two pin coordinates here
                            // are fixed at 0.001 each.
                            double dXb = 1.0 / 1000;                                // X Koordinate Schüttlage Bolzen
                            double dYb = 1.0 / 1000;                                // Y Koordinate Schüttlage Bolzen

                            double dHStiel = m_BaggerConfig.Dimensions.DimStiel.Length_DF;  // Stiellänge
                            double dXs = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.X;    // X Koordinate Schnellwechsler Bolzen
                            double dYs = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Y;    // Y Koordinate Schnellwechsler Bolzen
                            double dZs = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Z;    // Z Koordinate Schnellwechsler Bolzen

                            // In simulation mode, a quick-hitch pin distance configured as 0 is
                            // replaced by a fixed value for that axis. This keeps the angle and
                            // offsets below from being built on zero distances.
                            if (m_workingMode == eWorkingMode.simulation)
                            {
                                if (dXs == 0)
                                    dXs = 0.15;
                                if (dYs == 0)
                                    dYs = 0.25;
                                if (dZs == 0)
                                    dZs = 0.05;
                            }

                            // Z is negated here and used as the first component of Offset_G_GS
                            // further down.
                            dZs = -dZs;
                            // The offset angle is asin((|Y| - X) / stick length), converted to
                            // degrees. With the simulation values 0.25 and 0.15 and a 2.5 m stick
                            // this is asin(0.04), about 2.29 degrees. Math.Asin returns NaN when
                            // the ratio leaves -1..1, for example with a zero stick length and
                            // nonzero pin distances.
                            m_tiltRotatorOffset = Math.Asin((Math.Abs(dYs) - dXs) / dHStiel);
                            m_tiltRotatorOffset = m_tiltRotatorOffset * 180 / Math.PI;

                            // The offsets are built as (Y-like value, 0, negated X sum). For
                            // example, m_dK1 = 350 gives a GTR offset third component of -0.35 -
                            // 0.001 = -0.351.
                            tempTiltRotatorDimensions.Offset_GS_GTR.Set(dYb, 0, -dXr - dXb);      // Position Tilt-Rotator zu Referenzpunkt GS Koordinatensystem

                            tempTiltRotatorDimensions.Offset_GS_RotationPoint.Set(dYr, 0, -dXr);    // Position Rotationspunkt Messgeraet Tilt Rotator zu Referenzpunkt

                            tempTiltRotatorDimensions.DrawingOffset_GS.Set(-0.1, 0, 0);

                            tempQuickHitchDimensions.Offset_G_GS.Set(dZs, 0, -dXs);

                            // Length and width of 0.5 m apply only to the temporary tilt rotator.
                            // The restore branch for a plain bucket sets both back to 0.
                            tempTiltRotatorDimensions.Length = 0.5;
                            tempTiltRotatorDimensions.Width = 0.5;


                            // GI and GJ come from the measurement, converted from millimetres to
                            // metres. With the middle reference and the tilt rotator enabled,
                            // these dimensions replace the live bucket's, so BucketCalibration
                            // works on the measurement geometry.
                            tempLoeffel.Dimensions.Length_GI = schuettlage.m_dGTRI / 1000; // X Distanz vom Kippen-Lage-Mess bis zu GTR pt I
                            tempLoeffel.Dimensions.Length_GJ = schuettlage.m_dGTRJ / 1000; // Y Distanz von Kippen-Lage-Mess bis zu GTR pt J


                            tempLoeffel.ReferencePointPosition = eEquipmentReference.Middle;
                            tempLoeffel.Dimensions.WithTiltrotator = true;
                            // Setze während Schüttlage-Messung Dims auf Tiltrotor
                            // ----------------------------------------------------
                            tempLoeffel.Dimensions.CopyTo(clBagger0.Loeffel.Dimensions);
                            // Setze Bolzenabstände des Stiels bzw. Auslegers
                            // ----------------------------------------------
                            clBagger0.Stiel = stiel;
                            // Setze QuickHitchDimensions für Kalibriermessung
                            // -----------------------------------------------
                            clBagger0.Stiel.BucketCalibration(clBagger0.Loeffel, tempQuickHitchDimensions, tempTiltRotatorDimensions);

                            // This evaluation passes 0 as the tilt angle and the measurement's
                            // rotation in place of the rotator sensor. A failure is only logged,
                            // and the code continues with whatever state the model kept.
                            try
                            {
                                // Rufe die Methode DataChanged an
                                // -------------------------------
                                clBagger0.DataChanged(m_clGpsPoint, m_dRotation, m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklSchwenkauslegersensor, m_dWklAuslegersensor, m_dWklVerstellauslegersensor, m_dWklStiel2sensor, m_dWklStielsensor, m_dWklLoeffelsensor, 0, schuettlage.m_dRotation);
                            }
                            catch (Exception)
                            {
                                Logger.writeToLogFile("DataChanged Bagger");
                            }
                            // If flsData is null, the null-conditional comparison becomes null !=
                            // 0, which is true, and the following null-conditional call then does
                            // nothing. An empty cabin list skips the call.
                            if (flsData?.listCabinPoints.Count != 0)
                            {
                                flsData?.DataFromNaviChanged(m_clGpsPoint, m_dRotation, m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklSchwenkauslegersensor, m_dWklAuslegersensor);
                            }
                            // The ava fields capture the bucket midpoint of this measurement
                            // evaluation before the geometry is restored. AddWgs84 yields a
                            // WGS84Point whose longitude, latitude and height become X, Y and Z of
                            // the global point.
                            avaLocalPt = clBagger0.EquipmentBase.ActualMidPoint;
                            obmeno.PaL.WGS84Point wgs84Point = AddWgs84(avaLocalPt);
                            avaGlobalPt = new Point3D(wgs84Point.Longitude, wgs84Point.Latitude, wgs84Point.Height);
                            avaRotation = clBagger0.BoomDirection_OBMENO_2D;

                            // Setze Löffel wieder zurück
                            // --------------------------
                            if (m_LöffelConfig.Attributes.Merkmal == eLöffelMerkmal.rotieren)
                            {
                                double dK1 = Cl_Global.TiltRotator.K1 / 1000;
                                double dK2 = Cl_Global.TiltRotator.K2 / 1000;
                                double dK3 = Cl_Global.TiltRotator.K3 / 1000;
                                double dK4 = Cl_Global.TiltRotator.K4 / 1000;
                                double dAlphaTR = Cl_Global.TiltRotator.alpha;

                                double dStielLaenge = m_BaggerConfig.Dimensions.DimStiel.Length_DF;
                                double dSwX = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.X;
                                double dSwY = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Y;
                                double dSwZ = m_BaggerConfig.Dimensions.BolzenAbstaendeSchnellwechsler.Z;

                                dSwZ = -dSwZ;
                                // Unlike the measurement geometry, this uses the signed Y pin
                                // distance and has no simulation defaults. With Y = 0.25, X = 0.15
                                // and a 2.5 m stick it is again about 2.29 degrees. With Y = -0.25
                                // it becomes asin(-0.16), about -9.21 degrees.
                                m_tiltRotatorOffset = Math.Asin((dSwY - dSwX) / dStielLaenge);
                                m_tiltRotatorOffset = m_tiltRotatorOffset * 180 / Math.PI;

                                // The GTR offset is (K4, 0, -K1 - K3) and the rotation point is
                                // (K2, 0, -K1). For example, K1 = 300, K3 = 100 and K4 = 50 give a
                                // GTR offset of (0.05, 0, -0.4).
                                tempTiltRotatorDimensions.Offset_GS_GTR.Set(dK4, 0, -dK1 - dK3);
                                tempTiltRotatorDimensions.Offset_GS_RotationPoint.Set(dK2, 0, -dK1);
                                tempTiltRotatorDimensions.DrawingOffset_GS.Set(-0.1, 0, 0);
                                tempTiltRotatorDimensions.AngelOffset_GTR = dAlphaTR;

                                tempQuickHitchDimensions.Offset_G_GS.Set(dSwZ, 0, -dSwX);

                                tempTiltRotatorDimensions.Length = 0.5;
                                tempTiltRotatorDimensions.Width = 0.5;

                                oldLoeffel.Dimensions.CopyTo(clBagger0.Loeffel.Dimensions);
                                clBagger0.Stiel.BucketCalibration(clBagger0.Loeffel, tempQuickHitchDimensions, tempTiltRotatorDimensions);
                            }
                            else
                            {
                                // These zeroed objects are not handed to the calibration call at
                                // the end of this branch, which takes only the bucket.
                                tempTiltRotatorDimensions.Offset_GS_GTR.Set(0, 0, 0);
                                tempTiltRotatorDimensions.Offset_GS_RotationPoint.Set(0, 0, 0);
                                tempTiltRotatorDimensions.DrawingOffset_GS.Set(0, 0, 0);

                                tempQuickHitchDimensions.Offset_G_GS.Set(0, 0, 0);

                                tempTiltRotatorDimensions.Length = 0;
                                tempTiltRotatorDimensions.Width = 0;

                                oldLoeffel.Dimensions.CopyTo(clBagger0.Loeffel.Dimensions);
                                clBagger0.Stiel.BucketCalibration(clBagger0.Loeffel);
                            }
                        }
                        // The regular evaluation runs on every excavator tick, after the
                        // measurement evaluation if there was one. It uses all live angles,
                        // including tilt and rotator, and the pose it leaves is what all output
                        // below reads.
                        try
                        {
                            // Rufe die Methode DataChanged an
                            // -------------------------------
                            clBagger0.DataChanged(m_clGpsPoint, m_dRotation, m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklSchwenkauslegersensor, m_dWklAuslegersensor, m_dWklVerstellauslegersensor, m_dWklStiel2sensor, m_dWklStielsensor, m_dWklLoeffelsensor, m_dWklSchwenkloeffelsensor, m_dWklRotatorsensor);
                        }
                        catch (Exception) { Logger.writeToLogFile("DataChanged Bagger"); }
                        if (flsData?.listCabinPoints.Count != 0)
                        {
                            flsData?.DataFromNaviChanged(m_clGpsPoint, m_dRotation, m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklSchwenkauslegersensor, m_dWklAuslegersensor);
                        }
                        break;

                    // Caterpillars are driven by the mast and shield angles, which the NaN checks
                    // above do not cover. In mode all with logging on, a measurement line or a
                    // text entry is written and the point labels show the raw angles. The drawing
                    // block later in the tick can overwrite those labels.
                    case eMachineType.Caterpillar:
                        if (m_workingMode == eWorkingMode.all)
                        {
                            clRaupe0.DataChanged(m_clGpsPoint, m_dRotation, m_dWklMastsensor, m_dWklShieldsensor);
                            BUT_Neigung.Text = GetNeigungText(m_dWklShieldsensor, inclinationUnit, eLöffelMerkmal.schwenken);

                            if (Cl_Global.LoggingEnabled == true)
                            {
                                if (Logger.MeasurementOnly() == true && Cl_Global.logWhat == eLogWhat.all)
                                {
                                    // Fixed-width columns are used: angles are 10 wide with 2
                                    // decimals and coordinates 14 wide with 3. Heading modulo 360
                                    // keeps a negative heading negative. The last GGA sentence is
                                    // appended unchanged.
                                    Logger.writeMeasurementToLogFile(string.Format(cultInfo, "{0,10:F2};{1,10:F2};{2,14:F3};{3,14:F3};{4,14:F3};{5,10:F2};{6}",
                                        m_dWklMastsensor, m_dWklShieldsensor, m_clGpsPoint.X, m_clGpsPoint.Y, m_clGpsPoint.Z, m_dRotation % 360, GNSS.Cl_GNSS_Com.LastGgaNmea()));
                                }
                                else
                                {
                                    Logger.writeToLogFile(string.Concat(
                                        "- Sensor Mast - ", m_dWklMastsensor.ToString(), "\n",
                                        "- Sensor Schild -   ", m_dWklShieldsensor.ToString()));
                                }

                                LBL_Z_Pkt.Text = string.Format(cultInfo, "Angle {0:F2}", m_dWklMastsensor);
                                LBL_H_Pkt.Text = string.Format(cultInfo, "Angle {0:F2}", m_dWklShieldsensor);
                            }
                        }
                        else
                        {
                            clRaupe0.DataChanged(m_clGpsPoint, m_dRotation, m_dWklMastsensor, m_dWklShieldsensor);
                            BUT_Neigung.Text = GetNeigungText(m_dWklShieldsensor, inclinationUnit, eLöffelMerkmal.schwenken);

                        }
                        break;
                    // The loader gets both upper-carriage angles, the boom angle and the bucket
                    // angle. In the noGnss, hybrid and all modes the bucket angle includes the
                    // tilt-axis offset from above.
                    case eMachineType.Loader:
                        clLoader0.DataChanged(m_clGpsPoint, m_dRotation, m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklAuslegersensor, m_dWklLoeffelsensor);
                        break;
                }

                #endregion
                // The list carries no names, so its order is the only key. It holds 26 values: ten
                // sensor angles; GNSS X, Y, Z; heading modulo 360; then the left, middle and right
                // equipment points and the first boom pivot, each as X, Y, Z.
                if (clBagger0 != null)
                    coreWpf?.ListDoubleFromNavi(new List<double>(){
                                            m_dWklOberwagenLgsensor,
                                            m_dWklOberwagenQuersensor,
                                            m_dWklAuslegersensor,
                                            m_dWklVerstellauslegersensor,
                                            m_dWklStiel2sensor,
                                            m_dWklStielsensor,
                                            m_dWklLoeffelsensor,
                                            m_dWklSchwenkloeffelsensor,
                                            m_dWklSchwenkauslegersensor,
                                            m_dWklRotatorsensor,
                                            m_clGpsPoint.X,
                                            m_clGpsPoint.Y,
                                            m_clGpsPoint.Z,
                                            m_dRotation % 360,
                                            clBagger0.EquipmentBase.ReferencepointLeft.X,
                                            clBagger0.EquipmentBase.ReferencepointLeft.Y,
                                            clBagger0.EquipmentBase.ReferencepointLeft.Z,
                                            clBagger0.EquipmentBase.ActualMidPoint.X,
                                            clBagger0.EquipmentBase.ActualMidPoint.Y,
                                            clBagger0.EquipmentBase.ActualMidPoint.Z,
                                            clBagger0.EquipmentBase.ReferencepointRight.X,
                                            clBagger0.EquipmentBase.ReferencepointRight.Y,
                                            clBagger0.EquipmentBase.ReferencepointRight.Z,
                                            clBagger0.Ausleger1.Position1.X,
                                            clBagger0.Ausleger1.Position1.Y,
                                            clBagger0.Ausleger1.Position1.Z
                });
                // Excavator logging has three formats. Measurement-only mode with logWhat all
                // writes one line with the same 26 values as the WPF list. slewingAngleData on a
                // swing-boom machine writes a shorter line. Any other combination writes the
                // multi-line text entries.
                if (clBagger0 != null && Cl_Global.LoggingEnabled == true)
                {
                    if (Logger.MeasurementOnly() == true && Cl_Global.logWhat == eLogWhat.all)
                    {
                        Logger.writeMeasurementToLogFile(string.Format(cultInfo, "{0,10:F2};{1,10:F2};{2,10:F2};" +
                                                                                 "{3,10:F2};{4,10:F2};{5,10:F2};" +
                                                                                 "{6,10:F2};{7,10:F2};{8,10:F2};" +
                                                                                 "{9,10:F2};{10,14:F3};{11,14:F3};{12,14:F3};{13,10:F2};" +
                                                                                 "{14,14:F3};{15,14:F3};" +
                                                                                 "{16,14:F3};{17,14:F3};" +
                                                                                 "{18,14:F3};{19,14:F3};" +
                                                                                 "{20,14:F3};{21,14:F3};" +
                                                                                 "{22,14:F3};{23,14:F3};" +
                                                                                 "{24,14:F3};{25,14:F3}",
                                                                                 m_dWklOberwagenLgsensor, m_dWklOberwagenQuersensor, m_dWklAuslegersensor,
                                                                                 m_dWklVerstellauslegersensor, m_dWklStiel2sensor, m_dWklStielsensor,
                                                                                 m_dWklLoeffelsensor, m_dWklSchwenkloeffelsensor, m_dWklSchwenkauslegersensor,
                                                                                 m_dWklRotatorsensor, m_clGpsPoint.X, m_clGpsPoint.Y, m_clGpsPoint.Z, m_dRotation % 360,
                                                                                 clBagger0.EquipmentBase.ReferencepointLeft.X, clBagger0.EquipmentBase.ReferencepointLeft.Y,
                                                                                 clBagger0.EquipmentBase.ReferencepointLeft.Z, clBagger0.EquipmentBase.ActualMidPoint.X,
                                                                                 clBagger0.EquipmentBase.ActualMidPoint.Y, clBagger0.EquipmentBase.ActualMidPoint.Z,
                                                                                 clBagger0.EquipmentBase.ReferencepointRight.X, clBagger0.EquipmentBase.ReferencepointRight.Y,
                                                                                 clBagger0.EquipmentBase.ReferencepointRight.Z, clBagger0.Ausleger1.Position1.X,
                                                                                 clBagger0.Ausleger1.Position1.Y, clBagger0.Ausleger1.Position1.Z));
                    }
                    else if (Logger.MeasurementOnly() == true && Cl_Global.logWhat == eLogWhat.slewingAngleData && m_BaggerConfig.Attributes.Schwenkausleger)
                    {
                        // The swing-boom line holds 15 values: the raw and scaled swing values,
                        // heading modulo 360, and then four points as X, Y, Z (equipment
                        // reference, equipment middle, swing-boom pin, turntable base).
                        Logger.writeMeasurementToLogFile(string.Format(cultInfo, "{0,10:F2};{1,10:F2};" +
                                                                                 "{2,10:F3};" +
                                                                                 "{3,14:F3};{4,14:F3};" +
                                                                                 "{5,14:F3};{6,14:F3};" +
                                                                                 "{7,14:F3};{8,14:F3};" +
                                                                                 "{9,14:F3};{10,14:F3};{11,14:F3}; " +
                                                                                 "{12,14:F3};{13,14:F3};{14,14:F3}",
                                                                                 schwenkauslegerValRaw, schwenkauslegerValScaled,
                                                                                 m_dRotation % 360,
                                                                                 clBagger0.EquipmentBase.ActualReferencePoint.X, clBagger0.EquipmentBase.ActualReferencePoint.Y,
                                                                                 clBagger0.EquipmentBase.ActualReferencePoint.Z, clBagger0.EquipmentBase.ActualMidPoint.X,
                                                                                 clBagger0.EquipmentBase.ActualMidPoint.Y, clBagger0.EquipmentBase.ActualMidPoint.Z,
                                                                                 clBagger0.SchwenkauslegerDrehbolzen_Position.X, clBagger0.SchwenkauslegerDrehbolzen_Position.Y, clBagger0.SchwenkauslegerDrehbolzen_Position.Z,
                                                                                 clBagger0.AktBasisPkt_Drehkreuz.X, clBagger0.AktBasisPkt_Drehkreuz.Y, clBagger0.AktBasisPkt_Drehkreuz.Z));
                    }
                    else
                    {
                        // The text branch writes the angles and GNSS values first. A second entry
                        // holds the turntable base point, the first boom pivot, the bucket
                        // reference and the bucket middle. A third entry with the swing-boom axis
                        // point is added when the configuration has a swing boom.
                        Logger.writeToLogFile(string.Concat(
                            "- Sensor Oberwagen Laengs - ", m_dWklOberwagenLgsensor.ToString(), "\n",
                            "- Sensor Oberwagen Quer -   ", m_dWklOberwagenQuersensor.ToString(), "\n",
                            "- Sensor Ausleger -         ", m_dWklAuslegersensor.ToString(), "\n",
                            "- Sensor Verstellausleger - ", m_dWklVerstellauslegersensor.ToString(), "\n",
                            "- Sensor Ausleger3 -        ", m_dWklStiel2sensor.ToString(), "\n",
                            "- Sensor Stiel -            ", m_dWklStielsensor.ToString(), "\n",
                            "- Sensor Loeffel -          ", m_dWklLoeffelsensor.ToString(), "\n",
                            "- Sensor Schwenkloeffel -   ", m_dWklSchwenkloeffelsensor.ToString(), "\n",
                            "- Sensor Schwenkausleger -   ", m_dWklSchwenkauslegersensor.ToString(), "\n",
                            "- Sensor Rotator -   ", m_dWklRotatorsensor.ToString(), "\n",
                            "- (zwe) GPS X -                   ", m_clGpsPoint.X.ToString(), "\n",
                            "- GPS Y -                   ", m_clGpsPoint.Y.ToString(), "\n",
                            "- GPS Z-                    ", m_clGpsPoint.Z.ToString(), "\n",
                            "- GPS Heading -             ", m_dRotation.ToString()
                        ));
                        string sAusleger0 = string.Format(cultInfo, "\nAusleger1 Pos1: ({0:F3}, {1:F3}, {2:F3})",
                            clBagger0.Ausleger1.Position1.X,
                            clBagger0.Ausleger1.Position1.Y,
                            clBagger0.Ausleger1.Position1.Z);
                        string sLoeffelL = string.Format(cultInfo, "\nLöffel Pos1: ({0:F3}, {1:F3}, {2:F3})",
                            clBagger0.EquipmentBase.ActualReferencePoint.X,
                            clBagger0.EquipmentBase.ActualReferencePoint.Y,
                            clBagger0.EquipmentBase.ActualReferencePoint.Z);
                        string sLoeffelM = string.Format(cultInfo, "\nLöffel Mitte: ({0:F3}, {1:F3}, {2:F3})",
                            clBagger0.EquipmentBase.ActualMidPoint.X,
                            clBagger0.EquipmentBase.ActualMidPoint.Y,
                            clBagger0.EquipmentBase.ActualMidPoint.Z);
                        
                        Logger.writeToLogFile(string.Concat(
                            "- (zwe) GPS Basis Drehkreuz X -   ", clBagger0.AktBasisPkt_Drehkreuz.X.ToString(), "\n",
                            "- GPS Basis Drehkreuz Y -   ", clBagger0.AktBasisPkt_Drehkreuz.Y.ToString(), "\n",
                            "- GPS Basis Drehkreuz Z -   ", clBagger0.AktBasisPkt_Drehkreuz.Z.ToString(),
                            sAusleger0, sLoeffelL, sLoeffelM
                        ));
                        if (m_BaggerConfig.Attributes.Schwenkausleger)
                        {
                            Logger.writeToLogFile(string.Format(cultInfo, "\nSchwenkauslegerAchspunkt: ({0:F3}, {1:F3}, {2:F3})",
                           clBagger0.SchwenkauslegerAchspunkt.X,
                           clBagger0.SchwenkauslegerAchspunkt.Y,
                           clBagger0.SchwenkauslegerAchspunkt.Z));
                        }
                    }
                }

                //update GpsPoint and redraw RubberBand
                if (m_bDigiLine)
                    DrawRubberband(clAktMaschine.ActualEquipmentReferencePoint.X, clAktMaschine.ActualEquipmentReferencePoint.Y, clAktMaschine.ActualEquipmentReferencePoint.Z);

                // The configured integer is converted to eJson_Client on every tick. Setup runs
                // only while the client is not NONE and Json_Server.IsSetup is false. An integer
                // with no matching member converts without error but matches no case, so no setup
                // happens.
                if ((eJson_Client)Enum.ToObject(typeof(eJson_Client), Cl_Global.UserConfig.Client) != eJson_Client.NONE && !Json_Server.IsSetup)
                {
                    var clientEnum = (eJson_Client)Enum.ToObject(typeof(eJson_Client), Cl_Global.UserConfig.Client);
                    switch (clientEnum)
                    {
                        case eJson_Client.TEST:
                            // IPAddress.Parse throws on an invalid configured address. That
                            // exception is caught only by the outer catch, which skips the rest of
                            // the update and resets m_bUpdating.
                            Json_Server.SetupServer(IPAddress.Parse(Cl_Global.UserConfig.Json_IP_Adresse),
                                                            Cl_Global.UserConfig.Json_IP_Port);
                            break;
                        case eJson_Client.TALREMEX:
                            // These two clients listen on all interfaces at fixed ports, while
                            // TEST takes its address and port from the user configuration.
                            Json_Server.SetupServer(IPAddress.Any,10040);
                            break;
                        case eJson_Client.CYTAVIA:
                            Json_Server.SetupServer(IPAddress.Any, 10050);
                            break;
                    }
                }
                // The send block has its own try with an empty catch. A failure while building or
                // sending a frame drops that frame silently, and the tick continues with tracing,
                // labels and drawing.
                try
                {
                    switch ((eJson_Client)Enum.ToObject(typeof(eJson_Client), Cl_Global.UserConfig.Client))
                    {
                        case eJson_Client.TEST:
                            // dDistanceLeftFLS is written only in the primary-document drawing
                            // block later in this method. The TEST frame therefore carries the
                            // value from an earlier tick and is skipped while that value is NaN.
                            if (Double.IsNaN(dDistanceLeftFLS))
                            {
                                // do nothing
                            }
                            else
                            {
                                // Doubles use the default ToString, which follows the current
                                // culture, and any comma is replaced by a dot so decimal commas do
                                // not break JSON number syntax. Doubled braces in the interpolated
                                // strings produce literal braces.
                                string message = $"{{\"realtime\": {{\"GNNS\": {{\"X\": {clBagger0.AktGPS_Position.X.ToString().Replace(",", ".")},\"Y\": " +
                                $"{clBagger0.AktGPS_Position.Y.ToString().Replace(",", ".")},\"Z\": {clBagger0.AktGPS_Position.Z.ToString().Replace(",", ".")}}}," +
                                $"\"Auslegerbolzen\": {{\"X\":{clBagger0.Ausleger1.Position1.X.ToString().Replace(",", ".")},\"Y\":{clBagger0.Ausleger1.Position1.Y.ToString().Replace(",", ".")}" +
                                $" ,\"Z\": {clBagger0.Ausleger1.Position1.Z.ToString().Replace(",", ".")} }}," +
                                $"\"Heading\": {{\"Heading\": {clBagger0.OberwagenRichtung.ToString().Replace(",", ".")}}}," +
                                $"\"Oberwagen_Laengs\": {{\"Laengs\": {clBagger0.OberwagenNeigung_X.ToString().Replace(",", ".")}}}," +
                                $"\"Oberwagen_Quer\": {{\"Quer\": {clBagger0.OberwagenNeigung_Y.ToString().Replace(",", ".")}}},";

                                // Each cabin point becomes a numbered key Kabine1, Kabine2 and so
                                // on, in list order. A null item produces empty values through the
                                // null-conditional access. If flsData itself is null, the foreach
                                // throws, the empty catch swallows it, and no TEST frame is sent
                                // this tick.
                                int k = 0;
                                foreach (var item in flsData?.listCabinPoints
)
                                {
                                    message += $"\"Kabine{k + 1}\": {{\"X\": {item?.Position1.X.ToString().Replace(",", ".")},\"Y\": {item?.Position1.Y.ToString().Replace(",", ".")},\"Z\": {item?.Position1.Z.ToString().Replace(",", ".")}}},";
                                    k++;
                                }
                                // The closing part adds the boom end, the left, right and
                                // horizontal distances, the target point m_clPointFLS and the
                                // stick points. The final six braces in the interpolated text
                                // produce three, closing the last point, realtime and the root
                                // object, and the newline ends the message.
                                message += $"\"Ausleger\": {{ \"X\": {clBagger0.Ausleger1.Position2.X.ToString().Replace(",", ".")},\"Y\": {clBagger0.Ausleger1.Position2.Y.ToString().Replace(",", ".")},\"Z\": {clBagger0.Ausleger1.Position2.Z.ToString().Replace(",", ".")}}}," +
                                $"\"Abstaende\":{{\"Links\": {dDistanceLeftFLS.ToString().Replace(",", ".")},\"Rechts\": {dDistanceRightFLS.ToString().Replace(",", ".")},\"Abstand\": {dDistanceAbstandFLS.ToString().Replace(",", ".")} }}," +
                                $"\"Soll\":{{\"X\": {m_clPointFLS.X.ToString().Replace(",", ".")},\"Y\": {m_clPointFLS.Y.ToString().Replace(",", ".")},\"Z\": {m_clPointFLS.Z.ToString().Replace(",", ".")} }}," +
                                $"\"Verstellausleger\": {{\"X\": {clBagger0.Stiel.Position1.X.ToString().Replace(",", ".")},\"Y\": {clBagger0.Stiel.Position1.Y.ToString().Replace(",", ".")},\"Z\": {clBagger0.Stiel.Position1.Z.ToString().Replace(",", ".")}}}," +
                                $"\"Stiel\": {{\"X\": {clBagger0.Stiel.Position2.X.ToString().Replace(",", ".")},\"Y\": {clBagger0.Stiel.Position2.Y.ToString().Replace(",", ".")},\"Z\":{clBagger0.Stiel.Position2.Z.ToString().Replace(",", ".")} }}," +
                                $"\"Loeffel_Mitte\": {{\"X\":{clBagger0.Loeffel.LoeffelSpitzeLinks.X.ToString().Replace(",", ".")},\"Y\": {clBagger0.Loeffel.LoeffelSpitzeLinks.Y.ToString().Replace(",", ".")},\"Z\":{clBagger0.Loeffel.LoeffelSpitzeLinks.Z.ToString().Replace(",", ".")}}}}}}}{Environment.NewLine}";
                                Json_Server.SendText(message);
                            }
                            break;
                        // The timestamp is the GGA time as HHmmss.fff. Longitude and latitude pass
                        // through DMS_in_DMm with nine decimals. Ell_Z is GGA altitude plus
                        // geoidal separation, for example 120.500 + 47.250 = 167.750. The heading
                        // adds m_angleCorrection, and the inclinations are reduced by their
                        // calibration correction degrees.
                        case eJson_Client.TALREMEX:
                            // The Talremex frame is a sequence of brace blocks, not a single JSON
                            // object. The receiving side parses this exact layout.
                            string jsonString0 =
                                        $"{{\"Talremex\":" +
                                            $"{{\"TIMESTAMP\":" + string.Format(cultInfo, "{0:HHmmss.fff}", m_clGGAdata.Dt) + "}" +
                                            "{\"GNNS_Antenne_Links_WGS84\":" + string.Format(cultInfo, "L:{0:F9},B:{1:F9},Ell_Z:{2:F3}", DMS_in_DMm(m_clGGAdata.Longitude), DMS_in_DMm(m_clGGAdata.Latitude), m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation) + "}" +
                                            "{\"GNNS_Antenne_Links\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.AktGPS_Position.X, clBagger0.AktGPS_Position.Y, clBagger0.AktGPS_Position.Z) + "}" +
                                            $"{{\"Ausrichtung\":" + string.Format(cultInfo, "{0:F2}", (GNSS.Cl_GNSS_Com.LastHeading().HeadingValue + m_angleCorrection)) + "}" +
                                            "{\"Auslegerbolzen\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger1.Position1.X, clBagger0.Ausleger1.Position1.Y, clBagger0.Ausleger1.Position1.Z) + "}" +
                                            "{\"Ausleger\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger1.Position2.X, clBagger0.Ausleger1.Position2.Y, clBagger0.Ausleger1.Position2.Z) + "}" +
                                            "{\"Verstellausleger\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger2.Position2.X, clBagger0.Ausleger2.Position2.Y, clBagger0.Ausleger2.Position2.Z) + "}" +
                                            "{\"Stiel\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Stiel.Position2.X, clBagger0.Stiel.Position2.Y, clBagger0.Stiel.Position2.Z) + "}" +
                                            "{\"Loeffel_Rechts\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.LoeffelSpitzeRechts.X, clBagger0.Loeffel.LoeffelSpitzeRechts.Y, clBagger0.Loeffel.LoeffelSpitzeRechts.Z) + "}" +
                                            "{\"Loeffel_Mitte\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.ActualMidPoint.X, clBagger0.Loeffel.ActualMidPoint.Y, clBagger0.Loeffel.ActualMidPoint.Z) + "}" +
                                            "{\"Loeffel_Links\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.LoeffelSpitzeLinks.X, clBagger0.Loeffel.LoeffelSpitzeLinks.Y, clBagger0.Loeffel.LoeffelSpitzeLinks.Z) + "}" +
                                            "{\"Oberwagen_Laengs\":" + string.Format(cultInfo, "{0:F2}", clBagger0.OberwagenNeigung_X - clBagger0.CalibrationOberwagenNeigung_X.CorrectionDegree) + "}" +
                                            "{\"Oberwagen_Quer\":" + string.Format(cultInfo, "{0:F2}", clBagger0.OberwagenNeigung_Y - clBagger0.CalibrationOberwagenNeigung_Y.CorrectionDegree) + "}" +
                                            "{\"Baggerloeffel\":" + Loeffel.Name + "}" +
                                            "{\"GNSS_Quality\":" + string.Format(cultInfo, "STATUS:{0}", (int)m_clGGAdata.PositionType) + "}" +
                                            "{\"GNSS_Genauigkeit\":" + string.Format(cultInfo, "Lage:{0:F3},Hoehe:{1:F3}", Math.Sqrt(Math.Pow(GNSS.Cl_GNSS_Com.LastGST().sdev_latitude, 2) + Math.Pow(GNSS.Cl_GNSS_Com.LastGST().sdev_longitude, 2)), GNSS.Cl_GNSS_Com.LastGST().sdev_altitude) + "}" +
                                        $"}}";

                            // The checksum covers the frame text before anything is appended, so
                            // the "*{...}" suffix and the newline are not part of it.
                            var checksum = Checksum_Talremex(jsonString0);
                            jsonString0 = jsonString0 + $"*{{\"Talremex_Checksum\":{checksum}}}" +
                                         $"{Environment.NewLine}";

                            Json_Server.SendText(jsonString0);
                            break;
                        case eJson_Client.CYTAVIA:
                            // The CYTAVIA frame has the same layout as Talremex but without the
                            // bucket name, quality, accuracy or checksum blocks.
                            string jsonString1 = $"{{\"CYTAVIA\":" +
                                        $"{{\"TIMESTAMP\":" + string.Format(cultInfo, "{0:HHmmss.fff}", m_clGGAdata.Dt) + "}" +
                                        "{\"GNNS_Antenne_Links_WGS84\":" + string.Format(cultInfo, "L:{0:F9},B:{1:F9},Ell_Z:{2:F3}", DMS_in_DMm(m_clGGAdata.Longitude), DMS_in_DMm(m_clGGAdata.Latitude), m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation) + "}" +
                                        "{\"GNNS_Antenne_Links\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.AktGPS_Position.X, clBagger0.AktGPS_Position.Y, clBagger0.AktGPS_Position.Z) + "}" +
                                        $"{{\"Ausrichtung\":" + string.Format(cultInfo, "{0:F2}", (GNSS.Cl_GNSS_Com.LastHeading().HeadingValue + m_angleCorrection)) + "}" +
                                        "{\"Auslegerbolzen\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger1.Position1.X, clBagger0.Ausleger1.Position1.Y, clBagger0.Ausleger1.Position1.Z) + "}" +
                                        "{\"Ausleger\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger1.Position2.X, clBagger0.Ausleger1.Position2.Y, clBagger0.Ausleger1.Position2.Z) + "}" +
                                        "{\"Verstellausleger\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Ausleger2.Position2.X, clBagger0.Ausleger2.Position2.Y, clBagger0.Ausleger2.Position2.Z) + "}" +
                                        "{\"Stiel\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Stiel.Position2.X, clBagger0.Stiel.Position2.Y, clBagger0.Stiel.Position2.Z) + "}" +
                                        "{\"Loeffel_Rechts\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.LoeffelSpitzeRechts.X, clBagger0.Loeffel.LoeffelSpitzeRechts.Y, clBagger0.Loeffel.LoeffelSpitzeRechts.Z) + "}" +
                                        "{\"Loeffel_Mitte\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.ActualMidPoint.X, clBagger0.Loeffel.ActualMidPoint.Y, clBagger0.Loeffel.ActualMidPoint.Z) + "}" +
                                        "{\"Loeffel_Links\":" + string.Format(cultInfo, "X:{0:F3},Y:{1:F3},Z:{2:F3}", clBagger0.Loeffel.LoeffelSpitzeLinks.X, clBagger0.Loeffel.LoeffelSpitzeLinks.Y, clBagger0.Loeffel.LoeffelSpitzeLinks.Z) + "}" +
                                        "{\"Oberwagen_Laengs\":" + string.Format(cultInfo, "{0:F2}", clBagger0.OberwagenNeigung_X - clBagger0.CalibrationOberwagenNeigung_X.CorrectionDegree) + "}" +
                                        "{\"Oberwagen_Quer\":" + string.Format(cultInfo, "{0:F2}", clBagger0.OberwagenNeigung_Y - clBagger0.CalibrationOberwagenNeigung_Y.CorrectionDegree) + "}" +
                                    $"}}{Environment.NewLine}";
                            // This frame ends directly with the newline and has no checksum
                            // suffix.
                            Json_Server.SendText(jsonString1);
                            break;
                    }
                }
                catch (Exception)
                {
                }

                // The tracing window is created only while tracing is on for an excavator and no
                // window exists. Its Closed event is hooked to m_FrmIO_Tracing_Closed, and
                // TracingOdActualData runs once right after the first Show.
                if (clBagger0 != null && m_bDo_IO_Tracing == true)
                {
                    if (m_FrmIO_Tracing == null)
                    {
                        m_FrmIO_Tracing = new FRM_IO_Tracingcs();
                        m_FrmIO_Tracing.TopMost = true;
                        m_FrmIO_Tracing.Closed += new EventHandler(m_FrmIO_Tracing_Closed);
                        m_FrmIO_Tracing.Show();
                        TracingOdActualData(clBagger0);
                    }
                }

                // The H, R and Z labels take the reference point's Y, X and Z components, in that
                // order.
                LBL_H_AktPkt.Text = string.Format(cultInfo, "H {0:F2}", clAktMaschine.ActualEquipmentReferencePoint.Y);
                LBL_R_AktPkt.Text = string.Format(cultInfo, "R {0:F2}", clAktMaschine.ActualEquipmentReferencePoint.X);
                LBL_Z_AktPkt.Text = string.Format(cultInfo, "Z {0:F2}", clAktMaschine.ActualEquipmentReferencePoint.Z);

                // The optional delegate receives the reference point's Z on every tick, even when
                // it is NaN.
                if (m_SetActualRefZ_delegate != null)
                {
                    m_SetActualRefZ_delegate(clAktMaschine.ActualEquipmentReferencePoint.Z);
                }

                // The drawing, distance, indicator and copilot part has its own try. An exception
                // here is logged as "UpdateValues:" and the flag is still cleared after it.
                try
                {
                    // While the reference point X is NaN, nothing is drawn and no distances or
                    // point labels in this block are updated. The prahm indicator, the first-call
                    // setup and the copilot block after it still run.
                    if (!double.IsNaN(clAktMaschine.ActualEquipmentReferencePoint.X))
                    {
                        // Draw is called on m_clBaseMaschine, not on the clAktMaschine argument.
                        // It receives the caller's view and bDrawPrimaryDocument.
                        m_clBaseMaschine.Draw(false, eAktView, m_dRotation, bDrawPrimaryDocument);

                        if (bDrawPrimaryDocument)
                        {
                            // m_nCountGC counts primary redraws. Every 100th redraw raises
                            // m_nCountClearDocItems by one, and at 1000 the counter also restarts
                            // from 0. For example, counts 100, 200 and so on up to 1000 each add
                            // one, and after 1000 the next redraw counts as 1.
                            m_nCountGC++;
                            if (m_nCountGC % 100 == 0)
                            {
                                PNL_VertDistance.BackColor = System.Drawing.Color.Red;

                                if (m_nCountGC % 1000 == 0)
                                    m_nCountGC = 0;
                                PNL_VertDistance.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
                                m_nCountClearDocItems++;
                            }
                        }

                        // The section is drawn with the stored m_eAktView, not the eAktView
                        // argument, and only for the crosswise and lengthwise views while the DGM
                        // is on.
                        if (m_bDGM_On &&
                            (m_eAktView == eView.Crosswise ||
                             m_eAktView == eView.Lengthwise))
                        {
                            clAktMaschine.DrawSchnitt(m_dRotation, m_eAktView);
                        }

                        if (bDrawPrimaryDocument)
                        {
                            // The vertical offset passed to EquipmentDeltaHeight is the negated
                            // m_dVertDist of the offset parameters, or 0 when there are none.
                            double distancevprism = 0;
                            if (m_clOffsetParameter != null)
                            {
                                if (m_dgmState[m_activeDgm] == eDgmStatus.Active)
                                {
                                    distancevprism = -m_clOffsetParameter.m_dVertDist;
                                }
                                else
                                {
                                    distancevprism = -(m_clOffsetParameter.m_dVertDist);
                                }
                            }
                            // Height differences to the current DGM are computed for the middle,
                            // left, right and Auto references, and the Auto value is used as the
                            // back distance. The left and right values are also stored for the
                            // TEST JSON frame.
                            double dDistVertAchslinie = clAktMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Middle, distancevprism);
                            double dDistLeftVert = clAktMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Left, distancevprism);
                            double dDistRightVert = clAktMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, distancevprism);
                            double dDistBackVert = clAktMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Auto, distancevprism);

                            // The distance shown on the light bar follows the machine's reference
                            // position, with left as the fallback for any unlisted value.
                            double dVertistance = dDistLeftVert;
                            dDistanceLeftFLS = dDistLeftVert;
                            dDistanceRightFLS = dDistRightVert;

                            switch (m_clBaseMaschine.EquipmentReferencePointPosition)
                            {
                                case eEquipmentReference.Middle:
                                    dVertistance = dDistVertAchslinie;
                                    break;
                                case eEquipmentReference.Right:
                                    dVertistance = dDistRightVert;
                                    break;
                                case eEquipmentReference.Left:
                                    dVertistance = dDistLeftVert;
                                    break;
                                case eEquipmentReference.Auto:
                                    dVertistance = dDistBackVert;
                                    break;
                                default:
                                    dVertistance = dDistLeftVert;
                                    break;
                            }

                            // The left and right labels always get their own values, whichever
                            // reference was chosen above.
                            editDistLabel(label1, LBL_VertDistanceLeft, dDistLeftVert, eEquipmentReference.Left);
                            editDistLabel(label3, LBL_VertDistanceRight, dDistRightVert, eEquipmentReference.Right);

                            if (IstRaupe)
                            {
                                // For caterpillars, a middle difference whose magnitude exceeds
                                // 3.2767 is logged with all three values. Nothing else changes.
                                if (Math.Abs(dDistVertAchslinie) > 3.2767)
                                {
                                    Logger.writeToLogFile(string.Format(cultInfo, "dh bigger than 3.2767!!! DistanceLeft={0:F2}; DistanceRight={1:F2}; DistanceMiddle={2:F2}",
                                        dDistLeftVert, dDistRightVert, dDistVertAchslinie));
                                }
                            }

                            // dH is filled from EquipmentHeightNN in whichever branch below runs
                            // and is shown in LBL_Höhe. It stays 0 if the picked-figure branch
                            // throws before setting it.
                            double dH = 0;

                            //calculate dynamic intersection for measured dgms
                            if (!Double.IsNaN(dVertistance))
                            {
                                // With a defined distance, the bucket's left tip, middle and right
                                // tip are added to the measured dynamic DGM. This is skipped for
                                // the grass and snow media and happens only after the dynamic DGM
                                // is initialized and both DGMs are set. The vertical light bar
                                // then shows the distance.
                                switch (dgmCrossMedium)
                                {
                                    case eDgmCrossMedium.grass:
                                        break;
                                    case eDgmCrossMedium.snow:
                                        break;
                                    default:
                                        if (m_clAldenorDGM_VD_Ist != null && dynDgmInitialized && bothDgmsSet)
                                        {
                                            m_clAldenorDGM_VD_Ist.DynDGM_Add_Points(clBagger0.Loeffel.LoeffelSpitzeLinks, clBagger0.Loeffel.ActualMidPoint, clBagger0.Loeffel.LoeffelSpitzeRechts);
                                        }
                                        break;

                                }
                                LichtbalkenUpdateVert(dVertistance);
                            }
                            else
                            {
                                // Without a defined distance, the grass medium runs
                                // CheckHeightNearDgmHeight with the middle distance, and the
                                // vertical light bar receives 6.
                                if (dgmCrossMedium == eDgmCrossMedium.grass)
                                    CheckHeightNearDgmHeight(dDistVertAchslinie, clBagger0.EquipmentBase.ActualReferencePoint, clBagger0.EquipmentBase.ActualMidPoint, m_clBaseMaschine.EquipmentReferencePointPosition);
                                LichtbalkenUpdateVert(6);
                            }

                            // Berechnen des Abstandes von der Maschine zum angewählten Objekt im Raum

                            Point3D p3dPointOnSelectedMeasureItem = new Point3D();
                            Point3D p2dCounterPoint = null;
                            double dAbstand = 0;
                            double dCurrentHeightNN = 0;

                            // In point mode the counter point is m_clPoint. Otherwise
                            // DistanceToSelectedFigure fills p3dPointOnSelectedMeasureItem through
                            // the ref parameter. Both paths store the target point and distance
                            // for the TEST JSON frame.
                            if (m_vdHndlPickedFigure != null)
                            {
                                try
                                {
                                    if (m_clOffsetParameter != null)
                                    {
                                        dCurrentHeightNN = m_clOffsetParameter.m_dVertDist;
                                    }

                                    if (m_selectedObjsType == measurementMode.Point)
                                    {
                                        dAbstand = clAktMaschine.DistanceToSelectedFigure(m_dRotation, clAktMaschine.EquipmentReferencePointPosition);
                                        dH = clAktMaschine.EquipmentHeightNN(clAktMaschine.EquipmentReferencePointPosition);
                                        p2dCounterPoint = m_clPoint;
                                        m_clPointFLS = m_clPoint;
                                        dDistanceAbstandFLS = dAbstand;
                                    }
                                    else
                                    {
                                        dAbstand = clAktMaschine.DistanceToSelectedFigure(m_dRotation, clAktMaschine.EquipmentReferencePointPosition, ref p3dPointOnSelectedMeasureItem);
                                        m_clPointFLS = p3dPointOnSelectedMeasureItem;
                                        dH = clAktMaschine.EquipmentHeightNN(clAktMaschine.EquipmentReferencePointPosition);
                                        p2dCounterPoint = p3dPointOnSelectedMeasureItem;

                                        dDistanceAbstandFLS = dAbstand;
                                        if (p3dPointOnSelectedMeasureItem != null)
                                        {
                                            // The point is handed to the baugrube form only when
                                            // no assistant is active, the baugrube ray and
                                            // insertion are on, and the excavator-pit state is not
                                            // end.
                                            if (assistantActive == eAssistantActive.none && baugrube.BaugrubeRaySelected && baugrube.BaugrubeEinstichActive && (baugrube.StateExcavatorPit != Sources.Assistenten.eStateExcavatorPit.end))
                                            {
                                                baugrube.FormBaugrube.PunktHinzufuegen(p3dPointOnSelectedMeasureItem, false);
                                            }
                                        }
                                    }

                                    LBL_Abstand.Text = string.Format(cultInfo, "{0:F2}", dAbstand);

                                    // LBL_Abstand always shows the formatted distance, including
                                    // NaN, but the horizontal light bar is updated only with a
                                    // number.
                                    if (!Double.IsNaN(dAbstand))
                                        LichtbalkenUpdateHoriz(dAbstand);

                                    // Without an active DGM, R shows the counter point X. H and Z
                                    // are written only when logging is off or an excavator's
                                    // bucket is not of type schwenken, so with logging on a
                                    // caterpillar keeps its angle text. For a point, Z adds the
                                    // offset parameter's vertical distance.
                                    if (m_dgmState[m_activeDgm] != eDgmStatus.Active)
                                    {
                                        if (p2dCounterPoint == null || Double.IsNaN(p2dCounterPoint.X))
                                        {
                                            LBL_H_Pkt.Text = "H";
                                            LBL_R_Pkt.Text = "R ";
                                            LBL_Z_Pkt.Text = "Z ";

                                        }
                                        else
                                        {
                                            LBL_R_Pkt.Text = string.Format(cultInfo, "R {0:F2}", p2dCounterPoint.X);
                                            if (!Cl_Global.LoggingEnabled || (m_machineType == eMachineType.Excavator && m_LöffelConfig.Attributes.Merkmal != eLöffelMerkmal.schwenken))
                                            {
                                                if (m_bIsPoint)
                                                {
                                                    LBL_Z_Pkt.Text = string.Format(cultInfo, "Z {0:F2}", p2dCounterPoint.Z + dCurrentHeightNN);
                                                }
                                                else
                                                {
                                                    LBL_Z_Pkt.Text = string.Format(cultInfo, "Z {0:F2}", p2dCounterPoint.Z);
                                                }

                                                LBL_H_Pkt.Text = string.Format(cultInfo, "H {0:F2}", p2dCounterPoint.Y);
                                            }


                                        }
                                    }
                                    else
                                    {
                                        // With an active DGM, H and R come from the counter point,
                                        // and Z is the equipment height minus the chosen vertical
                                        // distance, for example 412.30 - 0.25 = 412.05.
                                        if (p2dCounterPoint == null || Double.IsNaN(p2dCounterPoint.X))
                                        {
                                            LBL_H_Pkt.Text = "H n.def.";
                                            LBL_R_Pkt.Text = "R n.def.";
                                        }
                                        else
                                        {
                                            LBL_H_Pkt.Text = string.Format(cultInfo, "H {0:F2}", p2dCounterPoint.Y);
                                            LBL_R_Pkt.Text = string.Format(cultInfo, "R {0:F2}", p2dCounterPoint.X);
                                        }
                                        LBL_Z_Pkt.Text = (string.Format("Z {0:F2}", clAktMaschine.EquipmentHeightNN(clAktMaschine.EquipmentReferencePointPosition) - dVertistance));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Environment.StackTrace records the stack at this logging
                                    // call, not the exception's own trace. The tick continues
                                    // after logging.
                                    Logger.writeToLogFile("Exception caught in UpdateValues: " + ex.Message + "\r\n" +
                                        "Stacktrace:\r\n" + Environment.StackTrace);
                                }

                            }
                            else
                            {
                                // Without a picked figure the point labels are cleared. When a DGM
                                // is active, Z instead shows the equipment height minus the chosen
                                // vertical distance.
                                if (!(m_dgmState[m_activeDgm] == eDgmStatus.Active))
                                {
                                    LBL_H_Pkt.Text = "H";
                                    LBL_R_Pkt.Text = "R ";
                                    LBL_Z_Pkt.Text = "Z ";
                                }
                                else
                                {
                                    LBL_H_Pkt.Text = "H";
                                    LBL_R_Pkt.Text = "R ";
                                    LBL_Z_Pkt.Text = (string.Format(cultInfo, "Z {0:F2}", clAktMaschine.EquipmentHeightNN(clAktMaschine.EquipmentReferencePointPosition) - dVertistance));
                                }
                                dH = clAktMaschine.EquipmentHeightNN(clAktMaschine.EquipmentReferencePointPosition);
                            }

                            // For a baugrube component, m_bgHeightOffset is added to the displayed
                            // height and the caption turns dark red. Otherwise the caption is
                            // black and no offset is added. A NaN height shows the translated
                            // placeholder.
                            double dDiff = 0;
                            label6.ForeColor = Color.Black;
                            if (m_selectedObjectIsBaugrubeComponent)
                            {
                                dDiff = m_bgHeightOffset;
                                label6.ForeColor = Color.DarkRed;
                            }


                            if (!double.IsNaN(dH))
                                LBL_Höhe.Text = string.Format(cultInfo, "{0:F2}", dH + dDiff);
                            else
                                LBL_Höhe.Text = Cl_Global.m_clResources.Translate("FRM_Navi_LBL_NotDefinied", "n.def.");
                        }

                    } //Draw

                    // The bucket angle minus m_tiltAxisOffset goes to StateChangeWsaIndicator.
                    // Only when it returns true are the stored indicator, the bucket color (green
                    // for Middle, Color.Empty otherwise) and the image index updated. A returned
                    // indicator missing from neigungenDict makes the lookup throw, and the inner
                    // catch logs it.
                    if (IstBaggerWithPrahm)
                    {
                        eWsaIndicator indicator = eWsaIndicator.None;
                        if (Cl_Global.Zero_Calibration.StateChangeWsaIndicator(m_currentWsaIndicator, out indicator, m_dWklLoeffelsensor - m_tiltAxisOffset))
                        {
                            m_currentWsaIndicator = indicator;
                            if (m_currentWsaIndicator == eWsaIndicator.Middle)
                                clBagger0.BucketCurrentColor = System.Drawing.Color.Green;
                            else
                                clBagger0.BucketCurrentColor = System.Drawing.Color.Empty;

                            LBL_WSA.ImageIndex = neigungenDict[indicator];
                        }
                    }
                    // On the first tick the form switches to top view, restores an unfinished line
                    // from the last session, centres the machine and, for prahm excavators with
                    // both DGMs set, initializes the dynamic DGM. In mode all, outside point mode
                    // and when Check_Loc succeeds, the check-point dialog is created, and its
                    // handlers are attached only when it reports bMustCheck.
                    if (updateFirstCall)
                    {
                        m_clBaseMaschine.SetFlag_DrawSpurInterpoliert(false);
                        ChangeToView(eView.Top, 0, false);
                        updateFirstCall = false;

                        CheckIncompleteLineFromLastSession();
                        MachineToCenter();

                        if (bothDgmsSet && IstBaggerWithPrahm)
                        {
                            InitDynDgm();
                        }
                        if (m_workingMode == eWorkingMode.all)
                        {
                            if (m_MeasurementMode != measurementMode.Point && Check_Loc())
                            {
                                // The language enum is parsed from the configured language name.
                                // Enum.Parse throws for a name with no matching member, and the
                                // inner catch logs that.
                                checkPointDialog = new obmeno.OBMENO_CheckPoint_Dialog(m_currBaustelle.Path,
                                                                                    m_allFixAndStakeOutPoints,
                                                                                    "OBMENO-Navi",
                                                                                    m_vdDocument1,
                                                                                    (aldenor.Language.eAldenorLanguage)Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage));
                                if (checkPointDialog.bMustCheck)
                                {
                                    checkPointDialog.PointSelected += new EventHandler(CheckPointSelected);
                                    checkPointDialog.Cancel += new EventHandler(Check_CheckPointClosing);
                                    checkPointDialog.NewPoint += new EventHandler(Check_CheckPointNewPoint);
                                }
                            }

                        }

                        updateFirstCall = false;

                        CheckIncompleteLineFromLastSession();
                        MachineToCenter();
                    }


                    #region update copilot display values

                    // The copilot values are computed only while the copilot assistant is active
                    // and a line is selected. The first two polyline vertices are used, so the
                    // line needs at least two.
                    if (assistantActive == eAssistantActive.copilot && copilot.StateCopilot == Sources.Assistenten.eStateCopilot.LineSelected)
                    {
                        bool withinThreshold = false;
                        bool alphaWithinThreshold = false;
                        bool hThreshold = false;

                        int withinThresholdCount = 0;

                        // All three values are absolute. dLot and Alpha use vertex 1, then vertex
                        // 0, together with m_clBagger's bucket middle and first boom pivot, not
                        // clBagger0. The height difference uses the middle reference without
                        // vertical offset.
                        double dLoTl = Math.Abs(copilot.dLot(SelectedLine.Polyline[1], SelectedLine.Polyline[0], m_clBagger.EquipmentBase.ActualMidPoint, m_clBagger.Ausleger1.Position1));
                        double dAlpha = Math.Abs(copilot.Alpha(SelectedLine.Polyline[1], SelectedLine.Polyline[0], m_clBagger.EquipmentBase.ActualMidPoint, m_clBagger.Ausleger1.Position1));
                        double dH = Math.Abs(clAktMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Middle, 0));

                        // CheckAgainstLimits sets each flag through its ref parameter. Each true
                        // flag colours its label green and adds one to the count, and each false
                        // flag colours it light red.
                        copilot.CheckAgainstLimits(dLoTl, ref withinThreshold,
                                                   dAlpha, ref alphaWithinThreshold,
                                                   dH, ref hThreshold);

                        LBL_dLotValue.Text = String.Format(cultInfo, "{0:F2} m", dLoTl);
                        if (withinThreshold)
                        {
                            LBL_dLotValue.BackColor = System.Drawing.Color.FromArgb(202, 244, 168);
                            withinThresholdCount++;
                        }
                        else
                            LBL_dLotValue.BackColor = System.Drawing.Color.FromArgb(242, 205, 209);

                        LBL_AlphaValue.Text = String.Format(cultInfo, "{0:F2}°", dAlpha);
                        if (alphaWithinThreshold)
                        {
                            LBL_AlphaValue.BackColor = System.Drawing.Color.FromArgb(202, 244, 168);
                            withinThresholdCount++;
                        }
                        else
                            LBL_AlphaValue.BackColor = System.Drawing.Color.FromArgb(242, 205, 209);

                        LBL_dHvalue.Text = String.Format(cultInfo, "{0:F2} m", dH, 0);
                        if (hThreshold)
                        {
                            LBL_dHvalue.BackColor = System.Drawing.Color.FromArgb(202, 244, 168);
                            withinThresholdCount++;
                        }
                        else
                            LBL_dHvalue.BackColor = System.Drawing.Color.FromArgb(242, 205, 209);

                        // The count sets the button: 0 is red, 1 orange, 2 yellow, and 3 light
                        // green with "Ok". For example, distance and angle within limits but
                        // height outside gives 2 and yellow.
                        switch (withinThresholdCount)
                        {
                            case 1:
                                BUT_Copilot_Allow.BackColor = Color.Orange;
                                BUT_Copilot_Allow.Text = String.Empty;
                                break;
                            case 2:
                                BUT_Copilot_Allow.BackColor = Color.Yellow;
                                BUT_Copilot_Allow.Text = String.Empty;
                                break;
                            case 3:
                                BUT_Copilot_Allow.BackColor = Color.LightGreen;
                                BUT_Copilot_Allow.Text = "Ok";
                                break;
                            default:
                                BUT_Copilot_Allow.BackColor = Color.Red;
                                BUT_Copilot_Allow.Text = String.Empty;
                                break;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile("UpdateValues: " + ex.Message);
                }

                // Reached only if nothing threw outside the inner try. The outer catch also
                // resets the flag.
                m_bUpdating = false;
            }
            catch (Exception ex)
            {
                // This catch covers failures outside the inner try, such as the casts, the sensor
                // adjustments, the model update, logging or the JSON server setup. It frees the
                // flag so the next tick can run.
                Logger.writeToLogFile("UpdateValues_1: " + ex.Message);
                m_bUpdating = false;
            }
        }
    }
}
