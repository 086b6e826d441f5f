/*
 * Gives a navigation form its display texts and tears the form down when it closes. Translate
 * fills labels and buttons from a resource lookup, falling back to built-in German texts. The
 * closing handler first detaches from global events, then stops the joystick link and timers,
 * closes child windows, and saves offsets, layer states, barge data and recorded points and lines.
 * It finishes by releasing the terrain models and resetting the drawing document.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using aldenor.Tools;
using aldenor.DGM_VD;
using aldenor.DGM;
using talreLia;
using obmeno.Util;
using SplashScreenClientLib;

namespace garviLor
{
	public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
	{
        /// <summary>
        /// Labels go through the overload that takes the control, while buttons assign the returned
        /// string. Each button call passes a German default text, in which "|" marks where
        /// DefLinesCrLf is applied.
        /// </summary>
        private void Translate()
		{
			// Beschriftung mit Einheiten durch Freetext ersetzt
			zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_CutLeft", label1);
			zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_CutRight", label3);
			zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_HeightNN", label6);
			zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Distance_2", label4);

			BUT_Dgm1.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Dgm1", "DGM 1");
			BUT_Dgm2.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Dgm2", "DGM 2");
            BUT_Assistenten.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_Assistenten", "Assistenten");
			// Formatting with string.Empty removes the {0} placeholder, so "Gewerk|{0}" becomes
			// "Gewerk|" before DefLinesCrLf runs.
			BUT_Gewerk.Text = (string.Format(cultInfo.NumberFormat, zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Craft", "Gewerk|{0}"), string.Empty)).DefLinesCrLf();
			BUT_Messung.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Measurement", "Messung||auslösen")).DefLinesCrLf();
			BUT_PointMeasure.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_PointMeasure_1", "Punkt|aufnehmen")).DefLinesCrLf();
			BUT_LineMeasure.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineMeasure_1", "Linie|aufnehmen")).DefLinesCrLf();
			BUT_PointOrLineSelect.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LinePointSelect", "Punkt/Linie|auswählen")).DefLinesCrLf();
			BUT_Ebene.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_DgmEbene", "Eigene DGM|Ebene")).DefLinesCrLf();
			BUT_ChangeSide.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_ChangeSide", "Seite|wechseln")).DefLinesCrLf();
			BUT_DistanceDefine.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_DefineDistanceEmpty", "Abstände")).DefLinesCrLf();
			BUT_LoeffelSpitze.Text = (string.Format(cultInfo.NumberFormat, zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"), string.Empty)).DefLinesCrLf();
			BUT_Loeffel.Text = (string.Format(cultInfo.NumberFormat, zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Löffel|{0}"), string.Empty)).DefLinesCrLf();
			BUT_ExportPlan.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("BUT_AufmassPlan", "Aufmaß/|Plan")).DefLinesCrLf();
            BUT_ObjectInfo.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("Glossar_ObjektInfo", "ObjektInfo")).DefLinesCrLf();
			BUT_DistanceDefine.Text = (zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_DefineDistanceEmpty", "Abstände")).DefLinesCrLf();
		}

        private void FRM_Navi_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Removal builds a new delegate over the same target and method, which matches the
			// subscribed one by equality. Doing this first stops global connection, GNSS and
			// sensor events from calling Close or the update handler while the form is being
			// dismantled.
			zendeNia.Cl_Connections.ConnectionLostCancelDelegate -= new zendeNia.ConnectionLostCancel_delegate(Close);
			zendeNia.GNSS.Cl_GNSS_Com.UpdateValuesStartOrStopDelegate -= new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);
			MinimizeDelegate -= new Minimize_Delegate(WindowMinimize);
			zendeNia.Sensor.Cl_Modbus_Messung.UpdateValuesStartOrStopDelegate -= new zendeNia.GNSS.UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop);

            formClosing = true;

			// The stop command is sent before the connection is closed, with a 20 ms pause between
			// them. Setting the global to null makes the next check true.
			if (m_workingMode == eWorkingMode.joystick && zendeNia.Global.Cl_Global.JSconnection != null)
			{
				zendeNia.Global.Cl_Global.JSconnection.SendStop();
				System.Threading.Thread.Sleep(20);
				zendeNia.Global.Cl_Global.JSconnection.Close();
				zendeNia.Global.Cl_Global.JSconnection = null;
			}
			// The first block always leaves JSconnection null, so in joystick mode this always
			// hides the waving-hand picture and the info message.
			if (m_workingMode == eWorkingMode.joystick && zendeNia.Global.Cl_Global.JSconnection == null)
			{
				pbWavingHand.Visible = false;
				HideBigMessage(zendeNia.Warnings.eReasonForWarning.Info);
			}
			// Only one cycle timer is stopped: timer1 in simulation mode and TMR_Zyklus otherwise.
			if (m_workingMode == eWorkingMode.simulation)
				timer1.Stop();
			else
				TMR_Zyklus.Stop();

			if (m_timerPollGenauigkeit != null)
				m_timerPollGenauigkeit.Stop();

			// Each open assistant window is closed and its field cleared. A later null check then
			// finds nothing to close.
			if (baugrube != null)
			{
				baugrube.Close();
				baugrube = null;
			}

			if (volumen != null)
			{
                volumen.Close();
				volumen = null;
			}

            if (kalibassi != null)
            {
                kalibassi.Close();
                kalibassi = null;
            }

            if (schuettlage != null)
            {
                schuettlage.Close();
                schuettlage = null;
            }

			if (homogenbereich != null)
			{
				homogenbereich.Close();
				homogenbereich = null;
			}

            // The session distance offsets are saved while the language subscription is still in
            // place; it is removed on the next line.
            SaveSessionDistanceOffsets();

			zendeNia.Global.Cl_Global.SetLanguageDelegate -= new zendeNia.Global.SetLanguage_delegate(SetGuiTexts);

            // Layer visibility is written to the layer file path of the current craft in the user
            // config.
            m_clBaseUnit.ViewStatus.SerializeLayerStates(GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk.Layer_FilePath);
			// Alle Pram's für Prahmbagger jetzt serialisieren
            if (IstBaggerWithPrahm)
            {
                // A clone of the barge data is written to Prahm.xml in the machine folder. A
                // serialization error is only logged, and closing continues.
                Cl_Pram prahm = m_clBagger.Pram.Clone( );
                string serializationFile = Path.Combine(zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Path, "Prahm.xml");
                try
                {
                    Cl_XmlSerDeser<Cl_Pram>.SerializeXmlFile(serializationFile, prahm);
                }
                catch (Exception ex)
                {
                    Logger.writeToLogFile( "*** Serializing to " + serializationFile + " fehlgeschlagen!\r\nReason: " + ex.Message );
                }
            }

            if (m_FrmIO_Tracing != null)
			{
				// The tracing window's allow-closing flag is set before Close is called on it.
				m_FrmIO_Tracing.m_bAllowClosing = true;
				m_FrmIO_Tracing.Close();
			}

			// An active object-info mode is ended by cancelling the pending drawing command,
			// clearing the selected figure and turning mouse handling back on.
			if (m_objectInfoActive)
			{
				m_vdDocument1.CommandAction.Cancel1();
				m_clBaseUnit.ClearSelectedFigure();
				m_bMouseEventOff = false;
				m_objectInfoActive = false;
			}

            // Recorded points and lines are saved directly. For barge excavators the current DGM
            // is also saved, and any exception from that save is ignored.
            Save_Aufnahmen();

            if (IstBaggerWithPrahm)
            {
                try
                {
                    m_clAldenorDGM_VD_Akt.SaveDgmToFile();
                }
                catch { }
            }

            zendeNia.Global.Cl_Global.SavePointsAndLinesDelegate -= new zendeNia.Global.SavePointsAndLines_delegate(Save_Aufnahmen);
            
            // Sensor connection-loss and bucket-change handlers are detached only when the form is
            // not a rover.
            if (!IstRover && m_Messung != null)
            {
				m_Messung.SensorsConnectionLostDelegate -= new zendeNia.Sensor.Cl_Modbus_Messung.SensorsConnectionLost_delegate(Close);
                m_Messung.BucketChange -= new zendeNia.Sensor.BucketChangeEnable(LoeffelChangeAllow);
            }
            
            // The checkpoint dialog's three events are detached before the dialog reference is
            // dropped.
            if (checkPointDialog != null)
            {
                checkPointDialog.PointSelected -= CheckPointSelected;
                checkPointDialog.Cancel -= Check_CheckPointClosing;
                checkPointDialog.NewPoint -= Check_CheckPointNewPoint;
                checkPointDialog = null;
            }

            if (m_Messung != null)
                m_Messung.ParentForm = null;

            // The form is hidden before the models are released and the document is cleared.
            Visible = false;

            try
            {
                // The DGM references are dropped, the document is reset with New and its garbage
                // collection runs twice. Any exception in this block is swallowed, so it cannot
                // stop the form from closing.
                m_clAldenorDGM_VD_Ist = null;
                m_clAldenorDGM_VD_Soll = null;
                m_clAldenorDGM_VD_Akt = null;
                m_clgtcDGM_Schuettlage = null;
                m_vdDocument1.New();
                
                m_vdDocument1.GarbageCollector();
                m_vdDocument1.GarbageCollector();

                zendeNia.Global.Cl_Global.User.UserRoleChangedDelegate -= new zendeNia.UserRoleChanged_delegate(UserRoleChanged);
                zendeNia.Global.Cl_Global.SavePointsAndLinesDelegate -= new zendeNia.Global.SavePointsAndLines_delegate(Save_Aufnahmen);
            }
            catch { }
        }
    }
}
