/*
 * Creates the multipoint timing tabs for enabled under-frequency groups. A group whose time tests
 * are combined gets a single tab built from its CombinedTimedInfo, with true as the panel's second
 * argument. Otherwise each element whose timed test is TFRPLT gets its own tab, with false.
 * Disabled groups and elements with other timed tests produce no tab, and the return value tells
 * whether any tab exists.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model.Wizard;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Base Class for the Protection Tests Wizard Tab Control which holds
    /// user input controls for selecting tests to run, currents/voltages to start the test, etc.
    /// </summary>
    public class UfWizardPageTabControlMultipoint : WizardPageTabControlAdv
    {
        public override bool PreparePage(WizardModel oModel)
        {
            ClearAndDisposeAll();

            foreach (EWizGroup ixGrp in WizardModel.UnderFrequencyGroups)
            {
                WizUfGroup oGrp = oModel.UfGroups[ixGrp];

               if (oGrp.Enabled)
                {
                    // In the combined case the elements are not checked, so the group yields
                    // exactly one tab whatever its elements' tests are.
                    if (oGrp.IsTimeTestsCombined)
                    {
                        UfElementDetailsPanelMultipoint oPanel = new UfElementDetailsPanelMultipoint(oGrp.CombinedTimedInfo, true);
                        oPanel.Title = oGrp.CombinedTimeTestLabel;
                        oPanel.Dock = DockStyle.Fill;
                            
                        // The combined tab's text is the group's localized name under the TIM key,
                        // while its panel title is the group's combined time test label.
                        TabPageAdv oTab = new TabPageAdv(Localizer.EnumString(typeof(EWizGroup), ixGrp, "TIM"));
                        oTab.Controls.Add( oPanel );
                        TabPages.Add(oTab);
                    }
                    else
                    {
                        foreach (WizUfElement oElement in oGrp.Elements)
                        {
                            if (oElement.TimedInfo.RawTest == EWizardTest.TFRPLT)
                            {
                                UfElementDetailsPanelMultipoint oPanel = new UfElementDetailsPanelMultipoint(oElement.TimedInfo, false);
                                oPanel.Title = oElement.TimingLabelOrId;
                                oPanel.Dock = DockStyle.Fill;

                                TabPageAdv oTab = new TabPageAdv(oElement.TimingLabelOrId);
                                oTab.Controls.Add( oPanel );
                                TabPages.Add(oTab);
                            }
                        }
                    }
                }
            }
                    
            // Returns false when no group was combined and no element had a TFRPLT test.
            return TabPages.Count > 0;
        }
    }
}
