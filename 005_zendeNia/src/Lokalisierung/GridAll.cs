/*
 * Keeps a lookup view of the transformation table's undulation grid and finds, for a query
 * position, the rectangular cell of four table nodes around it. Init gathers the distinct node x
 * and y values into sorted lists, records the coordinate and u extremes, and passes the mean
 * spacing on to Grid. Before Init, minX is 100000 and maxX is 0, so FindCell's bounds test rejects
 * every query. FindCell takes one of three paths: outside the extremes, within a one-spacing
 * border band, or interior. It reports failure by returning a cell whose corners are all zero,
 * with found false.
 */
using System.Collections.Generic;
using obmeno.Util;
using zendeNia.Global;

namespace zendeNia.Lokalisierung
{
    /// <summary>
    /// Important: Sorted by  X and then Y values
    /// </summary>
    public static class GridAll
    {
        private static Dictionary<PointDouble, double> GridDict = new Dictionary<PointDouble, double>();
        /// <summary>
        /// Distinct node x and y values, sorted ascending after Init. The edge path indexes columns
        /// and rows through them, and the interior path uses them to step to neighbouring columns
        /// and rows.
        /// </summary>
        private static List<double> GridXlist = new List<double>();
        private static List<double> GridYlist = new List<double>();
        private static double distX = 0;
        private static double distY = 0;
        /// <summary>
        /// Running extremes, starting at 100000 and 0. Init clears the collections but not these
        /// fields, so the extremes are only ever widened.
        /// </summary>
        private static double minU = 100000;
        private static double maxU = 0;
        private static double minX = 100000;
        private static double maxX = 0;
        private static double minY = 100000;
        private static double maxY = 0;

        public static void Init()
        {
            GridDict.Clear();
            GridXlist.Clear();
            GridYlist.Clear();

            // With no table loaded, the lists stay empty and the spacing and bounds keep their
            // earlier values.
            if (Localize.TransformationTable7H != null)
            {

                for (int i = 0; i < Localize.TransformationTable7H.GridPoints.Count; i ++)
                {
                    double x = Localize.TransformationTable7H.GridPoints[i].x;
                    double y = Localize.TransformationTable7H.GridPoints[i].y;
                    double u = Localize.TransformationTable7H.GridPoints[i].u;
                    GridDict.Add(new PointDouble { X = x, Y = y }, u);

                    if (!GridXlist.Contains(x))
                        GridXlist.Add(x);

                    if (!GridYlist.Contains(y))
                        GridYlist.Add(y);

                    minU = (u < minU) ? u : minU;
                    maxU = (u > maxU) ? u : maxU;

                    minX = (x < minX) ? x : minX;
                    maxX = (x > maxX) ? x : maxX;

                    minY = (y < minY) ? y : minY;
                    maxY = (y > maxY) ? y : maxY;
                }

                // Sorting is required because FindCell's List.BinarySearch calls on these lists
                // assume ascending order.
                GridXlist.Sort();
                GridYlist.Sort();

                distX = Localize.TransformationTable7H.DistXmean;
                distY = Localize.TransformationTable7H.DistYmean;

                // Grid keeps its own copy of the spacing, so it is passed on here.
                Grid.Initialize(distX, distY);

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("minX: {0:F6}\nmaxX: {1:F6}\nminY: {2:F6}\nmaxY: {3:F6}\nminU: {4:F6}\nmaxU: {5:F6}\n", minX, maxX, minY, maxY, minU, maxU));
            }
        }

        /// <returns>Zelle mit den absolut nächsten 4 Punkten</returns>
        public static Cell FindCell(double xp, double yp, ref bool isEdgeCell, ref bool found)
        {
            // GridPoints is searched with GridPointComparer, so the table must be ordered by x
            // descending, then y ascending, for these searches to land on the intended node.
            List<Point3DUndul> GridPoints = Localize.TransformationTable7H.GridPoints;
            found = false;
            isEdgeCell = false;

            Point3DUndul BL = new Point3DUndul() { x = 0, y = 0, u = 0 }, 
                BR = new Point3DUndul() { x = 0, y = 0, u = 0 }, 
                TL = new Point3DUndul() { x = 0, y = 0, u = 0 }, 
                TR = new Point3DUndul() { x = 0, y = 0, u = 0 };

            if (Cl_Global.LoggingEnabled)
                Logger.writeToLogFile(string.Format("xp: {0:F6}\nyp: {1:F6}\n", xp, yp));

            // Nothing lies outside the node extremes: the result is the zero cell, with both flags
            // false.
            if (xp < minX || xp > maxX || yp < minY || yp > maxY)
            {                
                if(Cl_Global.LoggingEnabled) 
                    Logger.writeToLogFile("Punkt ist außerhalb des Rasters!");

                return new Cell(BL, BR, TR, TL);
            }
            else if (xp < minX + distX || xp > maxX - distX || yp < minY + distY || yp > maxY - distY)
            {
                if (Cl_Global.LoggingEnabled) 
                    Logger.writeToLogFile("isEdgeCell 0 true");

                isEdgeCell = true;
                int GridpointsIndex = 0;

                // BinarySearch returns either the match index or the complement of the insertion
                // point; after ~ and the decrement below, it names the column to the west. For
                // example, with columns [10, 11, 12], xp = 10.5 gives ~1, then 1, then 0, so the
                // cell spans 10 to 11. An exact xp = 11 also ends at 0, so a point on a grid line
                // takes the cell to its west or south.
                int BLIndexXlist = GridXlist.BinarySearch(xp);
                if (BLIndexXlist < 0)
                    BLIndexXlist = ~BLIndexXlist;

                int BLIndexYlist = GridYlist.BinarySearch(yp);
                if (BLIndexYlist < 0)
                    BLIndexYlist = ~BLIndexYlist;

                BLIndexXlist--;
                BLIndexYlist--;

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("x Index: {0} y Index: {1}\n", BLIndexXlist, BLIndexYlist));

                // A query exactly on minX or minY decrements to -1. Clamping it to 0 selects the
                // first column or row.
                if (BLIndexYlist == -1)
                    BLIndexYlist = 0;

                if (BLIndexXlist == -1)
                    BLIndexXlist = 0;

                BL = new Point3DUndul() { x = GridXlist[BLIndexXlist], y = GridYlist[BLIndexYlist], u = 0 };

                // Each corner is built from the lists, then replaced by the table node to obtain
                // its u. A negative search result becomes the insertion index, which then names a
                // neighbouring node rather than the one requested.
                GridpointsIndex = GridPoints.BinarySearch(BL, new GridPointComparer());
                if (GridpointsIndex < 0)
                    GridpointsIndex = ~GridpointsIndex;

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("BL GridpointsIndex: {0}\n", GridpointsIndex));

                // An insertion point past the end has no node to read, so the cell is reported as
                // not found.
                if (GridpointsIndex >= GridPoints.Count)
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 });
                }

                BL = GridPoints[GridpointsIndex];
                BR = new Point3DUndul() { x = GridXlist[BLIndexXlist + 1], y = GridYlist[BLIndexYlist], u = 0 };

                GridpointsIndex = GridPoints.BinarySearch(BR, new GridPointComparer());
                if (GridpointsIndex < 0)
                    GridpointsIndex = ~GridpointsIndex;

                if (GridpointsIndex >= GridPoints.Count)
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 });
                }

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("BR GridpointsIndex: {0}\n", GridpointsIndex));

                BR = GridPoints[GridpointsIndex];
                TR = new Point3DUndul() { x = GridXlist[BLIndexXlist + 1], y = GridYlist[BLIndexYlist + 1], u = 0 };

                GridpointsIndex = GridPoints.BinarySearch(TR, new GridPointComparer());
                if (GridpointsIndex < 0)
                    GridpointsIndex = ~GridpointsIndex;

                if (GridpointsIndex >= GridPoints.Count)
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 });
                }

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("TR GridpointsIndex: {0}\n", GridpointsIndex));

                TR = GridPoints[GridpointsIndex];
                TL = new Point3DUndul() { x = GridXlist[BLIndexXlist], y = GridYlist[BLIndexYlist + 1], u = 0 };

                GridpointsIndex = GridPoints.BinarySearch(TL, new GridPointComparer());
                if (GridpointsIndex < 0)
                    GridpointsIndex = ~GridpointsIndex;

                if (GridpointsIndex >= GridPoints.Count)
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 });
                }

                if (Cl_Global.LoggingEnabled) Logger.writeToLogFile(string.Format("TL GridpointsIndex: {0}\n", GridpointsIndex));
                TL = GridPoints[GridpointsIndex];

                // The four nodes must form an axis-aligned rectangle before the cell counts as
                // found. isEdgeCell stays true even when this test fails.
                if (!CheckBaseRectangle(BL, BR, TR, TL))
                {
                    return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 },
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 }, 
                        new Point3DUndul { x = 0, y = 0, u = 0 });
                }

                found = true;
                return new Cell(BL, BR, TR, TL);                
            }

            isEdgeCell = false;
            // Under the comparer, a query whose x is not a grid column sorts just before the next
            // column west, at that column's lowest node. For example, xp = 10.5 lands on the first
            // node of column 10.
            int index = GridPoints.BinarySearch(new Point3DUndul { x = xp, y = yp, u = 0 }, new GridPointComparer());
            if (index < 0)
            {
                index = ~index;
            }

            // Past the end means the query sorts after every node, so stepping back one reads the
            // last node.
            if (index == GridPoints.Count)
                index--;

            if (Cl_Global.LoggingEnabled)
                Logger.writeToLogFile(string.Format("p4 GridpointsIndex(1): {0}\n", index));

            Point3DUndul p4 = GridPoints[index];

            // A second search inside p4's column finds the first node with y >= yp, which makes p4
            // the top-left corner. For example, with rows 50 and 51 and yp = 50.3, p4 = (10, 51).
            if (p4.x != xp)
            {
                index = GridPoints.BinarySearch(new Point3DUndul { x = p4.x, y = yp, u = 0 }, new GridPointComparer());
                if (index < 0)
                {
                    index = ~index;
                }

                if (index == GridPoints.Count)
                    index--;

                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("p4 GridpointsIndex(2): {0}\n", index));

                p4 = GridPoints[index];
            }

            // p4.x is a listed column, so the search returns its index, and +1 is the column to
            // the east. On the last column this is clamped to p4's own column.
            int xIndexP1 = GridXlist.BinarySearch(p4.x) + 1;
            int xIndexP2 = (xIndexP1 == GridXlist.Count) ? (GridXlist.Count - 1) : xIndexP1;

            // The row below p4 supplies the bottom corners. A value of -1 means p4 is on the
            // lowest row, and it is clamped to 0.
            int yIndexP4 = GridYlist.BinarySearch(p4.y) - 1;
            int yIndexP1 = (yIndexP4 == -1) ? 0 : yIndexP4;

            Point3DUndul p1;

            try
            {
                p1 = new Point3DUndul() { x = p4.x, y = GridYlist[yIndexP1], u = 0 };
            }
            catch
            {
                p1 = new Point3DUndul() { x = p4.x, y = p4.y, u = 0 };
            }

            index = GridPoints.BinarySearch(p1, new GridPointComparer());

            if (Cl_Global.LoggingEnabled)
                Logger.writeToLogFile(string.Format("p1 GridpointsIndex: {0}\n", index));

            // A missing bottom-left node keeps u = 0 and is moved one spacing further south.
            if (index <= -1)
            {
                p1.y -= distY;
            }
            else
            {
                p1 = GridPoints[index];

                //fix for southern grid edges
                if (yIndexP4 == -1)
                {
                    p1.y -= distY;
                }
            }

            Point3DUndul p2;
            try
            {
                p2 = new Point3DUndul() { x = GridXlist[xIndexP2], y = GridYlist[yIndexP1], u = 0 };
            }
            catch
            {
                p2 = new Point3DUndul() { x = GridXlist[xIndexP2], y = p4.y, u = 0 };
            }

            index = GridPoints.BinarySearch(p2, new GridPointComparer());
            if (Cl_Global.LoggingEnabled)
                Logger.writeToLogFile(string.Format("p2 GridpointsIndex: {0}\n", index));

            if (index <= -1)
            {
                p2.y -= distY;
            }
            else
            {
                p2 = GridPoints[index];

                //fix for southern grid edges
                if (yIndexP4 == -1)
                {
                    p2.y -= distY;
                }

                // On the last column, p2 shares p4's x. The eastward shift gives the cell a second
                // column, while u stays that of the clamped node.
                if (xIndexP1 == GridXlist.Count)
                {
                    p2.x += distX;
                }
            }

            // If p3's node is absent, the search index is negative and the indexer throws. The
            // catch then rejects the cell, as no undulation exists for that corner.
            Point3DUndul p3 = new Point3DUndul() { x = 0, y = 0, u = 0 };

            try
            {
                p3 = new Point3DUndul() { x = GridXlist[xIndexP2], y = p4.y, u = 0 };
                index = GridPoints.BinarySearch(p3, new GridPointComparer());
                if (Cl_Global.LoggingEnabled)
                    Logger.writeToLogFile(string.Format("p3 GridpointsIndex: {0}\n", index));

                p3 = GridPoints[index];

                if (xIndexP1 == GridXlist.Count)
                {
                    p3.x += distX;
                }
            }
            catch
            {
                return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 });
            }

            // p1 to p4 are checked as BL, BR, TR, TL, in the same way as the edge path.
            if (!CheckBaseRectangle(p1, p2, p3, p4))
            {
                return new Cell(new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 }, 
                    new Point3DUndul { x = 0, y = 0, u = 0 });
            }

            found = true;
            return new Cell(p1, p2, p3, p4);
        }

        /// <summary>
        /// Nur zwei unterschiedliche X und Y Koordinaten vorhanden
        /// </summary>
        private static bool CheckBaseRectangle(Point3DUndul p1, Point3DUndul p2, Point3DUndul p3, Point3DUndul p4)
        {
            // Counts how often each x and each y value occurs among the four corners, using exact
            // double equality.
            Dictionary<double, int> x = new Dictionary<double, int>();
            Dictionary<double, int> y = new Dictionary<double, int>();

            List<Point3DUndul> test = new List<Point3DUndul>();
            test.Add(p1);
            test.Add(p2);
            test.Add(p3);
            test.Add(p4);

            foreach (Point3DUndul p in test)
            {
                if (x.ContainsKey(p.x))
                    x[p.x]++;
                else
                    x.Add(p.x, 1);

                if (y.ContainsKey(p.y))
                    y[p.y]++;
                else
                    y.Add(p.y, 1);
            }

            // A valid cell has exactly two distinct values per axis, each used twice. For example,
            // (10,50), (11,50), (11,51), (10,51) gives {10:2, 11:2} and {50:2, 51:2}. With two
            // values over four points, a count above 2 means a 3-to-1 split, which the loops below
            // reject.
            if (x.Count != 2 || y.Count != 2)
                return false;

            foreach (KeyValuePair<double, int> entry in x)
            {
                if (entry.Value > 2)
                    return false;
            }

            foreach (KeyValuePair<double, int> entry in y)
            {
                if (entry.Value > 2)
                    return false;
            }

            return true;
        }
    }
}
