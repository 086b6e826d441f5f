/*
 * Shows the alarm state of up to seventeen GNSS and machine-sensor channels as rows of a list
 * view, next to a hosted satellite skyplot. The constructor binds each row's Tag to an alarm
 * object from the global alarm monitor, labels and sizes the rows, and builds the skyplot from the
 * current satellite list. It then subscribes to many measurement-update events. Those handlers use
 * the m_bWaitOnMessungomplete flag so that a burst of events queues only one NotifyAlarmStatus on
 * the UI thread, and the static updating flag drops events while updates are stopped.
 * NotifyAlarmStatus turns each alarm's membership in AlarmeActive and AlarmsRequired, plus its
 * target value, into an image and a value text. Closing through OK, Cancel, PerformOk or
 * PerformCancel removes every subscription and then raises DialogClose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using OBMENOMessageBoxen;
using jaltaVan;
using zendeNia.Global;
using obmeno;

namespace garviLor.Forms_Configuration
{
    public class Cl_Panel_Alarm : UserControl, IHandles_Buttons
    {
        /// <summary>
        /// Baseline size for Cl_Panel_Alarm_SizeChanged: each resize scales the children by the
        /// ratio of the new size to this one and then stores the new size, so scaling is always
        /// relative to the previous size.
        /// </summary>
        private Size m_currSize;
        /// <summary>
        /// Static, so all instances share it. It serializes NotifyAlarmStatus,
        /// NotifyAlarmStatusSingle and the satellite-list rebuild in SkyplotUpdate.
        /// </summary>
        private static Object lockobj = new Object();
        /// <summary>
        /// Static flag set by UpdateValuesStartOrStop. While it is true, all three event handlers
        /// return at once and the list stops refreshing, in every instance.
        /// </summary>
        private static bool updating = false;
        /// <summary>
        /// Host form passed to the second constructor; only its AutoScaleMode and OkButton are
        /// touched here.
        /// </summary>
        private TFRM_BandeU_Buttons m_TFRM = null;
        /// <summary>
        /// Button chain: PerformOk and PerformCancel forward to m_INextControl when set;
        /// m_IPrevControl is unwired when this control ends the chain.
        /// </summary>
        protected IHandles_Buttons m_INextControl = null;
        protected IHandles_Buttons m_IPrevControl = null;
        /// <summary>
        /// Callbacks run by PerformOk and PerformCancel respectively, only when this control is the
        /// last in the chain.
        /// </summary>
        protected DelegatePerformNext m_PerformNextDelegate = null;
        protected DelegatePerformNext m_PerformNextDelegateCancel = null;
        private DoubleBufferedListView m_ListView;
        private ImageList imageList1;
        private ColumnHeader columnHeader1;
        private Control m_panel = null;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel2;
        /// <summary>
        /// Set when a refresh has been queued through BeginInvoke and cleared when
        /// NotifyAlarmStatus finishes, so further events are ignored until the queued refresh has
        /// run.
        /// </summary>
        private bool m_bWaitOnMessungomplete = false;
        /// <summary>
        /// Row that currently carries the yellow selection highlight; savedBgColor holds its
        /// background from before the highlight so it can be restored.
        /// </summary>
        protected ListViewItem m_LVItem = null;
        private Color savedBgColor = Color.LightGray;
        private zendeNia.Cl_Connections.ConnectionTarget target = zendeNia.Cl_Connections.ConnectionTarget.None;
        /// <summary>
        /// Set to true by the text and combo-box change handlers and reset to false at the end of
        /// the constructor.
        /// </summary>
        private bool m_edited = false;
        // Changelog stuff
        private bool AnythingChanged = false;
        private String ChangeLogText = String.Empty;

        /// <summary>
        /// On-screen keyboard form, created in TXT_Box_Click only when it is null or already
        /// disposed.
        /// </summary>
        OBMENOTastatur.TastaturAlpha frm = null;

        private bool useCorrDataService = false;

        private Button BUT_Details;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Panel PNL_Skyplot;
        private Panel PNL_NormalView;
        /// <summary>
        /// Raised at the end of OnDialogClose, after all subscriptions have been removed.
        /// </summary>
        public event EventHandler DialogClose;

        /// <summary>
        /// WPF skyplot hosted in elementHost1. OnDialogClose sets it to null, and from then on
        /// SkyplotUpdate returns false without drawing.
        /// </summary>
        private obmeno.Skyplot skyplot = null;

        public Cl_Panel_Alarm()
        {
            InitializeComponent();
            BUT_Details.Visible = false;
            // Ohne DoubleBuffer ruckelts bei der Kommunikationspanel-Darstellung! DoubleBuffered = true ist hier bei diesem Layout hin UND her, aber ist andererseits ein guter Indikator dafür, WO Probleme auftreten könnten
            this.DoubleBuffered = true;

            // The row order here must match the seventeen items built in InitializeComponent:
            // NotifyAlarmStatus casts each Tag back to an alarm, so a row left without a Tag fails
            // there.
            zendeNia.Alarm.Cl_AlarmMonitor mon = Cl_Global.m_alarmmonitor;
            m_ListView.Items[0].Tag = Cl_Global.m_alarmmonitor.Alarm_Übertragung;
            m_ListView.Items[1].Tag = Cl_Global.m_alarmmonitor.Alarm_KorrekturdatenAlter;
            m_ListView.Items[2].Tag = Cl_Global.m_alarmmonitor.Alarm_BasislinienLaengeUndId;
            m_ListView.Items[3].Tag = Cl_Global.m_alarmmonitor.Alarm_Gps;
            m_ListView.Items[4].Tag = Cl_Global.m_alarmmonitor.Alarm_Satellit;
            m_ListView.Items[5].Tag = Cl_Global.m_alarmmonitor.Alarm_Heading;
            m_ListView.Items[6].Tag = Cl_Global.m_alarmmonitor.Alarm_Genauigkeit;
            // Rows 7 and 8 depend on the generalized entity of the active machine. Telair gets the
            // mast and blade alarms, every other entity gets the two upper-carriage sensors.
            if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Telair)
            {
                m_ListView.Items[7].Tag = Cl_Global.m_alarmmonitor.Alarm_Raupenmast;
                m_ListView.Items[8].Tag = Cl_Global.m_alarmmonitor.Alarm_Schild;
            }
            else
            {
                m_ListView.Items[8].Tag = Cl_Global.m_alarmmonitor.Alarm_OberwagenQuersensor;
                m_ListView.Items[7].Tag = Cl_Global.m_alarmmonitor.Alarm_OberwagenLaengssensor;
            }
            m_ListView.Items[9].Tag = Cl_Global.m_alarmmonitor.Alarm_Auslegersensor;
            m_ListView.Items[10].Tag = Cl_Global.m_alarmmonitor.Alarm_Verstellauslegersensor;
            m_ListView.Items[11].Tag = Cl_Global.m_alarmmonitor.Alarm_Stielsensor;
            m_ListView.Items[12].Tag = Cl_Global.m_alarmmonitor.Alarm_Ausleger3sensor;
            m_ListView.Items[13].Tag = Cl_Global.m_alarmmonitor.Alarm_Löffelschwingsensor;
            m_ListView.Items[14].Tag = Cl_Global.m_alarmmonitor.Alarm_Schwenklöffelsensor;
            // Only Rotator changes row 14. With a bucket whose attribute is not Sortiergreifer, it
            // keeps the swivel-bucket alarm. With Sortiergreifer, or with a null Loeffel or null
            // Attributes, it takes the rotator swivel alarm. Other entities keep the value set
            // just above.
            if(GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rotator &&
               Cl_Global.MachineUserConfig.Loeffel != null &&
               Cl_Global.MachineUserConfig.Loeffel.Attributes != null &&
               Cl_Global.MachineUserConfig.Loeffel.Attributes.Merkmal != GalvoNix.eLöffelMerkmal.Sortiergreifer)
                m_ListView.Items[14].Tag = Cl_Global.m_alarmmonitor.Alarm_Schwenklöffelsensor;
            else if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rotator)
                m_ListView.Items[14].Tag = Cl_Global.m_alarmmonitor.Alarm_RotatorSchwenksensor;
            m_ListView.Items[15].Tag = Cl_Global.m_alarmmonitor.Alarm_Schwenkauslegersensor;
            m_ListView.Items[16].Tag = Cl_Global.m_alarmmonitor.Alarm_Rotatorsensor;

            // The designer items have two subitems, an empty one and the label. Adding a third
            // creates SubItems[2], where every status method writes the value text.
            foreach (ListViewItem item in m_ListView.Items)
            {
                item.SubItems.Add(String.Empty);
            }

            Translate();

            // Touch oder Laptop?
            if (Cl_Global.MyComputer == zendeNia.Global.eMyComputer.Toughpad)
            {
                m_ListView.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                m_ListView.Size = new Size(560, m_ListView.Size.Height);
                m_ListView.Location = new Point(0, 60);
                this.columnHeader2.Width = 300;
            }
            else
            {
                m_ListView.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                m_ListView.Size = new Size(730, m_ListView.Size.Height);
                m_ListView.Location = new Point(0, 60);
                this.columnHeader2.Width = 400;
                this.columnHeader3.Width = 330;
            }

            // Global flag reset to false in OnDialogClose.
            Cl_Global.ShowSkyPlot = true;

            this.elementHost1.Child = null;

            if (skyplot != null)
            {
                skyplot = null;
            }

            
            // On a Toughpad the skyplot fills PNL_Skyplot. Otherwise it takes two thirds of each
            // side: with the designer size of 547x654 that gives a width of 364 (integer division
            // of 1094 by 3) and a height of 436.
            if (Cl_Global.MyComputer == zendeNia.Global.eMyComputer.Toughpad)
            {
                skyplot = new Skyplot(this.PNL_Skyplot.Width);
                skyplot.WithLegend = true;
                skyplot.GetSkyplot(this.PNL_Skyplot.Height, this.PNL_Skyplot.Width);
            }
            else
            {
                skyplot = new Skyplot(this.PNL_Skyplot.Width * 2 / 3);
                skyplot.WithLegend = true;
                skyplot.GetSkyplot(this.PNL_Skyplot.Height * 2 / 3, this.PNL_Skyplot.Width * 2 / 3);
            }
            // The skyplot is seeded from the current GSV satellite list and stays empty when that
            // list is null. Later refreshes come through SkyplotUpdate.
            skyplot.ClearSatellite_List();

            if (zendeNia.GNSS.GSVall.fullGsv.SatList != null)
            {
                for (int i = 0; i < zendeNia.GNSS.GSVall.fullGsv.SatList.Count; i++)
                {
                    Satellite sa = new Satellite(zendeNia.GNSS.GSVall.fullGsv.SatList[i].SvPrnNumber, zendeNia.GNSS.GSVall.fullGsv.SatList[i].SatelliteType, 
                        zendeNia.GNSS.GSVall.fullGsv.SatList[i].Elevation, zendeNia.GNSS.GSVall.fullGsv.SatList[i].Azimuth, zendeNia.GNSS.GSVall.fullGsv.SatList[i].Db);
                    skyplot.SetToSatellite_List(sa);
                }
            }

            // The child is attached only after the satellites are loaded; elementHost1 was emptied
            // above so it never shows a stale skyplot.
            this.elementHost1.Child = skyplot;
            this.PNL_Skyplot.Show();
            this.elementHost1.BringToFront();

            //Resetten aller Werte
            NotifyAlarmStatus();
            // Removing first keeps a second construction from subscribing the handlers twice.
            // Removing a delegate that was never added is a no-op for C# events.
            UnregisterAllAlarmUpdateHandlers();
            //Register Handler
            if (Cl_Global.m_clMesssystem != null) Cl_Global.m_clMesssystem.MessungComplete += new zendeNia.Sensor.MessungCompleteHandler(cl_Messung_messungComplete);
            Cl_Global.Satellites.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.PDOP.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.GPS_Genauigkeit.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.GPS_Korrekturdaten.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.Heading.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.GPS_BaseIdAndLinelength.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.GPS_KorrekturdatenAlter.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.GPS_Pitch.MessungUpdate += new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsAuslegersensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsStielsensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsLoeffelsensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsSchwenksensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsAuslegersensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            Cl_Global.JsHeadingsensor.MessungUpdate += new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
            // The alarm monitor calls SkyplotUpdate through this delegate; it is removed again in
            // UnregisterAllAlarmUpdateHandlers.
            Cl_Global.m_alarmmonitor.SkyplotDelegate += new zendeNia.Alarm.Skyplot_delegate(SkyplotUpdate);

            useCorrDataService = false;
            // Auto-scaling is switched off so that only the manual scaling in
            // Cl_Panel_Alarm_SizeChanged applies. The size is captured before Dock = Fill, so the
            // first fill resize is scaled relative to this size.
            this.AutoScaleMode = AutoScaleMode.None;
            m_currSize = this.Size;
            this.Dock = DockStyle.Fill;
            m_edited = false;

            // This relabelling of rows 7 and 8 runs after Translate and tests the generalized
            // entity of MachineType. For Telair, row 7 gets the fixed text "Mast".
            if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineType] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Telair)
            {
                m_ListView.Items[7].SubItems[1].Text = "Mast";
                m_ListView.Items[8].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Schild", "Schild");
            }
            else
            {
                m_ListView.Items[7].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_OberwagenLaengs", "Oberwagen längs");
                m_ListView.Items[8].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_OberwagenQuer", "Oberwagen quer");
            }

            this.m_ListView.BringToFront();
            this.elementHost1.BringToFront();

            // Delegates in der GNSS-Schnittstelle und bei den Modbus-Sensoren registrieren, bedeutet die Alarmpanel-Werte auf Eis legen bei der Diagnose
            zendeNia.GNSS.Cl_GNSS_Com.UpdateValuesStartOrStopDelegate += new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);
            // Both delegates are static members of other classes and hold a reference to this
            // instance until OnDialogClose removes them.
            zendeNia.Sensor.Cl_Modbus_Messung.UpdateValuesStartOrStopDelegate += new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);
        }

        /// <summary>
        /// Runs the full default construction first and then prepares the host form: its
        /// auto-scaling is switched off and its OK button is shown.
        /// </summary>
        public Cl_Panel_Alarm(TFRM_BandeU_Buttons tfrm)
            : this()
        {
            //Kommunikation bleibt bestehen, Panel kommt auf den Tfrm und es wird die Navi geöffnet.
            this.m_TFRM = tfrm;
            this.m_TFRM.AutoScaleMode = AutoScaleMode.None;

            m_TFRM.OkButton.Visible = true;
        }

        /// <summary>
        /// Each direct child is scaled on both axes by the size ratio, while fonts use only the
        /// smaller of the two ratios. Example: going from 1161x769 to 580x769 gives factors of
        /// about 0.4996 and 1.0, so a 15.75 pt font becomes about 7.87 pt and child widths halve
        /// while heights stay the same.
        /// </summary>
        private void Cl_Panel_Alarm_SizeChanged(object sender, EventArgs e)
        {
            //Berechnet das Resizing bzw Skalierung des Forms
            //Bei Vollbilmodus hat der PanelAlarm folgende Skalierung: 680 x 634
            //Bei Dialog                                            : 558 x 350
            if (Cl_Global.DevMode) return;

            Font f;
            SizeF factor = new SizeF(0, 0);

            factor = new SizeF((float)this.Width / (float)m_currSize.Width,
     (float)this.Height / (float)m_currSize.Height);

            Font panelFont = new Font(this.Font.Name, this.Font.Size * (factor.Width < factor.Height ? factor
                 .Width : factor.Height));

            foreach (Control c in this.Controls)
            {
                f = new Font(c.Font.Name, c.Font.Size * (factor.Width < factor.Height ? factor
                 .Width : factor.Height));

                c.Scale(factor);
                c.Font = f;
            }
            this.Font = panelFont;

            m_currSize = this.Size;
        }

        /// <summary>
        /// Übersetzungen
        /// </summary>
        private void Translate()
        {
            m_ListView.Items[0].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Lösung", "Lösung");
            m_ListView.Items[1].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Korrekturdatenalter", "Korrekturdatenalter (sek)");
            m_ListView.Items[2].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_baseIdAndLength", "Basis-Id/-Linienlänge");
            m_ListView.Items[4].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Satelliten", "Satelliten");
            m_ListView.Items[6].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_AktuelleGenauigkeit", "Aktuelle Genauigkeit (m)");
            if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Telair)
            {
                m_ListView.Items[8].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Schild", "Schild");
            }
            else
            {
                m_ListView.Items[7].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_OberwagenLaengs", "Oberwagen längs");
                m_ListView.Items[8].SubItems[1].Text = Cl_Global.m_clResources.Translate("SimpleLabelling_OberwagenQuer", "Oberwagen quer");
            }
            m_ListView.Items[9].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Ausleger", "Ausleger");
            m_ListView.Items[10].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Verstellausleger", "Verstellausleger");
            m_ListView.Items[11].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Stiel", "Stiel");
            m_ListView.Items[12].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Stielverlaengerung", "Stielverlängerung");
            m_ListView.Items[13].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Loeffel", "Löffel");
            m_ListView.Items[14].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Schwenken", "Schwenken");
            m_ListView.Items[15].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Schwenkausleger", "Schwenkausleger");
            m_ListView.Items[16].SubItems[1].Text = Cl_Global.m_clResources.Translate("Glossar_Rotieren", "Rotation");

        }

        #region Alarm-Initiierungen

        /// <summary>
        /// Coalesces measurement-complete events. The first event queues one NotifyAlarmStatus on
        /// the UI thread, and later events are dropped until that call clears
        /// m_bWaitOnMessungomplete.
        /// </summary>
        private void cl_Messung_messungComplete(object sender, zendeNia.Sensor.EventArgs_MessungComplete e)
        {
            if (updating) return;

            if (m_bWaitOnMessungomplete)
                return;

            // The flag is set before BeginInvoke so that a second event arriving meanwhile is
            // already rejected.
            m_bWaitOnMessungomplete = true;

            // BeginInvoke throws when the control has no window handle or has been disposed. The
            // catch resets both flags so that later events can queue a refresh again.
            try
            {
                this.BeginInvoke(new UpdaterDelegate(NotifyAlarmStatus));
            }
            catch (Exception)
            {
                m_bWaitOnMessungomplete = false;
                updating = false;
            }
        }

        /// <summary>
        /// Same coalescing as cl_Messung_messungComplete, for the GNSS and joystick update events;
        /// the alarm argument is not used, because every row is refreshed.
        /// </summary>
        private void clMonitor_NotifyAlarmStatus(object sender, zendeNia.Alarm.Cl_Alarm alarm)
        {
            if (updating) return;

            if (m_bWaitOnMessungomplete)
                return;

            m_bWaitOnMessungomplete = true;

            try
            {
                this.BeginInvoke(new UpdaterDelegate(NotifyAlarmStatus));
            }
            catch (Exception)
            {
                m_bWaitOnMessungomplete = false;
                updating = false;
            }
        }

        /// <summary>
        /// Same coalescing pattern for events with the plain EventHandler signature.
        /// </summary>
        private void clMonitor_NotifyAlarmStatusOto(object sender, EventArgs e)
        {
            if (updating) return;
            if (m_bWaitOnMessungomplete) return;

            m_bWaitOnMessungomplete = true;
            try
            {
                this.BeginInvoke(new UpdaterDelegate(NotifyAlarmStatus));
            }
            catch (Exception)
            {
                m_bWaitOnMessungomplete = false;
                updating = false;
            }
        }

        /// <summary>
        /// Refreshes only the row whose Tag alarm has the same Name as the given alarm, using the
        /// same state rules as NotifyAlarmStatus, and stops at the first match. It clears
        /// m_bWaitOnMessungomplete when done.
        /// </summary>
        private void NotifyAlarmStatusSingle(zendeNia.Alarm.Cl_Alarm alarm)
        {
            if (Cl_Global.m_alarmmonitor == null)
            {
                m_bWaitOnMessungomplete = false;
                return;
            }

            lock (lockobj)
            {
                List<zendeNia.Alarm.Cl_Alarm> alarmList = Cl_Global.m_alarmmonitor.AlarmeActive;

                foreach (ListViewItem item in m_ListView.Items)
                {
                    zendeNia.Alarm.Cl_Alarm al = (zendeNia.Alarm.Cl_Alarm)item.Tag;
                    if (al.Name == alarm.Name)
                    {
                        // For the transmission row, the text colour is set to the normal window
                        // text colour when its alarm is not required.
                        if (alarm.Name == "Übertragung")
                        {
                            if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm))
                                item.ForeColor = SystemColors.WindowText;
                        }

                        if (alarm == null)
                        {
                            continue;
                        }

                        // Not active, or without a target: a required alarm gets image 2
                        // ("kreuz.png") and "n.def." (only when it did not already show image 2).
                        // A non-required alarm is greyed with image 4 and "Null".
                        if (!alarmList.Contains(alarm) || alarm.Target == null)
                        {
                            //Wenn alle Sensoren vorhanden, dann wird der Sensor als nicht verfügbar angezeigt,
                            //sobald dieser gebraucht wird und sein Wert nicht vorliegt.
                            if (Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm))
                            {
                                if (item.ImageIndex != 2)
                                {
                                    item.ImageIndex = 2;
                                    item.SubItems[2].Text = "n.def.";
                                }
                            }
                            else
                            {
                                item.ImageIndex = 4;
                                item.ForeColor = SystemColors.ControlDark;
                                item.SubItems[2].Text = "Null";
                            }
                        }
                        else
                        {
                            // An active alarm with a target shows its string value. A value of
                            // "n.def." gives image 2, anything else gives image 3 ("ok.png").
                            item.SubItems[2].Text = alarm.GetTargetStringVal();
                            if (item.SubItems[2].Text == "n.def.")
                                item.ImageIndex = 2;
                            else
                            {
                                if (item.ImageIndex != 3)
                                {
                                    item.ImageIndex = 3;
                                }
                            }
                        }

                        // Multiantenna: vorhanden, aber nicht niedergelegt? dann auch n. def.
                        if (( alarm.Name == "Heading" && ( alarm.Target == null || Double.IsNaN(alarm.Target.Val) && Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm) ) ))
                        {
                            item.ImageIndex = 2;
                            item.SubItems[2].Text = "n.def.";
                        }
                        break;
                    }
                }
            }
            m_bWaitOnMessungomplete = false;
        }

        /// <summary>
        /// Hands each entry of the measurement-complete event to NotifyAlarmStatusSingle. The flag
        /// is set again before each call because every call clears it at its end.
        /// </summary>
        private void NotifyAlarmStatusSubset(zendeNia.Sensor.EventArgs_MessungComplete e)
        {
            if (Cl_Global.m_alarmmonitor == null)
            {
                m_bWaitOnMessungomplete = false;
                return;
            }

            List<zendeNia.Alarm.Cl_Alarm> alarmList =  Cl_Global.m_alarmmonitor.AlarmeActive;
            foreach (var alarmpair in e.Entries)
            {
                m_bWaitOnMessungomplete = true;
                NotifyAlarmStatusSingle(alarmpair.Alarm);        
            }
        }

        /// <summary>
        /// Full refresh of every row, run on the UI thread through BeginInvoke or directly from the
        /// constructor. Each row's text colour is reset first, so the greying for a non-required
        /// alarm is rebuilt on every pass.
        /// </summary>
        private void NotifyAlarmStatus()
        {
            if (Cl_Global.m_alarmmonitor == null)
            {
                m_bWaitOnMessungomplete = false;
                return;
            }

            // Held for the whole pass, so that SkyplotUpdate and NotifyAlarmStatusSingle cannot
            // run their locked parts at the same time.
            lock (lockobj)
            {
                List<zendeNia.Alarm.Cl_Alarm> alarmList = Cl_Global.m_alarmmonitor.AlarmeActive;

                foreach (ListViewItem item in m_ListView.Items)
                {
                    item.ForeColor = SystemColors.WindowText;
                    zendeNia.Alarm.Cl_Alarm alarm = (zendeNia.Alarm.Cl_Alarm)item.Tag;

                    if (alarm.Name == "Übertragung")
                    {
                        if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm)) 
                            item.ForeColor = SystemColors.WindowText;
                    }

                    if (alarm == null)
                    {
                        continue;
                    }

                    // Example: a required alarm absent from AlarmeActive shows image 2 and
                    // "n.def.", while a non-required one is greyed with image 4 and "Null".
                    if (!alarmList.Contains(alarm) || alarm.Target == null)
                    {
                        //Wenn alle Sensoren vorhanden, dann wird der Sensor als nicht verfügbar angezeigt,
                        //sobald dieser gebraucht wird und sein Wert nicht vorliegt.
                        if (Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm))
                        {
                            if (item.ImageIndex != 2)
                            {
                                item.ImageIndex = 2;
                                item.SubItems[2].Text = "n.def.";
                            }
                        }
                        else
                        {
                            item.ImageIndex = 4;
                            item.ForeColor = SystemColors.ControlDark;
                            item.SubItems[2].Text = "Null";
                        }
                    }
                    else
                    {
                        item.SubItems[2].Text = alarm.GetTargetStringVal();
                        if (item.SubItems[2].Text == "n.def.")
                        {
                            item.ImageIndex = 2;
                        }
                        else
                        {
                            if (item.ImageIndex != 3)
                            {
                                item.ImageIndex = 3;
                            }
                        }
                    }

                    // Multiantenna: vorhanden, aber nicht niedergelegt? dann auch n. def.
                    if (( alarm.Name == "Heading" && ( alarm.Target == null || Double.IsNaN(alarm.Target.Val) && Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm) ) ))
                    {
                        item.ImageIndex = 2;
                        item.SubItems[2].Text = "n.def.";
                    }
                }

                // Clearing the flag inside the lock lets the next incoming event queue a new
                // refresh.
                m_bWaitOnMessungomplete = false;
            }
        }

        #endregion

        /// <summary>
        /// Moves the selection one row down; with nothing selected it selects the last row, and on
        /// the last row it does nothing. Example: with row 3 selected, row 4 is selected, and
        /// because MultiSelect is false row 3 is deselected.
        /// </summary>
        protected void m_Button_down_Click(object sender, EventArgs e)
        {
            if (m_ListView.Items.Count == 0) return;
            if (m_ListView.SelectedItems.Count == 0)
            {
                m_ListView.Items[m_ListView.Items.Count - 1].Selected = true;
            }
            else
            {
                if (m_ListView.SelectedIndices[0] == m_ListView.Items.Count - 1) return;
                m_ListView.Items[m_ListView.SelectedIndices[0] + 1].Selected = true;
            }
        }

        /// <summary>
        /// Moves the selection one row up; with nothing selected it selects row 0, and on row 0 it
        /// does nothing.
        /// </summary>
        protected void m_Button_Up_Click(object sender, EventArgs e)
        {
            if (m_ListView.Items.Count == 0) return;
            if (m_ListView.SelectedItems.Count == 0)
            {
                m_ListView.Items[0].Selected = true;
            }
            else
            {
                if (m_ListView.Items[0].Selected) return;
                m_ListView.Items[m_ListView.SelectedIndices[0] - 1].Selected = true;
            }
        }

        /// <summary>
        /// A selection change arrives as a deselect with an empty selection, followed by a select.
        /// The first restores the old row's saved background; the second stores the new row's
        /// background and paints the row yellow.
        /// </summary>
        private void m_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ListView.SelectedIndices.Count == 0)
            {
                if (m_LVItem != null)
                {
                    m_LVItem.BackColor = savedBgColor;
                    return;
                }
            }
            m_ListView.EnsureVisible(m_ListView.SelectedIndices[0]);
            this.m_LVItem = m_ListView.SelectedItems[0];
            this.savedBgColor = this.m_LVItem.BackColor;
            this.m_LVItem.BackColor = Color.Yellow;
        }

        private void RB_None_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
            }
        }

     
        /// <summary>
        /// These change handlers only mark the panel as edited.
        /// </summary>
        private void TXT_Box_IpAddress_TextChanged(object sender, EventArgs e)
        {
            m_edited = true;
        }

        private void ComboBox_Comport_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_edited = true;
        }

        private void TXT_Box_IpPort_TextChanged(object sender, EventArgs e)
        {
            m_edited = true;
        }

        /// <summary>
        /// The saveChanges argument makes no difference to what happens here. Setting skyplot to
        /// null first makes any later SkyplotUpdate callback return false before the handlers are
        /// removed.
        /// </summary>
        private void OnDialogClose(bool saveChanges)
        {
            skyplot = null;
            this.UnregisterAllAlarmUpdateHandlers();

            // Die hier geholten Delegates müssen wieder freigegeben werden! (kamen im Verlauf der tagelagen Dummy-Tests hier dazu)
            zendeNia.GNSS.Cl_GNSS_Com.UpdateValuesStartOrStopDelegate -= new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);
            zendeNia.Sensor.Cl_Modbus_Messung.UpdateValuesStartOrStopDelegate -= new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);

            Cl_Global.ShowSkyPlot = false;

            if (DialogClose != null)
            {
                DialogClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the on-screen keyboard modally for the clicked text box and compares its text
        /// before and after. Example: TXT_Box_IpPort changed from 5000 to 5001 appends " IpPort
        /// changed from : 5000 to: 5001", followed by padding and CRLF.
        /// </summary>
        private void TXT_Box_Click(object sender, EventArgs e)
        {
            String oldVal = (sender as TextBox).Text;
            String newVal = String.Empty;

            (sender as TextBox).BorderStyle = BorderStyle.Fixed3D;
            (sender as TextBox).BackColor = Color.White;

            if (frm == null || frm.IsDisposed)
            {
                frm = new OBMENOTastatur.TastaturAlpha(sender as TextBox);
                frm.TopMost = true;
                frm.ShowDialog();
            }
            frm.Dispose();
            newVal = (sender as TextBox).Text;
            if (!newVal.Equals(oldVal))
            {
                AnythingChanged = true;
                ChangeLogText += (sender as TextBox).Name.Replace("TXT_Box_", " ") + " changed from : " + oldVal + " to: " + newVal + "                \r\n";
            }
        }

        private void m_Button_OK_Click(object sender, EventArgs e)
        {
            OnDialogClose(true);
        }

        private void m_Button_Cancel_Click(object sender, EventArgs e)
        {
            OnDialogClose(false);
        }

        /// <summary>
        /// Links in both directions: next stores this control as its previous one, and this control
        /// stores next as the target for PerformOk and PerformCancel.
        /// </summary>
        public virtual void Wire_Next(IHandles_Buttons next)
        {
            next.Wire(this as IHandles_Buttons);
            this.m_INextControl = next;
        }

        public virtual void Unwire()
        {
            this.m_INextControl = null;
        }

        /// <summary>
        /// Passes OK along the chain to its last control. That control runs m_PerformNextDelegate,
        /// unwires its predecessor and closes with saveChanges true.
        /// </summary>
        public virtual void PerformOk()
        {
            if (this.m_INextControl != null)
            {
                this.m_INextControl.PerformOk();
            }

            else
            {
                if (this.m_PerformNextDelegate != null)
                {
                    this.m_PerformNextDelegate();
                }
                if (this.m_IPrevControl != null)
                {
                    this.m_IPrevControl.Unwire();
                }
                OnDialogClose(true);
            }
        }

        /// <summary>
        /// Same path as PerformOk, but with the cancel delegate and saveChanges false.
        /// </summary>
        public virtual void PerformCancel()
        {

            if (this.m_INextControl != null)
            {
                this.m_INextControl.PerformCancel();
            }

            else
            {
                if (this.m_PerformNextDelegateCancel != null)
                {
                    this.m_PerformNextDelegateCancel();
                }
                if (this.m_IPrevControl != null) this.m_IPrevControl.Unwire();
                OnDialogClose(false);
            }
        }

        public virtual void Wire(IHandles_Buttons prev)
        {
            this.m_IPrevControl = prev;
        }

        public DelegatePerformNext PerformNextDelegate
        {
            get
            {
                return m_PerformNextDelegate;
            }
            set
            {
                m_PerformNextDelegate = value;
            }
        }

        public DelegatePerformNext PerformNextDelegateCancel
        {
            get
            {
                return m_PerformNextDelegateCancel;
            }
            set
            {
                m_PerformNextDelegateCancel = value;
            }
        }

        private void ComboBox_Baudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Compares five connection fields of conn1 (old) and conn2 (new) and appends one line per
        /// difference to ChangeLogText, in the same "changed from : ... to: ..." format as
        /// TXT_Box_Click.
        /// </summary>
        public void EditChangeLog(GalvoNix.Cl_Connection conn1, GalvoNix.Cl_Connection conn2)
        {
            // Changes detected???
            if (conn1.ConnectionData.connMode != conn2.ConnectionData.connMode)
            {
                ChangeLogText += "Connection mode  changed from : " + conn1.ConnectionData.connMode.ToString() + " to: " + conn2.ConnectionData.connMode.ToString() + "                \r\n";
            }
            if (conn1.ConnectionData.ipAddress != conn2.ConnectionData.ipAddress)
            {
                ChangeLogText += "Ip Address  changed from : " + conn1.ConnectionData.ipAddress + " to: " + conn2.ConnectionData.ipAddress + "                \r\n";
            }
            if (conn1.ConnectionData.ipPort != conn2.ConnectionData.ipPort)
            {
                ChangeLogText += "Ip port  changed from : " + conn1.ConnectionData.ipPort.ToString() + " to: " + conn2.ConnectionData.ipPort.ToString() + "                \r\n";
            }
            if (conn1.ConnectionData.comPort != conn2.ConnectionData.comPort)
            {
                ChangeLogText += "COM port  changed from : " + conn1.ConnectionData.comPort + " to: " + conn2.ConnectionData.comPort + "                \r\n";
            }
            if (conn1.ConnectionData.baudrate != conn2.ConnectionData.baudrate)
            {
                ChangeLogText += "Baudrate  changed from : " + conn1.ConnectionData.baudrate.ToString() + " to: " + conn2.ConnectionData.baudrate.ToString() + "                \r\n";
            }
        }

        /// <summary>
        /// Opens the NTRIP parameter dialog at a fixed position in the current Obmeno language.
        /// Only FileNotFoundException is caught and shown in a topmost message box; any other
        /// exception propagates to the caller.
        /// </summary>
        private void BUT_KonfigKorrDat_Click(object sender, EventArgs e)
        {
            try
            {
                OBMENO_Korrekturdaten.NTRIP.Parameter("", new Point(380, 93), Cl_Global.LanguageObmeno);
            }
            catch (FileNotFoundException ex)
            {
                using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Exclamation_TopMost, ButLayout.OkCancel, "Datei nicht gefunden! Systemmeldung:\r\n" + ex.Message, new Point(0, 0), new Size(720, 560)))
                if (msgBox.ShowDialog() == DialogResult.OK)
                {
                    msgBox.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// Returns false once OnDialogClose has cleared skyplot. Otherwise it redraws at the same
        /// size rule as the constructor and rebuilds the satellite list from the GSV data under
        /// lockobj.
        /// </summary>
        private bool SkyplotUpdate()
        {
            if (skyplot != null)
            {
                skyplot.WithLegend = true;
                if (Cl_Global.MyComputer == zendeNia.Global.eMyComputer.Toughpad)
                    skyplot.GetSkyplot(this.PNL_Skyplot.Height, this.PNL_Skyplot.Width);
                else
                    skyplot.GetSkyplot(this.PNL_Skyplot.Height * 2 / 3, this.PNL_Skyplot.Width * 2 / 3);

                lock (lockobj)
                {
                    // An exception while copying satellites is swallowed, so the skyplot keeps
                    // whatever entries were added before it.
                    try
                    {
                        if (zendeNia.GNSS.GSVall.fullGsv.SatList != null)
                        {
                            skyplot.ClearSatellite_List();
                            foreach (zendeNia.GNSS.SatInfo info in zendeNia.GNSS.GSVall.fullGsv.SatList)
                            {
                                Satellite sa = new Satellite(info.SvPrnNumber, info.SatelliteType, info.Elevation, info.Azimuth, info.Db);
                                skyplot.SetToSatellite_List(sa);
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }
                this.PNL_Skyplot.Show();
                this.elementHost1.BringToFront();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Removes every subscription made in the constructor. An exception thrown by one removal
        /// skips all removals after it and is swallowed.
        /// </summary>
        private void UnregisterAllAlarmUpdateHandlers()
        {
            try
            {
                if (Cl_Global.m_clMesssystem != null) Cl_Global.m_clMesssystem.MessungComplete -= new zendeNia.Sensor.MessungCompleteHandler(cl_Messung_messungComplete);
                Cl_Global.Satellites.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.PDOP.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.GPS_Genauigkeit.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.GPS_Korrekturdaten.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.Heading.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.GPS_BaseIdAndLinelength.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.GPS_KorrekturdatenAlter.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.GPS_Pitch.MessungUpdate -= new zendeNia.GNSS.MessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsAuslegersensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsStielsensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsLoeffelsensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsSchwenksensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsAuslegersensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.JsHeadingsensor.MessungUpdate -= new zendeNia.Joystick.JsMessungUpdateHandler(clMonitor_NotifyAlarmStatus);
                Cl_Global.m_alarmmonitor.SkyplotDelegate -= new zendeNia.Alarm.Skyplot_delegate(SkyplotUpdate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills a selected row with an amber colour, then draws the row's label (SubItems[1]) in
        /// black, centred in the item bounds. Example: in a 680-pixel-wide row, a 200-pixel-wide
        /// label starts 240 pixels from the left edge.
        /// </summary>
        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            int index = e.ItemIndex;
            Graphics g = e.Graphics;

            foreach (int i in m_ListView.SelectedIndices)
            {
                if (index == i)
                {
                    e.DrawBackground();
                    using (Brush b = new SolidBrush(Color.FromArgb(255, 204, 0)))
                    {
                        g.FillRectangle(b, e.Bounds);
                    }
                }
            }

            Font f2 = m_ListView.Font;
            Color c = m_ListView.ForeColor;
            string str = m_ListView.Items[index].SubItems[1].Text;
            SizeF sizeF = e.Graphics.MeasureString(str, f2);
            using (Brush b = new SolidBrush(Color.Black))
                g.DrawString(str, f2, b, e.Bounds.Left + (e.Bounds.Width / 2 - (sizeF.Width / 2)), e.Bounds.Top + (e.Bounds.Height / 2 - (sizeF.Height / 2)));
        }

        /// <summary>
        /// Variant for a lost connection that never reads target values. Active rows get image 3
        /// and "Null", and non-required inactive rows are greyed with image 4 and "Null".
        /// Afterwards every required row is forced to image 2 and "n.def.". BeginUpdate and
        /// EndUpdate batch the repaint; unlike NotifyAlarmStatus, it takes no lock and leaves the
        /// flag alone.
        /// </summary>
        public void NotifyAlarmStatusDisconnected()
        {
            if (Cl_Global.m_alarmmonitor == null) return;
            List<zendeNia.Alarm.Cl_Alarm> alarmList = Cl_Global.m_alarmmonitor.AlarmeActive;

            m_ListView.BeginUpdate();

            foreach (ListViewItem item in m_ListView.Items)
            {
                item.ForeColor = SystemColors.WindowText;
                zendeNia.Alarm.Cl_Alarm alarm = (zendeNia.Alarm.Cl_Alarm)item.Tag;

                if (alarm.Name == "Übertragung")
                {
                    if (!Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm)) 
                        item.ForeColor = SystemColors.WindowText;
                }

                if (alarm == null)
                {
                    continue;
                }

                if (!alarmList.Contains(alarm) || alarm.Target == null)
                {
                    //Wenn alle Sensoren vorhanden, dann wird der Sensor als nicht verfügbar angezeigt,
                    //sobald dieser gebraucht wird und sein Wert nicht vorliegt.
                    if (Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm))
                    {
                        if (item.ImageIndex != 2)
                        {
                            item.ImageIndex = 2;
                        }
                    }
                    else
                    {
                        item.ImageIndex = 4;
                        item.ForeColor = SystemColors.ControlDark;
                        item.SubItems[2].Text = "Null";
                    }
                }
                else
                {
                    if (item.ImageIndex != 3)
                    {
                        item.ImageIndex = 3;
                    }
                    item.SubItems[2].Text = "Null";
                }

                if (Cl_Global.m_alarmmonitor.AlarmsRequired.Contains(alarm))
                {
                    item.SubItems[2].Text = "n.def.";
                    item.ImageIndex = 2;
                }
            }

            m_ListView.EndUpdate();
        }

        /// <summary>
        /// Called through the static start/stop delegates of the GNSS and Modbus classes. stop =
        /// true suspends refreshes in every instance, because updating is static.
        /// </summary>
        private void UpdateValuesStartOrStop(bool stop)
        {
            if (stop)
                updating = true;
            else
                updating = false;
        }

        /// <summary>
        /// DoubleBuffered is a protected member of Control, so a subclass is needed to switch it on
        /// for the list view.
        /// </summary>
        class DoubleBufferedListView : ListView
        {
            public DoubleBufferedListView()
            {
                this.DoubleBuffered = true;
                this.GridLines = false;
            }
        }

        /// <summary>
        /// Parameterless signature used with BeginInvoke to run NotifyAlarmStatus on the UI thread.
        /// </summary>
        private delegate void UpdaterDelegate();
        private delegate void UpdaterDelegateSingle(zendeNia.Alarm.Cl_Alarm alarm);
        private delegate void UpdaterDelegateSubset(zendeNia.Sensor.EventArgs_MessungComplete e);

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which owns imageList1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the seventeen rows, each with an empty first subitem and a label. Only the first
        /// two rows get an initial image; the others start at -1. The image list keys fix what
        /// indexes 0 to 4 show, and the list view shares PNL_NormalView with the skyplot panel,
        /// which is anchored to the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Lösung"}, 0, System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Korrekturdatenalter (sec)"}, 1, System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Basis-Id/-Linienlänge"}, ((int)(-1)));
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "GPS (PDOP)"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Satellitenverfügbarkeit"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Heading"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Aktuelle Genauigkeit (m)"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "OberwagenLängs"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "OberwagenQuer"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Ausleger"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Verstellausleger"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Stiel"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Stielverlängerung"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Löffelschwinge"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Schwenken"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Schwenkausleger"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.Control, null);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "",
            "Rotieren"}, ((int)(-1)), System.Drawing.Color.Empty, System.Drawing.SystemColors.ControlLightLight, null);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cl_Panel_Alarm));
            this.m_ListView = new garviLor.Forms_Configuration.Cl_Panel_Alarm.DoubleBufferedListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.BUT_Details = new System.Windows.Forms.Button();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.PNL_Skyplot = new System.Windows.Forms.Panel();
            this.PNL_NormalView = new System.Windows.Forms.Panel();
            this.PNL_Skyplot.SuspendLayout();
            this.PNL_NormalView.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ListView
            // 
            this.m_ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.m_ListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ListView.FullRowSelect = true;
            this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_ListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17});
            this.m_ListView.Location = new System.Drawing.Point(0, 17);
            this.m_ListView.MultiSelect = false;
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.Scrollable = false;
            this.m_ListView.Size = new System.Drawing.Size(680, 569);
            this.m_ListView.SmallImageList = this.imageList1;
            this.m_ListView.TabIndex = 0;
            this.m_ListView.UseCompatibleStateImageBehavior = false;
            this.m_ListView.View = System.Windows.Forms.View.Details;
            this.m_ListView.SelectedIndexChanged += new System.EventHandler(this.m_ListView_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 360;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 300;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cancel.png");
            this.imageList1.Images.SetKeyName(1, "Haken.png");
            this.imageList1.Images.SetKeyName(2, "kreuz.png");
            this.imageList1.Images.SetKeyName(3, "ok.png");
            this.imageList1.Images.SetKeyName(4, "grey.jpg");
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(0, 690);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1161, 79);
            this.panel2.TabIndex = 2;
            // 
            // BUT_Details
            // 
            this.BUT_Details.Location = new System.Drawing.Point(0, 0);
            this.BUT_Details.Name = "BUT_Details";
            this.BUT_Details.Size = new System.Drawing.Size(75, 23);
            this.BUT_Details.TabIndex = 0;
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.White;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Top;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(547, 651);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // PNL_Skyplot
            // 
            this.PNL_Skyplot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PNL_Skyplot.Controls.Add(this.elementHost1);
            this.PNL_Skyplot.Location = new System.Drawing.Point(600, 3);
            this.PNL_Skyplot.Name = "PNL_Skyplot";
            this.PNL_Skyplot.Size = new System.Drawing.Size(547, 654);
            this.PNL_Skyplot.TabIndex = 5;
            // 
            // PNL_NormalView
            // 
            this.PNL_NormalView.Controls.Add(this.PNL_Skyplot);
            this.PNL_NormalView.Controls.Add(this.m_ListView);
            this.PNL_NormalView.Location = new System.Drawing.Point(0, 0);
            this.PNL_NormalView.Name = "PNL_NormalView";
            this.PNL_NormalView.Size = new System.Drawing.Size(1066, 684);
            this.PNL_NormalView.TabIndex = 6;
            // 
            // Cl_Panel_Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.PNL_NormalView);
            this.Name = "Cl_Panel_Alarm";
            this.Size = new System.Drawing.Size(1161, 769);
            this.SizeChanged += new System.EventHandler(this.Cl_Panel_Alarm_SizeChanged);
            this.PNL_Skyplot.ResumeLayout(false);
            this.PNL_NormalView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
