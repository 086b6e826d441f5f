using obmeno.CoPilot;
using Xunit;

public class CoPilotTests
{
  // SideBar/Ebene/Linie raise the first action of each pair; 019 Copilot.cs turns the second into
  // CAN frames (limits 18FF85FE, start and slope 18FF87FE). Each pair must be one action.
  [Fact]
  public void Side_bar_actions_reach_the_copilot_cases_that_send_the_frames()
  {
    var pairs = new[,]
    {
      { eAktion.UpperLimit_ON, eAktion.upperLimitOn }, { eAktion.UpperLimit_OFF, eAktion.upperLimitOff },
      { eAktion.UpperLimit_Change, eAktion.upperValueChanged }, { eAktion.LowerLimit_ON, eAktion.lowerLimitOn },
      { eAktion.LowerLimit_OFF, eAktion.lowerLimitOff }, { eAktion.LowerLimit_Change, eAktion.lowerValueChanged },
      { eAktion.SelectLine, eAktion.start }, { eAktion.slant_Value_Change, eAktion.slantValueChanged },
      { eAktion.slant_Direction_Change_ToPos, eAktion.slant_Right }, { eAktion.slant_Direction_Change_ToNeg, eAktion.slant_Left },
      { eAktion.Cancel, eAktion.Exit }
    };
    for (int i = 0; i < pairs.GetLength(0); i++)
      Assert.Equal(pairs[i, 1], new Aktion(pairs[i, 0]).Response);
    Assert.Equal(eMenu.Line, eMenu.StartPoint);   // the start-point frame is resent while the line page shows
    Assert.Equal(eHaveDone.AutomaticAktiv, eHaveDone.StartingAngleDone);   // co-pilot running: guide step 4
  }
}
