/*
 * Builds the multipoint timing tabs for the enabled over-current groups, in
 * WizardModel.OverCurrentGroups order. A group whose IsTimeTestsCombined is set yields one tab
 * built from its CombinedTimedInfo. Any other group yields one tab for each element whose timed
 * test is TOCPLT. Each page holds an OcElementDetailsPanelMultipoint docked to fill it. The bool
 * passed to the panel tells it which of the two cases it has.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Model;
using Obsaro.Util;

using Obsaro.Reporting.Services;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OcWizardPageTabControlMultipoint : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            ClearAndDisposeAll();
            foreach (EWizGroup eOcGroup in WizardModel.OverCurrentGroups)
            {
                WizOcGroup oGroup = oModel.OcGroups[eOcGroup];
                if (oGroup.Enabled)
                {
                    // The two branches exclude each other: a combined group never gets per-element
                    // tabs, even if some of its elements use TOCPLT.
                    if (oGroup.IsTimeTestsCombined)
                    {
                        OcElementDetailsPanelMultipoint oPanel = new OcElementDetailsPanelMultipoint(oGroup.CombinedTimedInfo, true);
                        oPanel.Title = oGroup.CombinedTimeTestLabel;
                        oPanel.Dock = DockStyle.Fill;
                        // The combined tab is captioned with the group's localized text, and its
                        // panel is titled with CombinedTimeTestLabel.
                        TabPageAdv oTab = new TabPageAdv(Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup), eOcGroup, "TIM"));
                        oTab.Controls.Add(oPanel);
                        TabPages.Add(oTab);
                    }
                    else
                    {
                        foreach (WizOcElement element in oGroup.Elements)
                        {
                            // In a group that is not combined, elements whose timed test is not
                            // TOCPLT get no tab here.
                            if (element.TimedInfo.RawTest == EWizardTest.TOCPLT)
                            {
                                OcElementDetailsPanelMultipoint oPanel = new OcElementDetailsPanelMultipoint(element.TimedInfo, false);
                                oPanel.Title = element.TimingLabelOrId;
                                oPanel.Dock = DockStyle.Fill;
                                TabPageAdv oTab = new TabPageAdv(element.TimingLabelOrId);
                                oTab.Controls.Add(oPanel);
                                TabPages.Add(oTab);
                            }
                        }
                    }
                }
            }
            // False when no enabled group is combined and none holds a TOCPLT element.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
