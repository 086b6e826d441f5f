#region aldenor
using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.DGM_VD;
#endregion aldenor
#region obsanix
#endregion obsanix
#region VectorDraw
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
#endregion VectorDraw
using System.Xml;

namespace talreLia
{
    /// <summary>
    /// Klasse die die Basis für die Oberflaechenmaschinen Klassen bereitstellt.
    /// </summary>
    public class CL_BaseMachine : CL_BaseUnit
    {
        internal eEquipmentReference m_eEquipmentReference = eEquipmentReference.Right;
        internal eEquipmentReference m_eEquipmentAutoReference = eEquipmentReference.Right;
        /// <summary>
        /// -100 lies outside any valid heading, so it marks that no cross-section direction has
        /// been stored yet. ReDrawSchnitt passes this value to DrawSchnitt unchanged.
        /// </summary>
        internal double m_dMemLastRichtung = -100.0;

        internal vdHandle m_vdHDL_EquipmentRefPoint = null;
        internal vdHandle m_vdHDL_BasePointPosition = null;
        internal vdHandle m_vdHDL_GpsPointPosition = null;

        /// <summary>
        /// Radius um die Baggerreferenzpunkte im Bild anzeigen.
        /// </summary>
        public double RadiusOfEquipmentRefPoint
        {
            set { m_dRadiusEquipmentRefPoint = value; }
            get { return m_dRadiusEquipmentRefPoint; }
        }
        /// <summary>
        /// This is the display radius, in drawing units, of the reference point markers.
        /// </summary>
        internal double m_dRadiusEquipmentRefPoint = 0.1;

        #region internal - data for the drawing

        /// <summary>
        /// Flag ob GPS Position angezeigt werden soll.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ShowGpsPointPosition
        {
            set
            {
                m_bDrawGpsPointPosition = value;
                // Turning the display off removes the existing figure at once. Turning it on draws
                // nothing here; drawing happens on the next draw call.
                if (!m_bDrawGpsPointPosition) DeleteGpsPointPosition();
            }
            get { return m_bDrawGpsPointPosition; } 
        }

        internal bool m_bDrawGpsPointPosition = true;

        /// <summary>
        /// Flag ob Basispunkt angezeigt werden soll.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool ShowBasePointPosition
        {
            set
            {
                m_bShowBasePointPosition = value;
                // Hiding the base point also deletes the GPS graphic, through
                // DeleteBasePointPosition.
                if (!m_bShowBasePointPosition) DeleteBasePointPosition();
            }
            get { return m_bShowBasePointPosition; }
        }

        internal bool m_bShowBasePointPosition = true;

        /// <summary>
        /// Flag ob Positionpunkt des Ausrüstung angezeigt werden soll.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual bool ShowEquipmentReferencePoint
        {
            set
            {
                m_bShowEquipmentReferencePoint = value;
                // Only hiding has an immediate effect. Showing waits for the next
                // DrawEquipmentReferencePoint.
                if (!m_bShowEquipmentReferencePoint) DeleteEquipmentReferencePoint();
            }

            get { return m_bShowEquipmentReferencePoint; }
        }

        internal bool m_bShowEquipmentReferencePoint = true;

        /// <summary>
        /// Flag ob FastDoccument sein soll
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool FastDocumentClearing
        {
            set
            { m_nFastDocumentClearing = value;
              // The flag only chooses the document clearing limit: 100 when fast, 1000 otherwise.
              if (m_nFastDocumentClearing) m_nLimit_ClearDocument = 100;
              else m_nLimit_ClearDocument = 1000;
            }

            get { return m_nFastDocumentClearing; }
        }

        internal int m_nTransparency = 255;

        /// <summary>
        /// Transparenz der Oberflaeche/Ausruestungshane im Bild.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Transparency
        {
            set { m_nTransparency = value; }

            get { return m_nTransparency; }
        }

        #endregion

        #region auto-properties
        /// <summary>
        /// Abstand denn Ausruestungsteil im Schnitt nach links hinausragen muß, damit es nicht zur 
        /// Herstellung einer weiteren Seitenwand kommt
        /// </summary>
        public double ClipDistanceLeft
        {
            set { m_dClipDistLeft = value; }
            get { return m_dClipDistLeft; }
        }
        /// <summary>
        /// An equipment part must stick out this far to the left in the section, otherwise another
        /// side wall is produced. The same rule applies to the right.
        /// </summary>
        internal double m_dClipDistLeft = 5.0;

        /// <summary>
        /// Abstand denn Ausruestungsteil im Schnitt nach rechts hinausragen muß, damit es nicht zur 
        /// Herstellung einer weiteren Seitenwand kommt
        /// </summary>
        public double ClipDistanceRight
        {
            set { m_dClipDistRight = value; }
            get { return m_dClipDistRight; }
        }
        internal double m_dClipDistRight = 5.0;

        /// <summary>
        /// GPS Position auf Baggerbasis/Oberwagen
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public aldenor.GEO.Point3D GPS_Position 
        {
            // Set copies the coordinates into the existing instance, so the field must already be
            // non-null, and callers keep their own point object. The getter returns the internal
            // instance itself.
            set { m_clGPS_Position.Set(value); }
            get { return m_clGPS_Position; }
        }
        internal aldenor.GEO.Point3D m_clGPS_Position;
        #endregion auto-properties

        #region virtual properties (overridden from derived machines)
        /// <summary>
        /// Maschine mit Schnellwechsler?
        /// </summary>
        public virtual bool WithQuickHitch
        {
            get { return false; }
        }

        /// <summary>
        /// Maschine mit Tiltrotator?
        /// </summary>
        public virtual bool WithTiltrotator
        {
            get { return false; }
        }

        /// <summary>
        /// Bezugspunktposition des Equipments
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual eEquipmentReference EquipmentReferencePointPosition 
        {
            set { m_eEquipmentReference = value; }
            get { return m_eEquipmentReference; }
        }

        /// <summary>
        /// Bezugspunktposition des Equipments bei m_eEquipmentReference = eEquipmentReference.Auto 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual eEquipmentReference EquipmentAutoReferencePointPosition
        {
            get { return m_eEquipmentAutoReference; }
        }

        /// <summary>
        /// Bezugspunktposition des Equipments bei m_eEquipmentReference = eEquipmentReference.Auto 
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual eEquipmentReference ActualEquipmentReferencePointPosition
        {
            get 
            {
                // This is the reference point in effect: the explicit choice, or the auto
                // reference when Auto is selected.
                if (m_eEquipmentReference == eEquipmentReference.Auto) return m_eEquipmentAutoReference;
                else return m_eEquipmentReference; 
            }
        }

        /// <summary>
        /// Bezugspunkt des Equipments bestimmt?
        /// </summary>
        public virtual bool ActualEquipmentReferencePointDefinied
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// aktueller Bezugspunkt des Equipments
        /// </summary>
        public virtual aldenor.GEO.Point3D ActualEquipmentReferencePoint
        {
            get
            {
                // The base class has no geometry of its own. A default point is returned, and
                // ActualEquipmentReferencePointDefinied stays false until a derived class
                // overrides both.
                return new Point3D();
            }
        }
        /// <summary>
        /// aktueller Mittelpunkt des Equipments
        /// </summary>
        public virtual aldenor.GEO.Point3D ActualEquipmentMidPoint
        {
            get
            {
                return new Point3D();
            }
        }
        #endregion virtual properties

        #region all functions 
        public CL_BaseMachine()
            :base()
        {
        }

        /// <summary>
        /// Abfrage des Bezugspunktes des Equipments - Virtual.
        /// </summary>
        /// <param name="eReference"></param> Fuer welches Equipment von ... bis gilt die Abfrage.
        /// <returns></returns>
        public virtual Point3D EquipmentReferencePoint(eEquipmentReference eReference)
        {
            // This returns a default point for every reference. Derived machines must override it,
            // or every height and distance is measured from that point.
            return new Point3D();
        }

        /// <summary>
        /// Berechne die Höhe eines gewaehlten Ausruestungsbezugspunktes
        /// </summary>
        /// <param name="eRefPoint"></param>
        /// <returns></returns>
        public double EquipmentHeightNN(eEquipmentReference eRefPoint)
        {
            // Auto is not a real point of its own. It is mapped to m_eEquipmentAutoReference,
            // which this class never changes itself.
            if (eRefPoint == eEquipmentReference.Auto) return EquipmentReferencePoint(m_eEquipmentAutoReference).Z;
            else return EquipmentReferencePoint(eRefPoint).Z;
        }

        /// <summary>
        /// Benutze nächsten Equipmentbezugspunkt.
        /// </summary>
        /// <returns></returns>
        public virtual eEquipmentReference IncrementEquipmentReferencePoint()
        {
            // Stepping wraps from Auto back to Left. Every other value is simply incremented by
            // one, so the enum order decides the sequence. The last real value must step onto
            // Auto, or the cast yields an undefined enum value.
            if (m_eEquipmentReference == eEquipmentReference.Auto) m_eEquipmentReference = eEquipmentReference.Left;
            else m_eEquipmentReference = (eEquipmentReference)((int)(m_eEquipmentReference) + 1);

            return m_eEquipmentReference;
        }

        #region distance functions - derived from CL_BaseUnit.cs
        /// <summary>
        /// Eine komplexe Methode um den lotrechten vertikalen Abstand vom ausgewählten Equipment-Punkts zum unterliegenden  
        /// ausgewählten Zeichenobjekt(en) (Linien/Kreise..) in der Zeicheneinheit [m] zu bestimmen.
        /// </summary>
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente (ausgewählten Zeichenobjekte) rechts oder links liegen. 
        /// Negativer Wert, falls sie unterhalb des Bezugspunktes liegen</returns>
        public double DeltaHeightToSelectedFigure(double dVerticalOffset)
        {
            return DeltaHeightToSelectedFigure(ActualEquipmentReferencePoint, dVerticalOffset);
        }
        /// <summary>
        /// Eine komplexe Methode um den lotrechten vertikalen Abstand vom ausgewählten Punkt _eRefPoint 
        /// zum unterliegenden ausgewählten Zeichenobjekt(en) (Linien/Kreise..) in der Zeicheneinheit [m] zu bestimmen.
        /// </summary>
        /// <param name="eRefPoint">gewaehlter Bezugspunkt im Equipment.</param>
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente (ausgewaehlten Zeichenobjekte) rechts oder links 
        /// liegen. Negativer Wert, falls sie unterhalb des Bezugspunktes liegen</returns>
        public double DeltaHeightToSelectedFigure(eEquipmentReference eRefPoint, double dVerticalOffset)
        {
            if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;
            Point3D clRefPoint = EquipmentReferencePoint(eRefPoint);
            return DeltaHeightToSelectedFigure(clRefPoint, dVerticalOffset);
        }
        /// <summary>
        /// Berechne die n¨rdliche Entfernung von diesem ausgew¨hlten Bezugspunkt
        /// zum ausgew¨hlten Zeichenobjekten (Linien/Kreise) in der Zeicheneinheit
        /// Kann auch gleichzeitig den Lotfußpunkt mit bestimmen
        /// </summary>
        /// <param name="dRotation">drehung aktueller Bagger in [grad].</param>
        /// <param name="clRefPunkt">Bezugspunkt in [m].</param>
        /// <param name="clLotPunkt">Lotfußpunkt auf die Baggerstellung in [m].</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente links oder rechts, Lotfußpunkt auf null liegen
        /// Negativer Wert, wenn er die Baggerstellung verletzt. Er kann des halb auch gleichzeitig die Wand verletzen.</returns>
        public double DistanceToSelectedFigure(double dRotation, aldenor.GEO.Point3D clRefPunkt, ref aldenor.GEO.Point3D clLotPunkt)
        {
            return m_liSelectedFigures.DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
        }
        /// <summary>
        /// Berechne die n¨rdliche Entfernung von diesem ausgew¨hlten aktuellen  ausgew
        /// Bezugspunkt zum ausgew¨hlten Zeichenobjekten (Linien/Kreise) in der Zeicheneinheit.
        /// </summary>
        /// <param name="dRotation">drehung aktueller Bagger in [grad].</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente links oder rechts, 
        /// Negativer Wert, wenn er die Baggerstellung verletzt. Er kann des halb auch gleichzeitig die Wand verletzen.</returns>
        public double DistanceToSelectedFigure(double dRotation)
        {
            // The active point is copied, so the called method can work on clRefPunkt without
            // changing the value the property returned.
            aldenor.GEO.Point3D clRefPunkt = new Point3D(ActualEquipmentReferencePoint);
            aldenor.GEO.Point3D clLotPunkt = new Point3D();
            return DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
        }
        /// <summary>
        /// Berechne die n¨rdliche Entfernung von diesem ausgew¨hlten aktuellen  ausgew
        /// Bezugspunkt zum ausgew¨hlten Zeichenobjekten (Linien/Kreise) in der Zeicheneinheit.
        /// Kann auch gleichzeitig den Lotfußpunkt mit bestimmen.
        /// </summary>
        /// <param name="dRotation">drehung aktueller Bagger in [grad].</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente links oder rechts, 
        /// Negativer Wert, wenn er die Baggerstellung verletzt. Er kann des halb auch gleichzeitig die Wand verletzen.</returns>
        public double DistanceToSelectedFigure(double dRotation, ref aldenor.GEO.Point3D clLotPunkt)
        {
            aldenor.GEO.Point3D clRefPunkt = new Point3D(ActualEquipmentReferencePoint);
            return DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
        }
        /// <summary>
        /// Berechne die n¨rdliche Entfernung von diesem ausgew¨hlten  ausgew
        /// Bezugspunkt zum ausgew¨hlten Zeichenobjekten (Linien/Kreise) in der Zeicheneinheit.
        /// </summary>
        /// <param name="dRotation">drehung aktueller Bagger in [grad].</param>
        /// <param name="_eRefPoint">welcher Bezugspunkt?.</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente links oder rechts, 
        /// Negativer Wert, wenn er die Baggerstellung verletzt. Er kann des halb auch gleichzeitig die Wand verletzen.</returns>
        public double DistanceToSelectedFigure(double dRotation, eEquipmentReference _eRefPoint)
        {
            aldenor.GEO.Point3D clLotPunkt = new Point3D();
            aldenor.GEO.Point3D clRefPunkt = new Point3D();

            eEquipmentReference eRefPoint = _eRefPoint;
            // Auto is resolved here because EquipmentReferencePoint expects a concrete position.
            if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;

            clRefPunkt.Set(EquipmentReferencePoint(eRefPoint));
            return DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
        }
        /// <summary>
        /// Berechne die n¨rdliche Entfernung von diesem ausgew¨hlten  ausgew
        /// Bezugspunkt zum ausgew¨hlten Zeichenobjekten (Linien/Kreise) in der Zeicheneinheit.
        /// Kann auch gleichzeitig den Lotfußpunkt mit bestimmen.
        /// </summary>
        /// <param name="dRotation">drehung aktueller Bagger in [grad].</param>
        /// <param name="_eRefPoint">welcher Bezugspunkt?.</param>
        /// <returns>Abstand in [m]. Null, falls alle bezogenen Elemente links oder rechts, Lotfußpunkt auf null liegen
        /// Negativer Wert, wenn er die Baggerstellung verletzt. Er kann des halb auch gleichzeitig die Wand verletzen.</returns>
        public double DistanceToSelectedFigure(double dRotation, eEquipmentReference _eRefPoint, ref aldenor.GEO.Point3D clLotPunkt)
        {
            aldenor.GEO.Point3D clRefPunkt = new Point3D();

            eEquipmentReference eRefPoint = _eRefPoint;
            if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;

            clRefPunkt.Set(EquipmentReferencePoint(eRefPoint));
            return DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
        }
        #endregion distance functions
        #region DGM functions
        
        /// <summary>
        /// Eine komplexe Methode um den lotrechten vertikalen Abstand vom ausgew¨hlten Ausruestungspunkt
        /// zum unterliegenden ausgewählten DGM (aktuellen Schicht) in der Zeicheneinheit [m] zu bestimmen.
        /// Dies gilt sowohl für die statischen  wie dynamischen DGMs
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        /// <param name="clAldenorDGM_VD_Akt">aktuelle DGM.</param>
        /// </summary>
        public double EquipmentDeltaHeightToDgm(aldenor.DGM_VD.CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, double dVerticalOffset)
        {
            if (clAldenorDGM_VD_Akt == null) return double.NaN;

            // DGM_Hoehe(Schnittpunkt Lotrecht durch Err.Auss): dz [m] (+ hoch / - tief)
            aldenor.GEO.Point3D clRefPunkt = new Point3D(ActualEquipmentReferencePoint);
            // The copy is overwritten with the terrain height by the interpolation, while
            // clRefPunkt keeps the equipment height. Both are needed for the difference below.
            aldenor.GEO.Point3D clHoelePunkt = new Point3D(clRefPunkt);

            // Only a dynamic DGM using the Liniendreieck algorithm takes the dynamic
            // interpolation; every other model, static or dynamic, goes through the triangle
            // search below. A failed interpolation returns NaN, so callers must test with
            // double.IsNaN rather than comparing to a number.
            if (clAldenorDGM_VD_Akt.IsDynDGM && clAldenorDGM_VD_Akt.DynDGM_Algorithmus == aldenor.DGM_VD.eDynDGM_Algorithmus.Liniendreieck)
            {
                if (!clAldenorDGM_VD_Akt.DynDGM_InterpolPktHoehe(clHoelePunkt)) return double.NaN;
            }
            else
            {
                // m_nIndTriang is passed by ref and kept across calls, so the triangle found last
                // time can serve as the starting guess for the next position. It is shared by both
                // EquipmentDeltaHeightToDgm overloads.
                if (!clAldenorDGM_VD_Akt.InterpolPktHoehe(clHoelePunkt, ref m_nIndTriang)) return double.NaN;
            }

            // Positive dz means the reference point, raised by dVerticalOffset, lies above the
            // terrain. Example: point Z 102.30, terrain Z 101.80, offset 0.10 gives dz = 0.60.
            double dz = clRefPunkt.Z - clHoelePunkt.Z + dVerticalOffset;
            return dz;
        }
        /// <summary>
        /// Eine komplexe Methode um den lotrechten vertikalen Abstand vom ausgewählten Punkt _eRefPoint
        /// zum unterliegenden ausgewählten DGM (aktuellen Schicht) in der Zeicheneinheit [m] zu bestimmen.
        /// Dies gilt sowohl für die stati'schen wie die dynamischen DGMs
        /// </summary>
        /// <param name="_eRefPoint">gewünschter Positionspunkt im Equipment.</param>
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        /// <param name="clAldenorDGM_VD_Akt">aktuelle DGM.</param>
        public double EquipmentDeltaHeightToDgm(aldenor.DGM_VD.CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, eEquipmentReference _eRefPoint, double dVerticalOffset)
        {
            if (clAldenorDGM_VD_Akt == null) return double.NaN;

            // Auto is resolved to the stored auto reference before EquipmentReferencePoint is
            // asked, so derived classes never receive Auto as the requested point.
            eEquipmentReference eRefPoint = _eRefPoint;
            if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;

            // DGM_Hoehe(Schnittpunkt Lotrecht durch Err.Auss): dz [m] (+ hoch / - tief)
            aldenor.GEO.Point3D clRefPunkt = EquipmentReferencePoint(eRefPoint);
            aldenor.GEO.Point3D clHoelePunkt = new Point3D(clRefPunkt);


            // Same dispatch as in the overload above. Keep both in step when the algorithm choice
            // changes.
            if (clAldenorDGM_VD_Akt.IsDynDGM && clAldenorDGM_VD_Akt.DynDGM_Algorithmus == aldenor.DGM_VD.eDynDGM_Algorithmus.Liniendreieck)
            {
                if (!clAldenorDGM_VD_Akt.DynDGM_InterpolPktHoehe(clHoelePunkt)) return double.NaN;
            }
            else
            {
                if (!clAldenorDGM_VD_Akt.InterpolPktHoehe(clHoelePunkt, ref m_nIndTriang)) return double.NaN;
            }

            // Same sign rule as the other overload: positive dz means above the terrain, and the
            // offset raises the reference point.
            double dz = clRefPunkt.Z - clHoelePunkt.Z + dVerticalOffset;
            return dz;
        }
        public double EquipmentDeltaHeightToDgm(eEquipmentReference eRefPoint, double dVerticalOffset)
        {
            // If the machine has no current DGM, this returns NaN directly. It does not fall back
            // to the selected figures.
            if (m_clAldenorDGM_VD_Akt == null) return double.NaN;
            return EquipmentDeltaHeightToDgm(m_clAldenorDGM_VD_Akt, eRefPoint, dVerticalOffset);
        }

        /// <summary>
        /// Eine komplexe Methode um den lotrechten Abstand vom ausgew¨hlten Bezugspunkt zu einem
        /// unterliegenden Zeichenobjekt(Linien/Kreise..) oder vom ausgewählten DGM in der 
        /// Zeicheneinheit [m] zu bestimmen.
        /// </summary>
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        public double EquipmentDeltaHeight(aldenor.DGM_VD.CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, double dVerticalOffset)
        {
            // A terrain model takes precedence over selected drawing figures. With neither a DGM
            // nor any selected figure, the result is NaN.
            if (clAldenorDGM_VD_Akt != null) return EquipmentDeltaHeightToDgm(clAldenorDGM_VD_Akt, dVerticalOffset);
            else
                if (m_liSelectedFigures.Count > 0) return DeltaHeightToSelectedFigure(dVerticalOffset);

            return double.NaN;
        }
        /// <summary>
        /// Eine komplexe Methode um den lotrechten Abstand vom ausgw¨hlten Equipmentpunkt zu einem
        /// unterliegenden Zeichenobjekt(Linien/Kreise..) oder vom ausgewählten DGM in der 
        /// Zeicheneinheit [m] zu bestimmen.
        /// </summary>
        /// <param name="dVerticalOffset">Vertikaler Offset aktuelle Ausruestungspunkt in [m].</param>
        public double EquipmentDeltaHeight(aldenor.DGM_VD.CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, eEquipmentReference eRefPoint, double dVerticalOffset)
        {
            // Same precedence as the overload above, but measured at the requested reference point
            // instead of the active one.
            if (clAldenorDGM_VD_Akt != null) return EquipmentDeltaHeightToDgm(clAldenorDGM_VD_Akt, eRefPoint, dVerticalOffset);
            else
                if (m_liSelectedFigures.Count > 0) return DeltaHeightToSelectedFigure(eRefPoint, dVerticalOffset);

            return double.NaN;
        }
        #endregion DGM.functions
        #region delete Equipment-Grafik-Teile
        /// <summary>
        /// Lösche die GPS-Positions-Grafik - Virtual.
        /// </summary>
        internal virtual void DeleteGpsPointPosition()
        {
            if (m_vdHDL_GpsPointPosition != null)
            {
                // The cast assumes the stored handle refers to a vdPolyface. The handle is cleared
                // after deletion so a second call does nothing.
                vdPolyface vdPL = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
                // Setting Deleted, then Update and Invalidate, removes the figure from the
                // document and asks for that area to be repainted.
                vdPL.Deleted = true;
                vdPL.Update();
                vdPL.Invalidate();

                m_vdHDL_GpsPointPosition = null;
            }
        }

        /// <summary>
        /// Lösche die Basepoint Grafik - Virtual.
        /// </summary>
        public virtual void DeleteBasePointPosition()
        {
            if (m_vdHDL_BasePointPosition != null)
            {
                // The cast assumes a vdPolyface, the same as in DeleteGpsPointPosition.
                vdPolyface vdPL = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition, typeof(vdPolyface));
                vdPL.Deleted = true;
                vdPL.Update();
                vdPL.Invalidate();

                m_vdHDL_BasePointPosition = null;
            }
            // Removing the base point graphic always removes the GPS graphic as well, even when no
            // base point graphic exists.
            DeleteGpsPointPosition();
        }
        
        /// <summary>
        /// Zeichne die Ausruestungs-Referenzpunktes-Grafik - Virtual.
        /// </summary>
        public virtual void DrawEquipmentReferencePoint()
        {
            return;
        }

        /// <summary>
        /// Loeschen und re-Zeichnen der Bezugspunktes-Grafik.
        /// </summary>
        public void ReDrawEquipmentReferencePoint()
        {
            // The old figure is removed through the library helper before redrawing, so that only
            // one reference point graphic exists at a time.
            if (m_vdHDL_EquipmentRefPoint != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHDL_EquipmentRefPoint);
                m_vdHDL_EquipmentRefPoint = null;
            }
            DrawEquipmentReferencePoint();
        }

        /// <summary>
        /// Loeschen der Ausruestungs-Referenzpunkte-Grafik.
        /// </summary>
        public void DeleteEquipmentReferencePoint()
        {
            if (m_vdHDL_EquipmentRefPoint != null)
            {
                // The handle is cleared after deletion, so repeated calls, for example from the
                // ShowEquipmentReferencePoint setter, do nothing.
                vdPolyface vdPL = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdPolyface));
                vdPL.Deleted = true;
                vdPL.Update();
                vdPL.Invalidate();

                m_vdHDL_EquipmentRefPoint = null;
            }
        }
        #endregion DeleteEquipment-Grafik-Teile.
        #region draw machine section Zeichne die Schnittgrafik
        /// <summary>
        /// Zeichne die Schnittgrafik der Ausruestung in Drehrichtung - Virtual.
        /// </summary>
        public virtual void DrawSchnitt(double dParRotation, eView eAktView)
        {
        }

        /// <summary>
        /// Schnittgrafik zuruecksetzen.
        /// </summary>
        /// <param name="bDGMon">DGM an oder aus.</param>
        public virtual void ReDrawSchnitt(bool bDGMon)
        {
            m_bDGM_On = bDGMon;
            // The section is redrawn with the last stored direction and view, so only the DGM flag
            // changes.
            DrawSchnitt(m_dMemLastRichtung, m_eAktView);
        }
        #endregion
        #endregion
    }
}
