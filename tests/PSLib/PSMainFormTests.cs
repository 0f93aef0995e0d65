using System;
using System.IO;
using System.Linq;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.Util;
using Obsaro.IO;
using Obsaro.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The main window of ProtectionSuite as ProtSuite builds it: its dispatcher holds the relay
    /// file, the plan and test the user works on.
    /// </summary>
    public class PSMainFormTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "obsaro-pslib-" + Guid.NewGuid().ToString("N"));
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public PSMainFormTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            m_oScope.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        private static PSMainForm ShowMainForm()
        {
            // As in the program, ProtSuite sets up the session preferences before any window;
            // ApplicationStarter.AddForm then shows the form, which builds its dispatcher and tabs.
            Assert.NotNull(ProtSuite.SessionF6Preferences);
            PSMainForm oForm = new PSMainForm();
            oForm.Visible = true;
            oForm.StartUI();
            UiHost.Pump(200);
            return oForm;
        }

        [Fact]
        public void ARelayFileSavedFromOneWindowOpensInAnother()
        {
            string sPath = Path.Combine(m_sFolder, "feeder 7.psx");
            using (PSMainForm oForm = ShowMainForm())
            {
                Assert.True(oForm.IsEmpty);
                oForm.PSDispatcher.HandleEditAction(null, EEditHint.AppendNewPlan);
                oForm.PSDispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
                oForm.PSDispatcher.Relay.OldNameplates.Relay.Name = "Feeder 7";
                oForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPath, false, false, true);
                oForm.PSDispatcher.Relay.IOHelper.ClosePackage();
            }

            RelayDescriptor oFile = PackagingHelper.GetRelayDescriptor(sPath);
            using (PSMainForm oForm = ShowMainForm())
            {
                Assert.True(oForm.PSDispatcher.OpenFile(oFile, EFileOpenType.InitMergeForView, false));
                UiHost.Shot("PSMainForm-open");

                Assert.False(oForm.IsEmpty);
                Assert.Equal(sPath, oForm.PSDispatcher.PackagePath);
                Assert.Equal("Feeder 7", oForm.PSDispatcher.Relay.Name);
                Assert.Equal(1, oForm.PSDispatcher.Relay.IOHelper.TestPlanCount);
                Assert.StartsWith("Feeder 7", oForm.Text);
                oForm.PSDispatcher.ShutDown();
            }
        }

        [Fact]
        public void TheEditMenuAddsAPlanAndTheStepsMenuATestAfterTheSelectedOne()
        {
            using (PSMainForm oForm = ShowMainForm())
            {
                PSDispatcher oDispatcher = oForm.PSDispatcher;
                oDispatcher.HandleEditAction(null, EEditHint.AppendNewPlan);
                oDispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
                oDispatcher.InsertTests(EPSTestStepType.DataEntryStep, -1);
                oDispatcher.SelectTestAt(0, false);
                oDispatcher.InsertTests(EPSTestStepType.BatteryStep, 0);

                Assert.Equal(1, oDispatcher.Relay.IOHelper.TestPlanCount);
                Assert.Equal(new[] { typeof(DocumentsStep), typeof(BatteryStep), typeof(DataEntryStep) },
                    oDispatcher.TestPlan.Tests.Select(o => o.GetType()).ToArray());
                Assert.IsType<BatteryStep>(oDispatcher.Test);
                Assert.True(oDispatcher.ModelNeedsSave);
                oDispatcher.ShutDown();
            }
        }

        [Theory]
        [InlineData(1, true)]     // Professional: the files tab is there to open relays
        [InlineData(0, false)]    // no edition bit: the Control Panel edition hides the file tabs
        public void TheFilesTabShowsForTheLicensedEdition(int iFeatures, bool bFilesVisible)
        {
            int iSaved = F6LicenseHelper.Features;
            F6LicenseHelper.Features = iFeatures;
            try
            {
                using (PSMainForm oForm = ShowMainForm())
                {
                    UiHost.Shot("PSMainForm-edition-" + iFeatures);
                    Assert.Equal(bFilesVisible, oForm.FindOuterTabPageBySelector(ECysaRoMainTabs.Files).TabVisible);
                    Assert.True(oForm.FindOuterTabPageBySelector(ECysaRoMainTabs.Help).TabVisible);
                    oForm.PSDispatcher.ShutDown();
                }
            }
            finally
            {
                F6LicenseHelper.Features = iSaved;
            }
        }
    }
}
