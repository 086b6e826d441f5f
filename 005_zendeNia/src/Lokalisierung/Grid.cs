/*
 * Builds the bicubic interpolation setup around one grid cell. Each of the eight neighbouring
 * cells is found through GridAll.FindCell. From them, the value, the x and y derivatives and the
 * cross derivative of u at the middle cell's four corners are estimated by central differences and
 * handed to Bicu. Complete3x3Grid runs the same neighbour search only to report whether all eight
 * neighbours exist. The spacing and the nine cells are static, so Initialize must run first, and
 * every construction or Complete3x3Grid call overwrites the cells for all users.
 */
using System;

namespace zendeNia.Lokalisierung
{
    class Grid : Object
    {
        public static double DistXmean
        {
            get
            {
                return distX;
            }
        }

        public static double DistYmean
        {
            get
            {
                return distY;
            }
        }

        /// <summary>
        /// Mean node spacing, copied in by Initialize. Every neighbour probe and the Bicu cell size
        /// are built from these values.
        /// </summary>
        private static double distX = 0;
        private static double distY = 0;

        /// <summary>
        /// The 3x3 block around the point: middle, left, right, top, bottom and the four diagonals.
        /// Both Complete3x3Grid and the constructor reassign all nine.
        /// </summary>
        private static Cell CL = new Cell();
        private static Cell CM = new Cell();
        private static Cell CR = new Cell();
        private static Cell CT = new Cell();
        private static Cell CB = new Cell();
        private static Cell CLT = new Cell();
        private static Cell CLB = new Cell();
        private static Cell CRT = new Cell();
        private static Cell CRB = new Cell();
        

        /// <summary>
        /// Inputs for Bicu.bcucof, one entry per corner of the middle cell: 0 = BL, 1 = BR, 2 = TR,
        /// 3 = TL.
        /// </summary>
        private double[] values = new double[4];
        private double[] derivativesX = new double[4];
        private double[] derivativesY = new double[4];
        private double[] derivativesXY = new double[4];

        public static void Initialize(double xDist, double yDist)
        {
            distX = xDist;
            distY = yDist;
        }

        /// <summary>
        /// Nur mit einer Zelle. Wird in der Runden-Benachbarungs-Korrektur verwendet
        /// </summary>
        public static bool Complete3x3Grid(Cell cellP)
        {
            bool edge = false, found = false;
            CM = cellP.Clone();
            // Each probe sits half a spacing past a corner, at the centre of the adjacent cell, so
            // FindCell returns that neighbour. For example, with BL at (10, 50) and spacing 1, the
            // left probe is (9.5, 50.5). The edge and found flags are not read.
            CL = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y + distY / 2, ref edge, ref found);
            CR = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y + distY / 2, ref edge, ref found);
            CB = GridAll.FindCell(CM.BL.x + distX / 2, CM.BL.y - distY / 2, ref edge, ref found);
            CT = GridAll.FindCell(CM.TL.x + distX / 2, CM.TL.y + distY / 2, ref edge, ref found);
            CLT = GridAll.FindCell(CM.TL.x - distX / 2, CM.TL.y + distY / 2, ref edge, ref found);
            CLB = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y - distY / 2, ref edge, ref found);
            CRT = GridAll.FindCell(CM.TR.x + distX / 2, CM.TR.y + distY / 2, ref edge, ref found);
            CRB = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y - distY / 2, ref edge, ref found);

            System.Collections.Generic.List<Cell> cells = new System.Collections.Generic.List<Cell>();
            cells.Add(CL);
            cells.Add(CB);
            cells.Add(CR);
            cells.Add(CT);
            cells.Add(CLT);
            cells.Add(CLB);
            cells.Add(CRT);
            cells.Add(CRB);

            // FindCell reports failure with all corners at zero, so an all-zero x set marks a
            // neighbour that was not found. The middle cell is not in this list.
            foreach(Cell c in cells)
            {
                if (c.TR.x == 0 && c.BR.x == 0 && c.BL.x == 0 && c.TL.x == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cell">Underlying grid cell, where point is with in</param>
        public Grid(Cell cell)
        {
            bool edge = false, found = false;
            CM = cell.Clone();
            CL = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y + distY / 2, ref edge, ref found);
            CR = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y + distY / 2, ref edge, ref found);
            CB = GridAll.FindCell(CM.BL.x + distX / 2, CM.BL.y - distY / 2, ref edge, ref found);
            CT = GridAll.FindCell(CM.TL.x + distX / 2, CM.TL.y + distY / 2, ref edge, ref found);
            CLT = GridAll.FindCell(CM.TL.x - distX / 2, CM.TL.y + distY / 2, ref edge, ref found);
            CLB = GridAll.FindCell(CM.BL.x - distX / 2, CM.BL.y - distY / 2, ref edge, ref found);
            CRT = GridAll.FindCell(CM.TR.x + distX / 2, CM.TR.y + distY / 2, ref edge, ref found);
            CRB = GridAll.FindCell(CM.BR.x + distX / 2, CM.BR.y - distY / 2, ref edge, ref found);
            // Must follow the neighbour assignments, because ComputeDerivatives reads the static
            // cells just filled.
            ComputeDerivatives();
            Bicu.Init(CM.BL.x, CM.BL.y);
            Bicu.bcucof(values, derivativesX, derivativesY, derivativesXY, distX, distY);
        }

        /// <summary>
        /// Compute the derivatives of the 4 grid points
        /// </summary>
        private void ComputeDerivatives()
        {
            //P1
            values[0] = CM.BL.u;
            // Central difference across BL between the node one spacing west (CL.BL) and one
            // spacing east (CM.BR). For example, u = 3.0 at x = 9 and u = 3.4 at x = 11 gives (3.0
            // - 3.4) / (9 - 11) = 0.2.
            derivativesX[0] = (CL.BL.u - CM.BR.u) / (CL.BL.x - CM.BR.x);
            derivativesY[0] = (CM.TL.u - CB.BL.u) / (CM.TL.y - CB.BL.y);
            // The cross derivative uses the four diagonal nodes around the corner, (NE - SE - NW +
            // SW), divided by the product of the x and y spans. P2 to P4 repeat the pattern at BR,
            // TR and TL.
            derivativesXY[0] = (CM.TR.u - CB.BR.u - CL.TL.u + CLB.BL.u) / ((CM.BR.x - CL.BL.x) * (CM.TL.y - CB.BL.y));

            //P2
            values[1] = CM.BR.u;
            derivativesX[1] = (CR.BR.u - CM.BL.u) / (CR.BR.x - CM.BL.x);
            derivativesY[1] = (CM.TR.u - CB.BR.u) / (CM.TR.y - CB.BR.y);
            derivativesXY[1] = (CR.TR.u - CRB.BR.u - CM.TL.u + CB.BL.u) / ((CR.BR.x - CM.BL.x) * (CM.TR.y - CB.BR.y));

            //P3
            values[2] = CM.TR.u;
            derivativesX[2] = (CR.TR.u - CM.TL.u) / (CR.TR.x - CM.TL.x);
            derivativesY[2] = (CT.TR.u - CM.BR.u) / (CT.TR.y - CM.BR.y);
            derivativesXY[2] = (CRT.TR.u - CR.BR.u - CT.TL.u + CM.BL.u) / ((CR.TR.x - CM.TL.x) * (CT.TR.y - CM.BR.y));

            //P4
            values[3] = CM.TL.u;
            derivativesX[3] = (CM.TR.u - CL.TL.u) / (CM.TR.x - CL.TL.x);
            derivativesY[3] = (CT.TL.u - CM.BL.u) / (CT.TL.y - CM.BL.y);
            derivativesXY[3] = (CT.TR.u - CM.BR.u - CLT.TL.u + CL.BL.u) / ((CM.TR.x - CL.TL.x) * (CT.TL.y - CM.BL.y));
        }
    }
}
