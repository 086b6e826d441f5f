// Stand-in for the OxyPlot.WindowsForms PlotView (the package is not served): it attaches itself to a
// PlotModel, updates it on InvalidatePlot and paints the series as plain lines/dots with GDI+.
using System.Drawing;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Series;

namespace OxyPlot.WindowsForms
{
  public class PlotView : Control, IPlotView
  {
    private PlotModel model;

    public PlotModel Model
    {
      get { return model; }
      set
      {
        if (model != null) ((IPlotModel)model).AttachPlotView(null);
        model = value;
        if (model != null) ((IPlotModel)model).AttachPlotView(this);
        InvalidatePlot(true);
      }
    }

    public PlotView() { DoubleBuffered = true; BackColor = Color.White; }

    Model IView.ActualModel { get { return model; } }
    PlotModel IPlotView.ActualModel { get { return model; } }
    IController IView.ActualController { get { return null; } }
    OxyRect IView.ClientArea { get { return new OxyRect(0, 0, Width, Height); } }

    public void InvalidatePlot(bool updateData = true)
    {
      if (model != null) ((IPlotModel)model).Update(updateData);
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // Only line and scatter series on the first two axes are painted, with no axis labels or
      // legend, unlike OxyPlot, which renders the whole model.
      if (model == null || model.Axes.Count < 2) return;
      var ax = model.Axes[0]; var ay = model.Axes[1];
      double x0 = ax.ActualMinimum, x1 = ax.ActualMaximum, y0 = ay.ActualMinimum, y1 = ay.ActualMaximum;
      if (!(x1 > x0) || !(y1 > y0)) return;
      PointF P(double x, double y) { return new PointF((float)((x - x0) / (x1 - x0) * (Width - 1)), (float)((y1 - y) / (y1 - y0) * (Height - 1))); }
      e.Graphics.DrawString(model.Title ?? "", Font, Brushes.Black, 2, 2);
      foreach (var s in model.Series)
      {
        if (s is LineSeries ls && ls.Points.Count > 1)
          for (int i = 1; i < ls.Points.Count; i++)
            e.Graphics.DrawLine(Pens.Blue, P(ls.Points[i - 1].X, ls.Points[i - 1].Y), P(ls.Points[i].X, ls.Points[i].Y));
        if (s is ScatterSeries ss)
          foreach (var p in ss.Points) { var q = P(p.X, p.Y); e.Graphics.FillEllipse(Brushes.Green, q.X - 2, q.Y - 2, 4, 4); }
      }
    }

    /// <summary>
    /// Empty here, so no tracker or zoom rectangle ever shows, unlike OxyPlot.
    /// </summary>
    public void HideTracker() { }
    public void HideZoomRectangle() { }
    public void SetCursorType(CursorType cursorType) { }
    public void ShowTracker(TrackerHitResult trackerHitResult) { }
    public void ShowZoomRectangle(OxyRect rectangle) { }
    public void SetClipboardText(string text) { Clipboard.SetText(text); }
  }
}
