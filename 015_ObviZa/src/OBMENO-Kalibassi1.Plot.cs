/*
 * Builds and fills three OxyPlot charts held in static fields: two line series for left-to-right
 * and right-to-left data, then one line with measured points drawn as scatter markers, then two
 * lines with a zero baseline. Each InitGlobAntModelN creates its model with the bottom axis at
 * Axes[0] and a second axis at Axes[1]. The matching PlotAntModelN later sets those axes' limits
 * from its arrays and replaces all series, so Init must run first and the model must already
 * belong to a plot view. PlotAntModel2 also stores every scatter point with its id, which
 * HighlightPoint searches to mark one point on the second chart, keeping at most one mark through
 * PtAnnotated.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using TickStyle = OxyPlot.Axes.TickStyle;

namespace ObviZa
	{
	public static class Plot
		{
		/// <summary>
		/// Shared chart models; each stays null until its InitGlobAntModelN runs, and all Plot
		/// methods work on these same instances.
		/// </summary>
		public static PlotModel globAntModel1;
		public static PlotModel globAntModel2;
		public static PlotModel globAntModel3;

		/// <summary>
		/// Pairs the id of the highlighted point with the annotation drawn for it, so the next
		/// HighlightPoint call can remove exactly that annotation.
		/// </summary>
		public struct sPtAnn
			{
			public string								id;
			public OxyPlot.Annotations.PointAnnotation	ptAnn;
			}
		/// <summary>
		/// The empty id marks that no annotation has been added yet, so the first HighlightPoint
		/// call removes nothing.
		/// </summary>
		public static sPtAnn PtAnnotated = new sPtAnn() { id = String.Empty };

		public struct sScatterPoint
			{
			public string		id;
			public ScatterPoint	pt;
			}

		/// <summary>
		/// Filled by PlotAntModel2 with one entry per scatter point, left-to-right data in the
		/// first list and right-to-left data in the second, each keeping the id beside the
		/// ScatterPoint added to the series.
		/// </summary>
		public static List<sScatterPoint> listScatterPts1 = new List<sScatterPoint>();
		public static List<sScatterPoint> listScatterPts2 = new List<sScatterPoint>();


		public static void InitGlobAntModel1()
			{
			// Creates a fresh model on every call; the order of the axes matters because
			// PlotAntModel1 addresses the bottom axis as Axes[0] and this unpositioned second axis
			// as Axes[1].
			globAntModel1               = new PlotModel();
			globAntModel1.TitleFont     = "Arial";
			globAntModel1.TitleFontSize = 11;
			globAntModel1.TitleFontWeight   = 400;
			globAntModel1.Title             = "Polynome der Abweichungen";

			globAntModel1.LegendFont            = "Arial";
			globAntModel1.LegendFontSize        = 11;
			globAntModel1.LegendFontWeight      = 400;
			globAntModel1.LegendPlacement       = LegendPlacement.Inside;
			globAntModel1.LegendPosition        = LegendPosition.LeftTop;
			globAntModel1.IsLegendVisible       = false;

			var linearAxis1 = new LinearAxis();
			linearAxis1.Title           = "Normierte Schwenkauslegerstellung in Grad";
			linearAxis1.Font            = "Arial";
			linearAxis1.FontSize        = 11;
			linearAxis1.FontWeight      = 400;
			linearAxis1.Position        = AxisPosition.Bottom;
			linearAxis1.TickStyle       = TickStyle.Inside;
			linearAxis1.MinorTickSize   = 0;

			globAntModel1.Axes.Add(linearAxis1);

			var linearAxis2 = new LinearAxis();
			linearAxis2.Title           = "Abweichungen in Grad";
			linearAxis2.Font            = "Arial";
			linearAxis2.FontSize        = 11;
			linearAxis2.FontWeight      = 400;
			linearAxis2.TickStyle       = TickStyle.Inside;
			linearAxis2.MinorTickSize   = 0;

			globAntModel1.Axes.Add(linearAxis2);
			}

		public static void PlotAntModel1(double[] x, double[] y, double[] x2, double[] y2)
			{
			// Only the lower x limit and the upper y limit are scaled by 1.10. For example, x from
			// -20 to 15 gives -22..15, and y from -0.5 to 0.4 gives -0.5..0.44. Min and Max throw
			// on an empty array, so all four arrays need elements.
			globAntModel1.Axes[0].Minimum = 1.10 * Math.Min(x.Min(), x2.Min());
			globAntModel1.Axes[0].Maximum = Math.Max(x.Max(), x2.Max());

			globAntModel1.Axes[1].Minimum = Math.Min(y.Min(), y2.Min());
			globAntModel1.Axes[1].Maximum = 1.10 * Math.Max(y.Max(), y2.Max());

			// Dropping the old series first makes each call show only this call's data.
			globAntModel1.Series.Clear();
			globAntModel1.PlotView.InvalidatePlot(true);

			var linearser1 = new LineSeries();
			linearser1.Title       = "Polynom LR";
			linearser1.Color       = OxyColors.DarkBlue;
			linearser1.LineStyle   = LineStyle.Solid;
			linearser1.StrokeThickness = 0.1;

			// x and y are paired by index over x's length, so y must be at least as long as x; x2
			// and y2 follow the same rule below.
			for( int i = 0 ; i < x.Length ; i++ )
				{
				DataPoint datpt = new DataPoint(x[i], y[i]);
				linearser1.Points.Add(datpt);
				}

			globAntModel1.Series.Add(linearser1);

			var linearser2 = new LineSeries();
			linearser2.Title       = "Polynom RL";
			linearser2.Color       = OxyColors.Red;
			linearser2.LineStyle   = LineStyle.Solid;
			linearser2.StrokeThickness = 0.1;

			for( int i = 0 ; i < x2.Length ; i++ )
				{
				DataPoint datpt = new DataPoint(x2[i], y2[i]);
				linearser2.Points.Add(datpt);
				}

			globAntModel1.Series.Add(linearser2);
			}

		public static void InitGlobAntModel2()
			{
			globAntModel2 = new PlotModel();
			globAntModel2.TitleFont     = "Arial";
			globAntModel2.TitleFontSize = 11;
			globAntModel2.TitleFontWeight   = 400;
			globAntModel2.Title             = "Gemitteltes Polynom";

			globAntModel2.LegendFont            = "Arial";
			globAntModel2.LegendFontSize        = 11;
			globAntModel2.LegendFontWeight      = 400;
			globAntModel2.LegendPlacement       = LegendPlacement.Inside;
			globAntModel2.LegendPosition        = LegendPosition.LeftTop;
			globAntModel2.IsLegendVisible       = false;

			var linearAxis1 = new LinearAxis();
			linearAxis1.Title           = "Normierte Schwenkauslegerstellung in Grad";
			linearAxis1.Font            = "Arial";
			linearAxis1.FontSize        = 11;
			linearAxis1.FontWeight      = 400;
			linearAxis1.Position        = AxisPosition.Bottom;
			linearAxis1.TickStyle       = TickStyle.Inside;
			linearAxis1.MinorTickSize   = 0;

			globAntModel2.Axes.Add(linearAxis1);

			var linearAxis2 = new LinearAxis();
			linearAxis2.Title           = "Abweichungen in Grad";
			linearAxis2.Font            = "Arial";
			linearAxis2.FontSize        = 11;
			linearAxis2.FontWeight      = 400;
			linearAxis2.TickStyle       = TickStyle.Inside;
			linearAxis2.MinorTickSize   = 0;

			globAntModel2.Axes.Add(linearAxis2);
			}

		public static void PlotAntModel2(double[] dirNorm1, double[] angleCorr, double[] diff1, string[] ids1, double[] dirNorm2, double[] diff2, string[] ids2)
			{
			// Axis limits come only from dirNorm1 and angleCorr, with the same scaling of the
			// lower x and upper y limit as the first chart; values in diff1, dirNorm2 and diff2 do
			// not widen them.
			globAntModel2.Axes[0].Minimum = 1.10 * dirNorm1.Min();
			globAntModel2.Axes[0].Maximum = dirNorm1.Max();

			globAntModel2.Axes[1].Minimum = angleCorr.Min();
			globAntModel2.Axes[1].Maximum = 1.10 * angleCorr.Max();

			globAntModel2.Series.Clear();
			globAntModel2.PlotView.InvalidatePlot(true);

			// resulting Model
			var linearser2 = new LineSeries();
			linearser2.Title       = "Rückrechnung Polynom1";
			linearser2.Color       = OxyColors.Red;
			linearser2.LineStyle   = LineStyle.Solid;
			linearser2.StrokeThickness = 0.1;

			// All four left-to-right arrays are indexed over dirNorm1's length, so angleCorr,
			// diff1 and ids1 must be at least that long.
			for( int i = 0 ; i < dirNorm1.Length ; i++ )
				{
				DataPoint datpt = new DataPoint(dirNorm1[i], angleCorr[i]);
				linearser2.Points.Add(datpt);
				}
			globAntModel2.Series.Add(linearser2);

			// Clearing before refilling keeps the id list in step with the series just drawn, so
			// HighlightPoint only finds current points.
			listScatterPts1.Clear();
			var scatterser1 = new ScatterSeries();
			scatterser1.Title          = "Gemessene Abweichung LR";
			scatterser1.MarkerType     = MarkerType.Circle;
			scatterser1.MarkerFill     = OxyColors.Blue;
			for( int i = 0 ; i < dirNorm1.Length ; i++ )
				{
				// Each scatter point has no value or tag (NaN and null) and a fixed size of 2.
				ScatterPoint scatPt = new ScatterPoint(dirNorm1[i], diff1[i], double.NaN, double.NaN, null);
				scatPt.Size = 2;
				scatterser1.Points.Add(scatPt);
				// HighlightPoint matches on this id; if ids repeat, only the first entry is ever
				// found.
				listScatterPts1.Add(new sScatterPoint() { id = ids1[i], pt = scatPt });
				}
			globAntModel2.Series.Add(scatterser1);

			// This repeats the same steps for the right-to-left data, where dirNorm2, diff2 and
			// ids2 are indexed over dirNorm2's length.
			listScatterPts2.Clear();
			var scatterser2 = new ScatterSeries();
			scatterser2.Title          = "Gemessene Abweichung RL";
			scatterser2.MarkerType     = MarkerType.Circle;
			scatterser2.MarkerFill     = OxyColors.Green;
			for( int i = 0 ; i < dirNorm2.Length ; i++ )
				{
				ScatterPoint scatPt = new ScatterPoint(dirNorm2[i], diff2[i], double.NaN, double.NaN, null);
				scatPt.Size = 2;
				scatterser2.Points.Add(scatPt);
				listScatterPts2.Add(new sScatterPoint() { id = ids2[i], pt = scatPt });
				}
			globAntModel2.Series.Add(scatterser2);
			}

		// highlight selected points in diagram
		public static void HighlightPoint(eFromTo fromTo, string pid)
			{
			// leftRight selects the first list, and any other value selects the second.
			List<sScatterPoint> listpts = (fromTo == eFromTo.leftRight) ? listScatterPts1 : listScatterPts2;

			try
				{
				// Find returns a default entry when no id matches; its pt is null, so reading
				// sspt.pt.X throws and the catch shows the not-found message instead of adding a
				// mark.
				sScatterPoint sspt = listpts.Find(o => o.id == pid);

				OxyPlot.Annotations.PointAnnotation ptAnn = new OxyPlot.Annotations.PointAnnotation()
					{
					X              = sspt.pt.X,
					Y              = sspt.pt.Y,
					Size           = 3,
					Stroke         = OxyColors.MediumVioletRed,
					StrokeThickness= 2,
					Text           = pid,
					TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Left,
					TextVerticalAlignment   = OxyPlot.VerticalAlignment.Middle,
					TextPosition            = new DataPoint(3, 0)
					};

				// Removing the previous mark keeps at most one highlighted point; on the first
				// call the empty id skips this step.
				if( PtAnnotated.id != String.Empty )
					globAntModel2.Annotations.Remove(PtAnnotated.ptAnn);

				PtAnnotated = new sPtAnn() { id = pid, ptAnn = ptAnn };
				globAntModel2.Annotations.Add(ptAnn);
				// The redraw makes the new mark appear at once.
				globAntModel2.PlotView.InvalidatePlot(true);
				}
			catch
				{
				MessageBox.Show("point with Id: " + pid + " not found!");
				}
			}

		public static void InitGlobAntModel3()
			{
			globAntModel3               = new PlotModel();
			globAntModel3.TitleFont     = "Arial";
			globAntModel3.TitleFontSize = 11;
			globAntModel3.TitleFontWeight   = 400;
			globAntModel3.Title             = "Restabweichung zum gemittelten Polynom";

			globAntModel3.LegendFont            = "Arial";
			globAntModel3.LegendFontSize        = 11;
			globAntModel3.LegendFontWeight      = 400;
			globAntModel3.LegendPlacement       = LegendPlacement.Inside;
			globAntModel3.LegendPosition        = LegendPosition.LeftTop;
			globAntModel3.IsLegendVisible       = false;

			var linearAxis1 = new LinearAxis();
			linearAxis1.Title           = "Normierte Schwenkauslegerstellung in Grad";
			linearAxis1.Font            = "Arial";
			linearAxis1.FontSize        = 11;
			linearAxis1.FontWeight      = 400;
			linearAxis1.Position        = AxisPosition.Bottom;
			linearAxis1.TickStyle       = TickStyle.Inside;
			linearAxis1.MinorTickSize   = 0;

			globAntModel3.Axes.Add(linearAxis1);

			var linearAxis2 = new LinearAxis();
			linearAxis2.Title           = "Abweichungen in Grad";
			linearAxis2.Font            = "Arial";
			linearAxis2.FontSize        = 11;
			linearAxis2.FontWeight      = 400;
			linearAxis2.TickStyle       = TickStyle.Inside;
			linearAxis2.MinorTickSize   = 0;

			globAntModel3.Axes.Add(linearAxis2);
			}

		public static void PlotAntModel3(double[] dirNorm1, double[] angleCorr1SubDiff1, double[] dirNorm2, double[] angleCorr2SubDiff2)
			{
			// Unlike the other charts, both y limits are scaled by 1.10. For example, residuals
			// from -0.3 to 0.2 give -0.33..0.22, while the x range comes from dirNorm1 alone.
			globAntModel3.Axes[0].Minimum = 1.10 * dirNorm1.Min();
			globAntModel3.Axes[0].Maximum = dirNorm1.Max();
			globAntModel3.Axes[1].Minimum = 1.10 * Math.Min(angleCorr1SubDiff1.Min(),angleCorr2SubDiff2.Min());
			globAntModel3.Axes[1].Maximum = 1.10 * Math.Max(angleCorr1SubDiff1.Max(), angleCorr2SubDiff2.Max());

			globAntModel3.Series.Clear();
			globAntModel3.PlotView.InvalidatePlot(true);

			// resulting Model
			var linearser3 = new LineSeries();
			linearser3.Title       = "Restabweichungen LR";
			linearser3.Color       = OxyColors.DarkBlue;
			linearser3.LineStyle   = LineStyle.Solid;
			linearser3.StrokeThickness = 0.1;

			// dirNorm1 sets the loop length, so angleCorr1SubDiff1 must be at least as long; the
			// right-to-left series below pairs dirNorm2 with angleCorr2SubDiff2 the same way.
			for( int i = 0 ; i < dirNorm1.Length ; i++ )
				{
				DataPoint datpt = new DataPoint(dirNorm1[i], angleCorr1SubDiff1[i]);
				linearser3.Points.Add(datpt);
				}
			globAntModel3.Series.Add(linearser3);

			var linearser4 = new LineSeries();
			linearser4.Title       = "Restabweichungen RL";
			linearser4.Color       = OxyColors.Red;
			linearser4.LineStyle   = LineStyle.Solid;
			linearser4.StrokeThickness = 0.1;

			for( int i = 0 ; i < dirNorm2.Length ; i++ )
				{
				DataPoint datpt = new DataPoint(dirNorm2[i], angleCorr2SubDiff2[i]);
				linearser4.Points.Add(datpt);
				}
			globAntModel3.Series.Add(linearser4);

			var linearser5 = new LineSeries();
			linearser5.Color       = OxyColors.Black;
			linearser5.LineStyle   = LineStyle.Solid;
			linearser5.StrokeThickness = 0.1;

			// A black line at y = 0 runs from the first to the last dirNorm2 element, not its min
			// and max, so dirNorm2 must not be empty.
			DataPoint datpt0 = new DataPoint(dirNorm2[0], 0);
			linearser5.Points.Add(datpt0);
			DataPoint datpt1 = new DataPoint(dirNorm2[dirNorm2.Length-1 ], 0);
			linearser5.Points.Add(datpt1);
			globAntModel3.Series.Add(linearser5);
			}
		}
	}
