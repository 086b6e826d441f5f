/*
 * Keeps a list of selected drawing figures (lines and points) for a VectorDraw document and treats
 * one of them as the current figure, which most single-figure calls act on. When no current figure
 * is set, those calls fall back to the first list item. When the list is empty, they clear the
 * current figure and return NaN or do nothing. CheckNearestSelectedFigure chooses the current
 * figure by distance to a left and a right reference point, and the two-point DrawRubberband
 * relies on that choice. Helper entities (the rubberband, orientation infinity lines and an
 * optional spur line) are tracked by handle fields, which are reset to null after deletion so the
 * next draw creates new entities. m_vdDocument starts null and is read by every call that touches
 * the drawing, so it has to be assigned before those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using aldenor.GEO;
using aldenor.VDRAW;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using obmeno.PaL.VDTools;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace talreLia
{
	public class CL_SelectedObjectCollection
	{
		#region FieldsAndProperties

		/// <summary>
		/// Figures in the order they were added; the nIndex overloads address this list directly.
		/// </summary>
		internal List<CL_SelectedFigure> m_liItems;
		internal List<CL_SelectedFigure> Items
		{
			get { return m_liItems; }
		}

		internal int Count
		{
			get { return m_liItems.Count; }
		}

		/// <summary>
		/// The setter overwrites the layer of the assigned parameter object with the
		/// selected-figure layer, so a null value throws. The stored parameter is handed to
		/// CL_SelectedLine.Create by the line Add overload.
		/// </summary>
		public CL_SelectedFigureParameter SelFigParameter
		{
			get { return m_clSelFigParameter; }
			set 
			{
				m_clSelFigParameter = value;
				m_clSelFigParameter.m_csLayer =CL_SelectedFigure.LayerOfSelectedFigure;

			}
		}

		/// <summary>
		/// These static layer names only forward to CL_SelectedFigure;
		/// SetVisibilityOfSelectedFigure freezes these layers per view.
		/// </summary>
		public static String LayerOfSelectedFigure
		{
			get { return CL_SelectedFigure.LayerOfSelectedFigure; }
		}

		public static String LayerOfSelectedFigureWithOffset
		{
			get { return CL_SelectedFigure.LayerOfSelectedFigureWithOffset; }
		}

		public static String LayerOfRubberband
		{
			get { return CL_SelectedFigure.LayerOfRubberband; }
		}

		public static String LayerOfOrientationLine_LW
		{
			get { return CL_SelectedFigure.LayerOfOrientationLine_LW; }
		}

		public static String LayerOfOrientationLine_CW
		{
			get { return CL_SelectedFigure.LayerOfOrientationLine_CW; }
		}
        
		/// <summary>
		/// Current figure: set by the Add overloads (except the radius overload), by
		/// CheckNearestSelectedFigure and by the first-item fallback in the single-figure methods.
		/// </summary>
		internal CL_SelectedFigure m_clAktSelectedFigure = null;
		internal vdDocument m_vdDocument = null;
		/// <summary>
		/// Passed by ref to the figure's DrawRubberband, which can fill or reuse it;
		/// DeleteRubberband resets it to null.
		/// </summary>
		internal vdHandle m_vdHndlRubberband = null;

		/// <summary>
		/// Orientation line handles. LW and CW hold the line on the offset polyline, or on the
		/// plain polyline when there is no offset. LW2 and CW2 hold the plain-polyline line when an
		/// offset polyline exists. LW3 holds the extra horizontal line drawn only in the Lengthwise
		/// view.
		/// </summary>
		internal vdHandle m_vdHDL_OrientationLine_LW = null;
		internal vdHandle m_vdHDL_OrientationLine_LW2 = null;
		internal vdHandle m_vdHDL_OrientationLine_LW3 = null;
		internal vdHandle m_vdHDL_OrientationLine_CW = null;
		internal vdHandle m_vdHDL_OrientationLine_CW2 = null;

		/// <summary>
		/// When true, DrawOrientationLine also draws a magenta line through the reference point
		/// along the direction. One handle serves all views.
		/// </summary>
		internal bool m_bDrawOrientationLineSpur = false;
		internal vdHandle m_vdHDL_OrientationLineSpur = null;

		// die aktuellen SelectedFigureParameter, als default uebernehmen
		internal CL_SelectedFigureParameter m_clSelFigParameter = new CL_SelectedFigureParameter();
        

		#endregion

		//.............................................................................
		internal CL_SelectedObjectCollection()
		{
			m_liItems = new List<CL_SelectedFigure>();
		}

		//------------------------------------------------------------------------------
		//		P U B L I C = = = = = = = = = = = = = = = = = = = = = = = = = = = = =


		//------------------------------------------------------------------------------
		public void Clear()
		{
			// Removes items from the front and calls ClearSelectedFigure on each before it leaves
			// the list. The collection is then reset and its helper entities are deleted.
			while (m_liItems.Count > 0)
			{
				m_liItems[0].ClearSelectedFigure();
				// loescht aktSelectedFigure...
				m_liItems.RemoveAt(0);
			}
			m_clAktSelectedFigure = null;
			DeleteRubberband();

			DeleteAllOrientationLines();
		}

		//------------------------------------------------------------------------------
		public bool Add(vdHandle vdHndlSelectedFigure, double dPenWidth, int nColorIndex, CL_aldenorPolyOffsetParameter clOffsetParameter)
		{
			CL_SelectedLine clSelectedLine;

			// When Create returns null, the method returns false and leaves both the list and the
			// current figure unchanged.
			if ((clSelectedLine = CL_SelectedLine.Create(m_vdDocument, vdHndlSelectedFigure, m_clSelFigParameter, clOffsetParameter))
				== null) return false;
			else
			{
				m_liItems.Add(clSelectedLine);
				m_clAktSelectedFigure = clSelectedLine;
				return true;
			}
		}

		//------------------------------------------------------------------------------
		public bool Add(vdHandle vdHndlSelectedFigure, Point3D clPoint)
		{
			// Always returns true and makes the new point the current figure.
			CL_SelectedPoint clSelectedPoint = CL_SelectedPoint.Create(m_vdDocument, vdHndlSelectedFigure, clPoint);

			m_liItems.Add(clSelectedPoint);
			m_clAktSelectedFigure = clSelectedPoint;
			return true;
		}

		//------------------------------------------------------------------------------
		public bool Add(vdHandle vdHndlSelectedFigure, Point3D clPoint, double dRadius, CL_aldenorPolyOffsetParameter clOffsetParameter)
		{
			// Unlike the two-argument point overload, this one leaves the current figure as it
			// was.
			CL_SelectedPoint clSelectedPoint = CL_SelectedPoint.Create(m_vdDocument, vdHndlSelectedFigure, clPoint, dRadius, clOffsetParameter);

			m_liItems.Add(clSelectedPoint);
			return true;
		}

		//------------------------------------------------------------------------------
		public bool CheckNearestSelectedFigure(Point3D clRefPointLeft, Point3D clRefPointRight, ref eEquipmentReference eAktReferencePointPosition, out Point3D clAktRefPoint)
		{

			// Tests both reference points against every figure and keeps the smallest distance.
			// Example: A gives left 3.0 and right 2.0, and B gives left 2.5 and right 4.0. A-left
			// (3.0) replaces MaxValue, A-right (2.0) replaces it, and both B values are larger.
			// The result is A, Right, with the right point copied to clAktRefPoint.
			clAktRefPoint = new Point3D();
			if (!(m_liItems.Count > 0)) 
			{
				m_clAktSelectedFigure = null;
				return false;
			}

			CL_SelectedFigure clSelFig = null;
			double dLotDist = double.MaxValue;
			double dNewLotDist=0;
			Point3D clLotPoint = new Point3D();

			bool result = false;
			// The current figure is reset before the search. If every distance is NaN, the method
			// returns false with no current figure and leaves eAktReferencePointPosition
			// untouched.
			m_clAktSelectedFigure = null;

			for(int index=0;index<m_liItems.Count;index++)
			{
				clSelFig=m_liItems[index];

				// jetzt werden das LotPunkt-Paar und die Lotdistanz ermittelt (linker und rechter Bezugspunkt)
				dNewLotDist = clSelFig.DistanceToSelectedFigure(clRefPointLeft, ref clLotPoint);
				// NaN distances are skipped. The comparison is strict, so on a tie the earlier
				// figure, or the left point of the same figure, is kept. clLotPoint is overwritten
				// by each call and is not returned.
				if (!double.IsNaN(dNewLotDist) && dNewLotDist < dLotDist)
				{
					eAktReferencePointPosition = eEquipmentReference.Left;
					dLotDist = dNewLotDist;
					m_clAktSelectedFigure = clSelFig;
					result = true;
					// Bezugspunkt braucht in Fkt DrawRubberband() nochmals durchgereicht werden, um die akt Ausrichtung zu bekommen
					clAktRefPoint.Set(clRefPointLeft);
				}
				dNewLotDist = clSelFig.DistanceToSelectedFigure(clRefPointRight, ref clLotPoint);
				if (!double.IsNaN(dNewLotDist) && dNewLotDist < dLotDist)
				{
					eAktReferencePointPosition = eEquipmentReference.Right;
					dLotDist = dNewLotDist;
					m_clAktSelectedFigure = clSelFig;
					result = true;
					clAktRefPoint.Set(clRefPointRight);
				}
			}
			return result;
		}

		//------------------------------------------------------------------------------
	
		public  virtual void ChangeSideOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On) 
		{
			if (!(m_liItems.Count > 0))
			{
				m_clAktSelectedFigure = null;
				return;
			}
			// Falls back to the first figure so a side change still applies when nothing was
			// picked as current.
			if (m_clAktSelectedFigure == null)
				m_clAktSelectedFigure = m_liItems[0];

			// Orientation lines are removed before the figure changes; they come back only through
			// a later DrawOrientationLine call.
			DeleteAllOrientationLines();

			m_clAktSelectedFigure.ChangeSideOfSelectedFigure(clOffsetParameter, bDGM_On);
		}

		/// <summary>
		/// An out-of-range index is ignored. This overload does not change the current figure.
		/// </summary>
		public virtual void ChangeSideOfSelectedFigure(int nIndex, CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On) 
		{ 
			if (nIndex < 0 || nIndex >= m_liItems.Count) return;

			DeleteAllOrientationLines();
			m_liItems[nIndex].ChangeSideOfSelectedFigure(clOffsetParameter, bDGM_On);
		}
		
	//------------------------------------------------------------------------------

		public void ChangeOffsetOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On, eView eAktView)
		{
			if (!(m_liItems.Count > 0))
			{
				m_clAktSelectedFigure = null;
				return;
			}
			if (m_clAktSelectedFigure == null)
				m_clAktSelectedFigure = m_liItems[0];

			DeleteAllOrientationLines();

			m_clAktSelectedFigure.ChangeOffsetOfSelectedFigure(clOffsetParameter, bDGM_On, eAktView);
		}

		public void ChangeOffsetOfSelectedFigure(int nIndex, CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On, eView eAktView)
		{
			// Same index rule as the side-change overload; the current figure stays as it was.
			if (nIndex < 0 || nIndex >= m_liItems.Count) return;

			DeleteAllOrientationLines();
			m_liItems[nIndex].ChangeOffsetOfSelectedFigure(clOffsetParameter, bDGM_On, eAktView);
		}
		
		/// <summary>
		/// Applies the same parameter to every figure. On an empty list, only the orientation lines
		/// are deleted.
		/// </summary>
		public void ChangeOffsetOfAllSelectedFigures(CL_aldenorPolyOffsetParameter clOffsetParameter, bool bDGM_On, eView eAktView)
		{
			DeleteAllOrientationLines();

			for (int ix = 0; ix < m_liItems.Count; ix++)
				m_liItems[ix].ChangeOffsetOfSelectedFigure(clOffsetParameter, bDGM_On, eAktView);
		}
	//------------------------------------------------------------------------------

		public double DeltaHeightToSelectedFigure(Point3D clAktPoint, double dVerticalOffset)
		{
			if (!(m_liItems.Count > 0))
			{
				m_clAktSelectedFigure = null;
				return double.NaN;
			}
			if (m_clAktSelectedFigure == null)
				m_clAktSelectedFigure = m_liItems[0];
			// The result is whatever the current figure computes; the collection adds NaN only for
			// the empty case.
			return m_clAktSelectedFigure.DeltaHeightToSelectedFigure(clAktPoint, dVerticalOffset);
		}
	//------------------------------------------------------------------------------

		public double DistanceToSelectedFigure(Point3D clRefPunkt, ref Point3D clLotPunkt)
		{
			if (!(m_liItems.Count > 0)) 
			{
				m_clAktSelectedFigure = null;
				return double.NaN;
			}
			if (m_clAktSelectedFigure == null)
				m_clAktSelectedFigure = m_liItems[0];
			// clLotPunkt is filled by the current figure, not chosen among all figures; use
			// CheckNearestSelectedFigure to pick the nearest one first.
			return m_clAktSelectedFigure.DistanceToSelectedFigure(clRefPunkt, ref clLotPunkt);
		}
		//------------------------------------------------------------------------------

		public double DistanceToSelectedFigure(double dRotation, Point3D clRefPunkt, ref Point3D clLotPunkt)
		{
			if (!(m_liItems.Count > 0)) 
			{
				m_clAktSelectedFigure = null;
				return double.NaN;
			}
			if (m_clAktSelectedFigure == null)
				m_clAktSelectedFigure = m_liItems[0];
			// Same as the overload above, with the rotation passed through to the figure.
			return m_clAktSelectedFigure.DistanceToSelectedFigure(dRotation, clRefPunkt, ref clLotPunkt);
		}

		//------------------------------------------------------------------------------

		public vdHandle DeleteRubberband() 
		{
			// The whole drawing is redrawn only when a rubberband existed. The returned handle is
			// always null, which lets callers store the result directly.
			if (m_vdHndlRubberband != null)
			{
				CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlRubberband);// auch .Update() und .Invalidate()
				m_vdHndlRubberband = null;
				m_vdDocument.Redraw(true);	// jetzt wird das ganze Drawing gezeichnet
			}
			return m_vdHndlRubberband;
		}

	//------------------------------------------------------------------------------
		
		public vdHandle DrawRubberband(Point3D clRefPoint, bool bShowRubberband, bool bDGMon)
		{
				// Hiding the rubberband deletes it, so the next visible call creates a new one.
				if (!bShowRubberband) 
				{
					return DeleteRubberband();
				}
				if (!(m_liItems.Count > 0))
				{
					m_clAktSelectedFigure = null;					
					return m_vdHndlRubberband;
				}
				if (m_clAktSelectedFigure == null)
					m_clAktSelectedFigure = m_liItems[0];

				// The figure receives the handle by ref and may create the entity or update the
				// existing one.
				m_clAktSelectedFigure.DrawRubberband(clRefPoint, ref m_vdHndlRubberband, bDGMon);
				return m_vdHndlRubberband;
		}

		//------------------------------------------------------------------------------
		
		public vdHandle DrawRubberband(Point3D clRefPointLeft, Point3D clRefPointRight, bool bShowRubberband, 
			ref eEquipmentReference eAktReferencePointPosition, bool bDGMon)
		{
			if (!bShowRubberband) 
			{
				return DeleteRubberband();
			}

			Point3D clAktRefPoint;
			// The rubberband is drawn from whichever reference point was nearer. When no figure
			// qualifies, an existing rubberband is left unchanged.
			if (this.CheckNearestSelectedFigure(clRefPointLeft, clRefPointRight, ref eAktReferencePointPosition, out clAktRefPoint))
				m_clAktSelectedFigure.DrawRubberband(clAktRefPoint, ref m_vdHndlRubberband, bDGMon);
			return m_vdHndlRubberband;
		}
		//------------------------------------------------------------------------------
		/// <summary>
		/// Sichtbarkeit der selektierten Figuren aktualisieren, ausser bei View foleding
		/// </summary>
		/// <param name="clViewStatus">korrekte View-Zustaende</param>
		/// <param name="eNewView">neue View</param>
		/// <param name="bDGM_On">true: DGM-Visual ausschalten</param>
		public void SetVisibilityOfSelectedFigure(CL_ViewStatus clViewStatus, eView eNewView, bool bDGM_On)
		{
			// Freeze flags per figure kind. With no current figure, all four stay false, which
			// makes every combined value passed below true.
			bool bFreezePointFig = false;
			bool bFreezePointFigPlusOffset = false;
			bool bFreezeLineFig = false;
			bool bFreezeLineFigPlusOffset = false;

			if (m_clAktSelectedFigure != null)
			{
				// Figuren mit Offset gegebenenfalls mit Offset anzeigen
				// bei Punktfiguren nur innerhalb der Unteransicht anzeigen, wenn Offset Null....
				bool bOffset = m_clAktSelectedFigure.m_vdHndlOffsetFigure != null;
				// Offset tests on the current figure's parameters; the 2D variants are true when
				// the distance is exactly zero.
				bool clOffTestHorizontal = m_clAktSelectedFigure.m_clOffsetParameter.m_dHorizDist != 0.0;
				bool clOffTestVertical = m_clAktSelectedFigure.m_clOffsetParameter.m_dVertDist != 0.0; 
				bool clOffTest2DHorizontal = m_clAktSelectedFigure.m_clOffsetParameter.m_dHorizDist == 0.0;
				bool clOffTest2DVertical = m_clAktSelectedFigure.m_clOffsetParameter.m_dVertDist == 0.0;
				bool bNoDGMVIS = !bDGM_On;

				if (m_clAktSelectedFigure.m_eType == eSelectedFigure.Point)
				{
					// Example: Top view, offset figure present, DGM off. This gives
					// bFreezePointFigPlusOffset = true and bFreezePointFig = false, so the layer
					// values below become true, false and false.
					bFreezePointFig = true;					// Punkte grundsaetzlich nicht zeigen ausser

					bFreezePointFigPlusOffset = bOffset & bNoDGMVIS;	// wenn Offset nicht Null ist
						if ((eNewView == eView.Top  || eNewView == eView.Top_Forward) & bNoDGMVIS & bFreezePointFigPlusOffset)
							bFreezePointFig = false;	// wenn Figur hat Offset ungleich Null & View TOP

				}
				else if (m_clAktSelectedFigure.m_eType == eSelectedFigure.Line)
				{
					// Views not listed here leave both line flags false.
					switch (eNewView)
					{
						case (eView.Start_3D):
							bFreezeLineFig = true;
							bFreezeLineFigPlusOffset = bOffset;
							break;

						case (eView.Top):
						case (eView.Top_Forward):
							// Example: offset figure, horizontal distance 0, vertical 0.3, DGM
							// off. bFreezeLineFig becomes !(true&true&true) = false, and
							// PlusOffset becomes true & (false | (true&true&true)) = true.
							bFreezeLineFig = !(bOffset & clOffTest2DHorizontal & bNoDGMVIS);
							// #ohne DGM-Visual	
							bFreezeLineFigPlusOffset = (bOffset & (clOffTestHorizontal | (clOffTestVertical & clOffTest2DHorizontal & bNoDGMVIS)));

							break;

						case (eView.Crosswise):
							bFreezeLineFig = true;
							bFreezeLineFigPlusOffset = (bOffset & (clOffTestHorizontal | (clOffTestVertical & clOffTest2DHorizontal & bNoDGMVIS)));
							break;

						case (eView.Lengthwise):
							bFreezeLineFig = true;
							bFreezeLineFigPlusOffset = (bOffset & (clOffTestHorizontal | (clOffTestVertical & clOffTest2DHorizontal & bNoDGMVIS)));
							break;
					}
				}
			}

			// Each layer receives the negation of the OR of its flags; the rubberband layer
			// combines all four.
			bool bFreezeLineAndPointFig = !(bFreezePointFig | bFreezeLineFig);
			bool bFreezeLineAndPointFigPlusOffset = !(bFreezePointFigPlusOffset | bFreezeLineFigPlusOffset);
			bool bFreezeLineAndPointFigAll = !(bFreezePointFig | bFreezePointFigPlusOffset | bFreezeLineFig | bFreezeLineFigPlusOffset);
			
			// Each orientation layer receives false only in its own view (LW in Lengthwise, CW in
			// Crosswise) and true in every other view.
			bool bActivateOrientationLine_LW = eNewView != eView.Lengthwise;
			bool bActivateOrientationLine_CW = eNewView != eView.Crosswise;

			clViewStatus.FreezeLayer(m_vdDocument, eNewView, LayerOfSelectedFigure, bFreezeLineAndPointFig);
			clViewStatus.FreezeLayer(m_vdDocument, eNewView, LayerOfSelectedFigureWithOffset, bFreezeLineAndPointFigPlusOffset);
			clViewStatus.FreezeLayer(m_vdDocument, eNewView, LayerOfRubberband, bFreezeLineAndPointFigAll);
			clViewStatus.FreezeLayer(m_vdDocument, eNewView, CL_SelectedObjectCollection.LayerOfOrientationLine_LW, bActivateOrientationLine_LW);
			clViewStatus.FreezeLayer(m_vdDocument, eNewView, CL_SelectedObjectCollection.LayerOfOrientationLine_CW, bActivateOrientationLine_CW);
		}

		//------------------------------------------------------------------------------

		internal void DeleteOrientationLine(ref vdHandle vdHDL_OrientationLine)
		{
			if (vdHDL_OrientationLine != null)
			{
				// The handle is expected to refer to a vdInfinityLine. The entity is marked
				// deleted and repainted, and the caller's field is cleared through ref.
				vdInfinityLine clInfinityLine = (vdInfinityLine)m_vdDocument.FindFromHandle(vdHDL_OrientationLine,typeof(vdInfinityLine));
				clInfinityLine.Deleted = true;
				clInfinityLine.Update();
				clInfinityLine.Invalidate();

				vdHDL_OrientationLine = null;
			}
			// The spur line is removed on every call, even when the passed handle was already
			// null.
			if (m_vdHDL_OrientationLineSpur != null)
			{
				vdLine clSpurLine = (vdLine)m_vdDocument.FindFromHandle(m_vdHDL_OrientationLineSpur, typeof(vdLine));
				clSpurLine.Deleted = true;
				clSpurLine.Update();
				clSpurLine.Invalidate();

				m_vdHDL_OrientationLineSpur = null;
			}
		}
		//------------------------------------------------------------------------------
		internal void DeleteOrientationLine(eView eAktView)
		{
			// Views other than Lengthwise and Crosswise delete nothing.
			if (eAktView == eView.Lengthwise)
			{
				if (m_vdHDL_OrientationLine_LW != null) 
					DeleteOrientationLine(ref m_vdHDL_OrientationLine_LW);
				if (m_vdHDL_OrientationLine_LW2 != null) 
					DeleteOrientationLine(ref m_vdHDL_OrientationLine_LW2);
				if (m_vdHDL_OrientationLine_LW3 != null) 
					DeleteOrientationLine(ref m_vdHDL_OrientationLine_LW3);
			}
			else if (eAktView == eView.Crosswise)
			{
				if (m_vdHDL_OrientationLine_CW != null) 
					DeleteOrientationLine(ref m_vdHDL_OrientationLine_CW);
				if (m_vdHDL_OrientationLine_CW2 != null) 
					DeleteOrientationLine(ref m_vdHDL_OrientationLine_CW2);
			}
		}
		//------------------------------------------------------------------------------
		internal void DeleteAllOrientationLines()
		{
			// Run before every side or offset change, and by Clear.
			DeleteOrientationLine(eView.Lengthwise);
			DeleteOrientationLine(eView.Crosswise);
		}
		//------------------------------------------------------------------------------
		
		internal void DrawOrientationLine(aldenor.GEO.PolyLine3D clSelectedPolyLine, Point3D clEquipmentReferencePoint, 
			double dRichtung, eAldenorUnitAngle eUnitAngles, eView eAktView, ref vdHandle vdHDL_OrientationLine, Color clColor, bool bDrawHorizontalLine)
		{
			// Without a polyline, only the passed handle and the spur line are deleted.
			if (clSelectedPolyLine == null)
			{
				DeleteOrientationLine(ref vdHDL_OrientationLine);
				return;
			}

			// Builds a 1000-unit test segment centred on the reference point. In Lengthwise it
			// runs across the direction (angle plus 90° and 270°); in other views it runs along
			// the direction.
			Point3D clPointStart = new Point3D(clEquipmentReferencePoint);
			Point3D clPointEnd = new Point3D(clEquipmentReferencePoint); // Oritentierungslinie i.d.R. 1000 m lang festgelegt
			Point3D clPntS = new Point3D();
			string csLayer = string.Empty;

			double dAngle = aldenorGeo.Angle2Rad(dRichtung, eUnitAngles);

			// Orientierungslinie ziegt in Querrichtung der Maschinenrichtung
			if (eAktView == eView.Lengthwise)
			{
				clPointStart.AddOffset2D(dAngle + Math.PI/2, 500d);
				clPointEnd.AddOffset2D(dAngle + 3*Math.PI/2, 500d);
				csLayer = LayerOfOrientationLine_LW;
			}
			// Orientierungslinie ziegt in Maschinenrichtung
			else
			{
				clPointStart.AddOffset2D(dAngle, 500d);
				clPointEnd.AddOffset2D(dAngle + Math.PI, 500d);
				csLayer = LayerOfOrientationLine_CW;
			}

			// The spur always follows the direction itself, whatever the view, and is placed on
			// the current view's orientation layer. It is created once and then moved.
			if (m_bDrawOrientationLineSpur)
			{
				Point3D clPStart = new Point3D(clEquipmentReferencePoint);
				Point3D clPEnd = new Point3D(clEquipmentReferencePoint);
				clPStart.AddOffset2D(dAngle , 500d);
				clPEnd.AddOffset2D(dAngle + Math.PI, 500d); // + 180°

				if (m_vdHDL_OrientationLineSpur != null)
				{
					vdLine clSpurLine = (vdLine)m_vdDocument.FindFromHandle(m_vdHDL_OrientationLineSpur, typeof(vdLine));
					clSpurLine.StartPoint.SetValue(clPStart.X, clPStart.Y , clPStart.Z);
					clSpurLine.EndPoint.SetValue(clPEnd.X, clPEnd.Y, clPEnd.Z);
					clSpurLine.Update();
					clSpurLine.Invalidate();
				}
				else m_vdHDL_OrientationLineSpur = CL_aldenorVDRAW.CreateLine(m_vdDocument, clPStart, clPEnd, clPStart.Z, csLayer, Color.Magenta, (CL_aldenorXData)null);
			}

			// The intersection of the test segment with the polyline lands in clPntS. Without one,
			// all orientation lines of this view are deleted, not only the passed handle.
			if (!obmeno.PaL.VDTools.CL_obmenoVDRAW.Schnittpunkt(clPointStart, clPointEnd, clEquipmentReferencePoint, clSelectedPolyLine, ref clPntS))
			{
				DeleteOrientationLine(eAktView);
				return;
			}


			// Base and direction point differ only in Z, so the infinity line is vertical through
			// the intersection.
			gPoint clBasePoint = new gPoint(clPntS.X, clPntS.Y, clPntS.Z); // Anfangspunkt
			gPoint clPointFromOffset = new gPoint(clPntS.X, clPntS.Y, clPntS.Z+5.0); // Endpunkt (hoeher als Anfangspunkt um 5 mm)
			Vector clVektor = new Vector(clBasePoint, clPointFromOffset); // Vektor, Anfangs- und Endpunkte definieren

			vdLayer clLayerSelectedFigure = CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, csLayer);

			// Created once and added to the active layout with pen width 0.05 in the given colour;
			// later calls only move the existing entity.
			if (vdHDL_OrientationLine == null)
			{
				vdInfinityLine clInfinityLine = new vdInfinityLine(clBasePoint, clVektor);
				clInfinityLine.SetUnRegisterDocument(m_vdDocument);
				clInfinityLine.setDocumentDefaults();
				clInfinityLine.PenColor.FromSystemColor(clColor);
				clInfinityLine.PenWidth = 0.05;
				clInfinityLine.Layer = clLayerSelectedFigure;
				CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, clInfinityLine);
				vdHDL_OrientationLine = clInfinityLine.Handle;
			}
			else
			{
				vdInfinityLine clInfinityLine = (vdInfinityLine)m_vdDocument.FindFromHandle(vdHDL_OrientationLine, typeof(vdInfinityLine));
				clInfinityLine.BasePoint.CopyFrom(clBasePoint);
				clInfinityLine.Direction.CopyFrom(clVektor);
				clInfinityLine.Update();
				clInfinityLine.Invalidate();			
			}
			
			// In Lengthwise with bDrawHorizontalLine, a further infinity line runs through the
			// intersection at the direction plus 90°. It is always stored in LW3, whichever handle
			// was passed.
			if (eAktView == eView.Lengthwise && bDrawHorizontalLine)
			{
				double dAngleTempHorizonLine = aldenorGeo.Angle2Rad(dRichtung, eUnitAngles) + Math.PI/2;
				clBasePoint = new gPoint(clPntS.X, clPntS.Y, clPntS.Z);
				clPointFromOffset = new gPoint(clPntS.X, clPntS.Y, clPntS.Z);
				clVektor = new Vector(dAngleTempHorizonLine);
				clPointFromOffset.SetOffsetFrom(clBasePoint, clVektor, 10.0);
				clLayerSelectedFigure = CL_aldenorVDRAW.GetOrCreateLayer(m_vdDocument, csLayer);

				if (m_vdHDL_OrientationLine_LW3 == null)
				{
					vdInfinityLine clInfinityLine = new vdInfinityLine(clBasePoint, clVektor);
					clInfinityLine.SetUnRegisterDocument(m_vdDocument);
					clInfinityLine.setDocumentDefaults();
					clInfinityLine.PenColor.FromSystemColor(clColor);
					clInfinityLine.PenWidth = 0.05;
					clInfinityLine.Layer = clLayerSelectedFigure;
					CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, clInfinityLine);
					m_vdHDL_OrientationLine_LW3 = clInfinityLine.Handle;
				}
				else
				{
					vdInfinityLine clInfinityLine = (vdInfinityLine)m_vdDocument.FindFromHandle(m_vdHDL_OrientationLine_LW3, typeof(vdInfinityLine));
					clInfinityLine.BasePoint.CopyFrom(clBasePoint);
					clInfinityLine.Direction.CopyFrom(clVektor);
					clInfinityLine.Update();
					clInfinityLine.Invalidate();			
				}
			}
		}

		/// <summary>
		/// Works only when the current figure is a line. With an offset polyline, a blue line marks
		/// the offset and a red line marks the plain polyline, and the horizontal line goes with
		/// the offset. Without an offset, a single red line is drawn on the primary handle.
		/// </summary>
		internal void DrawOrientationLine(Point3D clEquipmentReferencePoint, double dRichtung, eAldenorUnitAngle eUnitAngles, eView eAktView)
		{
			if (m_clAktSelectedFigure == null) return; // Parzelle Objekt null

			// Parzelle
			if (!(m_clAktSelectedFigure.m_eType == eSelectedFigure.Line)) return; // Line ist Typ Parzelle

			CL_SelectedLine clLineTemp = (CL_SelectedLine)m_clAktSelectedFigure;

			if (eAktView == eView.Lengthwise)
			{
				if (clLineTemp.m_clSelectedPolyLineWithOffset != null)
				{
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLineWithOffset, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_LW, Color.Blue, true);
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLine, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_LW2, Color.Red, false);
				}
				else
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLine, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_LW, Color.Red, true);
			}
			else
			{
				if (clLineTemp.m_clSelectedPolyLineWithOffset != null)
				{
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLineWithOffset, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_CW, Color.Blue, true);
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLine, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_CW2, Color.Red, false);
				}
				else
					DrawOrientationLine(clLineTemp.m_clSelectedPolyLine, clEquipmentReferencePoint, dRichtung, eUnitAngles, eAktView, ref m_vdHDL_OrientationLine_CW, Color.Red, true);
			}
		}

	}

}
