using System;
using System.Xml.Serialization;
using System.Drawing;

using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.Matrix;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;


namespace talreLia
{
#if TALRELIA_026_OLD // older copies of Cl_QuickHitch, Cl_TiltRotatorDimensions, Cl_TiltRotator; 024 builds these
   /// <summary>
   /// Holds the quick hitch's dimensions, its live reference points G and GS, their start values,
   /// and the drawing items that show it.
   /// </summary>
   public class Cl_QuickHitch 
   {
      internal Cl_QuickHitchDimensions m_clDimensions;
      internal Point3D m_clPoint_G;
      internal Point3D m_clPoint_GS;

      internal Point3D m_clPoint_G_0;
      internal Point3D m_clPoint_GS_0;
      internal Point3D m_clInsertPoint;

      internal vdHandle m_vdHDL_Point_G_Position = null;
      internal Point3D m_clLastPoint_G_Position = null;

      internal vdHandle m_vdHDL_Point_GS_Position = null;
      internal Point3D m_clLastPoint_GS_Position = null;

      internal vdHandle m_vdHDL_QuickHitch = null;

      internal vdEntities m_vdEnts_QuickHitch = null;

      public Cl_QuickHitch()
      {
         m_clDimensions = new Cl_QuickHitchDimensions ();
         m_clPoint_G = new Point3D ();
         m_clPoint_GS = new Point3D ();
         m_clPoint_G_0 =  new Point3D();
         m_clPoint_GS_0 = new Point3D ();
         m_clInsertPoint = new Point3D ();
      }

      /// <summary>
      /// The getter hands out a clone and the setter copies field by field, so callers never share
      /// the stored dimensions object. Changing a returned copy has no effect on this hitch.
      /// </summary>
      public Cl_QuickHitchDimensions Dimensions
      {
         get 
         {
            return m_clDimensions.Clone ();
         }
         set
         {
            m_clDimensions.Set (value);
         }
      }

      /// <summary>
      /// The getter returns a new Point3D and the setter copies into the existing instance, so a
      /// caller's point is never kept by reference.
      /// </summary>
      public Point3D Point_G
      {
         get { return new Point3D (m_clPoint_G); }
         set { m_clPoint_G.Set (value); }
      }

      public Point3D Point_GS
      {
         get { return new Point3D (m_clPoint_GS); }
         set { m_clPoint_GS.Set (value); }
      }

      /// <summary>
      /// Draws a sphere at G the first time. Each later call moves that same sphere by the
      /// difference from the last drawn position, so G can move without rebuilding the sphere.
      /// </summary>
      internal void DrawPoint_G_Position (vdDocument clVdDocument, double dRadius, Color clColor)
      {
         Point3D clPoint_G = new Point3D (m_clPoint_G);

         if (m_vdHDL_Point_G_Position == null)
         {
            // The last drawn position must start equal to the sphere's centre, or the first move
            // would be applied from the wrong origin.
            m_clLastPoint_G_Position = new Point3D (clPoint_G.X, clPoint_G.Y, clPoint_G.Z);

            m_vdHDL_Point_G_Position = CL_aldenorVDRAW.CreateSphere (clVdDocument,
                                                                    clPoint_G,
                                                                    dRadius,
                                                                    "Pilot_Debug",
                                                                    clColor);
         }
         else
         {
            // This is a relative move. For example, last at (1, 2, 0) and now at (1.5, 2, 0.2)
            // gives a shift of (0.5, 0, 0.2).
            gPoint clVector = new gPoint (clPoint_G.X - m_clLastPoint_G_Position.X,
                                       clPoint_G.Y - m_clLastPoint_G_Position.Y,
                                       clPoint_G.Z - m_clLastPoint_G_Position.Z);
            // The last drawn position is updated before the transform, so the next call measures
            // its shift from this position.
            m_clLastPoint_G_Position.Set (clPoint_G);

            Matrix m_clMatrix = new Matrix ();
            m_clMatrix.IdentityMatrix ();
            m_clMatrix.Offset = clVector;

            // The handle is only set after a sphere has been created, and the stored sphere is
            // cast to a polyface here.
            vdPolyface clPolyface = (vdPolyface) clVdDocument.FindFromHandle (m_vdHDL_Point_G_Position, typeof (vdPolyface));
            clPolyface.Transformby (m_clMatrix);
            clPolyface.Update ();
            clPolyface.Invalidate ();
         }
      }

      /// <summary>
      /// Works the same way as DrawPoint_G_Position, but for point GS, with its own handle and its
      /// own last drawn position.
      /// </summary>
      internal void DrawPoint_GS_Position (vdDocument clVdDocument, double dRadius, Color clColor)
      {
         Point3D clPoint_GS = new Point3D (m_clPoint_GS.X, m_clPoint_GS.Y, m_clPoint_GS.Z);

         if (m_vdHDL_Point_GS_Position == null)
         {
            m_clLastPoint_GS_Position = new Point3D (clPoint_GS.X, clPoint_GS.Y, clPoint_GS.Z);

            m_vdHDL_Point_GS_Position = CL_aldenorVDRAW.CreateSphere (clVdDocument,
                                                                       clPoint_GS,
                                                                       dRadius,
                                                                       "Pilot_Debug",
                                                                       clColor);
         }
         else
         {
            gPoint clVector = new gPoint (clPoint_GS.X - m_clLastPoint_GS_Position.X,
                                          clPoint_GS.Y - m_clLastPoint_GS_Position.Y,
                                          clPoint_GS.Z - m_clLastPoint_GS_Position.Z);
            m_clLastPoint_GS_Position.Set (clPoint_GS);

            Matrix m_clMatrix = new Matrix ();
            m_clMatrix.IdentityMatrix ();
            m_clMatrix.Offset = clVector;

            vdPolyface clPolyface = (vdPolyface) clVdDocument.FindFromHandle (m_vdHDL_Point_GS_Position, typeof (vdPolyface));
            clPolyface.Transformby (m_clMatrix);
            clPolyface.Update ();
            clPolyface.Invalidate ();
         }
      }

      /// <summary>
      /// Inserts the hitch block at the start point G plus the drawing offset and records that
      /// position as the insert point. It uses the dimensions passed in, not m_clDimensions.
      /// </summary>
      internal void Insert (vdDocument clVdDocument, Cl_QuickHitchDimensions clQuickHitchDimensions, string csBlockSchnellWechsler, string csLayerExcavator, int nTransparency)
      {
         try
         {
            Point3D clPoint_G = new Point3D (m_clPoint_G_0);
            clPoint_G.Add (clQuickHitchDimensions.DrawingOffset_G);

            m_clInsertPoint.Set (clPoint_G);

            // The block is scaled by length and width, and its height is taken from the Z part of
            // the G to GS offset.
            m_vdHDL_QuickHitch = CL_aldenorVDRAW.BlockInsert_HDL (clVdDocument,
                                                               csBlockSchnellWechsler,
                                                               clPoint_G,
                                                               clQuickHitchDimensions.m_dLength,
                                                               clQuickHitchDimensions.m_dWidth,
                                                               clQuickHitchDimensions.m_clOffset_G_GS.Z,
                                                               0,
                                                               csLayerExcavator);
            vdInsert clVdInsert = (vdInsert) clVdDocument.FindFromHandle (m_vdHDL_QuickHitch, typeof (vdInsert));
            clVdInsert.PenColor.FromSystemColor (Color.Black);
            // The transparency value is cast to a byte. Only values from 0 to 255 keep their
            // meaning.
            clVdInsert.PenColor.AlphaBlending = (byte) nTransparency;
            // Alpha blending only shows when transparency is taken from the colour, so this line
            // and the alpha value go together.
            clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyByColor;
            clVdInsert.Update();
            clVdInsert.Invalidate ();

            // The collection is created on first use. Each successful insert adds to it, so
            // Delete_DrawingItems can remove every block that was inserted.
            if (m_vdEnts_QuickHitch == null) m_vdEnts_QuickHitch = new vdEntities ();
            m_vdEnts_QuickHitch.AddItem (clVdInsert);
         }
         catch
         {
            obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_QuickHitch Schnellwechsler");
         }
      }

      /// <summary>
      /// Erases every inserted hitch block and empties the collection. The marker spheres at G and
      /// GS are not removed.
      /// </summary>
      internal void Delete_DrawingItems ()
      {
         if (m_vdEnts_QuickHitch != null)
         {
            // The figures are erased while the collection still holds them. RemoveAll comes
            // afterwards, because once the list is empty there is nothing left to erase.
            m_vdEnts_QuickHitch.EraseAll ();
            m_vdEnts_QuickHitch.Update (true);
            m_vdEnts_QuickHitch.UpdateBounds ();
            m_vdEnts_QuickHitch.RemoveAll ();

            m_vdHDL_QuickHitch = null;
         }
      }
   }

////////////////////////////////////////////////////////////////////////////////////////

   public class Cl_TiltRotatorDimensions
   {
      internal Point3D m_clOffset_GS_GTR;
      internal Point3D m_clOffset_GS_GRP;
      internal double m_dWidth;
      internal double m_dLength;

      internal Point3D m_clDrawingOffset_GS;

      /// <summary>
      /// The default width and length are 0.6. Clear sets them back to the same values.
      /// </summary>
      public Cl_TiltRotatorDimensions()
      {
         m_clOffset_GS_GTR = new Point3D ();
         m_clOffset_GS_GRP = new Point3D ();
         m_clDrawingOffset_GS = new Point3D ();

         m_dWidth  = 0.6;
         m_dLength = 0.6;
      }

      public Cl_TiltRotatorDimensions Clone()
      {
         Cl_TiltRotatorDimensions clNewDimensions = new Cl_TiltRotatorDimensions ();
         clNewDimensions.m_clOffset_GS_GTR.Set (m_clOffset_GS_GTR);
         clNewDimensions.m_clOffset_GS_GRP.Set (m_clOffset_GS_GRP);
         clNewDimensions.m_clDrawingOffset_GS.Set (m_clDrawingOffset_GS);
         clNewDimensions.m_dWidth = m_dWidth;
         clNewDimensions.m_dLength = m_dLength;

         return clNewDimensions;
      }

      /// <summary>
      /// If the source is null, the call does nothing. Otherwise it copies the values into the
      /// existing points, so references already handed out stay valid.
      /// </summary>
      public void Set (Cl_TiltRotatorDimensions clFromDimensions)
      {
         if (clFromDimensions == null) return;

         m_clOffset_GS_GTR.Set (clFromDimensions.m_clOffset_GS_GTR);
         m_clOffset_GS_GRP.Set (clFromDimensions.m_clOffset_GS_GRP);
         m_clDrawingOffset_GS.Set (clFromDimensions.m_clDrawingOffset_GS);
         m_dWidth  = clFromDimensions.m_dWidth;
         m_dLength = clFromDimensions.m_dLength;
      }

      public void Clear()
      {
         m_clOffset_GS_GTR.Set (0, 0, 0);
         m_clOffset_GS_GRP.Set (0, 0, 0);
         m_clDrawingOffset_GS.Set (0, 0, 0);
         m_dWidth  = 0.6;
         m_dLength = 0.6;
      }
      /// <summary>
      /// Unlike the Cl_TiltRotator properties, these getters return the stored point itself, so a
      /// caller can change the dimensions through it.
      /// </summary>
      public Point3D Offset_GS_GTR
      {
         get { return m_clOffset_GS_GTR; }
         set { m_clOffset_GS_GTR.Set (value); }
      }

      public Point3D Offset_GS_RotationPoint
      {
         get { return m_clOffset_GS_GRP; }
         set { m_clOffset_GS_GRP.Set (value); }
      }

      public Point3D DrawingOffset_GS
      {
         get { return m_clDrawingOffset_GS; }
         set { m_clDrawingOffset_GS.Set (value); }
      }

      public double Width
      {
         get { return m_dWidth; }
         set { m_dWidth = value; }
      }

      public double Length
      {
         get { return m_dLength; }
         set { m_dLength = value; }
      }

      /// <summary>
      /// Counts as empty only when both the rotation-point offset and the GTR offset are null
      /// points. The drawing offset and the sizes are not looked at.
      /// </summary>
      public static bool IsNullOrEmpty (Cl_TiltRotatorDimensions clDimensions)
      {
         if (clDimensions == null) return true;
         else if (clDimensions.m_clOffset_GS_GRP.IsNull && clDimensions.m_clOffset_GS_GTR.IsNull) return true;
         else return false;
      }
   }

   /// <summary>
   /// Holds the tilt rotator's points GS, GTR and GRP, their start values, and two drawn blocks
   /// that each have their own collection.
   /// </summary>
   public class Cl_TiltRotator
   {
      internal Cl_TiltRotatorDimensions m_clDimensions;
      internal Point3D m_clPoint_GS;
      internal Point3D m_clPoint_GTR;
      internal Point3D m_clPoint_GRP;

      /// <summary>
      /// m_clPoint_GTR_0 and m_clPoint_GTR2_0 are not read anywhere in this class.
      /// </summary>
      internal Point3D m_clPoint_GS_0;
      internal Point3D m_clPoint_GTR_0;
      internal Point3D m_clPoint_GTR2_0;
      internal Point3D m_clPoint_GRP_0;
      internal Point3D m_clInsertPoint_TiltRotator1;

      internal Point3D m_clInsertPoint_TiltRotator2;
      internal vdHandle m_vdHDL_Point_GS_Position = null;
      internal Point3D m_clLastPoint_GS_Position = null;

      internal vdHandle m_vdHDL_Point_GRP_Position = null;
      internal Point3D m_clLastPoint_GRP_Position = null;

      internal vdHandle m_vdHDL_Point_GTR_Position = null;
      internal Point3D m_clLastPoint_GTR_Position = null;

      internal vdHandle m_vdHDL_TiltRotator1 = null;
      internal vdHandle m_vdHDL_TiltRotator2 = null;

      internal vdEntities m_vdEnts_TiltRotator1 = null;
      internal vdEntities m_vdEnts_TiltRotator2 = null;

      public Cl_TiltRotator()
      {
         m_clDimensions = new Cl_TiltRotatorDimensions ();
         m_clPoint_GS = new Point3D ();
         m_clPoint_GTR = new Point3D ();
         m_clPoint_GRP = new Point3D ();

         m_clPoint_GS_0 = new Point3D ();
         m_clPoint_GTR_0 = new Point3D ();
         m_clPoint_GTR2_0 = new Point3D ();
         m_clPoint_GRP_0 = new Point3D ();
         m_clInsertPoint_TiltRotator1 = new Point3D ();
         m_clInsertPoint_TiltRotator2 = new Point3D ();
      }

      public Cl_TiltRotatorDimensions Dimensions
      {
         get
         {
            return m_clDimensions.Clone ();
         }
         set
         {
            m_clDimensions.Set (value);
         }
      }

      public Point3D Point_GS
      {
         get { return new Point3D (m_clPoint_GS); }
         set { m_clPoint_GS.Set (value); }
      }

      public Point3D Point_GTR
      {
         get { return new Point3D (m_clPoint_GTR); }
         set { m_clPoint_GTR.Set (value); }
      }

      public Point3D RotationPoint_GRP
      {
         get { return new Point3D (m_clPoint_GRP); }
         set { m_clPoint_GRP.Set (value); }
      }

      /// <summary>
      /// Works the same way as the quick hitch marker: create the sphere once, then move it by the
      /// change since the last call.
      /// </summary>
      internal void DrawPoint_GS_Position (vdDocument clVdDocument, double dRadius, Color clColor)
      {
         Point3D clPoint_GS = new Point3D (m_clPoint_GS);

         if (m_vdHDL_Point_GS_Position == null)
         {
            m_clLastPoint_GS_Position = new Point3D (clPoint_GS);

            m_vdHDL_Point_GS_Position = CL_aldenorVDRAW.CreateSphere (clVdDocument,
                                                                        clPoint_GS,
                                                                        dRadius,
                                                                        "Pilot_Debug",
                                                                        clColor);
         }
         else
         {
            gPoint clVector = new gPoint (clPoint_GS.X - m_clLastPoint_GS_Position.X,
                                          clPoint_GS.Y - m_clLastPoint_GS_Position.Y,
                                          clPoint_GS.Z - m_clLastPoint_GS_Position.Z);
            m_clLastPoint_GS_Position.Set (clPoint_GS);

            Matrix m_clMatrix = new Matrix ();
            m_clMatrix.IdentityMatrix ();
            m_clMatrix.Offset = clVector;

            vdPolyface clPolyface = (vdPolyface) clVdDocument.FindFromHandle (m_vdHDL_Point_GS_Position, typeof (vdPolyface));
            clPolyface.Transformby (m_clMatrix);
            clPolyface.Update ();
            clPolyface.Invalidate ();
         }
      }

      /// <summary>
      /// Marker for the rotation point GRP. It uses its own handle and its own last drawn position.
      /// </summary>
      internal void DrawPoint_GRP_Position (vdDocument clVdDocument, double dRadius, Color clColor)
      {
         Point3D clPoint_GRP = new Point3D (m_clPoint_GRP);

         if (m_vdHDL_Point_GRP_Position == null)
         {
            m_clLastPoint_GRP_Position = new Point3D (clPoint_GRP);

            m_vdHDL_Point_GRP_Position = CL_aldenorVDRAW.CreateSphere (clVdDocument,
                                                                        clPoint_GRP,
                                                                        dRadius,
                                                                        "Pilot_Debug",
                                                                        clColor);
         }
         else
         {
            gPoint clVector = new gPoint (clPoint_GRP.X - m_clLastPoint_GRP_Position.X,
                                          clPoint_GRP.Y - m_clLastPoint_GRP_Position.Y,
                                          clPoint_GRP.Z - m_clLastPoint_GRP_Position.Z);
            m_clLastPoint_GRP_Position.Set (clPoint_GRP);

            Matrix m_clMatrix = new Matrix ();
            m_clMatrix.IdentityMatrix ();
            m_clMatrix.Offset = clVector;

            vdPolyface clPolyface = (vdPolyface) clVdDocument.FindFromHandle (m_vdHDL_Point_GRP_Position, typeof (vdPolyface));
            clPolyface.Transformby (m_clMatrix);
            clPolyface.Update ();
            clPolyface.Invalidate ();
         }
      }

      /// <summary>
      /// Marker for GTR. It uses its own handle and its own last drawn position.
      /// </summary>
      internal void DrawPoint_GTR_Position (vdDocument clVdDocument, double dRadius, Color clColor)
      {
         Point3D clPoint_GTR = new Point3D (m_clPoint_GTR);

         if (m_vdHDL_Point_GTR_Position == null)
         {
            m_clLastPoint_GTR_Position = new Point3D (clPoint_GTR);

            m_vdHDL_Point_GTR_Position = CL_aldenorVDRAW.CreateSphere (clVdDocument,
                                                                        clPoint_GTR,
                                                                        dRadius,
                                                                        "Pilot_Debug",
                                                                        clColor);
         }
         else
         {
            gPoint clVector = new gPoint (clPoint_GTR.X - m_clLastPoint_GTR_Position.X,
                                          clPoint_GTR.Y - m_clLastPoint_GTR_Position.Y,
                                          clPoint_GTR.Z - m_clLastPoint_GTR_Position.Z);
            m_clLastPoint_GTR_Position.Set (clPoint_GTR);

            Matrix m_clMatrix = new Matrix ();
            m_clMatrix.IdentityMatrix ();
            m_clMatrix.Offset = clVector;

            vdPolyface clPolyface = (vdPolyface) clVdDocument.FindFromHandle (m_vdHDL_Point_GTR_Position, typeof (vdPolyface));
            clPolyface.Transformby (m_clMatrix);
            clPolyface.Update ();
            clPolyface.Invalidate ();
         }
      }

      /// <summary>
      /// Inserts the two tilt rotator blocks, each inside its own try block. If the first fails,
      /// the second is still attempted.
      /// </summary>
      internal void Insert (vdDocument clVdDocument, Cl_TiltRotatorDimensions clTiltRotatorDimensions, string csBlockTiltRotator1, string csBlockTiltRotator2, string csLayerExcavator, int nTransparency)
      {
         try
         {
            // Both blocks are placed at the start rotation point plus the GS drawing offset, not
            // at GS itself.
            m_clInsertPoint_TiltRotator1.Set (m_clPoint_GRP_0);
            m_clInsertPoint_TiltRotator1.Add (clTiltRotatorDimensions.m_clDrawingOffset_GS);

            // The height is the negated Z of the GS to GRP offset, which makes it positive when
            // GRP lies below GS.
            m_vdHDL_TiltRotator1 = CL_aldenorVDRAW.BlockInsert_HDL (clVdDocument,
                                                                csBlockTiltRotator1,
                                                                m_clInsertPoint_TiltRotator1,
                                                                clTiltRotatorDimensions.m_dLength,
                                                                clTiltRotatorDimensions.m_dWidth,
                                                               -clTiltRotatorDimensions.m_clOffset_GS_GRP.Z,
                                                                0,
                                                                csLayerExcavator);

            vdInsert clVdInsert = (vdInsert) clVdDocument.FindFromHandle (m_vdHDL_TiltRotator1, typeof (vdInsert));
            clVdInsert.PenColor.FromSystemColor (Color.Black);
            clVdInsert.PenColor.AlphaBlending = (byte) nTransparency;
            clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyByColor;
            clVdInsert.Update();
            clVdInsert.Invalidate ();

            if (m_vdEnts_TiltRotator1 == null) m_vdEnts_TiltRotator1 = new vdEntities ();
            m_vdEnts_TiltRotator1.AddItem (clVdInsert);
         }
         catch
         {
            obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_Oberwagen Tiltrotator 1");
         }

         try
         {
            m_clInsertPoint_TiltRotator2.Set (m_clPoint_GRP_0);
            m_clInsertPoint_TiltRotator2.Add (clTiltRotatorDimensions.m_clDrawingOffset_GS);

            // The height is the Z span between GTR and GRP. For example, GTR at -0.8 and GRP at
            // -0.3 give -0.5.
            m_vdHDL_TiltRotator2 = CL_aldenorVDRAW.BlockInsert_HDL (clVdDocument,
                                                                csBlockTiltRotator2,
                                                                m_clInsertPoint_TiltRotator2,
                                                                clTiltRotatorDimensions.m_dLength,
                                                                clTiltRotatorDimensions.m_dWidth,
                                                                 clTiltRotatorDimensions.m_clOffset_GS_GTR.Z-clTiltRotatorDimensions.m_clOffset_GS_GRP.Z,
                                                                0,
                                                                csLayerExcavator);

            vdInsert clVdInsert = (vdInsert) clVdDocument.FindFromHandle (m_vdHDL_TiltRotator2, typeof (vdInsert));
            clVdInsert.PenColor.FromSystemColor (Color.Black);
            clVdInsert.PenColor.AlphaBlending = (byte) nTransparency;
            clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.TransparencyByColor;
            clVdInsert.Update();
            clVdInsert.Invalidate ();

            if (m_vdEnts_TiltRotator2 == null) m_vdEnts_TiltRotator2 = new vdEntities ();
            m_vdEnts_TiltRotator2.AddItem (clVdInsert);
         }
         catch
         {
            obmeno.Util.Logger.writeToLogFile("Exception caught: Insert_TiltRotator Tiltrotator 2");
         }
      }

      /// <summary>
      /// Unlike the quick hitch, this calls Update before EraseAll and does not call UpdateBounds.
      /// The marker spheres are left in place.
      /// </summary>
      internal void Delete_DrawingItems ()
      {
         if (m_vdEnts_TiltRotator1 != null)
         {
            m_vdEnts_TiltRotator1.Update (true);
            m_vdEnts_TiltRotator1.EraseAll ();

            m_vdEnts_TiltRotator1.RemoveAll ();
            m_vdHDL_TiltRotator1 = null;
         }

         if (m_vdEnts_TiltRotator2 != null)
         {
            m_vdEnts_TiltRotator2.Update (true);
            m_vdEnts_TiltRotator2.EraseAll ();

            m_vdEnts_TiltRotator2.RemoveAll ();
            m_vdHDL_TiltRotator2 = null;
         }
      }
   }
#endif

//////////////////////////////////////////////////////////////////////////////////////

   public class Cl_EquipmentBase
   {
      internal eEquipmentType m_eEquipmentType;
      internal Point3D m_clPosition1;
      internal Point3D m_clPosition2;
      internal Point3D m_clPosition1_0;
      internal Point3D m_clPosition2_0;
      internal Point3D m_clPosition3;
      internal Point3D m_clPosition4;

      /// <summary>
      /// Both reference settings default to Right.
      /// </summary>
      private eEquipmentReference m_eEquipmentReference = eEquipmentReference.Right;
      private eEquipmentReference m_eEquipmentAutoReference = eEquipmentReference.Right;

      internal vdHandle m_vdHDL_Equipment0 = null;

      internal vdEntities m_vdEnts_Equipment0 = null;
      internal vdEntities m_vdEnts_Equipment1 = null;

      internal vdDocument m_vdDocument = null;

      public Cl_EquipmentBase()
      {
         m_eEquipmentType = eEquipmentType.Bucket;

         m_clPosition1 = new Point3D ();
         m_clPosition2 = new Point3D ();
         m_clPosition1_0 = new Point3D ();
         m_clPosition2_0 = new Point3D ();
         m_clPosition3 = new Point3D ();
         m_clPosition4 = new Point3D ();
      }

      public eEquipmentType EquipmentType
      { get { return m_eEquipmentType; }
        set { m_eEquipmentType = value; } }

      /// <summary>
      /// In this base class these flags are always false. Subclasses may override them.
      /// </summary>
      public virtual bool IsTilting
      { get { return false; } }

      public virtual bool WithQuickHitch
      { get { return false; } }

      public virtual bool WithTiltrotator
      { get { return false; } }

      /// <summary>
      /// These points are not serialized to XML. The setters replace the stored instance, unlike
      /// the copy-in setters of the other classes.
      /// </summary>
      [XmlIgnore]
      public Point3D Position1
      { get { return m_clPosition1; }
        set { m_clPosition1 = value; } }

      [XmlIgnore]
      public Point3D Position2
      { get { return m_clPosition2; }
        set { m_clPosition2 = value; } }

      [XmlIgnore]
      public Point3D ReferencepointRight
      { get { return m_clPosition3; }
        set { m_clPosition3 = value; } }

      [XmlIgnore]
      public Point3D ReferencepointLeft
      { get { return m_clPosition4; }
        set { m_clPosition4 = value; } }

      [XmlIgnore]
      public eEquipmentReference ReferencePointPosition
      { get { return m_eEquipmentReference; }
        set { m_eEquipmentReference = value; } }

      [XmlIgnore]
      public eEquipmentReference AutoReferencePointPosition
      { get { return m_eEquipmentAutoReference; }
        set { m_eEquipmentAutoReference = value; } }

      /// <summary>
      /// Returns a new point each time. Auto takes the automatically chosen side, and any other
      /// value falls back to the right point.
      /// </summary>
      public Point3D ActualReferencePoint
      {
         get
         {
            Point3D clPoint = new Point3D ();

            eEquipmentReference eRefPoint = m_eEquipmentReference;
            // Only the first value is resolved. If the auto reference is itself Auto, the default
            // case picks the right point.
            if (eRefPoint == eEquipmentReference.Auto) eRefPoint = m_eEquipmentAutoReference;
            switch (eRefPoint)
            {
               case eEquipmentReference.Left:
                  clPoint.Set (m_clPosition4); break;
               case eEquipmentReference.Middle:
                  clPoint = m_clPosition3.MidPoint (m_clPosition4); break;
               case eEquipmentReference.Right:
                  clPoint.Set (m_clPosition3); break;
               default:
                  clPoint.Set (m_clPosition3); break;
            }

            return clPoint;
         }
      }

      public Point3D ActualMidPoint
      {
         get
         {
            Point3D clPoint = m_clPosition3.MidPoint (m_clPosition4);
            return clPoint;
         }
      }

      /// <summary>
      /// Cross inclination from right to left. It is positive when the right point is higher:
      /// arcsin of the height difference over the 3D distance.
      /// </summary>
      public double ActualInclination (eAldenorUnitAngle eUnitAngle)
      {
         double dLength = m_clPosition4.Distance3D (m_clPosition3);
         // If both points are the same, the result is 0, which avoids dividing by zero.
         if (dLength == 0) return 0;

         double dHeightDiff = m_clPosition3.Z - m_clPosition4.Z;
         // For example, a height difference of 0.1 over a length of 2.0 gives asin(0.05), about
         // 0.05 rad.
         double dAngleRad = Math.Asin (dHeightDiff / dLength);
         if (eUnitAngle == eAldenorUnitAngle.Rad) return dAngleRad;
         else return aldenorGeo.Rad2Angle (dAngleRad, eUnitAngle);
       }

      /// <summary>
      /// Wraps an angle into the range from 0 up to, but not including, 360. For example, 370
      /// becomes 10 and -30 becomes 330. Large values loop once for every 360.
      /// </summary>
      internal double CheckAngleDegree (double dAngleToCheck)
      {
         double dReturnAngle = dAngleToCheck;
         while (dReturnAngle >= 360) dReturnAngle -= 360;
         while (dReturnAngle < 0) dReturnAngle += 360;

         return dReturnAngle;
      }

      internal void Rotation_2P_Achse (Point3D clPoint, Point3D clStartPunkt, Point3D clEndPunkt, double dRotation_Rad)
      {
         // The rotation used is the dRotation_Rad argument, given in radians.
         double dSmallRotation = dRotation_Rad;

         CL_aldenorMatrix clMatrixSmallRotate = CL_aldenorMatrix.RotationLine_3D (clStartPunkt, clEndPunkt, dSmallRotation);
         Point3D clMultiplyPoint = clMatrixSmallRotate.Multiply (clPoint);

         // The point passed in is changed in place to the rotated result.
         clPoint.Set (clMultiplyPoint);
      }
   }
}
