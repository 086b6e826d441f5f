using aldenor.Language;
using NaviUtils;
using Xunit;
using Cl_Global = zendeNia.Global.Cl_Global;

namespace PilotNavi.Tests
{
    /// <summary>FRM_Navi.Assistants (assistants menu) and .Assistants/.UndoRedoAndExport (survey sheet / DXF menu): shown label back to the choice.</summary>
    public class NaviMenuTests
    {
        static NaviMenuTests()
        {
            // The tables are built on first use from the resources of the language set here.
            Cl_Global.Language = eAldenorLanguage.eAldenorLanguage_en_GB;
            Cl_Global.m_clResources = new CL_aldenorLanguageSettings();
            Cl_Global.m_clResources.AktLanguage = Cl_Global.Language;
        }

        [Fact]
        public void AssistantMenuLabelLeadsBackToItsAssistant()
        {
            foreach (eWizard w in new[] { eWizard.eExcavationPit, eWizard.eFillLayer, eWizard.eVolume, eWizard.eKalibassi, eWizard.eCoPilot, eWizard.eHomogenbereich })
                Assert.Equal(w, Assistenten.GetWizardType(Assistenten.GetMachineTypeSelectionStr(w)));
        }

        [Fact]
        public void UnknownAssistantLabelChoosesNothing()
        {
            // Cancelling the choice dialog gives a text matching no entry: no assistant may open.
            Assert.Equal(eWizard.eNone, Assistenten.GetWizardType("Abbrechen"));
        }

        [Fact]
        public void ExportMenuLabelLeadsBackToItsKind()
        {
            Assert.Equal(eExportWhat.eDxf, ExportPlan.GetSelectedType(ExportPlan.GetSelectionStr(eExportWhat.eDxf)));
            Assert.Equal(eExportWhat.eAufmass, ExportPlan.GetSelectedType(ExportPlan.GetSelectionStr(eExportWhat.eAufmass)));
            Assert.Equal(eExportWhat.eNone, ExportPlan.GetSelectedType("Cancel"));
        }
    }
}
