using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics.LinearAlgebra;
using OxyPlot.WindowsForms;
using ObviZa.Methods;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Wpf.Tests")]

namespace ObviZa
	{
	/// <summary>
	/// Swing-boom calibration form (driven by 019 Sources/Assistenten/Kalibassi.cs). The operator
	/// defines the reference point, then puts the bucket tip on it at several swing-boom positions,
	/// swinging left to right up to the end stop, then right to left. The mean deviation polynomial
	/// is saved to &lt;machine folder&gt;\SchwenkauslegerKalibrierung\polyCoefficients.txt.
	/// </summary>
	public class FRM_Kalibassi : Form, IKalibassi
		{
		public event ReferencePointDefineStartEventHandler ReferencePointDefineStart;
		public event ReferencePointFromListDefineStartEventHandler ReferencePointFromListDefineStart;
		public event PointDefineStartEventHandler PointDefineStart;
		public event KbExitEventHandler KbExit;
		public event KbCancelEventHandler KbCancel;
		public event PolyCoefficientsSavedEventHandler PolyCoefficientsSaved;
		public event ChangeBucketTipLocationEventHandler ChangeBucketTipLocation;
		public event ResetAndStartNewEventHandler ResetAndStartNew;

		/// <summary>Asks the operator a yes/no question (a message box; tests answer it).</summary>
		internal Func<string, bool> Ask = q => MessageBox.Show(q, "OBMENO-Kalibassi", MessageBoxButtons.YesNo) == DialogResult.Yes;

		private string m_machine;
		private string m_language;
		private eWorkflow m_workflow = eWorkflow.init;
		private eMessungZustand m_messung = eMessungZustand.none;
		private Vector<double> m_refPoint;
		/// <summary>
		/// Both lists hold points in measurement order. Ids stay unique because NextId counts both
		/// lists and the lists only grow until StartNew.
		/// </summary>
		internal readonly List<sData> m_leftRight = new List<sData>();
		internal readonly List<sData> m_rightLeft = new List<sData>();
		/// <summary>
		/// Stays null until a reference point exists and both directions have MinPoints used
		/// points.
		/// </summary>
		internal sDataForNavi? Result { get; private set; }

		private readonly Label lblStatus = new Label { Dock = DockStyle.Top, Height = 60 };
		private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 190, FlowDirection = FlowDirection.TopDown };
		private readonly FlowLayoutPanel pnlPoints = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 210, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
		private readonly FrageMessung frageMessung = new FrageMessung { Visible = false, Dock = DockStyle.Bottom };
		private Button butMeasure, butSave;

		public FRM_Kalibassi(string machine, string language)
			{
			Text = "OBMENO-Kalibassi";
			Width = 1000; Height = 650;
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			Plot.InitGlobAntModel1(); Plot.InitGlobAntModel2(); Plot.InitGlobAntModel3();
			foreach (var m in new[] { Plot.globAntModel1, Plot.globAntModel2, Plot.globAntModel3 })
				{
				TabPage page = new TabPage(m.Title);
				page.Controls.Add(new PlotView { Dock = DockStyle.Fill, Model = m });
				tabs.TabPages.Add(page);
				}
			AddButton("Referenzpunkt im Plan", (s, e) => OnReferencePointDefineStart());
			AddButton("Referenzpunkt aus Liste", (s, e) => OnReferencePointFromListDefineStart());
			// Each lambda captures its own l, because the foreach variable is new on every
			// iteration.
			foreach (eBucketTipLocation l in new[] { eBucketTipLocation.unten, eBucketTipLocation.poo, eBucketTipLocation.roo })
				AddButton("Löffelspitze " + l, (s, e) => OnChangeBucketTipLocation(l));
			// The id is computed on each click, from the counts at that moment.
			butMeasure = AddButton("Punkt messen", (s, e) => OnPointDefineStart(NextId()));
			butSave = AddButton("Speichern", (s, e) => Save());
			AddButton("Neu beginnen", (s, e) => { if (Ask("Alle Messungen verwerfen?")) StartNew(); });
			AddButton("Beenden", (s, e) => OnKbExit());
			AddButton("Abbrechen", (s, e) => OnKbCancel());
			frageMessung.Stop_Delegate = MoreOrStop;
			// The Fill control is added first, so it gets only the space the docked panels and the
			// label leave.
			Controls.Add(tabs); Controls.Add(pnlPoints); Controls.Add(frageMessung); Controls.Add(pnlButtons); Controls.Add(lblStatus);
			// Must run after the buttons exist, because UpdateState sets their Enabled state.
			Initialize(machine, language);
			}

		private Button AddButton(string text, EventHandler click)
			{
			Button b = new Button { Text = text, Width = 180, Height = 45 };
			b.Click += click;
			pnlButtons.Controls.Add(b);
			return b;
			}

		/// <summary>machine is the machine folder (FRM_Navi's m_BaggerConfig.Path).</summary>
		public bool Initialize(string machine, string languageCode)
			{
			m_machine = machine;
			m_language = languageCode;
			UpdateState();
			return true;
			}

		/// <summary>
		/// Without a machine folder the path is relative to the working directory.
		/// </summary>
		internal string CoefficientFile { get { return Path.Combine(m_machine ?? "", "SchwenkauslegerKalibrierung", Kalibrierung.FileName); } }

		/// <summary>
		/// With a stored calibration the operator either keeps it (the form closes through KbCancel) or
		/// starts anew; the pilot then drops the old correction so the new measurements are uncorrected.
		/// </summary>
		public void CheckPreviousCalibration()
			{
			// Without a saved file nothing is asked and the form stays as it is.
			if (!File.Exists(CoefficientFile)) return;
			if (Ask("Eine Kalibrierung ist vorhanden. Neu kalibrieren?")) StartNew();
			else OnKbCancel();
			}

		private void StartNew()
			{
			m_leftRight.Clear(); m_rightLeft.Clear(); pnlPoints.Controls.Clear();
			Result = null;
			// The reference point survives a restart, so measuring can go on directly in the
			// left-to-right phase.
			m_workflow = m_refPoint == null ? eWorkflow.init : eWorkflow.leftRight;
			OnResetAndStartNew();
			UpdateState();
			}

		public void SetReferencePoint(double x, double y, double z)
			{
			m_refPoint = Vector<double>.Build.DenseOfArray(new[] { x, y, z });
			// Only the first reference point moves the workflow on. A later one leaves the phase
			// and the measurements as they are.
			if (m_workflow == eWorkflow.init) m_workflow = eWorkflow.leftRight;
			UpdateState();
			}

		/// <summary>Takes the measured sample of the point asked for; false if no measurement was started.</summary>
		public bool MeasurementFinished(sData data, double stdDev)
			{
			// A result without a started request, or a second result for the same request, is
			// rejected.
			if (m_messung != eMessungZustand.messungStarted) return false;
			m_messung = eMessungZustand.messungFinished;
			// Every phase except rightLeft files the point under left-to-right.
			eFromTo dir = m_workflow == eWorkflow.rightLeft ? eFromTo.rightLeft : eFromTo.leftRight;
			(dir == eFromTo.leftRight ? m_leftRight : m_rightLeft).Add(data);
			// The label reads like "P3 (12.5°, ±0.004)". Tag keeps the bare id, which SetUse and
			// the plot look up.
			PointItemControl item = new PointItemControl { Id = data.id + string.Format(CultureInfo.InvariantCulture, " ({0:F1}°, ±{1:F3})", data.angleScaled, stdDev), FromTo = dir, Tag = data.id };
			// The handlers read FromTo and Tag from the item when they run, not from captured
			// locals.
			item.ClickDelegate = (s, e) => Plot.HighlightPoint(item.FromTo, (string)item.Tag);
			item.ClickUseDelegate = (use, s, e) => SetUse(item.FromTo, (string)item.Tag, use);
			pnlPoints.Controls.Add(item);
			// While the question is visible, butMeasure stays disabled until MoreOrStop hides it.
			frageMessung.Visible = true;
			UpdateState();
			return true;
			}

		/// <summary>FrageMessung answer: another point, or the end stop of this direction is reached.</summary>
		internal void MoreOrStop(bool stop)
			{
			frageMessung.Visible = false;
			// The first stop switches to right-to-left and the second ends measuring. Without a
			// stop the phase stays the same.
			if (stop && m_workflow == eWorkflow.leftRight) m_workflow = eWorkflow.rightLeft;
			else if (stop && m_workflow == eWorkflow.rightLeft) m_workflow = eWorkflow.end;
			Calculate();
			UpdateState();
			}

		internal void SetUse(eFromTo dir, string id, bool use)
			{
			List<sData> list = dir == eFromTo.leftRight ? m_leftRight : m_rightLeft;
			int i = list.FindIndex(p => p.id == id);
			if (i < 0) return;
			// The element is written back through the index, so the change also holds if sData is
			// a value type.
			sData d = list[i]; d.use = use; list[i] = d;
			Calculate();
			}

		/// <summary>Fits and plots once both directions have enough used points.</summary>
		internal void Calculate()
			{
			// Null when there is no reference point or too few used points. Then the plots keep
			// their last state.
			Result = m_refPoint == null ? null : Kalibrierung.Compute(m_leftRight, m_rightLeft, m_refPoint);
			if (Result == null) return;
			// Sorted by angle so the curves are drawn in order. A non-null Result means both Fit
			// calls below succeed on the same used points.
			var lr = m_leftRight.Where(p => p.use).OrderBy(p => p.angleScaled).ToArray();
			var rl = m_rightLeft.Where(p => p.use).OrderBy(p => p.angleScaled).ToArray();
			double[] c1 = Kalibrierung.Fit(lr, m_refPoint), c2 = Kalibrierung.Fit(rl, m_refPoint), c = Result.Value.coefficients;
			double[] x1 = lr.Select(p => p.angleScaled).ToArray(), x2 = rl.Select(p => p.angleScaled).ToArray();
			double[] d1 = lr.Select(p => Kalibrierung.Deviation(p, m_refPoint)).ToArray(), d2 = rl.Select(p => Kalibrierung.Deviation(p, m_refPoint)).ToArray();
			Plot.PlotAntModel1(x1, x1.Select(x => Kalibrierung.Evaluate(c1, x)).ToArray(), x2, x2.Select(x => Kalibrierung.Evaluate(c2, x)).ToArray());
			Plot.PlotAntModel2(x1, x1.Select(x => Kalibrierung.Evaluate(c, x)).ToArray(), d1, lr.Select(p => p.id).ToArray(), x2, d2, rl.Select(p => p.id).ToArray());
			// The residual per point is the mean polynomial minus the measured deviation. Index i
			// matches x1/d1 and x2/d2.
			Plot.PlotAntModel3(x1, x1.Select((x, i) => Kalibrierung.Evaluate(c, x) - d1[i]).ToArray(), x2, x2.Select((x, i) => Kalibrierung.Evaluate(c, x) - d2[i]).ToArray());
			}

		internal void Save()
			{
			if (Result == null) return;
			Kalibrierung.Save(CoefficientFile, Result.Value);
			OnPolyCoefficientsSaved();
			}

		/// <summary>
		/// For example, 4 left-to-right and 2 right-to-left points give "P7". After StartNew the
		/// numbering starts again at P1.
		/// </summary>
		private string NextId() { return "P" + (m_leftRight.Count + m_rightLeft.Count + 1); }

		private void UpdateState()
			{
			butMeasure.Enabled = m_refPoint != null && !frageMessung.Visible && m_workflow != eWorkflow.end;
			butSave.Enabled = Result != null;
			lblStatus.Text = string.Format(CultureInfo.InvariantCulture, "{0}  {1}\r\nReferenzpunkt: {2}\r\nLR: {3}  RL: {4}{5}", Path.GetFileName(m_machine), m_workflow,
				m_refPoint == null ? "-" : string.Format(CultureInfo.InvariantCulture, "{0:F3} {1:F3} {2:F3}", m_refPoint[0], m_refPoint[1], m_refPoint[2]),
				m_leftRight.Count, m_rightLeft.Count, Result == null ? "" : string.Format(CultureInfo.InvariantCulture, "  RMS: {0:F4}°", Result.Value.delta));
			}

		public void OnReferencePointDefineStart() { ReferencePointDefineStart?.Invoke(); }
		public void OnReferencePointFromListDefineStart() { ReferencePointFromListDefineStart?.Invoke(); }
		/// <summary>
		/// The state is set before the event is raised, so a result delivered during the handler is
		/// still accepted.
		/// </summary>
		public void OnPointDefineStart(string id) { m_messung = eMessungZustand.messungStarted; PointDefineStart?.Invoke(id); }
		public void OnKbExit() { KbExit?.Invoke(); }
		public void OnKbCancel() { KbCancel?.Invoke(); }
		public void OnPolyCoefficientsSaved() { PolyCoefficientsSaved?.Invoke(); }
		public void OnChangeBucketTipLocation(eBucketTipLocation tiplocation) { ChangeBucketTipLocation?.Invoke(tiplocation); }
		public void OnResetAndStartNew() { ResetAndStartNew?.Invoke(); }
		}
	}
