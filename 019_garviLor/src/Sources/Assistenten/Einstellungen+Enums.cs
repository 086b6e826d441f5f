using System;

namespace garviLor.Sources.Assistenten
{
  /// <summary>
  /// Enum eStateExcavatorPit: definiert in welchen Zustand sich das Excavator-Objekt befinden soll
  /// 
  /// Die Reihenfolge wird dabei fest mit den Zahlenwerten 0 - 10 vergeben.
  /// 
  /// Der erste Eintrag muss "start" sein, der letzte "end", none für init
  /// </summary>
  public enum eStateExcavatorPit
  {
    /// <summary>
    /// Numbered 0 to 10 in order, so end is 9 and none is 10. The default value is start, not none.
    /// </summary>
    start = 0,
    pointsStart,
    pointsEnd,
    guidanceLineStart,
    guidanceLineEnd,
    entryPointStart,
    entryPointEnd,
    heightReferenceStart,
    heightReferenceEnd,
    end,
    none
  }

  public enum eCanMsgTypes
  {
    LimitsSend = 0,
    StartAndSlopeSend,
    StatusLimitsReceived,
    StatusStartAndSlopesReceived
  }

  public enum eCanContent
  {
    upperAndLowerLimit = 0,
    startPointAndSlope
  }

  /// <summary>
  /// LineStarted is 0, so an unset eStateCopilot is LineStarted, not None.
  /// </summary>
  public enum eStateCopilot
  {
    LineStarted = 0,
    LineSelected,
    PlaneStarted,
    CheckOk,
    None
  }
}
