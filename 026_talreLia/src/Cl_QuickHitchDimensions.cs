/*
 * Holds quick hitch measurements: the offset from point G to GS, a drawing offset, and width and
 * length defaulting to 0.3. Clone and Set copy every field, and Clear restores the constructor
 * defaults.
 */
using aldenor.GEO;
using aldenor.VDRAW;

namespace talreLia
{
  public class Cl_QuickHitchDimensions
  {
    internal Point3D m_clOffset_G_GS;
    internal double m_dWidth;
    internal double m_dLength;
    internal Point3D m_clDrawingOffset_G;

    // constructor
    public Cl_QuickHitchDimensions()
    {
      m_clOffset_G_GS = new Point3D();
      m_clDrawingOffset_G = new Point3D();
      m_dWidth = 0.3;
      m_dLength = 0.3;
    }

    /// <summary>
    /// The clone gets new points from its constructor, filled through Set, so it holds its own
    /// point objects.
    /// </summary>
    public Cl_QuickHitchDimensions Clone()
    {
      Cl_QuickHitchDimensions clDimensions = new Cl_QuickHitchDimensions();
      clDimensions.m_clOffset_G_GS.Set(m_clOffset_G_GS);
      clDimensions.m_clDrawingOffset_G.Set(m_clDrawingOffset_G);
      clDimensions.m_dWidth = m_dWidth;
      clDimensions.m_dLength = m_dLength;
      return clDimensions;
    }

    public void Set(Cl_QuickHitchDimensions clFromDimensions)
    {
      m_clOffset_G_GS.Set(clFromDimensions.m_clOffset_G_GS);
      m_clDrawingOffset_G.Set(clFromDimensions.m_clDrawingOffset_G);
      m_dWidth = clFromDimensions.m_dWidth;
      m_dLength = clFromDimensions.m_dLength;
    }

    public void Clear()
    {
      m_clOffset_G_GS.Set(0, 0, 0);
      m_clDrawingOffset_G.Set(0, 0, 0);
      m_dWidth = 0.3;
      m_dLength = 0.3;
    }

    // property
    public Point3D Offset_G_GS { get { return m_clOffset_G_GS; } set { m_clOffset_G_GS.Set(value); } }
    /// <summary>
    /// Like Offset_G_GS, this setter passes the value to Set on the held point instead of replacing
    /// the reference.
    /// </summary>
    public Point3D DrawingOffset_G { get { return m_clDrawingOffset_G; } set { m_clDrawingOffset_G.Set(value); } }
    public double Width { get { return m_dWidth; } set { m_dWidth = value; } }
    public double Length { get { return m_dLength; } set { m_dLength = value; } }
    // property

    // function
    public static bool IsNullOrEmpty(Cl_QuickHitchDimensions clDimensions)
    {
      // Null, or an offset point reporting IsNull, counts as empty; the other fields are not
      // checked.
      if (clDimensions == null) return true;
      if (clDimensions.m_clOffset_G_GS.IsNull) return true;
      return false;
    }
    // function
  }
}
