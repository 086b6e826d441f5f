using System;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.CoPilot
{
  /// <summary>
  /// Eingabe an die Steuerung
  /// </summary>
  public enum eAktion
  {
    /// <summary>
    /// Operator inputs sent to the machine control through SideBar.Event_Aktion.
    /// </summary>
    UpperLimit_ON,
    UpperLimit_OFF,
    UpperLimit_Change,
    LowerLimit_ON,
    LowerLimit_OFF,
    LowerLimit_Change,
    SelectLine,
    Cancel_LineSelection,
    slant_Value_Change,
    slant_Direction_Change_ToPos,
    slant_Direction_Change_ToNeg,
    Cancel,
    /// <summary>
    /// The names the pilot's Copilot.cs switches on: the same actions under the pilot's spelling.
    /// </summary>
    upperLimitOn = UpperLimit_ON,
    upperLimitOff = UpperLimit_OFF,
    upperValueChanged = UpperLimit_Change,
    lowerLimitOn = LowerLimit_ON,
    lowerLimitOff = LowerLimit_OFF,
    lowerValueChanged = LowerLimit_Change,
    start = SelectLine,
    slantValueChanged = slant_Value_Change,
    slant_Right = slant_Direction_Change_ToPos,
    slant_Left = slant_Direction_Change_ToNeg,
    Exit = Cancel,
    refLineChanged
  };

  /// <summary>
  /// Progress reported back by the control. HaveDone maps these to guide steps 2, 3, 4 and 3.
  /// </summary>
  public enum eHaveDone
  {
    LineSelected,
    ExcavatorInLine,
    AutomaticAktiv,
    AutomaticDeaktiv,
    // The pilot's names: line taken (step 2), start point sent (step 3), co-pilot running (step 4),
    // co-pilot stopped (back to step 3).
    NothingDone = LineSelected,
    StartingPointDone = ExcavatorInLine,
    StartingAngleDone = AutomaticAktiv,
    BothBackwardAndGone = AutomaticDeaktiv
  }

  public enum eMenu
  {
    Slant,
    Line,
    /// <summary>The line page, where the start point is set (pilot's name).</summary>
    StartPoint = Line
  };

  public enum eStatus
  {
    None,
    running,
    fault
  };

  /// <summary>
  /// Event data carrying one operator action; Response is fixed at construction.
  /// </summary>
  public class Aktion : EventArgs
  {
    private eAktion _Aktion;

    public Aktion(eAktion Aktion)
    {
      _Aktion = Aktion;
    }
    public eAktion Response
    {
      get { return _Aktion; }
    }
  }
}
