/*
 * Runs the form's periodic update. On each tick of the cycle timer it reads the latest GNSS
 * position and heading and derives the machine rotation from them. It then gathers angle values
 * from sensors, from joystick input or from simulation, and passes them to UpdateValues and, for
 * non-rover work, to Document_Update. TMR_Zyklus_Tick is the main path. It guards against
 * overlapping runs with m_bZyklusLock, skips a tick while m_bUpdating is set, and picks its data
 * source from m_workingMode and the IstRover and m_bShowRaupe flags. In joystick mode it reads the
 * shared joystick values only while holding MutexJoystickSync. DataSimulation_Timer_Tick instead
 * steps the same angle fields, m_dRotation and m_clGpsPoint back and forth between fixed limits so
 * the display can run without hardware.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using talreLia;
using System.Windows.Forms;
using aldenor.DGM;
using MathNet.Numerics.LinearAlgebra.Double;

namespace garviLor
{
    using log4net;

    using obmeno.Util;

    using Navi40CoreInterfaces;

    using Point = aldenor.GEO.Point3D;

    public partial class FRM_Navi
    {
        // Zyklusroutine
        // ------------------------------------------------------------
        private void TMR_Zyklus_Tick(object sender, System.EventArgs e)
        {
            // The outer catch logs any exception by its message only, so a failing tick never
            // leaves the timer event. The finally clears m_bZyklusLock on every path, including
            // the early return and the locked case.
            try
            {
                // m_bZyklusLock marks a tick already in progress. When it is set, this tick only
                // writes the "Locked" log line and does no other work.
                if (!this.m_bZyklusLock)
                {
                    // The lock is set before any other step, so a tick that starts while this one
                    // is still running sees it.
                    this.m_bZyklusLock = true;

                    // While m_bUpdating is set the whole cycle is skipped. The return still passes
                    // through the finally, so the lock is released again.
                    if (this.m_bUpdating)
                    {
                        Logger.writeToLogFile("(TMR_Zyklus_Tick) updating is trrue; update ignored");
                        return;
                    }

                    // For a non-rover machine with an active measurement, the measurement's cycle
                    // count is copied into lCoutMesszyklus on every tick.
                    if (this.IstRover == false && this.m_Messung != null)
                    {
                        this.lCoutMesszyklus = this.m_Messung.Anz_Zyklus;
                    }

                    // The flag is reset on each tick. Only the GGA branch below sets it again,
                    // when no valid position arrived. In the gpppm branch it stays false even when
                    // the GMP record is empty.
                    this.m_noGnssAvailable = false;
                    // GGA is fetched in both localisation modes because its Altitude plus
                    // GeoidalSeparation supplies the height for the GPS point in either branch.
                    this.m_clGGAdata =
                        zendeNia.GNSS.Cl_GNSS_Com.LastGGA();

                    // With gpppm localisation, the horizontal position comes from the GMP record's
                    // Hochwert and Rechtswert instead of GGA latitude and longitude.
                    if (this.m_locType == OBMENO_Transformation.eLocType.gpppm)
                    {
                        // GPPPM is used for localization
                        this.m_clGMPdata = zendeNia.GNSS.Cl_GNSS_Com.LastGMP();

                        // A GMP record is treated as empty when its Hochwert equals that of the
                        // parser's nullGMP sentinel. In that case m_clGpsPoint and the empty
                        // counter are both left unchanged.
                        if (
                            !(
                                m_clGMPdata.Hochwert
                                == zendeNia.GNSS.Cl_GPPPM_Parser.nullGMP.Hochwert
                            )
                        )
                        {
                            // A valid position resets the counter of consecutive empty ticks.
                            this.m_counter_GgaPosition_Empty = 0;

                            // The height passed on is GGA altitude plus geoidal separation, which
                            // in NMEA GGA terms is the height above the ellipsoid rather than
                            // above mean sea level.
                            this.GpsPointSet(
                                this.m_clGMPdata.Hochwert,
                                this.m_clGMPdata.Rechtswert,
                                this.m_clGGAdata.Altitude + this.m_clGGAdata.GeoidalSeparation
                            );
                        }
                    }
                    else
                    {
                        // When m_enforceEmptyGgaPosition is set, the received record is replaced
                        // by the nullGGA sentinel, so the rest of the tick behaves exactly as if
                        // no GNSS position had arrived.
                        if (this.m_enforceEmptyGgaPosition == true)
                        {
                            this.m_clGGAdata = zendeNia.GNSS.Cl_GPPPM_Parser.nullGGA;
                        }

                        // Emptiness is detected by comparing only PositionType with the sentinel's
                        // PositionType. Latitude and longitude are not checked.
                        if (
                            !(
                                this.m_clGGAdata.PositionType
                                == zendeNia.GNSS.Cl_GPPPM_Parser.nullGGA.PositionType
                            )
                        )
                        {
                            // Reset here too, so the counter only ever counts an unbroken run of
                            // empty GGA ticks.
                            this.m_counter_GgaPosition_Empty = 0;

                            this.GpsPointSet(
                                this.m_clGGAdata.Latitude,
                                this.m_clGGAdata.Longitude,
                                this.m_clGGAdata.Altitude + this.m_clGGAdata.GeoidalSeparation
                            );
                        }
                        else
                        {
                            // The counter grows by one per empty tick and drops to 0 on the next
                            // valid position. m_noGnssAvailable reports the missing position for
                            // this tick only.
                            this.m_counter_GgaPosition_Empty++;
                            this.m_noGnssAvailable = true;
                        }
                    }

                    // The heading is used only when it differs from the nullHead sentinel. Equals
                    // treats two NaN values as equal, unlike ==, so a NaN sentinel is matched too.
                    // Without a heading, m_dRotation keeps the value from the previous tick and
                    // only a log line is written.
                    if (
                        !(
                            zendeNia.GNSS.Cl_GNSS_Com.LastHeading().HeadingValue.Equals(
                                zendeNia.GNSS.Cl_GPPPM_Parser.nullHead.HeadingValue
                            )
                        )
                    )
                    {
                        // Both corrections default to 0 when no transformation object is loaded,
                        // leaving heading plus angle correction.
                        double locRotation = 0.0d;
                        double meridianConv = 0.0d;

                        if (this.m_clTranformation != null)
                        {
                            locRotation = this.m_clTranformation.GetRotation();
                            meridianConv = this.m_clTranformation.GetMeridianConvergence();
                        }

                        // The rotation is the GNSS heading plus m_angleCorrection, the
                        // localisation rotation and the meridian convergence. The sum is not
                        // wrapped: for example 355 + 4 + 2 + 1 gives 362, not 2.
                        this.m_dRotation =
                            zendeNia.GNSS.Cl_GNSS_Com.LastHeading().HeadingValue
                            + this.m_angleCorrection
                            + locRotation
                            + meridianConv;

                        // The log line lists each summand separately so the combined rotation can
                        // be traced back to its parts.
                        if (zendeNia.Global.Cl_Global.LoggingEnabled)
                        {
                            Logger.writeToLogFile(
                                "Rotation: "
                                + this.m_dRotation.ToString()
                                + "\r\n Heading: "
                                + zendeNia.GNSS.Cl_GNSS_Com.LastHeading().HeadingValue.ToString()
                                + " + AngleDelta: "
                                + this.m_angleCorrection.ToString()
                                + " + RotFromLocalization: "
                                + locRotation.ToString()
                                + " MeridianKonvergenz: "
                                + meridianConv.ToString()
                            );
                        }
                    }
                    else
                    {
                        // A missing heading is only logged. The rotation from the previous tick
                        // remains in effect for everything below.
                        if (zendeNia.Global.Cl_Global.LoggingEnabled)
                        {
                            Logger.writeToLogFile("GNSS-Heading: !!! not available ---");
                        }
                    }

                    // Without GNSS (noGnss or nothing), and unless FakeGnss is set, any
                    // heading-based rotation is overwritten by the configured default heading,
                    // parsed with the form's culture. An entry that double.Parse cannot read
                    // throws, is caught by the outer catch, and ends the tick before any sensor
                    // values are read.
                    if (
                        (
                            this.m_workingMode == eWorkingMode.noGnss
                            || this.m_workingMode == eWorkingMode.nothing
                        ) && !zendeNia.Global.Cl_Global.FakeGnss
                    )
                    {
                        // no GNSSas source
                        this.m_dRotation = double.Parse(
                            zendeNia.Global.Cl_Global.GetUserConfigEntry(
                                zendeNia.eMisc.HeadingDefault
                            ),
                            this.cultInfo
                        );
                    }
                    else
                    {
                        // In hybrid mode the rotation comes from the Mastsensor plus the default
                        // heading. It is the default heading alone when that sensor is absent.
                        // Every other working mode keeps the rotation set above.
                        if (this.m_workingMode == eWorkingMode.hybrid)
                        {
                            // working mode excavator simulation
                            zendeNia.Sensor.CL_Sensor_Modbus locSensor =
                                zendeNia.Global.Cl_Global.m_clAllSensoren.GetSensor(
                                    zendeNia.Sensor.eSensor.Mastsensor
                                );

                            // The sensor is looked up in the global sensor collection, not in a
                            // machine configuration.
                            if (locSensor != null)
                            {
                                zendeNia.Sensor.CL_Sensor_Modbus locSensorRaupe =
                                    zendeNia.Global.Cl_Global.m_clAllSensoren.GetSensor(
                                        zendeNia.Sensor.eSensor.Mastsensor
                                    );

                                // ConvertVoltageToAngle turns the sensor's Val into an angle, and
                                // the configured default heading is then added as an offset. For
                                // example, 12 from the sensor plus a default of 90 gives 102.
                                this.m_dRotation =
                                    (locSensorRaupe != null)
                                        ? this.ConvertVoltageToAngle(locSensorRaupe.Val)
                                        : 0.0d;

                                this.m_dRotation += double.Parse(
                                    zendeNia.Global.Cl_Global.GetUserConfigEntry(
                                        zendeNia.eMisc.HeadingDefault
                                    ),
                                    this.cultInfo
                                );
                            }
                            else
                            {
                                // With no sensor the rotation is the default heading only, the
                                // same as in the no-GNSS case above.
                                this.m_dRotation = double.Parse(
                                    zendeNia.Global.Cl_Global.GetUserConfigEntry(
                                        zendeNia.eMisc.HeadingDefault
                                    ),
                                    this.cultInfo
                                );
                            }
                        }
                    }

                    // A rover only refreshes its own model with the current view. All machine
                    // sensor and joystick handling below is skipped, and so is Document_Update.
                    if (this.IstRover == true)
                    {
                        this.UpdateValues(this.m_clRover, this.m_eAktView, true);
                    }
                    else
                    {
                        // In joystick mode every machine angle comes from the shared
                        // JoystickValDict, which is filled outside this form. It is read only
                        // while MutexJoystickSync is held.
                        if (this.m_workingMode == eWorkingMode.joystick)
                        {
                            // acquiredMutex records whether WaitOne returned. The finally uses it
                            // to release the mutex and flag the values only when this thread
                            // actually owns the mutex.
                            bool acquiredMutex = false;

                            try
                            {
                                // WaitOne without a timeout blocks the timer thread until the
                                // other side releases the mutex. DeltaZ is cleared first, so no
                                // height change from an earlier tick is applied when there are no
                                // new values or no terrain model.
                                acquiredMutex = zendeNia.Global.Cl_Global.MutexJoystickSync.WaitOne();
                                zendeNia.Joystick.JS_Util.DeltaZ = 0.0d;

                                // JoystickValueProcessed being false means a new set of values has
                                // arrived since the last tick. The finally sets it to true
                                // afterwards, even after an exception, so each set is consumed at
                                // most once.
                                if (!zendeNia.Global.Cl_Global.JoystickValueProcessed)
                                {
                                    // new sensor data available
                                    // set sensor variables
                                    // neue Werte annehmen

                                    this.m_dWklAuslegersensor =
                                        zendeNia.Global.Cl_Global.JoystickValDict[
                                            zendeNia.Global.eJoystickSignals.Ausleger
                                        ];
                                    // Boom and stick angles are taken unchanged from the
                                    // dictionary.
                                    this.m_dWklStielsensor =
                                        zendeNia.Global.Cl_Global.JoystickValDict[
                                            zendeNia.Global.eJoystickSignals.Stiel
                                        ];
                                    // The bucket angle is shifted by m_tiltAxisOffset and reduced
                                    // modulo 360. C# % keeps the sign of the dividend, so 350 + 20
                                    // gives 10, but -30 + 10 stays -20.
                                    this.m_dWklLoeffelsensor =
                                        (
                                            zendeNia.Global.Cl_Global.JoystickValDict[
                                                zendeNia.Global.eJoystickSignals.Loeffel
                                            ]
                                            + m_tiltAxisOffset
                                        ) % 360.0d;

                                    // Value of actual movement
                                    int Direction = 0;

                                    // Direction is the sign of DriveFwRev, obtained as value
                                    // divided by its absolute value: for example -0.4 / 0.4 = -1.
                                    // A zero value is skipped so the division never divides by
                                    // zero, leaving Direction at 0.
                                    if (
                                        zendeNia.Global.Cl_Global.JoystickValDict[
                                            zendeNia.Global.eJoystickSignals.DriveFwRev
                                        ] != 0.0
                                    )
                                    {
                                        Direction = (int)(
                                            zendeNia.Global.Cl_Global.
                                                JoystickValDict[
                                                    zendeNia.Global.eJoystickSignals.DriveFwRev
                                                ]
                                            / Math.Abs(
                                                zendeNia.Global.Cl_Global.
                                                    JoystickValDict[
                                                        zendeNia.Global.eJoystickSignals.DriveFwRev
                                                    ]
                                            )
                                        );
                                    }

                                    // The sign maps to a drive direction. Any value other than +1
                                    // or -1, including 0, means stop.
                                    switch (Direction)
                                    {
                                        case 1:
                                            this.m_DriveDirection = FRM_Navi.e_DriveDirection.forward;
                                            break;
                                        case -1:
                                            this.m_DriveDirection = FRM_Navi.e_DriveDirection.backward;
                                            break;
                                        case 0:
                                            this.m_DriveDirection = FRM_Navi.e_DriveDirection.stop;
                                            break;
                                        default:
                                            this.m_DriveDirection = FRM_Navi.e_DriveDirection.stop;
                                            break;
                                    }

                                    // access the (x,y) component of the platform's GPS position as rotation center
                                    double Mtheta =
                                        (    zendeNia.Global.Cl_Global.JoystickValDict[
                                                zendeNia.Global.eJoystickSignals.EquipmentRotation
                                            ]
                                            - 90.0d
                                            + this.m_angleCorrection
                                            - this.m_dRotation
                                        ) * Math.PI / 180.0d;

                                    // rotation in the global coordinate system is CCW

                                    this.m_dRotation =
                                        zendeNia.Global.Cl_Global.JoystickValDict[
                                            zendeNia.Global.eJoystickSignals.EquipmentRotation
                                        ]
                                        - 90.0d + this.m_angleCorrection;

                                    // Tilt and rotator values are taken only for schwenken or
                                    // rotieren buckets. For other buckets the tilt and rotator
                                    // fields keep whatever value they had before.
                                    if (
                                        this.m_LöffelConfig.Attributes.Merkmal
                                            == GalvoNix.eLöffelMerkmal.schwenken
                                        || this.m_LöffelConfig.Attributes.Merkmal
                                            == GalvoNix.eLöffelMerkmal.rotieren
                                    )
                                    {
                                        // The tilt angle is taken unchanged at first. For rotieren
                                        // buckets it may be mirrored below.
                                        this.m_dWklSchwenkloeffelsensor =
                                            zendeNia.Global.Cl_Global.JoystickValDict[
                                                zendeNia.Global.eJoystickSignals.Tilt
                                            ];

                                        if (
                                            this.m_LöffelConfig.Attributes.Merkmal
                                            == GalvoNix.eLöffelMerkmal.rotieren
                                        )
                                        {
                                            // The rotator angle is read only for rotieren buckets.
                                            this.m_dWklRotatorsensor =
                                                zendeNia.Global.Cl_Global.JoystickValDict[
                                                    zendeNia.Global.eJoystickSignals.Rotation
                                                ];

                                            // A counter-clockwise rotator is mirrored into 0..360
                                            // as (-a + 360) % 360, so 30 becomes 330 and 0 stays
                                            // 0.
                                            if (
                                                !this.m_LöffelConfig.Sensors.RotatorSensor.OrientationClockwise
                                            )
                                            {
                                                this.m_dWklRotatorsensor =
                                                    (-this.m_dWklRotatorsensor + 360.0d) % 360.0d;
                                            }

                                            // This mirroring happens only inside the rotieren
                                            // branch. A plain schwenken bucket uses the tilt value
                                            // from the dictionary unmirrored, whatever its sensor
                                            // orientation.
                                            if (
                                                !this.m_LöffelConfig.Sensors.SchwenkSensor.OrientationClockwise
                                            )
                                            {
                                                this.m_dWklSchwenkloeffelsensor =
                                                    (-this.m_dWklSchwenkloeffelsensor + 360.0d)
                                                    % 360.0d;
                                            }
                                        }
                                    }

                                    // Mtheta, computed above in radians, is EquipmentRotation - 90
                                    // + angle correction - the previous m_dRotation. It is the
                                    // change in heading since the last tick; for example 100 - 90
                                    // + 0 - 0 gives 10 degrees, about 0.1745 rad. The GPS point is
                                    // rotated by this amount around the slewing-ring base point.
                                    // m_dRotation has already been replaced by the new value at
                                    // this point.
                                    this.m_clGpsPoint =
                                        zendeNia.Joystick.JS_Util.Rotate2D(
                                            this.m_clBagger.AktBasisPkt_Drehkreuz,
                                            this.m_clGpsPoint,
                                            Mtheta
                                        );

                                    // mDelta comes from Vdirection with an argument of ten times
                                    // the horizontal distance between the boom's first position
                                    // and the base point. It serves as the offset for four probe
                                    // points around the machine base.
                                    Point mDelta = this.Vdirection(
                                        10.0d
                                        * Math.Sqrt(
                                            Math.Pow(
                                                this.m_clBagger.Ausleger1.Position1.X
                                                - this.m_clBaseMaschine.AktBasisPkt.X,
                                                2.0d
                                            )
                                            + Math.Pow(
                                                this.m_clBagger.Ausleger1.Position1.Y
                                                - this.m_clBaseMaschine.AktBasisPkt.Y,
                                                2.0d
                                            )
                                        )
                                    );

                                    // The front and back probes lie at the base point plus and
                                    // minus mDelta, at the base point's height.
                                    Point MPointUpFwd =
                                        new Point(
                                            this.m_clBagger.AktBasisPkt.X + mDelta.X,
                                            this.m_clBagger.AktBasisPkt.Y + mDelta.Y,
                                            this.m_clBagger.AktBasisPkt.Z
                                        );

                                    Point MPointDown =
                                        new Point(
                                            this.m_clBagger.AktBasisPkt.X - mDelta.X,
                                            this.m_clBagger.AktBasisPkt.Y - mDelta.Y,
                                            this.m_clBagger.AktBasisPkt.Z
                                        );

                                    // The side probes use (dy, -dx) and (-dy, dx), which is mDelta
                                    // turned by 90 degrees either way. This gives a pair across
                                    // the machine for the cross inclination.
                                    Point MPointLftSide =
                                        new Point(
                                            this.m_clBagger.AktBasisPkt.X + mDelta.Y,
                                            this.m_clBagger.AktBasisPkt.Y - mDelta.X,
                                            this.m_clBagger.AktBasisPkt.Z
                                        );

                                    Point MPointRghtSide =
                                        new Point(
                                            this.m_clBagger.AktBasisPkt.X - mDelta.Y,
                                            this.m_clBagger.AktBasisPkt.Y + mDelta.X,
                                            this.m_clBagger.AktBasisPkt.Z
                                        );

                                    // BasePoint is a separate copy, so AktBasisPkt itself is not
                                    // passed to the terrain routine. The copy's Z is compared with
                                    // AktBasisPkt.Z further down.
                                    Point BasePoint =
                                        new Point(this.m_clBagger.AktBasisPkt);

                                    // Inclinations are derived from the terrain only when a
                                    // terrain model is loaded. Without one, the upper-carriage
                                    // inclination fields keep their previous values.
                                    if (this.m_clAldenorDGM_VD_Akt != null)
                                    {
                                        // outVErg starts at -1. If it is still -1 after the call,
                                        // the base point is taken as outside the model and both
                                        // inclinations are set to 0.
                                        int outVErg = -1;

                                        this.m_clAldenorDGM_VD_Akt.InterpolPktHoehe(BasePoint, ref outVErg);

                                        if (outVErg != -1)
                                        {
                                            double fPrevVal = this.m_dWklOberwagenLgsensor;

                                            // The front/back pair yields the longitudinal
                                            // inclination and the side pair the cross inclination.
                                            double fValInclinationUp =
                                                GetInclinationExcavatorOnDgm(MPointUpFwd, MPointDown);

                                            double fValInclinationSide =
                                                GetInclinationExcavatorOnDgm(
                                                    MPointLftSide,
                                                    MPointRghtSide
                                                );

                                            // Z variation of the local antenna position depending on the inclination angles
                                            if (fValInclinationUp == -1.0 || fValInclinationSide == -1.0)
                                            {
                                                // A result of -1 from either call is treated as
                                                // failure. Both values are then zeroed together, so
                                                // a failed side never combines with a valid pitch.
                                                fValInclinationUp = 0.0;
                                                fValInclinationSide = 0.0;
                                            }

                                            // distance between the current tilt axis height and the one used in the dgm (in local cs)
                                            zendeNia.Joystick.JS_Util.DeltaZ =
                                                this.m_clBagger.BasePntHoehe
                                                - (
                                                    this.m_clBagger.AktBasisPkt.Z
                                                    - BasePoint.Z
                                                ) * Math.Cos(fValInclinationUp * Math.PI / 180.0d);

                                            // DeltaZ, set just above, is the base height minus
                                            // (AktBasisPkt.Z - BasePoint.Z) scaled by the cosine
                                            // of the pitch. It is added to the GPS point's Z
                                            // further down while driving. The signs then depend on
                                            // direction: backward or stop negates the longitudinal
                                            // value and keeps the cross value; forward does the
                                            // reverse. For example, a pitch of 5 gives 355
                                            // backward and 5 forward, and a cross value of -3
                                            // gives 357 backward and 3 forward.
                                            if (
                                                this.m_DriveDirection
                                                    == FRM_Navi
                                                        .e_DriveDirection
                                                        .backward
                                                || this.m_DriveDirection
                                                    == FRM_Navi
                                                        .e_DriveDirection
                                                        .stop
                                            )
                                            {
                                                this.m_dWklOberwagenLgsensor =
                                                    (-fValInclinationUp + 360.0d) % 360.0d;

                                                this.m_dWklOberwagenQuersensor =
                                                    (fValInclinationSide + 360.0d) % 360.0d;
                                            }
                                            else
                                            {
                                                this.m_dWklOberwagenLgsensor =
                                                    (fValInclinationUp + 360.0d) % 360.0d;

                                                this.m_dWklOberwagenQuersensor =
                                                    (-fValInclinationSide + 360.0d) % 360.0d;
                                            }
                                        }
                                        else
                                        {
                                            // With the base point off the terrain model, both
                                            // inclinations are forced to 0.
                                            this.m_dWklOberwagenLgsensor = 0.0d;
                                            this.m_dWklOberwagenQuersensor = 0.0d;
                                        }
                                    }

                                    // A zoom request from the joystick is applied once. The
                                    // request is then reset to ZoomZero and ZoomProcessed is set,
                                    // so the same request is not repeated on the next tick.
                                    if (
                                        zendeNia.Global.Cl_Global.JoystickZoom
                                        != zendeNia.Global.eZoom.ZoomZero
                                    )
                                    {
                                        this.Zoom(zendeNia.Global.Cl_Global.JoystickZoom);
                                        zendeNia.Global.Cl_Global.JoystickZoom =
                                            zendeNia.Global.eZoom.ZoomZero;
                                        zendeNia.Joystick.JS_Connection.ZoomProcessed = true;
                                    }
                                }
                                else
                                {
                                    // Without new joystick values all angles keep their previous
                                    // values. Only the log line is written.
                                    Logger.writeToLogFile("--- Navi: No Processing");
                                }
                            }
                            catch
                            {
                                // Any exception while reading the joystick values is logged
                                // without details and swallowed. Because the finally still marks
                                // the values as processed, that set is dropped rather than
                                // retried.
                                Logger.writeToLogFile("Update Joystick values fehlgeschlagen !!! ");
                            }
                            finally
                            {
                                // Release happens only when WaitOne succeeded. ReleaseMutex on a
                                // mutex the thread does not own throws.
                                if (acquiredMutex)
                                {
                                    zendeNia.Global.Cl_Global.JoystickValueProcessed = true;
                                    zendeNia.Global.Cl_Global.MutexJoystickSync.ReleaseMutex();
                                }
                            }
                        }
                        else
                        {
                            // Outside joystick mode, sensors are read unless the mode is noSensors
                            // or nothing. In those two modes every angle field keeps its previous
                            // value.
                            if (
                                this.m_workingMode != eWorkingMode.noSensors
                                && this.m_workingMode != eWorkingMode.nothing
                            )
                            {
                                // When m_bShowRaupe is set, the shield pitch comes from the GNSS
                                // HRP attitude and the mast angle from the shield configuration's
                                // mast sensor. Otherwise the excavator sensor list is read.
                                if (this.m_bShowRaupe == true)
                                {
                                    this.m_dWklShieldsensor =
                                        zendeNia.GNSS.Cl_GNSS_Com.LastHRP().pitch;

                                    // A NaN pitch, meaning no attitude data, becomes 0.
                                    // m_NeigungDefined records whether the pitch was real.
                                    if (double.IsNaN(this.m_dWklShieldsensor))
                                    {
                                        this.m_dWklShieldsensor = 0.0;
                                        this.m_NeigungDefined = false;
                                    }
                                    else
                                    {
                                        this.m_NeigungDefined = true;
                                    }

                                    // Umrechnung der analogen Winkel in die GNSS-Terminclogik
                                    if (
                                        this.m_dWklShieldsensor > 90.0
                                        && this.m_dWklShieldsensor < 270.0
                                    )
                                    {
                                        // Values strictly between 90 and 270 are turned by 180
                                        // degrees and brought back into 0..360: 100 becomes -80
                                        // and then 280, while 200 becomes 20. Exactly 90 or 270
                                        // pass unchanged.
                                        this.m_dWklShieldsensor -= 180.0;

                                        if (this.m_dWklShieldsensor < 0.0)
                                        {
                                            this.m_dWklShieldsensor += 360.0;
                                        }
                                    }

                                    zendeNia.Sensor.CL_Sensor_Modbus mastSensor =
                                        this.m_SchildConfig.Sensors.MastSensor;

                                    // A missing mast sensor gives 0, which then passes the fold
                                    // below unchanged.
                                    this.m_dWklMastsensor =
                                        (mastSensor == null) ? 0.0 : mastSensor.Val;

                                    if (
                                        this.m_dWklMastsensor > 90.0 && this.m_dWklMastsensor < 270.0
                                    )
                                    {
                                        // The mast angle is folded the same way as the shield
                                        // pitch; for example 250 becomes 70.
                                        this.m_dWklMastsensor -= 180.0;

                                        if (this.m_dWklMastsensor < 0.0)
                                        {
                                            this.m_dWklMastsensor += 360.0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Each excavator sensor is looked up by type in the configured
                                    // list. A missing sensor yields 0 for its angle.
                                    zendeNia.Sensor.CL_Sensor_Modbus locSensor;

                                    locSensor =
                                        this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                            zendeNia.Sensor.eSensor.Auslegersensor
                                        );

                                    this.m_dWklAuslegersensor =
                                        (locSensor == null) ? 0.0 : locSensor.Val;

                                    locSensor =
                                        this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                            zendeNia.Sensor.eSensor.Stielsensor
                                        );

                                    this.m_dWklStielsensor =
                                        (locSensor == null) ? 0.0 : locSensor.Val;

                                    locSensor =
                                        this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                            zendeNia.Sensor.eSensor.Loeffelsensor
                                        );

                                    this.m_dWklLoeffelsensor =
                                        (locSensor == null) ? 0.0 : locSensor.Val;

                                    locSensor =
                                        this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                            zendeNia.Sensor.eSensor.OberwagenLaengsNeigungssensor
                                        );

                                    // The longitudinal inclination is updated only when the sensor
                                    // exists and has a calibration container. A sensor without
                                    // calibration leaves the previous value in place instead of
                                    // zeroing it.
                                    if (locSensor != null)
                                    {
                                        if (locSensor.CalibrationContainer != null)
                                        {
                                            this.m_dWklOberwagenLgsensor =
                                                (
                                                    this.m_BaggerConfig.Sensors.Sensoren.
                                                        GetSensor(
                                                            zendeNia.Sensor.eSensor.
                                                                OberwagenLaengsNeigungssensor
                                                        ) == null
                                                )
                                                    ? 0.0
                                                    : this.m_BaggerConfig.Sensors.Sensoren.
                                                            GetSensor(
                                                                zendeNia.Sensor.eSensor.
                                                                    OberwagenLaengsNeigungssensor
                                                            ).Val;
                                        }
                                    }
                                    else
                                    {
                                        this.m_dWklOberwagenLgsensor = 0.0;
                                    }

                                    locSensor =
                                        this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                            zendeNia.Sensor.eSensor.OberwagenQuerNeigungssensor
                                        );

                                    // The cross inclination follows the same rule: the value is
                                    // read only with calibration, a missing sensor gives 0, and an
                                    // uncalibrated sensor keeps the old value.
                                    if (locSensor != null)
                                    {
                                        if (locSensor.CalibrationContainer != null)
                                        {
                                            this.m_dWklOberwagenQuersensor =
                                                (
                                                    this.m_BaggerConfig.Sensors.Sensoren.
                                                        GetSensor(
                                                            zendeNia.Sensor.eSensor.
                                                                OberwagenQuerNeigungssensor
                                                        ) == null
                                                )
                                                    ? 0.0
                                                    : this.m_BaggerConfig.Sensors.Sensoren.
                                                            GetSensor(
                                                                zendeNia.Sensor.eSensor.
                                                                    OberwagenQuerNeigungssensor
                                                            ).Val;
                                        }
                                    }
                                    else
                                    {
                                        this.m_dWklOberwagenQuersensor = 0.0;
                                    }

                                    // The adjustable-boom angle is read only when the
                                    // configuration has that boom. Otherwise it is forced to 0.
                                    if (this.m_BaggerConfig.Attributes.Verstellausleger == true)
                                    {
                                        this.m_dWklVerstellauslegersensor =
                                            (
                                                this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                                    zendeNia.Sensor.eSensor.
                                                        Verstellauslegersensor
                                                ) == null
                                            )
                                                ? 0.0
                                                : this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                                        zendeNia.Sensor.eSensor.
                                                            Verstellauslegersensor
                                                    ).Val;
                                    }
                                    else
                                    {
                                        this.m_dWklVerstellauslegersensor = 0.0;
                                    }

                                    // There is no else branch here: without the slewing-boom
                                    // attribute, m_dWklSchwenkauslegersensor keeps whatever value
                                    // it had.
                                    if (this.m_BaggerConfig.Attributes.Schwenkausleger == true)
                                    {
                                        locSensor =
                                            this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                                zendeNia.Sensor.eSensor.Schwenkauslegersensor
                                            );

                                        if (locSensor != null)
                                        {
                                            // A Vemcon sensor's value is used as delivered and
                                            // schwenkauslegerMitPolynom is cleared. Every other
                                            // brand is scaled by the factor below, with the raw
                                            // and scaled values kept in separate fields and the
                                            // flag set.
                                            if (locSensor.Brand == zendeNia.Sensor.eFabrikat.Vemcon)
                                            {
                                                this.m_dWklSchwenkauslegersensor =
                                                    (locSensor == null) ? 0.0 : locSensor.Val;
                                                schwenkauslegerMitPolynom = false;
                                            }
                                            else
                                            {
                                                double faktor = 1.0d;
                                                // Fewer than four calibration items leave the factor
                                                // at 1, as does missing calibration data.
                                                if (
                                                    locSensor.CalibrationContainer != null
                                                    && locSensor.CalibrationContainer.Items.Count
                                                    > 3
                                                )
                                                {
                                                    // The factor is the AngleDegree of the fourth
                                                    // calibration item. For example, Val 12 with a
                                                    // factor of 0.5 gives a raw value of 12 and a scaled
                                                    // value of 6.
                                                    faktor = locSensor.CalibrationContainer.Items[3]
                                                        .AngleDegree;
                                                }

                                                this.m_dWklSchwenkauslegersensor =
                                                    (locSensor == null) ? 0.0 : locSensor.Val;

                                                this.schwenkauslegerValRaw =
                                                    this.m_dWklSchwenkauslegersensor;

                                                if (zendeNia.Global.Cl_Global.LoggingEnabled)
                                                    Logger.writeToLogFile(
                                                        "Schwenkauslegersensor raw value: " + this.m_dWklSchwenkauslegersensor.ToString()
                                                    );

                                                this.m_dWklSchwenkauslegersensor *= faktor;

                                                this.schwenkauslegerValScaled =
                                                    this.m_dWklSchwenkauslegersensor;

                                                if (zendeNia.Global.Cl_Global.LoggingEnabled)
                                                    Logger.writeToLogFile(
                                                        "Schwenkauslegersensor scaled value: " + this.m_dWklSchwenkauslegersensor.ToString()
                                                    );

                                                schwenkauslegerMitPolynom = true;
                                            }
                                        }
                                        else
                                        {
                                            // A missing slewing-boom sensor gives 0.
                                            // schwenkauslegerMitPolynom keeps its previous state
                                            // in that case.
                                            this.m_dWklSchwenkauslegersensor = 0.0;
                                        }
                                    }

                                    // The stick-extension angle is read only when the
                                    // configuration has that extension. Otherwise it is forced to
                                    // 0.
                                    if (this.m_BaggerConfig.Attributes.Stielverlaengerung == true)
                                    {
                                        this.m_dWklStiel2sensor =
                                            (
                                                this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                                    zendeNia.Sensor.eSensor.Stiel2sensor
                                                ) == null
                                            )
                                                ? 0.0
                                                : this.m_BaggerConfig.Sensors.Sensoren.GetSensor(
                                                        zendeNia.Sensor.eSensor.Stiel2sensor
                                                    ).Val;
                                    }
                                    else
                                    {
                                        this.m_dWklStiel2sensor = 0.0;
                                    }

                                    // For excavators, a bucket that neither tilts nor rotates gets
                                    // a tilt of 0 unless the crossing medium is grass. With grass,
                                    // neither tilt nor rotator is touched here at all.
                                    if (this.IstBagger == true)
                                    {
                                        if (
                                            this.m_LöffelConfig.Attributes.Merkmal != GalvoNix.eLöffelMerkmal.schwenken
                                            && this.m_LöffelConfig.Attributes.Merkmal != GalvoNix.eLöffelMerkmal.rotieren
                                            && !(dgmCrossMedium == eDgmCrossMedium.grass)
                                        )
                                        {
                                            this.m_dWklSchwenkloeffelsensor = 0.0;
                                        }
                                        else
                                        {
                                            if (!(dgmCrossMedium == eDgmCrossMedium.grass))
                                            {
                                                switch (
                                                    this.m_LöffelConfig.Attributes.Merkmal
                                                )
                                                {
                                                    case GalvoNix.eLöffelMerkmal.schwenken:
                                                        // A schwenken bucket reads its tilt from the global
                                                        // Loeffelsensor. The 90..270 fold is written back
                                                        // into locSensor.Val, so the sensor object itself
                                                        // holds the folded value afterwards.
                                                        locSensor = zendeNia.Global.Cl_Global.m_clAllSensoren.GetSensor(zendeNia.Sensor.eSensor.Loeffelsensor);

                                                        if (locSensor != null && !double.IsNaN(locSensor.Val))
                                                        {
                                                            if (locSensor.Val > 90.0 && locSensor.Val < 270.0)
                                                            {
                                                                locSensor.Val -= 180.0;

                                                                if (locSensor.Val < 0.0)
                                                                {
                                                                    locSensor.Val += 360.0;
                                                                }
                                                            }

                                                            this.m_dWklSchwenkloeffelsensor =
                                                                locSensor.Val;
                                                        }
                                                        else
                                                        {
                                                            // A missing sensor or a NaN reading gives NaN, not
                                                            // 0.
                                                            this.m_dWklSchwenkloeffelsensor =
                                                                double.NaN;
                                                        }

                                                        // A tilt-only bucket has no rotator, so its rotator
                                                        // angle is set to NaN.
                                                        this.m_dWklRotatorsensor = double.NaN;
                                                        break;

                                                    case GalvoNix.eLöffelMerkmal.rotieren:
                                                        // A rotieren bucket reads both its rotator and its
                                                        // tilt sensor from the global sensor collection.
                                                        // Each is mirrored into 0..360 when its configured
                                                        // orientation is counter-clockwise, and otherwise
                                                        // reduced modulo 360.
                                                        locSensor = zendeNia.Global.Cl_Global.m_clAllSensoren.GetSensor(zendeNia.Sensor.eSensor.LoeffelRotatorsensor);

                                                        if (locSensor != null && !double.IsNaN(locSensor.Val))
                                                        {
                                                            if (!this.m_LöffelConfig.Sensors.RotatorSensor.OrientationClockwise)
                                                            {
                                                                this.m_dWklRotatorsensor =
                                                                    (-locSensor.Val + 360.0)
                                                                    % 360.0;
                                                            }
                                                            else
                                                            {
                                                                this.m_dWklRotatorsensor =
                                                                    locSensor.Val % 360.0;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A missing or NaN rotator reading gives NaN.
                                                            this.m_dWklRotatorsensor = double.NaN;
                                                        }

                                                        // The tilt sensor of a rotating bucket is handled
                                                        // like the rotator, with its own orientation
                                                        // setting.
                                                        locSensor = zendeNia.Global.Cl_Global.m_clAllSensoren.GetSensor(zendeNia.Sensor.eSensor.Schwenkloeffelsensor);

                                                        if (locSensor != null && !double.IsNaN(locSensor.Val))
                                                        {
                                                            if (!this.m_LöffelConfig.Sensors.SchwenkSensor.OrientationClockwise)
                                                            {
                                                                this.m_dWklSchwenkloeffelsensor =
                                                                    (-locSensor.Val + 360.0)
                                                                    % 360.0;
                                                            }
                                                            else
                                                            {
                                                                this.m_dWklSchwenkloeffelsensor =
                                                                    locSensor.Val % 360.0;
                                                            }

                                                            // Only with a valid tilt reading, the bucket angle
                                                            // read earlier this tick is shifted by
                                                            // m_tiltRotatorOffset. The direction of the shift
                                                            // follows the stick's second calibration: added when
                                                            // clockwise, subtracted otherwise.
                                                            if (
                                                                this.m_clBagger.Stiel.WinkelCalibration2.Clockwise
                                                            )
                                                                this.m_dWklLoeffelsensor +=
                                                                    this.m_tiltRotatorOffset;
                                                            else
                                                                this.m_dWklLoeffelsensor -=
                                                                    this.m_tiltRotatorOffset;
                                                        }
                                                        else
                                                        {
                                                            this.m_dWklSchwenkloeffelsensor =
                                                                double.NaN;
                                                        }

                                                        break;

                                                    case GalvoNix.eLöffelMerkmal.keins:
                                                        // Both tilt and rotator angles are NaN for a bucket
                                                        // with no such feature.
                                                        this.m_dWklRotatorsensor = double.NaN;
                                                        this.m_dWklSchwenkloeffelsensor =
                                                            double.NaN;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // While driving by joystick, the GPS point advances by one Vdirection(1.0)
                        // step per tick and its Z by DeltaZ. m_DriveDirection is only updated when
                        // new joystick values arrive, so a stored forward or backward state keeps
                        // moving the point on ticks without new values.
                        if (
                            this.IstBagger == true
                            && this.m_workingMode == eWorkingMode.joystick
                            && !(this.m_DriveDirection == FRM_Navi.e_DriveDirection.stop)
                        )
                        {
                            Point mDelta = this.Vdirection(1.0d);

                            m_clGpsPoint.Add(mDelta);

                            m_clGpsPoint.Z += zendeNia.Joystick.JS_Util.DeltaZ;
                        }

                        // UpdateValues and Document_Update each have their own try, so an
                        // exception in the model update does not prevent the display update.
                        if (this.IstRover == false)
                        {
                            try { this.UpdateValues(this.m_clBaseMaschine, this.m_eAktView, true); }
                            catch (Exception loc) { Logger.writeToLogFile("TMR_Zyklus_Tick: UpdateValues " + loc.Message); }
                            try { this.Document_Update(); }
                            catch (Exception loc) { Logger.writeToLogFile("TMR_Zyklus_Tick: Document_Update " + loc.Message); }
                        }
                    }
                }
                else
                {
                    // A tick that finds the lock set only writes this log line.
                    Logger.writeToLogFile("(TMR_Zyklus_Tick) Locked");
                }
            }
            catch (System.Exception ex)
            {
                Logger.writeToLogFile("TMR_Zyklus_Tick: " + ex.Message);
            }
            finally
            {
                // Clearing the lock in the finally ensures that an early return or an exception
                // does not leave later ticks permanently locked.
                this.m_bZyklusLock = false;
            }

            this.m_bZyklusLock = false;
        }
        // ------------------------------------------------------------


        // Simulation des Sensorwerte ueber ein flaches Raster
        // ------------------------------------------------------------
        private void DataSimulation_Timer_Tick(System.Object sender, EventArgs e)
        {
            // Outside debug mode the live GNSS position and heading still override the simulated
            // ones. In debug mode only the simulated values change.
            if (this.m_bDebug == false)
            {
                this.m_clGGAdata =
                    zendeNia.GNSS.Cl_GNSS_Com.LastGGA();

                if (
                    !(
                        this.m_clGGAdata.PositionType
                        == zendeNia.GNSS.Cl_GPPPM_Parser.nullGGA.PositionType
                    )
                )
                {
                    // The log joins altitude and geoidal separation as text with no separator
                    // between them.
                    if (zendeNia.Global.Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile(
                            "GPS-Data PosType: "
                            + this.m_clGGAdata.PositionType.ToString()
                            + "X: "
                            + this.m_clGGAdata.Latitude.ToString()
                            + "Y: "
                            + this.m_clGGAdata.Longitude.ToString()
                            + "Z: "
                            + this.m_clGGAdata.Altitude.ToString()
                            + this.m_clGGAdata.GeoidalSeparation.ToString()
                        );

                    // The height is altitude plus geoidal separation, the same rule as in the
                    // cycle tick.
                    this.GpsPointSet(
                        this.m_clGGAdata.Latitude,
                        this.m_clGGAdata.Longitude,
                        this.m_clGGAdata.Altitude + this.m_clGGAdata.GeoidalSeparation
                    );
                }

                zendeNia.GNSS.GPHDT_Data locHead =
                    zendeNia.GNSS.Cl_GNSS_Com.LastHeading();

                // Here the raw heading replaces the rotation, without the angle correction,
                // localisation rotation or meridian convergence that the cycle tick adds.
                if (
                    locHead.HeadingValue.Equals(
                        zendeNia.GNSS.Cl_GPPPM_Parser.nullHead.HeadingValue
                    ) == false
                )
                {
                    this.m_dRotation =
                        zendeNia.GNSS.Cl_GNSS_Com.LastHeading().HeadingValue;
                }
            }

            // A rover just refreshes its own model. No simulated angles are changed for it.
            if (this.IstRover == true)
            {
                this.UpdateValues(this.m_clRover, this.m_eAktView, true);
            }
            else
            {
                // With m_bStep_GpsPoint false the simulation steps angles and rotation. With it
                // true, only the GPS point moves.
                if (this.m_bStep_GpsPoint == false)
                {
                    // Schrittweise
                    // manipulation of the rotational move
                    if (this.m_SimulationRotationStop == false)
                    {
                        // The rotation grows by m_dStep8 while its flag is set. It is reset to 0,
                        // not wrapped, once it reaches plus or minus 360: 358 + 4 gives 0, not 2.
                        if (this.m_bStep8_Rotation == true)
                        {
                            this.m_dRotation += this.m_dStep8;
                        }

                        if (this.m_dRotation >= 360.0d)
                        {
                            this.m_dRotation = 0.0;
                        }

                        if (this.m_dRotation <= -360.0d)
                        {
                            this.m_dRotation = 0.0;
                        }
                    }

                    // manipulation of the moving trend
                    if (!this.m_SimulationUpDownStop)
                    {
                        // For each machine type, every simulated angle bounces between limits.
                        // Above the upper limit its step becomes -1, at or below the lower limit
                        // +1, and the value only advances when its m_bStep flag is set. For
                        // example, mast 41 sets a step of -1 and then counts down to -40 before
                        // turning.
                        switch (this.m_machineType)
                        {
                            // Caterpillar: the mast bounces between plus and minus 40 and the
                            // shield between plus and minus 15.
                            case FRM_Navi.eMachineType.Caterpillar:
                                if (this.m_dWklMastsensor > 40.0)
                                {
                                    this.m_dStep4 = -1.0d;
                                }

                                if (this.m_dWklMastsensor <= -40.0d)
                                {
                                    this.m_dStep4 = 1.0d;
                                }

                                if (this.m_dWklShieldsensor > 15.0)
                                {
                                    this.m_dStep5 = -1.0d;
                                }

                                if (this.m_dWklShieldsensor <= -15.0d)
                                {
                                    this.m_dStep5 = 1.0d;
                                }

                                if (this.m_bStep4_WklMastsensor)
                                {
                                    this.m_dWklMastsensor += this.m_dStep4;
                                }

                                if (this.m_bStep5_WklShieldsensor)
                                {
                                    this.m_dWklShieldsensor += this.m_dStep5;
                                }

                                // The tracked-machine model is redrawn with the stepped angles.
                                this.UpdateValues(this.m_clRaupe, this.m_eAktView, true);
                                break;

                            case FRM_Navi.eMachineType.Excavator:
                                // The cross inclination is checked against plus and minus 15 and
                                // later against plus and minus 30. The later checks set the same
                                // step values, so the turn happens at 15.
                                if (this.m_dWklOberwagenQuersensor > 15.0)
                                {
                                    this.m_dStep7 = -1.0d;
                                }

                                if (this.m_dWklOberwagenQuersensor <= -15.0d)
                                {
                                    this.m_dStep7 = 1.0d;
                                }

                                if (this.m_dWklSchwenkloeffelsensor > 30.0)
                                {
                                    this.m_dStep5 = -1.0d;
                                }

                                if (this.m_dWklSchwenkloeffelsensor <= -30.0d)
                                {
                                    this.m_dStep5 = 1.0d;
                                }

                                // The longitudinal inclination bounces between plus and minus 30.
                                if (this.m_dWklOberwagenLgsensor > 30.0)
                                {
                                    this.m_dStep6 = -1.0d;
                                }

                                if (this.m_dWklOberwagenLgsensor <= -30.0)
                                {
                                    this.m_dStep6 = 1.0d;
                                }

                                if (this.m_dWklOberwagenQuersensor > 30.0)
                                {
                                    this.m_dStep7 = -1.0d;
                                }

                                if (this.m_dWklOberwagenQuersensor <= -30.0)
                                {
                                    this.m_dStep7 = 1.0d;
                                }

                                if (this.m_dWklRotatorsensor > 180.0)
                                {
                                    this.m_dStep11 = -1.0d;
                                }

                                if (this.m_dWklRotatorsensor <= -180.0)
                                {
                                    this.m_dStep11 = 1.0d;
                                }

                                // A machine with a slewing boom loses 1 degree of that angle on
                                // every tick, in addition to m_dStep10 when its flag is set.
                                if (this.m_clBagger.MitSchwenkausleger == true)
                                {
                                    this.m_dWklSchwenkauslegersensor -= 1.0d;
                                }

                                // For a bucket, IsTilting is refreshed from the bucket
                                // configuration on each tick, true only for schwenken.
                                if (
                                    this.m_clBagger.EquipmentType
                                    == eEquipmentType.Bucket
                                )
                                {
                                    this.m_clBagger.Loeffel.Dimensions.IsTilting =
                                        (
                                            this.m_LöffelConfig.Attributes.Merkmal
                                            == GalvoNix.eLöffelMerkmal
                                                .schwenken
                                        )
                                            ? true
                                            : false;
                                }

                                // SimulationStepAngle receives the unit, the current angle, two
                                // bounds and the step by ref, so it can change the step between
                                // calls. The bounds used are 0 and 75 for the boom, 0 and 40 for
                                // the adjustable boom, and 230 and 80 for stick and bucket.
                                if ( this.m_bStep1_WklAuslegersensor == true )
                                    this.m_dWklAuslegersensor =
                                        this.m_clBagger.Ausleger1.
                                            WinkelCalibration.SimulationStepAngle(
                                                aldenor.GEO.eAldenorUnitAngle.Degree,
                                                this.m_dWklAuslegersensor,
                                                0.0,
                                                75.0,
                                                ref this.m_dStep1
                                            );

                                if ( this.m_bStep2_WklAuslegersensor2 == true )
                                    this.m_dWklVerstellauslegersensor =
                                        this.m_clBagger.Ausleger2.
                                            WinkelCalibration.SimulationStepAngle(
                                                aldenor.GEO.eAldenorUnitAngle.Degree,
                                                this.m_dWklVerstellauslegersensor,
                                                0.0,
                                                40.0,
                                                ref this.m_dStep2
                                            );

                                if ( this.m_bStep3_WklStielsensor == true )
                                    this.m_dWklStielsensor =
                                        this.m_clBagger.Stiel.WinkelCalibration.
                                            SimulationStepAngle(
                                                aldenor.GEO.eAldenorUnitAngle.Degree,
                                                this.m_dWklStielsensor,
                                                230.0,
                                                80.0,
                                                ref this.m_dStep3
                                            );

                                // The bucket angle is stepped through the stick's second
                                // calibration, the same one the cycle tick uses to decide the sign
                                // of the rotator offset.
                                if ( this.m_bStep4_WklLoeffelsensor == true )
                                    this.m_dWklLoeffelsensor =
                                        this.m_clBagger.Stiel.WinkelCalibration2.
                                            SimulationStepAngle(
                                                aldenor.GEO.eAldenorUnitAngle.Degree,
                                                this.m_dWklLoeffelsensor,
                                                230.0,
                                                80.0,
                                                ref this.m_dStep4
                                            );

                                // The upper-carriage inclinations move by their bounced steps only
                                // when their flags are set.
                                if ( this.m_bStep6_WklOberwagenLgsensor == true )
                                    this.m_dWklOberwagenLgsensor += this.m_dStep6;

                                if ( this.m_bStep7_WklOberwagenQuersensor == true )
                                    this.m_dWklOberwagenQuersensor += this.m_dStep7;

                                if (
                                    this.m_bStep10_WklSchwenkauslegersensor
                                    == true
                                )
                                    this.m_dWklSchwenkauslegersensor +=
                                        this.m_dStep10;

                                // The excavator model is redrawn with the stepped angles.
                                this.UpdateValues(this.m_clBagger, this.m_eAktView, true);
                                break;

                            case FRM_Navi.eMachineType.Loader:
                                // Loader: the longitudinal and cross inclinations bounce at plus
                                // and minus 30, and the bucket at plus and minus 60.
                                if (this.m_dWklOberwagenLgsensor > 30.0)
                                {
                                    this.m_dStep6 = -1.0d;
                                }

                                if (this.m_dWklOberwagenLgsensor <= -30.0)
                                {
                                    this.m_dStep6 = 1.0d;
                                }

                                if (this.m_dWklOberwagenQuersensor > 30.0)
                                {
                                    this.m_dStep7 = -1.0d;
                                }

                                if (this.m_dWklOberwagenQuersensor <= -30.0)
                                {
                                    this.m_dStep7 = 1.0d;
                                }

                                if (this.m_dWklLoeffelsensor > 60.0)
                                {
                                    this.m_dStep4 = -1.0d;
                                }

                                if (this.m_dWklLoeffelsensor <= -60.0)
                                {
                                    this.m_dStep4 = 1.0d;
                                }

                                // The loader boom uses its own calibration's stepping with the
                                // same 0 and 75 bounds as the excavator boom.
                                if ( this.m_bStep1_WklAuslegersensor == true )
                                    this.m_dWklAuslegersensor =
                                        this.m_clLader.Ausleger1.
                                            WinkelCalibration.SimulationStepAngle(
                                                aldenor.GEO.eAldenorUnitAngle.Degree,
                                                this.m_dWklAuslegersensor,
                                                0.0,
                                                75.0,
                                                ref this.m_dStep1
                                            );

                                // The loader bucket angle moves by plain addition of m_dStep4, not
                                // through a calibration.
                                if ( this.m_bStep4_WklLoeffelsensor == true )
                                    this.m_dWklLoeffelsensor += this.m_dStep4;

                                if ( this.m_bStep6_WklOberwagenLgsensor == true )
                                    this.m_dWklOberwagenLgsensor += this.m_dStep6;

                                if ( this.m_bStep7_WklOberwagenQuersensor == true )
                                    this.m_dWklOberwagenQuersensor += this.m_dStep7;

                                this.UpdateValues(this.m_clLader, this.m_eAktView, true);
                                break;
                        }
                    }
                    else
                    {
                        // With m_SimulationUpDownStop set, no angles change and the base machine
                        // model is refreshed with the current values.
                        this.UpdateValues(this.m_clBaseMaschine, this.m_eAktView, true);
                    }
                }
                else if (this.m_bStep_GpsPoint == true)
                {
                    // Schrittweise
                    if (this.m_machineType == eMachineType.Excavator)
                    {
                        // Only an excavator moves its GPS point, by one Vdirection(1.0) step per
                        // tick. Other machine types are just redrawn.
                        Point mDelta = this.Vdirection(1.0d);
                        m_clGpsPoint.Add(mDelta);
                    }

                    this.UpdateValues(this.m_clBaseMaschine, this.m_eAktView, true);
                }
                else this.UpdateValues(m_clBaseMaschine, m_eAktView, true);
            }

            // The display is updated at the end of every simulation tick, including for a rover.
            this.Document_Update();
        }
    }
}
