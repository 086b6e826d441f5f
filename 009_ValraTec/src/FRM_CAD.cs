/*
 * Runs a small floating tool window in which the user builds an excavation outline in the CAD
 * plan, either by picking points (a polyline, or a circle when Grubenart is 0) or by
 * grip-selecting existing entities. The constructor and Init choose the mode and the visible
 * panel; FRM_CAD_Shown then starts a blocking point-picking routine (LinieZeichnen or
 * KreisZeichnen), while VdDocument_OnActionDraw draws a live preview from the anchor Position1 to
 * the cursor. Results are kept in shared state on Maincontroller.Daten: CADLinie, Auswahlpunkte,
 * PunkteAufnahme, EingabeWert and the CADFertig flag. The back and forward buttons move points
 * between the outline and the undo stack geloeschtePunkte. Closing the form marks the temporary
 * figures as deleted and clears the selection points.
 */
using OBMENO_Controls;
using obmeno.LizenzServer.Model;
using obmeno.PaL;
using OBMENOLizenz;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using aldenor.VDRAW;


namespace ValraTec
{
  internal partial class FRM_CAD : Form
  {
    /// <summary>
    /// Preview polyline, rebuilt on every preview draw and drawn directly on the render; it is not
    /// added to any layout.
    /// </summary>
    internal vdPolyline clVdLine;
    /// <summary>
    /// Last grip selection received from the document, kept so BTN_Formfehler can clear it.
    /// </summary>
    internal vdSelection GripAuswahl;
    internal vdCircle clVdCircle;
    /// <summary>
    /// Cursor offset inside the header label at mouse-down, subtracted from the screen cursor while
    /// dragging so the window keeps the grab offset.
    /// </summary>
    internal Point MausPosition;
    /// <summary>
    /// Guards against subscribing twice to GripSelectionModified, since Init runs both from the
    /// constructor and from FRM_CAD_Shown.
    /// </summary>
    internal bool GripOn = false;
    internal bool m_GripSelection = false;
    /// <summary>
    /// Keeps the picking loop in LinieZeichnen running; it is set to false when a pick is cancelled
    /// or the outline closes.
    /// </summary>
    internal bool Zeichnen = true;
    /// <summary>
    /// Last cursor point seen by the preview handler, possibly moved onto a right angle by
    /// RechtwinkligeLinie.
    /// </summary>
    internal gPoint currentpoint = new gPoint();
    /// <summary>
    /// Anchor of the preview: the last fixed vertex or the circle centre; while null, no preview is
    /// drawn.
    /// </summary>
    internal gPoint Position1 = (gPoint) null;
    /// <summary>
    /// Undo stack: BTN_Zurueck pushes removed points at the end, BTN_Vor pops them from the end; it
    /// is cleared whenever a new point is picked or a grip selection arrives.
    /// </summary>
    internal List<gPoint> geloeschtePunkte = new List<gPoint>();
    /// <summary>
    /// Created empty up front so BTN_Kreis_Setzen, BTN_Fertig and FormClosing can use it before a
    /// circle has been picked.
    /// </summary>
    internal vdCircle neuerKreis = new vdCircle();
    internal gPoint KreisPunkt = (gPoint) null;
    internal bool FensterBewegen = false;

    public FRM_CAD() => this.InitializeComponent();

    /// <summary>
    /// true selects grip-selection mode (existing entities); false selects interactive drawing of a
    /// circle or a polyline.
    /// </summary>
    public FRM_CAD(bool GripSelection)
      : this()
    {
      this.m_GripSelection = GripSelection;
      this.Init();
    }

    /// <summary>
    /// Translates the texts, resets CADFertig so a later cancel is not taken as OK, and shows one
    /// panel: the circle panel when Grubenart is 0, the rectangle panel otherwise, or the grip
    /// panel in selection mode.
    /// </summary>
    private void Init()
    {
      this.SpracheUmschalten();
      Maincontroller.Daten.CADFertig = false;
      if (!this.m_GripSelection)
      {
        // All four panels sit at the same location with the same size, so z-order and the Visible
        // flags decide which one the user sees.
        this.PNL_Kreis.BringToFront();
        this.PNL_Rechteck.BringToFront();
        this.PNL_Kreis.Visible = Maincontroller.Daten.Grubenart == (short)0;
        this.PNL_Rechteck.Visible = Maincontroller.Daten.Grubenart != (short)0;
        this.LBL_Kopf.Text = Maincontroller.Daten.Grubenart == (short)0 ? Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT1", "Kreis konstruieren") : Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT2", "eckig konstruieren");
      }
      else
      {
        if (!this.GripOn)
        {
          // In selection mode the form reacts to grips instead of picking points, so all work
          // starts from this event.
          Maincontroller.Daten.Plan.GripSelectionModified += new vdDocument.GripSelectionModifiedEventHandler(this.OnGripSelectionModified);
          this.GripOn = true;
        }
        this.PNL_Grip.BringToFront();
        this.PNL_Grip.Visible = true;
        this.LBL_Kopf.Text = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT3", "Elemente auswählen");
      }
    }

    private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
    {
      this.FensterBewegen = true;
      // Example: grabbing the label at (40,10) and moving the cursor to screen (500,300) places
      // the form at (460,290).
      this.MausPosition = new Point(e.X, e.Y);
    }

    private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
    {
      if (!this.FensterBewegen)
        return;
      this.Location = new Point(Control.MousePosition.X - this.MausPosition.X, Control.MousePosition.Y - this.MausPosition.Y);
    }

    private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e) => this.FensterBewegen = false;

    /// <summary>
    /// Each control is passed with the same key prefix so the translator can look up its text.
    /// </summary>
    public void SpracheUmschalten()
    {
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Kopf);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Rechteck_Hinweis1);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Rechteck_Hinweis2);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Rechteck_Winkel);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Rechteck_Laenge);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.BTN_Rechteck_setzen);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.CHK_rechtwinklig);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Kreis_Hinweis);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.BTN_Kreis_Setzen);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Kreis_Radius);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Grip_Hinweis);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Grip_Punkte_Text);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.BTN_Formfehler);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Formfehler_Hinweis);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Formfehler_Punkte_Text);
      Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_CAD_", (object) this.LBL_Formfehler_Punkte_Wert);
    }

    private void BTN_Abbruch_Click(object sender, EventArgs e) => this.Close();

    /// <summary>
    /// Undo of one step: in selection mode the last selection point is removed and the outline is
    /// rebuilt; in circle mode the form is closed; otherwise the last polyline vertex is popped.
    /// Afterwards OK stays enabled only with three or more vertices, and when no vertex is left the
    /// form closes.
    /// </summary>
    private void BTN_Zurueck_Click(object sender, EventArgs e)
    {
      if (this.m_GripSelection)
      {
        // Indexes Count - 1, so it relies on at least one selection point existing; the button is
        // enabled only after a grip selection added points.
        this.geloeschtePunkte.Add(Maincontroller.Daten.Auswahlpunkte[Maincontroller.Daten.Auswahlpunkte.Count - 1].Punkt);
        Maincontroller.Daten.Auswahlpunkte.RemoveAt(Maincontroller.Daten.Auswahlpunkte.Count - 1);
        Util.CADLinieZeichnen();
      }
      else
      {
        if ((int) Maincontroller.Daten.Grubenart == 0)
        {
          this.BTN_Abbruch_Click((object) null, EventArgs.Empty);
        }
        else
        {
          // A copy of the vertex is pushed so BTN_Vor can append it again later.
          this.geloeschtePunkte.Add(new gPoint((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1]));
          Maincontroller.Daten.CADLinie.VertexList.RemoveAt(Maincontroller.Daten.CADLinie.VertexList.Count - 1);
          Maincontroller.Daten.CADLinie.Update();
          Maincontroller.Daten.CADLinie.Invalidate();
          Maincontroller.Daten.Plan.Redraw(true);
        }
      }
      this.BTN_Vor.Enabled = true;
      if (Maincontroller.Daten.CADLinie.VertexList.Count < 3)
        this.BTN_Fertig.Enabled = false;
      // Moves the preview anchor back to the new last vertex so the rubber band starts from there.
      if (Maincontroller.Daten.CADLinie.VertexList.Count > 0)
        this.Position1 = new gPoint((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1]);
      else
        this.BTN_Abbruch_Click((object) null, EventArgs.Empty);
    }

    /// <summary>
    /// Redo: takes the most recently removed point off the end of geloeschtePunkte and adds it
    /// back. The button disables itself when the stack is empty, and OK is enabled once more than
    /// two vertices exist (two vertices leave it unchanged).
    /// </summary>
    private void BTN_Vor_Click(object sender, EventArgs e)
    {
      if (this.m_GripSelection)
      {
        Maincontroller.Daten.Auswahlpunkte.Add(new Auswahlpunkte(0.0, this.geloeschtePunkte[this.geloeschtePunkte.Count - 1]));
        this.geloeschtePunkte.RemoveAt(this.geloeschtePunkte.Count - 1);
        Util.CADLinieZeichnen();
        this.LBL_Grip_Punkte_Zahl.Text = Maincontroller.Daten.CADLinie.VertexList.Count.ToString();
      }
      else
      {
        Maincontroller.Daten.CADLinie.AppendVertex(new Vertex(this.geloeschtePunkte[this.geloeschtePunkte.Count - 1]));
        this.geloeschtePunkte.RemoveAt(this.geloeschtePunkte.Count - 1);
        this.Position1 = new gPoint((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1]);
        Maincontroller.Daten.CADLinie.Update();
        Maincontroller.Daten.CADLinie.Invalidate();
        Maincontroller.Daten.Plan.Redraw(true);
      }
      if (this.geloeschtePunkte.Count == 0)
        this.BTN_Vor.Enabled = false;
      if (Maincontroller.Daten.CADLinie.VertexList.Count <= 2)
        return;
      this.BTN_Fertig.Enabled = true;
    }

    /// <summary>
    /// Sets CADFertig so the caller can tell OK apart from a cancel; in circle mode the centre is
    /// stored as a recorded point and the radius in EingabeWert. Close then runs
    /// FRM_CAD_FormClosing.
    /// </summary>
    private void BTN_Fertig_Click(object sender, EventArgs e)
    {
      Maincontroller.Daten.CADFertig = true;
      if ((int) Maincontroller.Daten.Grubenart == 0)
      {
        Maincontroller.Daten.PunkteAufnahme.Add(new CL_obmenoPoint(CL_aldenorVDRAW.New_Point3D(this.neuerKreis.Center)));
        Maincontroller.Daten.EingabeWert = this.neuerKreis.Radius;
      }
      this.Close();
    }

    /// <summary>
    /// Creates a new CADLinie in the action layout, hooks the preview handler and loops over point
    /// picks until a pick fails or the outline closes; the call blocks inside FRM_CAD_Shown while
    /// the user draws.
    /// </summary>
    private void LinieZeichnen()
    {
      Maincontroller.Daten.CADLinie = new vdPolyline(Maincontroller.Daten.Plan);
      Maincontroller.Daten.Plan.ActionLayout.Entities.AddItem((vdFigure) Maincontroller.Daten.CADLinie);
      this.Position1 = (gPoint) null;
      gPoint ptResult1 = new gPoint();
      gPoint ptResult2 = new gPoint();
      Maincontroller.Daten.Plan.OnActionDraw += new vdDocument.ActionDrawEventHandler(this.VdDocument_OnActionDraw);
      while (this.Zeichnen)
      {
        // After every pick, successful or not, a licence check runs, through the server model or
        // the local check depending on UserConfig.LizenzServer.
        StatusCode statusCode = CL_aldenorVDRAW.GetPoint(Maincontroller.Daten.Plan, out ptResult1, Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT4", "Punkt :"), -1);
        if (Maincontroller.Daten.UserConfig.LizenzServer)
          obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(eProgram.Aushubsicherung, Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
        else
          Lizenz.LizenzPruefen(LizenzProdukte.Aushubsicherung, Assembly.GetExecutingAssembly().GetName().Version.ToString(), Maincontroller.Daten.Uebersetzung.aktuellesLand.Code);
        // A failed pick (ESC or right mouse button, per the hint label) ends drawing; OK is
        // enabled only when more than two vertices exist, and continue returns to the loop test,
        // which now fails.
        if (statusCode != StatusCode.Success)
        {
          if (Maincontroller.Daten.CADLinie.VertexList.Count > 2)
            this.BTN_Fertig.Enabled = true;
          this.Zeichnen = false;
          Maincontroller.Daten.Plan.OnActionDraw -= new vdDocument.ActionDrawEventHandler(this.VdDocument_OnActionDraw);
          continue;
        }
        // The raw click is kept in ptResult2 so Util.LinieGeschlossen receives both the raw and
        // the possibly snapped point.
        ptResult2 = new gPoint(ptResult1);
        // The right angle is taken against the edge formed by the last two vertices, and only once
        // at least two vertices exist.
        if (this.CHK_rechtwinklig.Checked && Maincontroller.Daten.CADLinie.VertexList.Count > 1)
        {
          gPoint ptResult3 = new gPoint();
          // The snap starts from currentpoint, the cursor position last seen by the preview
          // handler, not from the click; only x and y are replaced, so z comes from the click.
          if (AdjustedPlane.Formulas.RechtwinkligZurMaus2D((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 2], (gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1], this.currentpoint, out ptResult3))
          {
            ptResult1.x = ptResult3.x;
            ptResult1.y = ptResult3.y;
          }
        }
        // When the outline counts as closed, the polyline gets the close flag and the closing
        // point itself is not appended as a vertex.
        if (Util.LinieGeschlossen(ptResult1, ptResult2))
        {
          Maincontroller.Daten.CADLinie.Flag = VdConstPlineFlag.PlFlagCLOSE;
          this.Zeichnen = false;
          Maincontroller.Daten.Plan.OnActionDraw -= new vdDocument.ActionDrawEventHandler(this.VdDocument_OnActionDraw);
          this.BTN_Fertig.Enabled = true;
        }
        else
          Maincontroller.Daten.CADLinie.VertexList.Add(ptResult1);
        // A new pick invalidates the redo history, so the stack is emptied and forward is
        // disabled.
        this.BTN_Zurueck.Enabled = true;
        this.geloeschtePunkte.Clear();
        this.BTN_Vor.Enabled = false;
        // Shows the length of the last segment with three decimals in invariant culture; for
        // example, vertices (0,0,0) and (3,4,0) give "5.000". Distance3D includes z.
        if (Maincontroller.Daten.CADLinie.VertexList.Count > 1)
          this.TXT_Rechteck_Laenge.Text = string.Format((IFormatProvider) CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", (object) ((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1]).Distance3D((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 2]));
        Maincontroller.Daten.CADLinie.Update();
        Maincontroller.Daten.CADLinie.Invalidate();
        Maincontroller.Daten.Plan.Redraw(true);
        // The picked, possibly snapped point becomes the next preview anchor.
        this.Position1 = ptResult1;
      }
    }

    /// <summary>
    /// Called from the preview handler: moves currentpoint in x and y onto a right angle to the
    /// last segment; it does nothing with fewer than two vertices or when the formula reports no
    /// result.
    /// </summary>
    private void RechtwinkligeLinie()
    {
      if (Maincontroller.Daten.CADLinie.VertexList.Count < 2)
        return;
      gPoint ptResult = new gPoint();
      if (!AdjustedPlane.Formulas.RechtwinkligZurMaus2D((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 2], (gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1], this.currentpoint, out ptResult))
        return;
      this.currentpoint.x = ptResult.x;
      this.currentpoint.y = ptResult.y;
    }

    /// <summary>
    /// Enter in the length box applies the length like the apply button.
    /// </summary>
    private void TXT_Rechteck_Laenge_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;
      this.BTN_Rechteck_setzen_Click((object) null, EventArgs.Empty);
    }

    /// <summary>
    /// On devices other than a PC this opens the on-screen numeric keypad for the box.
    /// </summary>
    private void TXT_Rechteck_Laenge_Click(object sender, EventArgs e)
    {
      if (Maincontroller.Daten.IstPC)
        return;
      OBMENOTastatur.TastaturNum.Eingabe((TextBox) this.TXT_Rechteck_Laenge);
    }

    /// <summary>
    /// Replaces the last vertex with the point Verlaengern2D derives from the last segment and the
    /// entered length. Unparsable input, zero, a missing line or fewer than two vertices leave
    /// everything unchanged; Position1 follows the moved end so the preview continues from it.
    /// </summary>
    private void BTN_Rechteck_setzen_Click(object sender, EventArgs e)
    {
      // Commas become dots so "2,5" is written back as "2.5" and parses as 2.5 under the invariant
      // culture.
      this.TXT_Rechteck_Laenge.Text = this.TXT_Rechteck_Laenge.Text.Replace(",", ".");
      double result;
      if (!double.TryParse(this.TXT_Rechteck_Laenge.Text, NumberStyles.Number, (IFormatProvider) CultureInfo.InvariantCulture, out result) || result == 0.0)
        return;
      if (Maincontroller.Daten.CADLinie == null || Maincontroller.Daten.CADLinie.VertexList.Count < 2)
        return;
      gPoint ptResult = new gPoint();
      if (!AdjustedPlane.Formulas.Verlaengern2D((gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 2], (gPoint) Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1], result, out ptResult))
        return;
      this.Position1 = new gPoint(ptResult);
      Maincontroller.Daten.CADLinie.VertexList[Maincontroller.Daten.CADLinie.VertexList.Count - 1] = new Vertex(ptResult);
      Maincontroller.Daten.CADLinie.Update();
      Maincontroller.Daten.CADLinie.Invalidate();
      Maincontroller.Daten.Plan.Redraw(true);
    }

    /// <summary>
    /// Two picks in sequence: the centre, then a point on the circle; the radius is their 2D
    /// distance, e.g. centre (0,0) and point (3,4) give 5. The second pick is skipped when the
    /// first fails, and the preview handler is unhooked on every path.
    /// </summary>
    private void KreisZeichnen()
    {
      this.Position1 = (gPoint) null;
      gPoint ptResult1 = new gPoint();
      Maincontroller.Daten.Plan.OnActionDraw += new vdDocument.ActionDrawEventHandler(this.VdDocument_OnActionDraw);
      if (CL_aldenorVDRAW.GetPoint(Maincontroller.Daten.Plan, out ptResult1, Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT5", "Mittelpunkt :"), -1) == StatusCode.Success)
      {
        this.BTN_Zurueck.Enabled = true;
        this.Position1 = ptResult1;
      }
      gPoint ptResult2 = new gPoint();
      if (this.Position1 != null && CL_aldenorVDRAW.GetPoint(Maincontroller.Daten.Plan, out ptResult2, Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_CAD_TXT6", "Kreispunkt :"), -1) == StatusCode.Success)
      {
        this.BTN_Zurueck.Enabled = true;
        this.KreisPunkt = ptResult2;
        // The circle is added to the action layout so it stays visible; its radius can still be
        // changed through TXT_Kreis_Radius.
        this.neuerKreis = new vdCircle(Maincontroller.Daten.Plan, this.Position1, this.Position1.Distance2D(this.KreisPunkt));
        Maincontroller.Daten.Plan.ActionLayout.Entities.AddItem((vdFigure) this.neuerKreis);
        Maincontroller.Daten.Plan.Redraw(true);
        this.BTN_Fertig.Enabled = true;
      }
      Maincontroller.Daten.Plan.OnActionDraw -= new vdDocument.ActionDrawEventHandler(this.VdDocument_OnActionDraw);
    }

    private void TXT_Kreis_Radius_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;
      this.BTN_Kreis_Setzen_Click((object) null, EventArgs.Empty);
    }

    private void TXT_Kreis_Radius_Click(object sender, EventArgs e)
    {
      if (Maincontroller.Daten.IstPC)
        return;
      OBMENOTastatur.TastaturNum.Eingabe((TextBox) this.TXT_Kreis_Radius);
    }

    /// <summary>
    /// Applies every parseable change at once. Because the preview handler writes the live radius
    /// into this box, this also runs during mouse movement and sets neuerKreis.Radius each time.
    /// </summary>
    private void TXT_Kreis_Radius_TextChanged(object sender, EventArgs e)
    {
      double result;
      if (!double.TryParse(this.TXT_Kreis_Radius.Text, NumberStyles.Number, (IFormatProvider) CultureInfo.InvariantCulture, out result) || string.IsNullOrEmpty(this.TXT_Kreis_Radius.Text))
        return;
      this.BTN_Kreis_Setzen_Click((object) null, EventArgs.Empty);
    }

    /// <summary>
    /// When the box held a comma, writing back the dot form raises TextChanged again, which
    /// re-enters this method with the dot form before the radius is applied.
    /// </summary>
    private void BTN_Kreis_Setzen_Click(object sender, EventArgs e)
    {
      this.TXT_Kreis_Radius.Text = this.TXT_Kreis_Radius.Text.Replace(",", ".");
      double result;
      if (!double.TryParse(this.TXT_Kreis_Radius.Text, NumberStyles.Number, (IFormatProvider) CultureInfo.InvariantCulture, out result))
        return;
      this.neuerKreis.Radius = result;
      this.neuerKreis.Update();
      this.neuerKreis.Invalidate();
      Maincontroller.Daten.Plan.Redraw(true);
    }

    /// <summary>
    /// The handler unsubscribes while it runs so its own changes to the selection do not re-enter
    /// it, and subscribes again at the end. Without SingleGrip, the point list is rebuilt from the
    /// whole selection and Util.BaugrubeErmitteln runs; with SingleGrip, only the newest grip is
    /// kept and its points are appended, so the list grows one pick at a time. Inserts add their
    /// insertion point; polylines add each vertex.
    /// </summary>
    private void OnGripSelectionModified(
      object sender,
      vdLayout layout,
      vdSelection gripSelection)
    {
      Maincontroller.Daten.Plan.GripSelectionModified -= new vdDocument.GripSelectionModifiedEventHandler(this.OnGripSelectionModified);
      this.GripAuswahl = gripSelection;
      if (!Maincontroller.Daten.SingleGrip)
        Maincontroller.Daten.Auswahlpunkte.Clear();
      else
      {
        // Example: with three selected items, index 0 is removed twice and only the last item
        // remains.
        while (gripSelection.Count > 1)
          gripSelection.RemoveAt(0);
        Maincontroller.Daten.Plan.Redraw(true);
      }
      if (gripSelection.Count > 0)
      {
        if (Maincontroller.Daten.UserConfig.LizenzServer)
          obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(eProgram.Aushubsicherung, Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
        else
          Lizenz.LizenzPruefen(LizenzProdukte.Aushubsicherung, Assembly.GetExecutingAssembly().GetName().Version.ToString(), Maincontroller.Daten.Uebersetzung.aktuellesLand.Code);
        this.geloeschtePunkte.Clear();
        this.BTN_Vor.Enabled = false;
        foreach (vdFigure vdFigure in gripSelection)
        {
          if (vdFigure is vdInsert)
          {
            vdInsert vdInsert = (vdInsert) vdFigure;
            Maincontroller.Daten.Auswahlpunkte.Add(new Auswahlpunkte(0.0, vdInsert.InsertionPoint));
          }
          if (vdFigure is vdPolyline)
          {
            vdPolyline vdPolyline = (vdPolyline) vdFigure;
            foreach (Vertex vertex in vdPolyline.VertexList)
              Maincontroller.Daten.Auswahlpunkte.Add(new Auswahlpunkte(0.0, vertex.VertexPoint));
          }
        }
        if (!Maincontroller.Daten.SingleGrip)
          Util.BaugrubeErmitteln();
        Util.CADLinieZeichnen();
        this.BTN_Zurueck.Enabled = true;
        this.LBL_Grip_Punkte_Zahl.Text = Maincontroller.Daten.CADLinie.VertexList.Count.ToString();
      }
      // Evaluated even when the selection is empty, so OK reflects the current outline.
      this.BTN_Fertig.Enabled = Maincontroller.Daten.CADLinie.VertexList.Count > 2;
      Maincontroller.Daten.Plan.GripSelectionModified += new vdDocument.GripSelectionModifiedEventHandler(this.OnGripSelectionModified);
    }

    /// <summary>
    /// Drops the automatic result from the grip selection and switches to the manual panel: grips
    /// are removed, points cleared, the outline marked deleted.
    /// </summary>
    private void BTN_Formfehler_Click(object sender, EventArgs e)
    {
      if (this.GripAuswahl != null && this.GripAuswahl.Count > 0)
        this.GripAuswahl.RemoveAll();
      Maincontroller.Daten.Auswahlpunkte.Clear();
      Maincontroller.Daten.CADLinie.Deleted = true;
      Maincontroller.Daten.Plan.Redraw(true);
      this.PNL_Grip.Visible = false;
      this.PNL_Manuell.BringToFront();
      this.PNL_Manuell.Visible = true;
    }

    /// <summary>
    /// Init runs again here; in selection mode the form then waits for grip events, otherwise the
    /// blocking circle or line picking starts.
    /// </summary>
    private void FRM_CAD_Shown(object sender, EventArgs e)
    {
      this.Init();
      if (this.m_GripSelection)
        return;
      if ((int) Maincontroller.Daten.Grubenart == 0)
        this.KreisZeichnen();
      else
        this.LinieZeichnen();
    }

    /// <summary>
    /// Runs only for point-picking actions once an anchor exists. It takes the action's ortho point
    /// as currentpoint and draws a temporary figure straight onto the render: in circle mode a
    /// circle around Position1 whose radius is also written into the radius box, otherwise a
    /// two-vertex line from Position1 to the cursor.
    /// </summary>
    private void VdDocument_OnActionDraw(
      object sender,
      object action,
      bool isHideMode,
      ref bool cancel)
    {
      if (!(action is ActionGetPoint) || this.Position1 == null)
        return;
      BaseAction baseAction = action as BaseAction;
      this.currentpoint = baseAction.OrthoPoint;
      if ((int) Maincontroller.Daten.Grubenart == 0)
      {
        this.clVdCircle = new vdCircle(Maincontroller.Daten.Plan);
        if (this.clVdCircle == null)
          return;
        this.clVdCircle.Center.SetValue(this.Position1.x, this.Position1.y, this.Position1.z);
        this.clVdCircle.Radius = this.Position1.Distance2D(this.currentpoint);
        this.TXT_Kreis_Radius.Text = string.Format((IFormatProvider) CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", (object) this.clVdCircle.Radius);
        this.clVdCircle.Draw((vdRender) baseAction.Render);
      }
      else
      {
        this.clVdLine = new vdPolyline(Maincontroller.Daten.Plan);
        this.clVdLine.AppendVertex(new Vertex(this.Position1));
        // The snap runs after the first vertex is appended but before the second, so only the
        // cursor end of the preview moves.
        if (this.CHK_rechtwinklig.Checked)
          this.RechtwinkligeLinie();
        this.clVdLine.AppendVertex(new Vertex(this.currentpoint));
        this.clVdLine.Draw((vdRender) baseAction.Render);
      }
    }

    /// <summary>
    /// Unhooks the grip event, marks the outline and the circle as deleted, cancels the document's
    /// current command action, clears the selection points and redraws.
    /// </summary>
    private void FRM_CAD_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this.m_GripSelection)
        Maincontroller.Daten.Plan.GripSelectionModified -= new vdDocument.GripSelectionModifiedEventHandler(this.OnGripSelectionModified);
      Maincontroller.Daten.CADLinie.Deleted = true;
      ((vdPrimary) this.neuerKreis).Deleted = true;
      Maincontroller.Daten.Plan.CommandAction.Cancel1();
      Maincontroller.Daten.Auswahlpunkte.Clear();
      Maincontroller.Daten.CADLinie.Deleted = true;
      Maincontroller.Daten.Plan.Redraw(true);
    }

    /// <summary>
    /// Enables OK only while GrubenTiefe is not zero.
    /// </summary>
    private void PNL_Mitte_Unten_VisibleChanged(object sender, EventArgs e) => this.BTN_Fertig.Enabled = (double) Maincontroller.Daten.GrubenTiefe != 0.0;
  }
}
