/*
 * Models a tracked machine with a blade (the shield) and shows it in a VectorDraw 3-D document.
 * DataChanged takes each sensor update and positions the Cl_Shield, which derives the world points
 * of the blade, the crawler and the antennas; it also copies the shield's base point into
 * AktBasisPkt. Draw then rebuilds the shield and crawler block inserts at that pose, rotates them,
 * moves the marker spheres, redraws the DGM cut lines when the heading changes and points the
 * camera. Initialize_VD must run before any drawing, because the insert, marker and view methods
 * use the document and block names it stores. Height queries compare a chosen shield reference
 * point with a terrain model or with the selected figures. The object can also be written to and
 * read back from an XML file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.DGM_VD;
using obmeno.Util;
namespace talreLia
{
  public class Cl_Caterpillar : CL_BaseMachine
  {
    #region attributes
    /// <summary>
    /// Current base point of the machine. Initialize allocates it once, and later updates copy into
    /// it with Set, so any reference handed out by AktBasisPkt keeps tracking the latest value.
    /// </summary>
    internal aldenor.GEO.Point3D m_clAktBasePnt;
    /// <summary>
    /// Carries the blade geometry and its calibration. SetPosition turns the raw sensor values into
    /// world points, which every height query and drawing step reads.
    /// </summary>
    internal Cl_Shield m_clShield = new Cl_Shield();
    /// <summary>
    /// Position at which the reference-point sphere was last drawn. DrawEquipmentReferencePoint
    /// subtracts it from the new position to get the translation that moves the sphere, then stores
    /// the new position.
    /// </summary>
    internal aldenor.GEO.Point3D m_clLastShieldRefPoint = null;
    /// <summary>
    /// Last drawn position of the base-point sphere, used the same way for DrawBasePointPosition's
    /// translation. It is null until that sphere is first created.
    /// </summary>
    internal aldenor.GEO.Point3D m_clLastBasePointPosition = null;
    /// <summary>
    /// Last drawn position of the GPS sphere, the reference for the offset applied in
    /// DrawGpsPointPosition.
    /// </summary>
    internal aldenor.GEO.Point3D m_clLastGpsPointPosition = null;
    /// <summary>
    /// Default superstructure size as X, Y and Z scale for the block insert. Per the property
    /// comments that is length, width and height in metres, 3.2 by 1.5 by 1.5.
    /// </summary>
    internal aldenor.GEO.Point3D m_clSizeOberwagen = new aldenor.GEO.Point3D(3.2, 1.5, 1.5);
    /// <summary>
    /// Default crawler track size, 3.2 by 1.8 by 0.75, passed as the X, Y and Z scale of the track
    /// block insert.
    /// </summary>
    internal aldenor.GEO.Point3D m_clSizeKette = new aldenor.GEO.Point3D(3.2, 1.8, 0.75);

    /// <summary>
    /// Document handle of the superstructure insert. It is set by Insert_Caterpillar and nulled in
    /// Update_Caterpillar before reinsertion.
    /// </summary>
    internal vdHandle m_vdHDL_Caterpillar = null;
    /// <summary>
    /// Handle of the track insert, which sits in the same entity collection as the superstructure.
    /// </summary>
    internal vdHandle m_vdHDL_CaterpillarTrack = null;
    /// <summary>
    /// Handle of the shield insert, replaced on every Update_Shield.
    /// </summary>
    internal vdHandle m_vdHDL_Shield = null;
    /// <summary>
    /// Handle of the line drawn from the GPS position to the left antenna point. It is created and
    /// deleted together with the GPS sphere.
    /// </summary>
    internal vdHandle m_vdHDL_GpsStab = null;

    /// <summary>
    /// Holds both crawler inserts, so one EraseAll/RemoveAll pair clears them and one
    /// RotateElements_Z call turns them together.
    /// </summary>
    internal VectorDraw.Professional.vdCollections.vdEntities m_vdEnts_Caterpillar = null;
    /// <summary>
    /// Holds the shield insert so that Draw can rotate it about the shield base point and
    /// Update_Shield can erase it.
    /// </summary>
    internal VectorDraw.Professional.vdCollections.vdEntities m_vdEnts_Shield = null;

    /// <summary>
    /// Clip distance behind the blade, in metres. Only the lengthwise view uses it, subtracting it
    /// from the blade offset.
    /// </summary>
    internal double m_dClipDistShieldBack = 1.0;
    /// <summary>
    /// Clip distance in front of the blade, in metres. It is added to the blade offset in the
    /// lengthwise view.
    /// </summary>
    internal double m_dClipDistShieldFront = 1.0;

    /// <summary>
    /// Block names for the three inserts. They stay empty until Initialize_VD supplies them.
    /// </summary>
    internal string m_csBlockCaterpillar = String.Empty;
    internal string m_csBlockCaterpillarTrack = String.Empty;
    internal string m_csBlockShield = String.Empty;

    /// <summary>
    /// Layer names for the machine parts. The crawler parts and the base-point sphere go on the
    /// first; the shield, its reference sphere and the GPS markers go on the second.
    /// </summary>
    internal string m_csLayerCaterpillar = "GalvoNix_1";
    internal string m_csLayerShield = "GalvoNix_2";
    #endregion

    #region construction, destruction and initialization
    /// <summary>
    /// Initialize runs here, so every instance, including one built by XmlSerializer before it
    /// reads values, starts with allocated points and calibrated default shield dimensions.
    /// </summary>
    public Cl_Caterpillar()
    {
      Initialize();
    }

    #endregion

    #region properties
    /// <summary>
    /// Excluded from XML serialization, so the shield is neither written nor read back. A
    /// deserialized object keeps the shield set up by the constructor's Initialize.
    /// </summary>
    [XmlIgnore]
    public Cl_Shield Shield
    {
      get { return m_clShield; }
      set { m_clShield = value; }
    }

    [XmlIgnore]
    public override aldenor.GEO.Point3D AktBasisPkt
    {
      get { return m_clAktBasePnt; }
      // The setter copies the coordinates into the existing point instead of replacing the
      // reference, so holders of the old reference see the change.
      set { m_clAktBasePnt.Set(value); }
    }

    /// <summary>
    /// Returns True, if AktuellerBaggerAufnahmepunkt refers to a valid position in 3-D
    /// </summary>
    public override bool ActualEquipmentReferencePointDefinied
    {
      // Only the X coordinate is tested. A reference point whose X is NaN counts as undefined, and
      // a null shield also yields false.
      get
      {
        if (m_clShield != null)
          return !Double.IsNaN(m_clShield.ActualReferencePoint.X);
        else
          return false;
      }
    }

    public override aldenor.GEO.Point3D ActualEquipmentReferencePoint
    {
      // Returns a new point built from the shield's reference point, so a caller that changes it
      // does not move the shield. Without a shield it returns a freshly constructed point.
      get
      {
        if (m_clShield != null)
          return new aldenor.GEO.Point3D(m_clShield.ActualReferencePoint);
        else
          return new aldenor.GEO.Point3D();
      }
    }

    /// <summary>
    /// Length, width and hight of the superstructure
    /// </summary>
    public aldenor.GEO.Point3D Size_Superstructure
    {
      get { return m_clSizeOberwagen; }
      set { m_clSizeOberwagen = value; }
    }

    /// <summary>
    /// Length, width and hight of the caterpillar
    /// </summary>
    public aldenor.GEO.Point3D Size_Crawler
    {
      get { return m_clSizeKette; }
      set { m_clSizeKette = value; }
    }

    /// <summary>
    /// In model units (meter) for caterpillars.
    /// </summary>
    public double ClipDistanceShieldBack
    {
      get { return m_dClipDistShieldBack; }
      set { m_dClipDistShieldBack = value; }
    }

    /// <summary>
    /// In model units (meter) for shields.
    /// </summary>
    public double ClipDistanceShieldFront
    {
      get { return m_dClipDistShieldFront; }
      set { m_dClipDistShieldFront = value; }
    }

    #endregion

    #region methods
    /// <summary>
    /// Returns the current reference point of the shield(Closure)
    /// </summary>
    /// <param name="_eReference">Auto for automatic reference point</param>
    /// <returns></returns>
    public override aldenor.GEO.Point3D EquipmentReferencePoint(eEquipmentReference _eReference)
    {
      // Auto is resolved to m_eEquipmentAutoReference, the side that DrawRubberband last chose in
      // DataChanged. If the resolved value is none of Left, Middle or Right, the freshly
      // constructed point is returned unchanged.
      aldenor.GEO.Point3D clPnt = new aldenor.GEO.Point3D();

      eEquipmentReference eRefPoint = _eReference;
      if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;
      switch (eRefPoint)
      {
        case eEquipmentReference.Left:
          clPnt.Set(m_clShield.m_cl_Shield_WorldBottomLeft);
          break;
        case eEquipmentReference.Middle:
          clPnt.Set(m_clShield.ActualMidPoint);
          break;
        case eEquipmentReference.Right:
          clPnt.Set(m_clShield.m_cl_Shield_WorldBottomRight);
          break;
      }
      return clPnt;
    }

    /// <summary>
    /// insert blocks into drawing
    /// </summary>
    public override void Initialize()
    {
      // Fresh point objects are created here. Callers should take references to them only after
      // construction.
      m_clGPS_Position = new aldenor.GEO.Point3D();
      m_clAktBasePnt = new aldenor.GEO.Point3D();
      //--rechts--- .........links
      m_clShield.m_clDimensions.m_cl_GPS_AntennaLeft.Set(0, 0, 0);
      // The right antenna lies 1.5 to the -Y side of the left antenna, which is the origin of the
      // shield frame.
      m_clShield.m_clDimensions.m_cl_GPS_AntennaRight.Set(0, -1.5, 0);
      // bottom left corner to Base point
      m_clShield.m_clDimensions.m_cl_Shield_BottomLeft.Set(0.3, 0.5, -1.8);
      // bottom right corner to Base point
      m_clShield.m_clDimensions.m_cl_Shield_BottomRight.Set(0.3, -2, -1.8);

      // BasePoint
      m_clShield.m_clDimensions.m_cl_BasePoint_Caterpillar.Set(-0.6, -0.75, -0.8);
      // Superstructure and track share the same base offset from the shield base point. Both
      // inserts therefore start at corresponding world points, and only their scales differ.
      m_clShield.m_clDimensions.m_cl_BasePoint_CaterpillarTrack.Set(-0.6, -0.75, -0.8);
      // The width of 2.5 matches the corner offsets above: bottom left at Y 0.5 and bottom right
      // at Y -2 give 0.5 - (-2) = 2.5.
      m_clShield.m_clDimensions.m_dHight = 1.25;
      m_clShield.m_clDimensions.m_dWidth = 2.5;
      // Calibration comes last, after all offsets and sizes are set, so that it works from the
      // complete dimension set. Changing any dimension later requires calling it again.
      m_clShield.m_clDimensions.Calibration();
    }

    /// <summary>
    /// Entry point for each position update: GPS position, heading and the two tilt values. The
    /// shield computes its world points from them, the base point follows, and then the rubberband
    /// is redrawn, in Auto mode also choosing which blade side becomes the reference.
    /// </summary>
    public void DataChanged(aldenor.GEO.Point3D clNewPosition, double dNewRichtung,
      double dNewNeigung_X, double dNewNeigung_Y)
    {
      // When this base-class flag is set, the whole update is skipped, rubberband included, and
      // all positions keep their previous values.
      if (m_DoNotChangePoint) return;
      // Any exception during positioning is swallowed. The rubberband below is then drawn from
      // whatever shield positions were last computed.
      try
      {
        m_clGPS_Position.Set(clNewPosition);
        // The heading and both blade sensors arrive in degrees (broker Navi.UpdateValues, pilot
        // UpdateValues).
        m_clShield.SetPosition(clNewPosition, dNewNeigung_X, dNewNeigung_Y, dNewRichtung,
          aldenor.GEO.eAldenorUnitAngle.Degree);
        // Copied after SetPosition, because the shield's base point is only current once
        // SetPosition has run.
        m_clAktBasePnt.Set(m_clShield.m_cl_Shield_BasePoint);
      }
      catch (Exception)
      {
      }

      // In Auto mode DrawRubberband receives both bottom corners and writes back the side it
      // picked through ref. That choice is then handed to the shield so that its reference point
      // follows it.
      if (m_eEquipmentReference == eEquipmentReference.Auto)
      {
        DrawRubberband(m_clShield.ShieldPosition_WorldBottomLeft, m_clShield.ShieldPosition_WorldBottomRight, 
          ref m_eEquipmentAutoReference);
        m_clShield.AutoReferencePointPosition = m_eEquipmentAutoReference;
      }
      else
      {
        // With a fixed reference choice, only the shield's current reference point is passed.
        DrawRubberband(m_clShield.ActualReferencePoint);
      }
    }

    /// <summary>
    /// Height of the shield reference point [Global model/DGM] and the aldenorDGM [from a previously calculated and stored start model]; 
    /// entered in-model units, i.e. meters; 
    /// if a Y-path has been previously selected, the positive direction of  must point similarly upwards.
    /// returns difference between shield height and DGM height
    /// </summary>
    /// <param name="dVerticalOffset">Allows an offset to the shield height for fine tuning (in model units: meters); usually 0</param>
    public double ShieldDeltaHeightToDgm(CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, double dVerticalOffset)
    {
      // Returns NaN when no terrain model is given or when the model cannot interpolate a height
      // at the point, for example outside its triangles.
      if (clAldenorDGM_VD_Akt == null) return Double.NaN;
      // Works on copies: InterpolPktHoehe replaces the Z of clRefPointDgm with the terrain height,
      // while clPntOgOben_Ist keeps the blade height. m_nIndTriang is passed by ref and shared
      // across calls.
      aldenor.GEO.Point3D clPntOgOben_Ist = new aldenor.GEO.Point3D(m_clShield.ActualReferencePoint);
      aldenor.GEO.Point3D clRefPointDgm = new aldenor.GEO.Point3D(clPntOgOben_Ist);
      if (!clAldenorDGM_VD_Akt.InterpolPktHoehe(clRefPointDgm, ref m_nIndTriang)) return Double.NaN;
      // Positive means the blade is above the surface. For example, a blade Z of 101.20 over a
      // terrain Z of 100.95 with offset 0 gives +0.25.
      double dHoehenDifferenz = clPntOgOben_Ist.Z - clRefPointDgm.Z + dVerticalOffset;
      return dHoehenDifferenz;
    }

    /// <summary>
    /// Height of the shield reference point [Global model/DGM] and the aldenorDGM [from a previously calculated and stored start model]; 
    /// entered in-model units, i.e. meters; 
    /// if a Y-path has been previously selected, the positive direction of  must point similarly upwards.
    /// returns difference between shield height and DGM height
    /// </summary>
    /// <param name="dVerticalOffset">Allows an offset to the shield height for fine tuning (in model units: meters); usually 0</param>
    public double ShieldDeltaHeightToDgm(CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, eEquipmentReference _eRefPoint, double dVerticalOffset)
    {
      // Same calculation as the overload above, but for an explicit reference choice. Auto
      // resolves to the stored automatic side.
      if (clAldenorDGM_VD_Akt == null) return Double.NaN;
      // determine the reference point
      aldenor.GEO.Point3D clRefPoint = new aldenor.GEO.Point3D();
      eEquipmentReference eRefPoint = _eRefPoint;
      if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;
      switch (eRefPoint)
      {
        case eEquipmentReference.Left:
          clRefPoint.Set(m_clShield.m_cl_Shield_WorldBottomLeft);
          break;
        case eEquipmentReference.Middle:
          clRefPoint.Set(m_clShield.ActualMidPoint);
          break;
        case eEquipmentReference.Right:
          clRefPoint.Set(m_clShield.m_cl_Shield_WorldBottomRight);
          break;
      } // switch

      // If the resolved choice matches no case, clRefPoint stays freshly constructed and the
      // terrain is interpolated at that point.
      aldenor.GEO.Point3D clRefPointDgm = new aldenor.GEO.Point3D(clRefPoint);
      if (!clAldenorDGM_VD_Akt.InterpolPktHoehe(clRefPointDgm, ref m_nIndTriang)) return Double.NaN;
      double dHoehenDifferenz = clRefPoint.Z - clRefPointDgm.Z + dVerticalOffset;
      return dHoehenDifferenz;
    }

    /// <summary>
    /// Height difference between Earth shield model and the last DGM.
    /// Entered in-model units, i.e. meters; 
    /// if a Y-path has been previously selected, the positive direction of  must point similarly upwards.
    /// returns difference between shield height and DGM height
    /// </summary>
    /// <param name="eRefPoint"></param>
    /// <param name="dVerticalOffset">Allows an offset to the shield height for fine tuning (in model units: meters); usually 0</param>
    public double ShieldDeltaHeightToDgm(eEquipmentReference eRefPoint, double dVerticalOffset)
    {
      // Uses the terrain model stored in the base class. Without one the result is NaN and the
      // other overload is not called.
      if (m_clAldenorDGM_VD_Akt == null) return Double.NaN;
      return ShieldDeltaHeightToDgm(m_clAldenorDGM_VD_Akt, eRefPoint, dVerticalOffset);
    }

    /// <summary>
    /// Height difference between DGM and shield model. The DGM can be an earth model or another one.
    /// Entered in-model units, i.e. meters; 
    /// if a Y-path has been previously selected, the positive direction of  must point similarly upwards.
    /// returns difference between shield height and DGM height
    /// </summary>
    /// <param name="dVerticalOffset">Allows an offset to the shield height for fine tuning (in model units: meters); usually 0</param>
    public double ShieldDeltaHeight(CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, double dVerticalOffset)
    {
      // Prefers the terrain model. Without one it falls back to the selected figures, and only
      // when neither is present does it return NaN.
      if (clAldenorDGM_VD_Akt != null)
        return ShieldDeltaHeightToDgm(clAldenorDGM_VD_Akt, dVerticalOffset);
      else if (m_liSelectedFigures.Count > 0)
        // ummodell
        return DeltaHeightToSelectedFigure(dVerticalOffset);
      else
        return Double.NaN;
    }

    /// <summary>
    /// Height difference between shield and DGM or an other model.
    /// Entered in-model units, i.e. meters; 
    /// if a Y-path has been previously selected, the positive direction of  must point similarly upwards.
    /// returns difference between shield height and DGM height
    /// </summary>
    /// <param name="dVerticalOffset">Allows an offset to the shield height for fine tuning (in model units: meters); usually 0</param>
    public double ShieldDeltaHeight(CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, 
      eEquipmentReference eRefPoint, double dVerticalOffset)
    {
      // Same fallback order as the overload above, with the reference choice passed through to
      // whichever comparison is used.
      if (clAldenorDGM_VD_Akt != null)
        return ShieldDeltaHeightToDgm(clAldenorDGM_VD_Akt, eRefPoint, dVerticalOffset);
      else if (m_liSelectedFigures.Count > 0)
        // ummodell
        return DeltaHeightToSelectedFigure(eRefPoint, dVerticalOffset);
      else
        return Double.NaN;
    }

    /// <summary>
    /// Height of the current shield reference point [model].
    /// in model units (meters).
    /// </summary>
    /// <param name="eRefPoint"></param>
    /// <returns></returns>
    public double ShieldHeightNN(eEquipmentReference _eRefPoint)
    {
      // Returns the raw Z of the chosen blade point, with no terrain involved. Auto resolves to
      // the stored automatic side.
      eEquipmentReference eRefPoint = _eRefPoint;
      if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;
      switch (eRefPoint)
      {
        case eEquipmentReference.Left:
          return m_clShield.m_cl_Shield_WorldBottomLeft.Z;
        case eEquipmentReference.Middle:
          return m_clShield.ActualMidPoint.Z;
        case eEquipmentReference.Right:
          return m_clShield.m_cl_Shield_WorldBottomRight.Z;
      }
      // Reached when the resolved choice is none of the three sides; the blade midpoint's height
      // serves as the default.
      return m_clShield.ActualMidPoint.Z;
    }

    /// <summary>
    /// Select the next shield reference point.
    /// </summary>
    /// <returns></returns>
    public override eEquipmentReference IncrementEquipmentReferencePoint()
    {
      // The base class advances m_eEquipmentReference. The shield gets the new value so that its
      // ActualReferencePoint, and with it every drawing and height query, switches at once.
      base.IncrementEquipmentReferencePoint();
      if (m_clShield != null) m_clShield.ReferencePointPosition = m_eEquipmentReference;
      return m_eEquipmentReference;
    }

    #region views
    #region 3-D design
    #region graphics initialization
    /// <summary>
    /// required for 3d design graphics
    /// push vdDocument from vdView
    /// </summary>
    /// <param name="doc">vdDocument from OBMENO.Util.CL_IAFZW.... .VD_Dokument</param>
    public void Initialize_VD(vdDocument vdDoc, string csBlockOberwagen, string csBlockKette, string csBlockShield, int nPickSize)
    {
      // Must be called before Draw or any insert method, because they all reach the document
      // through m_vdDocument and use the block names stored here. The selected-figure list
      // receives the same document.
      m_vdDocument = vdDoc;
      m_liSelectedFigures.m_vdDocument = vdDoc;
      m_csBlockCaterpillar = csBlockOberwagen;
      m_csBlockCaterpillarTrack = csBlockKette;
      m_csBlockShield = csBlockShield;
      // Sets the pick size on the document's global render properties, so it applies to the whole
      // document and not only to this machine.
      m_vdDocument.GlobalRenderProperties.PickSize = nPickSize;
    }

    #endregion

    #region insert and update of the machine and shield elements into the drawing
    private void Insert_Shield()
    {
      try
      {
        // The shield block is placed at the shield base point with no rotation. It is scaled by
        // the width on both X and Y and by the height on Z; Draw applies the rotations afterwards.
        m_vdHDL_Shield =
          aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockShield,
          m_clShield.m_cl_Shield_BasePoint, m_clShield.m_clDimensions.m_dWidth,
          m_clShield.m_clDimensions.m_dWidth, m_clShield.m_clDimensions.m_dHight, 0, m_csLayerShield, null);
        // The new insert is fetched through its handle to set a black pen and alpha transparency
        // from m_nTransparency. It then goes into m_vdEnts_Shield so later erases and rotations
        // reach it.
        var vdIns = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Shield, typeof(vdInsert));
        vdIns.PenColor.FromSystemColor(System.Drawing.Color.Black);
        vdIns.PenColor.AlphaBlending = (byte)m_nTransparency;
        vdIns.TransparencyMethod = vdFigure.TransparencyMethodEnum.Alpha;
        vdIns.Update(); vdIns.Invalidate();

        // The collection is created lazily on the first insert and reused afterwards.
        if (m_vdEnts_Shield == null) m_vdEnts_Shield = new VectorDraw.Professional.vdCollections.vdEntities();
        m_vdEnts_Shield.AddItem(vdIns);
      }
      catch { Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Shield"); }
    }

    /// <summary>
    /// Erases and removes the previous insert before inserting a new one at the current base point.
    /// Draw applies absolute rotation angles each frame, so a fresh, unrotated insert is needed to
    /// keep rotations from adding up.
    /// </summary>
    private void Update_Shield()
    {
      if (m_vdEnts_Shield != null)
      {
        m_vdEnts_Shield.EraseAll();
        m_vdEnts_Shield.RemoveAll();
        m_vdHDL_Shield = null;
      }
      Insert_Shield();
    }

    /// <summary>
    /// Inserts two blocks, superstructure and track, each at its own world base point and scaled by
    /// its size field. Both go into one collection on the crawler layer.
    /// </summary>
    private void Insert_Caterpillar()
    {
      if (m_vdEnts_Caterpillar == null) m_vdEnts_Caterpillar = new VectorDraw.Professional.vdCollections.vdEntities();
      vdInsert vdIns;
      // Each insert has its own try block, so a failure on the superstructure is logged and the
      // track insert is still attempted.
      try
      {
        m_vdHDL_Caterpillar =
          aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockCaterpillar,
          m_clShield.m_cl_Caterpillar_WorldBasePoint,
          m_clSizeOberwagen.X, m_clSizeOberwagen.Y, m_clSizeOberwagen.Z, 0, m_csLayerCaterpillar, null);
        vdIns = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_Caterpillar, typeof(vdInsert));
        vdIns.PenColor.FromSystemColor(Color.Black);
        vdIns.PenColor.AlphaBlending = (byte)m_nTransparency;
        vdIns.TransparencyMethod = vdFigure.TransparencyMethodEnum.Alpha;
        vdIns.Update(); vdIns.Invalidate();
        m_vdEnts_Caterpillar.AddItem(vdIns);
      }
      catch { Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Caterpillar"); }

      try
      {
        m_vdHDL_CaterpillarTrack =
          aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, m_csBlockCaterpillarTrack,
          m_clShield.m_cl_CaterpillarTrack_WorldBasePoint,
          m_clSizeKette.X, m_clSizeKette.Y, m_clSizeKette.Z, 0, m_csLayerCaterpillar, null);
        vdIns = (vdInsert)m_vdDocument.FindFromHandle(m_vdHDL_CaterpillarTrack, typeof(vdInsert));
        vdIns.PenColor.FromSystemColor(Color.Black);
        vdIns.PenColor.AlphaBlending = (byte)m_nTransparency;
        vdIns.TransparencyMethod = vdFigure.TransparencyMethodEnum.Alpha;
        vdIns.Update(); vdIns.Invalidate();
        m_vdEnts_Caterpillar.AddItem(vdIns);
      }
      catch { Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Caterpillar"); }
    }

    /// <summary>
    /// Clears both crawler inserts and their handles. They are reinserted only while DrawOberwagen
    /// is set, otherwise the crawler disappears from the drawing.
    /// </summary>
    private void Update_Caterpillar()
    {
      if (m_vdEnts_Caterpillar != null)
      {
        m_vdEnts_Caterpillar.EraseAll();
        m_vdEnts_Caterpillar.RemoveAll();
        m_vdHDL_Caterpillar = null;
        m_vdHDL_CaterpillarTrack = null;
      }

      if (DrawOberwagen) Insert_Caterpillar();
    }

    #endregion

    #region position of the reference points and the orientation line
    /// <summary>
    /// Machine assumption of the shield
    /// </summary>
    public void DrawBasePointPosition()
    {
      //--------------------------------------------------------remarks
      // If this external sphere is drawn, the internal ground surface must be drawn;
      // Alternatively, the sphere should not be drawn
      // The circle to the shield-AF should not be pulled on a ground surface:
      // Appear to the center not up, because the dgm is in the way!
      //--------------------------------------------------------end remarks
      double dHoh = 0.0; // so short before the not pulling ground
      // The base-point sphere is placed at AktBasisPkt. dHoh is 0, so the Z lift added here and
      // again below changes nothing.
      aldenor.GEO.Point3D clBasePointPos = new aldenor.GEO.Point3D(AktBasisPkt.X, AktBasisPkt.Y, AktBasisPkt.Z + dHoh);

      // The sphere is created only once. Later calls move the existing polyface by the difference
      // from the last drawn position instead of rebuilding it.
      if (m_vdHDL_BasePointPosition == null)
      {
        // spheres are created only when BasePointPosition has not been created seit
        m_clLastBasePointPosition = new aldenor.GEO.Point3D(clBasePointPos.X, clBasePointPos.Y,
          clBasePointPos.Z + dHoh);
        m_vdHDL_BasePointPosition = CL_aldenorVDRAW.CreateSphere(m_vdDocument, m_clLastBasePointPosition,
          m_dRadiusEquipmentRefPoint, m_csLayerCaterpillar, Color.Red, null);
      }
      else
      {
        // otherwise a 'translation' is enough
        aldenor.GEO.Point3D clNewPos = new aldenor.GEO.Point3D(clBasePointPos.X, clBasePointPos.Y,
          clBasePointPos.Z + dHoh);
        // Translation from the last drawn position to the new one. For example, going from (10,
        // 20, 5) to (10.5, 20, 5.2) gives an offset of (0.5, 0, 0.2).
        VectorDraw.Geometry.gPoint clOffset = new VectorDraw.Geometry.gPoint(
          clNewPos.X - m_clLastBasePointPosition.X,
          clNewPos.Y - m_clLastBasePointPosition.Y,
          clNewPos.Z - m_clLastBasePointPosition.Z);
        // The stored position is updated before the transform is applied, so the next call
        // measures from where the sphere now is.
        m_clLastBasePointPosition.Set(clNewPos);
        VectorDraw.Geometry.Matrix clTransformMatrix = new VectorDraw.Geometry.Matrix();
        clTransformMatrix.IdentityMatrix();
        clTransformMatrix.Offset = clOffset;
        VectorDraw.Professional.vdFigures.vdPolyface clVdPface =
          (VectorDraw.Professional.vdFigures.vdPolyface)
          m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition,
          typeof(VectorDraw.Professional.vdFigures.vdPolyface));
        clVdPface.Transformby(clTransformMatrix);
        clVdPface.Update(); clVdPface.Invalidate();
      }

      // The GPS marker is only drawn together with the base-point sphere, and only when its own
      // flag is set.
      if (m_bDrawGpsPointPosition) DrawGpsPointPosition();
    }

    /// <summary>
    /// erase Base point position
    /// </summary>
    public override void DeleteBasePointPosition()
    {
      // Marks the sphere deleted and nulls its handle, so the next DrawBasePointPosition creates a
      // new sphere. The GPS marker and its line are removed too.
      if (m_vdHDL_BasePointPosition != null)
      {
        vdPolyface clVdPface = (vdPolyface)m_vdDocument.FindFromHandle(m_vdHDL_BasePointPosition, typeof(vdPolyface));
        clVdPface.Deleted = true; clVdPface.Update(); clVdPface.Invalidate();
        m_vdHDL_BasePointPosition = null;
      }
      DeleteGpsPointPosition();
    }

    /// <summary>
    /// Position of the shield.
    /// </summary>
    public override void DrawEquipmentReferencePoint()
    {
      // Nothing is drawn while the reference point is hidden, and no sphere is drawn while any
      // coordinate of the reference point is NaN.
      if (!m_bShowEquipmentReferencePoint) return;
      try
      {
        aldenor.GEO.Point3D clPos = m_clShield.ActualReferencePoint;
        if ((Double.IsNaN(clPos.X)) || (Double.IsNaN(clPos.Y)) || (Double.IsNaN(clPos.Z))) return;
        // A sphere is created on first use. Later calls translate it by the difference between the
        // new reference point and m_clLastShieldRefPoint, and any exception is swallowed.
        if (m_vdHDL_EquipmentRefPoint == null)
        {
          // Crates spheres only if ActualReferencePoint has not been created yet
          m_clLastShieldRefPoint = new aldenor.GEO.Point3D(m_clShield.ActualReferencePoint);
          m_vdHDL_EquipmentRefPoint = CL_aldenorVDRAW.CreateSphere(m_vdDocument, clPos,
            m_dRadiusEquipmentRefPoint, m_csLayerShield, Color.Red, null);
        }
        else
        {
          // Otherwise, an 'translation' is enough
          aldenor.GEO.Point3D clNewPos = new aldenor.GEO.Point3D(clPos);
          // Offset from the last drawn reference point to the current one. It is computed before
          // m_clLastShieldRefPoint is overwritten.
          VectorDraw.Geometry.gPoint clOffset = new VectorDraw.Geometry.gPoint(
            clNewPos.X - m_clLastShieldRefPoint.X,
            clNewPos.Y - m_clLastShieldRefPoint.Y,
            clNewPos.Z - m_clLastShieldRefPoint.Z);
          m_clLastShieldRefPoint.Set(m_clShield.ActualReferencePoint);
          VectorDraw.Geometry.Matrix clTransformMatrix = new VectorDraw.Geometry.Matrix();
          clTransformMatrix.IdentityMatrix();
          clTransformMatrix.Offset = clOffset;
          VectorDraw.Professional.vdFigures.vdPolyface clVdPface =
            (VectorDraw.Professional.vdFigures.vdPolyface)
            m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint,
            typeof(VectorDraw.Professional.vdFigures.vdPolyface));
          clVdPface.Transformby(clTransformMatrix);
          clVdPface.Update(); clVdPface.Invalidate();
        }
      }
      catch { }
    }

    /// <summary>
    /// Position of the Crosswiseflowers/-blades, 
    /// but here not used!
    /// </summary>
    public void DrawShieldReferencePoint_Circle()
    {
      // Draws the reference point as a red circle of radius 0.5 on the shield layer. A new circle
      // is created when the handle is null; otherwise the existing entity's center is moved.
      vdCircle vdCir;
      aldenor.GEO.Point3D clPos = m_clShield.ActualReferencePoint;
      gPoint clPt = new gPoint(clPos.X, clPos.Y, clPos.Z);
      vdLayer vdLyr = CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, m_csLayerShield);
      if (m_vdHDL_EquipmentRefPoint == null)
      {
        vdCir = new vdCircle();
        vdCir.SetUnRegisterDocument(m_vdDocument);
        vdCir.setDocumentDefaults();
        vdCir.Layer = vdLyr;
        vdCir.Center = new gPoint(clPt);
        vdCir.Radius = 0.5;
        vdCir.ExtrusionVector = new Vector(0.4826, 0.4735, 0.7368);
        vdCir.PenColor.FromSystemColor(System.Drawing.Color.Red);
        CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, vdCir);
        m_vdHDL_EquipmentRefPoint = vdCir.Handle;
      }
      else
      {
        vdCir = (vdCircle)m_vdDocument.FindFromHandle(m_vdHDL_EquipmentRefPoint, typeof(vdCircle));
        vdCir.Center.SetValue(clPt.x, clPt.y, clPt.z);
        vdCir.Update(); vdCir.Invalidate();
      }
    }

    private void DrawGpsPointPosition()
    {
      // dHoh is 0, so the GPS sphere sits exactly at the GPS position.
      double dHoh = 0.0; // so little before the not pushing earth
      aldenor.GEO.Point3D clGpsPointPos = new aldenor.GEO.Point3D(m_clGPS_Position.X, m_clGPS_Position.Y,
        m_clGPS_Position.Z + dHoh);
      // World position of the left antenna's bottom point, the far end of the line from the GPS
      // sphere.
      aldenor.GEO.Point3D clAnt = new aldenor.GEO.Point3D(Shield.m_cl_Shield_WorldAntennaLeftBottom.X,
        Shield.m_cl_Shield_WorldAntennaLeftBottom.Y,
        Shield.m_cl_Shield_WorldAntennaLeftBottom.Z);

      // On first use, creates a blue sphere at the GPS position and a blue line from there to the
      // antenna point. Both handles are kept for later updates.
      if (m_vdHDL_GpsPointPosition == null)
      {
        // schaffen der Kugeln, weil GpsPointPosition noch nicht geschaffen wurde
        m_clLastGpsPointPosition = new aldenor.GEO.Point3D(clGpsPointPos);
        m_vdHDL_GpsPointPosition = CL_aldenorVDRAW.CreateSphere(m_vdDocument,
          m_clLastGpsPointPosition,
          m_dRadiusEquipmentRefPoint, m_csLayerShield, Color.Blue, null);
        // Create stab line
        m_vdHDL_GpsStab = CL_aldenorVDRAW.CreateLine(m_vdDocument,
          clGpsPointPos, clAnt,
          m_csLayerShield, Color.Blue, null);
      }
      else
      {
        // otherwise, an ''translation'' is enough
        aldenor.GEO.Point3D clNewPos = new aldenor.GEO.Point3D(clGpsPointPos);
        // The sphere is moved by the translation from its last position. The line, whose two ends
        // can move independently, instead gets both end points set directly.
        gPoint clOffset = new gPoint(
          clNewPos.X - m_clLastGpsPointPosition.X,
          clNewPos.Y - m_clLastGpsPointPosition.Y,
          clNewPos.Z - m_clLastGpsPointPosition.Z);
        m_clLastGpsPointPosition.Set(clNewPos);
        Matrix clTransformMatrix = new Matrix();
        clTransformMatrix.IdentityMatrix();
        clTransformMatrix.Offset = clOffset;
        vdPolyface clVdPface =
          (vdPolyface)
          m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
        clVdPface.Transformby(clTransformMatrix);
        clVdPface.Update(); clVdPface.Invalidate();
        // move stab line
        vdLine vdLin = (vdLine)m_vdDocument.FindFromHandle(m_vdHDL_GpsStab, typeof(vdLine));
        vdLin.StartPoint.SetValue(clGpsPointPos.X, clGpsPointPos.Y, clGpsPointPos.Z);
        vdLin.EndPoint.SetValue(clAnt.X, clAnt.Y, clAnt.Z);
        vdLin.Update(); vdLin.Invalidate();
      } //else
    }

    /// <summary>
    /// Delete GPS point's position adn stab-line
    /// </summary>
    internal override void DeleteGpsPointPosition()
    {
      // Each marker is marked deleted and its handle nulled on its own, so a missing sphere or
      // line is skipped. The next DrawGpsPointPosition recreates both.
      if (m_vdHDL_GpsPointPosition != null)
      { // Delete sphere
        vdPolyface clVdPface = (vdPolyface)
          m_vdDocument.FindFromHandle(m_vdHDL_GpsPointPosition, typeof(vdPolyface));
        clVdPface.Deleted = true; clVdPface.Update(); clVdPface.Invalidate();
        m_vdHDL_GpsPointPosition = null;
      }
      if (m_vdHDL_GpsStab != null)
      { // delete stabbing lines
        vdLine clVdLin = (vdLine)m_vdDocument.FindFromHandle(m_vdHDL_GpsStab, typeof(vdLine));
        clVdLin.Deleted = true; clVdLin.Update(); clVdLin.Invalidate();
        m_vdHDL_GpsStab = null;
      }
    }

    #endregion

    #region draw der DGM-Schnittlinien
    /// <summary>
    /// Berechnet die Schnittlinien
    /// Muss sich schneiden!
    /// </summary>
    /// <param name="dParRotation">in Degree !</param>
    public override void DrawSchnitt(double dParRotation, eView eAktView)
    {
      // Cut lines are computed from the current reference point and the blade's bottom-right world
      // point, using the base-class overload.
      DrawSchnitt(dParRotation, eAktView, m_clShield.ActualReferencePoint,
        m_clShield.m_cl_Shield_WorldBottomRight);
    }
    #endregion

    #region Draw des gesamten 3D-Entwurfes
    /// <summary>
    /// Draw the design elements:
    /// GPS, Bucket, Shield and Roof-points, Crosswise bucket flowers/blades,
    /// The longitud and length line,
    /// the new RealTime-Orientation-Line, 
    /// and the cut lines of the grounds.
    /// </summary>
    public override void Draw(bool bRegenView, eView eAktView,
      double dRichtung, bool _bDrawSchnitt)
    {
      // Draw order matters: the shield is rebuilt and rotated, then the crawler, and only then the
      // markers, orientation lines, cut lines and camera, which all read the updated positions.
      m_eAktView = eAktView;
      // Cut lines are only requested when the caller asks for them and the DGM is switched on.
      bool bDrawSchnitt = _bDrawSchnitt && m_bDGM_On;
      Update_Shield();
      // Rotations are applied about the shield base point, first about Y with the calibrated X
      // tilt and then about X with the negated calibrated Y tilt, both in radians. The measured
      // heading about Z comes last.
      RotateElements_Y(m_clShield.m_clTiltCalibrationX.NormalizedAngle(
        m_clShield.m_dMeasured_X_Degree,
        eAldenorUnitAngle.Radiant),
        m_clShield.m_cl_Shield_BasePoint, m_vdEnts_Shield);
      RotateElements_X(-m_clShield.m_clTiltCalibrationY.NormalizedAngle(
        m_clShield.m_dMeasured_Y_Degree,
        eAldenorUnitAngle.Radiant),
        m_clShield.m_cl_Shield_BasePoint, m_vdEnts_Shield);
      RotateElements_Z(m_clShield.m_dMeasured_Rotation_Degree, m_clShield.m_cl_Shield_BasePoint, m_vdEnts_Shield);
      // The crawler gets only the heading rotation, about its own world base point, with no tilt.
      Update_Caterpillar();
      RotateElements_Z(m_clShield.m_dMeasured_Rotation_Degree, m_clShield.m_cl_Caterpillar_WorldBasePoint, m_vdEnts_Caterpillar);
      DrawEquipmentReferencePoint();
      if (m_bShowBasePointPosition) DrawBasePointPosition();
      // An orientation line through the reference point is drawn for each of the lengthwise and
      // crosswise views that is on.
      if (ViewStatus.ViewIsOn(eView.Lengthwise, eAktView))
        m_liSelectedFigures.DrawOrientationLine(ActualEquipmentReferencePoint,
          dRichtung, m_eUnitAngles, eView.Lengthwise);
      if (ViewStatus.ViewIsOn(eView.Crosswise, eAktView))
        m_liSelectedFigures.DrawOrientationLine(ActualEquipmentReferencePoint,
          dRichtung, m_eUnitAngles, eView.Crosswise);
      //--------------------------------------------
      if (bDrawSchnitt)
      {
        // Cut lines are recomputed only when the heading differs from the one last used and a
        // terrain model exists. With an unchanged heading the existing lines stay, even if the
        // machine has moved.
        if ((m_dMemLastRichtung != dRichtung) &&
          // uses the updated shield position and new earth surface
          (m_clAldenorDGM_VD_Akt != null))
        {
          m_dMemLastRichtung = dRichtung;
          DrawSchnitt(dRichtung, eAktView);
        }
      } // if bDrawSchnitt

      // The camera is set after all geometry has moved, so it follows the current base point and
      // reference point.
      SetView(dRichtung, eAktView);

      //--------------------------------------------
      m_nCount_ClearDocument++;
      // Erased items are cleared on every frame. The document's garbage collector runs every
      // m_nLimit_ClearDocument × 10 frames, so a limit of 5 triggers it every 50 calls, and the
      // counter then restarts.
      m_vdDocument.ClearEraseItems();
      if (m_nCount_ClearDocument % (m_nLimit_ClearDocument * 10) == 0)
      {
        m_vdDocument.GarbageCollector();
        m_vdDocument.GarbageCollector();
        m_nCount_ClearDocument = 0;
      }
      m_vdDocument.Redraw(true);
    }

    /// <summary>
    /// Deletes all graphic components of the excavator
    /// </summary>
    public override void DeleteMe()
    {
      // Removes the crawler and shield inserts and their block entities, then the reference and
      // base-point markers, which also removes the GPS marker. Erased items are cleared last if a
      // document is set.
      if (m_vdEnts_Caterpillar != null)
      {
        m_vdEnts_Caterpillar.EraseAll();
        m_vdEnts_Caterpillar.RemoveAll();
      }
      if (m_vdEnts_Shield != null)
      {
        m_vdEnts_Shield.EraseAll();
        m_vdEnts_Shield.RemoveAll();
      }
      Delete_BlockEntity(m_csBlockCaterpillar);
      Delete_BlockEntity(m_csBlockShield);

      DeleteEquipmentReferencePoint();
      DeleteBasePointPosition();
      if (m_vdDocument != null)
        m_vdDocument.ClearEraseItems();
    }
    #endregion

    #region diverse Einstellungen
    internal override void iSetVisibilityOfDgmCutSpur(eView eNewView)
    {
      // Cut lines can only show in the lengthwise or crosswise view. The offset cut additionally
      // needs a non-zero vertical offset.
      bool bLw_Cw = eNewView == eView.Crosswise || eNewView == eView.Lengthwise;
      bool bIsOn = m_bDGM_On & bLw_Cw;
      bool bIsOnOffset = (bLw_Cw) && m_bDGM_On && (m_clOffsetParameter.m_dVertDist != 0.0);
      // The last FreezeLayer argument hides when true. For a lengthwise view with the DGM on and a
      // vertical offset of 0, the lengthwise cut shows, its offset layer is hidden, and both
      // crosswise layers are hidden.
      if (eNewView == eView.Lengthwise)
      {
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, !bIsOn);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, !bIsOnOffset);
        // other DGM (LW or CW) must be off
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, true);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, true);
      }
      else if (eNewView == eView.Crosswise)
      {
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, !bIsOn);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, !bIsOnOffset);
        // andere Dgm (lw oder cw) soll aus sein
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, true);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, true);
      }
      else
      {
        // Any other view hides all four cut layers.
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_CW_DGM1, true);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_CW_DGM1, true);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCut_LW_DGM1, true);
        m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, m_csLayerOfCutOffset_LW_DGM1, true);
      }
    }

    public override void SetVisibilityOfSelectedFigure(eView eNewView)
    {
      // The base class handles the selected figures first; the DGM cut-line visibility for the new
      // view follows.
      base.SetVisibilityOfSelectedFigure(eNewView);
      SetVisibilityOfDgmCutSpur(eNewView);
    }
    #endregion

    #region views
    /// <summary>
    /// Edits and displays the given view.
    /// </summary>
    public void SetView_SingleView(double dParRotation, eView eAktView)
    {
      // Configures the single non-split layout for one view: Top recenters on the blade,
      // Top_Forward turns the view with the heading, and lengthwise and crosswise build a vertical
      // section plane through the base point and clip it.
      gPoint vdTmpPt1 = new gPoint();
      gPoint vdTmpPt2 = new gPoint();
      gPoint vdTmpPt3 = new gPoint();
      double dRichtung_rad = 0.0;
      // Orientation lines for views other than the current one are removed.
      if (eAktView != eView.Crosswise) m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
      if (eAktView != eView.Lengthwise) m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);
      if (m_vdDocument.RenderMode != m_eRenderMode) m_vdDocument.RenderMode = m_eRenderMode;
      if (eAktView == eView.Start_3D)
      {
      }
      else if (eAktView == eView.Top)
      {
        // Clipping is turned off in Top view, with -1 as the viewport ID used for the single
        // layout.
        ClipViewOff(-1);
        if (m_bAutoZoomCenter)
        {
          // Auto-centering measures how far the blade's reference point is from the current view
          // center on X and Y.
          double dDiffX = Math.Abs(m_vdDocument.ActiveLayOut.
            ViewCenter.x - m_clShield.ActualReferencePoint.X);
          double dDiffY = Math.Abs(m_vdDocument.ActiveLayOut.
            ViewCenter.y - m_clShield.ActualReferencePoint.Y);
          double dTemp = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
          double dRangeViewY = dTemp;
          double dRangeViewX = dTemp;

          // On a wider-than-tall display the vertical range is shrunk by m_dRangeAutoZoom and the
          // horizontal range widened by the aspect ratio. With ViewSize 100, display 800×600 and
          // factor 0.8: Y range 40, X range 66.67 - 10 = 56.67.
          if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
          {
            dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
            dRangeViewX = dRangeViewX * m_vdDocument.ActiveLayOut.DisplayWidth / 
              m_vdDocument.ActiveLayOut.DisplayHeight;
            dRangeViewX = dRangeViewX - (dTemp - dRangeViewY);
          }
          else
          {
            dRangeViewX = dRangeViewX * m_dRangeAutoZoom;
            dRangeViewY = dRangeViewY * m_vdDocument.ActiveLayOut.DisplayHeight / 
              m_vdDocument.ActiveLayOut.DisplayWidth;
            dRangeViewY = dRangeViewY - (m_vdDocument.ActiveLayOut.ViewSize - dRangeViewX);
          }
          // The view is recentered on the reference point only when it leaves that range, so small
          // movements do not jitter the view. The view center keeps its Z.
          if (dDiffX > dRangeViewX || dDiffY > dRangeViewY)
          {
            gPoint vdTmpPt = new gPoint(m_clShield.ActualReferencePoint.X, 
              m_clShield.ActualReferencePoint.Y,
              m_vdDocument.ActiveLayOut.ViewCenter.z);
            m_vdDocument.ActiveLayOut.ViewCenter = vdTmpPt;
          }
        }
        m_vdDocument.ActiveLayOut.World2ViewMatrix.Offset.SetValue(0, 0, 0);
        m_vdDocument.Redraw(true);
      }
      else if (eAktView == eView.Top_Forward)
      {
        ClipViewOff(-1);

        aldenor.GEO.Point3D clVmsPos = new aldenor.GEO.Point3D(AktBasisPkt);
        // The view axes are built from the angles 90° - rotation and 180° - rotation, which are
        // 90° apart, so the view turns with the heading. This branch treats dParRotation as
        // degrees.
        Vector vdVec90 = new Vector(aldenor.GEO.aldenorGeo.Grad2Rad(90.0 - dParRotation));
        Vector vdVec180 = new Vector(aldenor.GEO.aldenorGeo.Grad2Rad(180.0 - dParRotation));
        m_vdDocument.ActiveLayOut.World2ViewMatrix.Xdir = vdVec90;
        m_vdDocument.ActiveLayOut.World2ViewMatrix.Ydir = vdVec180;
        // calculate offset
        gPoint vdPt = m_vdDocument.ViewCenter;
        double dSize = m_vdDocument.ViewSize;
        // The view center is placed ahead of the base point along the 90° - rotation direction by
        // half the view size, plus the internal offset and minus the user offset. The machine
        // therefore sits behind the center.
        clVmsPos.AddOffset2D_RiWklGrad(90.0 - dParRotation, dSize * 0.5 +
          m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
        gPoint vdNewPos = new gPoint(clVmsPos.X, clVmsPos.Y, clVmsPos.Z);
        gPoint vdViewPt = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(vdNewPos);
        if (m_bAutoZoomCenter)
        {
          gPoint vdCurrentPt = new gPoint(
            m_clShield.ActualReferencePoint.X,
            m_clShield.ActualReferencePoint.Y,
            m_clShield.ActualReferencePoint.Z);
          gPoint vdViewCurrentPt = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(vdCurrentPt);
          // dSize now holds the view-space Y distance between the planned center and the blade's
          // reference point.
          dSize = vdViewPt.y - vdViewCurrentPt.y;
          //----------
          double dTemp = m_vdDocument.ActiveLayOut.ViewSize * 0.5;
          double dRangeViewY = dTemp;
          double dRangeViewX = dTemp;
          if (m_vdDocument.ActiveLayOut.DisplayWidth > m_vdDocument.ActiveLayOut.DisplayHeight)
          {
            dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
            dRangeViewX = dRangeViewX * m_vdDocument.ActiveLayOut.DisplayWidth / 
              m_vdDocument.ActiveLayOut.DisplayHeight;
            dRangeViewX = dRangeViewX - (dTemp - dRangeViewY);
          }
          else
          {
            dRangeViewX = dRangeViewX * m_dRangeAutoZoom;
            dRangeViewY = dRangeViewY * m_vdDocument.ActiveLayOut.DisplayHeight / 
              m_vdDocument.ActiveLayOut.DisplayWidth;
            dRangeViewY = dRangeViewY - (m_vdDocument.ActiveLayOut.ViewSize - dRangeViewX);
          }
          // When that distance exceeds the range, the internal offset moves by 2 units against its
          // sign and the center is recomputed from the base point. Each call corrects by only 2,
          // so a large jump takes several frames.
          if (Math.Abs(dSize) > dRangeViewY)
          {
            m_dInternalTopForwardOffsetY -= 2 * Math.Sign(dSize);
            clVmsPos.Set(AktBasisPkt); // original position
            dSize = m_vdDocument.ViewSize;
            clVmsPos.AddOffset2D_RiWklGrad(90.0 - dParRotation, dSize * 0.5 +
              m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
            vdNewPos = new gPoint(clVmsPos.X, clVmsPos.Y, clVmsPos.Z);
            vdViewPt = m_vdDocument.ActiveLayOut.World2ViewMatrix.Transform(vdNewPos);
          }
        }
        m_vdDocument.ViewCenter = vdViewPt;
        m_vdDocument.Redraw(true);
      }
      else
      {
        // Section views: the view X axis points along the heading, turned back by 90° for
        // lengthwise, and the Z axis points up. Both come from 10-unit vectors out of the base
        // point.
        dRichtung_rad = aldenor.GEO.aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
        if (eAktView == eView.Lengthwise) dRichtung_rad -= Math.PI / 2.0;
        aldenor.GEO.Point3D clPt = new aldenor.GEO.Point3D(AktBasisPkt);
        vdTmpPt1.SetValue(clPt.X, clPt.Y, clPt.Z);
        vdTmpPt2.SetValue(clPt.X + 10 * Math.Cos(dRichtung_rad),
          clPt.Y + 10 * Math.Sin(dRichtung_rad), clPt.Z);
        vdTmpPt3.SetValue(clPt.X, clPt.Y, clPt.Z + 10);

        m_vdDocument.World2ViewMatrix.SetFrom(vdTmpPt1, new Vector(vdTmpPt1, vdTmpPt2),
          new Vector(vdTmpPt1, vdTmpPt3));

        // The angle is recomputed from scratch for clipping. Crosswise adds 90° and wraps values
        // above 2π back into range.
        dRichtung_rad = aldenor.GEO.aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
        if (eAktView == eView.Crosswise)
        {
          dRichtung_rad += Math.PI / 2.0;
          if (dRichtung_rad > 2 * Math.PI) dRichtung_rad -= 2 * Math.PI;
        }
        if (eAktView == eView.Lengthwise)
        {
          // Rotating the blade midpoint about the base point by the negative angle gives its X
          // offset along the clip direction. For an offset of 2 with both clip distances 1, the
          // clip values become 3 and -1.
          aldenor.GEO.Point3D clMidBase = new aldenor.GEO.Point3D(m_clShield.ActualMidPoint);
          aldenor.GEO.aldenorGeo.Rotate(clMidBase, clPt, -dRichtung_rad);
          double dTmpBreite = clMidBase.X - clPt.X;
          ClipView(clPt, dRichtung_rad, dTmpBreite + ClipDistanceShieldFront,
            -(dTmpBreite - ClipDistanceShieldBack), -1);
        }
        else
          ClipView(AktBasisPkt, dRichtung_rad, m_dClipDistLeft, m_dClipDistRight, -1);
        m_vdDocument.Redraw(true);
      }
    }

    /// <summary>
    /// Edits and shows the view given port ID. Other ports.
    /// but used more than once (one ID for a view)
    /// </summary>
    /// <param name="dParRotation"></param>
    /// <param name="nViewPortID"></param>
    public void SetView_MultiView(double dParRotation, int nViewPortID)
    {
      // Configures one viewport of a split layout from its own entry in the view status. The steps
      // are the same as for a single view, except that the viewport is addressed by nViewPortID.
      gPoint vdTmpPt1 = new gPoint();
      gPoint vdTmpPt2 = new gPoint();
      gPoint vdTmpPt3 = new gPoint();
      double dRichtung_rad = 0.0;
      eView eLocalAktView = m_clViewStatus.ViewStatusItem_CurrentView(nViewPortID);
      // Orientation lines are removed for a view only when the view status reports that view off.
      if (!m_clViewStatus.ViewIsOn(eView.Crosswise))
        m_liSelectedFigures.DeleteOrientationLine(eView.Crosswise);
      if (!m_clViewStatus.ViewIsOn(eView.Lengthwise)) 
        m_liSelectedFigures.DeleteOrientationLine(eView.Lengthwise);
      if (m_vdDocument.RenderMode != m_eRenderMode) m_vdDocument.RenderMode = m_eRenderMode;
      if (eLocalAktView == eView.Start_3D)
      {
      }
      else
      {
        vdLayoutSplit clVdLayOut = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
        // The viewport is taken from the layout's entities by nViewPortID, so the ID must index
        // that collection.
        vdViewport clView = (vdViewport)clVdLayOut.Entities[nViewPortID];
        if (eLocalAktView == eView.Top)
        {
          ClipViewOff(nViewPortID);
          if (m_bAutoZoomCenter)
          {
            double dDiffX = Math.Abs(clView.ViewCenter.x -
              m_clShield.ActualReferencePoint.X);
            double dDiffY = Math.Abs(clView.ViewCenter.y - 
              m_clShield.ActualReferencePoint.Y);
            double dTemp = clView.ViewSize * 0.5;
            double dRangeViewY = dTemp;
            double dRangeViewX = dTemp;
            if (clView.DisplayWidth > clView.DisplayHeight)
            {
              dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
              dRangeViewX = dRangeViewX * clView.DisplayWidth / clView.DisplayHeight;
              dRangeViewX = dRangeViewX - (dTemp - dRangeViewY);
            }
            else
            {
              dRangeViewX = dRangeViewX * clView.DisplayWidth / clView.DisplayHeight * m_dRangeAutoZoom;
              dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
            }
            if (dDiffX > dRangeViewX || dDiffY > dRangeViewY)
            {
              gPoint vdTmpPt = new gPoint(m_clShield.ActualReferencePoint.X,
                m_clShield.ActualReferencePoint.Y,
                clVdLayOut.ActiveViewPort.ViewCenter.z);
              clView.ViewCenter = vdTmpPt;
            }
          }
          // In Top view the viewport's world-to-view matrix is also reset to identity, which
          // clears any rotation left by a forward or section view.
          clView.World2ViewMatrix.Offset.SetValue(0, 0, 0);
          clView.World2ViewMatrix.IdentityMatrix();
        }
        else if (eLocalAktView == eView.Top_Forward)
        {
          ClipViewOff(nViewPortID);
          aldenor.GEO.Point3D clVmsPos = new aldenor.GEO.Point3D(AktBasisPkt);
          Vector vdVec90 = new Vector(aldenor.GEO.aldenorGeo.Grad2Rad(90.0 - dParRotation));
          Vector vdVec180 = new Vector(aldenor.GEO.aldenorGeo.Grad2Rad(180.0 - dParRotation));
          clView.World2ViewMatrix.Xdir = vdVec90;
          clView.World2ViewMatrix.Ydir = vdVec180;
          // berechnen Verschiebung
          gPoint vdPt = clView.ViewCenter;
          double dSize = clView.ViewSize;
          clVmsPos.AddOffset2D_RiWklGrad(
            90.0 - dParRotation, dSize * 0.5 + m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
          gPoint vdNewPos = new gPoint(clVmsPos.X, clVmsPos.Y, clVmsPos.Z);
          gPoint vdViewPt = clView.World2ViewMatrix.Transform(vdNewPos);
          if (m_bAutoZoomCenter)
          {
            gPoint vdCurrentPt = new gPoint(
              m_clShield.ActualReferencePoint.X,
              m_clShield.ActualReferencePoint.Y,
              m_clShield.ActualReferencePoint.Z);
            gPoint vdViewCurrentPt = clView.World2ViewMatrix.Transform(vdCurrentPt);
            dSize = vdViewPt.y - vdViewCurrentPt.y;
            //-------
            double dTemp = clView.ViewSize * 0.5;
            double dRangeViewY = dTemp;
            double dRangeViewX = dTemp;
            if (clView.DisplayWidth > clView.DisplayHeight)
            {
              dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
              dRangeViewX = dRangeViewX * clView.DisplayWidth / clView.DisplayHeight;
              dRangeViewX = dRangeViewX - (dTemp - dRangeViewY);
            }
            else
            {
              dRangeViewX = dRangeViewX * clView.DisplayWidth / clView.DisplayHeight * m_dRangeAutoZoom;
              dRangeViewY = dRangeViewY * m_dRangeAutoZoom;
            }
            if (Math.Abs(dSize) > dRangeViewY)
            {
              m_dInternalTopForwardOffsetY -= 2 * Math.Sign(dSize);
              clVmsPos.Set(AktBasisPkt);
              dSize = clView.ViewSize;
              clVmsPos.AddOffset2D_RiWklGrad(90.0 - dParRotation, dSize * 0.5 +
                m_dInternalTopForwardOffsetY - m_dTopForwardOffsetY);
              vdNewPos = new gPoint(clVmsPos.X, clVmsPos.Y, clVmsPos.Z);
              vdViewPt = clView.World2ViewMatrix.Transform(vdNewPos);
            }
          }
          // Only the viewport center is set here; the caller redraws the document once after all
          // viewports have been processed.
          clView.ViewCenter = vdViewPt;
        }
        else
        {
          dRichtung_rad = aldenor.GEO.aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
          if (eLocalAktView == eView.Lengthwise) dRichtung_rad -= Math.PI / 2.0;
          aldenor.GEO.Point3D clPt = new aldenor.GEO.Point3D(AktBasisPkt);
          vdTmpPt1.SetValue(clPt.X, clPt.Y, clPt.Z);
          vdTmpPt2.SetValue(clPt.X + 10 * Math.Cos(dRichtung_rad),
            clPt.Y + 10 * Math.Sin(dRichtung_rad), clPt.Z);
          vdTmpPt3.SetValue(clPt.X, clPt.Y, clPt.Z + 10);
          // Sets this viewport's own world-to-view matrix, so each viewport can show a different
          // section.
          clView.World2ViewMatrix.SetFrom(vdTmpPt1, new Vector(vdTmpPt1, vdTmpPt2), new Vector(vdTmpPt1, vdTmpPt3));
          dRichtung_rad = aldenor.GEO.aldenorGeo.Angle2Rad(dParRotation, UnitAngles);
          if (eLocalAktView == eView.Crosswise)
          {
            dRichtung_rad += Math.PI / 2.0;
            if (dRichtung_rad > 2 * Math.PI) dRichtung_rad -= 2 * Math.PI;
          }
          if (eLocalAktView == eView.Lengthwise)
          {
            aldenor.GEO.Point3D clMidBase = new aldenor.GEO.Point3D(m_clShield.ActualMidPoint);
            aldenor.GEO.aldenorGeo.Rotate(clMidBase, clPt, -dRichtung_rad);
            double dTmpBreite = clMidBase.X - clPt.X;
            ClipView(clPt, dRichtung_rad,
              dTmpBreite + ClipDistanceShieldFront,
              -(dTmpBreite - ClipDistanceShieldBack), nViewPortID);
          }
          else
            ClipView(AktBasisPkt, dRichtung_rad, m_dClipDistLeft, m_dClipDistRight, nViewPortID);
        }
      }
    }

    /// <summary>
    /// Display of the current view in the current drawing window.
    /// </summary>
    public override void SetView(double dParRotation, eView eAktView)
    {
      // A split layout has every viewport updated from its own view status, while a plain layout
      // only uses eAktView. Layer states for all views are then updated and the document redrawn.
      if (m_vdDocument.ActiveLayOut is vdLayoutSplit)
      {
        for (int i = 0; i < m_clViewStatus.m_nCountViews; i++)
          SetView_MultiView(dParRotation, i);
      }
      else
      {
        SetView_SingleView(dParRotation, eAktView);
      }
      m_clViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument, eAktView);
      m_vdDocument.Redraw(true);
    }
    #endregion

    #region DGM, view and layer initialization
    /// <summary>
    /// In multi-view setting only the current view will be changed.
    /// </summary>
    /// <param name="_eNewView"></param>
    /// <param name="nCurrentViewPortID"></param>
    /// <returns></returns>
    public override eView ChangeToView(eView _eNewView, int nCurrentViewPortID,
      double dRotation, aldenor.VDRAW.CL_VdView clOldView, bool bDGM_On)
    {
      // eNewView starts as the requested view. If the base call throws, the requested view is
      // still recorded in m_eAktView and returned.
      eView eNewView = _eNewView;
      try
      {
        eNewView = ChangeToView(_eNewView, nCurrentViewPortID, AktBasisPkt,
          dRotation, clOldView, bDGM_On);
        // Switching to Top_Forward resets the internal forward offset, so the auto-correction in
        // SetView starts again from the plain half-view placement.
        if (_eNewView == eView.Top_Forward) m_dInternalTopForwardOffsetY = 0.0;
        DrawSchnitt(dRotation, _eNewView);
        m_vdDocument.Redraw(true);
      }
      catch { } // nothing to do
      m_eAktView = eNewView;
      return eNewView;
    }

    public override void InitializeInternalLayerStatusToViews()
    {
      // false shows and true hides. With this table the base-unit layer is hidden only in the
      // lengthwise view, Bucket3 is shown only there, and the other three layers are shown in
      // every view.
      base.InitializeInternalLayerStatusToViews();
      // Layer for this class:
      // Show = false, Hide = true
      FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix, false);
      FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix, false);
      FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix, false);
      FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix, false);
      FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix, false);
      FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_BaseUnit, false);
      FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_BaseUnit, false);
      FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_BaseUnit, false);
      FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_BaseUnit, false);
      FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_BaseUnit, true);
      FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Equipment, false);
      FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Equipment, false);
      FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Equipment, false);
      FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Equipment, false);
      FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Equipment, false);
      FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Bucket2, false);
      FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Bucket2, false);
      FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Bucket2, false);
      FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Bucket2, false);
      FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Bucket2, false);
      FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Bucket3, true);
      FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Bucket3, true);
      FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Bucket3, true);
      FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Bucket3, true);
      FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Bucket3, false);
    }

    public override void ZoomCenter3D(eView eNewView)
    {
      // Only Start_3D zooms, centered on the base point. All other views leave the zoom unchanged.
      switch (eNewView)
      {
        case eView.Start_3D:
          ZoomCenter3D(eNewView, AktBasisPkt);
          break;

        default:
          break;
      }
    }
    #endregion
    #endregion
    #endregion
    #endregion

    #region XML-Serialization
    /// <summary>
    /// Serialize this object to an XML file.
    /// </summary>
    public bool SerializeXML(string strFileName)
    {
      bool bRetVal = false;
      // Returns false for a null or empty file name or on any failure, with the messages of the
      // exception and its first inner exception logged.
      if (string.IsNullOrEmpty(strFileName)) return bRetVal;
      TextWriter twFile = null;
      try
      {
        twFile = new StreamWriter(strFileName);
        // XmlSerializer writes the public read/write properties and public fields, including the
        // size and clip-distance properties. Shield and AktBasisPkt are left out because of
        // XmlIgnore.
        XmlSerializer serializer = new XmlSerializer(typeof(Cl_Caterpillar));
        serializer.Serialize(twFile, this);
        bRetVal = true;
      }
      catch (Exception ex)
      {
        string csMessage = ex.Message;
        if (ex.InnerException != null)
        {
          csMessage = csMessage + "\n" + ex.InnerException.Message;
        }
        Logger.writeToLogFile("ExcavatorLib: Exception in Cl_Caterpillar.SerializeXML : " + csMessage);
      }
      finally
      {
        // The writer is closed in finally, so the file is released whether or not serialization
        // succeeded.
        if (twFile != null) twFile.Close();
      }
      return bRetVal;
    }

    /// <summary>
    /// Deserialize from XML file
    /// </summary>
    /// <param name="strFileName"></param>
    public static Cl_Caterpillar DeserializeXML(string strFileName)
    {
      // Returns null for a null or empty name, for a file that cannot be opened and for content
      // that cannot be read. Every message in each inner-exception chain is logged.
      Cl_Caterpillar clReturn = null;
      if (string.IsNullOrEmpty(strFileName)) { clReturn = null; return clReturn; }

      try
      {
        // The serializer builds the object through the parameterless constructor, so Initialize
        // runs first and values from the file then overwrite the defaults.
        XmlSerializer serializer = new XmlSerializer(typeof(Cl_Caterpillar));
        FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read);

        try
        {
          XmlReaderSettings xrSettings = new XmlReaderSettings();
          // The reader rejects any document that contains a DTD. With no resolver, no external
          // resources are loaded while reading.
          xrSettings.DtdProcessing = DtdProcessing.Prohibit;
          xrSettings.XmlResolver = null;
          XmlReader xrReader = XmlReader.Create(fs, xrSettings);
          clReturn = (Cl_Caterpillar)serializer.Deserialize(xrReader);
          fs.Close();
          return clReturn;
        }
        catch (Exception ex)
        {
          Logger.writeToLogFile("ExcavatorLib: Inner Exception in Cl_Caterpillar-Deserialisierung \r\n" + ex.Message);
          Exception iex = ex.InnerException;
          while (iex != null)
          {
            Logger.writeToLogFile("ExcavatorLib: " + iex.Message);
            iex = iex.InnerException;
          }

          // The stream is closed on the failure path as well, before null is returned.
          if (fs != null) fs.Close(); 
          clReturn = null;
          return clReturn;
        }

      }
      catch (Exception ex)
      {
        // The outer handler catches failures from building the serializer or opening the file,
        // before any stream exists.
        Logger.writeToLogFile("ExcavatorLib: Outer Exception in Cl_Caterpillar-Deserialisierung \r\n" + ex.Message);
        Exception iex = ex.InnerException;
        while (iex != null)
        {
          Logger.writeToLogFile("ExcavatorLib: " + iex.Message);
          iex = iex.InnerException;
        }
        clReturn = null;
        return clReturn;
      }
    }
    #endregion
  } // end of Cl_Caterpillar
} // namespace talreLia
