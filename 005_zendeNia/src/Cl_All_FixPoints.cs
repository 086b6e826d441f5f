/*
 * Keeps two separate point collections, fix points and abs points, and appends entries to them.
 * Both add methods follow the same steps. They round each coordinate up to four decimals and stamp
 * the entry with the current local date and time as short, culture-formatted strings. They then
 * insert it under the target container's Index value. Callers may replace either container through
 * its property.
 */
using System;
using System.Linq;

namespace zendeNia
{
    public class Cl_All_FixPoints
    {
        Cl_PointContainer m_fixpoints = new Cl_PointContainer();
        Cl_PointContainer m_abspoints= new Cl_PointContainer();
        public Cl_All_FixPoints()
        {

        }
        public Cl_PointContainer Fixpoints
        {
            get { return m_fixpoints; }
            set { m_fixpoints = value; }
        }
        public Cl_PointContainer Abspoints
        {
            get { return m_abspoints; }
            set { m_abspoints = value; }
        }

        public void Add_FixPoint(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer)
        {
            // The clock is read once, so the date string and the time string come from the same
            // instant.
            System.DateTime dt = DateTime.Now;
            // Ceiling(x*10000)/10000 rounds toward positive infinity at four decimals: 1.23451
            // becomes 1.2346, while -1.23459 becomes -1.2345.
            this.Fixpoints.PointEntries.Add(this.Fixpoints.Index,
                new PointSymbolInfo
                {
                    punkt = new aldenor.GEO.Point3D(System.Math.Ceiling(clPoint.X * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Y * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Z * 10000) / 10000),
                    scale = dScaleFactor,
                    layer = csLayer,
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
        /// <summary>
        /// Same steps as Add_FixPoint, but the entry goes into Abspoints.
        /// </summary>
        public void Add_AbsPoint(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer)
        {
            System.DateTime dt = DateTime.Now;
            this.Abspoints.PointEntries.Add(this.Abspoints.Index,
                new PointSymbolInfo
                {
                    punkt = new aldenor.GEO.Point3D(System.Math.Ceiling(clPoint.X * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Y * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Z * 10000) / 10000),
                    scale = dScaleFactor,
                    layer = csLayer,
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
    }
}
