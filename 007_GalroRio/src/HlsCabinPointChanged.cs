using System;
using System.Collections.Generic;
using System.Linq;
using talreLia;
using aldenor.GEO;
using aldenor.Matrix;
using System.Xml.Serialization;

namespace GalroRio
{
    /// <summary>
    /// Turns measured heading, tilt, swing-boom angle and boom-1 inclination into site positions of
    /// the slewing-ring base point, the GPS antenna, the swing-boom axis and boom 1. Call
    /// SensorInit before CabinPoint so the calibration objects used by CabinPoint are filled.
    /// </summary>
    public class HlsCabinPointChanged
    {
        // Neigungswinkel des Oberwagens um die Längs-/Querachse [°, ggf. auch rad]     
        private double m_dOberwagenNeigung_X;        
        // Neigungswinkel des Oberwagens um die Längs-/Querachse [°, ggf. auch rad]     
        private double m_dOberwagenNeigung_Y;       
        // Basispunkt der Drehbewegung des Oberwagens (im Bereich der Drehkranzachse in Höhe Ausleger1-Drehpunkt, keine Z-Komponente)     
        private Point3D m_clBasePnt_Drehkreuz;        
        // GPS-Position, neig- und drehkompensiert, in übergeordneten Koordinaten [m]   
        private Point3D m_clAktGPS_Position;       
        // Abstandsvektor: Basispunkt-Drehkranz -> Drehpunkt Ausleger0-GPS, OW in eingefedertem Zustand (Normallage) [m] (fester Parameter)
        private Point3D m_clDistBasePnt2GPS;       
        // Richtungswinkel des Oberwagens, Nord = 0; Ost = +90 [dreh_Grad, ggf. auch rad]    
        private double m_dOberwagenRichtung;        
        // Drehwinkel des Schwenkauslegers in der Draufsicht [dreh_Grad, ggf. auch rad]                      
        private double m_dRotationSchwenkausleger;       
        // Abstandvektor vom Basispunkt (im Bereich Drehkranzachse) zum Basispunkt des Schwenkauslegers (bzw. bereinigungsgrundpunkt Ausleger)     
        private Point3D m_clDistBasePnt2Ausleger;        
        // "Offset" vektor vom Basispunkt des Schwenkauslegers zum Ursprung des Ausleger 1
        private Point3D m_clDistOffset2Ausleger;        
        // Addition aus Ausleger und Offset vektor für schnellere Berechnung
        private Point3D m_clDistBasePnt2AuslegerAndOffset;        
        // Achsenpunkt des Schwenkauslegers für schnellere Berechnung (an diesem Punkt wird der Winkel des Schwenkauslegers berechnet)
        private Point3D m_clSchwenkauslegerAchspunkt;         
        // Basispunkt der Drehbewegung des Auslegerschwenkkopfes     
        private Point3D m_clAktBasePnt_Ausleger0;        
        // Basispunkt der Drehbewegung des Oberwagens (im Bereich der Drehkranzachse in Höhe Ausleger1-Drehpunkt, keine Z-Komponente)    
        private Point3D m_clAktBasePnt_Drehkreuz;        
        // Ursprünglicher GPS-Position in übergeordneten Koordinaten      
        private Point3D m_clGPS_Position;
        /// <summary>
        /// Not read by any method of this class.
        /// </summary>
        public HlsInitPoints flsInitPoints = null;

        // Kalibrierungsdaten     
        private Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_X = new Cl_AngleCalibrationUpperCarriage();        
        /// <summary>
        /// Each tilt axis has its own calibration. Swapping X and Y would apply the longitudinal
        /// correction to the transverse angle.
        /// </summary>
        private Cl_AngleCalibrationUpperCarriage m_clCalibrationOberwagenNeigung_Y = new Cl_AngleCalibrationUpperCarriage();       
        private Cl_AngleCalibration_Schwenkausleger m_clCalibrationSchwenkausleger = new Cl_AngleCalibration_Schwenkausleger();        
        // Schalter für Berechnung einem Schwenkausleger     
        private bool m_bMitSchwenkausleger = false;

        /// <summary>
        /// Every angle in this class, stored or incoming, is read in this unit. Feeding radians
        /// while this stays degrees gives wrong sines and cosines without any error being raised.
        /// </summary>
        private eAldenorUnitAngle m_eUnitAngles = eAldenorUnitAngle.e_aldenorUnitDeg;

        // Transformation Oberwagen    
        private aldenorTransformation m_clOberwagenTrans = new aldenorTransformation();

        // Transformationspunkt    
        internal aldenorPointTransform m_clTransPoint = null;

        // Liste der Zielkoordinaten    
        private List<Point3D> m_liZielPkt = new List<Point3D>();

        // Oberwagenebene 
        private Ebene m_clOberwagenEbene = new Ebene();

        // Rotationsmatrix    
        private CL_aldenorMatrix m_clZRotationMatrix = new CL_aldenorMatrix(3, 3);

        // Ausleger 1
        private Cl_Boom_Hls m_clAusleger1 = new Cl_Boom_Hls();

        #region properties

        /// <summary>
        /// Set by CabinPoint to the same boom object it returns, so the caller and this property
        /// share one instance.
        /// </summary>
        public Cl_Boom_Hls TestAlB { get; set; }

        /// <summary>
        /// Raw GPS position in site coordinates. CabinPoint shifts the whole result so that the
        /// computed antenna point lands exactly here.
        /// </summary>
        public Point3D clNewPosition { get; set; }

        public double dNewRichtung { get; set; }

        public double dNewNeigung_X { get; set; }

        public double dNewNeigung_Y { get; set; }

        public double dNewRotationSchwenkausleger { get; set; }

        public double dNewNeigungAusleger1 { get; set; }

        public Cl_AngleCalibrationUpperCarriage LaengsCalibrationOberwagenNeigung_X { get; set; }

        public Cl_AngleCalibrationUpperCarriage QuerCalibrationOberwagenNeigung_Y { get; set; }

        public Cl_AngleCalibration_Schwenkausleger SwAuslCalibrationSchwenkausleger { get; set; }

        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_X
        {
            get { return m_clCalibrationOberwagenNeigung_X; }
            set { m_clCalibrationOberwagenNeigung_X = value; }
        }

        public Cl_AngleCalibrationUpperCarriage CalibrationOberwagenNeigung_Y
        {
            get { return m_clCalibrationOberwagenNeigung_Y; }
            set { m_clCalibrationOberwagenNeigung_Y = value; }
        }

        public Cl_AngleCalibration_Schwenkausleger CalibrationSchwenkausleger
        {
            get { return m_clCalibrationSchwenkausleger; }
            set { m_clCalibrationSchwenkausleger = value; }
        }

        public aldenorTransformation OberwagenTrans
        {
            get { return m_clOberwagenTrans; }
            set { m_clOberwagenTrans = value; }
        }

        /// <summary>
        /// Richtungswinkel des Oberwagens, Nord = 0; Ost = +90     
        /// Einheit: gemäß m_eUnitAngles [dreh_Grad, ggf. auch rad]     
        /// </summary>
        [XmlIgnore]
        public double OberwagenRichtung
        {
            get { return m_dOberwagenRichtung; }
            set { m_dOberwagenRichtung = value; }
        }

        /// <summary>
        /// Neigungswinkel des Oberwagens um die Längsachse     
        /// Einheit: gemäß m_eUnitAngles [dreh_Grad, ggf. auch rad]     
        /// >0: Upper Carriage inclined right (from driver seat)     
        /// </summary>
        [XmlIgnore]
        public double OberwagenNeigung_X
        {
            get { return m_dOberwagenNeigung_X; }
            set { m_dOberwagenNeigung_X = value; }
        }

        /// <summary>
        /// Neigungswinkel des Oberwagens um die Querachse     
        /// Einheit: gemäß m_eUnitAngles [dreh_Grad, ggf. auch rad]     
        /// >0: if looking from the driver seat:     
        /// - if boom extends to the right-hand side (aktual Boom[0]) then boom is inclined US (up-side)     
        /// - if boom extends to the left-hand side (aktual Boom[1]) then boom is inclined TR (top-right) 
        /// </summary>
        [XmlIgnore]
        public double OberwagenNeigung_Y
        {
            get { return m_dOberwagenNeigung_Y; }
            set { m_dOberwagenNeigung_Y = value; }
        }

        /// <summary>
        /// GPS-Position, neig- und drehkompensiert, in übergeordneten Koordinaten [m]     
        /// </summary>
        [XmlIgnore]
        public Point3D AktGPS_Position
        {
            get { return m_clAktGPS_Position; }
            set
            {
                // Copies into the existing point rather than replacing the reference. Callers
                // holding the old object therefore see the new values.
                m_clAktGPS_Position.Set(value);
            }
        }

        /// <summary>
        /// Abstandsvektor: Basispunkt-Drehkranz -> GPS
        /// </summary>
        public Point3D DistBasePnt2GPS
        {
            get { return m_clDistBasePnt2GPS; }
            set
            {
                m_clDistBasePnt2GPS.Set(value);
            }
        }

        /// <summary>
        /// Offset vektor: Basispunkt -> Ausleger 0
        /// </summary>
        public Point3D DistBasePnt2Ausleger
        {
            get { return m_clDistBasePnt2Ausleger; }
            set
            {
                m_clDistBasePnt2Ausleger.Set(value);
            }
        }

        /// <summary>
        /// Offset vektor: Ausleger 0 -> Ausleger 1
        /// </summary>
        public Point3D DistOffset2Ausleger
        {
            get { return m_clDistOffset2Ausleger; }
            set
            {
                m_clDistOffset2Ausleger.Set(value);
            }
        }

        /// <summary>
        /// Drehwinkel des Schwenkauslegers in der Draufsicht     
        /// Einheit: gemäß m_eUnitAngles [dreh_Grad, ggf. auch rad]     
        /// </summary>
        [XmlIgnore]
        public double RotationSchwenkausleger
        {
            get { return m_dRotationSchwenkausleger; }
            set { m_dRotationSchwenkausleger = value; }
        }

        /// <summary>
        /// Schwenkauslegerswitch     
        /// Gibt an ob mit Schwenkausleger gerechnet wird, oder nicht     
        /// </summary>
        public bool MitSchwenkausleger
        {
            get { return m_bMitSchwenkausleger; }
            set { m_bMitSchwenkausleger = value; }
        }

        /// <summary>
        /// Achsenpunkt des Schwenkauslegers (an diesem Punkt wird der Winkel des Schwenkauslegers berechnet)
        /// Rotationsachse Schwenkausleger
        /// </summary>
        public Point3D SchwenkauslegerAchspunkt
        {
            get
            {
                if (m_bMitSchwenkausleger)
                    return new Point3D(this.m_clAktBasePnt_Ausleger0);
                else
                    return new Point3D();
            }
        }

        /// <summary>
        /// Bolzenposition um den sich der Schwenkausleger dreht
        /// </summary>
        public Point3D SchwenkauslegerDrehbolzen_Position
        {
            get
            {
                if (m_bMitSchwenkausleger)
                    return new Point3D(this.m_clSchwenkauslegerAchspunkt);
                else
                    return new Point3D();
            }
        }

        /// <summary>
        /// Basispunkt der Drehbewegung des Auslegerschwenkkopfes
        /// </summary>
        [XmlIgnore]
        public Point3D AktBasisPkt_Drehkreuz
        {
            get
            {
                return m_clAktBasePnt_Drehkreuz;
            }
            set
            {
                m_clAktBasePnt_Drehkreuz.Set(value);
            }
        }

        /// <summary>
        /// CabinPoint changes this object in place and returns it, so a retained reference changes
        /// on every call.
        /// </summary>
        private Cl_Boom_Hls Ausleger1
        {
          get { return m_clAusleger1; }
          set { m_clAusleger1 = value; }
        }

        #endregion


        #region Konstruktion

        /// <summary> 
        /// Konstruktion     
        /// </summary>   
        public HlsCabinPointChanged()
        {
            // Initialisierung der Punkte
            m_clGPS_Position = new Point3D();
            m_clBasePnt_Drehkreuz = new Point3D();
            m_clAktGPS_Position = new Point3D();
            m_clAktBasePnt_Drehkreuz = new Point3D();
            m_clAktBasePnt_Ausleger0 = new Point3D();
            m_clSchwenkauslegerAchspunkt = new Point3D();

            // Initialisierung der Winkel
            m_dOberwagenRichtung = 0.0;
            m_dOberwagenNeigung_X = 0.0;
            m_dOberwagenNeigung_Y = 0.0;
            m_dRotationSchwenkausleger = 0.0;

            // Initialisierung der Längen
            m_clDistBasePnt2GPS = new Point3D();
            m_clDistBasePnt2Ausleger = new Point3D();
            m_clDistOffset2Ausleger = new Point3D();
            m_clDistBasePnt2AuslegerAndOffset = new Point3D();

            // Initialisierung der ausleger
            m_clAusleger1.m_clPosition1 = new Point3D();
            m_clAusleger1.Clear_AngleCalibration();


            // Initialisierung der Oberwagentransformation
            for (int i = 0; i < 3; i++)
            {
                // Three identity-paired points, numbered "1" to "3", are the minimum a plane
                // transformation needs. Calculate_OberwagenEbene indexes exactly [0] to [2], so
                // this count must stay three.
                this.m_clTransPoint = new aldenorPointTransform();
                this.m_clTransPoint.m_csPntNoUrsprung = (i + 1).ToString();
                this.m_clTransPoint.m_csPntNoZiel = (i + 1).ToString();
                this.m_clOberwagenTrans.m_liPoints.Add(m_clTransPoint);
                this.m_liZielPkt.Add(new Point3D());
            }

           
        }

        #endregion

        #region Berechnungsmethoden

        /// <summary>     
        /// Berechnung Neigung Oberwagen     
        /// Ziel: Berechnung von clAktGPS_Position und m_clAktBasePnt_Drehkreuz     
        /// </summary>
        public Cl_Boom_Hls CabinPoint()
        {
            // Übernahme drehkompensierte Daten in lokale Variablen     
            // (einige Transformationen erfolgen "in place")     
            m_clGPS_Position.Set(this.clNewPosition);
            m_dOberwagenRichtung = this.dNewRichtung;
            // Only the swing angle is normalised here. The two tilt angles are normalised inside
            // Calculate_OberwagenEbene, and the heading is used as given.
            m_dRotationSchwenkausleger = m_clCalibrationSchwenkausleger.NormalizedAngle(this.dNewRotationSchwenkausleger, this.m_eUnitAngles);

            // Berechnet die Ebene des Oberwagens
            Calculate_OberwagenEbene(this.dNewNeigung_X, this.dNewNeigung_Y);

            // Punkte für den Oberwagen berechnen
            m_clAktGPS_Position.Set(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2GPS));

            // Neigungswinkel des Schwenkauslegers berechnen
            double dSwInOW = Math.Sin(aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, this.m_eUnitAngles));
            double dCwInOW = Math.Cos(aldenorGeo.Angle2Rad(this.m_dRotationSchwenkausleger, this.m_eUnitAngles));
            // Projects both tilts onto the swing direction. Example: with a swing of 0 the sine is
            // 0 and the cosine is 1, so the boom tilt change equals Neigung_Y. With a swing of 90
            // degrees it becomes -Neigung_X.
            double d2dChangeX = -m_dOberwagenNeigung_X * dSwInOW + m_dOberwagenNeigung_Y * dCwInOW;

            // Starts from the plain offset each call. The swing offset is added only when a swing
            // boom exists, so it is never added twice.
            m_clDistBasePnt2AuslegerAndOffset.Set(this.m_clDistBasePnt2Ausleger);
            if (m_bMitSchwenkausleger)
                m_clDistBasePnt2AuslegerAndOffset.Add(this.m_clDistOffset2Ausleger);

            // This is assigned a new reference, while the next line copies the value. The axis
            // point must stay a separate object because it is rotated on its own later.
            m_clAktBasePnt_Ausleger0 = m_clOberwagenEbene.GetPoint(this.m_clDistBasePnt2Ausleger);
            m_clSchwenkauslegerAchspunkt.Set(this.m_clAktBasePnt_Ausleger0);
            m_clAusleger1.SetPosition(m_clOberwagenEbene.GetPoint(m_clDistBasePnt2AuslegerAndOffset), dNewNeigungAusleger1, d2dChangeX, this.m_eUnitAngles);

            #region Drehung Ausleger, wenn vorgeschriebene wird und nicht 0 ist
            double dPhi = 0.0;
            double dSinPhi = 0.0;
            double dCosPhi = 0.0;

            // Rotates boom 1 about the swing-boom axis point: translate the axis to the origin,
            // rotate about Z, then translate back. A zero angle skips the work because the result
            // would be unchanged.
            if (m_bMitSchwenkausleger && (m_dRotationSchwenkausleger != 0.0))
            {
                dPhi = aldenorGeo.Angle2Rad(m_dRotationSchwenkausleger, this.m_eUnitAngles);
                dSinPhi = Math.Sin(dPhi);
                dCosPhi = Math.Cos(dPhi);
                m_clZRotationMatrix.Clear();
                m_clZRotationMatrix[0, 0] = dCosPhi;
                m_clZRotationMatrix[0, 1] = -dSinPhi;
                m_clZRotationMatrix[1, 0] = dSinPhi;
                m_clZRotationMatrix[1, 1] = dCosPhi;
                m_clZRotationMatrix[2, 2] = 1.0;
           
                Point3D clPnt1 = new Point3D(-m_clAktBasePnt_Ausleger0.X, -m_clAktBasePnt_Ausleger0.Y, -m_clAktBasePnt_Ausleger0.Z);
                m_clAusleger1.m_clPosition1.Add(clPnt1);                
                // Multiply returns a new point. Position1 is reassigned, so earlier references to
                // the old point keep the unrotated value.
                m_clAusleger1.m_clPosition1 = m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition1);
                m_clAusleger1.m_clPosition1.Add(this.m_clAktBasePnt_Ausleger0);
                m_clAusleger1.m_clPosition2.Add(clPnt1);
                m_clAusleger1.m_clPosition2 = m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition2);
                m_clAusleger1.m_clPosition2.Add(this.m_clAktBasePnt_Ausleger0);
                
               
            }
            #endregion

            // 2D-Rotationsmatrix um Winkel (clWinkel-dQdRotation)
            // - Drehung der Punkte, dass der OW bzgl. der Fahrtrichtung gekippt wird
            dPhi = aldenorGeo.Angle2Rad(m_dOberwagenRichtung, this.m_eUnitAngles);
            dSinPhi = Math.Sin(dPhi);
            dCosPhi = Math.Cos(dPhi);
            // Clear resets the swing rotation left in the matrix from the block above. Without it,
            // entries from that rotation would remain wherever they are not overwritten.
            m_clZRotationMatrix.Clear();
            m_clZRotationMatrix[0, 0] = dCosPhi;
            m_clZRotationMatrix[0, 1] = -dSinPhi;
            m_clZRotationMatrix[1, 0] = dSinPhi;
            m_clZRotationMatrix[1, 1] = dCosPhi;
            m_clZRotationMatrix[2, 2] = 1.0;

            // Schwenkkranzpunkt drehen     
            m_clAktBasePnt_Drehkreuz = m_clOberwagenEbene.GetPoint(new Point3D());
            // The base point is the plane image of the local origin. Like the other points, it is
            // rotated into the heading before the shift is applied.
            m_clAktBasePnt_Drehkreuz = m_clZRotationMatrix.Multiply(m_clAktBasePnt_Drehkreuz);

            // GPS-Position drehen     
            m_clAktGPS_Position = m_clZRotationMatrix.Multiply(m_clAktGPS_Position);

            // Drehung des Schwenkauslegerachspunktes
            m_clSchwenkauslegerAchspunkt = m_clZRotationMatrix.Multiply(m_clSchwenkauslegerAchspunkt);
            
            // Drehung des Ausleger 0 bzw. 1
            this.m_clAusleger1.m_clPosition1 = m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition1);            
            this.m_clAusleger1.m_clPosition2 = m_clZRotationMatrix.Multiply(this.m_clAusleger1.m_clPosition2);

            // Rückgängigmachen der Verschiebung -> Grundlage Schwenkkranz-Grundpunkt     
            Point3D clShift = new Point3D(m_clAktGPS_Position);
            // The shift equals measured GPS minus computed GPS. Adding it to every point moves the
            // rotated local frame so that the antenna coincides with the measured position.
            // Example: computed (1,2,0) and measured (101,202,5) give a shift of (100,200,5).
            clShift.Multiply((-1.0));
            clShift.Add(m_clGPS_Position);
            m_clAktBasePnt_Drehkreuz.Add(clShift);
            m_clAktGPS_Position.Add(clShift);
            m_clSchwenkauslegerAchspunkt.Add(clShift);
            m_clAusleger1.m_clPosition1.Add(clShift);
            m_clAusleger1.m_clPosition2.Add(clShift);
            TestAlB = m_clAusleger1;
            return TestAlB;
        }

        /// <summary>
        /// Funktion setzt das Koordinatensystem des Oberwagens auf 
        /// dem Punkt des Schwenkausleger Drehbolzens
        /// </summary>
        private void Calculate_OberwagenEbene(double dNewNeigung_X, double dNewNeigung_Y)
        {
            // Tilts are stored normalised. The caller's raw values stay untouched in dNewNeigung_X
            // and dNewNeigung_Y.
            m_dOberwagenNeigung_X = m_clCalibrationOberwagenNeigung_X.NormalizedAngle(dNewNeigung_X, this.m_eUnitAngles);
            m_dOberwagenNeigung_Y = m_clCalibrationOberwagenNeigung_Y.NormalizedAngle(dNewNeigung_Y, this.m_eUnitAngles);

            // Definition der Ausgangspunkte (Länge "10" ist willkürlich)
            this.m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung.Set(0.0, 0.0, 0.0);
            // The length 10 only has to be non-zero and match the 10.0 factors below. Changing one
            // without the other distorts the plane.
            this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Set(10.0, 0.0, 0.0);
            this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Set(0.0, 10.0, 0.0);

            // Schrägstellung Oberwagen-Koordinatensystem bzgl. übergeordneten Koordinatensystem (2D-Vorbereitung)     
            double dRichtung = aldenorGeo.Angle2Rad(this.m_dOberwagenRichtung, this.m_eUnitAngles);
            double dSinRic = Math.Sin(dRichtung);
            double dCosRic = Math.Cos(dRichtung);

            // HorPitch und VertPitch sind auf die Fahrtrichtung des OW bezogen     
            //   dHorPitch :> X = Vektor zeigt Richtung Drehpunkt , -X = Vektor zeigt Richtung Fahrzeuginneres  
            double dHorPitch = Math.Sin(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_X, this.m_eUnitAngles));

            //   dVerPitch :> Y = Vektor zeigt Richtung Schürfschild , -Y = Vektor zeigt Richtung Baumaschinenfahrer  
            double dVerPitch = Math.Sin(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_Y, this.m_eUnitAngles));

            // Koorinatensystem für Oberwagen berechnen                 
            double dCosHoriPitch = Math.Cos(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_X, this.m_eUnitAngles));
            double dCosVertPitch = Math.Cos(aldenorGeo.Angle2Rad(this.m_dOberwagenNeigung_Y, this.m_eUnitAngles));
            this.m_clOberwagenTrans.m_liPoints[0].m_clPntZiel.Set(this.m_clOberwagenTrans.m_liPoints[0].m_clPntUrsprung);
            // Tilting about the longitudinal axis shortens the X axis by cos and raises its end by
            // sin. Example: at 5 degrees, 10 becomes 9.962 with a lift of 0.872.
            this.m_clOberwagenTrans.m_liPoints[1].m_clPntZiel.Set(this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.X * dCosHoriPitch,
                                                                  this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Y,
                                                                  this.m_clOberwagenTrans.m_liPoints[1].m_clPntUrsprung.Z + 10.0 * dHorPitch);
            // The same construction for the transverse tilt, applied to the Y axis.
            this.m_clOberwagenTrans.m_liPoints[2].m_clPntZiel.Set(this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.X,
                                                                  this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Y * dCosVertPitch,
                                                                  this.m_clOberwagenTrans.m_liPoints[2].m_clPntUrsprung.Z + 10.0 * dVerPitch);

            this.m_liZielPkt[0].Set(this.m_clOberwagenTrans.m_liPoints[0].m_clPntZiel);
            this.m_liZielPkt[1].Set(this.m_clOberwagenTrans.m_liPoints[1].m_clPntZiel);
            this.m_liZielPkt[2].Set(this.m_clOberwagenTrans.m_liPoints[2].m_clPntZiel);
            // The plane is built from the three target points only. Collinear points, which appear
            // at about 90 degrees of tilt, leave it undefined.
            this.m_clOberwagenEbene.Calculate_3Points(this.m_liZielPkt);

            m_clOberwagenTrans.Set_3D(m_clOberwagenEbene.m_clR0, 1.0, m_clOberwagenEbene.m_clU, m_clOberwagenEbene.m_clV, m_clOberwagenEbene.m_clKrProd);
        }

        #endregion

        /// <summary>
        /// defines all parameters for calibration
        /// </summary>
        public void SensorInit()
        {
            // Clone gives this object its own calibration, so Calculate does not change the
            // configured object. ChangeSign is copied explicitly after cloning.
            this.CalibrationOberwagenNeigung_X = this.LaengsCalibrationOberwagenNeigung_X.Clone();
            this.CalibrationOberwagenNeigung_X.ChangeSign = this.LaengsCalibrationOberwagenNeigung_X.ChangeSign;
            this.CalibrationOberwagenNeigung_X.Calculate();
            this.CalibrationOberwagenNeigung_Y = this.QuerCalibrationOberwagenNeigung_Y.Clone();
            this.CalibrationOberwagenNeigung_Y.ChangeSign = this.QuerCalibrationOberwagenNeigung_Y.ChangeSign;
            this.CalibrationOberwagenNeigung_Y.Calculate();
            if (this.MitSchwenkausleger)
            {
                // The swing calibration is only refreshed when a swing boom is configured.
                // Otherwise any previous value is kept.
                this.CalibrationSchwenkausleger = this.SwAuslCalibrationSchwenkausleger.Clone();
                this.CalibrationSchwenkausleger.Calculate();
            }
        }
    }
}
