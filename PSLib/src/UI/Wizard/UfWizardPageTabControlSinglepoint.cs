/*
 * Creates one single-point timing tab for each element whose timed test is TIMEF or FRRMPT. The
 * elements come from enabled under-frequency groups whose time tests are not combined. The tab
 * text and the panel title both use the element's timing label or ID, and the method returns
 * whether any tab was made.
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
    public class UfWizardPageTabControlSinglepoint : WizardPageTabControlAdv
    {
        public override bool PreparePage(WizardModel oModel)
        {
            ClearAndDisposeAll();

            foreach (EWizGroup ixGrp in WizardModel.UnderFrequencyGroups)
            {
                WizUfGroup oGrp = oModel.UfGroups[ixGrp];

                // Groups with combined time tests are skipped here entirely.
                if (oGrp.Enabled && ! oGrp.IsTimeTestsCombined)
                {
                    foreach (WizUfElement oElement in oGrp.Elements)
                    {
                        if (oElement.TimedInfo.RawTest == EWizardTest.TIMEF || oElement.TimedInfo.RawTest == EWizardTest.FRRMPT)
                        {
                            UfElementDetailsPanelSinglepoint oPanel = new UfElementDetailsPanelSinglepoint(oElement.TimedInfo);
                            oPanel.Title = oElement.TimingLabelOrId;
                            oPanel.Dock = DockStyle.Fill;

                            TabPageAdv oTab = new TabPageAdv(oElement.TimingLabelOrId);
                            oTab.Controls.Add( oPanel );
                            TabPages.Add(oTab);
                        }
                    }
                }
            }

            // Returns false when no qualifying element was found.
            return TabPages.Count > 0;
        }
    }
}
