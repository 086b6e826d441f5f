/*
 * Declares delegate signatures, among them one taking an int zone and one returning a Point3D,
 * plus a three-value enum. Nothing here executes.
 */
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Windows;

namespace garviLor
{
  public delegate void setZone_delegate(int zone);
}

namespace garviLor.Sources.Assistenten
{
  public delegate void ClearRubberbandDelegate();
  public delegate void DrawRubberbandDelegate(double x, double y, double z);
  public delegate aldenor.GEO.Point3D CopilotAlb_delegate();
}

namespace garviLor.Misc
{
  /// <summary>
  /// none has the value zero, so an unassigned eButDescr field reads as none.
  /// </summary>
  public enum eButDescr
  {
    none,
    undo,
    redo
  }
}
