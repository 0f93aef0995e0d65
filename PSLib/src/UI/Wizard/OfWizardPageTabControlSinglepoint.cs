/*
 * Rebuilds the over-frequency single-point timing page from the wizard model. Each enabled,
 * non-combined group adds one tab per element whose timing test is TIMEF or FRRMPT, and each tab
 * holds a docked panel bound to that element's TimedInfo. Unlike the pickup pages, no default
 * target is seeded here.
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
    /// <summary>
    /// Over-frequency single-point timing page, with one tab per qualifying element.
    /// </summary>
    public class OfWizardPageTabControlSinglepoint : WizardPageTabControlAdv
    {
        #region Methods

        /// <summary>
        /// Returns false when no tab was added, for example when every enabled group is combined or
        /// no element uses either test kind.
        /// </summary>
        public override bool PreparePage(WizardModel oModel)
        {
            // Disposes tabs from a previous call first, so a repeated visit starts empty.
            ClearAndDisposeAll();
            foreach (EWizGroup eOfGroup in WizardModel.OverFrequencyGroups)
            {
                WizOfGroup oGroup = oModel.OfGroups[eOfGroup];
                // Combined groups are skipped, because their timing is shown on the multi-point
                // page instead.
                if (oGroup.Enabled && !oGroup.IsTimeTestsCombined)
                {
                    foreach (WizOfElement element in oGroup.Elements)
                    {
                        // Rate-of-change (df/dt) tests share this single-point panel.
                        if ( element.TimedInfo.RawTest == EWizardTest.TIMEF || element.TimedInfo.RawTest == EWizardTest.FRRMPT)
                        {
                            OfElementDetailsPanelSinglepoint oPanel = new OfElementDetailsPanelSinglepoint(element.TimedInfo);
                            oPanel.Title = element.TimingLabelOrId;
                            oPanel.Dock = DockStyle.Fill;
                            // The tab caption and the panel title both come from TimingLabelOrId.
                            TabPageAdv oTab = new TabPageAdv(element.TimingLabelOrId);
                            oTab.Controls.Add(oPanel);
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            return TabPages.Count > 0;
        }
        #endregion
    }
}
