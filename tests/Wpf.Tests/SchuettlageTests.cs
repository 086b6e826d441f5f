using System.Linq;
using aldenor.GEO;
using obmeno.Schüttlagenassistent;
using Xunit;

public class SchuettlageTests
{
  static double Gelaende(double x, double y) { return 100 + 0.02 * x - 0.01 * y; }

  [Fact]
  public void Fill_layer_surface_lies_the_compactor_layer_thickness_above_the_measured_points()
  {
    // As the assistant does it: the compactor (or its WA plate) gives the layer thickness, every
    // measured point is raised by it, and Plane spans the square patch through the raised points.
    CL_Verdichter v8 = Listen.Get_List_AV.Find(v => v.Typ == CL_Verdichter.eAV_Typ.OBMENO_V8_WA);
    CL_Platten platte = Listen.Get_List_AV_Platte.Where(p => p.V8).First(p => p.Breite == 1.2);
    Assert.Equal(0.80, v8.Schüttlage);
    Assert.Equal(0.5, platte.Schüttlage);

    double dicke = platte.Schüttlage;
    var punkte = new[] { new Point3D(10, 20, 0), new Point3D(14, 21, 0), new Point3D(11, 26, 0), new Point3D(15, 25, 0) };
    foreach (Point3D p in punkte) p.Z = Gelaende(p.X, p.Y) + dicke;

    Plane ebene = new Plane(5, punkte);
    Point3D[] ecken = ebene.Get4();

    Assert.Equal(4, ecken.Length);
    foreach (Point3D e in ecken) Assert.Equal(Gelaende(e.X, e.Y) + dicke, e.Z, 9);
    Assert.Equal(12.5 - 5, ecken.Min(e => e.X), 9);   // patch ±5 m around the centroid
    Assert.Equal(0, ebene.GetStdDeviation(), 9);
  }
}
