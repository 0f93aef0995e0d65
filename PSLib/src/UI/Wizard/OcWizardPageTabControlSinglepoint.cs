/*
 * Builds one singlepoint timing tab for each element whose timed test is TIMEI, in enabled
 * over-current groups taken in WizardModel.OverCurrentGroups order. Each page holds an
 * OcElementDetailsPanelSinglepoint for the element's TimedInfo, and both the title and the caption
 * are TimingLabelOrId.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.Reporting.Services;
using Obsaro.Util;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OcWizardPageTabControlSinglepoint : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            ClearAndDisposeAll();
            foreach (EWizGroup eOcGroup in WizardModel.OverCurrentGroups)
            {
                WizOcGroup oGroup = oModel.OcGroups[eOcGroup];
                // Combined groups are skipped entirely, so their TIMEI elements never get a
                // singlepoint tab.
                if (oGroup.Enabled && !oGroup.IsTimeTestsCombined)
                {
                    foreach (WizOcElement element in oGroup.Elements)
                    {
                        if ( element.TimedInfo.RawTest == EWizardTest.TIMEI)
                        {
                            OcElementDetailsPanelSinglepoint oPanel = new OcElementDetailsPanelSinglepoint(element.TimedInfo);
                            oPanel.Title = element.TimingLabelOrId;
                            oPanel.Dock = DockStyle.Fill;
                            TabPageAdv oTab = new TabPageAdv(element.TimingLabelOrId);
                            oTab.Controls.Add(oPanel);
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            // True only if some enabled, non-combined group has at least one TIMEI element.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
