/*
 * Declares callback signatures for the assistant namespace, covering button states, big messages,
 * selection images, excavator visibility, splitting, polynomial coefficients and point handling.
 * Each delegate fixes only a signature, and the behaviour comes from whatever method is bound.
 * Invoking an unassigned delegate variable throws a NullReferenceException.
 */
using System;
using zendeNia.Warnings;

namespace garviLor.Sources.Assistenten
{
  public delegate void DisableButtonsMenuRightDelegate();
  public delegate void EnableButtonsMenuRightDelegate();
  public delegate void MenuButtonsMenuRightDelegate(bool State);
  /// <summary>
  /// Uses the nested FRM_Navi.eAssistantActive type, which must stay public or this public delegate
  /// no longer compiles.
  /// </summary>
  public delegate void EnableMeasurementButtonDelegate(FRM_Navi.eAssistantActive Assistent);
  public delegate void DisableMeasurementButtonDelegate(bool disappear);
  public delegate void ShowBigMessageDelegate(string msg, eReasonForWarning rfw);
  public delegate void SlaMaximizeButtonDelegate(bool show);
  /// <summary>
  /// Returns an SELNOZO.sPosInfo instead of taking one, so callers pull the position when they need
  /// it.
  /// </summary>
  public delegate SELNOZO.sPosInfo SlaPositionDelegate();
  public delegate void KBPointDefineDelegate(string id);
  public delegate void ClickHomogenbereichSelectionImagesDelegate();
  public delegate void CopilotPlaneShowStartpoint_delegate();
  public delegate Util.Point2D CopilotStartPoint_delegate();
  public delegate void CoPilotCloseDelegate();
  /// <summary>
  /// Returns a bool so the caller can react to the bound method's result.
  /// </summary>
  public delegate bool DeletePointFromStackDelegate();
  public delegate void DetermineHeightOfFixpointDelegate(string textForBox1, bool heightPredefined, double height);
  public delegate void CloseHomogenbereichDelegate();
  public delegate void SplitOnDelegate();
  public delegate void SplitOffDelegate();
  public delegate void InfoChooseNextPointDelegate(bool show);
  public delegate void OpenSelectionImagesDelegate();
  public delegate void CloseSelectionImagesDelegate();
  public delegate void ExcavatorShowDelegate();
  public delegate void ExcavatorHideDelegate();
  public delegate void ChangeBucketTipLocationDelegate(ObviZa.eBucketTipLocation btl);
  public delegate void ToggleShowAllLayersDelegate();
  public delegate void ActivateBUT_PointOrLineSelectDelegate();
  /// <summary>
  /// Has the standard event-handler shape, so an existing click handler can be bound directly.
  /// </summary>
  public delegate void PointOrLineSelectDelegate(object sender, EventArgs e);
  public delegate void PolyCoefficientsResetDelegate();
  public delegate void PolyCoefficientsSavedDelegate();
  public delegate void ReleaseDgmDelegate(talreLia.eDgm what);
  public delegate void SetCurNrOfPointsInLineDelegate(int n);
  public delegate void SetLastPointOfLineDelegate(aldenor.GEO.Point3D pt);
  public delegate void SetPointDelegate(obmeno.PaL.CL_obmenoPoint clObmenoPoint, bool IsOBMENO);
}
