/*
 * Part of the main navigation form. A timer handler runs a fixed series of checks on each tick:
 * GNSS accuracy, the upper carriage's cross tilt, whether heading and pitch are available, and
 * whether position data has gone missing. Each check adds or removes an entry in the shared
 * NaviWarning set, and any new warning opens the detail panel (splitContainer1.Panel2). Every Add
 * or Remove reassigns m_actWarning, so the last check that runs in a tick decides its value.
 * Separate routines write excavator geometry to a tracing window, load points, lines, fix points
 * and stake-out points from files and draw them into m_vdDocument1, and export m_allPointsAndLines
 * as CSV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;


using aldenor.Tools;
using jaltaVan;
using zendeNia;
using zendeNia.Global;
using zendeNia.GNSS;
using talreLia;
using obmeno.PaL;
using obmeno.Util;
using GalvoNix;
using Util;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

using OBMENOMessageBoxen;


namespace garviLor
{
	/// <summary>
	/// Hautpansicht. 
	/// </summary>
	public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
	{
		/// <summary>
		/// Timer handler that runs the checks in a fixed order. Which checks run depends on
		/// m_workingMode and IstRover. Each check that still holds adds its warning again, and each
		/// check that passes removes its warnings and calls CheckAllWarnings.
		/// </summary>
		private void m_t_Tick(object sender, EventArgs e)
		{
			// Any exception is caught below and only its message is logged, so one failing tick
			// never escapes the timer event and the next tick runs normally.
			try
			{
				if (Cl_Global.LoggingEnabled)
					Logger.writeToLogFile("WorkingMode: " + Enum.GetName(typeof(eWorkingMode), m_workingMode));
				// While the start mode flag is set, every check is skipped, including the mode
				// logging above, which has already run.
				if (Cl_Global.NaviWorkingStartMode) return;

				// Genauigkeit zu gering
				if (m_workingMode != eWorkingMode.noSensors &&
					m_workingMode != eWorkingMode.joystick &&
					m_workingMode != eWorkingMode.hybrid &&
					m_workingMode != eWorkingMode.nothing &&
					m_workingMode != eWorkingMode.noGnss)
				{
					  // Raises the plain accuracy warning if any of the three standard deviations
					  // (latitude, longitude or altitude) is NaN.
					  if (!((!double.IsNaN(Cl_GNSS_Com.LastGST().sdev_longitude)) &&
							(!double.IsNaN(Cl_GNSS_Com.LastGST().sdev_latitude))) ||
						(double.IsNaN(Cl_GNSS_Com.LastGST().sdev_altitude)))
					{
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Limit, Cl_Global.m_clResources.Translate("MSG_GenauigkeitUngenügend", "Genauigkeit ungenügend"));
						SetSplitcontainerDetails();
						splitContainer1.Panel2Collapsed = false;
					}
					else if (
						(Math.Sqrt(Math.Pow(Cl_GNSS_Com.LastGST().sdev_latitude, 2) + Math.Pow(Cl_GNSS_Com.LastGST().sdev_longitude, 2)) > Cl_Global.GPS_Genauigkeit.Limit ||
						(Cl_GNSS_Com.LastGST().sdev_altitude) > Cl_Global.GPS_Genauigkeit.Limit))
					{
						// Horizontal deviation is the root of the summed squares of the latitude
						// and longitude deviations, and altitude is compared on its own. Example:
						// 0.03 and 0.04 give H 0.05, which exceeds a limit of 0.04, so the message
						// ends with "! H: 0.05 V: …".
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Limit, Cl_Global.m_clResources.Translate("MSG_GenauigkeitUngenügend", "Genauigkeit ungenügend") + string.Format(cultInfo.NumberFormat, "! H: {0:F2} V: {1:F2}", Math.Sqrt(Math.Pow(Cl_GNSS_Com.LastGST().sdev_latitude, 2) + Math.Pow(Cl_GNSS_Com.LastGST().sdev_longitude, 2)), Cl_GNSS_Com.LastGST().sdev_altitude));
						SetSplitcontainerDetails();
						splitContainer1.Panel2Collapsed = false;
					}
					else if (
						(m_workingMode == eWorkingMode.all ||
						m_workingMode == eWorkingMode.noSensors) &&
						(Cl_GNSS_Com.LastGST().sdev_latitude == 0) && (Cl_GNSS_Com.LastGST().sdev_longitude == 0) && (Cl_GNSS_Com.LastGST().sdev_altitude == 0) &&
						Cl_GNSS_Com.LastGGA().SatelliteCount < 10
						)
					{
						// Three deviations of exactly zero together with fewer than 10 satellites
						// are treated as an invalid reading rather than as perfect accuracy.
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Genauigkeit_00, CL_aldenorString.DefLinesCrLf(
							Cl_Global.m_clResources.Translate("NaviWarn_AccuracyValInvalid", "Genauigkeit ungenügend!\r\nempfangener Wert H: 0.00 V: 0.00 ist ungültig!")));
						SetSplitcontainerDetails();
						splitContainer1.Panel2Collapsed = false;
					}
					else
					{
						// Both accuracy warnings are cleared only when none of the three cases
						// above applies.
						if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Genauigkeit_00))
							m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Genauigkeit_00);
						if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Limit))
							m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Limit);

						CheckAllWarnings();
					}
				}

				// The tilt check runs only on a machine that is not a rover.
				if (!IstRover &&
					m_workingMode != eWorkingMode.noSensors &&
					m_workingMode != eWorkingMode.nothing && m_workingMode != eWorkingMode.noSensors)
				{
					// Überstand / Starke Neigung
					double dtmp = Math.Abs(m_dWklOberwagenQuersensor);
					// Warns when the absolute tilt lies between 15° and 60° from either level
					// orientation (0°/360° or 180°), on either side, with all bounds exclusive.
					if ((dtmp > 15 && dtmp < 60) ||
						(dtmp <345 && dtmp > 300) ||
						(dtmp > 195 && dtmp < 240) ||
						(dtmp < 165 && dtmp > 120))
					{
						double dTmpVal = 0;
						// Folds the raw angle into a deviation from level. Examples: 20 gives 20,
						// 340 gives 360−340 = 20, 200 gives 200−180 = 20, and 160 gives 180−160 =
						// 20.
						if ((dtmp > 10 && dtmp < 60) ||
							(dtmp < 350 && dtmp > 300))
							dTmpVal = (dtmp < 60) ? dtmp : (360 - dtmp);
						else
							dTmpVal = (dtmp <240) ? dtmp - 180 : 180 - dtmp;
						string cTmp = string.Format(cultInfo.NumberFormat, "{0:F2}", dTmpVal);
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Querneigung_Oberwagen, 
							CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("NaviWarn_zuGrosseNeigung", "Achtung! Zu große Neigung kann Genauigkeit beeinträchtigen.\r\nQuerneigung Oberwagen =  {0}° > 15°"), cTmp)));
						SetSplitcontainerDetails();
						splitContainer1.Panel2Collapsed = false;
						Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "Achtung! Zu große Neigung kann Genauigkeit beeinträchtigen.\r\n\r\nQuerneigung Oberwagen =  |{0:F2}°| > 15°", dTmpVal));
					}
					else
					{
						if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Querneigung_Oberwagen))
							m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Genauigkeit_Querneigung_Oberwagen);
						CheckAllWarnings();
					}
				}
				if (m_workingMode != eWorkingMode.noSensors &&
					m_workingMode != eWorkingMode.hybrid &&
					m_workingMode != eWorkingMode.joystick &&
					m_workingMode != eWorkingMode.nothing && m_workingMode != eWorkingMode.noSensors &&
					!IstRover)
				{
					// Heading and pitch are checked only when all sensors are in use (not
					// noSensors, hybrid, joystick or nothing) and the machine is not a rover.
					double dTmp = Cl_GNSS_Com.LastHeading().HeadingValue;
					// A value equal to the parser's nullHead sentinel means no heading was
					// received. double.Equals, unlike ==, also treats NaN as equal to NaN.
					if (dTmp.Equals(Cl_GPPPM_Parser.nullHead.HeadingValue))
					{
						// Remembers whether Heading was already the current warning. The panel is
						// then opened and the event logged only when it becomes current, not again
						// on every tick while it lasts.
						bool bPreviousHeadingposistatus = (m_actWarning.reason == zendeNia.Warnings.eReasonForWarning.Heading);
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Heading, string.Empty);
						if (m_actWarning.reason == zendeNia.Warnings.eReasonForWarning.Heading && (!bPreviousHeadingposistatus))
						{
							SetSplitcontainerDetails();
							splitContainer1.Panel2Collapsed = false;
							Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "Kein Heading verfügbar!\r\n"));
						}
					}
					else
					{
						if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Heading))
							m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Heading);
						CheckAllWarnings();
					}


					// Pitch uses the same pattern as heading, with the nullHRP sentinel and its
					// own warning reason.
					dTmp = Cl_GNSS_Com.LastHRP().pitch;
					if (dTmp.Equals(Cl_GPPPM_Parser.nullHRP.pitch))
					{
						bool bPreviousHeadingposistatus = (m_actWarning.reason == zendeNia.Warnings.eReasonForWarning.Pitch);
						m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Pitch, string.Empty);
						if (m_actWarning.reason == zendeNia.Warnings.eReasonForWarning.Pitch && (!bPreviousHeadingposistatus))
						{
							SetSplitcontainerDetails();
							splitContainer1.Panel2Collapsed = false;
							Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, "Keine Schildneigung verfügbar!\r\n"));
						}
					}
					else
					{
						if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Pitch))
							m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Pitch);
						CheckAllWarnings();
					}
				}

				// The position data check runs only in the noSensors and all modes.
				if (m_workingMode == eWorkingMode.noSensors || 
					m_workingMode == eWorkingMode.all)
				{
					string cTmp = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("WARN_KeinePositionsdaten", "Keine Positionsdaten verfügbar!"));
					// m_counter_GgaPosition_Empty is maintained outside this handler. Above 80 a
					// position-data warning is raised, and above 600 the message gains a second
					// line asking the user to check the location or restart the receiver.
					if (m_counter_GgaPosition_Empty > 80)
					{
						if (m_counter_GgaPosition_Empty > 600)
						{
							// The longer two-part message is shown with the 24 pt font, while the
							// other warnings in this block use 27.75 pt.
							TxtBox_Genauigkeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F,
				System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
							cTmp += CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("WARN_StandortUeberpruefen", "Bitte Standort überprüfen, ggfs. Receiver neu starten!"));
							m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.Positionsdaten, cTmp);
							SetSplitcontainerDetails();
							splitContainer1.Panel2Collapsed = false;
						}
						else
						{
							TxtBox_Genauigkeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F,
				System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
							// Counts from 81 to 600 use the PositionsdatenSerious reason with only
							// the first message line.
							m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.PositionsdatenSerious, cTmp);
							SetSplitcontainerDetails();
							splitContainer1.Panel2Collapsed = false;
						}
						Logger.writeToLogFile(cTmp);
					}
					else
					{
						// With recent position data, anything other than the exact string "fixed"
						// as the correction status raises NoFixed. The comparison is
						// case-sensitive.
						if (!Cl_Global.GPS_Korrekturdaten.SymVal.Equals("fixed"))
						{
							TxtBox_Genauigkeit.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F,
			System.Drawing.FontStyle.Bold,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
							m_actWarning = zendeNia.Warnings.NaviWarning.Add(zendeNia.Warnings.eReasonForWarning.NoFixed, string.Empty);
							SetSplitcontainerDetails();
							splitContainer1.Panel2Collapsed = false;
						}
						else
						{
							// Only a "fixed" status with recent data clears all three
							// position-related warnings.
							if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.Positionsdaten))
								m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.Positionsdaten);
							if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.PositionsdatenSerious))
								m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.PositionsdatenSerious);
							if (zendeNia.Warnings.NaviWarning.IsActive(zendeNia.Warnings.eReasonForWarning.NoFixed))
								m_actWarning = zendeNia.Warnings.NaviWarning.Remove(zendeNia.Warnings.eReasonForWarning.NoFixed);
							CheckAllWarnings();
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Logger.writeToLogFile("m_t_Tick: " + ex.Message);
			}
		}


		/// <summary>
		/// Appends one line per value to m_FrmIO_Tracing: raw points of the boom, stick and bucket,
		/// then plan distances (X/Y only) with height differences between consecutive joints. The
		/// VA line appears only when the configuration has the adjustable boom.
		/// </summary>
		private void TracingOdActualData(Cl_Excavator clBagger)
		{
			string cTmp = string.Format("Ausleger1 Pos1: ({0:F3}, {1:F3}, {2:F3})", clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y, clBagger.Ausleger1.Position1.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);
			cTmp = string.Format("Ausleger2 Pos1: ({0:F3}, {1:F3}, {2:F3})", clBagger.Ausleger1.Position2.X, clBagger.Ausleger1.Position2.Y, clBagger.Ausleger1.Position2.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);
			cTmp = string.Format(cultInfo.NumberFormat, "Stiel Pos1: ({0:F3}, {1:F3}, {2:F3})", clBagger.Stiel.Position1.X, clBagger.Stiel.Position1.Y, clBagger.Stiel.Position1.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);
			cTmp = string.Format(cultInfo.NumberFormat, "Stiel Pos2: ({0:F3}, {1:F3}, {2:F3})", clBagger.Stiel.Position2.X, clBagger.Stiel.Position2.Y, clBagger.Stiel.Position2.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);
			cTmp = string.Format(cultInfo.NumberFormat, "Löffel Pos1: ({0:F3}, {1:F3}, {2:F3})", clBagger.EquipmentBase.ActualReferencePoint.X, clBagger.EquipmentBase.ActualReferencePoint.Y, clBagger.EquipmentBase.ActualReferencePoint.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);
			cTmp = string.Format("Löffel Mitte: ({0:F3}, {1:F3}, {2:F3})", clBagger.EquipmentBase.ActualMidPoint.X, clBagger.EquipmentBase.ActualMidPoint.Y, clBagger.EquipmentBase.ActualMidPoint.Z);
			m_FrmIO_Tracing.AppendLine(cTmp);

			// Boom line: plan distance between the boom's two points, and the second point's Z
			// minus the first.
			cTmp = string.Format(cultInfo.NumberFormat, "AL:    Dist AB1<->AB2  {0:F3},   Diff Height: {1:F3}",
				Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y,
				clBagger.Ausleger1.Position2.X, clBagger.Ausleger1.Position2.Y),
				(clBagger.Ausleger1.Position2.Z - clBagger.Ausleger1.Position1.Z));
			m_FrmIO_Tracing.AppendLine(cTmp);


			// VA-Position1 & PositionVA2 beschreiben nicht den ausgefahrenen Bereich
			if (m_BaggerConfig.Attributes.Verstellausleger)
			{
				cTmp = string.Format(cultInfo.NumberFormat, "VA:    Dist AB1<->AB2  {0:F3},   Diff Height: {1:F3}",
					Distance(clBagger.Ausleger2.Position1.X, clBagger.Ausleger2.Position1.Y,
					clBagger.Ausleger2.Position2.X, clBagger.Ausleger2.Position2.Y),
					(clBagger.Ausleger2.Position2.Z - clBagger.Ausleger2.Position1.Z));
				m_FrmIO_Tracing.AppendLine(cTmp);
			}

			// '+' when the stick's second point lies farther in plan from the boom base
			// (Ausleger1.Position1) than its first point, otherwise '-'. The sign is printed
			// before the stick length.
			char cDirection = (Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y, clBagger.Stiel.Position1.X, clBagger.Stiel.Position1.Y) <
				Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y, clBagger.Stiel.Position2.X, clBagger.Stiel.Position2.Y)) ? '+' : '-';
			cTmp = string.Format(cultInfo.NumberFormat, "St:     Dist St1<->St2    {0} {1:F3},    Diff Height: {2:F3}", cDirection.ToString(),
				Distance(clBagger.Stiel.Position1.X, clBagger.Stiel.Position1.Y,
				clBagger.Stiel.Position2.X, clBagger.Stiel.Position2.Y),
				(clBagger.Stiel.Position2.Z - clBagger.Stiel.Position1.Z));
			m_FrmIO_Tracing.AppendLine(cTmp);


			// Same sign rule for the stick end versus the bucket midpoint, both measured from the
			// boom base.
			cDirection = (Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y, clBagger.Stiel.Position2.X, clBagger.Stiel.Position2.Y) <
				Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y, clBagger.EquipmentBase.ActualMidPoint.X, clBagger.EquipmentBase.ActualMidPoint.Y)) ? '+' : '-';
			cTmp = string.Format(cultInfo.NumberFormat, "SL:     Dist St2<->LSpM      {0} {1:F3},    Diff Height: {2:F3}", cDirection.ToString(),
				Distance(clBagger.Stiel.Position2.X, clBagger.Stiel.Position2.Y,
				clBagger.EquipmentBase.ActualMidPoint.X, clBagger.EquipmentBase.ActualMidPoint.Y),
				(clBagger.EquipmentBase.ActualMidPoint.Z - clBagger.Stiel.Position2.Z));
			m_FrmIO_Tracing.AppendLine(cTmp);

			cTmp = string.Format(cultInfo.NumberFormat, "AZ:    Dist AB1<->LSpM  {0:F3},   Diff Height: {1:F3}",
				Distance(clBagger.Ausleger1.Position1.X, clBagger.Ausleger1.Position1.Y,
				clBagger.EquipmentBase.ActualMidPoint.X, clBagger.EquipmentBase.ActualMidPoint.Y),
				(clBagger.EquipmentBase.ActualMidPoint.Z - clBagger.Ausleger1.Position1.Z));
			m_FrmIO_Tracing.AppendLine(cTmp);
			// Unlike the lines above, this span includes the height difference, because it uses
			// the 3D distance from the boom base to the bucket midpoint.
			cTmp = string.Format(cultInfo.NumberFormat, "AZ3d:    3d-Spannmaß AB1<->LSpM  {0:F3}",
				Distance3d(clBagger.Ausleger1.Position1, clBagger.EquipmentBase.ActualMidPoint));
			m_FrmIO_Tracing.AppendLine(cTmp);
			// Absolute height difference between the left and right bucket reference points.
			cTmp = string.Format(cultInfo.NumberFormat, "LlLr:    vDist Lspl<->LSpR  {0:F3}",
				Math.Abs(clBagger.EquipmentBase.ReferencepointLeft.Z - clBagger.EquipmentBase.ReferencepointRight.Z));
			m_FrmIO_Tracing.AppendLine(cTmp);
		}

		

		/// <summary>
		/// Loads the points-and-lines XML for the current trade (Gewerk), records point coordinates
		/// for cross comparison if needed, and draws points and lines into m_vdDocument1. If the
		/// file does not exist, the method returns early and the barge line lookup does not run
		/// either.
		/// </summary>
		internal void InsertPointsAndLines()
		{
			// Makes sure an instance exists, even if the file below is missing, so later callers
			// such as SavePointsAndLinesAsCsv find a container.
			if (m_allPointsAndLines == null) m_allPointsAndLines = new CL_obmenoPointsAndLines(CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFullFileName(GalvoNix.CL_Gewerk.eFile.PointAndLines));

			if (!File.Exists(CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFullFileName(GalvoNix.CL_Gewerk.eFile.PointAndLines))) return;
			try
			{
				// The deserialized object replaces the instance created above. FullFileName is
				// then set on this new instance.
				m_allPointsAndLines = Cl_XmlSerDeser<CL_obmenoPointsAndLines>.DeserializeXMLFile(CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFullFileName(GalvoNix.CL_Gewerk.eFile.PointAndLines), ref Cl_Global.m_doNotSaveXmls);
				m_allPointsAndLines.FullFileName = CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFullFileName(GalvoNix.CL_Gewerk.eFile.PointAndLines);
				// Point X/Y pairs are collected in m_xyComparer only when a DGM cross medium is
				// selected.
				if (dgmCrossMedium != eDgmCrossMedium.none)
					foreach (KeyValuePair<int, CL_obmenoPoint> KVP in m_allPointsAndLines.Points.PointEntries)
					{
						m_xyComparer.Add(new Point2D()
						{
							x = KVP.Value.obmenoPoint.X,
							y = KVP.Value.obmenoPoint.Y
						});
					}

				// Points and lines are drawn under the application name with the "PointsAndLines"
				// key.
				m_allPointsAndLines.Points.Draw(m_vdDocument1, m_obmenoPointManager, CL_GalvoNix_Global.m_clPointSymbols, CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
				m_allPointsAndLines.Lines.Draw(m_vdDocument1, CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
			}
			catch (Exception ex)
			{
				Logger.writeToLogFile("Fehler beim Laden von PaL " + ex);
			}

			// On an excavator with a barge, the first line whose description is exactly
			// "Removable" becomes tempLine. tempLinePresent is only ever set to true here, never
			// reset.
			if (IstBaggerWithPrahm)
			{
				tempLine = null;
				tempLine = m_allPointsAndLines.Lines.LineEntries.Values.ToList<CL_obmenoLine>().Find(o => o.Attributes.Description == "Removable");
				if (tempLine != null) tempLinePresent = true;
			}
		}

		/// <summary>
		/// Loads fix points and stake-out points into one shared container and draws each group
		/// under its own XData id. Each group has its own try block, so a failure in one still lets
		/// the other load.
		/// </summary>
		private void InsertFixPoints()
		{
			// A new container is rooted at the application's startup folder only if none exists
			// yet, so repeated calls reuse the same container.
			if (m_allFixAndStakeOutPoints == null) m_allFixAndStakeOutPoints = new CL_obmenoFixAndStakeOutPoints(Application.StartupPath);
			try
			{
				string cFilename = System.IO.Path.Combine(CL_GalvoNix_Global.m_clUserConfig.Baustelle.Path, CL_GalvoNix_Global.m_clUserConfig.Baustelle.Festpunkte);
				// Fix points are read only from an existing file whose extension is exactly ".csv"
				// or ".koo", compared case-sensitively. Draw runs even when nothing was read.
				if (File.Exists(cFilename) && (Path.GetExtension(cFilename) == ".csv" || Path.GetExtension(cFilename) == ".koo"))
				{
					string csSeparator = String.Empty;
					bool bReadInCSV = m_allFixAndStakeOutPoints.ReadCsv(cFilename, eDateMode.UnkownImportType, eOBMENO_XDataID.OBMENO_xrecFixpointsFile);
				}
				m_allFixAndStakeOutPoints.Draw(m_vdDocument1, eOBMENO_XDataID.OBMENO_xrecFixpointsFile, CL_GalvoNix_Global.m_csApplicationName);
			}
			catch (Exception ex)
			{
				Logger.writeToLogFile("Fehler beim Laden der Festpunktet " + ex);
			}

			// Darstellung der Absteckpunkte wie Festpunkte
			try
			{
				// The stake-out point file comes from the current trade's configuration and is
				// read without any extension check.
				string cFilename = CL_GalvoNix_Global.m_clUserConfig.Gewerk.GetFullFileName(GalvoNix.CL_Gewerk.eFile.Absteckpunkte);
				if (File.Exists(cFilename))
				{
					string csSeparator = String.Empty;
					bool bReadInCSV = m_allFixAndStakeOutPoints.ReadCsv(cFilename, eDateMode.UnkownImportType, eOBMENO_XDataID.OBMENO_xrecStakeoutPointsFile);
				}

				m_allFixAndStakeOutPoints.Draw(m_vdDocument1, eOBMENO_XDataID.OBMENO_xrecStakeoutPointsFile, CL_GalvoNix_Global.m_csApplicationName);
			}
			catch (Exception ex)
			{
				Logger.writeToLogFile("Fehler beim Laden der Absteckpunkte " + ex);
			}
		}

		/// <summary>
		/// Writes the current points and lines as CSV into the folder of m_currGewerk. The file
		/// name comes from the PointsLines_FileName app setting.
		/// </summary>
		private void SavePointsAndLinesAsCsv()
		{
			string csPath = m_currGewerk.Path;
			string csFilename = System.Configuration.ConfigurationManager.AppSettings["PointsLines_FileName"];
			// The configured extension is replaced, for example "PaL.xml" becomes "PaL.csv". If
			// the setting is missing, the name becomes just ".csv".
			csFilename = Path.GetFileNameWithoutExtension(csFilename) + ".csv";
			csPath = Path.Combine(csPath, csFilename);

			// Nothing is written while no points-and-lines container has been created.
			if (m_allPointsAndLines != null)
				m_allPointsAndLines.WriteToCsv(csPath);
		}
	}
}
