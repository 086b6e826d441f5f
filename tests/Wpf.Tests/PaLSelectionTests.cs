/*
 * Fills the shared recent point-symbol list with ten names and moves one to the front. It checks
 * that the Navi file written from the list reads back as the nine latest picks, newest first, and
 * that the line-reading machine mode writes no file.
 */
using System;
using System.IO;
using System.Linq;
using obmeno.PaLSelection;
using Xunit;

[Collection("working folder")]
public class PaLSelectionTests
{
  [Fact]
  public void Recent_symbols_keep_the_nine_last_picks_newest_first_in_the_navi_file()
  {
    // The pickers' click handlers do this with every picked name before calling the host.
    Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    LastSymbolList recent = Files.cl_LastSymbol.PointSymbol.Symbol;
    recent.Clear();
    // With ten pushes the list keeps nine, so RingColour1, the oldest, drops out.
    for (int i = 1; i <= 10; i++) recent.PushHard("RingColour" + i);
    // RingColour5 moves to the front and the other names keep their order.
    recent.PopToTop("RingColour5");
    string msg = string.Empty;
    Assert.True(Files.cl_LastSymbol.SerializeXML(eProgramm.Navi, ref msg));

    CL_LastSymbol back = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Navi, ref msg);
    Assert.Equal(new[] { "RingColour5", "RingColour10", "RingColour9", "RingColour8", "RingColour7", "RingColour6", "RingColour4", "RingColour3", "RingColour2" },
                 back.PointSymbol.Symbol.ToArray());
    Assert.False(Files.cl_LastSymbol.SerializeXML(eProgramm.Machine_ReadPoints_Line, ref msg));   // 019's picker mode keeps no file
  }
}
