/*
 * Holds the geometry of a tilt rotator and draws it into a VectorDraw document as two blocks plus
 * three spheres. Cl_TiltRotatorDimensions carries two offsets, a drawing offset, a width, a length
 * and an angle offset. Cl_TiltRotator keeps a private copy of such a set, live and _0 points, and
 * the handles and collections of what it draws. Each DrawPoint method creates its sphere on the
 * first call and afterwards translates that sphere by the change since the previous call. Insert
 * places both blocks at m_clPoint_GRP_0 plus the drawing offset, each with a number derived from
 * the offsets' Z parts, and Delete_DrawingItems erases and empties both block collections.
 */
using System;
using System.Drawing;

using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Util;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;

namespace talreLia
{
    /// <summary>
    /// Unlike Cl_QuickHitchDimensions, Set ignores null and IsNullOrEmpty needs both offsets empty;
    /// width and length default to 0.600 and the angle offset defaults to 0.0.
    /// </summary>
    public class Cl_TiltRotatorDimensions
    {
        /// <summary>
        /// The Z parts of this offset and of m_clOffset_GS_GRP are the only parts Insert reads, and
        /// it reads the fields directly rather than through the properties.
        /// </summary>
        internal aldenor.GEO.Point3D m_clOffset_GS_GTR;

        internal aldenor.GEO.Point3D m_clOffset_GS_GRP;

        internal double m_dWidth;
        internal double m_dLength;

        internal aldenor.GEO.Point3D m_clDrawingOffset_GS;
        internal double m_dAngelOffset_GTR;

        /// <summary>
        /// Width and length start at 0.600, twice the quick-hitch default, and Clear restores
        /// exactly these values.
        /// </summary>
        public Cl_TiltRotatorDimensions()
        {
            m_clOffset_GS_GTR = new Point3D();
            m_clOffset_GS_GRP = new Point3D();

            m_clDrawingOffset_GS = new Point3D();

            m_dWidth = 0.600;
            m_dLength = 0.600;

            m_dAngelOffset_GTR = 0.0;
        }

        /// <summary>
        /// Fresh instance with every field copied, so the clone's points are separate objects from
        /// this one's.
        /// </summary>
        public Cl_TiltRotatorDimensions Clone()
        {
            Cl_TiltRotatorDimensions clNew = new Cl_TiltRotatorDimensions();

            clNew.m_clOffset_GS_GTR.Set(this.m_clOffset_GS_GTR);
            clNew.m_clOffset_GS_GRP.Set(this.m_clOffset_GS_GRP);

            clNew.m_clDrawingOffset_GS.Set(this.m_clDrawingOffset_GS);

            clNew.m_dWidth = this.m_dWidth;
            clNew.m_dLength = this.m_dLength;

            clNew.m_dAngelOffset_GTR = this.m_dAngelOffset_GTR;

            return clNew;
        }

        /// <summary>
        /// A null source returns early and leaves every field as it was, so assigning null to
        /// Cl_TiltRotator.Dimensions does nothing; otherwise values are copied into the existing
        /// point instances.
        /// </summary>
        public void Set(Cl_TiltRotatorDimensions clFromDimensions)
        {

            if (clFromDimensions == null)
                return;

            this.m_clOffset_GS_GTR.Set(clFromDimensions.m_clOffset_GS_GTR);

            this.m_clOffset_GS_GRP.Set(clFromDimensions.m_clOffset_GS_GRP);

            this.m_clDrawingOffset_GS.Set(clFromDimensions.m_clDrawingOffset_GS);
            
            this.m_dWidth = clFromDimensions.m_dWidth;
            this.m_dLength = clFromDimensions.m_dLength;

            this.m_dAngelOffset_GTR = clFromDimensions.m_dAngelOffset_GTR;
        }

        public void Clear()
        {
            m_clOffset_GS_GTR.Set(0.0, 0.0, 0.0);

            m_clOffset_GS_GRP.Set(0.0, 0.0, 0.0);

            m_clDrawingOffset_GS.Set(0.0, 0.0, 0.0);

            m_dWidth = 0.600;
            m_dLength = 0.600;

            m_dAngelOffset_GTR = 0.0;
        }

        /// <summary>
        /// Like the other point properties here, the getter returns the held instance, so editing
        /// it changes these dimensions directly.
        /// </summary>
        public aldenor.GEO.Point3D Offset_GS_GTR
        {
            set
            {
                m_clOffset_GS_GTR.Set(value);
            }
            get
            {
                return m_clOffset_GS_GTR;
            }
        }
        public aldenor.GEO.Point3D Offset_GS_RotationPoint
        {
            set
            {
                m_clOffset_GS_GRP.Set(value);
            }
            get
            {
                return m_clOffset_GS_GRP;
            }
        }
        public aldenor.GEO.Point3D DrawingOffset_GS
        {
            set
            {
                m_clDrawingOffset_GS.Set(value);
            }
            get
            {
                return m_clDrawingOffset_GS;
            }
        }
        public double Width
        {
            set
            {
                m_dWidth = value;
            }
            get
            {
                return m_dWidth;
            }
        }
        public double Length
        {
            set
            {
                m_dLength = value;
            }
            get
            {
                return m_dLength;
            }
        }
        public double AngelOffset_GTR
        {
            set
            {
                m_dAngelOffset_GTR = value;
            }
            get
            {
                return m_dAngelOffset_GTR;
            }
        }
        /// <summary>
        /// Compares exactly with 0.0, so any nonzero value, even 1e-12, counts as an offset, while
        /// -0.0 compares equal and counts as none.
        /// </summary>
        public bool WithAngelOffset_GTR
        {
            get
            {
                if (m_dAngelOffset_GTR == 0.0)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Empty only when null or when Point3D.IsNull holds for both offsets; one set offset is
        /// enough to count as not empty, and the drawing offset, sizes and angle are ignored.
        /// </summary>
        public static bool IsNullOrEmpty(Cl_TiltRotatorDimensions clDimensions)
        {
            if (clDimensions == null)
                return true;
            else if (clDimensions.m_clOffset_GS_GRP.IsNull && clDimensions.m_clOffset_GS_GTR.IsNull)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Tracks three live points with a sphere each, several _0 points, and two blocks whose
    /// handles, insert points and entity collections are kept separately, so each block can fail or
    /// be deleted on its own.
    /// </summary>
    public class Cl_TiltRotator
    {
        internal Cl_TiltRotatorDimensions m_clDimensions;

        internal aldenor.GEO.Point3D m_clPoint_GS;
        internal aldenor.GEO.Point3D m_clPoint_GTR;
        internal aldenor.GEO.Point3D m_clPoint_GRP;

        internal aldenor.GEO.Point3D m_clPoint_GS_0;
        internal aldenor.GEO.Point3D m_clPoint_GTR_0;
        internal aldenor.GEO.Point3D m_clPoint_GTR2_0;
        internal aldenor.GEO.Point3D m_clPoint_GRP_0;

        internal aldenor.GEO.Point3D m_clInsertPoint_TiltRotator1;
        internal aldenor.GEO.Point3D m_clInsertPoint_TiltRotator2;

        /// <summary>
        /// Each stays null until the first call of its DrawPoint method; later calls subtract it
        /// from the current point to get the move.
        /// </summary>
        internal aldenor.GEO.Point3D m_clLastPoint_GS_Position = null;
        internal aldenor.GEO.Point3D m_clLastPoint_GRP_Position = null;
        internal aldenor.GEO.Point3D m_clLastPoint_GTR_Position = null;

        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_Point_GS_Position = null;
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_Point_GRP_Position = null;
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_Point_GTR_Position = null;

        internal vdHandle m_vdHDL_TiltRotator1 = null;
        internal vdHandle m_vdHDL_TiltRotator2 = null;

        /// <summary>
        /// Created on the first successful insert of their block and reused afterwards; each Insert
        /// adds one more item, while the handle fields keep only the latest.
        /// </summary>
        internal vdEntities m_vdEnts_TiltRotator1 = null;
        internal vdEntities m_vdEnts_TiltRotator2 = null;

        public Cl_TiltRotator()
        {
            m_clDimensions = new Cl_TiltRotatorDimensions();

            m_clPoint_GS = new Point3D();
            m_clPoint_GTR = new Point3D();
            m_clPoint_GRP = new Point3D();

            m_clPoint_GS_0 = new Point3D();
            m_clPoint_GTR_0 = new Point3D();
            m_clPoint_GTR2_0 = new Point3D();
            m_clPoint_GRP_0 = new Point3D();

            m_clInsertPoint_TiltRotator1 = new Point3D();
            m_clInsertPoint_TiltRotator2 = new Point3D();
        }

        /// <summary>
        /// The getter hands out a clone, so changes take effect only when assigned back; the setter
        /// copies values in and ignores null.
        /// </summary>
        public Cl_TiltRotatorDimensions Dimensions
        {
            set
            {
                m_clDimensions.Set(value);
            }
            get
            {
                return m_clDimensions.Clone();
            }
        }

        /// <summary>
        /// The point getters return new instances, so editing a result never changes the stored
        /// point.
        /// </summary>
        public aldenor.GEO.Point3D Point_GS
        {
            set
            {
                m_clPoint_GS.Set(value);
            }
            get
            {
                return new aldenor.GEO.Point3D(m_clPoint_GS);
            }
        }

        public aldenor.GEO.Point3D Point_GTR
        {
            set
            {
                m_clPoint_GTR.Set(value);
            }
            get
            {
                return new aldenor.GEO.Point3D(m_clPoint_GTR);
            }
        }
        public aldenor.GEO.Point3D RotationPoint_GRP
        {
            set
            {
                m_clPoint_GRP.Set(value);
            }
            get
            {
                return new aldenor.GEO.Point3D(m_clPoint_GRP);
            }
        }

        #region "foo_DrawPoint"

        /// <summary>
        /// The first call creates a sphere at m_clPoint_GS with the given radius and color; later
        /// calls ignore both and translate that sphere by the change since the last call.
        /// </summary>
        internal void DrawPoint_GS_Position(vdDocument clVdDocument, double dRadius, System.Drawing.Color clColor)
        {
            Point3D clPoint_GS = new Point3D(this.m_clPoint_GS);

            if (m_vdHDL_Point_GS_Position == null)
            {
                m_clLastPoint_GS_Position = new Point3D(clPoint_GS);

                m_vdHDL_Point_GS_Position = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, clPoint_GS,
                                                                    dRadius,
                                                                    "Pilot_Debug",
                                                                    clColor);
            }
            else
            {
                // Taken before the last position is overwritten, otherwise it would always be
                // zero; e.g. last (0, 0, 1) and now (0.3, 0, 0.8) give (0.3, 0, -0.2).
                gPoint clMove = new gPoint(clPoint_GS.X - m_clLastPoint_GS_Position.X,
                                           clPoint_GS.Y - m_clLastPoint_GS_Position.Y,
                                           clPoint_GS.Z - m_clLastPoint_GS_Position.Z);
                m_clLastPoint_GS_Position.Set(clPoint_GS);

                // Identity plus offset gives a pure translation, so the sphere keeps the radius
                // and orientation it was first drawn with.
                Matrix clMatrix = new Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clMove;

                vdPolyface clPolyface = (vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_Point_GS_Position, typeof(vdPolyface));

                clPolyface.Transformby(clMatrix);
                clPolyface.Update();
                clPolyface.Invalidate();
            }
        }

        /// <summary>
        /// Same create-then-move pattern, driven by m_clPoint_GRP with its own handle and last
        /// position, so this sphere moves independently of the other two.
        /// </summary>
        internal void DrawPoint_GRP_Position(vdDocument clVdDocument, double dRadius, System.Drawing.Color clColor)
        {
            Point3D clPoint_GRP = new Point3D(this.m_clPoint_GRP);

            if (m_vdHDL_Point_GRP_Position == null)
            {
                m_clLastPoint_GRP_Position = new Point3D(clPoint_GRP);

                m_vdHDL_Point_GRP_Position = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, clPoint_GRP,
                                                                    dRadius,
                                                                    "Pilot_Debug",
                                                                    clColor);
            }
            else
            {
                gPoint clMove = new gPoint(clPoint_GRP.X - m_clLastPoint_GRP_Position.X,
                                           clPoint_GRP.Y - m_clLastPoint_GRP_Position.Y,
                                           clPoint_GRP.Z - m_clLastPoint_GRP_Position.Z);
                m_clLastPoint_GRP_Position.Set(clPoint_GRP);

                Matrix clMatrix = new Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clMove;

                vdPolyface clPolyface = (vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_Point_GRP_Position, typeof(vdPolyface));

                clPolyface.Transformby(clMatrix);
                clPolyface.Update();
                clPolyface.Invalidate();
            }
        }

        /// <summary>
        /// Third copy of the pattern, for m_clPoint_GTR.
        /// </summary>
        internal void DrawPoint_GTR_Position(vdDocument clVdDocument, double dRadius, System.Drawing.Color clColor)
        {
            Point3D clPoint_GTR = new Point3D(this.m_clPoint_GTR);

            if (m_vdHDL_Point_GTR_Position == null)
            {
                m_clLastPoint_GTR_Position = new Point3D(clPoint_GTR);

                m_vdHDL_Point_GTR_Position = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, clPoint_GTR,
                                                                                        dRadius,
                                                                                        "Pilot_Debug",
                                                                                        clColor);
            }
            else
            {
                gPoint clMove = new gPoint(clPoint_GTR.X - m_clLastPoint_GTR_Position.X,
                                           clPoint_GTR.Y - m_clLastPoint_GTR_Position.Y,
                                           clPoint_GTR.Z - m_clLastPoint_GTR_Position.Z);
                m_clLastPoint_GTR_Position.Set(clPoint_GTR);

                Matrix clMatrix = new Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clMove;

                vdPolyface clPolyface = (vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_Point_GTR_Position, typeof(vdPolyface));

                clPolyface.Transformby(clMatrix);
                clPolyface.Update();
                clPolyface.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Places two blocks using the passed dimensions, not m_clDimensions. Each block has its
        /// own try, so a failure in the first is logged and the second is still attempted; a null
        /// dimensions argument throws in both tries, giving two log lines and no inserts.
        /// </summary>
        internal void Insert(vdDocument clVdDocument, Cl_TiltRotatorDimensions clTiltRotatorDimensions, string csBlockTiltRotator1, string csBlockTiltRotator2, string csLayerExcavator, int nTransparency)
        {
            //TiltRotator 1
            try
            {
                // Both blocks start from m_clPoint_GRP_0 plus the drawing offset, e.g. (1, 0, 2)
                // plus (0, 0, 0.1) gives (1, 0, 2.1); the field is set before the insert call and
                // keeps that value even if the insert fails.
                this.m_clInsertPoint_TiltRotator1.Set(this.m_clPoint_GRP_0);

                this.m_clInsertPoint_TiltRotator1.Add(clTiltRotatorDimensions.m_clDrawingOffset_GS);

                // The number after the width is the negated Z of the GRP offset: with
                // m_clOffset_GS_GRP.Z = 0.2 it is -0.2.
                this.m_vdHDL_TiltRotator1 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockTiltRotator1,
                                                                                           this.m_clInsertPoint_TiltRotator1,
                                                                                           clTiltRotatorDimensions.Length, clTiltRotatorDimensions.Width, -clTiltRotatorDimensions.m_clOffset_GS_GRP.Z,
                                                                                           0, //Drehung um Z-Achse
                                                                                           csLayerExcavator);

                vdInsert clVdInsert = (vdInsert)clVdDocument.FindFromHandle(m_vdHDL_TiltRotator1, typeof(vdInsert));

                clVdInsert.PenColor.FromSystemColor(System.Drawing.Color.Black);
                // Only values from 0 to 255 pass the byte cast unchanged; both blocks get the same
                // pen color, alpha and transparency method.
                clVdInsert.PenColor.AlphaBlending = (byte)nTransparency;
                clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.PenEntColorTransparency;

                clVdInsert.Update();
                clVdInsert.Invalidate();

                if (this.m_vdEnts_TiltRotator1 == null)
                    this.m_vdEnts_TiltRotator1 = new vdEntities();
                this.m_vdEnts_TiltRotator1.AddItem(clVdInsert);
            }
            catch
            {
                Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_Oberwagen Tiltrotator 1");
            }
            

            //TiltRotator 2
            try
            {
                this.m_clInsertPoint_TiltRotator2.Set(this.m_clPoint_GRP_0);
                
                this.m_clInsertPoint_TiltRotator2.Add(clTiltRotatorDimensions.m_clDrawingOffset_GS);

                // Here that number is the GTR Z minus the GRP Z: with 0.5 and 0.2 it is 0.3, so
                // the two blocks get 0.3 and -0.2, which differ by exactly the GTR Z.
                this.m_vdHDL_TiltRotator2 = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockTiltRotator2,
                                                                                           this.m_clInsertPoint_TiltRotator2,
                                                                                           clTiltRotatorDimensions.Length, clTiltRotatorDimensions.Width, clTiltRotatorDimensions.m_clOffset_GS_GTR.Z - clTiltRotatorDimensions.m_clOffset_GS_GRP.Z,
                                                                                           0, //Drehung um Z-Achse
                                                                                           csLayerExcavator);

                vdInsert clVdInsert = (vdInsert)clVdDocument.FindFromHandle(m_vdHDL_TiltRotator2, typeof(vdInsert));

                clVdInsert.PenColor.FromSystemColor(System.Drawing.Color.Black);
                clVdInsert.PenColor.AlphaBlending = (byte)nTransparency;
                clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.PenEntColorTransparency;

                clVdInsert.Update();
                clVdInsert.Invalidate();

                if (this.m_vdEnts_TiltRotator2 == null)
                    this.m_vdEnts_TiltRotator2 = new vdEntities();
                this.m_vdEnts_TiltRotator2.AddItem(clVdInsert);
            }
            catch
            {
                Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_TiltRotator Tiltrotator 2");
            }

        }

        /// <summary>
        /// Handles each block on its own: a collection that is still null is skipped; otherwise it
        /// is updated, erased and emptied and its handle cleared, while the collection object stays
        /// for the next Insert. The spheres are left in place.
        /// </summary>
        internal void Delete_DrawingItems()
        {
            if (this.m_vdEnts_TiltRotator1 != null)
            {
                this.m_vdEnts_TiltRotator1.Update(true);
                // EraseAll runs before RemoveAll, since once emptied the collection would no
                // longer reach the inserts.
                this.m_vdEnts_TiltRotator1.EraseAll();
                this.m_vdEnts_TiltRotator1.RemoveAll();

                this.m_vdHDL_TiltRotator1 = null;
            }

            if (this.m_vdEnts_TiltRotator2 != null)
            {
                this.m_vdEnts_TiltRotator2.Update(true);
                this.m_vdEnts_TiltRotator2.EraseAll();
                this.m_vdEnts_TiltRotator2.RemoveAll();

                this.m_vdHDL_TiltRotator2 = null;
            }
        }
    }
}
