#region Auto-generierte Headerinformation
#if ( _DESC_ )
// Logische Datei: D:/Home/ProjectCe/garviLor_Navi_Client/Projekt/Vollbild/FRM_Navi.cs
// Logische Datei: D:/Home/ProjectCe/garviLor_Navi_Client/Projekt/Vollbild/FRM_Navi.cs
#endif
#endregion
namespace garviLor {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Resources;
    using System.Timers;
    using System.Windows.Forms;
    using Microsoft.Win32;

    using MathNet.Numerics.LinearAlgebra;

    using aldenor;
    using aldenor.DGM;
    using aldenor.DGM_VD;
    using aldenor.GEO;
    using aldenor.Tools;
    using aldenor.VDRAW;

    using GalroRio;
    
    using talreLia;

    using log4net;
    using log4net.Core;


    using TelvaLix;

    using GalvoNix;

    using OBMENOMessageBoxen;
    using TelvaLix;
    using GalvoNix;
    using OBMENOTastatur;
    using OBMENOMessageBoxen;
        
    using VectorDraw.Actions;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Render;


    /// <summary>Zusammenfassung für FRM_Navi.</summary>
    public partial class FRM_Navi : TFRM_BandeU,
    jaltaVan.IHandles_Buttons                                              // Buttons können per Keyboard "angeklickt" werden.
    {
        #region Methoden (Event-Handler) aus allen Klassen
        #region Methoden (Event-Handler)

        /// <summary>
        /// Löffel wählen.
        /// </summary>
        private void BUT_Loeffel_Click(object sender, System.EventArgs e)
        {
            if( !IstRover )
            {
                string curLoeffel = string.Empty;
                bool blockMesSys = m_MeasurementMode != measurementMode.None ? true : false;
                this.ButtonsMessenAdjust( m_MeasurementMode, blockMesSys );

                List<string> loeffelListe = new List<string>();
                if( m_machineType == eMachineType.Excavator )
                    loeffelListe = GalvoNix_Data_Navi.GetNamesOfEntityObjects( GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, m_BaggerConfig.Name, string.Empty );
                else if( m_machineType == eMachineType.Caterpillar )
                    loeffelListe = GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                        GalvoNix_Data_Navi.eEntity.Schild,
                        GalvoNix_Data_Navi.eStatus.Current,
                        string.Empty,
                        m_BaggerConfig.Name,
                        string.Empty
                        );

                using( FRM_SimpleList dia = new FRM_SimpleList( zendeNia.Global.Cl_Global.m_clResources.Translate( "Glossar_Loeffel", "Löffel" ), loeffelListe, m_LöffelConfig.Attributes.Name,false ) )
                {
                    if( dia.ShowDialog() != DialogResult.OK )
                    {
                        dia.Dispose();
                        return;
                    }
                    curLoeffel = dia.Selected; ;
                    dia.Dispose();
                    BUT_Loeffel.Text = CL_aldenorString.DefLinesCrLf( string.Format(
                        this.cultInfo.NumberFormat,
                        zendeNia.Global.Cl_Global.m_clResources.Translate( "FRM_Navi_BUT_Bucket", "Löffel|{0}" ), curLoeffel
                        ) );
                }

                if( !string.IsNullOrEmpty( curLoeffel ) && m_machineType == eMachineType.Excavator )
                {
                    ChangeLoeffel( curLoeffel );
                }
            }
            else
            {
                using( ObmenoMessageBox obmenoDia = new ObmenoMessageBox( MsgTitle.Information,
                    ButLayout.OK,
                    zendeNia.Global.Cl_Global.m_clResources.Translate( "WARN_FunktionNochNichtVefügbar", "Funktion noch nicht verfügbar" ),
                    new Point( 0, 0 ), new Size( 720, 560 ),
                    zendeNia.Global.Cl_Global.LanguageObmeno ) )
                {
                    if( obmenoDia.ShowDialog() == DialogResult.OK ) obmenoDia.Dispose();
                }
            }
        }

        /// <summary>
        /// Abstände definieren / löschen.
        /// </summary>
        private void BUT_DistanceDefine_Click(object sender, EventArgs e)
        {
            double hDist = 0d;
            double vDist = 0d;
            if(m_clOffsetParameter != null)
            {
                hDist = m_clOffsetParameter.m_dHorizDist;
                vDist = m_clOffsetParameter.m_dVertDist;
            }

            // Wenn die Abstände bereits gesetzt sind, Abstände löschen
            if(m_clOffsetParameter != null && !(m_clOffsetParameter.m_dHorizDist== 0 && m_clOffsetParameter.m_dVertDist == 0))
            {
                m_savedClOffsetParameter = m_clOffsetParameter;
                m_clOffsetParameter.m_dHorizDist = 0d;
                m_clOffsetParameter.m_dVertDist = 0d;
                if( this.m_vdHndlPickedFigure != null )
                {
                    if( !IstRover )
                        m_clBaseMaschine.ChangeOffsetOfSelectedFigure( m_clOffsetParameter );
                    else
                        m_clRover.ChangeOffsetOfSelectedFigure( m_clOffsetParameter );
                }

                BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(
                    zendeNia.Global.Cl_Global.m_clResources.Translate( "FRM_Navi_BUT_DefineDistanceEmpty", "Abstände" )
                 );
                BUT_DistanceDefine.BackColor = Color.White;
                m_clBaseMaschine.ReDrawSchnitt( m_clBaseMaschine.DGMon );
                m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews( m_vdDocument1, m_eAktView );

                // Offset auch im Zustandsobkekt ändern
                if(m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTL_ControlPS1_MTL_Pilot ) TelvaLix.Control.brokerCallBack.pipeProxy.SetOffset( m_clOffsetParameter.m_dHorizDist, m_clOffsetParameter.m_dVertDist );
            }
            // Abstände setzen
            else
            {
                this.ButtonsMessenAdjust( measurementMode.None, false );
                double storHDist, storVDist, newValue;
                char[] delimiterChars = { ' ', '\n' };

                storHDist = 0;
                storVDist = 0;
                try
                {
                    string[] InputStrings = BUT_DistanceDefine.Text.Split( delimiterChars, StringSplitOptions.RemoveEmptyEntries );
                    if( double.TryParse( InputStrings[2], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out newValue ) == true )
                        storHDist = newValue;

                    if( double.TryParse( InputStrings[4], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out newValue ) == true )
                        storVDist = newValue;
                }
                catch { }

                string storDirection = "";
                try { 
                    string[] newLines = this.BUT_ChangeSide.Text.Split( '\n' );
                    storDirection = newLines[1]; 
                } catch( Exception ex ){ }

                // Editdialog starten
                using( FRM_Distance_Correction dCorrection = new FRM_Distance_Correction(storHDist.ToString(),storVDist.ToString(),storDirection) )
                {
                    dCorrection.DesktopLocation = new Point(800, 800);
                    if( dCorrection.ShowDialog() != DialogResult.OK )
                    {
                        dCorrection.Dispose();
                        return;
                    }

                    // die Eingabe negieren
                    if( !Double.TryParse( dCorrection.HDist, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out storHDist ) )
                    {
                        using( ObmenoMessageBox obmenoDia = new ObmenoMessageBox( MsgTitle.Error,
                            ButLayout.OK,
                            zendeNia.Global.Cl_Global.m_clResources.Translate( "ERR_FalschesEingabeFormat", "Falsches Eingabeformat" ),
                            new Point( 0, 0 ), new Size( 720, 560 ),
                            zendeNia.Global.Cl_Global.LanguageObmeno ) )
                        {
                            if( obmenoDia.ShowDialog() == DialogResult.OK )
                                obmenoDia.Dispose();
                        }
                        return;
                    }

                    if( !Double.TryParse( dCorrection.VDist, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out storVDist ) )
                    {
                        using( ObmenoMessageBox obmenoDia = new ObmenoMessageBox( MsgTitle.Error,
                            ButLayout.OK,
                            zendeNia.Global.Cl_Global.m_clResources.Translate( "ERR_FalschesEingabeFormat", "Falsches Eingabeformat" ),
                            new Point( 0, 0 ), new Size( 720, 560 ),
                            zendeNia.Global.Cl_Global.LanguageObmeno ) )
                        {
                            if( obmenoDia.ShowDialog() == DialogResult.OK )
                                obmenoDia.Dispose();
                        }

                        return;
                    }

                    storDirection = dCorrection.Direction;
                    if( storHDist == 0 && storVDist == 0 )
                    {
                        BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(
                        zendeNia.Global.Cl_Global.m_clResources.Translate(
                            "FRM_Navi_BUT_DefineDistanceEmpty", "Abstände"
                        )
                        );
                        BUT_DistanceDefine.BackColor = Color.White;
                        BUT_ChangeSide.Text = CL_aldenorString.DefLinesCrLf(
                        zendeNia.Global.Cl_Global.m_clResources.Translate(
                            "FRM_Navi_BUT_ChangeSide", "Seite|wechseln"
                        )
                        );

                    }
                    else
                    {
                        string hDistString = string.Format( this.cultInfo.NumberFormat, "{0:F2}", storHDist );
                        string vDistString = string.Format( this.cultInfo.NumberFormat, "{0:F2}", storVDist );
                        BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(
                            string.Format(
                                this.cultInfo.NumberFormat,
                                zendeNia.Global.Cl_Global.m_clResources.Translate(
                                "FRM_Navi_BUT_DefineDistance",
                                "L: {0}|H: {1}"
                                ),
                                hDistString,
                                vDistString
                        )
                        );

                        BUT_DistanceDefine.BackColor = Color.FromArgb( 226, 0, 26 );
                        BUT_ChangeSide.Text = CL_aldenorString.DefLinesCrLf(
                        zendeNia.Global.Cl_Global.m_clResources.Translate(
                            "FRM_Navi_BUT_ChangeSide", "Seite|wechseln"
                        )
                        );
                    }
                    dCorrection.Dispose();
                }

                m_clOffsetParameter.m_csLayer = "GalvoNix_4Offset";
                m_clOffsetParameter.m_dPenWidth = 0.1;
                m_clOffsetParameter.m_dHorizDist = storHDist;
                m_clOffsetParameter.m_dVertDist = storVDist;
                m_clOffsetParameter.m_bDoLinksVomPolygon = false;
                m_clOffsetParameter.m_nColorIndex = m_VdColor["blue"];
                if( storHDist < 0 )
                {
                    m_clOffsetParameter.m_bDoLinksVomPolygon = true;
                    m_clOffsetParameter.m_dHorizDist = -m_clOffsetParameter.m_dHorizDist;
                }else
                {
                    m_clOffsetParameter.m_bDoLinksVomPolygon = false;
                }
                // Offset auch im Zustandsobkekt ändern
                if( m_BaggerConfig.Attributes.Typ == MaschinenTyp.MTL_ControlPS1_MTL_Pilot ) TelvaLix.Control.brokerCallBack.pipeProxy.SetOffset( m_clOffsetParameter.m_dHorizDist, m_clOffsetParameter.m_dVertDist );
                if( m_vdHndlPickedFigure == null ) return;
                if( !IstRover )
                    m_clBaseMaschine.ChangeOffsetOfSelectedFigure( m_clOffsetParameter );
                else
                    m_clRover.ChangeOffsetOfSelectedFigure( m_clOffsetParameter );

                m_clBaseUnit.ViewStatus.UpdateLayerStatusOfAllViews( m_vdDocument1, m_eAktView );
            }
        }

        /// <summary>
        /// Seite wechseln.
        /// </summary>
        private void BUT_ChangeSide_Click(object sender, System.EventArgs e)
        {
            double storHDist, storVDist, newValue;
            char[] delimiterChars = { ' ', '\n', '\r' };

            storHDist = 0;
            storVDist = 0;

            this.ButtonsMessenAdjust( measurementMode.None, false);
            
            try
            {
                string[] InputStrings = BUT_DistanceDefine.Text.Split( delimiterChars, StringSplitOptions.RemoveEmptyEntries );

                if( double.TryParse( InputStrings[1], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out newValue ) == true )
                    storHDist = newValue;

                if( double.TryParse( InputStrings[3], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out newValue ) == true )
                    storVDist = newValue;
            }
            catch { }

            storHDist = -storHDist;

            string hDistString = string.Format( this.cultInfo.NumberFormat, "{0:F2}", storHDist );
            string vDistString = string.Format( this.cultInfo.NumberFormat, "{0:F2}", storVDist );
            BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(
                string.Format(
                    this.cultInfo.NumberFormat,
                    zendeNia.Global.Cl_Global.m_clResources.Translate(
                    "FRM_Navi_BUT_DefineDistance",
                    "L: {0}|H: {1}"
                    ),
                    hDistString,
                    vDistString
            )
            );
            
            if( storHDist == 0 && storVDist == 0 )
                BUT_DistanceDefine.BackColor = Color.White;
            else
            {
                this.m_clBaseUnit.ChangeSideOfSelectedFigure( m_clOffsetParameter );
            }
        }

        /// <summary>
        /// Umschaltung 2D/3D oder letzter Punkt des gerade erstellten Linienzugs löschen.
        /// </summary>
        private void BUT_2D_3D_Click(object sender, System.EventArgs e)
        {
            // Falls die Digitalisierung von Linien aktiv ist, soll der letzte Punkt gelöscht werden                        
            if (m_bDigiLine)
            {
                if (BUT_2D_3D.Text ==
                  CL_aldenorString.DefLinesCrLf(
                  zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineClose", "Linienzug|schließen")))
                {
                    try 
                    { 
                        LineEnd(true); 
                    }
                    catch ( System.Exception )
                    {
                        return;
                    }

                    //wenn erfolgreich wird der Knopf wieder auf den normalen Modus zurückgesetzt.                  
                    BUT_2D_3D.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_2D3D", "2D/3D");
                    DisableCustomButton(BUT_2D_3D, buttonChange.Weak);
                    BUT_2D_3D.Visible = false;
                    BUT_Dgm1.Visible = false;
                    BUT_Dgm2.Visible = false;

                    this.pointsOfLineRedoStack.Clear();
                    this.pointsOfLineUndoStack.Clear();
                    this.m_curNrOfPointsInLine = 0;

                    showLineSetButtons( false );

                }

            }
            // Falls ein Punkt verwendet wird, soll die Höhenkorrektur geändert werden
            else if (PointLineSelectActive && m_selectedObjsType == measurementMode.Point)
            {
                // reset den Höhenoffset wenn schon definiert.
                if (m_HoehenOffset != 0)
                {
                    using (ObmenoMessageBox dia = new ObmenoMessageBox( MsgTitle.Information,
                         ButLayout.YesNo,
                         CL_aldenorString.DefLinesCrLf( zendeNia.Global.Cl_Global.m_clResources.Translate( "MSG_HoehenOffsetReset", "Sind Sie sicher,|dass Sie den Höhenoffset|zurücksetzen wollen?" ) ),
                         new Point( 50, 50 ), new Size( 720, 560 ),
                         zendeNia.Global.Cl_Global.LanguageObmeno ))
                    {
                    if (dia.ShowDialog() == DialogResult.Cancel)
                    {
                        dia.Dispose();
                        return;
                    }
                    }
                    BUT_2D_3D.Text = "Höhen\nKorrektur";
                    EnableCustomButton(BUT_2D_3D, buttonChange.Strong);
                    m_HoehenOffset = 0;
                }else
                {
                    using (ObmenoMessageBox dia = new ObmenoMessageBox( MsgTitle.Information,
                         ButLayout.YesNo,
                         CL_aldenorString.DefLinesCrLf( zendeNia.Global.Cl_Global.m_clResources.Translate( "MSG_HoehenOffsetAnpassen", "Sind Sie sicher,|dass Sie den Höhenoffset|anpassen wollen?" ) ),
                         new Point( 50, 50 ), new Size( 720, 560 ),
                         zendeNia.Global.Cl_Global.LanguageObmeno ))
                    {
                    if (dia.ShowDialog() == DialogResult.Cancel)
                    {
                        dia.Dispose();
                        return;
                    }
                }
                    if (!IstRover)
                        m_HoehenOffset = m_clBaseMaschine.ActualEquipmentReferencePoint.Z - m_clPoint.Z;
                    else
                        m_HoehenOffset = m_clRover.DeltaHeightToSelectedFigure(0);
                    if (m_HoehenOffset != 0)
                    {
                        BUT_2D_3D.Text = string.Format(this.cultInfo.NumberFormat,
                            "Höhen\nKorrektur: {0:F3}m",
                            m_HoehenOffset);
                        BUT_2D_3D.BackColor = Color.FromArgb(226, 0, 26);
                    }
                }
            }
            // Falls ncihts andres aktiv ist, soll 'HoehenOffset' gereset werden
            else
            {
                if (m_HoehenOffset != 0)
                {
                    using (ObmenoMessageBox dia = new ObmenoMessageBox( MsgTitle.Information,
                         ButLayout.YesNo,
                         CL_aldenorString.DefLinesCrLf( zendeNia.Global.Cl_Global.m_clResources.Translate( "MSG_HoehenOffsetReset", "Sind Sie sicher,|dass Sie den Höhenoffset|zurücksetzen wollen?" ) ),
                         new Point( 50, 50 ), new Size( 720, 560 ),
                         zendeNia.Global.Cl_Global.LanguageObmeno ))
                    {
                    if (dia.ShowDialog() == DialogResult.Cancel)
                    {
                        dia.Dispose();
                        return;
                    }
                    }
                    BUT_2D_3D.Text = "Höhen\nKorrektur";
                    EnableCustomButton(BUT_2D_3D, buttonChange.Strong);
                    m_HoehenOffset = 0;
                }
            }
        }//private void BUT_2D_3D_Click(object sender, System.EventArgs e)

        #region //Kameraansichtwechsel
        /// <summary>
        /// 3D-Ansicht.
        /// </summary>
        private void BUT_View3D_Click(object sender, EventArgs e)
        {
            if (!IstRover) m_clBaseMaschine.SetFlag_DrawSpurInterpoliert( false );
            ChangeToView( eView.Start_3D, m_clBaseUnit.ViewStatus.ActiveViewportID, true );
        }

        /// <summary>
        /// Draufsicht.
        /// </summary>
        private void BUT_ViewTop_Click(object sender, EventArgs e)
        {
            if (!IstRover) m_clBaseMaschine.SetFlag_DrawSpurInterpoliert( false );
            ChangeToView( eView.Top, m_clBaseUnit.ViewStatus.ActiveViewportID, true );
        }

        /// <summary>
        /// Draufsicht in Jahrtrichtung.
        /// </summary>
        private void BUT_ViewTopForward_Click(object sender, EventArgs e)
        {
            if (!IstRover) m_clBaseMaschine.SetFlag_DrawSpurInterpoliert( false );
            ChangeToView( eView.Top_Forward, m_clBaseUnit.ViewStatus.ActiveViewportID, true );
        }

        /// <summary>
        /// Seitenansicht in Längsrichtung.
        /// </summary>
        private void BUT_ViewLaengs_Click(object sender, EventArgs e)
        {
            if (!IstRover) m_clBaseMaschine.SetFlag_DrawSpurInterpoliert( true );
            ChangeToView( eView.Crosswise, m_clBaseUnit.ViewStatus.ActiveViewportID, true );
        }

        /// <summary>
        /// Seitenansicht in Querrichtung
        /// </summary>
        private void BUT_ViewQuer_Click(object sender, EventArgs e)
        {
            if (!IstRover) m_clBaseMaschine.SetFlag_DrawSpurInterpoliert( true );
            ChangeToView( eView.Lengthwise, m_clBaseUnit.ViewStatus.ActiveViewportID, true );
        }
        #endregion //Kameraansichtwechsel

        #endregion //Methoden (Event-Handler)
        #endregion //Methoden (Event-Handler) aus allen Klassen
    }//public partial class FRM_Navi
}//namespace garviLor
