namespace garviLor
{
  /// <summary>
  /// gibt an, in welcher Art die Punkte für Kibasi und Lanrero vermessen werden.
  /// </summary>
  public enum measurementMode
  {
    /// <summary>
    /// None is value 0, so an unset measurementMode field starts as None.
    /// </summary>
    None,
    Point,
    Line,
    LineStay,
    VolumenUmring,
    VolumenDGMOben,
    VolumenDGMUnten,
    CheckPoint
  }
}
