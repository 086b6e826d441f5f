using aldenor.GEO;
using talreLia;

namespace NaviUtils
{
    /// <summary>
    /// The guidance screen's angles are degrees: the heading m_dRotation (360 − HDT plus the corrections, FRM_Navi.CycleTimer), the
    /// sensor angles and their calibration (grad). FRM_Navi's Initialize of each machine model it drives (excavator, loader,
    /// dozer) sets the model to that unit; CL_BaseUnit's own default is Radian.
    /// </summary>
    public static class PilotAngles
    {
        public static void SetUnit(CL_BaseUnit model) { model.UnitAngles = eAldenorUnitAngle.Degree; }
    }
}
