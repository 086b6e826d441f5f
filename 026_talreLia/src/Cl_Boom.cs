using System;
using System.Drawing;
using aldenor.GEO;

namespace talreLia
{
    /// <summary>
    /// Holds one joint segment (boom or stick) of the excavator. It turns a measured inclination
    /// into the start and end points of the segment and owns two debug spheres in the drawing.
    /// </summary>
    public class Cl_Boom
    {
        internal bool m_bIsStick;
        internal bool m_bBucketSensorRight;             // Bucket oder Rakel Montage Sensorseite rechts (bit7=0)/links(bit7=1)
        
        /// <summary>
        /// This boom's own lengths. BucketCalibration reads them together with the bucket's
        /// dimensions.
        /// </summary>
        internal Cl_BoomDimensions m_clDimensions;

        internal double m_dMeasuredAngleRad;            // Gemessener Winkel im Bogenmaß
        internal double m_dNormalizedAngleRad;          // Normalisierte Winkel im Bogenmaß nach Wikalibrierung
        internal double m_dNeigungLastRad;              // Neigung Bogenmass (von ECU gemessen)
        internal double m_dRotationLast;                // Bogenmass (von ECU gemessen). Im Schreitbagger liegt der Drehwinkel im Oberwagen
                                                        // Im Stickbagger liegt der gemessene Winkel im Stick 
        internal aldenor.GEO.Point3D m_clPosition1;         // Der 1. Messpunkt in den Koordinaten des Baggerrotationszentrums
        internal aldenor.GEO.Point3D m_clPosition2;         // Der 2. Messpunkt in den Koordinaten des Baggerrotationszentrums

        internal Cl_AngleCalibrationContainer m_clWklCalibration = new Cl_AngleCalibrationContainer();
        internal Cl_AngleCalibrationContainer m_clWklCalibration2 = new Cl_AngleCalibrationContainer();

        // Punktposition in den Zeichnung
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_PointPosition1 = null;
        /// <summary>
        /// The position the sphere was last drawn at. DrawPoint1Position moves the sphere by the
        /// difference to this point, so it must always match the sphere's real location.
        /// </summary>
        internal Point3D m_clLastPointPosition1 = null;
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_PointPosition2 = null;
        /// <summary>
        /// Plays the same role for the second sphere as m_clLastPointPosition1 does for the first.
        /// </summary>
        internal Point3D m_clLastPointPosition2 = null;
        //  Konstruktor
        //==============

        // Konstruktor
        //------------
        public Cl_Boom()
        {
            m_bIsStick = false;
            m_bBucketSensorRight = true;
            m_clDimensions = new Cl_BoomDimensions();
            m_dMeasuredAngleRad = 0.0;
            m_dNormalizedAngleRad = 0.0;
            m_dNeigungLastRad = 0.0;
            m_dRotationLast=0.0;
            m_clPosition1 = new Point3D();
            m_clPosition2 = new Point3D();
        }

        //  Properties
        //==============

        public bool IsStick
        {
            get { return m_bIsStick; }
            set { m_bIsStick = value; }
        }
        public bool BucketSensorRight
        {
            get { return m_bBucketSensorRight; }
            set { m_bBucketSensorRight = value; }
        }

        public Cl_BoomDimensions Dimensions
        {
            get { return m_clDimensions; }
            set { m_clDimensions = value; }
        }
        public Cl_AngleCalibrationContainer WinkelCalibration
        {
            get { return m_clWklCalibration; }
            set { m_clWklCalibration = value; }
        }
        public Cl_AngleCalibrationContainer WinkelCalibration2
        {
            get { return m_clWklCalibration2; }
            set { m_clWklCalibration2 = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Point3D Position1
        {
            get { return m_clPosition1; }
            set { m_clPosition1 = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Point3D Position2
        {
            get { return m_clPosition2; }
            set { m_clPosition2 = value; }
        }
        // Gemessener Winkel
        [System.Xml.Serialization.XmlIgnore]
        public double MeasuredAngleRad { get { return m_dMeasuredAngleRad; } set { m_dMeasuredAngleRad = value; } }

        // Normalisierter Winkel in der angegebenen Einheit
        public double NormalizedAngle(eAldenorUnitAngle eUnitAngle)
        {
            return aldenor.GEO.aldenorGeo.Rad2Angle(m_dNormalizedAngleRad, eUnitAngle);
        }

        // Normalisierter Winkel aus dem gemessenen Winkel und abhängig von der Kalibrierung
        public double NormalizedAngle(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            return m_clWklCalibration.NormalizedAngle(dMeasuredAngle, eUnitAngle);
        }
        // Normalisierter Winkel aus dem gemessenen Winkel und abhängig von der Kalibrierung in Bogenmaß
        public double NormalizedAngleRad(double dMeasuredAngle, eAldenorUnitAngle eUnitAngle)
        {
            return m_clWklCalibration.NormalizedAngleRad(dMeasuredAngle, eUnitAngle);
        }

        // Gemessener Winkel in der angegebenen Einheit
        public double MeasuredAngle(eAldenorUnitAngle eUnitAngle)
        {
            return aldenor.GEO.aldenorGeo.Rad2Angle(m_dMeasuredAngleRad, eUnitAngle);
        }

        // Neigung in der angegebenen Einheit
        public double NeigungLast(eAldenorUnitAngle eUnitAngle)
        {
            return aldenor.GEO.aldenorGeo.Rad2Angle(m_dNeigungLastRad, eUnitAngle);
        }

        // Setzen der Punkte Position1 und Position2
        internal void SetPosition(aldenor.GEO.Point3D clStartPosition, double dNeigungX, double dNeigungY, eAldenorUnitAngle eUnitAngle)
        {
            // Position2 starts as a copy of Position1, and the segment vector is added to it
            // below. Set copies the values, so the caller's clStartPosition is never changed.
            m_clPosition1.Set(clStartPosition);
            m_clPosition2.Set(m_clPosition1);

            m_dMeasuredAngleRad = aldenorGeo.Angle2Rad(dNeigungX, eUnitAngle);
            double dNeigungBogenmaß = aldenorGeo.Angle2Rad(dNeigungY, eUnitAngle);

            // The calibration turns both tilt readings into the segment angle. Only dNeigungX is
            // kept as the raw measured angle.
            m_dNormalizedAngleRad = aldenorGeo.Angle2Rad(WinkelCalibration.NormalizedAngle(dNeigungX, dNeigungY, eUnitAngle), eUnitAngle);

            // Horizontal reach along X. For example, length 5 at a normalized angle of 30° gives X
            // += 4.33 and dh = 2.5.
            m_clPosition2.X += m_clDimensions.m_dLength * Math.Cos(m_dNormalizedAngleRad);

            double dh = m_clDimensions.m_dLength * Math.Sin(m_dNormalizedAngleRad);
            // Arm neigt sich seitlich -> nicht nur nach oben sondern auch nach vorne
            m_clPosition2.Z += dh;
            // 2·cos(a/2)·sin(a/2) equals sin(a), and 2·sin²(a/2) equals 1 − cos(a). Together the
            // two steps rotate the height dh about the X axis by the side tilt. Z ends as
            // dh·cos(a), and Y is shifted by −dh·sin(a). With zero side tilt both corrections are
            // 0.
            double dv = dh * 2 * Math.Cos(dNeigungBogenmaß * 0.5) * Math.Sin(dNeigungBogenmaß * 0.5);
            dh = dh * 2 * Math.Sin(dNeigungBogenmaß * 0.5) * Math.Sin(dNeigungBogenmaß * 0.5);
            m_clPosition2.Y -= dv;
            m_clPosition2.Z -= dh;
        }
        //  Behandeln der Winkelkalibrierung
        //====================================

        // Hinzufügen des 1. Kalibrierungswertes
        public void AddItem_AngleCalibration(double dWinkel, double dHoehe, eAldenorUnitAngle eUnitAngle)
        {
            m_clWklCalibration.Add(new Cl_AngleCalibration(dWinkel, dHoehe, eUnitAngle));
        }

        // Hinzufügen des 2. Kalibrierungswertes
        internal void AddItem_AngleCalibration2(double dWinkel, double dHoehe, eAldenorUnitAngle eUnitAngle)
        {
            m_clWklCalibration2.Add(new Cl_AngleCalibration(dWinkel, dHoehe, eUnitAngle));
        }

        // Löschen der 1. Kalibrierung
        public void Clear_AngleCalibration()
        {
            m_clWklCalibration.Clear();
        }

        // Löschen der 2. Kalibrierung
        public void Clear_AngleCalibration2()
        {
            m_clWklCalibration2.Clear();
        }

        //  Berechnung nach Kosinus Satz
//==============================
public static double CosinusSatz1(double dA, double dB, double dC)
{
    double dA2 = dA * dA;
    double dB2 = dB * dB;
    double dC2 = dC * dC;
    double cosAlpha = (dA2 + dB2 - dC2) / (2 * dA * dB);
    // BucketCalibration catches the exception thrown here and reports it with its step number.
    if (cosAlpha > 1) if (cosAlpha < 1.01) cosAlpha = 1; else throw (new Exception("Undefinied CosinusSatz"));
    if (cosAlpha < -1) if (cosAlpha > -1.01) cosAlpha = -1; else throw (new Exception("Undefinied CosinusSatz"));

    double dAlphaRad = Math.Acos(cosAlpha);
    return (dAlphaRad);
}
        //  CosinusSatz
        //=============
        // In einem Dreieck sind 2 Seiten und der Winkel zwischen diesen 2 Seiten gegeben. Gesucht ist die dritte Seite
        public static double CosinusSatz2(double dA, double dB, double dAlphaRad)
        // dA, dB Seiten, dAlphaRad der von den Seiten dA,dB gebildete Winkel, dC ist die gesuchte seite
        {
            double dC = Math.Sqrt(dA * dA + dB * dB - 2 * dA * dB * Math.Cos(dAlphaRad));
            return (dC);
        }

        //  SinusSatz
        //===========
        // Alle Koordinaten auf die x-z Ebene transformieren
        // Vom Punkt A12 (oberhalb von A1) zum Punkt Position1 gehen
        // Im Dreieck, das von Position1,A12,Position2 gebildet wird sind die Seiten A1 -> Position1 (dC) und
        // A12 -> Position2 (dB) sowie die Strecke Position1 -> Position2 (dA) bekannt. Gesucht ist der Winkel
        // a12-a1' (Winkel zwischen der Strecke von A12 zu Position2 und der Horizontalen durch A12
        // Es müssen aber nur die Winkel gM1', a12 und a12 ein gültiges Dreieck bilden

        public static double SinusSatz(double dGammaRad, double dA, double dC, double dB)
        {
            double dsinGamma = Math.Sin(dGammaRad);
            double dsinAlpha = dsinGamma * dA / dC;
            double dAlpha = Math.Asin(dsinAlpha);           // (Alpha + Beta + Gamma = 180°) 
            double dBeta = Math.PI - dGammaRad - dAlpha;    // Alpha = 180 -Beta -Gamma
            double dsinBeta = Math.Sin(dBeta);
            double dSeite_B1 = dB / dsinBeta;
            double dSeite_C1 = dC / dsinGamma;
            double dDelta = Math.Abs(dSeite_B1 - dSeite_C1);
            
            // um wieviel Stellen unterscheiden sich B1 und C1 in max 8-stelligen 10ner Zahlen?
            double dExpo = Math.Log10(dSeite_C1);
            int nExpo = (int)dExpo;
            double dPotenz = Math.Pow(10, nExpo - 5);
            
            // Wenn sich dA stark verändert, dann einen laut sinussatz nicht eindeutigen Winkel ausrechnen. 
            // Bei kleinen Änderung kann es zu numerischen Problemen kommen
            if (dDelta > dPotenz) dAlpha = Math.PI - dAlpha;

            return (dAlpha);
        }
        // Bucket-Winkel in der Position1 der 2 Schräge Winkelmessung
        public void BucketCalibration(Cl_Bucket clBucket)
        {
            // Records which law-of-cosines step failed, so the error message can name it.
            int nStep = 0;
            try
            {
                clBucket.m_clDimensions.m_nVersion = 1;
                // Berechnung des Winkels zwischen der Schaufelunterseite und der Verbindungslinie zwischen Drehpunkt des oberen Stick-Schäkels und dem Drehpunkt des Sticks
                double dBeta = aldenorGeo.Rad2Angle(Math.Acos(clBucket.m_clDimensions.Length_GI / clBucket.m_clDimensions.Length_GJ), eAldenorUnitAngle.Degree);

                // Das Dreieck GIJ muss eigentlich nicht nochmals gerechnet werden, die Laengen sind ja gegeben. Aber der Winkel BetaRad ist immer gegeben
                double dGJ = clBucket.m_clDimensions.Length_GJ;
                double dGI = clBucket.m_clDimensions.Length_GI;
                // Pythagoras on the same triangle. With the example numbers, IJ = 4.
                clBucket.m_clDimensions.Length_IJ = Math.Sqrt(dGJ * dGJ - dGI * dGI);

                // Rechnung beim anderen Stick-Schaekel
                clBucket.m_clDimensions.Distance_GG2 = clBucket.m_clDimensions.Length_IJ - clBucket.m_clDimensions.Length_KJ;

                dGJ = clBucket.m_clDimensions.Length_KJ;
                // The right triangle at the second shackle: sqrt(1² + 3²) ≈ 3.16.
                clBucket.m_clDimensions.Length_G2J = Math.Sqrt(dGJ * dGJ + dGI * dGI);

                // Winkel Delta zwischen G-J und der Verbindungslinie Stickdrehpunkt-Bucketdrehpunkt ergeben sich aus der Summe der Winkel Beta und Gamma in dem 
                // gerechnet wurde. Weil das beim zweiten Stickschaekel keinen Sinn hat, wird das Delta beim ersten Schaekel berechnet
                // Die Berechnung ist insgesamt notwendig, weil der Winkel zwischen vertikal und G-D gebraucht wird. Nötig wird Winkel im Bogenmaß

                double dDelta = 180 - dBeta;
                clBucket.m_clDimensions.m_dWinkel_HGJ_Delta_Degree = dDelta;
                clBucket.m_clDimensions.m_dWinkel_GvertJ_Degree = 90 - dBeta;
                clBucket.m_clDimensions.m_dWinkel_GvertJ_Rad = aldenorGeo.Angle2Rad(clBucket.m_clDimensions.m_dWinkel_GvertJ_Degree, eAldenorUnitAngle.Degree);
                
                // Breite der Tilt-Zange momentan bekannt. Es müssen noch die Winkel Bet2 und Bet3 und gamma gefunden werden

                if (!clBucket.m_clDimensions.m_bDistinctSensorX)
                {
                    // Der Sensor X misst an gleicher Position. Es gibt keine Sensor X Aenderung bei der Tilt-Zange
                    // Allerdings muss mit der Tilt-Zange gerechnet werden
                    double dlengthGF = clBucket.m_clDimensions.m_dLength_GF;    // die unveraenderten Bucketwerte wegkopieren
                    // von GF nach BD und zur Tilt-Zange gehen
                    nStep = 1;
                    double dBetaF = CosinusSatz1(clBucket.m_clDimensions.m_dLength_GH, m_clDimensions.m_dLength_FH, dlengthGF);
                    nStep = 2;
                    double dGammaD = CosinusSatz1(m_clDimensions.m_dLength_DF, m_clDimensions.m_dLength_DG, dlengthGF);
                    nStep = 3;
                    double dgamma = aldenorGeo.Rad2Angle(CosinusSatz1(m_clDimensions.Length_DG, dlengthGF, m_clDimensions.Length_DF), eAldenorUnitAngle.Degree);
                    nStep = 4;
                    double dBeta2 = aldenorGeo.Rad2Angle(CosinusSatz1(clBucket.m_clDimensions.m_dLength_GH, dlengthGF, m_clDimensions.Length_FH), eAldenorUnitAngle.Degree);
                    double dlambda = dgamma + dBeta2;
                    nStep = 5;
                    double dalpha = aldenorGeo.Rad2Angle(CosinusSatz1(m_clDimensions.m_dLength, clBucket.m_clDimensions.m_dLength_GJ, clBucket.m_clDimensions.m_dLength_BJ), eAldenorUnitAngle.Degree);
                    double dBetaGF = aldenorGeo.Rad2Angle(dBetaF, eAldenorUnitAngle.Degree);
                    double dGammaDr = aldenorGeo.Rad2Angle(dGammaD, eAldenorUnitAngle.Degree);
                    // The angles around point G add up to 360°, so Beta3 is the part left over.
                    m_clDimensions.m_dWinkel_BGD_Beta3_Degree = 360 - (dalpha + dDelta + dlambda);
                    double dGammaBD = Math.Asin(m_clDimensions.m_dLength_DG / m_clDimensions.m_dLength * Math.Sin(aldenorGeo.Angle2Rad(m_clDimensions.m_dWinkel_BGD_Beta3_Degree, eAldenorUnitAngle.Degree)));
                    double dGammaBD_Degree = aldenorGeo.Rad2Angle(dGammaBD, eAldenorUnitAngle.Degree);
                    double dgamma1 = 180 - (m_clDimensions.m_dWinkel_BGD_Beta3_Degree + dGammaBD_Degree);
                } // !clBucket.m_clDimensions.m_bDistinctSensorX
            }
            catch
            {
                // Every failure, including an invalid triangle, ends here with a message box and
                // not an exception. Values written before the failing step stay as they are.
                System.Windows.Forms.MessageBox.Show(string.Format("Error #{0} Cosinussatz: Please check bucket data!",nStep));
            }
        } // BucketCalibration

        // Bucket-Winkel in der Position1 der 2 Schräge Winkelmessung
        public void BucketCalibration(Cl_Bucket clBucket, Cl_QuickHitchDimensions clQuickHitchDimensions, Cl_TiltRotatorDimensions clTiltRotatorDimensions)
        {
            int nStep = 0;
            try
            {
                // The flags are reset first, so an early return leaves the bucket marked as having
                // no attachments.
                clBucket.m_clDimensions.m_bWithQuickHitch = false;
                clBucket.m_clDimensions.m_bWithTiltrotator = false;

                if (Cl_QuickHitchDimensions.IsNullOrEmpty(clQuickHitchDimensions)  && Cl_TiltRotatorDimensions.IsNullOrEmpty(clTiltRotatorDimensions))
                { // so wie bisher. BucketCalibration (Version 1)
                    // rechne normal ohne QuickHitch und ohne Tiltrotator -> Calibration Datei ist in Ordnung
                    BucketCalibration(clBucket);
                    return;
                }
                // A tilt rotator is only allowed together with a quick hitch. That combination is
                // rejected without changing the version.
                if (Cl_QuickHitchDimensions.IsNullOrEmpty(clQuickHitchDimensions) && !Cl_TiltRotatorDimensions.IsNullOrEmpty(clTiltRotatorDimensions))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Error Tiltrotator without QuickHitch: Please check bucket data!", nStep));
                    return;
                }
                // Version 2 marks dimensions that include a quick hitch. The attachment dimensions
                // are copied into the bucket's own objects.
                clBucket.m_clDimensions.m_nVersion = 2;
                clBucket.m_clDimensions.m_bWithQuickHitch = true;
                clBucket.m_clQuickHitch.Dimensions.Set(clQuickHitchDimensions);
                if (Cl_TiltRotatorDimensions.IsNullOrEmpty(clTiltRotatorDimensions))
                {
                    clBucket.m_clDimensions.m_bWithTiltrotator = false;
                    clBucket.m_clTiltRotator.m_clDimensions.Clear();
                    //  rechne ohne Tiltrotator -> Calibration Datei ist in Ordnung
                }
                else
                {
                    clBucket.m_clDimensions.m_bWithTiltrotator = true;
                    clBucket.m_clTiltRotator.m_clDimensions.Set(clTiltRotatorDimensions);
                }

                // Berechnung des Winkels zwischen der Schaufelunterseite und der Verbindungslinie zwischen Drehpunkt des oberen Stick-Schäkels und dem Drehpunkt des Sticks
                double dBeta = aldenorGeo.Rad2Angle(Math.Acos(clBucket.m_clDimensions.Length_GI / clBucket.m_clDimensions.Length_GJ), eAldenorUnitAngle.Degree);

                // Das Dreieck GIJ muss eigentlich nicht nochmals gerechnet werden, die Laengen sind ja gegeben. Aber der Winkel BetaRad ist immer gegeben
                double dGJ = clBucket.m_clDimensions.Length_GJ;
                double dGI = clBucket.m_clDimensions.Length_GI;
                clBucket.m_clDimensions.Length_IJ = Math.Sqrt(dGJ * dGJ - dGI * dGI);

                // Rechnung beim anderen Stick-Schaekel
                clBucket.m_clDimensions.Distance_GG2 = clBucket.m_clDimensions.Length_IJ - clBucket.m_clDimensions.Length_KJ;

                dGJ = clBucket.m_clDimensions.Length_KJ;
                clBucket.m_clDimensions.Length_G2J = Math.Sqrt(dGJ * dGJ + dGI * dGI);

                // Winkel Delta zwischen G-J und der Verbindungslinie Stickdrehpunkt-Bucketdrehpunkt ergeben sich aus der Summe der Winkel Beta und Gamma in dem 
                // gerechnet wurde. Weil das beim zweiten Stickschaekel keinen Sinn hat, wird das Delta beim ersten Schaekel berechnet
                // Die Berechnung ist insgesamt notwendig, weil der Winkel zwischen vertikal und G-D gebraucht wird. Nötig wird Winkel im Bogenmaß

                double dDelta = 180 - dBeta;
                clBucket.m_clDimensions.m_dWinkel_HGJ_Delta_Degree = dDelta;
                clBucket.m_clDimensions.m_dWinkel_GvertJ_Degree = 90 - dBeta;
                clBucket.m_clDimensions.m_dWinkel_GvertJ_Rad = aldenorGeo.Angle2Rad(clBucket.m_clDimensions.m_dWinkel_GvertJ_Degree, eAldenorUnitAngle.Degree);

                // The attachment dimensions are copied again after the bucket geometry is
                // calculated. When no tilt rotator is given, this call receives the empty
                // tilt-rotator dimensions.
                clBucket.m_clQuickHitch.m_clDimensions.Set(clQuickHitchDimensions);
                clBucket.m_clTiltRotator.m_clDimensions.Set(clTiltRotatorDimensions);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Error Bucket-Calibration (Version 1): Please check bucket data!", nStep));
            }
        }// BucketCalibration

        /// <summary>
        /// Free equipment always needs a quick hitch. Without one, nothing is changed and only a
        /// message is shown.
        /// </summary>
        public void FreeEquipmentCalibration(Cl_FreeEquipment clFreeEquipment, Cl_QuickHitchDimensions clQuickHitchDimensions, Cl_TiltRotatorDimensions clTiltRotatorDimensions)
        {
            int nStep = 0;
            try
            {
                if (Cl_QuickHitchDimensions.IsNullOrEmpty(clQuickHitchDimensions))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Error QuickHitch must be definied: Please check free equipment data!", 10));
                    return ;
                }
                clFreeEquipment.m_clDimensions.m_bWithTiltrotator = false;
                clFreeEquipment.m_clDimensions.m_nVersion = 1;
                clFreeEquipment.m_clDimensions.m_bWithQuickHitch = true;
                clFreeEquipment.m_clQuickHitch.m_clDimensions.Set(clQuickHitchDimensions);
                if (Cl_TiltRotatorDimensions.IsNullOrEmpty(clTiltRotatorDimensions))
                {
                    clFreeEquipment.m_clDimensions.m_bWithTiltrotator = false;
                    clFreeEquipment.m_clTiltRotator.m_clDimensions.Clear();
                }
                else
                {
                    clFreeEquipment.m_clDimensions.m_bWithTiltrotator = true;
                    clFreeEquipment.m_clTiltRotator.m_clDimensions.Set(clTiltRotatorDimensions);
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Error Bucket-Calibration (Version 1): Please check bucket data!", nStep));
            }
        }// FreeEquipmentCalibration
        /// <summary>
        /// Sends the call to the calibration that fits the runtime type. Any other equipment type
        /// is left unchanged.
        /// </summary>
        public void EquipmentCalibration(Cl_EquipmentBase_QuickHitch_TiltRotator clEquipment, Cl_QuickHitchDimensions clQuickHitchDimensions, Cl_TiltRotatorDimensions clTiltRotatorDimensions)
        {
            if (clEquipment is Cl_Bucket) BucketCalibration((Cl_Bucket)clEquipment, clQuickHitchDimensions, clTiltRotatorDimensions);
            if (clEquipment is Cl_FreeEquipment) FreeEquipmentCalibration((Cl_FreeEquipment)clEquipment, clQuickHitchDimensions, clTiltRotatorDimensions);
        }

        // Zeichnen der Position1 in der Zeichnung
        internal void DrawPoint1Position(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, double dRadius, Color clColor)
        {
            Point3D pt3 = new Point3D(m_clPosition1.X, m_clPosition1.Y, m_clPosition1.Z);
            if (m_vdHDL_PointPosition1 == null)
            {
                m_clLastPointPosition1 = new Point3D(pt3.X, pt3.Y, pt3.Z);
                m_vdHDL_PointPosition1 = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, pt3, dRadius, "Pilot_Debug", clColor, (aldenor.VDRAW.CL_aldenorXData)null);
            }
            else
            {
                // wenn sphere existiert, dann translate an neue Position
                VectorDraw.Geometry.gPoint gpOffset = new VectorDraw.Geometry.gPoint(pt3.X - m_clLastPointPosition1.X, pt3.Y - m_clLastPointPosition1.Y, pt3.Z - m_clLastPointPosition1.Z);
                // The stored position is updated before the move, so the next offset is measured
                // from the new location.
                m_clLastPointPosition1.Set(pt3);
                VectorDraw.Geometry.Matrix gp = new VectorDraw.Geometry.Matrix();
                gp.IdentityMatrix();
                gp.Offset = gpOffset;

                VectorDraw.Professional.vdFigures.vdPolyface v = (VectorDraw.Professional.vdFigures.vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_PointPosition1, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                v.Transformby(gp);
                v.Update();
                v.Invalidate();
            }
        } // DrawPoint1Position
        
        // Loeschen der Position1
        internal void DeletePoint1Position(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            if (m_vdHDL_PointPosition1!=null)
            {
                VectorDraw.Professional.vdFigures.vdPolyface clVDE = (VectorDraw.Professional.vdFigures.vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_PointPosition1, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                clVDE.Deleted = true;
                clVDE.Update();
                clVDE.Invalidate();
                m_vdHDL_PointPosition1 = null;
            }
        } // DeletePoint1Position

        // Zeichnen der Position2 in der Zeichnung
        internal void DrawPoint2Position(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, double dRadius, Color clColor)
        {
            Point3D pt3 = new Point3D(m_clPosition2.X, m_clPosition2.Y, m_clPosition2.Z);
            if (m_vdHDL_PointPosition2 == null)
            {
                m_clLastPointPosition2 = new Point3D(pt3.X, pt3.Y, pt3.Z);
                m_vdHDL_PointPosition2 = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, pt3, dRadius, "Pilot_Debug", clColor, (aldenor.VDRAW.CL_aldenorXData)null);
            }
            else
            {
                // wenn sphere existiert, dann translate an neue Position
                VectorDraw.Geometry.gPoint gpOffset = new VectorDraw.Geometry.gPoint(pt3.X - m_clLastPointPosition2.X, pt3.Y - m_clLastPointPosition2.Y, pt3.Z - m_clLastPointPosition2.Z);
                m_clLastPointPosition2.Set(pt3);
                VectorDraw.Geometry.Matrix gp = new VectorDraw.Geometry.Matrix();
                gp.IdentityMatrix();
                gp.Offset = gpOffset;

                VectorDraw.Professional.vdFigures.vdPolyface v = (VectorDraw.Professional.vdFigures.vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_PointPosition2, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                v.Transformby(gp);
                v.Update();
                v.Invalidate();
            }
        } // DrawPoint2Position
        
        // Loeschen der Position2
        internal void DeletePoint2Position(VectorDraw.Professional.vdObjects.vdDocument clVdDocument)
        {
            if (m_vdHDL_PointPosition2!=null)
            {
                VectorDraw.Professional.vdFigures.vdPolyface clVDE = (VectorDraw.Professional.vdFigures.vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_PointPosition2, typeof(VectorDraw.Professional.vdFigures.vdPolyface));
                clVDE.Deleted = true;
                clVDE.Update();
                clVDE.Invalidate();
                m_vdHDL_PointPosition2 = null;
            }
        } // DeletePoint2Position
    }
}
