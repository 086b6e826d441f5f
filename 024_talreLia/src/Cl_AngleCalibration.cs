/*
 * Calibration data and maths for boom, upper-carriage and swing-boom sensors, kept as
 * XML-serializable classes. Cl_AngleCalibrationContainer collects readings, each a raw angle with
 * the measured height of the segment end. Its Calculate derives the reading at horizontal
 * (HorizontalDegree) and deviation statistics, after which NormalizedAngle turns raw readings into
 * segment angles, optionally corrected for cross slope. The Simulation methods run that mapping
 * backwards to produce readings of a swing between two segment angles. The upper-carriage and
 * swing-boom classes reduce their readings to one offset, which their own NormalizedAngle
 * subtracts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using aldenor.GEO;

namespace talreLia
{
    /// <summary>
    /// One calibration reading of an inclination sensor: measured angle and the height of the
    /// segment end above its pivot (for the tilt sensor only the angle counts).
    /// </summary>
    public class Cl_AngleCalibration
    {
        public double AngleRadian { get; set; }
        public double Height { get; set; }
        public bool TurnedIn { get; set; }
        public bool Use { get; set; } = true;
        [XmlIgnore] public double VerticalWinkel { get; set; } = 90;
        [XmlIgnore] public double HoeheKalibriert { get; set; }
        /// <summary>
        /// Positive when the measured height lies above the height the current calibration gives
        /// for this reading.
        /// </summary>
        [XmlIgnore] public double DeltaHeight { get { return Height - HoeheKalibriert; } }

        public Cl_AngleCalibration() { }
        public Cl_AngleCalibration(double dAngle, double dHeight, eAldenorUnitAngle eUnit) : this(dAngle, dHeight, false, eUnit) { }
        public Cl_AngleCalibration(double dAngle, double dHeight, bool bTurnedIn, eAldenorUnitAngle eUnit)
        {
            AngleRadian = aldenorGeo.Angle2Rad(dAngle, eUnit);
            Height = dHeight;
            TurnedIn = bTurnedIn;
        }
        [XmlIgnore] public double AngleDegree { get { return AngleRadian * 180.0 / Math.PI; } }
        public double Angle(eAldenorUnitAngle eUnit) { return aldenorGeo.Rad2Angle(AngleRadian, eUnit); }
        public Cl_AngleCalibration Clone() { return (Cl_AngleCalibration)MemberwiseClone(); }
    }

    /// <summary>
    /// Calibration of a boom/stick/bucket inclination sensor. From readings with known heights of
    /// the segment end (Length = segment length) it finds the reading at horizontal; a tilt-bucket
    /// sensor takes the mean reading as zero. NormalizedAngle turns a reading into the segment angle.
    /// </summary>
    public class Cl_AngleCalibrationContainer
    {
        public List<Cl_AngleCalibration> Items { get; set; } = new List<Cl_AngleCalibration>();
        public bool Clockwise { get; set; }
        public bool IsTiltBucketSensor { get; set; }
        public bool IsUpperCarriageSensor { get; set; }
        public double Length { get; set; }
        public Cl_AngleCalibrationUpperCarriage UpperCarriageCalibration { get; set; } = new Cl_AngleCalibrationUpperCarriage();
        /// <summary>Reading (degree) at horizontal, found by Calculate.</summary>
        public double HorizontalDegree { get; set; }
        [XmlIgnore] public bool Modified { get; set; }
        [XmlIgnore] public double AvrgAbweichungHoehe { get; private set; }
        [XmlIgnore] public double AverageDeltaHeight { get { return AvrgAbweichungHoehe; } }
        [XmlIgnore] public double StandardDeviationHeight { get; private set; }
        [XmlIgnore] public double StandardDeviationHeightVertical { get; private set; }

        public void Add(Cl_AngleCalibration clItem) { Items.Add(clItem); Modified = true; }
        /// <summary>
        /// With HorizontalDegree reset to 0, NormalizedAngle returns the raw reading (negated when
        /// Clockwise) until Calculate runs again.
        /// </summary>
        public void Clear() { Items.Clear(); HorizontalDegree = 0; Modified = true; }
        public void RemoveAt(int nIndex) { Items.RemoveAt(nIndex); Modified = true; }
        public bool Remove(Cl_AngleCalibration clItem) { Modified = true; return Items.Remove(clItem); }
        public void Set(int nIndex, bool bUse) { Items[nIndex].Use = bUse; Modified = true; }
        public void SortAngle() { Items = Items.OrderBy(i => i.AngleRadian).ToList(); }

        /// <summary>
        /// The reading at vertical is 90° past horizontal against the sensor's direction, e.g.
        /// HorizontalDegree 10° gives 100° counter-clockwise or -80° clockwise.
        /// </summary>
        public double VerticalCalibrationAngle(eAldenorUnitAngle eUnit) { return aldenorGeo.Rad2Angle((HorizontalDegree + (Clockwise ? -90 : 90)) * Math.PI / 180.0, eUnit); }
        public double HorizontalCalibrationAngle(eAldenorUnitAngle eUnit) { return aldenorGeo.Rad2Angle(HorizontalDegree * Math.PI / 180.0, eUnit); }

        public void Calculate(double dLength) { Length = dLength; Calculate(); }
        public void Calculate_TiltBucketSensor() { IsTiltBucketSensor = true; Calculate(); }
        public void Calculate()
        {
            List<Cl_AngleCalibration> liUse = Items.Where(i => i.Use).ToList();
            Modified = false;
            // With no used reading, HorizontalDegree and the statistics keep their earlier values,
            // but Modified is already false.
            if (liUse.Count == 0) return;
            // For a tilt bucket or without a segment length, zero is simply the mean reading, e.g.
            // 2° and 4° give 3°. Heights and statistics are not computed in this case.
            if (IsTiltBucketSensor || Length <= 0)
            {
                HorizontalDegree = liUse.Average(i => i.AngleDegree);
                return;
            }
            // true segment angle from the height; turned-in readings and those beyond the vertical
            // (seen from the last result) take the folded arcsin
            Func<Cl_AngleCalibration, double> trueDegree = clItem =>
            {
                // Height over length is clamped to ±1, so a height beyond the length gives ±90°
                // instead of NaN; e.g. 2.5 m at length 5 m gives 30°.
                double dTrue = Math.Asin(Math.Max(-1, Math.Min(1, clItem.Height / Length))) * 180.0 / Math.PI;
                double dSigned = Clockwise ? -clItem.AngleDegree : clItem.AngleDegree;
                // The fold test uses HorizontalDegree before this run inside the average on the
                // next line, because the property is assigned only after that average completes.
                // In the statistics loop the same lambda sees the new value.
                return clItem.TurnedIn || dSigned - (Clockwise ? -HorizontalDegree : HorizontalDegree) > 90 ? 180 - dTrue : dTrue;
            };
            // Worked example, counter-clockwise at length 5: readings 40° at 2.5 m and 70° at 4.33
            // m have true angles 30° and 60°. Both differences are 10°, so HorizontalDegree is
            // 10°.
            HorizontalDegree = (Clockwise ? -1 : 1) * liUse.Average(i => (Clockwise ? -i.AngleDegree : i.AngleDegree) - trueDegree(i));
            double dSq = 0, dSqV = 0, dAbw = 0;
            // Every reading, used or not, gets its computed height and vertical angle, but only
            // used readings enter the statistics.
            foreach (Cl_AngleCalibration clItem in Items)
            {
                clItem.VerticalWinkel = VerticalCalibrationAngle(eAldenorUnitAngle.Degree);
                // With HorizontalDegree 10°, a reading of 40° normalizes to 30°. At length 5 that
                // gives 2.5 m, so a reading measured at 2.5 m has DeltaHeight 0.
                clItem.HoeheKalibriert = Length * Math.Sin(NormalizedAngleRad(clItem.AngleRadian, eAldenorUnitAngle.Rad));
                if (!clItem.Use) continue;
                dAbw += clItem.DeltaHeight;
                dSq += clItem.DeltaHeight * clItem.DeltaHeight;
                double dV = NormalizedAngle(clItem.AngleDegree, eAldenorUnitAngle.Degree) - trueDegree(clItem);
                dSqV += dV * dV;
            }
            // Each value is divided by the number of used readings; the two deviations are square
            // roots of mean squares.
            AvrgAbweichungHoehe = dAbw / liUse.Count;
            StandardDeviationHeight = Math.Sqrt(dSq / liUse.Count);
            StandardDeviationHeightVertical = Math.Sqrt(dSqV / liUse.Count);
        }

        /// <summary>Segment angle in the unit of the reading.</summary>
        public double NormalizedAngle(double dMeasured, eAldenorUnitAngle eUnit)
        {
            return aldenorGeo.Rad2Angle(NormalizedAngleRad(dMeasured, eUnit), eUnit);
        }
        public double NormalizedAngleRad(double dMeasured, eAldenorUnitAngle eUnit)
        {
            // Subtracts the zero offset in degrees and flips the sign for clockwise sensors; e.g.
            // clockwise with HorizontalDegree 10°, a reading of 40° gives -30°.
            double dDeg = aldenorGeo.Angle2Rad(dMeasured, eUnit) * 180.0 / Math.PI - HorizontalDegree;
            return (Clockwise ? -dDeg : dDeg) * Math.PI / 180.0;
        }
        /// <summary>
        /// Angle of the segment in its own (sideways tilted) plane: the sensor reads the slope
        /// against the horizon, which the cross slope dNeigungY (same unit) reduces.
        /// </summary>
        public double NormalizedAngle(double dMeasured, double dNeigungY, eAldenorUnitAngle eUnit)
        {
            double dRad = NormalizedAngleRad(dMeasured, eUnit);
            double dCos = Math.Cos(aldenorGeo.Angle2Rad(dNeigungY, eUnit));
            // Skipped when there is no cross slope (cosine 1) or the cross slope reaches 90° or
            // more; then the slope angle is returned unchanged.
            if (dCos != 1.0 && dCos > 0)
            {
                // The in-plane angle satisfies sin(in-plane) = sin(slope) / cos(cross). For
                // example, slope 30° at cross slope 30° gives asin(0.5 / 0.866) ≈ 35.3°; clamping
                // keeps asin defined.
                double dInPlane = Math.Asin(Math.Max(-1, Math.Min(1, Math.Sin(dRad) / dCos)));
                // Past the vertical (negative cosine), asin alone would fold the result back, so
                // it is mirrored to ±180° minus the in-plane value.
                dRad = Math.Cos(dRad) < 0 ? Math.Sign(dRad) * Math.PI - dInPlane : dInPlane;
            }
            return aldenorGeo.Rad2Angle(dRad, eUnit);
        }
        public double NormalizedAngleDegree(double dMeasured, double dNeigungY, eAldenorUnitAngle eUnit)
        {
            return aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(NormalizedAngle(dMeasured, dNeigungY, eUnit), eUnit), eAldenorUnitAngle.Degree);
        }

        /// <summary>Reading that gives the normalized angle dStart; dStep becomes dStepSize.</summary>
        public double SimulationStartAngle(eAldenorUnitAngle eUnit, double dStepSize, double dStart, double dEnd, out double dStep)
        {
            dStep = dEnd >= dStart ? dStepSize : -dStepSize;
            double dDeg = aldenorGeo.Angle2Rad(dStart, eUnit) * 180.0 / Math.PI;
            // Inverse of NormalizedAngleRad: the reading is (±dStart) + HorizontalDegree. For
            // example, clockwise with HorizontalDegree 10° and dStart 30° gives -20°, which
            // normalizes back to 30°.
            return aldenorGeo.Rad2Angle(((Clockwise ? -dDeg : dDeg) + HorizontalDegree) * Math.PI / 180.0, eUnit);
        }
        /// <summary>Next reading of a simulated swing between dStart and dEnd (normalized); turns at the ends.</summary>
        public double SimulationStepAngle(eAldenorUnitAngle eUnit, double dMeasured, double dStart, double dEnd, ref double dStep)
        {
            double dNorm = NormalizedAngle(dMeasured, eUnit) + dStep;
            // Overshooting either end reverses the step and moves twice the new step, a bounce: in
            // range 0°..45°, 44° with step 2 gives 46°, so step becomes -2 and the angle 42°.
            if (dNorm > Math.Max(dStart, dEnd) || dNorm < Math.Min(dStart, dEnd)) { dStep = -dStep; dNorm += 2 * dStep; }
            double dDummy;
            return SimulationStartAngle(eUnit, 0, dNorm, dNorm, out dDummy);
        }

        public Cl_AngleCalibrationContainer Clone()
        {
            Cl_AngleCalibrationContainer clNew = (Cl_AngleCalibrationContainer)MemberwiseClone();
            // MemberwiseClone would share the list and the upper-carriage object, so both are
            // copied to give an independent container.
            clNew.Items = Items.Select(i => i.Clone()).ToList();
            clNew.UpperCarriageCalibration = UpperCarriageCalibration?.Clone();
            return clNew;
        }
        public void SerializeXML(string csFile)
        {
            using (StreamWriter sw = new StreamWriter(csFile))
                new XmlSerializer(typeof(Cl_AngleCalibrationContainer)).Serialize(sw, this);
        }
        public static Cl_AngleCalibrationContainer DeserializeXML(string csFile)
        {
            // A DTD in the file is rejected and no external resource is resolved. HorizontalDegree
            // is read back, so a loaded container normalizes without calling Calculate.
            using (XmlReader xr = XmlReader.Create(csFile, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                return (Cl_AngleCalibrationContainer)new XmlSerializer(typeof(Cl_AngleCalibrationContainer)).Deserialize(xr);
        }
    }

    /// <summary>One upper-carriage tilt reading.</summary>
    public class Cl_AngleUpperCarriage
    {
        public double AngleDegree { get; set; }
        public Cl_AngleUpperCarriage() { }
        public Cl_AngleUpperCarriage(double dAngle, eAldenorUnitAngle eUnit) { AngleDegree = aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(dAngle, eUnit), eAldenorUnitAngle.Degree); }
    }

    /// <summary>
    /// Upper-carriage tilt sensor: readings at one heading (0) and turned by 180; the sensor error
    /// is the mean of both means, the normalized tilt the reading minus it (sign turned on demand).
    /// </summary>
    public class Cl_AngleCalibrationUpperCarriage
    {
        public List<Cl_AngleUpperCarriage> AnglesPosition0 { get; set; } = new List<Cl_AngleUpperCarriage>();
        public List<Cl_AngleUpperCarriage> AnglesPosition180 { get; set; } = new List<Cl_AngleUpperCarriage>();
        public bool ChangeSign { get; set; }
        public double CorrectionDegree { get; set; }

        public void Add_Position0(double dAngle, eAldenorUnitAngle eUnit) { AnglesPosition0.Add(new Cl_AngleUpperCarriage(dAngle, eUnit)); }
        public void Add_Position180(double dAngle, eAldenorUnitAngle eUnit) { AnglesPosition180.Add(new Cl_AngleUpperCarriage(dAngle, eUnit)); }
        public void Clear() { AnglesPosition0.Clear(); AnglesPosition180.Clear(); CorrectionDegree = 0; }
        public void Calculate()
        {
            // No reading gives zero, and readings at only one heading are averaged together. With
            // both headings the two means are averaged, so each heading weighs the same; e.g. 1.0°
            // and 1.2° at 0 and 0.5° at 180 give (1.1 + 0.5) / 2 = 0.8°.
            if (AnglesPosition0.Count == 0 && AnglesPosition180.Count == 0) { CorrectionDegree = 0; return; }
            if (AnglesPosition0.Count == 0 || AnglesPosition180.Count == 0)
                CorrectionDegree = AnglesPosition0.Concat(AnglesPosition180).Average(a => a.AngleDegree);
            else
                CorrectionDegree = (AnglesPosition0.Average(a => a.AngleDegree) + AnglesPosition180.Average(a => a.AngleDegree)) * 0.5;
        }
        public double NormalizedAngle(double dMeasured, eAldenorUnitAngle eUnit)
        {
            // Converts the reading to degrees, subtracts the sensor error, turns the sign when
            // ChangeSign is set, and converts back to the caller's unit.
            double dDeg = aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(dMeasured, eUnit), eAldenorUnitAngle.Degree) - CorrectionDegree;
            return aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(ChangeSign ? -dDeg : dDeg, eAldenorUnitAngle.Degree), eUnit);
        }
        public Cl_AngleCalibrationUpperCarriage Clone()
        {
            Cl_AngleCalibrationUpperCarriage clNew = (Cl_AngleCalibrationUpperCarriage)MemberwiseClone();
            clNew.AnglesPosition0 = AnglesPosition0.Select(a => new Cl_AngleUpperCarriage { AngleDegree = a.AngleDegree }).ToList();
            clNew.AnglesPosition180 = AnglesPosition180.Select(a => new Cl_AngleUpperCarriage { AngleDegree = a.AngleDegree }).ToList();
            return clNew;
        }
    }

    /// <summary>One swing-boom sensor reading (degree).</summary>
    public class Cl_MeasuredAngle
    {
        public double AngleDegree { get; set; }
        public Cl_MeasuredAngle() { }
        public Cl_MeasuredAngle(double dAngleDegree) { AngleDegree = dAngleDegree; }
    }

    /// <summary>
    /// Swing-boom rotation sensor: MeasuredAngles holds the readings at the left stop, the right
    /// stop and straight ahead (index 2); the normalized swing is the reading minus the straight one.
    /// </summary>
    public class Cl_AngleCalibration_Schwenkausleger
    {
        public List<Cl_MeasuredAngle> MeasuredAngles { get; set; } = new List<Cl_MeasuredAngle>();
        public double ZeroDegree { get; set; }
        /// <summary>
        /// Zero is the third reading, the straight-ahead one. With fewer than three readings it
        /// falls back to 0, so NormalizedAngle returns the raw reading.
        /// </summary>
        public void Calculate() { ZeroDegree = MeasuredAngles.Count > 2 ? MeasuredAngles[2].AngleDegree : 0; }
        public double NormalizedAngle(double dMeasured, eAldenorUnitAngle eUnit)
        {
            return aldenorGeo.Rad2Angle(aldenorGeo.Angle2Rad(dMeasured, eUnit) - ZeroDegree * Math.PI / 180.0, eUnit);
        }
        public Cl_AngleCalibration_Schwenkausleger Clone()
        {
            return new Cl_AngleCalibration_Schwenkausleger { ZeroDegree = ZeroDegree, MeasuredAngles = MeasuredAngles.Select(a => new Cl_MeasuredAngle(a.AngleDegree)).ToList() };
        }
    }
}
