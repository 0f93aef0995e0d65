/*
 * Opens the suite's Reports, Tools, Preferences and Admin tabs in a main window and checks the
 * panel each selection gives. Some tests also check how a panel reacts to a change: report makers
 * turn off when the relay is unchecked, and a units preference survives a save and reload. The
 * Admin tab is shown only when the licence features include the admin bit. Every window is built
 * through a helper that first sets the default characteristics library name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Preferences;
using Obsaro.Infrastructure;
using Obsaro.PSLib.UI;
using Obsaro.UI.Shared;

using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's Reports, Tools, Preferences and Admin tabs, opened in the main window as a user
    /// opens them.
    /// </summary>
    public class SuiteTabsTests
    {
        /// <summary>The admin bit of an applied licence's features.</summary>
        private const int Admin = 2;

        /// <summary>
        /// A depth-first search that tests each child before the child's own children and returns
        /// the first control of type T, or null when none is found.
        /// </summary>
        private static T Find<T>(Control oParent) where T : Control
        {
            foreach (Control oChild in oParent.Controls)
            {
                T oFound = oChild as T ?? Find<T>(oChild);
                if (oFound != null)
                    return oFound;
            }
            return null;
        }

        /// <summary>
        /// A main window as a second start finds it: the characteristics library the first start
        /// named is the default one, so no new-library question comes up.
        /// </summary>
        private static PSMainForm MainWindow(int iFeatures)
        {
            // The default characteristics name is set before each window is built, so every window
            // starts the same way.
            ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = System.IO.Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
            return SuiteHost.MainWindow(iFeatures);
        }

        private static Control Open(PSMainForm oForm, object oOuter, object oInner)
        {
            // Selects the two tabs and pumps messages once before the panel is returned.
            Control oPanel = oForm.FindInnerTabPanelBySelectors(oOuter, oInner, true);
            Application.DoEvents();
            return oPanel;
        }

        [Fact]
        public void AReportNeedsARelayChecked()
        {
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                oForm.Show();
                ReportSelectorPanel oSelector = (ReportSelectorPanel)Open(oForm, EPSMainTabs.Reports, EReportsTabs.Selector);
                // Hint controls with a tag are the report makers. The node taken is the first one
                // of the first tree view found under the selector.
                Control[] aoMakers = oSelector.HintControls.Where(c => c.Tag != null).ToArray();
                TreeNodeAdv tnRelay = Find<MultiColumnTreeView>(oSelector).Nodes[0];
                Assert.NotEmpty(aoMakers);
                Assert.All(aoMakers, c => Assert.True(c.Enabled));

                // Unchecking that node and pumping messages must leave every maker disabled.
                tnRelay.Checked = false;
                Application.DoEvents();
                Assert.All(aoMakers, c => Assert.False(c.Enabled));
            }
        }

        [Fact]
        public void ToolsTabsOpen()
        {
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                oForm.Show();
                Assert.IsType<AutomationPanel>(Open(oForm, EPSMainTabs.Tools, EToolsTabs.Automation));
                Assert.IsType<ScriptSourcesPanel>(Open(oForm, EPSMainTabs.Tools, EToolsTabs.Scripting));
                Assert.IsType<VectorCalcToolsPanel>(Open(oForm, EPSMainTabs.Tools, EToolsTabs.VectorCalc));
            }
        }

        [Fact]
        public void AUnitsPreferenceIsKeptAfterARestart()
        {
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
            {
                oForm.Show();
                UnitsPreferencesPanel oUnits = (UnitsPreferencesPanel)Open(oForm, Obsaro.UI.ECysaRoMainTabs.Preferences, EPreferenceTabs.Units);
                ComboBox cmbRotation = (ComboBox)oUnits.Controls.Find("cmbPhaseRotation", true).Single();
                // The rotation other than the current one, so selecting it is a real change.
                object oOther = TabPanelBase.SessionPreferences.PhaseRotation == ERotation.Normal ? ERotation.Reverse : ERotation.Normal;
                cmbRotation.SelectedValue = oOther;
                Application.DoEvents();
                // The combo box writes through to the session preferences at once.
                Assert.Equal(oOther, TabPanelBase.SessionPreferences.PhaseRotation);

                ProtSuite.SingletonInstance.SavePreferences();
            }
            // A new SessionF6Preferences reads what SavePreferences stored, which must equal the
            // session value.
            Assert.Equal(TabPanelBase.SessionPreferences.PhaseRotation, new SessionF6Preferences().PhaseRotation);
        }

        [Fact]
        public void AdminTabsOpenOnlyInTheAdminEdition()
        {
            // Without the admin bit the Admin outer tab is hidden. The window is not even shown
            // for this check.
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional))
                Assert.False(oForm.FindOuterTabPageBySelector(EPSMainTabs.Admin).TabVisible);

            // Professional | Admin adds bit 2 to the Professional features.
            using (PSMainForm oForm = MainWindow(SuiteHost.Professional | Admin))
            {
                oForm.Show();
                Assert.True(oForm.FindOuterTabPageBySelector(EPSMainTabs.Admin).TabVisible);
                Assert.IsType<PicklistsPanel>(Open(oForm, EPSMainTabs.Admin, EAdminTabs.Picklists));
                Assert.IsType<RetestCategoriesPanel>(Open(oForm, EPSMainTabs.Admin, EAdminTabs.RetestCateg));
                Assert.IsType<UsersPanel>(Open(oForm, EPSMainTabs.Admin, EAdminTabs.Users));
            }
        }
    }
}
