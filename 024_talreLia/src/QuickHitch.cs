/*
 * Holds the size and offsets of a quick hitch and places it in a VectorDraw document.
 * Cl_QuickHitchDimensions carries two offsets plus a width and a length. Cl_QuickHitch keeps its
 * own copy of such a set, several points, and the handles of the entities it has drawn. Each
 * DrawPoint method creates a sphere on its first call and afterwards moves that same sphere by the
 * change since the previous call. Insert places one block at m_clPoint_G_0 shifted by the drawing
 * offset and gathers each insert in a collection, which Delete_DrawingItems later erases and
 * empties.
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
    /// Point fields are created once and afterwards only overwritten through Set, so references
    /// handed out by Offset_G_GS and DrawingOffset_G stay tied to this object.
    /// </summary>
    public class Cl_QuickHitchDimensions
    {
        internal aldenor.GEO.Point3D m_clOffset_G_GS;
        internal double m_dWidth;
        internal double m_dLength;

        internal aldenor.GEO.Point3D m_clDrawingOffset_G;

        public Cl_QuickHitchDimensions()
        {
            m_clOffset_G_GS = new Point3D();

            m_clDrawingOffset_G = new Point3D();

            m_dWidth = 0.300;
            m_dLength = 0.300;
        }

        /// <summary>
        /// Builds a fresh instance and copies every field into it, so changing the copy's points or
        /// sizes leaves this object untouched.
        /// </summary>
        public Cl_QuickHitchDimensions Clone()
        {
            Cl_QuickHitchDimensions clNew = new Cl_QuickHitchDimensions();

            clNew.m_clOffset_G_GS.Set(this.m_clOffset_G_GS);

            clNew.m_clDrawingOffset_G.Set(this.m_clDrawingOffset_G);

            clNew.m_dWidth = this.m_dWidth;
            clNew.m_dLength = this.m_dLength;

            return clNew;
        }

        /// <summary>
        /// Copies field by field into the existing point instances instead of replacing them; a
        /// null argument throws a NullReferenceException at the first access.
        /// </summary>
        public void Set(Cl_QuickHitchDimensions clFromDimensions)
        {
            this.m_clOffset_G_GS.Set(clFromDimensions.m_clOffset_G_GS);

            this.m_clDrawingOffset_G.Set(clFromDimensions.m_clDrawingOffset_G);

            this.m_dWidth = clFromDimensions.m_dWidth;
            this.m_dLength = clFromDimensions.m_dLength;
        }

        public void Clear()
        {
            m_clOffset_G_GS.Set(0.0, 0.0, 0.0);

            m_clDrawingOffset_G.Set(0.0, 0.0, 0.0);

            m_dWidth = 0.300;
            m_dLength = 0.300;
        }

        /// <summary>
        /// The setter copies into the held point, but the getter returns the held instance itself,
        /// so editing the returned point changes this object.
        /// </summary>
        public aldenor.GEO.Point3D Offset_G_GS
        {
            set
            {
                m_clOffset_G_GS.Set(value);
            }
            get
            {
                return m_clOffset_G_GS;
            }
        }
        public aldenor.GEO.Point3D DrawingOffset_G
        {
            set
            {
                m_clDrawingOffset_G.Set(value);
            }
            get
            {
                return m_clDrawingOffset_G;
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

        /// <summary>
        /// Counts the set as empty when it is null or when Point3D.IsNull holds for Offset_G_GS;
        /// the drawing offset, width and length are not looked at.
        /// </summary>
        public static bool IsNullOrEmpty(Cl_QuickHitchDimensions clDimensions)
        {
            if (clDimensions == null)
                return true;
            else if (clDimensions.m_clOffset_G_GS.IsNull)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Keeps a private dimensions copy, the points behind its properties, and the handles and
    /// collection of the entities it adds to a document; spheres and the inserted block are tracked
    /// separately.
    /// </summary>
    public class Cl_QuickHitch
    {
        internal Cl_QuickHitchDimensions m_clDimensions;

        internal aldenor.GEO.Point3D m_clPoint_G;
        internal aldenor.GEO.Point3D m_clPoint_GS;

        internal aldenor.GEO.Point3D m_clPoint_G_0;
        internal aldenor.GEO.Point3D m_clPoint_GS_0;

        internal aldenor.GEO.Point3D m_clInsertPoint;

        /// <summary>
        /// Position where the matching sphere was last placed; null until the first DrawPoint call,
        /// and each later call subtracts it from the current point to get the move.
        /// </summary>
        internal aldenor.GEO.Point3D m_clLastPoint_G_Position = null;
        internal aldenor.GEO.Point3D m_clLastPoint_GS_Position = null;

        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_Point_G_Position = null;
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHDL_Point_GS_Position = null;

        internal vdHandle m_vdHDL_QuickHitch = null;

        /// <summary>
        /// Created on the first Insert and reused afterwards; each Insert adds one more item, while
        /// m_vdHDL_QuickHitch holds only the latest handle.
        /// </summary>
        internal vdEntities m_vdEnts_QuickHitch = null;

        public Cl_QuickHitch()
        {
            m_clDimensions = new Cl_QuickHitchDimensions();

            m_clPoint_G = new Point3D();
            m_clPoint_GS = new Point3D();

            m_clPoint_G_0 = new Point3D();
            m_clPoint_GS_0 = new Point3D();

            m_clInsertPoint = new Point3D();
        }

        /// <summary>
        /// The setter copies the given values in, and null throws inside Set; the getter hands out
        /// a clone, so edits to the returned object take effect only when assigned back.
        /// </summary>
        public Cl_QuickHitchDimensions Dimensions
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

        public aldenor.GEO.Point3D Point_G
        {
            set
            {
                m_clPoint_G.Set(value);
            }
            get
            {
                return new aldenor.GEO.Point3D(m_clPoint_G);
            }
        }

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

        #region "foo_DrawPoint"

        /// <summary>
        /// The first call creates a sphere at m_clPoint_G with the given radius and color; later
        /// calls ignore radius and color and move the existing sphere instead of drawing a new one.
        /// </summary>
        internal void DrawPoint_G_Position(vdDocument clVdDocument, double dRadius, System.Drawing.Color clColor)
        {
            Point3D clPoint_G = new Point3D(this.m_clPoint_G);

            if (m_vdHDL_Point_G_Position == null)
            {
                m_clLastPoint_G_Position = new Point3D(clPoint_G.X, clPoint_G.Y, clPoint_G.Z);

                m_vdHDL_Point_G_Position = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, clPoint_G,
                                                                    dRadius,
                                                                    "Pilot_Debug",
                                                                    clColor);
            }
            else
            {
                // The move is the difference from the last drawn position, e.g. last (1, 2, 0) and
                // now (1.5, 2, 0.2) give (0.5, 0, 0.2); it must be taken before the last position
                // is overwritten, or it would always be zero.
                gPoint clMove = new gPoint(clPoint_G.X - m_clLastPoint_G_Position.X,
                                           clPoint_G.Y - m_clLastPoint_G_Position.Y,
                                           clPoint_G.Z - m_clLastPoint_G_Position.Z);
                m_clLastPoint_G_Position.Set(clPoint_G);

                Matrix clMatrix = new Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clMove;

                vdPolyface clPolyface = (vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_Point_G_Position, typeof(vdPolyface));

                clPolyface.Transformby(clMatrix);
                clPolyface.Update();
                clPolyface.Invalidate();
            }
        }

        /// <summary>
        /// Same create-then-move scheme as DrawPoint_G_Position, driven by m_clPoint_GS with its
        /// own handle and last position, so the two spheres move independently.
        /// </summary>
        internal void DrawPoint_GS_Position(vdDocument clVdDocument, double dRadius, System.Drawing.Color clColor)
        {
            Point3D clPoint_GS = new Point3D(this.m_clPoint_GS.X, this.m_clPoint_GS.Y, this.m_clPoint_GS.Z);

            if (m_vdHDL_Point_GS_Position == null)
            {
                m_clLastPoint_GS_Position = new Point3D(clPoint_GS.X, clPoint_GS.Y, clPoint_GS.Z);
                
                m_vdHDL_Point_GS_Position = aldenor.VDRAW.CL_aldenorVDRAW.CreateSphere(clVdDocument, clPoint_GS,
                                                                    dRadius,
                                                                    "Pilot_Debug",
                                                                    clColor);
            }
            else
            {
                gPoint clMove = new gPoint(clPoint_GS.X - m_clLastPoint_GS_Position.X,
                                           clPoint_GS.Y - m_clLastPoint_GS_Position.Y,
                                           clPoint_GS.Z - m_clLastPoint_GS_Position.Z);
                m_clLastPoint_GS_Position.Set(clPoint_GS);

                Matrix clMatrix = new Matrix();
                clMatrix.IdentityMatrix();
                clMatrix.Offset = clMove;

                vdPolyface clPolyface = (vdPolyface)clVdDocument.FindFromHandle(m_vdHDL_Point_GS_Position, typeof(vdPolyface));

                clPolyface.Transformby(clMatrix);
                clPolyface.Update();
                clPolyface.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Uses the passed dimensions, not m_clDimensions, and m_clPoint_G_0 rather than Point_G;
        /// exceptions in these steps are caught and logged rather than passed to the caller.
        /// </summary>
        internal void Insert(vdDocument clVdDocument, Cl_QuickHitchDimensions clQuickHitchDimensions, string csBlockSchnellWechsler, string csLayerExcavator, int nTransparency)
        {
            //QuickHitch 1
            try
            {
                // Copies the _0 point so adding the drawing offset leaves it unchanged; e.g. (2,
                // 0, 1) plus (0.1, 0, -0.2) gives an insert point of (2.1, 0, 0.8).
                aldenor.GEO.Point3D clInsertPoint = new aldenor.GEO.Point3D(this.m_clPoint_G_0);

                clInsertPoint.Add(clQuickHitchDimensions.DrawingOffset_G);

                this.m_clInsertPoint.Set(clInsertPoint);

                this.m_vdHDL_QuickHitch = aldenor.VDRAW.CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockSchnellWechsler,
                                                                                           clInsertPoint,
                                                                                           clQuickHitchDimensions.Length, clQuickHitchDimensions.Width, clQuickHitchDimensions.Offset_G_GS.Z,
                                                                                           0, //Drehung um Z-Achse
                                                                                           csLayerExcavator);

                vdInsert clVdInsert = (vdInsert)clVdDocument.FindFromHandle(this.m_vdHDL_QuickHitch, typeof(vdInsert));

                clVdInsert.PenColor.FromSystemColor(System.Drawing.Color.Black);
                clVdInsert.PenColor.AlphaBlending = (byte)nTransparency;
                clVdInsert.TransparencyMethod = vdFigure.TransparencyMethodEnum.PenEntColorTransparency;

                clVdInsert.Update();
                clVdInsert.Invalidate();

                if (this.m_vdEnts_QuickHitch == null)
                    this.m_vdEnts_QuickHitch = new vdEntities();
                this.m_vdEnts_QuickHitch.AddItem(clVdInsert);
            }
            catch
            {
                Logger.writeToLogFile("ExcavatorLib: Exception caught: Insert_QuickHitch Schnellwechsler");
            }
        }

        /// <summary>
        /// Does nothing before the first Insert; otherwise it erases the gathered inserts, empties
        /// the collection and clears the handle, keeping the collection object for the next Insert.
        /// The spheres are not touched.
        /// </summary>
        internal void Delete_DrawingItems()
        {
            if (this.m_vdEnts_QuickHitch != null)
            {
                this.m_vdEnts_QuickHitch.EraseAll();

                this.m_vdEnts_QuickHitch.Update(true);
                this.m_vdEnts_QuickHitch.UpdateBounds();
                this.m_vdEnts_QuickHitch.RemoveAll();

                this.m_vdHDL_QuickHitch = null;
            }
        }
    }
}
