using System.Windows.Controls;

namespace garviLor.Forms_Configuration
{
  /// <summary>
  /// Kennungen für die verschiedenen Images
  /// </summary>
  public enum ImageId
  {
    /// <summary>
    /// A default ImageId is SchwenkarmLinks, not None, because that is 0.
    /// </summary>
    SchwenkarmLinks,
    SchwenkarmRechts,
    WinkelSchwenkHalb,
    WinkelSchwenkAlles,
    None // Für den Fall, daß das angegebene Bild nicht gefunden wird.
  }

}
