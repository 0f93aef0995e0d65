using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// Tests of each kind added to the plan as the add-test menu adds them: the Details tab takes
    /// the kind's panel, whose inner editors all come up, and an edit typed into an editor stays.
    /// </summary>
    public class TestEditorsTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        private static PSMainForm WithNewTest(object oKind)
        {
            PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional);
            oMainForm.Show();
            Pump();
            oMainForm.PSDispatcher.InsertTests(oKind, -1);
            oMainForm.PSDispatcher.NotifyModelChanged(true);
            Pump();
            return oMainForm;
        }

        private static OuterTabPanelBase ShowDetails(PSMainForm oMainForm)
        {
            oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
            Pump();
            return (OuterTabPanelBase)oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details);
        }

        [Theory]
        [InlineData(EPSTestStepType.ResponseTest, typeof(GRTDetailsPanel))]
        [InlineData(EPSTestStepType.StateSimulation, typeof(SSimDetailsPanel))]
        [InlineData(EPSTestStepType.DataEntryStep, typeof(DataEntryStepDetailsPanel))]
        [InlineData(EPSTestStepType.ExternalProgram, typeof(ExternStepDetailsPanel))]
        [InlineData(EPSTestStepType.PDFStep, typeof(PdfStepDetailsPanel))]
        [InlineData(EPSTestStepType.BatteryStep, typeof(BatteryPanel))]
        [InlineData(EPSTestStepType.RecordOnly, typeof(RecordOnlyDetailsPanel))]
        [InlineData(EPSTestStepType.Harmonic, typeof(HarmonicRampDetailsPanel))]
        [InlineData(EPSTestStepType.TransientPlayback, typeof(TransPlaybackDetailsPanel))]
        public void DetailsTabShowsTheEditorsOfTheTestsKind(EPSTestStepType eKind, Type oPanelType)
        {
            using (PSMainForm oMainForm = WithNewTest(eKind))
            {
                OuterTabPanelBase oDetails = ShowDetails(oMainForm);
                Assert.IsType(oPanelType, oDetails);
                for (int i = 0; i < oDetails.InnerTabControl.TabPages.Count; i++)
                {
                    if (!oDetails.InnerTabControl.TabPages[i].TabEnabled || !oDetails.InnerTabControl.TabPages[i].TabVisible)
                        continue;
                    oDetails.InnerTabControl.SelectedIndex = i;
                    Pump();
                    Assert.Equal(i, oDetails.InnerTabControl.SelectedIndex);
                }
            }
        }

        [Fact]
        public void RateOfChangeAndPmuKindsAddTheirTests()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ROCOF))
            {
                Assert.Equal(EPSTestStepType.ROCOF, ((ProtectionSuiteTestBase)oMainForm.PSDispatcher.Test).TestType);
                oMainForm.PSDispatcher.InsertTests(EPSTestStepType.PMU, -1);
                Assert.True(oMainForm.PSDispatcher.TestPlan.Tests.Count > 2);
                Assert.All(oMainForm.PSDispatcher.TestPlan.Tests.GetRange(1, oMainForm.PSDispatcher.TestPlan.Tests.Count - 1), t => Assert.IsAssignableFrom<PmuTestBase>(t));
            }
        }

        [Fact]
        public void ExternStepsArgumentsTypedInItsOverviewStay()
        {
            using (PSMainForm oMainForm = WithNewTest(EPSTestStepType.ExternalProgram))
            {
                ShowDetails(oMainForm);
                ExternTestOverview oOverview = (ExternTestOverview)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, EExternTestTabs.Details);
                Pump();
                BoundGrid oGrid = Obsaro.Tests.F6UI.F6PanelHost.Field<BoundGrid>(oOverview, "gridEX");
                ExternStep oStep = (ExternStep)oMainForm.PSDispatcher.Test;

                Assert.True(oGrid.CurrentCell.MoveTo(4, 4));
                oGrid.CurrentCell.BeginEdit();
                TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
                oEditor.SelectAll();
                oEditor.SelectedText = "/verbose";
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.Equal("/verbose", oStep.Arguments);

                oMainForm.PSDispatcher.NotifyModelResync(true);
                Pump();
                Assert.Equal("/verbose", oGrid[4, 4].Text);
            }
        }
    }
}
