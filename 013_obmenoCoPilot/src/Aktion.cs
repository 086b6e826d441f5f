/*
 * Defines the values exchanged with the side bar: eAktion values go out to subscribers wrapped in
 * the Aktion event argument, eHaveDone values come in to advance the line instructions, eMenu
 * reports which page is shown and eStatus selects the look of a limit indicator image.
 */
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
    Cancel
  };

  public enum eHaveDone
  {
    LineSelected,
    ExcavatorInLine,
    AutomaticAktiv,
    AutomaticDeaktiv
  }

  public enum eMenu
  {
    Slant,
    Line
  };

  public enum eStatus
  {
    None,
    running,
    fault
  };

  /// <summary>
  /// Event argument carrying one eAktion; the value is fixed at construction and read back through
  /// Response.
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
