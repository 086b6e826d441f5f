/*
 * Keeps per-view layer state for a VectorDraw document and the layout of up to five split
 * viewports. Each eView maps to a CL_gV_LayerSettings list of layer names with frozen flags.
 * Initialize, SaveLayerState or DeserializeLayerStates fill that map, FreezeLayer and its wrappers
 * edit it, and ChangeLayerStatusToView or UpdateLayerStatusOfAllViews push it into the document or
 * into a viewport's frozen-layer list. TurnMultiViewOn and SetSplitStyle set how many leading
 * m_liViewStatus items count as active, and the lookups by viewport ID scan only that many.
 * GetLayerVisibilityList and ChangeLayerStatusToView do nothing until
 * SetDefaultDgmLayerStatesOfViews has supplied both the layer names and the default frozen flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Control;
using aldenor.DGM;
using aldenor.GEO;
using obmeno.Plan;

namespace talreLia
{
	public class CL_ViewStatus
	{
		/// <summary>
		/// Fixed length of m_liViewStatus; the lookup loops index the list up to m_nCountViews, so
		/// that count has to stay within this limit.
		/// </summary>
		internal const Int32 m_nMaxViews = 5;
		internal bool m_bMultiViewIsOn = false;
		
		/// <summary>
		/// Number of leading m_liViewStatus items treated as shown; SetSplitStyle derives it from
		/// the split style.
		/// </summary>
		internal Int32 m_nCountViews = 1;
		/// <summary>
		/// Used directly as an index into the split layout's Entities to pick the active viewport.
		/// </summary>
		internal Int32 m_nActiveViewportID = 0;
		internal vdLayoutSplit.SplitStyleEnum m_eSplitStyle = vdLayoutSplit.SplitStyleEnum.SingleView;
		internal List<CL_ViewStatusItem> m_liViewStatus = null;

		internal Dictionary<eDgm, String> m_dicDgmLayerNames = null;
		/// <summary>
		/// Keyed by diagram and view; the Boolean is used as the layer's default frozen flag in
		/// that view. Tuple keys compare by value, so a new Tuple.Create(dgm, view) finds an
		/// existing entry.
		/// </summary>
		internal Dictionary<Tuple<eDgm, eView>, Boolean> m_dicDefaultDgmLayerStateOfView = null;
		/// <summary>
		/// Current layer settings per view; DeserializeLayerStates replaces the whole dictionary at
		/// once.
		/// </summary>
		internal Dictionary<eView, CL_gV_LayerSettings> m_dicAllCurrentLayerStates = new Dictionary<eView, CL_gV_LayerSettings>();
		/// <summary>
		/// Views that Initialize, the FreezeLayerInAllViews methods and SerializeLayerStates work
		/// on; LengthwiseBack and CrosswiseRight are not included, so those methods give them no
		/// settings.
		/// </summary>
		internal HashSet<eView> m_CurrentEnumViewsInUse = new HashSet<eView>() { eView.Start_3D, eView.Top, eView.Crosswise, eView.Lengthwise, eView.Top_Forward };

		internal Boolean m_bLayerStatesNoneFrozenIsOn = false;
		/// <summary>
		/// Snapshot of the document's layers taken by Initialize and reapplied by ResetToOrigin.
		/// </summary>
		internal CL_gV_LayerSettings m_clLayerSettingsOrigin = null;

 
		/// <summary>
		/// All m_nMaxViews items are created up front, so any index below m_nMaxViews finds an
		/// item.
		/// </summary>
		public CL_ViewStatus()
		{
			m_liViewStatus = new List<CL_ViewStatusItem>();
			for (Int32 i = 0; i < m_nMaxViews; i++)
				m_liViewStatus.Add(new CL_ViewStatusItem(i));
		}

        public Boolean MultiViewIsOn { get { return m_bMultiViewIsOn; } }
        public vdLayoutSplit.SplitStyleEnum SplitStyle { get { return m_eSplitStyle; } set { SetSplitStyle(value); } }
        /// <summary>
        /// The setter does not check the value; callers must keep it between 0 and m_nMaxViews, the
        /// length of m_liViewStatus.
        /// </summary>
        public Int32 CountViews { get { return m_nCountViews; } set { m_nCountViews = value; } }
        public Int32 ActiveViewportID { get { return m_nActiveViewportID; } set { m_nActiveViewportID = value; } }
		public Boolean LengthwiseViewIsOn { get { return ViewIsOn(eView.Lengthwise); } }
		/// <summary>
		/// Returns null for a view that has no stored settings yet.
		/// </summary>
		public CL_gV_LayerSettings CurrentLayerStates(eView eAktView) { if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView)) return null; return m_dicAllCurrentLayerStates[eAktView]; }
		
		
        /// <summary>
        /// True only after SetDefaultDgmLayerStatesOfViews has set both dictionaries to non-null
        /// values.
        /// </summary>
        internal Boolean DgmLayerDataDefinied 
		{ get {return m_dicDefaultDgmLayerStateOfView != null && m_dicDgmLayerNames != null; } }

        /// <summary>
        /// Maps the split style to the number of active viewports: Four, Four_None and Eight give
        /// 4; ThreeRight, the ThreeLeft styles and Eight_None give 3; the two-way splits give 2;
        /// SingleView gives 1. A style not listed leaves m_nCountViews as it was.
        /// </summary>
        internal void SetSplitStyle(vdLayoutSplit.SplitStyleEnum eSplitStyle)
        {
			m_eSplitStyle = eSplitStyle;

            switch (m_eSplitStyle)
            {
                case vdLayoutSplit.SplitStyleEnum.SingleView:
                    m_nCountViews = 1;
                    break;
                case vdLayoutSplit.SplitStyleEnum.Eight:
                case vdLayoutSplit.SplitStyleEnum.Four:
                case vdLayoutSplit.SplitStyleEnum.Four_None:
                    m_nCountViews = 4;
                    break;
                case vdLayoutSplit.SplitStyleEnum.ThreeRight:
                case vdLayoutSplit.SplitStyleEnum.ThreeLeftId1:
                case vdLayoutSplit.SplitStyleEnum.ThreeLeftId2:
                case vdLayoutSplit.SplitStyleEnum.ThreeLeftId3:
                case vdLayoutSplit.SplitStyleEnum.ThreeLeftId4:
                case vdLayoutSplit.SplitStyleEnum.Eight_None:
                    m_nCountViews = 3;
                    break;
                case vdLayoutSplit.SplitStyleEnum.TwoHorizontal:
                case vdLayoutSplit.SplitStyleEnum.TwoVertical:
                    m_nCountViews = 2;
                    break;
            }
        }
        /// <summary>
        /// The split layout is created once and then reused while its split style stays the same;
        /// switching off only returns to the model layout and keeps the split layout in the document.
        /// </summary>
        public vdLayoutSplit TurnMultiViewOn(vdDocument clVdDocument, Boolean bOn, vdLayoutSplit.SplitStyleEnum eSplitStyle)
        {
            vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
			if (bOn) // Multiview on :
			{
				// A layout of another split style is replaced, so its viewports match the view count.
				if (clLayoutSplit != null && clLayoutSplit.SplitStyle != eSplitStyle)
				{
					clVdDocument.LayOuts.RemoveItem(clLayoutSplit);
					clLayoutSplit = null;
				}
				if (clLayoutSplit == null)
				{
					clLayoutSplit = new vdLayoutSplit(clVdDocument, "OBMENO-SplittedView", eSplitStyle);
					clVdDocument.LayOuts.AddItem(clLayoutSplit);
				}

				// The viewport ID is read from the layout each time multiview is turned on,
				// overwriting any ID set before.
				ActiveViewportID = clLayoutSplit.ActiveViewPortId;
				clVdDocument.ActiveLayOut = clLayoutSplit;
			}
			else // Multiview off :
			{
				if (clLayoutSplit != null)
					clVdDocument.ActiveLayOut = clVdDocument.Model;
			}

			// Runs for both on and off, so after turning off with, say, TwoVertical, CountViews is
			// still 2 and ViewIsOn keeps scanning two items.
			m_bMultiViewIsOn = bOn;
			SetSplitStyle(eSplitStyle);
			return clLayoutSplit;
        }

	    /// <summary>
	    /// Returns String.Empty both when no names were supplied and when the diagram has no name;
	    /// callers treat an empty or whitespace name as a diagram to skip.
	    /// </summary>
	    public String Layername(eDgm _eDgm)
        { if (m_dicDgmLayerNames == null) return String.Empty;
          if (!m_dicDgmLayerNames.ContainsKey(_eDgm)) return String.Empty;

          String csLayerName = m_dicDgmLayerNames[_eDgm];
			return csLayerName;
        }


        /// <summary>
        /// Stores the caller's dictionary references, so later changes made by the caller are seen
        /// here; both must be non-null for DgmLayerDataDefinied to be true.
        /// </summary>
        public void SetDefaultDgmLayerStatesOfViews(Dictionary<eDgm, String> dicDgmLayerNames,
													Dictionary<Tuple<eDgm, eView>, Boolean> dicDgmLayerStateOfView)
        {
			m_dicDgmLayerNames = dicDgmLayerNames;
			m_dicDefaultDgmLayerStateOfView = dicDgmLayerStateOfView;
        }

		/// <summary>
		/// Merges the default frozen flags into the settings of every view in use. It returns at
		/// once if eAktView has no entry. Otherwise each view's settings are handed to SetDrawing1
		/// and then updated: for every eDgm with a layer name and a default entry for that view,
		/// the layer is created in the document if missing. The matching CL_gV_LayerState then gets
		/// the default frozen flag, or a new state is appended.
		/// </summary>
		public void RegisterDefaultsLayerStatesOfView(vdDocument clVdDocument, eView eAktView)
		{
			if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
				return;

			CL_gV_LayerSettings clCurrentLayerSettings;

			foreach (eView eView in m_CurrentEnumViewsInUse)
			{
				clCurrentLayerSettings = m_dicAllCurrentLayerStates[eView];
				clCurrentLayerSettings.SetDrawing1(clVdDocument);

				// Enum.GetValues also yields None, Baugrube and Schuettlage; any value without a
				// layer name is skipped.
				foreach (eDgm _eDgm in Enum.GetValues(typeof(eDgm)))
				{
					String csLayerName = Layername(_eDgm);
					if (String.IsNullOrWhiteSpace(csLayerName))
						continue;

					Tuple<eDgm, eView> stateOfViewKeyTuple = Tuple.Create(_eDgm, eView);

					if (!m_dicDefaultDgmLayerStateOfView.ContainsKey(stateOfViewKeyTuple))
						continue;

					if (!aldenor.VDRAW.CL_aldenorVDRAW.LayerExist(csLayerName, clVdDocument))
						aldenor.VDRAW.CL_aldenorVDRAW.GetOrCreateLayer(clVdDocument, csLayerName);

					Boolean bFrozen = m_dicDefaultDgmLayerStateOfView[stateOfViewKeyTuple];

					CL_gV_LayerState clLayerState = clCurrentLayerSettings.Find(o => o.LayerName.Equals(csLayerName));
					if (clLayerState != null)
						clLayerState.Frozen = bFrozen;
					else
					{
						clLayerState = new CL_gV_LayerState(csLayerName, false, bFrozen, true);
						clCurrentLayerSettings.Add(clLayerState);
					}
				}
			}

			// The settings of eAktView are handed to SetDrawing1 last, after every view has been
			// updated.
			clCurrentLayerSettings = m_dicAllCurrentLayerStates[eAktView];
			clCurrentLayerSettings.SetDrawing1(clVdDocument);
		}

		/// <summary>
		/// Takes an origin snapshot from the document when asked or when none exists yet. It then
		/// gives every view in use a new settings object built from the current document and merges
		/// in the defaults. ResetToOrigin passes false so that its reapplied snapshot is kept, not
		/// retaken.
		/// </summary>
		internal void Initialize(vdDocument clVdDocument, eView eAktView, Boolean bSaveOrigin)
		{
			if (bSaveOrigin || m_clLayerSettingsOrigin == null)
				m_clLayerSettingsOrigin = new CL_gV_LayerSettings(clVdDocument);
			
			CL_gV_LayerSettings newSetting;
			foreach (eView eView in m_CurrentEnumViewsInUse)
			{
				newSetting = new CL_gV_LayerSettings(clVdDocument);
				// An existing entry is replaced, so Initialize can be called again.
				m_dicAllCurrentLayerStates[eView] = newSetting;
			}

			RegisterDefaultsLayerStatesOfView(clVdDocument, eAktView);
		}

        /// <summary>
        /// Public entry point; it always retakes the origin snapshot.
        /// </summary>
        public void Initialize(vdDocument clVdDocument, eView eAktView)
        {
			Initialize(clVdDocument, eAktView, true);
        }

		/// <summary>
		/// Does nothing until Initialize has taken an origin snapshot.
		/// </summary>
		public void ResetToOrigin(vdDocument clVdDocument, eView eAktView)
		{
			if (m_clLayerSettingsOrigin == null) return;

			// The stored origin snapshot is reapplied to the drawing before the views are
			// reinitialised.
			m_clLayerSettingsOrigin.SetDrawing1(clVdDocument);

			Initialize(clVdDocument, eAktView, false);
        }

		/// <summary>
		/// Adds or replaces the entry with the object returned by Clone, not with the passed
		/// instance.
		/// </summary>
		public void SaveLayerState(eView eAktView, CL_gV_LayerSettings clLayerStates)
		{
			if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
				m_dicAllCurrentLayerStates.Add(eAktView, clLayerStates.Clone());
			else
				m_dicAllCurrentLayerStates[eAktView] = clLayerStates.Clone();
		}

		/// <summary>
		/// Captures the document's current layers as the stored settings of eAktView.
		/// </summary>
		public void SaveLayerState(vdDocument clVdDocument, eView eAktView)
        {
			CL_gV_LayerSettings clLayerSettings = new CL_gV_LayerSettings(clVdDocument);

			SaveLayerState(eAktView, clLayerSettings);
        }

        /// <summary>
        /// eAktView counts as shown even when no active item holds it; otherwise only the first
        /// m_nCountViews items are scanned.
        /// </summary>
        public Boolean ViewIsOn(eView eViewToCheck, eView eAktView)
        {
			if (eAktView == eViewToCheck)
				return true;

            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_eAktView == eViewToCheck)
                    return true;
            }

            return false;
        }

        public Boolean ViewIsOn(eView eViewToCheck)
        {
            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_eAktView == eViewToCheck)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Searches only the active items; returns null when no active viewport has that ID.
        /// </summary>
        public CL_ViewStatusItem ViewStatusItem(Int32 nViewPortID)
        {
            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID == nViewPortID)
                    return m_liViewStatus[i];
            }

            return null;
        }

        /// <summary>
        /// Returns the first active item whose ID differs from nViewPortID, so with three active
        /// views the result depends on list order. With a single active view holding that ID it
        /// returns null.
        /// </summary>
        public CL_ViewStatusItem AlternateViewStatusItem(Int32 nViewPortID)
        {
            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID != nViewPortID)
                    return m_liViewStatus[i];
            }

            return null;
        }

        /// <summary>
        /// Same search as ViewStatusItem, but yields the view, or eView.Unkown when nothing
        /// matches.
        /// </summary>
        public eView ViewStatusItem_CurrentView(Int32 nViewPortID)
        {
            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID == nViewPortID)
                    return m_liViewStatus[i].m_eAktView;
            }

            return eView.Unkown;
        }

        public eView AlternateViewStatusItem_CurrentView(Int32 nViewPortID)
        {
            for (Int32 i = 0; i < m_nCountViews; i++)
            {
                if (m_liViewStatus[i].m_nViewPortID != nViewPortID)
                    return m_liViewStatus[i].m_eAktView;
            }

            return eView.Unkown;
        }


        /// <summary>
        /// Returns the first vdLayoutSplit among the document's layouts, or null if there is none.
        /// </summary>
        public vdLayoutSplit GetMultiViewLayout(vdDocument clVdDocument)
        {
            vdLayoutSplit clLayoutSplit = null;

            for (Int32 i = 0; i < clVdDocument.LayOuts.Count; i++)
            {
                if (clVdDocument.LayOuts[i] is vdLayoutSplit)
                {
                    clLayoutSplit = (vdLayoutSplit)clVdDocument.LayOuts[i];
                    break;
                }
            }

            return clLayoutSplit;
        }

        /// <summary>
        /// Tests whether the point (nX, nY) lies in the active area, with both edges included.
        /// Without multiview the area is the control's own location and size; with multiview it is
        /// the active viewport's bounding box. With bOnScreen the frame is converted to screen
        /// coordinates first, so nX and nY must then be screen coordinates.
        /// </summary>
        public Boolean PositionInActiveViewport(vdDocument clVdDocument, VectorDrawBaseControl vdBaseControl, Int32 nX, Int32 nY, Boolean bOnScreen)
        {
            Boolean bInViewport = true;
            Rectangle frame = new Rectangle(vdBaseControl.Location, vdBaseControl.Size);

            if (m_bMultiViewIsOn)
            {
                vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                // Multiview is flagged on but no split layout exists: the point is reported as
                // inside.
                if (clLayoutSplit == null)
                    return bInViewport;

                vdViewport clViewport = (vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];
                Box boundingbox = clViewport.BoundingBox;
                gPoint llbox = boundingbox.LowerRight;
                gPoint urbox = boundingbox.UpperLeft;

                // The box corners pass through World2ViewMatrix and then the inverse of
                // Pixel2ViewMatrix, ending in pixel coordinates of the active layout.
                Matrix pixel2view = clVdDocument.ActiveLayOut.Pixel2ViewMatrix.GetInvertion();
                Matrix view2world = clVdDocument.ActiveLayOut.World2ViewMatrix;
                urbox = view2world.Transform(urbox);
                urbox = pixel2view.Transform(urbox);
                llbox = view2world.Transform(llbox);
                llbox = pixel2view.Transform(llbox);

                // urbox gives the top-left pixel and llbox the opposite corner; corners mapping to
                // (10, 20) and (110, 80) give a 100 by 60 frame at (10, 20).
                frame = new Rectangle(new System.Drawing.Point((Int32)urbox.x, (Int32)urbox.y),
                                                               new System.Drawing.Size((Int32)(llbox.x - urbox.x),
                                                                                       (Int32)(llbox.y - urbox.y)));
            }

            Rectangle viewframe;
            
            if (bOnScreen)
                viewframe = vdBaseControl.RectangleToScreen(frame);
            else
                viewframe = frame;

            bInViewport = (viewframe.Location.X <= nX && nX <= (viewframe.Location.X + viewframe.Width)) &&
                            (viewframe.Location.Y <= nY && nY <= (viewframe.Location.Y + viewframe.Height));
           
            return bInViewport;
        }

        /// <summary>
        /// In multiview the active viewport's Center is returned as given; otherwise the document's
        /// ViewCenter is passed through View2WorldMatrix. Returns null when multiview is on but no
        /// split layout exists.
        /// </summary>
        public aldenor.GEO.Point3D CenterPointOfActiveViewport(vdDocument clVdDocument)
        {
            gPoint clVdPointCenter;

            if (m_bMultiViewIsOn)
            {
                vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                if (clLayoutSplit == null)
                    return null;

                vdViewport clViewPort = (vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];
                return aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D(clViewPort.Center);
            }
            else
            {
                clVdPointCenter = clVdDocument.View2WorldMatrix.Transform(clVdDocument.ViewCenter);
                return aldenor.VDRAW.CL_aldenorVDRAW.New_Point3D(clVdPointCenter);
            }
        }

		/// <summary>
		/// Lists each stored layer of the view as its name paired with its Frozen flag, so true
		/// means frozen. An empty list comes back when the view has no entry, when the default
		/// layer data is not set, or when the entry is null.
		/// </summary>
		public List<Tuple<String, Boolean>> GetLayerVisibilityList(eView eAktView)
		{
			List<Tuple<String, Boolean>> liLayerState = new List<Tuple<string, bool>>();

			if (!m_dicAllCurrentLayerStates.ContainsKey(eAktView))
				return liLayerState;

			if (!DgmLayerDataDefinied)
				return liLayerState;

			CL_gV_LayerSettings clLayerSettings = m_dicAllCurrentLayerStates[eAktView];
			if (clLayerSettings == null)
				return liLayerState;

			foreach (var clLayerState in clLayerSettings)
			{
				liLayerState.Add(Tuple.Create(clLayerState.LayerName, clLayerState.Frozen));
			}
			return liLayerState;
		}

		/// <summary>
		/// With no viewport, the view's settings are handed to the document through SetDrawing1.
		/// With a viewport, its visible and frozen lists are cleared, frozen layers are not ignored
		/// and visibility is set to Always_Visible. Only the layers marked frozen are then added to
		/// its frozen list before the viewport is invalidated and updated. Nothing happens while
		/// the default layer data is missing or the view has no settings.
		/// </summary>
		internal void ChangeLayerStatusToView(vdDocument clVdDocument, eView eNewView, vdViewport clViewPort)
		{
			if (!DgmLayerDataDefinied)
				return;

			if (!m_dicAllCurrentLayerStates.ContainsKey(eNewView))
				return;

			CL_gV_LayerSettings clLayerSettings = m_dicAllCurrentLayerStates[eNewView];

			if (clViewPort == null)
			{
				clLayerSettings.SetDrawing1(clVdDocument);
			}
			else
			{
				clViewPort.VisibleLayerList.RemoveAll();
				clViewPort.FrozenLayerList.RemoveAll();
				clViewPort.IgnoreFrozenLayers = false;
				clViewPort.ViewportVisibilityLogic = vdViewport.ViewportVisibilityLogicFlag.Always_Visible;

				foreach (var clLayerState in clLayerSettings)
				{
					if (clLayerState.Frozen)
						clViewPort.FrozenLayerList.Add(clLayerState.LayerName);
				}

				clViewPort.Invalidate();
				clViewPort.Update();
			}
		}

        /// <summary>
        /// In multiview the active viewport is looked up through m_nActiveViewportID; otherwise
        /// null is passed, so the document itself receives the settings.
        /// </summary>
        public void ChangeLayerStatusToView(vdDocument clVdDocument, eView eNewView)
        {
            vdViewport clViewPort = null;
            if (this.MultiViewIsOn)
            {
                vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                clViewPort = (vdViewport)clLayoutSplit.Entities[m_nActiveViewportID];                
            }
			
			ChangeLayerStatusToView(clVdDocument, eNewView, clViewPort);
        }

        /// <summary>
        /// In multiview each active viewport gets the settings of the view held by its own item,
        /// and eNewView is not used. Otherwise the document gets the settings of eNewView. The
        /// document is redrawn in both cases.
        /// </summary>
        public void UpdateLayerStatusOfAllViews(vdDocument clVdDocument, eView eNewView)
        {
            vdViewport clViewPort = null;
            if (this.MultiViewIsOn)
            {
                vdLayoutSplit clLayoutSplit = GetMultiViewLayout(clVdDocument);
                for (Int32 iViewport = 0; iViewport < m_nCountViews; iViewport++)
                {
                    clViewPort = (vdViewport)clLayoutSplit.Entities[m_liViewStatus[iViewport].m_nViewPortID];
                    ChangeLayerStatusToView(clVdDocument, m_liViewStatus[iViewport].m_eAktView, clViewPort);
                }
            }
            else  
                ChangeLayerStatusToView(clVdDocument, eNewView, clViewPort);

			clVdDocument.Redraw(true);
		}

        /// <summary>
        /// A name ending in '*' is a prefix: 'Cut*' sets the flag on every stored state whose name
        /// starts with 'Cut', creates no layer and needs no document. Any other name must match
        /// exactly. The layer is added to the document if missing and its state is updated or
        /// appended; nothing changes when the document is null. A view without stored settings is
        /// skipped.
        /// </summary>
        public void FreezeLayer(vdDocument clVdDocument, eView eCurrentView, String csLayer, Boolean bFrozen)
		{
			if (!m_dicAllCurrentLayerStates.ContainsKey(eCurrentView))
				return;

			CL_gV_LayerSettings clLayerSettings = m_dicAllCurrentLayerStates[eCurrentView];
			

			if (csLayer.EndsWith("*"))
			{
				String sGroupName = csLayer.Substring(0, csLayer.Length - 1);
                clLayerSettings.FindAll(o => o.LayerName.StartsWith(sGroupName)).ForEach(x => x.Frozen = bFrozen);
			}
			else
			{
				if (clVdDocument == null)
					return;

				if (clVdDocument.Layers.FindName(csLayer) == null)
					clVdDocument.Layers.Add(csLayer);

				CL_gV_LayerState clLayerState = clLayerSettings.Find(o => o.LayerName.Equals(csLayer));
				if (clLayerState != null)
					clLayerState.Frozen = bFrozen;
				else
				{
					clLayerState = new CL_gV_LayerState(csLayer, false, bFrozen, true);
					clLayerSettings.Add(clLayerState);
				}
			}
        }

        /// <summary>
        /// Applies the same name and flag to each view in use, including the '*' prefix form.
        /// </summary>
        public void FreezeLayerInAllViews(vdDocument clVdDocument, String csLayer, Boolean bFrozen)
        {
			foreach (eView eView in m_CurrentEnumViewsInUse)
            {
                FreezeLayer(clVdDocument, eView, csLayer, bFrozen);
            }
        }

		// Outside the 3D view the layer is always frozen :
        public void FreezeLayerInAllViews(vdDocument clVdDocument, eDgm _eDgm, Boolean bFreeze)
        {
			// A diagram without a layer name leaves every view unchanged.
			String csLayerName = Layername(_eDgm);
			if (String.IsNullOrWhiteSpace(csLayerName))
				return;

			foreach (eView eView in m_CurrentEnumViewsInUse)
            {
				Boolean bFreezeValue = bFreeze;
				if (eView != eView.Start_3D)
					bFreezeValue = true;

				FreezeLayer(clVdDocument, eView, csLayerName, bFreezeValue);
            }
        }

		/// <summary>
		/// Shows at most one of Dgm1, Dgm2, Plane and OwnDgm. The chosen diagram gets the frozen
		/// flag !bVisible in the 3D view, and the other three are frozen in every view. For
		/// example, Dgm2 with bVisible true unfreezes Dgm2 only in Start_3D. Any other eDgm value
		/// freezes all four.
		/// </summary>
		public void SetVisibilityOfDgmLayersInAllViews(vdDocument clVdDocument, eDgm _eDgm, Boolean bVisible)
		{
			Boolean bFreeze = !bVisible;

			FreezeLayerInAllViews(clVdDocument, eDgm.Dgm1, _eDgm == eDgm.Dgm1 ? bFreeze : true);
			FreezeLayerInAllViews(clVdDocument, eDgm.Dgm2, _eDgm == eDgm.Dgm2 ? bFreeze : true);
			FreezeLayerInAllViews(clVdDocument, eDgm.Plane, _eDgm == eDgm.Plane ? bFreeze : true);
			FreezeLayerInAllViews(clVdDocument, eDgm.OwnDgm, _eDgm == eDgm.OwnDgm ? bFreeze : true);
		}

		/// <summary>
		/// XmlSerializer cannot write a Dictionary, so each entry is written as this public
		/// key/value pair with public read/write properties.
		/// </summary>
		public class iSerialDicLayerStatesItem
		{
			public eView Key_View { get; set; }
			public CL_gV_LayerSettings Value_LayerSettings { get; set; }
		}


		/// <summary>
		/// Writes, as an XML list, the settings of those views in use that have an entry,
		/// overwriting any existing file. Returns false for a null or empty name.
		/// </summary>
		public Boolean SerializeLayerStates(String strFileName)
		{
			if (strFileName == null || strFileName.Length <= 0)
				return false;

			TextWriter objStreamWriter = null;

			List<iSerialDicLayerStatesItem> liSerializable = new List<iSerialDicLayerStatesItem>();

			foreach (eView eView in m_CurrentEnumViewsInUse)
			{
				if (!m_dicAllCurrentLayerStates.ContainsKey(eView))
					continue;

				CL_gV_LayerSettings clLayerState = m_dicAllCurrentLayerStates[eView];
				iSerialDicLayerStatesItem item = new iSerialDicLayerStatesItem();
				item.Key_View = eView;
				item.Value_LayerSettings = clLayerState;
				liSerializable.Add(item);
			}

			try
			{
				// An existing file is overwritten; any error is caught and false is returned, so the
				// caller can tell if the save failed.
				objStreamWriter = new StreamWriter(strFileName);
				XmlSerializer objXmlser = new XmlSerializer(typeof(List<iSerialDicLayerStatesItem>));
				objXmlser.Serialize(objStreamWriter, liSerializable);
				return true;
			}
			catch (Exception ex)
			{
				String strErrMsg = ex.Message;
				if (ex.InnerException != null)
				{
					String strSubMessage = ex.InnerException.Message;
				}
				return false;
			}
			finally
			{
				// The writer is closed whether serialisation succeeded or failed.
				if (objStreamWriter != null)
					objStreamWriter.Close();
			}
		}

		/// <summary>
		/// Replaces the stored settings with the file's contents and, if asked and a document is
		/// given, merges in the defaults for eAktView. The dictionary is swapped only after every
		/// item has been read, so a failure keeps the old settings. For example, a file listing Top
		/// twice makes Dictionary.Add throw; the method returns false and
		/// m_dicAllCurrentLayerStates is unchanged.
		/// </summary>
		public Boolean DeserializeLayerStates(String strFilename, 
											  Boolean bSetDefaultLayerStatesOfViews = false,
											  vdDocument clVdDocument = null, 
											  eView eAktView = eView.Start_3D)
		{
			if (String.IsNullOrEmpty(strFilename))
				return false;

			try
			{
                List<iSerialDicLayerStatesItem> liDeserializable = new List<iSerialDicLayerStatesItem>();
                Dictionary<eView, CL_gV_LayerSettings> diDeserializable = new Dictionary<eView, CL_gV_LayerSettings>();

                XmlSerializer objXmlse = new XmlSerializer(typeof(List<iSerialDicLayerStatesItem>));

				FileStream objFileStream = new FileStream(strFilename, FileMode.Open, FileAccess.Read);

				try
				{
					// DTD processing is prohibited and no XmlResolver is set, so the reader does
					// not fetch external resources.
					XmlReaderSettings objReaderSettings = new XmlReaderSettings();
					objReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
					objReaderSettings.XmlResolver = null;

					liDeserializable = (List<iSerialDicLayerStatesItem>)objXmlse.Deserialize(XmlReader.Create(objFileStream, objReaderSettings));
					objFileStream.Close();

					foreach (var item in liDeserializable)
					{
						diDeserializable.Add(item.Key_View, item.Value_LayerSettings);
					}

					m_dicAllCurrentLayerStates = diDeserializable;

					if (bSetDefaultLayerStatesOfViews && clVdDocument != null)
						RegisterDefaultsLayerStatesOfView(clVdDocument, eAktView);

					return true;
				}
				catch (Exception ex)
				{
					String strErrMsg = ex.Message;
					if (ex.InnerException != null)
					{
						String strSubMessage = ex.InnerException.Message;
					}
					if (objFileStream != null)
						objFileStream.Close();

					return false;
				}
			}
			catch (Exception ex)
			{
				String strErrMsg = ex.Message;
				if (ex.InnerException != null)
				{
					String strSubMessage = ex.InnerException.Message;
				}
				return false;
			}
		}
	}
}
