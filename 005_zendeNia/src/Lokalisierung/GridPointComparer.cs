/*
 * Orders grid nodes by x descending and, for equal x, by y ascending. FindCell's searches on
 * GridPoints rely on the table being in this order.
 */
using System.Collections.Generic;

namespace zendeNia.Lokalisierung
{
    public class GridPointComparer : IComparer<Point3DUndul>
    {

        public GridPointComparer() { }

        public int Compare(Point3DUndul p1, Point3DUndul p2)
        {
            if (p1.x.CompareTo(p2.x) == 0)
            {
                return p1.y.CompareTo(p2.y);
            }
            else
                return -(p1.x.CompareTo(p2.x));
        }
    }
}
