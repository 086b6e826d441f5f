/*
 * Models a rectangular frame as four corners, each holding an outer point, an inner point, a
 * midpoint, a draw flag and a line width, and draws it into a VectorDraw document. Callers first
 * set the outer or inner corners, then derive the other contour from four side widths with
 * BerechneInnen or BerechneAussen. Draw then puts a midpoint between each outer and inner corner
 * and joins those midpoints into polylines. Index 0 is bottom-left, 1 top-left, 2 top-right and 3
 * bottom-right. Entry i also stands for the side from corner i to corner i+1, so 0 is left, 1 top,
 * 2 right and 3 bottom.
 */
namespace aldenor.MAP
{
    /// <summary>
    /// Das Rechteck ist in 4 Linien aufgeteilt. Jede Linie hat ein oben, unten, links und rechts.
    /// Es wird immer zuerst der Aussenkontur dargestellt, die Innenkontur ergibt
    /// sich über die Linienbreite
    /// </summary>
    internal class CL_aldenorMAP_RECT
    {
        /// <summary>
        /// Every method indexes entries 0 to 3, so an array set through Lines must hold four
        /// non-null lines.
        /// </summary>
        internal CL_aldenorMAP_RECTLINE[] m_clLines;
        internal string m_csLineTyp;

        /// <summary>
        /// Starts with four fresh lines and the linetype name "CONTINUOUS", which Clear restores.
        /// </summary>
        internal CL_aldenorMAP_RECT()
        {
            this.m_clLines = new CL_aldenorMAP_RECTLINE[4];
            for (int i = 0; i < 4; i++)
                this.m_clLines[i] = new CL_aldenorMAP_RECTLINE();
            this.m_csLineTyp = "CONTINUOUS";
        }
        /// <summary>
        /// Builds four new line objects from the source's lines instead of sharing its array, so
        /// later edits to one rectangle leave the other unchanged.
        /// </summary>
        internal CL_aldenorMAP_RECT(CL_aldenorMAP_RECT clRect)
        {
            this.m_clLines = new CL_aldenorMAP_RECTLINE[4];
            for (int i = 0; i < 4; i++)
                this.m_clLines[i] = new CL_aldenorMAP_RECTLINE(clRect.m_clLines[i]);
            this.m_csLineTyp = clRect.m_csLineTyp;
        }


        internal string LineType { get => m_csLineTyp; set => m_csLineTyp = value; }
        internal CL_aldenorMAP_RECTLINE[] Lines { get => m_clLines; set => m_clLines = value; }
        internal void Clear()
        {
            for (int i = 0; i < 4; i++)
                m_clLines[i].Clear();
            this.m_csLineTyp = "CONTINUOUS";
        }
        /// <summary>
        /// Copies into the existing line objects, so references already held to m_clLines stay
        /// valid.
        /// </summary>
        internal void Copy(CL_aldenorMAP_RECT clRect)
        {
            for (int i = 0; i < 4; i++)
                m_clLines[i].Copy(clRect.m_clLines[i]);
            this.m_csLineTyp = clRect.m_csLineTyp;
        }

        /// <summary>
        /// Shifts the outer, inner and mid points of all four corners by the same offset.
        /// </summary>
        internal void AddOffset(GEO.Point3D PktOffset)
        {
            for (int i = 0; i < 4; i++)
            {
                m_clLines[i].m_PktAussen.Add(PktOffset);
                m_clLines[i].m_PktInnen.Add(PktOffset);
                m_clLines[i].m_PktLine.Add(PktOffset);
            }
        }
        /// <summary>
        /// Innen richtig angeben!!!
        /// </summary>
        internal void SetInnen(double X0, double Y0, double Z0, double dBreite, double dHoehe)
        {
            // links unten
            m_clLines[0].m_PktInnen.Set(X0, Y0, Z0);
            // links oben
            m_clLines[1].m_PktInnen.Set(X0, Y0 + dHoehe, Z0);
            // rechts oben
            m_clLines[2].m_PktInnen.Set(X0 + dBreite, Y0 + dHoehe, Z0);
            // bechts unten
            m_clLines[3].m_PktInnen.Set(X0 + dBreite, Y0, Z0);
        }
        /// <summary>
        /// Aussen richtig angeben!!!
        /// </summary>
        internal void SetAussen(double X0, double Y0, double Z0, double dBreite, double dHoehe)
        {
            // links unten
            m_clLines[0].m_PktAussen.Set(X0, Y0, Z0);
            // links oben
            m_clLines[1].m_PktAussen.Set(X0, Y0 + dHoehe, Z0);
            // rechts oben
            m_clLines[2].m_PktAussen.Set(X0 + dBreite, Y0 + dHoehe, Z0);
            // bechts unten
            m_clLines[3].m_PktAussen.Set(X0 + dBreite, Y0, Z0);
        }
        /// <summary>
        /// Each flag controls one side, so SetDraw(true, false, false, false) leaves only the left
        /// side to draw.
        /// </summary>
        internal void SetDraw(bool bDraw0, bool bDraw1, bool bDraw2, bool bDraw3)
        {
            m_clLines[0].m_bDraw = bDraw0;
            m_clLines[1].m_bDraw = bDraw1;
            m_clLines[2].m_bDraw = bDraw2;
            m_clLines[3].m_bDraw = bDraw3;
        }
        /// <summary>
        /// Moves the outer corners outward, with dDelta0 for left, dDelta1 for top, dDelta2 for
        /// right and dDelta3 for bottom; each corner takes the deltas of its two adjacent sides.
        /// </summary>
        internal void AddAussen(double dDelta0, double dDelta1, double dDelta2, double dDelta3)
        {
            // links unten
            m_clLines[0].m_PktAussen.X -= dDelta0;
            m_clLines[0].m_PktAussen.Y -= dDelta3;
            // links oben
            m_clLines[1].m_PktAussen.X -= dDelta0;
            m_clLines[1].m_PktAussen.Y += dDelta1;
            // rechts oben
            m_clLines[2].m_PktAussen.X += dDelta2;
            m_clLines[2].m_PktAussen.Y += dDelta1;
            // bechts unten
            m_clLines[3].m_PktAussen.X += dDelta2;
            m_clLines[3].m_PktAussen.Y -= dDelta3;
        }
        /// <summary>
        /// Mirrors AddAussen and pulls the outer corners inward, so applying both with the same
        /// deltas leaves the corners unchanged.
        /// </summary>
        internal void SubAussen(double dDelta0, double dDelta1, double dDelta2, double dDelta3)
        {
            // links unten
            m_clLines[0].m_PktAussen.X += dDelta0;
            m_clLines[0].m_PktAussen.Y += dDelta3;
            // links oben
            m_clLines[1].m_PktAussen.X += dDelta0;
            m_clLines[1].m_PktAussen.Y -= dDelta1;
            // rechts oben
            m_clLines[2].m_PktAussen.X -= dDelta2;
            m_clLines[2].m_PktAussen.Y -= dDelta1;
            // bechts unten
            m_clLines[3].m_PktAussen.X -= dDelta2;
            m_clLines[3].m_PktAussen.Y += dDelta3;
        }
        /// <summary>
        /// Widths are per side: 0 left, 1 top, 2 right, 3 bottom. For example, outer 0,0 to 100,50
        /// with widths 2,3,4,5 gives inner corners (2,5), (2,47), (96,47) and (96,5).
        /// </summary>
        internal void BerechneInnen(double dLineWidth0, double dLineWidth1, double dLineWidth2,double dLineWidth3)
        {
            m_clLines[0].m_PktInnen.X = m_clLines[0].m_PktAussen.X + dLineWidth0;
            m_clLines[0].m_PktInnen.Y = m_clLines[0].m_PktAussen.Y + dLineWidth3;

            m_clLines[1].m_PktInnen.X = m_clLines[1].m_PktAussen.X +dLineWidth0;
            m_clLines[1].m_PktInnen.Y = m_clLines[1].m_PktAussen.Y - dLineWidth1;

            m_clLines[2].m_PktInnen.X = m_clLines[2].m_PktAussen.X - dLineWidth2;
            m_clLines[2].m_PktInnen.Y = m_clLines[2].m_PktAussen.Y - dLineWidth1;

            m_clLines[3].m_PktInnen.X = m_clLines[3].m_PktAussen.X - dLineWidth2;
            m_clLines[3].m_PktInnen.Y = m_clLines[3].m_PktAussen.Y + dLineWidth3;

            // The stored width of entry i is later used by Draw as the width of the polyline that
            // starts at corner i.
            m_clLines[0].m_dLineWidth = dLineWidth0;
            m_clLines[1].m_dLineWidth = dLineWidth1;
            m_clLines[2].m_dLineWidth = dLineWidth2;
            m_clLines[3].m_dLineWidth = dLineWidth3;
 
        }
        /// <summary>
        /// Inverse of BerechneInnen: it takes the inner corners as given and pushes the outer
        /// corners out by the side widths.
        /// </summary>
        internal void BerechneAussen(double dLineWidth0, double dLineWidth1, double dLineWidth2, double dLineWidth3)
        {
            m_clLines[0].m_PktAussen.X = m_clLines[0].m_PktInnen.X - dLineWidth0;
            m_clLines[0].m_PktAussen.Y = m_clLines[0].m_PktInnen.Y - dLineWidth3;

            m_clLines[1].m_PktAussen.X = m_clLines[1].m_PktInnen.X - dLineWidth0;
            m_clLines[1].m_PktAussen.Y = m_clLines[1].m_PktInnen.Y + dLineWidth1;

            m_clLines[2].m_PktAussen.X = m_clLines[2].m_PktInnen.X + dLineWidth2;
            m_clLines[2].m_PktAussen.Y = m_clLines[2].m_PktInnen.Y + dLineWidth1;

            m_clLines[3].m_PktAussen.X = m_clLines[3].m_PktInnen.X + dLineWidth2;
            m_clLines[3].m_PktAussen.Y = m_clLines[3].m_PktInnen.Y - dLineWidth3;

            m_clLines[0].m_dLineWidth = dLineWidth0;
            m_clLines[1].m_dLineWidth = dLineWidth1;
            m_clLines[2].m_dLineWidth = dLineWidth2;
            m_clLines[3].m_dLineWidth = dLineWidth3;
        }
        internal void Draw(VectorDraw.Professional.vdObjects.vdDocument VdDocument, string csLayer)
        {
            int i, count;
            int anzahlLines = 0;
            for (i = 0; i < 4; i++)
            {
                // The centerline of the band lies midway between outer and inner corner; Z is
                // forced to 0. In the BerechneInnen example, corner 0 becomes (1, 2.5).
                m_clLines[i].m_PktLine.Set((m_clLines[i].m_PktAussen.X +
                            m_clLines[i].m_PktInnen.X) * 0.5,
                            (m_clLines[i].m_PktAussen.Y +
                            m_clLines[i].m_PktInnen.Y) * 0.5, 0);
                if (m_clLines[i].m_bDraw) anzahlLines++;
            }
            // With no side flagged, nothing is drawn and the linetype is left untouched.
            if (anzahlLines == 0) return;

            aldenor.VDRAW.CL_aldenorVDRAW.LinetypeSet(VdDocument, m_csLineTyp);

            // All four sides form one closed polyline through the four midpoints, drawn with the
            // left side's width.
            if (anzahlLines == 4)
            {
                aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(VdDocument,
                  m_clLines[0].m_PktLine, m_clLines[1].m_PktLine,
                  m_clLines[2].m_PktLine, m_clLines[3].m_PktLine,
                  0, 4, true, m_clLines[0].m_dLineWidth, csLayer, (short)7, null);
            }
            else
            {
                // A run of at most three consecutive sides yields at most four points, so four
                // slots are enough.
                int count1;
                GEO.Point3D[] Points = new GEO.Point3D[4];
                double[] width = new double[4];

                int ix = 0;
                count1 = 0;
                i = 0;
                do
                {
                    // Advances to the first hidden side at or after i. This guarantees each run
                    // below starts at its true beginning, not in the middle of a run that wraps
                    // past index 3.
                    for (; i < 4; i++)
                    {
                        if (!m_clLines[i].m_bDraw) break;
                    }
                    // Then skips hidden sides cyclically until a drawn side is reached; the start
                    // corner of that side opens the run.
                    while ((i < 4) && !(m_clLines[i].m_bDraw))
                    {
                        i++;
                        if (i == 4) i = 0;
                    }
                    Points[ix] = m_clLines[i].m_PktLine;
                    width[ix] = m_clLines[i].m_dLineWidth;
                    ix++;
                    // Follows drawn sides cyclically, adding the end corner of each side and
                    // counting it. Flags T,F,T,T give the corner sequence 2, 3, 0, 1 as one open
                    // polyline covering the right, bottom and left sides.
                    while (m_clLines[i].m_bDraw)
                    {
                        count = i + 1;
                        if (count == 4) count = 0;
                        Points[ix] = m_clLines[count].m_PktLine;
                        width[ix] = m_clLines[count].m_dLineWidth;
                        ix++;
                        count1++;
                        i = count;
                        // A hidden next side ends the run, which is emitted open with ix points
                        // and the width of its first side.
                        if (!m_clLines[count].m_bDraw)
                        {
                            aldenor.VDRAW.CL_aldenorVDRAW.CreatePolyline2D(VdDocument,
                                Points[0], Points[1], Points[2], Points[3],
                                0, ix, false, width[0], csLayer, (short)7, null);
                        }
                    }
                    // Flags T,F,T,F produce two passes of the outer loop, one polyline for corners
                    // 2 to 3 and one for 0 to 1, until count1 reaches the number of drawn sides.
                    ix = 0;
                } while (count1 < anzahlLines);
            }
            // After drawing, the document's linetype is set to "Solid".
            aldenor.VDRAW.CL_aldenorVDRAW.LinetypeSet(VdDocument, "Solid");
        }
    }
}
