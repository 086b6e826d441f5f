using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using OBMENOMessageBoxen;
using aldenor.DGM;
using aldenor.DGM_VD;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using aldenor.VDRAW;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;
using Globalization = System.Globalization;
using Threading = System.Threading;
namespace ValraTec
{
	public class FRM_Baugrube : Form
	{
		public bool m_AusCAD {
			get { return Maincontroller.Daten.AusCAD; }
			set {
				Maincontroller.Daten.AusCAD = value;
				if (Maincontroller.Daten.AusCAD) {
					BTN_Hoehenbezug.Enabled = false;
					BTN_Hoehenbezug.ImageIndex = 4;
					PNL_geschaetzteTiefe.Enabled = false;
					PNL_geschaetzteTiefe.BringToFront();
					PNL_geschaetzteTiefe.Visible = true;
					PNL_geschaetzteHoehe.Visible = true;
				}
			}
		}

		public List<string> LayerNamen {
			get { return m_LayerNamen; }
		}

		public List<string> DGMNamen {
			get { return m_DGMNamen; }
		}

		public string Baustelle {
			set { Maincontroller.Daten.Baustelle = value; }
		}

		public string Gewerk {
			set { Maincontroller.Daten.Gewerk = value; }
		}

		public vdDocument Plan {
			set { Maincontroller.Daten.Plan = value; }
		}

		public CL_aldenorDGM_VDRAW DGMausPlan {
			get { return m_DGMausPlan; }
			set { m_DGMausPlan = value; }
		}

		public bool MitLokalisierung {
			set {
			}
		}

		public VectorDraw.Professional.vdFigures.vdLine AuswahlStrahl {
			set {
				m_AuswahlStrahl = value;
				if (EinstichBestimmen) {
					string Name = m_AuswahlStrahl.Label.ToString();
					if (Name.StartsWith("Strahl")) {
						StrahlPunkt = (int)Convert.ChangeType(m_AuswahlStrahl.Label.ToString().Substring(6), typeof(int));
						PunktAufnehmenStart(null, EventArgs.Empty);
						FormEinstich.LinieAuswaehlen(false);
						Maincontroller.Daten.PunktAufnahme = true;
						Maincontroller.Daten.FuehrungNummer = StrahlPunkt;
					}
				}
			}
		}

		public obmeno.PaL.CL_obmenoPointsAndLines PointsAndLines {
			get { return Maincontroller.Daten.PointsAndLines; }
			set { Maincontroller.Daten.PointsAndLines = value; }
		}

		public int Grubenform {
			get { return Maincontroller.Daten.Grubenart; }
		}

		public bool SingleGrip {
			set { Maincontroller.Daten.SingleGrip = value; }
		}

		public bool IstPC {
			set { Maincontroller.Daten.IstPC = value; }
		}

		public double? Hoehenbezug {
			get { return Maincontroller.Daten.Hoehenbezug; }
			set {
				Maincontroller.Daten.Hoehenbezug = value;
				HoehenbezugEnde?.Invoke(null, EventArgs.Empty);
				BTN_Hoehenbezug.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
				BTN_Hoehenbezug.Enabled = false;
				BTN_Hoehenbezug.ImageIndex = 4;
				PNL_Sohlhoehe.Enabled = true;
			}
		}

		public string Laendercode {
			set {
				m_Laendercode = value;
				SpracheUmschalten("");
			}
		}

		internal Point MausPosition;
		internal bool FensterBewegen = false;
		internal FRM_Aufnahme FormAufnahme = new FRM_Aufnahme();
		internal FRM_AufnahmeZaehler FormAufnahmeZaehler = new FRM_AufnahmeZaehler();
		internal FRM_Zeichnen FormZeichnen = new FRM_Zeichnen();
		internal FRM_Einstich FormEinstich = new FRM_Einstich();
		internal FRM_CAD FormCAD = new FRM_CAD();
		internal bool WinkelLoeffel = false;
		internal aldenor.DGM.CL_aldenorDGM_App clDgmApp = new aldenor.DGM.CL_aldenorDGM_App();
		internal bool EinstichBestimmen = false;
		internal int StrahlPunkt = -1;
		internal aldenor.DGM_VD.CL_aldenorDGM_VDRAW UnteresDGM = null;
		internal double Aushub = 0;
		internal bool BaugrubeLaden = false;

		internal string m_Laendercode = "de-DE";

		public System.EventHandler PunktAufnehmenStart;
		public System.EventHandler PunktAufnehmenEnde;
		public System.EventHandler PunktLoeschen;
		public System.EventHandler HoehenbezugStart;
		public System.EventHandler HoehenbezugEnde;
		public System.EventHandler DGMWaehlen;
		public System.EventHandler EinstichStart;
		public System.EventHandler EinstichStop;
		public System.EventHandler BaggerEin;
		public System.EventHandler BaggerAus;
		public System.EventHandler SplitEin;
		public System.EventHandler SplitAus;
		public System.EventHandler MessenAn;
		public System.EventHandler MessenAus;
		public System.EventHandler BaugrubeGeladen;
		internal List<obmeno.PaL.CL_obmenoPoint> m_Punktliste = new List<obmeno.PaL.CL_obmenoPoint>();
		internal aldenor.DGM_VD.CL_aldenorDGM_VDRAW m_DGMausPlan = null;
		internal bool m_MitLokalisierung = false;
		internal VectorDraw.Professional.vdFigures.vdLine m_AuswahlStrahl = null;
		internal bool m_AuswahlAusCAD = false;
		internal string DGMName = string.Empty;
		internal List<string> m_LayerNamen = new List<string>();
		internal List<string> m_DGMNamen = new List<string>();
		internal bool m_SplitAn = false;

		public bool SplitAn {
			get { return m_SplitAn; }
			set { m_SplitAn = value; }
		}

		public FRM_Baugrube()
		{
			InitializeComponent();

			Maincontroller.Reset();
			FormAufnahmeZaehler.PunktLoeschen_Click += PunktLoeschenIntern;
			FormAufnahme.PunktLoeschen_Click += PunktLoeschenIntern;

			Maincontroller.Daten.Uebersetzung.DLLName = "Baugrube";
			Maincontroller.Daten.Uebersetzung.ResourceStream = new MemoryStream(ValraTec.Properties.Resources.garviLor_Resources_Baugrube);
			Maincontroller.Daten.Uebersetzung.Code = m_Laendercode;

			SpracheUmschalten("");

			clDgmApp.m_dPktFangRadius = Maincontroller.Daten.DGMPunktfang;
		}

		public FRM_Baugrube(string Laendercode) : this()
		{
			m_Laendercode = Laendercode;
			SpracheUmschalten("");
		}

		public FRM_Baugrube(bool AusCAD, string Laendercode) : this()
		{
			m_AusCAD = AusCAD;
			m_Laendercode = Laendercode;
			SpracheUmschalten("");
		}

		public FRM_Baugrube(string Baustelle, string Gewerk, string Laendercode) : this()
		{
			Maincontroller.Daten.Baustelle = Baustelle;
			Maincontroller.Daten.Gewerk = Gewerk;
			m_Laendercode = Laendercode;
			SpracheUmschalten("");
		}

		public FRM_Baugrube(string Baustelle, string Gewerk, bool AusCAD, string Laendercode) : this()
		{
			Maincontroller.Daten.Baustelle = Baustelle;
			Maincontroller.Daten.Gewerk = Gewerk;
			m_AusCAD = AusCAD;
			m_Laendercode = Laendercode;
			SpracheUmschalten("");
		}

		public bool PunktHinzufuegen(aldenor.GEO.Point3D neuerPunkt, bool Messung)
		{
			obmeno.PaL.CL_obmenoPoint aktuellerPunkt = new obmeno.PaL.CL_obmenoPoint(neuerPunkt);
			return PunktHinzufuegen(aktuellerPunkt, Messung);
		}

		public bool PunktHinzufuegen(obmeno.PaL.CL_obmenoPoint neuerPunkt, bool Messung)
		{
			if (Messung) {
				if (Maincontroller.Daten.UserConfig.LizenzServer)
					obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
				else
					OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			}
			neuerPunkt.obmenoPoint.X = Math.Round(neuerPunkt.obmenoPoint.X, 3);
			neuerPunkt.obmenoPoint.Y = Math.Round(neuerPunkt.obmenoPoint.Y, 3);
			neuerPunkt.obmenoPoint.Z = Math.Round(neuerPunkt.obmenoPoint.Z, 3);
			Maincontroller.Daten.RoverPosition = aldenor.VDRAW.CL_aldenorVDRAW.New_gPoint(neuerPunkt.obmenoPoint);
			if (Maincontroller.Daten.PunktAufnahme) {
				if (WinkelLoeffel) {
					Maincontroller.Daten.PunktAufnahme = false;
					PunktAufnehmenEnde(null, EventArgs.Empty);
					BTN_WinkelLoeffel.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
					double Winkel = 0;
					if (AdjustedPlane.Formulas.WinkelPunktLinie(Maincontroller.Daten.ArbeitsraumLinie, aldenor.VDRAW.CL_aldenorVDRAW.New_gPoint(neuerPunkt.obmenoPoint), out Winkel)) {
						Maincontroller.Daten.alleWinkelRad = Winkel;
						Util.BoeschungOhneDGM();
					}
					return true;
				} else if (EinstichBestimmen) {
					if (Maincontroller.Daten.Grubenart == 0) {
						// Kreisbaugrube
						Util.FuehrungslinieKreis();
						if (Messung) {
							Maincontroller.Daten.PunktAufnahme = false;
							PunktAufnehmenEnde(null, EventArgs.Empty);
							FormEinstich.LinieAuswaehlen(true);
						}
					} else {
						((gPoint)Maincontroller.Daten.BoeschungKopf_VD.VertexList[Maincontroller.Daten.FuehrungNummer]).SetValue(neuerPunkt.obmenoPoint.X, neuerPunkt.obmenoPoint.Y, neuerPunkt.obmenoPoint.Z);
						Maincontroller.Daten.BoeschungKopf_VD.Invalidate();
						Maincontroller.Daten.BoeschungKopf_VD.Update();
						Maincontroller.Daten.BoeschungsKopf[Maincontroller.Daten.FuehrungNummer] = neuerPunkt.obmenoPoint;
						if (Messung) {
							Maincontroller.Daten.PunktAufnahme = false;
							PunktAufnehmenEnde(null, EventArgs.Empty);
							FormEinstich.LinieAuswaehlen(true);
							Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie[Maincontroller.Daten.FuehrungNummer] = neuerPunkt.obmenoPoint;
							if (!Maincontroller.Daten.AusCAD) {
								obmeno.Util.CL_obmenoSerializeXML<Baugrube_neu>.SerializeXmlFile(Maincontroller.Daten.gespeicherteBaugrube.Dateiname, Maincontroller.Daten.gespeicherteBaugrube);
							}
							Maincontroller.Daten.FuehrungslinienListe[Maincontroller.Daten.FuehrungNummer].PenColor = new vdColor(Color.LimeGreen);
							Maincontroller.Daten.FuehrungslinienListe[Maincontroller.Daten.FuehrungNummer].Update();
							Maincontroller.Daten.FuehrungNummer = -1;
						}
					}
					return true;
				} else {
					if (!Maincontroller.Daten.SohlenAufnahme) {
						if (Maincontroller.Daten.PunkteAufnahme.Count == 0) {
							if (Math.Abs(Maincontroller.Daten.Sohlenhoehe - neuerPunkt.obmenoPoint.Z) >= 50) {
								FehlerHoehenbezug("Baugruber tiefer als 50m.\r\n\r\nHöhenbezug offensichtlich fehlerhaft.\r\n\r\nWeitere Konstruktion nicht möglich !");
								return false;
							}
						}
						Maincontroller.Daten.PunkteAufnahme.Add(neuerPunkt);
						Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.Add(neuerPunkt);
						if (Maincontroller.Daten.Guide) {
							FormAufnahme.Aktualisieren();
						} else {
							FormAufnahmeZaehler.Aktualisieren();
						}
						if (Maincontroller.Daten.AufnahmeMaxPunkte == Maincontroller.Daten.PunkteAufnahme.Count) {
							// Weil alle Punkte angekommen sind, ist das Messen fertig
							Maincontroller.Daten.PunktAufnahme = false;
							try {
								MessenAus(null, EventArgs.Empty);
							} catch {
							}
						}
					} else {
						Maincontroller.Daten.Sohlenpunkte.Add(neuerPunkt, false);
						FormAufnahmeZaehler.Aktualisieren();
					}
					return true;
				}
			} else {
				return false;
			}
		}

		public void HoehenbezugAbbruch()
		{
			BTN_Hoehenbezug.PerformClick();
		}

		private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
		{
			FensterBewegen = true;
			MausPosition = new Point(e.X, e.Y);
		}

		private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
		{
			if (FensterBewegen) {
				Location = new Point(MousePosition.X - MausPosition.X, MousePosition.Y - MausPosition.Y);
				Maincontroller.Daten.BildschirmPosition = Location;
			}
		}

		private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
		{
			FensterBewegen = false;
		}

		private void PunktLoeschenIntern(object sender, EventArgs e)
		{
			if (PunktLoeschen != null) {
				PunktLoeschen(null, EventArgs.Empty);
			}
			Maincontroller.Daten.PunktAufnahme = true;
			try {
				MessenAn(null, EventArgs.Empty);
			} catch {
			}
		}

		private void BTN_Cancel_Click(object sender, EventArgs e)
		{
			if (!BTN_Cancel.Enabled)
				return;
			if (Maincontroller.Daten.Hoehenbezug == null & !Maincontroller.Daten.AusCAD) {
				// Überprüfung nicht durchgeführt, Datei löschen
				if (File.Exists(Maincontroller.Daten.gespeicherteBaugrube.Dateiname)) {
					File.Delete(Maincontroller.Daten.gespeicherteBaugrube.Dateiname);
				}
			}
			if (Maincontroller.Daten.AufnahmeFertig) {
				DialogResult Antwort = Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_Meldung_Ende", "Assistenten beenden ?\r\n\r\nDaten löschen?"), true);
				if (Antwort != DialogResult.OK) {
					return;
				}
				Util.NeuePunktaufnahme();
			}
			Maincontroller.Reset();
			Close();
		}

		private void BTN_Grubenform_Click(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.AufnahmeFertig) {
				DialogResult Antwort = Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_Meldung_Neu", "Konstruktion neu beginnen ?"), true);
				if (Antwort != DialogResult.OK) {
					return;
				}
				Util.NeuePunktaufnahme();
				TXT_Arbeitsraum.Text = "";
				TXT_Boeschungswinkel1.Text = "";
				TXT_Boeschungswinkel_VH_vorne.Text = "";
				TXT_HumusStaerke.Text = "";
				LBL_Decke_Wert.Text = "";
				LBL_Flaeche.Text = "";
				LBL_Humusabtrag.Text = "";
				LBL_Aushub.Text = "";
				BTN_DGMwaehlen.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
				BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
				BTN_Ohne.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
				PNL_Arbeitsraum.Enabled = false;
				PNL_Boeschung.Enabled = false;
				PNL_Humus.Enabled = false;
				PNL_Einstich.Enabled = false;
				BTN_Einstichbestimmen.Enabled = false;
			}
			Hide();
			FRM_Formen FrmFormen = new FRM_Formen();
			FrmFormen.Location = Maincontroller.Daten.BildschirmPosition;
			if (FrmFormen.ShowDialog() == DialogResult.Cancel) {
				Show();
				return;
			}

			Maincontroller.Daten.gespeicherteBaugrube.Grubenart = Maincontroller.Daten.Grubenart;
			Maincontroller.Daten.gespeicherteBaugrube.Aufnahmeart = Maincontroller.Daten.AufnahmeArt;
			BTN_Hoehenbezug.Enabled = false;
			if (Maincontroller.Daten.AusCAD) {
				FormCAD = new FRM_CAD(Maincontroller.Daten.Guide);
				FormCAD.FormClosed += FormCAD_FormClosed;
				FormCAD.Show();
			} else {
				Maincontroller.Daten.PunktAufnahme = true;
				if (Maincontroller.Daten.Guide) {
					m_AuswahlAusCAD = true;
					FormAufnahme.VisibleChanged += FormAufnahme_VisibleChanged;
					FormAufnahme.Location = Maincontroller.Daten.BildschirmPosition;
					FormAufnahme.Show();
				} else {
					FormAufnahmeZaehler.VisibleChanged += FormAufnahmeZaehler_VisibleChanged;
					FormAufnahmeZaehler.Location = Maincontroller.Daten.BildschirmPosition;
					FormAufnahmeZaehler.Show();
				}
				PunktAufnehmenStart(null, EventArgs.Empty);
				if (!Maincontroller.Daten.AusCAD) {
					FormEinstich.VisibleChanged += FormEinstich_VisibleChanged;
				}
			}
		}

		private void FormCAD_FormClosed(object sender, FormClosedEventArgs e)
		{
			Visible = true;
			FormCAD.FormClosed -= FormCAD_FormClosed;
			if (Maincontroller.Daten.CADFertig) {
				BTN_Grubenform.ImageIndex = 5 + Maincontroller.Daten.Grubenart;
				PNL_Arbeitsraum.Enabled = true;
				Util.PunkteNachUnten();
			}
			ActiveControl = TXT_Arbeitsraum;
		}

		private void FormEinstich_VisibleChanged(object sender, EventArgs e)
		{
			if (!FormEinstich.Visible) {
				if (Maincontroller.Daten.EinstichFertig) {
					Maincontroller.Daten.EinstichFertig = false;
					return;
				}
				Visible = true;
				FormEinstich.VisibleChanged -= FormEinstich_VisibleChanged;
				Maincontroller.Daten.EinstichFertig = true;

				if (Maincontroller.Daten.Einstich == Util.Einstich.OK | Maincontroller.Daten.Einstich == Util.Einstich.Cancel) {
					EinstichBestimmen = false;
					Maincontroller.Daten.PunktAufnahme = false;
					EinstichStop(null, EventArgs.Empty);

					Threading.Thread.Sleep(10);
					Util.FuehrungslinienLoeschen();

					if (Maincontroller.Daten.Einstich == Util.Einstich.Cancel) {
						BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
					} else {
						Maincontroller.Daten.BoeschungsKopf = new aldenor.GEO.PolyLine3D();
						Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie.Clear();
						for (int i = 0; i < Maincontroller.Daten.BoeschungKopf_VD.VertexList.Count; i++) {
							Maincontroller.Daten.BoeschungsKopf.Add(aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D((gPoint)Maincontroller.Daten.BoeschungKopf_VD.VertexList[i]));
						}
						Maincontroller.Daten.OberesDGM = Util.DGM_erstellen(Util.DGMAuswahl.Oben);
						Util.BoeschungBerechnen(Maincontroller.Daten.OberesDGM);
						Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie = new aldenor.GEO.PolyLine3D(Maincontroller.Daten.BoeschungsKopf);
						Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
						Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);
						VolumenBerechnen(false);
					}
				}
			}
		}

		private void FormAufnahme_VisibleChanged(object sender, EventArgs e)
		{
			if (!FormAufnahme.Visible) {
				Visible = true;
				FormAufnahme.VisibleChanged -= FormAufnahme_VisibleChanged;
				PunktAufnehmenEnde(null, EventArgs.Empty);
				if (Maincontroller.Daten.AufnahmeFertig) {
					if (Util.PunkteNachUnten() == false) {
						Util.NeuePunktaufnahme();
						TXT_Arbeitsraum.Text = "";
						TXT_Boeschungswinkel1.Text = "";
						TXT_Boeschungswinkel_VH_vorne.Text = "";
						TXT_HumusStaerke.Text = "";
						return;
					} else {
						BTN_Grubenform.ImageIndex = 5 + Maincontroller.Daten.Grubenart;
						PNL_Arbeitsraum.Enabled = true;
					}
				}
				ActiveControl = TXT_Arbeitsraum;
			}
		}

		private void FormAufnahmeZaehler_VisibleChanged(object sender, EventArgs e)
		{
			if (!FormAufnahmeZaehler.Visible) {
				FormAufnahmeZaehler.VisibleChanged -= FormAufnahmeZaehler_VisibleChanged;
				PunktAufnehmenEnde(null, EventArgs.Empty);
				if (Maincontroller.Daten.SohlenAufnahme) {
					FRM_Zeichnen FrmZeichnen = new FRM_Zeichnen();
					FrmZeichnen.m_Sohle = true;
					FrmZeichnen.ShowDialog();
				}
				if (Maincontroller.Daten.AufnahmeEingabe & Maincontroller.Daten.EingabeWert == 0) {
					FRM_Formen FrmFormen = new FRM_Formen(true);
					FrmFormen.ShowDialog();
					Visible = true;
				} else {
					Visible = true;
				}
				if (Maincontroller.Daten.AufnahmeFertig) {
					if (Util.PunkteNachUnten() == false) {
						Util.NeuePunktaufnahme();
						TXT_Arbeitsraum.Text = "";
						TXT_Boeschungswinkel1.Text = "";
						TXT_Boeschungswinkel_VH_vorne.Text = "";
						TXT_HumusStaerke.Text = "";
						return;
					} else {
						BTN_Grubenform.ImageIndex = 5 + Maincontroller.Daten.Grubenart;
						PNL_Arbeitsraum.Enabled = true;
					}
				}
				ActiveControl = TXT_Arbeitsraum;
			}
		}

		private void BTN_Arbeitsraum_Click(object sender, EventArgs e)
		{
			FormZeichnen.Arbeitrsraum = true;
			FormZeichnen.ShowDialog();
		}

		private void TXT_Arbeitsraum_Click(object sender, EventArgs e)
		{
			if (!Maincontroller.Daten.IstPC)
				OBMENOTastatur.TastaturNum.Eingabe(TXT_Arbeitsraum);
		}

		private void TXT_Arbeitsraum_TextChanged(object sender, EventArgs e)
		{
			if (!Maincontroller.Daten.IstPC) {
				ArbeitsraumRechnen();
			}
		}

		private void TXT_Arbeitsraum_Leave(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				ArbeitsraumRechnen();
				ActiveControl = TXT_Boeschungswinkel1;
			}
		}

		private void TXT_Arbeitsraum_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void ArbeitsraumRechnen()
		{
			double Arbeitsraum = 0;
			if (double.TryParse(TXT_Arbeitsraum.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out Arbeitsraum) & !string.IsNullOrEmpty(TXT_Arbeitsraum.Text)) {
				if (Arbeitsraum < 0.01) {
					Arbeitsraum = 0.01;
				}
				if (Arbeitsraum >= 0) {
					Maincontroller.Daten.alleArbeitsraeume = Arbeitsraum;
					Maincontroller.Daten.gespeicherteBaugrube.Arbeitsraum = Maincontroller.Daten.alleArbeitsraeume;
					FormZeichnen.Visible = true;
					FormZeichnen.Visible = false;
					Util.ArbeitsraumRechnen();
				}
				PNL_Boeschung.Enabled = true;
				if (Maincontroller.Daten.BoeschungskopfFertig) {
					if (Maincontroller.Daten.gespeicherteBaugrube.Einstich != null) {
						AushubButtonUmschalten();
						if (Maincontroller.Daten.gespeicherteBaugrube.Geschaetzt.Value) {
							BTN_Ohne_Click(null, EventArgs.Empty);
						}
						if (Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value) {
							BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
							Maincontroller.Daten.OberesDGM = Util.DGM_erstellen(Util.DGMAuswahl.Oben);
							Util.BoeschungBerechnen(Maincontroller.Daten.OberesDGM);
							Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
							Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);
							VolumenBerechnen(false);
						}
						if (Maincontroller.Daten.gespeicherteBaugrube.DGM.Value) {
							BTN_DGMwaehlen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.DGM.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
							DGMName = Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM;
							DGMAenderung(Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM);
						}
					}
				}
			} else {
				PNL_Boeschung.Enabled = false;
			}
		}

		private void BTN_Boeschungswinkel_Click(object sender, EventArgs e)
		{
			FormZeichnen.Boeschung = true;
			FormZeichnen.ShowDialog();
		}

		private void TXT_BoeschungswinkelAlle_TextChanged(object sender, EventArgs e)
		{
			if (!Maincontroller.Daten.IstPC) {
				BoeschungswinkelUmrechnen();
			}
		}

		private void TXT_BoeschungswinkelAlle_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void TXT_BoeschungswinkelAlle_Leave(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			if (Maincontroller.Daten.IstPC) {
				BoeschungswinkelUmrechnen();
			}
		}

		private void CBO_WinkelEinheit_SelectedIndexChanged(object sender, EventArgs e)
		{
			Maincontroller.Daten.BoeschungEinheit = CBO_WinkelEinheit.SelectedIndex;
			if (Maincontroller.Daten.BoeschungEinheit == 2) {
				PNL_Boeschungswinkel_VH.BringToFront();
				PNL_Boeschungswinkel_VH.Visible = true;
				BoeschungswinkelUmrechnen();
			} else {
				PNL_Boeschungswinkel_VH.Visible = false;
				BoeschungswinkelUmrechnen();
			}
		}

		private void BoeschungswinkelUmrechnen()
		{
			bool Ok = true;
			double BoeschungswinkelAlle = 0;

			if (Maincontroller.Daten.BoeschungEinheit == 2) {
				BoeschungswinkelAlle = 0;
				if (!double.TryParse(TXT_Boeschungswinkel_VH_hinten.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out BoeschungswinkelAlle) | string.IsNullOrEmpty(TXT_Boeschungswinkel_VH_hinten.Text)) {
					Ok = false;
				}
				double BoeschungswinkelVorne = 0;
				if (!double.TryParse(TXT_Boeschungswinkel_VH_vorne.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out BoeschungswinkelVorne) | string.IsNullOrEmpty(TXT_Boeschungswinkel_VH_vorne.Text)) {
					Ok = false;
				}
			} else {
				BoeschungswinkelAlle = 0;
				if (!double.TryParse(TXT_Boeschungswinkel1.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out BoeschungswinkelAlle) | string.IsNullOrEmpty(TXT_Boeschungswinkel1.Text)) {
					Ok = false;
				}
			}
			if (Ok) {
				Maincontroller.Daten.gespeicherteBaugrube.BoeschungswinkelEinheit = Maincontroller.Daten.BoeschungEinheit;
				Maincontroller.Daten.alleWinkelRad = 0;
				switch (Maincontroller.Daten.BoeschungEinheit) {
					case 0:
						string TMP_BoeschungswinkelAlle = TXT_Boeschungswinkel1.Text;
						Ok = Util.SteigungGon(ref TMP_BoeschungswinkelAlle);
						break;
					case 1:
						TMP_BoeschungswinkelAlle = TXT_Boeschungswinkel1.Text;
						Ok = Util.SteigungGrad(ref TMP_BoeschungswinkelAlle);
						break;
					case 2:
						Ok = Util.SteigungVerhaeltnis(TXT_Boeschungswinkel_VH_hinten.Text, TXT_Boeschungswinkel_VH_vorne.Text);
						break;
					case 3:
						TMP_BoeschungswinkelAlle = TXT_Boeschungswinkel1.Text;
						Ok = Util.SteigungProzent(ref TMP_BoeschungswinkelAlle);
						break;
				}

				if (Ok) {
					Maincontroller.Daten.gespeicherteBaugrube.Boeschungswinkel1 = Maincontroller.Daten.alleWinkel.Wert1;
					Maincontroller.Daten.gespeicherteBaugrube.Boeschungswinkel2 = Maincontroller.Daten.alleWinkel.Wert2;
					Maincontroller.Daten.gespeicherteBaugrube.BoeschungswinkelRad = Maincontroller.Daten.alleWinkelRad;
					Util.BoeschungOhneDGM();
					PNL_Humus.Enabled = true;
					if (Maincontroller.Daten.gespeicherteBaugrube.Einstich != null) {
						AushubButtonUmschalten();
						if (Maincontroller.Daten.gespeicherteBaugrube.Geschaetzt.Value) {
							BTN_Ohne_Click(null, EventArgs.Empty);
						}
						if (Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value) {
							BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
							Maincontroller.Daten.OberesDGM = Util.DGM_erstellen(Util.DGMAuswahl.Oben);
							Util.BoeschungBerechnen(Maincontroller.Daten.OberesDGM);
							Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
							Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);
							VolumenBerechnen(false);
						}
						if (Maincontroller.Daten.gespeicherteBaugrube.DGM.Value) {
							BTN_DGMwaehlen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.DGM.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
							DGMName = Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM;
							DGMAenderung(Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM);
						}
					}
				}
			}
		}

		private void TXT_HumusStaerke_TextChanged(object sender, EventArgs e)
		{
			if (!Maincontroller.Daten.IstPC) {
				HumusBerechnen();
			}
		}

		private void TXT_HumusStaerke_Leave(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				HumusBerechnen();
			}
		}

		private void TXT_HumusStaerke_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void HumusBerechnen()
		{
			double Humus = 0;
			if (double.TryParse(TXT_HumusStaerke.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out Humus) & !string.IsNullOrEmpty(TXT_HumusStaerke.Text)) {
				Maincontroller.Daten.Humusstaerke = Humus;
				if (Maincontroller.Daten.Humusstaerke >= Maincontroller.Daten.GrubenTiefe) {
					Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_HumusFalsch", "Humusstärke größer als Grubentiefe.||Bitte korrigieren."), false);
					return;
				}
				Maincontroller.Daten.gespeicherteBaugrube.Humusstaerke = Maincontroller.Daten.Humusstaerke;
				PNL_Einstich.Enabled = true;
				BTN_Einstichbestimmen.Enabled = false;
				if (Maincontroller.Daten.AusCAD) {
					BTN_Ohne_Click(null, EventArgs.Empty);
				}
			}
		}

		private void FRM_Baugrube_Load(object sender, EventArgs e)
		{
			if (File.Exists(Path.Combine(@"C:\obmeno-pilot-data", "OBMENO-Baugrube_Log.txt"))) {
				File.Delete(Path.Combine(@"C:\obmeno-pilot-data", "OBMENO-Baugrube_Log.txt"));
			}
			BTN_Grubenform.ImageIndex = Maincontroller.Daten.Grubenart;
			CBO_WinkelEinheit.SelectedIndex = Maincontroller.Daten.BoeschungEinheit;
			BTN_Ohne.Visible = !Maincontroller.Daten.AusCAD;
			BTN_Hoehenbezug.Visible = !Maincontroller.Daten.AusCAD;
		}


		private void TXT_Sohlentiefe_TextChanged(object sender, EventArgs e)
		{
			double Hoehe = 0;
			if (double.TryParse(TXT_Sohlentiefe.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out Hoehe) & !string.IsNullOrEmpty(TXT_Sohlentiefe.Text)) {
				if (Maincontroller.Daten.Hoehenbezug != null) {
					Maincontroller.Daten.Sohlenhoehe = Hoehe - (double)Maincontroller.Daten.Hoehenbezug;
				} else {
					Maincontroller.Daten.Sohlenhoehe = Hoehe;
				}
				BTN_Grubenform.Enabled = true;
				LBL_Decke_Wert.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.Sohlenhoehe + Maincontroller.Daten.GrubenTiefe);
				Maincontroller.Daten.gespeicherteBaugrube.Sohlhoehe = Hoehe;
			}
			if (Maincontroller.Daten.gespeicherteBaugrube.Arbeitsraum != null) {
				Util.PunkteNachUnten();
				ArbeitsraumRechnen();
			}
		}

		private void BTN_Hoehenbezug_Click(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);

			Maincontroller.Daten.BildschirmPosition = Location;
			BTN_Hoehenbezug.ImageIndex = -1;
			if (BTN_Hoehenbezug.Active) {
				try {
					HoehenbezugStart(null, EventArgs.Empty);
				} catch {
				}
			} else {
				try {
					HoehenbezugEnde(null, EventArgs.Empty);
				} catch {
				}
			}
		}

		private void AushubButtonUmschalten()
		{
			BTN_OK.Enabled = true;
			BTN_Speichern.Enabled = true;
			BTN_DIM.Enabled = true;
			BTN_DGMwaehlen.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
			BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
			BTN_Ohne.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
		}

		private void BTN_DGMwaehlen_Click(object sender, EventArgs e)
		{
			FRM_DGM FrmDGM;
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			FrmDGM = new FRM_DGM();

			Hide();
			try {
				if (FrmDGM.ShowDialog() == DialogResult.OK) {
					AushubButtonUmschalten();
					BTN_DGMwaehlen.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
					BTN_Cancel.Enabled = false;
					DGMName = FrmDGM.DGMName;
					DGMausPlan = FrmDGM.DGMausPlan;
					DGMAenderung(FrmDGM.eigenesDGM);
				}
			} catch (Exception) {
			}

			Show();
		}

		private void BTN_Einstichbestimmen_Click(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			try {
				Maincontroller.Daten.gespeicherteBaugrube.Einstich = true;
				Util.FuehrungslinienBerechnen();
				FormEinstich.Show();
				Hide();
				FormEinstich.Location = Maincontroller.Daten.BildschirmPosition;
				AushubButtonUmschalten();
				BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
				EinstichBestimmen = true;
				EinstichStart(null, EventArgs.Empty);
				FormEinstich.VisibleChanged += FormEinstich_VisibleChanged;
			} catch (Exception) {
			}
		}

		private void BTN_Ohne_Click(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			AushubButtonUmschalten();
			BTN_Ohne.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
			SplashScreenClientLib.SplashScreenClient.Start(new Point(Location.X + Width / 2, Location.Y + Height / 2));

			Maincontroller.Daten.gespeicherteBaugrube.Geschaetzt = true;
			Maincontroller.Daten.DGMAusgewaehlt = false;
			Maincontroller.Daten.OberesDGM = Util.DGM_erstellen(Util.DGMAuswahl.Oben);
			Util.BoeschungBerechnen(Maincontroller.Daten.OberesDGM);
			Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
			Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);
			if (Maincontroller.Daten.AusCAD) {
				Maincontroller.Daten.Plan.Redraw(true);
			}
			VolumenBerechnen(false);

			SplashScreenClientLib.SplashScreenClient.Stop();
		}

		private void VolumenBerechnen(bool generateReb)
		{
			if (!Maincontroller.Daten.AusCAD) {
				obmeno.Util.CL_obmenoSerializeXML<Baugrube_neu>.SerializeXmlFile(Maincontroller.Daten.gespeicherteBaugrube.Dateiname, Maincontroller.Daten.gespeicherteBaugrube);
			}

			aldenor.DGM.CL_aldenorDGM_Parameter_Massen clParamMassen = new aldenor.DGM.CL_aldenorDGM_Parameter_Massen();
			double dvol_auftrag = 0;
			double dvol_abtrag = 0;
			double flaeche_auf = 0;
			double flaeche_ab = 0;
			clParamMassen.m_bCreateDG3 = false;
			clParamMassen.m_bCreateREB22 = generateReb;
			clParamMassen.m_bDrawAufAbtrag = false;
			clParamMassen.m_bDrawRaster = true;
			clParamMassen.m_bMitRaster = false;
			Maincontroller.Daten.HumusDGM.Prepare_Massenberechnung(Maincontroller.Daten.UnteresDGM, null, clParamMassen);
			Maincontroller.Daten.HumusDGM.Action_MassenberechnungEX(Maincontroller.Daten.UnteresDGM, clParamMassen, out dvol_auftrag, out dvol_abtrag, out flaeche_auf, out flaeche_ab);
			Aushub = dvol_abtrag;
			Maincontroller.Daten.OberesDGM.Prepare_Massenberechnung(Maincontroller.Daten.UnteresDGM, null, clParamMassen);
			Maincontroller.Daten.OberesDGM.Action_MassenberechnungEX(Maincontroller.Daten.UnteresDGM, clParamMassen, out dvol_auftrag, out dvol_abtrag, out flaeche_auf, out flaeche_ab);
			if (generateReb)
				SaveREBs();
			Maincontroller.Daten.FlaecheOben = flaeche_auf + flaeche_ab;
			Maincontroller.Daten.VolumenHumus = dvol_abtrag - Aushub;
			Maincontroller.Daten.VolumenGesamt = dvol_abtrag;
			if (Maincontroller.Daten.Humusstaerke == 0)
				Maincontroller.Daten.VolumenHumus = 0;


			LBL_Flaeche.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.FlaecheOben);
			LBL_Aushub.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", Aushub);
			LBL_Humusabtrag.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", Maincontroller.Daten.VolumenHumus);
			LBL_Decke_Wert.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", (Maincontroller.Daten.OberesDGM.Z_max + Maincontroller.Daten.OberesDGM.Z_min) / 2);
		}

		private void DGMAenderung(bool eigenesDGM)
		{
			DGMein_ausblenden(false);
			Maincontroller.Daten.DGMAusgewaehlt = true;
			Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM = eigenesDGM;
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMObenName, Maincontroller.Daten.Plan);
			m_DGMausPlan = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(clDgmApp, Maincontroller.Daten.Plan);
			if (eigenesDGM) {
				m_DGMausPlan.LoadKomplett(System.IO.Path.Combine(Maincontroller.Daten.GewerkVerzeichniss, "EigeneDGM", DGMName + ".dg1"), false);
			} else {
				m_DGMausPlan.Load_TotalgtcDgmByNameFromDrawing(DGMName);
			}

			Maincontroller.Daten.OberesDGM = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(clDgmApp, Maincontroller.Daten.Plan);
			Maincontroller.Daten.OberesDGM = m_DGMausPlan;
			Maincontroller.Daten.HumusDGM = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(clDgmApp, Maincontroller.Daten.Plan);
			Maincontroller.Daten.HumusDGM = Maincontroller.Daten.OberesDGM.Clone();
			DGMein_ausblenden(true);
			Util.BoeschungBerechnen(m_DGMausPlan);

			Util.ModellNeuZeichnen();
			Maincontroller.Daten.UnteresDGM = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(clDgmApp, Maincontroller.Daten.Plan);
			Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
			Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);

			Maincontroller.Daten.Plan.Redraw(true);
			VolumenBerechnen(false);
		}

		private void BTN_Sohlentiefe_Click(object sender, EventArgs e)
		{
			Maincontroller.Daten.SohlenAufnahme = true;
			Maincontroller.Daten.AufnahmeMaxPunkte = 99999;
			FormAufnahmeZaehler.Visible = true;
			FormAufnahmeZaehler.VisibleChanged += FormAufnahmeZaehler_VisibleChanged;
			PunktAufnehmenStart(null, EventArgs.Empty);
		}

		private void FehlerHoehenbezug(string Meldung)
		{
			Util.MeldungAnzeigen(Meldung, true);
			Maincontroller.Daten.Sohlenhoehe = 0;
			TXT_Sohlentiefe.Text = "";

			// Falls noch gemessen wird, das soll jetzt aufhören
			if (Maincontroller.Daten.PunktAufnahme) {
				PunktAufnehmenEnde(null, EventArgs.Empty);
				if (Maincontroller.Daten.Guide) {
					FormAufnahme.Visible = false;
				} else {
					FormAufnahmeZaehler.Visible = false;
				}
			}
			Maincontroller.Daten.PunktAufnahme = false;
			BTN_Grubenform.Enabled = false;
		}

		private void FRM_Baugrube_Shown(object sender, EventArgs e)
		{
			DialogResult Antwort;
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			FolderBrowserDialog dlgFolderBrowser;
			if (Maincontroller.Daten.AusCAD) {
				dlgFolderBrowser = new FolderBrowserDialog();
				dlgFolderBrowser.Description = Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_Explorer");
				dlgFolderBrowser.SelectedPath = @"C:\obmeno-pilot-data";
				Maincontroller.Daten.PointsAndLines = new obmeno.PaL.CL_obmenoPointsAndLines();
				if (dlgFolderBrowser.ShowDialog() == DialogResult.Cancel) {
				} else {
					if (Directory.Exists(dlgFolderBrowser.SelectedPath)) {
						// Enable Sohlentiefeneintrag
						PNL_geschaetzteTiefe.Enabled = true;
						// Exportverzeichnis merken
						Maincontroller.Daten.SpeicherPfadCAD = dlgFolderBrowser.SelectedPath;
					} else {
						Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_VerzeichnisFehlt", "Verzeichniss nicht gefunden. Daten können nicht gespeichert werden!"), true);
					}
				}
			}
			Antwort = DialogResult.Yes;
			if (!Maincontroller.Daten.AusCAD) {
				FRM_Laden frmLaden = new FRM_Laden(Location);
				Antwort = frmLaden.ShowDialog();
				frmLaden.Dispose();
			}

			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
			if (Antwort == DialogResult.Cancel) {
				Close();
			}
			if (Antwort == DialogResult.Retry) {
				string AuftragsART = Path.GetFileNameWithoutExtension(Maincontroller.Daten.gespeicherteBaugrube.Dateiname).Substring(0, 26) + "_";
				Util.neuenLayerAnlegen(AuftragsART);
				Maincontroller.Daten.Hoehenbezug = Maincontroller.Daten.gespeicherteBaugrube.Hoehenbezug;
				if (Maincontroller.Daten.Hoehenbezug != null) {
					BTN_Hoehenbezug.BackColor = Maincontroller.Daten.FarbeButtonInaktiv;
					BTN_Hoehenbezug.Enabled = false;
					BTN_Hoehenbezug.ImageIndex = 4;
					PNL_Sohlhoehe.Enabled = true;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Sohlhoehe != null) {
					Maincontroller.Daten.Sohlenhoehe = Maincontroller.Daten.gespeicherteBaugrube.Sohlhoehe.Value;
					TXT_Sohlentiefe.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.Sohlenhoehe);
					PNL_Sohlhoehe.Enabled = true;
					BTN_Grubenform.Enabled = true;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Grubenart != null) {
					Maincontroller.Daten.Grubenart = Maincontroller.Daten.gespeicherteBaugrube.Grubenart.Value;
					BTN_Grubenform.ImageIndex = 5 + Maincontroller.Daten.Grubenart;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Aufnahmeart != null) {
					Maincontroller.Daten.AufnahmeArt = Maincontroller.Daten.gespeicherteBaugrube.Aufnahmeart.Value;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.EingabeWert != null) {
					Maincontroller.Daten.EingabeWert = Maincontroller.Daten.gespeicherteBaugrube.EingabeWert.Value;
				}

				if (Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte.Count > 0) {
					foreach (obmeno.PaL.CL_obmenoPoint p in Maincontroller.Daten.gespeicherteBaugrube.aufgenommenePunkte) {
						Maincontroller.Daten.PunkteAufnahme.Add(p);
					}
					Maincontroller.Daten.AufnahmeFertig = true;
					Util.PunkteNachUnten();
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Arbeitsraum != null) {
					Maincontroller.Daten.ArbeitsraumlinieFertig = true;
					Maincontroller.Daten.alleArbeitsraeume = Maincontroller.Daten.gespeicherteBaugrube.Arbeitsraum.Value;
					TXT_Arbeitsraum.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.alleArbeitsraeume);
					PNL_Arbeitsraum.Enabled = true;
					Util.ArbeitsraumRechnen();
					PNL_Boeschung.Enabled = true;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.BoeschungswinkelRad != null) {
					TXT_Boeschungswinkel1.TextChanged -= TXT_BoeschungswinkelAlle_TextChanged;
					CBO_WinkelEinheit.SelectedIndexChanged -= CBO_WinkelEinheit_SelectedIndexChanged;
					Maincontroller.Daten.BoeschungEinheit = Maincontroller.Daten.gespeicherteBaugrube.BoeschungswinkelEinheit;
					CBO_WinkelEinheit.SelectedIndex = Maincontroller.Daten.BoeschungEinheit;

					Maincontroller.Daten.alleWinkelRad = Maincontroller.Daten.gespeicherteBaugrube.BoeschungswinkelRad.Value;
					Maincontroller.Daten.alleWinkel.Wert1 = Maincontroller.Daten.gespeicherteBaugrube.Boeschungswinkel1.Value;
					Maincontroller.Daten.alleWinkel.Wert2 = Maincontroller.Daten.gespeicherteBaugrube.Boeschungswinkel2.Value;

					TXT_Boeschungswinkel1.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.alleWinkel.Wert1);
					TXT_Boeschungswinkel1.Enabled = true;

					Maincontroller.Daten.BoeschungsKopf = new aldenor.GEO.PolyLine3D(Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie);
					Util.BoeschungOhneDGM();
					PNL_Humus.Enabled = true;
					Maincontroller.Daten.BoeschungskopfFertig = true;
					TXT_Boeschungswinkel1.TextChanged += TXT_BoeschungswinkelAlle_TextChanged;
					CBO_WinkelEinheit.SelectedIndexChanged += CBO_WinkelEinheit_SelectedIndexChanged;
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Humusstaerke != null) {
					Maincontroller.Daten.Humusstaerke = Maincontroller.Daten.gespeicherteBaugrube.Humusstaerke.Value;
					TXT_HumusStaerke.Text = string.Format(Globalization.CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", Maincontroller.Daten.Humusstaerke);
					PNL_Einstich.Enabled = true;
					BTN_Einstichbestimmen.Enabled = false;
					HumusBerechnen();
				}
				if (Maincontroller.Daten.gespeicherteBaugrube.Einstich != null) {
					AushubButtonUmschalten();
					if (Maincontroller.Daten.gespeicherteBaugrube.Geschaetzt.Value) {
						BTN_Ohne_Click(null, EventArgs.Empty);
					}
					if (Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value) {
						BTN_Einstichbestimmen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.Einstich.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
						Maincontroller.Daten.OberesDGM = Util.DGM_erstellen(Util.DGMAuswahl.Oben);
						Util.BoeschungBerechnen(Maincontroller.Daten.OberesDGM);
						Maincontroller.Daten.UnteresDGM = Util.DGM_erstellen(Util.DGMAuswahl.Unten);
						Maincontroller.Daten.HumusDGM = Util.DGM_erstellen(Util.DGMAuswahl.Humus);
						VolumenBerechnen(false);
					}
					if (Maincontroller.Daten.gespeicherteBaugrube.DGM.Value) {
						BTN_DGMwaehlen.BackColor = Maincontroller.Daten.gespeicherteBaugrube.DGM.Value ? Maincontroller.Daten.FarbeButtonAktiv : Maincontroller.Daten.FarbeButtonInaktiv;
						DGMName = Maincontroller.Daten.gespeicherteBaugrube.WelchesDGM;
						DGMAenderung(Maincontroller.Daten.gespeicherteBaugrube.eigenesDGM);
					}
					if (Maincontroller.Daten.gespeicherteBaugrube.UnterschriftAuftraggeber) {
						// Aufnahme zuende.
						PNL_geschaetzteTiefe.Enabled = false;
						PNL_Sohlhoehe.Enabled = false;
						BTN_Grubenform.Enabled = false;
						PNL_Arbeitsraum.Enabled = false;
						PNL_Boeschung.Enabled = false;
						PNL_Humus.Enabled = false;
						PNL_Einstich.Enabled = false;
						BTN_Einstichbestimmen.Enabled = false;
						BTN_DIM.Active = true;
					}
				}
				if (BaugrubeGeladen != null) {
					BaugrubeGeladen(null, EventArgs.Empty);
				}
			} else {
				Util.neuenLayerAnlegen("");
			}
		}

		private void BTN_Speichern_Click(object sender, EventArgs e)
		{
			clDgmApp.UseEnviroment = false;
			clDgmApp.SetDefaultPath(Maincontroller.Daten.SpeichernVerzeichniss);
			Maincontroller.Daten.SpeichernDateiName = "REB_Dateien.dat";
			if (Maincontroller.Daten.AusCAD) {
				if (!DateiSpeichern())
					return;
			}
			VolumenBerechnen(true);
			string Text = "REB_TXT_Speichern";
			if (Maincontroller.Daten.AusCAD) {
				Text = Text + "CAD";
			}
			string TXT_Speichern = Maincontroller.Daten.Uebersetzung.UebersetzeText(Text);
			int i = TXT_Speichern.LastIndexOf('/');
			if (i >= 0)
				TXT_Speichern = TXT_Speichern.Insert(i, "/" + Maincontroller.Daten.Gewerk);
			OBMENOMessageBoxen.ObmenoMessageBox FormMessageBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Info, OBMENOMessageBoxen.ButLayout.OK, TXT_Speichern, new Point(0, 0), new Size(0, 0), Maincontroller.Daten.Uebersetzung.aktuellesLand.Code);
			FormMessageBox.ShowDialog();
		}

		private void BTN_OK_Click(object sender, EventArgs e)
		{
			Messprotokoll.Aufbauen(false);
			LayerUndDGM();
			if (Util.PointsAndLinesAktualisieren()) {
				LayerLöschen();
				Maincontroller.Reset();
				Close();
			}
		}

		private void LayerUndDGM()
		{
			m_DGMNamen = new List<string>();
			m_DGMNamen.Add(Maincontroller.Daten.DGMHumusName);
			m_DGMNamen.Add(Maincontroller.Daten.DGMObenName);
			m_DGMNamen.Add(Maincontroller.Daten.DGMUntenName);

			m_LayerNamen = new List<string>();
			m_LayerNamen.Add(Maincontroller.Daten.ModellName);
			m_LayerNamen.Add(Maincontroller.Daten.DGMObenName);
			m_LayerNamen.Add(Maincontroller.Daten.BoeschungName);
			m_LayerNamen.Add(Maincontroller.Daten.DGMUntenName);
			m_LayerNamen.Add(Maincontroller.Daten.DGMHumusName);
		}

		private void LayerLöschen()
		{
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Maincontroller.Daten.BoeschungName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Maincontroller.Daten.DGMObenName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Maincontroller.Daten.DGMUntenName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(Maincontroller.Daten.DGMHumusName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.BoeschungName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMObenName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMUntenName, Maincontroller.Daten.Plan);
			aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMHumusName, Maincontroller.Daten.Plan);
		}

		private void SpracheUmschalten(string LaenderCode)
		{
			if (!string.IsNullOrEmpty(LaenderCode)) {
				m_Laendercode = LaenderCode;
			}
			Maincontroller.Daten.Uebersetzung.Code = m_Laendercode;

			FormAufnahme.SpracheUmschalten();
			FormAufnahmeZaehler.SpracheUmschalten();
			FormZeichnen.SpracheUmschalten();
			FormEinstich.SpracheUmschalten();

			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", BTN_DGMwaehlen);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", BTN_Einstichbestimmen);

			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", BTN_Grubenform);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", BTN_Hoehenbezug);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", BTN_Ohne);

			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Arbeitsraum);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_BerechnungAushub);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_BerechnungFlaeche);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_BerechnungHumus);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Boeschungswinkel);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_DIN);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Humusstaerke);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Kopf);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Sohlhoehe);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_geschaetzteTiefe);
			Maincontroller.Daten.Uebersetzung.UebersetzeObjekt("FRM_Baugrube_", LBL_Decke_Text);

			CBO_WinkelEinheit.Items.Clear();
			CBO_WinkelEinheit.Items.Add("gon");
			CBO_WinkelEinheit.Items.Add(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_CBO_WinkelEinheit_Grad", "grad"));
			CBO_WinkelEinheit.Items.Add("1 : n");
			CBO_WinkelEinheit.Items.Add("%");
		}

		private void TXT_Grubentiefe_TextChanged(object sender, EventArgs e)
		{
			double Grubentiefe = 0;
			if (double.TryParse(TXT_Grubentiefe.Text, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out Grubentiefe) & !string.IsNullOrEmpty(TXT_Grubentiefe.Text)) {
				if (Grubentiefe >= 50 | Grubentiefe <= 0) {
					Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_Falsche_Tiefe", "Grubentiefe fehlerhaft (maximal 50m)\r\n\r\nBitte Eingabe prüfen"), true);
					TXT_Grubentiefe.Text = "";
					return;
				}
			}
			Maincontroller.Daten.GrubenTiefe = Grubentiefe;
			Maincontroller.Daten.gespeicherteBaugrube.Tiefe = Grubentiefe;
			if (!string.IsNullOrEmpty(TXT_Grubentiefe.Text)) {
				PNL_Sohlhoehe.Enabled = true;
			} else {
				PNL_Sohlhoehe.Enabled = false;
			}
		}

		private bool DateiSpeichern()
		{
			bool DateiSpeichern = false;
			if (!string.IsNullOrEmpty(Maincontroller.Daten.Plan.FileName.ToString())) {
				Maincontroller.Daten.GewerkVerzeichniss = Path.GetDirectoryName(Maincontroller.Daten.Plan.FileName.ToString());
				Maincontroller.Daten.SpeichernVerzeichniss = Path.Combine(Maincontroller.Daten.GewerkVerzeichniss, "Baugrube");
			}
			OBMENO_ExplorerSelect.Explorer FrmExplorer = new OBMENO_ExplorerSelect.Explorer(Maincontroller.Daten.Uebersetzung.Code);
			FrmExplorer.WindowsExplorer = Maincontroller.Daten.AusCAD;
			FrmExplorer.InitialDirectory = Maincontroller.Daten.SpeichernVerzeichniss;
			FrmExplorer.FileName = Maincontroller.Daten.SpeichernDateiName;
			FrmExplorer.Browse = true;
			if (FrmExplorer.ShowDialog() == DialogResult.OK) {
				DateiSpeichern = true;
				Maincontroller.Daten.SpeichernDateiName = FrmExplorer.FileName;
				Maincontroller.Daten.SpeichernVerzeichniss = FrmExplorer.FilePath;
			}
			return DateiSpeichern;
		}

		private void BTN_DIM_Click(object sender, EventArgs e)
		{
			BaggerAus?.Invoke(null, EventArgs.Empty);
			if (m_SplitAn) {
				SplitAus?.Invoke(null, EventArgs.Empty);
			}
			BTN_Cancel.Enabled = !Messprotokoll.Aufbauen(true);
			BaggerEin?.Invoke(null, EventArgs.Empty);
			if (m_SplitAn) {
				SplitEin?.Invoke(null, EventArgs.Empty);
			}
		}

		private void BTN_WinkelLoeffel_Click(object sender, EventArgs e)
		{
			Maincontroller.Daten.PunktAufnahme = true;
			WinkelLoeffel = true;
			BTN_WinkelLoeffel.BackColor = Maincontroller.Daten.FarbeButtonAktiv;
			PunktAufnehmenStart(null, EventArgs.Empty);
		}

		private void BTN_DIM_Neu_Click(object sender, EventArgs e)
		{
			Messprotokoll.Aufbauen(false);
		}

		private void BTN_DGM_Fehler_Click(object sender, EventArgs e)
		{
		}

		private void DGMein_ausblenden(bool Anzeigen)
		{
			try {
				aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(m_DGMausPlan.LayerDgm, !Anzeigen, Maincontroller.Daten.Plan);
				aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(m_DGMausPlan.LayerBrk, !Anzeigen, Maincontroller.Daten.Plan);
				aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(m_DGMausPlan.LayerRnd, !Anzeigen, Maincontroller.Daten.Plan);
				aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(m_DGMausPlan.LayerPkt, !Anzeigen, Maincontroller.Daten.Plan);
			} catch {
			}
		}

		private void TXT_Grubentiefe_Leave(object sender, EventArgs e)
		{
			if (Maincontroller.Daten.UserConfig.LizenzServer)
				obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.ValraTec, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Maincontroller.Daten.Uebersetzung.aktuellesLand.Bribelia);
			else
				OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.PaLBaugrube, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
		}

		private void TXT_Sohlentiefe_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void TXT_Grubentiefe_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Maincontroller.Daten.IstPC) {
				if (e.KeyChar == Convert.ToChar(Keys.Return)) {
					SendKeys.Send("{TAB}");
				}
			}
		}

		private void SaveREBs()
		{
			string Humus_REB_BoeschungsDateiname = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, Maincontroller.Daten.DGMObenName) + "_REB.dat";
			if (File.Exists(Humus_REB_BoeschungsDateiname)) File.Delete(Humus_REB_BoeschungsDateiname);
			if (File.Exists(Maincontroller.Daten.UnteresDGM.FileName_REB22)) File.Move(Maincontroller.Daten.UnteresDGM.FileName_REB22, Humus_REB_BoeschungsDateiname);

			string Unten_REB_LstDateiname = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, Maincontroller.Daten.DGMUntenName) + "_REB.lst";
			if (File.Exists(Unten_REB_LstDateiname)) File.Delete(Unten_REB_LstDateiname);
			if (File.Exists(Maincontroller.Daten.UnteresDGM.FileName_REB22_Lst)) File.Move(Maincontroller.Daten.UnteresDGM.FileName_REB22_Lst, Unten_REB_LstDateiname);
			string Unten_REB_PDFDateiname = Path.Combine(Maincontroller.Daten.SpeichernVerzeichniss, Maincontroller.Daten.DGMUntenName) + "_REB.pdf";
			if (File.Exists(Unten_REB_PDFDateiname)) File.Delete(Unten_REB_PDFDateiname);
			if(File.Exists(Maincontroller.Daten.UnteresDGM.FileName_REB22_ResultPDF)) File.Move(Maincontroller.Daten.UnteresDGM.FileName_REB22_ResultPDF, Unten_REB_PDFDateiname);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Baugrube));
			this.LBL_Kopf = new System.Windows.Forms.Label();
			this.IMG_50 = new System.Windows.Forms.ImageList(this.components);
			this.LBL_Arbeitsraum = new System.Windows.Forms.Label();
			this.LBL_Boeschungswinkel = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LBL_Humusstaerke = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.LBL_Aushub = new System.Windows.Forms.Label();
			this.LBL_Humusabtrag = new System.Windows.Forms.Label();
			this.LBL_Flaeche = new System.Windows.Forms.Label();
			this.LBL_BerechnungAushub = new System.Windows.Forms.Label();
			this.LBL_BerechnungHumus = new System.Windows.Forms.Label();
			this.LBL_BerechnungFlaeche = new System.Windows.Forms.Label();
			this.PNL_MehrButtons = new System.Windows.Forms.Panel();
			this.BTN_Sohlentiefe = new OBMENO_Controls.CustomButton();
			this.BTN_Arbeitsraum = new OBMENO_Controls.CustomButton();
			this.BTN_Boeschungswinkel = new OBMENO_Controls.CustomButton();
			this.label19 = new System.Windows.Forms.Label();
			this.LBL_Sohlhoehe = new System.Windows.Forms.Label();
			this.CBO_WinkelEinheit = new System.Windows.Forms.ComboBox();
			this.LBL_DIN = new System.Windows.Forms.Label();
			this.PNL_Sohlhoehe = new System.Windows.Forms.Panel();
			this.PNL_Arbeitsraum = new System.Windows.Forms.Panel();
			this.PNL_Boeschung = new System.Windows.Forms.Panel();
			this.BTN_WinkelLoeffel = new OBMENO_Controls.CustomButton();
			this.PNL_Boeschungswinkel_VH = new System.Windows.Forms.Panel();
			this.LBL_Doppelpunkt = new System.Windows.Forms.Label();
			this.PNL_Humus = new System.Windows.Forms.Panel();
			this.PNL_Einstich = new System.Windows.Forms.Panel();
			this.BTN_Ohne = new OBMENO_Controls.CustomButton();
			this.BTN_DGMwaehlen = new OBMENO_Controls.CustomButton();
			this.BTN_Einstichbestimmen = new OBMENO_Controls.CustomButton();
			this.LBL_Decke_Text = new System.Windows.Forms.Label();
			this.PNL_geschaetzteTiefe = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.LBL_geschaetzteTiefe = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LBL_Decke_Wert = new System.Windows.Forms.Label();
			this.PNL_geschaetzteHoehe = new System.Windows.Forms.Panel();
			this.PIC_Kugel = new System.Windows.Forms.PictureBox();
			this.BTN_Cancel = new OBMENO_Controls.CustomButton();
			this.BTN_OK = new OBMENO_Controls.CustomButton();
			this.BTN_DIM = new OBMENO_Controls.CustomButton();
			this.BTN_Grubenform = new OBMENO_Controls.CustomButton();
			this.BTN_Speichern = new OBMENO_Controls.CustomButton();
			this.BTN_Hoehenbezug = new OBMENO_Controls.CustomButton();
			this.TXT_HumusStaerke = new NumericTextBox();
			this.TXT_Boeschungswinkel1 = new NumericTextBox();
			this.TXT_Boeschungswinkel_VH_hinten = new NumericTextBox();
			this.TXT_Boeschungswinkel_VH_vorne = new NumericTextBox();
			this.TXT_Arbeitsraum = new NumericTextBox();
			this.TXT_Sohlentiefe = new NumericTextBox();
			this.TXT_Grubentiefe = new NumericTextBox();
			this.PNL_MehrButtons.SuspendLayout();
			this.PNL_Sohlhoehe.SuspendLayout();
			this.PNL_Arbeitsraum.SuspendLayout();
			this.PNL_Boeschung.SuspendLayout();
			this.PNL_Boeschungswinkel_VH.SuspendLayout();
			this.PNL_Humus.SuspendLayout();
			this.PNL_Einstich.SuspendLayout();
			this.PNL_geschaetzteTiefe.SuspendLayout();
			this.PNL_geschaetzteHoehe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).BeginInit();
			this.SuspendLayout();
			// 
			// LBL_Kopf
			// 
			this.LBL_Kopf.BackColor = System.Drawing.Color.Black;
			this.LBL_Kopf.Dock = System.Windows.Forms.DockStyle.Top;
			this.LBL_Kopf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Kopf.ForeColor = System.Drawing.Color.White;
			this.LBL_Kopf.Location = new System.Drawing.Point(0, 0);
			this.LBL_Kopf.Name = "LBL_Kopf";
			this.LBL_Kopf.Size = new System.Drawing.Size(397, 50);
			this.LBL_Kopf.TabIndex = 100;
			this.LBL_Kopf.Text = "OBMENO - Baugrubenassistent";
			this.LBL_Kopf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LBL_Kopf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseDown);
			this.LBL_Kopf.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseMove);
			this.LBL_Kopf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LBL_Kopf_MouseUp);
			// 
			// IMG_50
			// 
			for (int i = 0; i < 11; i++) this.IMG_50.Images.Add(new System.Drawing.Bitmap(1, 1)); // blank placeholders (image list resource missing)
			this.IMG_50.TransparentColor = System.Drawing.Color.Transparent;
			this.IMG_50.Images.SetKeyName(0, "Kreis.png");
			this.IMG_50.Images.SetKeyName(1, "Rechteck.png");
			this.IMG_50.Images.SetKeyName(2, "Vieleck.png");
			this.IMG_50.Images.SetKeyName(3, "rueckpfeil.png");
			this.IMG_50.Images.SetKeyName(4, "Ok.png");
			this.IMG_50.Images.SetKeyName(5, "KreisFertig.png");
			this.IMG_50.Images.SetKeyName(6, "RechteckFertig.png");
			this.IMG_50.Images.SetKeyName(7, "VieleckFertig.png");
			this.IMG_50.Images.SetKeyName(8, "pdf.png");
			this.IMG_50.Images.SetKeyName(9, "text.png");
			this.IMG_50.Images.SetKeyName(10, "Loeffel.png");
			// 
			// LBL_Arbeitsraum
			// 
			this.LBL_Arbeitsraum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Arbeitsraum.Location = new System.Drawing.Point(0, 15);
			this.LBL_Arbeitsraum.Name = "LBL_Arbeitsraum";
			this.LBL_Arbeitsraum.Size = new System.Drawing.Size(164, 24);
			this.LBL_Arbeitsraum.TabIndex = 21;
			this.LBL_Arbeitsraum.Text = "Arbeitsraum";
			this.LBL_Arbeitsraum.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LBL_Boeschungswinkel
			// 
			this.LBL_Boeschungswinkel.AutoSize = true;
			this.LBL_Boeschungswinkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Boeschungswinkel.Location = new System.Drawing.Point(1, 16);
			this.LBL_Boeschungswinkel.Name = "LBL_Boeschungswinkel";
			this.LBL_Boeschungswinkel.Size = new System.Drawing.Size(158, 24);
			this.LBL_Boeschungswinkel.TabIndex = 22;
			this.LBL_Boeschungswinkel.Text = "Böschungswinkel";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(264, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 24);
			this.label4.TabIndex = 24;
			this.label4.Text = "m";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(265, 7);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(26, 24);
			this.label5.TabIndex = 36;
			this.label5.Text = "m";
			// 
			// LBL_Humusstaerke
			// 
			this.LBL_Humusstaerke.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Humusstaerke.Location = new System.Drawing.Point(0, 10);
			this.LBL_Humusstaerke.Name = "LBL_Humusstaerke";
			this.LBL_Humusstaerke.Size = new System.Drawing.Size(165, 24);
			this.LBL_Humusstaerke.TabIndex = 35;
			this.LBL_Humusstaerke.Text = "Humusstärke";
			this.LBL_Humusstaerke.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(317, 613);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(31, 24);
			this.label7.TabIndex = 38;
			this.label7.Text = "m³";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(317, 585);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(31, 24);
			this.label8.TabIndex = 39;
			this.label8.Text = "m³";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(317, 559);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(31, 24);
			this.label9.TabIndex = 40;
			this.label9.Text = "m²";
			// 
			// LBL_Aushub
			// 
			this.LBL_Aushub.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Aushub.Location = new System.Drawing.Point(223, 613);
			this.LBL_Aushub.Name = "LBL_Aushub";
			this.LBL_Aushub.Size = new System.Drawing.Size(88, 24);
			this.LBL_Aushub.TabIndex = 41;
			this.LBL_Aushub.Text = "0.000";
			this.LBL_Aushub.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LBL_Humusabtrag
			// 
			this.LBL_Humusabtrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Humusabtrag.Location = new System.Drawing.Point(223, 585);
			this.LBL_Humusabtrag.Name = "LBL_Humusabtrag";
			this.LBL_Humusabtrag.Size = new System.Drawing.Size(88, 24);
			this.LBL_Humusabtrag.TabIndex = 42;
			this.LBL_Humusabtrag.Text = "0.000";
			this.LBL_Humusabtrag.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LBL_Flaeche
			// 
			this.LBL_Flaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Flaeche.Location = new System.Drawing.Point(223, 559);
			this.LBL_Flaeche.Name = "LBL_Flaeche";
			this.LBL_Flaeche.Size = new System.Drawing.Size(88, 24);
			this.LBL_Flaeche.TabIndex = 43;
			this.LBL_Flaeche.Text = "0.00";
			this.LBL_Flaeche.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LBL_BerechnungAushub
			// 
			this.LBL_BerechnungAushub.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_BerechnungAushub.Location = new System.Drawing.Point(89, 613);
			this.LBL_BerechnungAushub.Name = "LBL_BerechnungAushub";
			this.LBL_BerechnungAushub.Size = new System.Drawing.Size(98, 24);
			this.LBL_BerechnungAushub.TabIndex = 44;
			this.LBL_BerechnungAushub.Text = "Aushub";
			this.LBL_BerechnungAushub.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LBL_BerechnungHumus
			// 
			this.LBL_BerechnungHumus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_BerechnungHumus.Location = new System.Drawing.Point(42, 585);
			this.LBL_BerechnungHumus.Name = "LBL_BerechnungHumus";
			this.LBL_BerechnungHumus.Size = new System.Drawing.Size(145, 24);
			this.LBL_BerechnungHumus.TabIndex = 45;
			this.LBL_BerechnungHumus.Text = "Humusabtrag";
			this.LBL_BerechnungHumus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LBL_BerechnungFlaeche
			// 
			this.LBL_BerechnungFlaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_BerechnungFlaeche.Location = new System.Drawing.Point(97, 559);
			this.LBL_BerechnungFlaeche.Name = "LBL_BerechnungFlaeche";
			this.LBL_BerechnungFlaeche.Size = new System.Drawing.Size(90, 24);
			this.LBL_BerechnungFlaeche.TabIndex = 46;
			this.LBL_BerechnungFlaeche.Text = "Fläche";
			this.LBL_BerechnungFlaeche.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PNL_MehrButtons
			// 
			this.PNL_MehrButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PNL_MehrButtons.Controls.Add(this.BTN_Sohlentiefe);
			this.PNL_MehrButtons.Controls.Add(this.BTN_Arbeitsraum);
			this.PNL_MehrButtons.Controls.Add(this.BTN_Boeschungswinkel);
			this.PNL_MehrButtons.Location = new System.Drawing.Point(615, 113);
			this.PNL_MehrButtons.Name = "PNL_MehrButtons";
			this.PNL_MehrButtons.Size = new System.Drawing.Size(60, 303);
			this.PNL_MehrButtons.TabIndex = 47;
			this.PNL_MehrButtons.Visible = false;
			// 
			// BTN_Sohlentiefe
			// 
			this.BTN_Sohlentiefe.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Sohlentiefe.ActiveBackgroundImage = null;
			this.BTN_Sohlentiefe.ActiveImageIndex = -1;
			this.BTN_Sohlentiefe.ActiveText = "";
			this.BTN_Sohlentiefe.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Sohlentiefe.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Sohlentiefe.BorderColor = System.Drawing.Color.Black;
			this.BTN_Sohlentiefe.CornerRadius = 20;
			this.BTN_Sohlentiefe.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Sohlentiefe.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Sohlentiefe.DisableImage = true;
			this.BTN_Sohlentiefe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Sohlentiefe.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Sohlentiefe.Location = new System.Drawing.Point(0, 0);
			this.BTN_Sohlentiefe.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Sohlentiefe.Name = "BTN_Sohlentiefe";
			this.BTN_Sohlentiefe.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Sohlentiefe.Size = new System.Drawing.Size(60, 60);
			this.BTN_Sohlentiefe.TabIndex = 35;
			this.BTN_Sohlentiefe.Text = "+";
			this.BTN_Sohlentiefe.Translate = false;
			this.BTN_Sohlentiefe.UseVisualStyleBackColor = false;
			this.BTN_Sohlentiefe.Click += new System.EventHandler(this.BTN_Sohlentiefe_Click);
			// 
			// BTN_Arbeitsraum
			// 
			this.BTN_Arbeitsraum.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Arbeitsraum.ActiveBackgroundImage = null;
			this.BTN_Arbeitsraum.ActiveImageIndex = -1;
			this.BTN_Arbeitsraum.ActiveText = "";
			this.BTN_Arbeitsraum.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Arbeitsraum.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Arbeitsraum.BorderColor = System.Drawing.Color.Black;
			this.BTN_Arbeitsraum.CornerRadius = 20;
			this.BTN_Arbeitsraum.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Arbeitsraum.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Arbeitsraum.DisableImage = true;
			this.BTN_Arbeitsraum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Arbeitsraum.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Arbeitsraum.Location = new System.Drawing.Point(0, 128);
			this.BTN_Arbeitsraum.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Arbeitsraum.Name = "BTN_Arbeitsraum";
			this.BTN_Arbeitsraum.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Arbeitsraum.Size = new System.Drawing.Size(60, 60);
			this.BTN_Arbeitsraum.TabIndex = 34;
			this.BTN_Arbeitsraum.Text = "+";
			this.BTN_Arbeitsraum.Translate = false;
			this.BTN_Arbeitsraum.UseVisualStyleBackColor = false;
			this.BTN_Arbeitsraum.Click += new System.EventHandler(this.BTN_Arbeitsraum_Click);
			// 
			// BTN_Boeschungswinkel
			// 
			this.BTN_Boeschungswinkel.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Boeschungswinkel.ActiveBackgroundImage = null;
			this.BTN_Boeschungswinkel.ActiveImageIndex = -1;
			this.BTN_Boeschungswinkel.ActiveText = "";
			this.BTN_Boeschungswinkel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Boeschungswinkel.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Boeschungswinkel.BorderColor = System.Drawing.Color.Black;
			this.BTN_Boeschungswinkel.CornerRadius = 20;
			this.BTN_Boeschungswinkel.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Boeschungswinkel.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Boeschungswinkel.DisableImage = true;
			this.BTN_Boeschungswinkel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Boeschungswinkel.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Boeschungswinkel.Location = new System.Drawing.Point(0, 194);
			this.BTN_Boeschungswinkel.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Boeschungswinkel.Name = "BTN_Boeschungswinkel";
			this.BTN_Boeschungswinkel.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Boeschungswinkel.Size = new System.Drawing.Size(60, 60);
			this.BTN_Boeschungswinkel.TabIndex = 32;
			this.BTN_Boeschungswinkel.Text = "+";
			this.BTN_Boeschungswinkel.Translate = false;
			this.BTN_Boeschungswinkel.UseVisualStyleBackColor = false;
			this.BTN_Boeschungswinkel.Click += new System.EventHandler(this.BTN_Boeschungswinkel_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new System.Drawing.Point(264, 12);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(26, 24);
			this.label19.TabIndex = 49;
			this.label19.Text = "m";
			// 
			// LBL_Sohlhoehe
			// 
			this.LBL_Sohlhoehe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Sohlhoehe.Location = new System.Drawing.Point(0, 15);
			this.LBL_Sohlhoehe.Name = "LBL_Sohlhoehe";
			this.LBL_Sohlhoehe.Size = new System.Drawing.Size(164, 24);
			this.LBL_Sohlhoehe.TabIndex = 48;
			this.LBL_Sohlhoehe.Text = "Sohlhöhe";
			this.LBL_Sohlhoehe.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// CBO_WinkelEinheit
			// 
			this.CBO_WinkelEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBO_WinkelEinheit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CBO_WinkelEinheit.FormattingEnabled = true;
			this.CBO_WinkelEinheit.Items.AddRange(new object[] {
			"gon",
			"grad",
			"1 : n",
			"%"});
			this.CBO_WinkelEinheit.Location = new System.Drawing.Point(244, 12);
			this.CBO_WinkelEinheit.Name = "CBO_WinkelEinheit";
			this.CBO_WinkelEinheit.Size = new System.Drawing.Size(65, 32);
			this.CBO_WinkelEinheit.TabIndex = 2;
			this.CBO_WinkelEinheit.SelectedIndexChanged += new System.EventHandler(this.CBO_WinkelEinheit_SelectedIndexChanged);
			// 
			// LBL_DIN
			// 
			this.LBL_DIN.AutoSize = true;
			this.LBL_DIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_DIN.Location = new System.Drawing.Point(0, 52);
			this.LBL_DIN.Name = "LBL_DIN";
			this.LBL_DIN.Size = new System.Drawing.Size(264, 16);
			this.LBL_DIN.TabIndex = 51;
			this.LBL_DIN.Text = "entsprechende DIN sind einzuhalten !";
			// 
			// PNL_Sohlhoehe
			// 
			this.PNL_Sohlhoehe.Controls.Add(this.TXT_Sohlentiefe);
			this.PNL_Sohlhoehe.Controls.Add(this.label19);
			this.PNL_Sohlhoehe.Controls.Add(this.LBL_Sohlhoehe);
			this.PNL_Sohlhoehe.Enabled = false;
			this.PNL_Sohlhoehe.Location = new System.Drawing.Point(9, 122);
			this.PNL_Sohlhoehe.Name = "PNL_Sohlhoehe";
			this.PNL_Sohlhoehe.Size = new System.Drawing.Size(308, 55);
			this.PNL_Sohlhoehe.TabIndex = 1;
			// 
			// PNL_Arbeitsraum
			// 
			this.PNL_Arbeitsraum.Controls.Add(this.TXT_Arbeitsraum);
			this.PNL_Arbeitsraum.Controls.Add(this.label4);
			this.PNL_Arbeitsraum.Controls.Add(this.LBL_Arbeitsraum);
			this.PNL_Arbeitsraum.Enabled = false;
			this.PNL_Arbeitsraum.Location = new System.Drawing.Point(9, 247);
			this.PNL_Arbeitsraum.Name = "PNL_Arbeitsraum";
			this.PNL_Arbeitsraum.Size = new System.Drawing.Size(308, 53);
			this.PNL_Arbeitsraum.TabIndex = 3;
			// 
			// PNL_Boeschung
			// 
			this.PNL_Boeschung.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.PNL_Boeschung.Controls.Add(this.BTN_WinkelLoeffel);
			this.PNL_Boeschung.Controls.Add(this.LBL_Boeschungswinkel);
			this.PNL_Boeschung.Controls.Add(this.LBL_DIN);
			this.PNL_Boeschung.Controls.Add(this.CBO_WinkelEinheit);
			this.PNL_Boeschung.Controls.Add(this.TXT_Boeschungswinkel1);
			this.PNL_Boeschung.Controls.Add(this.PNL_Boeschungswinkel_VH);
			this.PNL_Boeschung.Enabled = false;
			this.PNL_Boeschung.Location = new System.Drawing.Point(1, 314);
			this.PNL_Boeschung.Name = "PNL_Boeschung";
			this.PNL_Boeschung.Size = new System.Drawing.Size(444, 78);
			this.PNL_Boeschung.TabIndex = 4;
			// 
			// BTN_WinkelLoeffel
			// 
			this.BTN_WinkelLoeffel.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_WinkelLoeffel.ActiveBackgroundImage = null;
			this.BTN_WinkelLoeffel.ActiveImageIndex = -1;
			this.BTN_WinkelLoeffel.ActiveText = "";
			this.BTN_WinkelLoeffel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_WinkelLoeffel.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_WinkelLoeffel.BorderColor = System.Drawing.Color.Black;
			this.BTN_WinkelLoeffel.CornerRadius = 20;
			this.BTN_WinkelLoeffel.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_WinkelLoeffel.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_WinkelLoeffel.DisableImage = true;
			this.BTN_WinkelLoeffel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_WinkelLoeffel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_WinkelLoeffel.ImageIndex = 10;
			this.BTN_WinkelLoeffel.ImageList = this.IMG_50;
			this.BTN_WinkelLoeffel.Location = new System.Drawing.Point(316, 3);
			this.BTN_WinkelLoeffel.MarkerColor = System.Drawing.Color.Red;
			this.BTN_WinkelLoeffel.Name = "BTN_WinkelLoeffel";
			this.BTN_WinkelLoeffel.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_WinkelLoeffel.Size = new System.Drawing.Size(70, 70);
			this.BTN_WinkelLoeffel.TabIndex = 104;
			this.BTN_WinkelLoeffel.Translate = false;
			this.BTN_WinkelLoeffel.UseVisualStyleBackColor = false;
			this.BTN_WinkelLoeffel.Visible = false;
			this.BTN_WinkelLoeffel.Click += new System.EventHandler(this.BTN_WinkelLoeffel_Click);
			// 
			// PNL_Boeschungswinkel_VH
			// 
			this.PNL_Boeschungswinkel_VH.Controls.Add(this.TXT_Boeschungswinkel_VH_hinten);
			this.PNL_Boeschungswinkel_VH.Controls.Add(this.TXT_Boeschungswinkel_VH_vorne);
			this.PNL_Boeschungswinkel_VH.Controls.Add(this.LBL_Doppelpunkt);
			this.PNL_Boeschungswinkel_VH.Location = new System.Drawing.Point(165, 13);
			this.PNL_Boeschungswinkel_VH.Name = "PNL_Boeschungswinkel_VH";
			this.PNL_Boeschungswinkel_VH.Size = new System.Drawing.Size(75, 29);
			this.PNL_Boeschungswinkel_VH.TabIndex = 102;
			this.PNL_Boeschungswinkel_VH.Visible = false;
			// 
			// LBL_Doppelpunkt
			// 
			this.LBL_Doppelpunkt.AutoSize = true;
			this.LBL_Doppelpunkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Doppelpunkt.Location = new System.Drawing.Point(30, 0);
			this.LBL_Doppelpunkt.Name = "LBL_Doppelpunkt";
			this.LBL_Doppelpunkt.Size = new System.Drawing.Size(15, 24);
			this.LBL_Doppelpunkt.TabIndex = 53;
			this.LBL_Doppelpunkt.Text = ":";
			// 
			// PNL_Humus
			// 
			this.PNL_Humus.Controls.Add(this.TXT_HumusStaerke);
			this.PNL_Humus.Controls.Add(this.label5);
			this.PNL_Humus.Controls.Add(this.LBL_Humusstaerke);
			this.PNL_Humus.Enabled = false;
			this.PNL_Humus.Location = new System.Drawing.Point(0, 412);
			this.PNL_Humus.Name = "PNL_Humus";
			this.PNL_Humus.Size = new System.Drawing.Size(309, 41);
			this.PNL_Humus.TabIndex = 5;
			// 
			// PNL_Einstich
			// 
			this.PNL_Einstich.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.PNL_Einstich.Controls.Add(this.BTN_Ohne);
			this.PNL_Einstich.Controls.Add(this.BTN_DGMwaehlen);
			this.PNL_Einstich.Controls.Add(this.BTN_Einstichbestimmen);
			this.PNL_Einstich.Enabled = false;
			this.PNL_Einstich.Location = new System.Drawing.Point(0, 458);
			this.PNL_Einstich.Name = "PNL_Einstich";
			this.PNL_Einstich.Size = new System.Drawing.Size(445, 60);
			this.PNL_Einstich.TabIndex = 6;
			// 
			// BTN_Ohne
			// 
			this.BTN_Ohne.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Ohne.ActiveBackgroundImage = null;
			this.BTN_Ohne.ActiveImageIndex = -1;
			this.BTN_Ohne.ActiveText = "";
			this.BTN_Ohne.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Ohne.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Ohne.BorderColor = System.Drawing.Color.Black;
			this.BTN_Ohne.CornerRadius = 20;
			this.BTN_Ohne.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Ohne.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Ohne.DisableImage = true;
			this.BTN_Ohne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Ohne.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Ohne.Location = new System.Drawing.Point(229, 1);
			this.BTN_Ohne.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Ohne.Name = "BTN_Ohne";
			this.BTN_Ohne.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Ohne.Size = new System.Drawing.Size(120, 60);
			this.BTN_Ohne.TabIndex = 2;
			this.BTN_Ohne.Text = "ohne DGM\r\n(geschätzt)";
			this.BTN_Ohne.Translate = false;
			this.BTN_Ohne.UseVisualStyleBackColor = false;
			this.BTN_Ohne.Click += new System.EventHandler(this.BTN_Ohne_Click);
			// 
			// BTN_DGMwaehlen
			// 
			this.BTN_DGMwaehlen.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_DGMwaehlen.ActiveBackgroundImage = null;
			this.BTN_DGMwaehlen.ActiveImageIndex = -1;
			this.BTN_DGMwaehlen.ActiveText = "";
			this.BTN_DGMwaehlen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_DGMwaehlen.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_DGMwaehlen.BorderColor = System.Drawing.Color.Black;
			this.BTN_DGMwaehlen.CornerRadius = 20;
			this.BTN_DGMwaehlen.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_DGMwaehlen.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_DGMwaehlen.DisableImage = true;
			this.BTN_DGMwaehlen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_DGMwaehlen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_DGMwaehlen.Location = new System.Drawing.Point(48, 0);
			this.BTN_DGMwaehlen.MarkerColor = System.Drawing.Color.Red;
			this.BTN_DGMwaehlen.Name = "BTN_DGMwaehlen";
			this.BTN_DGMwaehlen.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_DGMwaehlen.Size = new System.Drawing.Size(120, 60);
			this.BTN_DGMwaehlen.TabIndex = 0;
			this.BTN_DGMwaehlen.Text = "DGM\r\nwählen";
			this.BTN_DGMwaehlen.Translate = false;
			this.BTN_DGMwaehlen.UseVisualStyleBackColor = false;
			this.BTN_DGMwaehlen.Click += new System.EventHandler(this.BTN_DGMwaehlen_Click);
			// 
			// BTN_Einstichbestimmen
			// 
			this.BTN_Einstichbestimmen.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Einstichbestimmen.ActiveBackgroundImage = null;
			this.BTN_Einstichbestimmen.ActiveImageIndex = -1;
			this.BTN_Einstichbestimmen.ActiveText = "";
			this.BTN_Einstichbestimmen.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Einstichbestimmen.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Einstichbestimmen.BorderColor = System.Drawing.Color.Black;
			this.BTN_Einstichbestimmen.CornerRadius = 20;
			this.BTN_Einstichbestimmen.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Einstichbestimmen.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Einstichbestimmen.DisableImage = true;
			this.BTN_Einstichbestimmen.Enabled = false;
			this.BTN_Einstichbestimmen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Einstichbestimmen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Einstichbestimmen.Location = new System.Drawing.Point(140, 0);
			this.BTN_Einstichbestimmen.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Einstichbestimmen.Name = "BTN_Einstichbestimmen";
			this.BTN_Einstichbestimmen.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Einstichbestimmen.Size = new System.Drawing.Size(120, 60);
			this.BTN_Einstichbestimmen.TabIndex = 1;
			this.BTN_Einstichbestimmen.Text = "Einstich\r\nbestimmen";
			this.BTN_Einstichbestimmen.Translate = false;
			this.BTN_Einstichbestimmen.UseVisualStyleBackColor = false;
			this.BTN_Einstichbestimmen.Visible = false;
			this.BTN_Einstichbestimmen.Click += new System.EventHandler(this.BTN_Einstichbestimmen_Click);
			// 
			// LBL_Decke_Text
			// 
			this.LBL_Decke_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Decke_Text.Location = new System.Drawing.Point(3, 7);
			this.LBL_Decke_Text.Name = "LBL_Decke_Text";
			this.LBL_Decke_Text.Size = new System.Drawing.Size(179, 24);
			this.LBL_Decke_Text.TabIndex = 54;
			this.LBL_Decke_Text.Text = "Geländehöhe (ca.)";
			this.LBL_Decke_Text.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PNL_geschaetzteTiefe
			// 
			this.PNL_geschaetzteTiefe.Controls.Add(this.TXT_Grubentiefe);
			this.PNL_geschaetzteTiefe.Controls.Add(this.label1);
			this.PNL_geschaetzteTiefe.Controls.Add(this.LBL_geschaetzteTiefe);
			this.PNL_geschaetzteTiefe.Location = new System.Drawing.Point(8, 59);
			this.PNL_geschaetzteTiefe.Name = "PNL_geschaetzteTiefe";
			this.PNL_geschaetzteTiefe.Size = new System.Drawing.Size(308, 55);
			this.PNL_geschaetzteTiefe.TabIndex = 0;
			this.PNL_geschaetzteTiefe.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(264, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 24);
			this.label1.TabIndex = 49;
			this.label1.Text = "m";
			// 
			// LBL_geschaetzteTiefe
			// 
			this.LBL_geschaetzteTiefe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_geschaetzteTiefe.Location = new System.Drawing.Point(0, 15);
			this.LBL_geschaetzteTiefe.Name = "LBL_geschaetzteTiefe";
			this.LBL_geschaetzteTiefe.Size = new System.Drawing.Size(164, 24);
			this.LBL_geschaetzteTiefe.TabIndex = 48;
			this.LBL_geschaetzteTiefe.Text = "Grubentiefe";
			this.LBL_geschaetzteTiefe.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(312, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 24);
			this.label3.TabIndex = 55;
			this.label3.Text = "m";
			// 
			// LBL_Decke_Wert
			// 
			this.LBL_Decke_Wert.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL_Decke_Wert.Location = new System.Drawing.Point(218, 7);
			this.LBL_Decke_Wert.Name = "LBL_Decke_Wert";
			this.LBL_Decke_Wert.Size = new System.Drawing.Size(88, 24);
			this.LBL_Decke_Wert.TabIndex = 62;
			this.LBL_Decke_Wert.Text = "0.00";
			this.LBL_Decke_Wert.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// PNL_geschaetzteHoehe
			// 
			this.PNL_geschaetzteHoehe.Controls.Add(this.LBL_Decke_Wert);
			this.PNL_geschaetzteHoehe.Controls.Add(this.label3);
			this.PNL_geschaetzteHoehe.Controls.Add(this.LBL_Decke_Text);
			this.PNL_geschaetzteHoehe.Location = new System.Drawing.Point(5, 528);
			this.PNL_geschaetzteHoehe.Name = "PNL_geschaetzteHoehe";
			this.PNL_geschaetzteHoehe.Size = new System.Drawing.Size(366, 31);
			this.PNL_geschaetzteHoehe.TabIndex = 63;
			this.PNL_geschaetzteHoehe.Visible = false;
			// 
			// PIC_Kugel
			// 
			this.PIC_Kugel.BackColor = System.Drawing.Color.Black;
			this.PIC_Kugel.Image = global::ValraTec.Properties.Resources.Close_Box_Red_1_;
			this.PIC_Kugel.Location = new System.Drawing.Point(347, 0);
			this.PIC_Kugel.Name = "PIC_Kugel";
			this.PIC_Kugel.Size = new System.Drawing.Size(50, 50);
			this.PIC_Kugel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PIC_Kugel.TabIndex = 17;
			this.PIC_Kugel.TabStop = false;
			this.PIC_Kugel.Click += new System.EventHandler(this.BTN_Cancel_Click);
			// 
			// BTN_Cancel
			// 
			this.BTN_Cancel.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Cancel.ActiveBackgroundImage = null;
			this.BTN_Cancel.ActiveImageIndex = -1;
			this.BTN_Cancel.ActiveText = "";
			this.BTN_Cancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Cancel.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Cancel.BorderColor = System.Drawing.Color.Black;
			this.BTN_Cancel.CornerRadius = 20;
			this.BTN_Cancel.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Cancel.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Cancel.DisableImage = true;
			this.BTN_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Cancel.ImageIndex = 3;
			this.BTN_Cancel.ImageList = this.IMG_50;
			this.BTN_Cancel.Location = new System.Drawing.Point(10, 648);
			this.BTN_Cancel.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Cancel.Name = "BTN_Cancel";
			this.BTN_Cancel.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Cancel.Size = new System.Drawing.Size(70, 70);
			this.BTN_Cancel.TabIndex = 8;
			this.BTN_Cancel.Translate = false;
			this.BTN_Cancel.UseVisualStyleBackColor = false;
			this.BTN_Cancel.Click += new System.EventHandler(this.BTN_Cancel_Click);
			// 
			// BTN_OK
			// 
			this.BTN_OK.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_OK.ActiveBackgroundImage = null;
			this.BTN_OK.ActiveImageIndex = -1;
			this.BTN_OK.ActiveText = "";
			this.BTN_OK.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_OK.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_OK.BorderColor = System.Drawing.Color.Black;
			this.BTN_OK.CornerRadius = 20;
			this.BTN_OK.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_OK.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_OK.DisableImage = true;
			this.BTN_OK.Enabled = false;
			this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_OK.Location = new System.Drawing.Point(317, 648);
			this.BTN_OK.MarkerColor = System.Drawing.Color.Red;
			this.BTN_OK.Name = "BTN_OK";
			this.BTN_OK.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_OK.Size = new System.Drawing.Size(70, 70);
			this.BTN_OK.TabIndex = 7;
			this.BTN_OK.Text = "OK";
			this.BTN_OK.Translate = false;
			this.BTN_OK.UseVisualStyleBackColor = false;
			this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
			// 
			// BTN_DIM
			// 
			this.BTN_DIM.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_DIM.ActiveBackgroundImage = null;
			this.BTN_DIM.ActiveImageIndex = -1;
			this.BTN_DIM.ActiveText = "";
			this.BTN_DIM.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_DIM.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_DIM.BorderColor = System.Drawing.Color.Black;
			this.BTN_DIM.CornerRadius = 20;
			this.BTN_DIM.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_DIM.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_DIM.DisableImage = true;
			this.BTN_DIM.Enabled = false;
			this.BTN_DIM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_DIM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_DIM.ImageIndex = 8;
			this.BTN_DIM.ImageList = this.IMG_50;
			this.BTN_DIM.Location = new System.Drawing.Point(213, 648);
			this.BTN_DIM.MarkerColor = System.Drawing.Color.Red;
			this.BTN_DIM.Name = "BTN_DIM";
			this.BTN_DIM.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_DIM.Size = new System.Drawing.Size(70, 70);
			this.BTN_DIM.TabIndex = 103;
			this.BTN_DIM.Translate = false;
			this.BTN_DIM.UseVisualStyleBackColor = false;
			this.BTN_DIM.Click += new System.EventHandler(this.BTN_DIM_Click);
			// 
			// BTN_Grubenform
			// 
			this.BTN_Grubenform.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Grubenform.ActiveBackgroundImage = null;
			this.BTN_Grubenform.ActiveImageIndex = -1;
			this.BTN_Grubenform.ActiveText = "";
			this.BTN_Grubenform.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Grubenform.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.BTN_Grubenform.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Grubenform.BorderColor = System.Drawing.Color.Black;
			this.BTN_Grubenform.CornerRadius = 20;
			this.BTN_Grubenform.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Grubenform.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Grubenform.DisableImage = true;
			this.BTN_Grubenform.Enabled = false;
			this.BTN_Grubenform.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Grubenform.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Grubenform.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BTN_Grubenform.ImageIndex = 2;
			this.BTN_Grubenform.ImageList = this.IMG_50;
			this.BTN_Grubenform.Location = new System.Drawing.Point(90, 178);
			this.BTN_Grubenform.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Grubenform.Name = "BTN_Grubenform";
			this.BTN_Grubenform.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Grubenform.Size = new System.Drawing.Size(228, 60);
			this.BTN_Grubenform.TabIndex = 2;
			this.BTN_Grubenform.Text = "Grubenform";
			this.BTN_Grubenform.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BTN_Grubenform.Translate = false;
			this.BTN_Grubenform.UseVisualStyleBackColor = false;
			this.BTN_Grubenform.Click += new System.EventHandler(this.BTN_Grubenform_Click);
			// 
			// BTN_Speichern
			// 
			this.BTN_Speichern.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Speichern.ActiveBackgroundImage = null;
			this.BTN_Speichern.ActiveImageIndex = -1;
			this.BTN_Speichern.ActiveText = "";
			this.BTN_Speichern.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Speichern.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Speichern.BorderColor = System.Drawing.Color.Black;
			this.BTN_Speichern.CornerRadius = 20;
			this.BTN_Speichern.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Speichern.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Speichern.DisableImage = true;
			this.BTN_Speichern.Enabled = false;
			this.BTN_Speichern.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Speichern.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Speichern.Location = new System.Drawing.Point(111, 648);
			this.BTN_Speichern.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Speichern.Name = "BTN_Speichern";
			this.BTN_Speichern.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Speichern.Size = new System.Drawing.Size(70, 70);
			this.BTN_Speichern.TabIndex = 9;
			this.BTN_Speichern.Text = "REB 22";
			this.BTN_Speichern.Translate = false;
			this.BTN_Speichern.UseVisualStyleBackColor = false;
			this.BTN_Speichern.Click += new System.EventHandler(this.BTN_Speichern_Click);
			// 
			// BTN_Hoehenbezug
			// 
			this.BTN_Hoehenbezug.ActiveBackColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Hoehenbezug.ActiveBackgroundImage = null;
			this.BTN_Hoehenbezug.ActiveImageIndex = -1;
			this.BTN_Hoehenbezug.ActiveText = "";
			this.BTN_Hoehenbezug.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BTN_Hoehenbezug.BlinkColor = System.Drawing.Color.FromArgb(255, 204, 0);
			this.BTN_Hoehenbezug.BorderColor = System.Drawing.Color.Black;
			this.BTN_Hoehenbezug.CornerRadius = 20;
			this.BTN_Hoehenbezug.DisabledBackColor = System.Drawing.Color.LightGray;
			this.BTN_Hoehenbezug.DisabledTextColor = System.Drawing.Color.White;
			this.BTN_Hoehenbezug.DisableImage = false;
			this.BTN_Hoehenbezug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Hoehenbezug.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Hoehenbezug.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BTN_Hoehenbezug.ImageList = this.IMG_50;
			this.BTN_Hoehenbezug.IsToggle = true;
			this.BTN_Hoehenbezug.Location = new System.Drawing.Point(90, 54);
			this.BTN_Hoehenbezug.MarkerColor = System.Drawing.Color.Red;
			this.BTN_Hoehenbezug.Name = "BTN_Hoehenbezug";
			this.BTN_Hoehenbezug.RoundCorners = OBMENO_Controls.Corners.All;
			this.BTN_Hoehenbezug.Size = new System.Drawing.Size(228, 60);
			this.BTN_Hoehenbezug.TabIndex = 21;
			this.BTN_Hoehenbezug.Text = "Höhenüberprüfung";
			this.BTN_Hoehenbezug.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BTN_Hoehenbezug.Translate = false;
			this.BTN_Hoehenbezug.UseVisualStyleBackColor = false;
			this.BTN_Hoehenbezug.Click += new System.EventHandler(this.BTN_Hoehenbezug_Click);
			// 
			// TXT_HumusStaerke
			// 
			this.TXT_HumusStaerke.AllowSpace = false;
			this.TXT_HumusStaerke.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_HumusStaerke.Location = new System.Drawing.Point(166, 7);
			this.TXT_HumusStaerke.Name = "TXT_HumusStaerke";
			this.TXT_HumusStaerke.PositiveValue = true;
			this.TXT_HumusStaerke.Size = new System.Drawing.Size(100, 29);
			this.TXT_HumusStaerke.TabIndex = 52;
			this.TXT_HumusStaerke.TextChanged += new System.EventHandler(this.TXT_HumusStaerke_TextChanged);
			this.TXT_HumusStaerke.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_HumusStaerke_KeyPress);
			this.TXT_HumusStaerke.Leave += new System.EventHandler(this.TXT_HumusStaerke_Leave);
			// 
			// TXT_Boeschungswinkel1
			// 
			this.TXT_Boeschungswinkel1.AllowSpace = false;
			this.TXT_Boeschungswinkel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Boeschungswinkel1.Location = new System.Drawing.Point(165, 13);
			this.TXT_Boeschungswinkel1.Name = "TXT_Boeschungswinkel1";
			this.TXT_Boeschungswinkel1.PositiveValue = true;
			this.TXT_Boeschungswinkel1.Size = new System.Drawing.Size(75, 29);
			this.TXT_Boeschungswinkel1.TabIndex = 0;
			this.TXT_Boeschungswinkel1.TextChanged += new System.EventHandler(this.TXT_BoeschungswinkelAlle_TextChanged);
			this.TXT_Boeschungswinkel1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_BoeschungswinkelAlle_KeyPress);
			this.TXT_Boeschungswinkel1.Leave += new System.EventHandler(this.TXT_BoeschungswinkelAlle_Leave);
			// 
			// TXT_Boeschungswinkel_VH_hinten
			// 
			this.TXT_Boeschungswinkel_VH_hinten.AllowSpace = false;
			this.TXT_Boeschungswinkel_VH_hinten.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Boeschungswinkel_VH_hinten.Location = new System.Drawing.Point(45, 0);
			this.TXT_Boeschungswinkel_VH_hinten.Name = "TXT_Boeschungswinkel_VH_hinten";
			this.TXT_Boeschungswinkel_VH_hinten.PositiveValue = true;
			this.TXT_Boeschungswinkel_VH_hinten.Size = new System.Drawing.Size(30, 29);
			this.TXT_Boeschungswinkel_VH_hinten.TabIndex = 101;
			this.TXT_Boeschungswinkel_VH_hinten.TextChanged += new System.EventHandler(this.TXT_BoeschungswinkelAlle_TextChanged);
			this.TXT_Boeschungswinkel_VH_hinten.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_BoeschungswinkelAlle_KeyPress);
			this.TXT_Boeschungswinkel_VH_hinten.Leave += new System.EventHandler(this.TXT_BoeschungswinkelAlle_Leave);
			// 
			// TXT_Boeschungswinkel_VH_vorne
			// 
			this.TXT_Boeschungswinkel_VH_vorne.AllowSpace = false;
			this.TXT_Boeschungswinkel_VH_vorne.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Boeschungswinkel_VH_vorne.Location = new System.Drawing.Point(0, 0);
			this.TXT_Boeschungswinkel_VH_vorne.Name = "TXT_Boeschungswinkel_VH_vorne";
			this.TXT_Boeschungswinkel_VH_vorne.PositiveValue = true;
			this.TXT_Boeschungswinkel_VH_vorne.Size = new System.Drawing.Size(30, 29);
			this.TXT_Boeschungswinkel_VH_vorne.TabIndex = 1;
			this.TXT_Boeschungswinkel_VH_vorne.Text = "1";
			this.TXT_Boeschungswinkel_VH_vorne.TextChanged += new System.EventHandler(this.TXT_BoeschungswinkelAlle_TextChanged);
			this.TXT_Boeschungswinkel_VH_vorne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_BoeschungswinkelAlle_KeyPress);
			this.TXT_Boeschungswinkel_VH_vorne.Leave += new System.EventHandler(this.TXT_BoeschungswinkelAlle_Leave);
			// 
			// TXT_Arbeitsraum
			// 
			this.TXT_Arbeitsraum.AllowSpace = false;
			this.TXT_Arbeitsraum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Arbeitsraum.Location = new System.Drawing.Point(165, 12);
			this.TXT_Arbeitsraum.Name = "TXT_Arbeitsraum";
			this.TXT_Arbeitsraum.PositiveValue = true;
			this.TXT_Arbeitsraum.Size = new System.Drawing.Size(100, 29);
			this.TXT_Arbeitsraum.TabIndex = 0;
			this.TXT_Arbeitsraum.TextChanged += new System.EventHandler(this.TXT_Arbeitsraum_TextChanged);
			this.TXT_Arbeitsraum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_Arbeitsraum_KeyPress);
			this.TXT_Arbeitsraum.Leave += new System.EventHandler(this.TXT_Arbeitsraum_Leave);
			// 
			// TXT_Sohlentiefe
			// 
			this.TXT_Sohlentiefe.AllowSpace = false;
			this.TXT_Sohlentiefe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Sohlentiefe.Location = new System.Drawing.Point(165, 12);
			this.TXT_Sohlentiefe.Name = "TXT_Sohlentiefe";
			this.TXT_Sohlentiefe.PositiveValue = false;
			this.TXT_Sohlentiefe.Size = new System.Drawing.Size(100, 29);
			this.TXT_Sohlentiefe.TabIndex = 50;
			this.TXT_Sohlentiefe.TextChanged += new System.EventHandler(this.TXT_Sohlentiefe_TextChanged);
			this.TXT_Sohlentiefe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_Sohlentiefe_KeyPress);
			// 
			// TXT_Grubentiefe
			// 
			this.TXT_Grubentiefe.AllowSpace = false;
			this.TXT_Grubentiefe.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TXT_Grubentiefe.Location = new System.Drawing.Point(165, 12);
			this.TXT_Grubentiefe.Name = "TXT_Grubentiefe";
			this.TXT_Grubentiefe.PositiveValue = true;
			this.TXT_Grubentiefe.Size = new System.Drawing.Size(100, 29);
			this.TXT_Grubentiefe.TabIndex = 50;
			this.TXT_Grubentiefe.TextChanged += new System.EventHandler(this.TXT_Grubentiefe_TextChanged);
			this.TXT_Grubentiefe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TXT_Grubentiefe_KeyPress);
			this.TXT_Grubentiefe.Leave += new System.EventHandler(this.TXT_Grubentiefe_Leave);
			// 
			// FRM_Baugrube
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(397, 724);
			this.ControlBox = false;
			this.Controls.Add(this.BTN_Cancel);
			this.Controls.Add(this.BTN_OK);
			this.Controls.Add(this.BTN_DIM);
			this.Controls.Add(this.PNL_geschaetzteHoehe);
			this.Controls.Add(this.PNL_Einstich);
			this.Controls.Add(this.PNL_Humus);
			this.Controls.Add(this.PNL_Boeschung);
			this.Controls.Add(this.PNL_Arbeitsraum);
			this.Controls.Add(this.PNL_Sohlhoehe);
			this.Controls.Add(this.BTN_Grubenform);
			this.Controls.Add(this.PNL_MehrButtons);
			this.Controls.Add(this.LBL_BerechnungFlaeche);
			this.Controls.Add(this.LBL_BerechnungHumus);
			this.Controls.Add(this.LBL_BerechnungAushub);
			this.Controls.Add(this.LBL_Flaeche);
			this.Controls.Add(this.LBL_Humusabtrag);
			this.Controls.Add(this.LBL_Aushub);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.BTN_Speichern);
			this.Controls.Add(this.PIC_Kugel);
			this.Controls.Add(this.LBL_Kopf);
			this.Controls.Add(this.PNL_geschaetzteTiefe);
			this.Controls.Add(this.BTN_Hoehenbezug);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "FRM_Baugrube";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FRM_Baugrube_Load);
			this.Shown += new System.EventHandler(this.FRM_Baugrube_Shown);
			this.PNL_MehrButtons.ResumeLayout(false);
			this.PNL_Sohlhoehe.ResumeLayout(false);
			this.PNL_Sohlhoehe.PerformLayout();
			this.PNL_Arbeitsraum.ResumeLayout(false);
			this.PNL_Arbeitsraum.PerformLayout();
			this.PNL_Boeschung.ResumeLayout(false);
			this.PNL_Boeschung.PerformLayout();
			this.PNL_Boeschungswinkel_VH.ResumeLayout(false);
			this.PNL_Boeschungswinkel_VH.PerformLayout();
			this.PNL_Humus.ResumeLayout(false);
			this.PNL_Humus.PerformLayout();
			this.PNL_Einstich.ResumeLayout(false);
			this.PNL_geschaetzteTiefe.ResumeLayout(false);
			this.PNL_geschaetzteTiefe.PerformLayout();
			this.PNL_geschaetzteHoehe.ResumeLayout(false);
			this.PNL_geschaetzteHoehe.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PIC_Kugel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label LBL_Kopf;
		private System.Windows.Forms.PictureBox PIC_Kugel;
		private OBMENO_Controls.CustomButton BTN_Grubenform;
		private System.Windows.Forms.ImageList IMG_50;
		private System.Windows.Forms.Label LBL_Arbeitsraum;
		private System.Windows.Forms.Label LBL_Boeschungswinkel;
		private System.Windows.Forms.Label label4;
		private OBMENO_Controls.CustomButton BTN_Speichern;
		private OBMENO_Controls.CustomButton BTN_OK;
		private OBMENO_Controls.CustomButton BTN_Cancel;
		private OBMENO_Controls.CustomButton BTN_Boeschungswinkel;
		private OBMENO_Controls.CustomButton BTN_Arbeitsraum;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label LBL_Humusstaerke;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label LBL_Aushub;
		private System.Windows.Forms.Label LBL_Humusabtrag;
		private System.Windows.Forms.Label LBL_Flaeche;
		private System.Windows.Forms.Label LBL_BerechnungAushub;
		private System.Windows.Forms.Label LBL_BerechnungHumus;
		private System.Windows.Forms.Label LBL_BerechnungFlaeche;
		private System.Windows.Forms.Panel PNL_MehrButtons;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label LBL_Sohlhoehe;
		private OBMENO_Controls.CustomButton BTN_Sohlentiefe;
		private System.Windows.Forms.ComboBox CBO_WinkelEinheit;
		private OBMENO_Controls.CustomButton BTN_Hoehenbezug;
		private System.Windows.Forms.Label LBL_DIN;
		private OBMENO_Controls.CustomButton BTN_Einstichbestimmen;
		private OBMENO_Controls.CustomButton BTN_DGMwaehlen;
		private OBMENO_Controls.CustomButton BTN_Ohne;
		private System.Windows.Forms.Panel PNL_Sohlhoehe;
		private System.Windows.Forms.Panel PNL_Arbeitsraum;
		private System.Windows.Forms.Panel PNL_Boeschung;
		private System.Windows.Forms.Panel PNL_Humus;
		private System.Windows.Forms.Panel PNL_Einstich;
		private System.Windows.Forms.Label LBL_Doppelpunkt;
		private System.Windows.Forms.Panel PNL_geschaetzteTiefe;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LBL_geschaetzteTiefe;
		private System.Windows.Forms.Label LBL_Decke_Text;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LBL_Decke_Wert;
		private System.Windows.Forms.Panel PNL_geschaetzteHoehe;
		private NumericTextBox TXT_Grubentiefe;
		private NumericTextBox TXT_Sohlentiefe;
		private NumericTextBox TXT_Arbeitsraum;
		private NumericTextBox TXT_Boeschungswinkel_VH_vorne;
		private NumericTextBox TXT_Boeschungswinkel1;
		private NumericTextBox TXT_HumusStaerke;
		private System.Windows.Forms.Panel PNL_Boeschungswinkel_VH;
		private NumericTextBox TXT_Boeschungswinkel_VH_hinten;
		private OBMENO_Controls.CustomButton BTN_DIM;
		private OBMENO_Controls.CustomButton BTN_WinkelLoeffel;
	}
}
