/*
 * Builds the multipoint timing tabs for the enabled over-frequency groups, in
 * WizardModel.OverFrequencyGroups order. A group whose IsTimeTestsCombined is set gets a single
 * tab for its CombinedTimedInfo, captioned with the group's localized text. Any other group gets
 * one tab per element whose timed test is TFRPLT. Each tab holds an
 * OfElementDetailsPanelMultipoint, with true passed only in the combined case.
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
    public class OfWizardPageTabControlMultipoint : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            ClearAndDisposeAll();
            foreach (EWizGroup eOfGroup in WizardModel.OverFrequencyGroups)
            {
                WizOfGroup oGroup = oModel.OfGroups[eOfGroup];
                if (oGroup.Enabled)
                {
                    // A combined group never gets per-element tabs, whatever tests its elements
                    // carry.
                    if (oGroup.IsTimeTestsCombined)
                    {
                        OfElementDetailsPanelMultipoint oPanel = new OfElementDetailsPanelMultipoint(oGroup.CombinedTimedInfo, true);
                        oPanel.Title = oGroup.CombinedTimeTestLabel;
                        oPanel.Dock = DockStyle.Fill;
                        TabPageAdv oTab = new TabPageAdv(Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup), eOfGroup, "TIM"));
                        oTab.Controls.Add(oPanel);
                        TabPages.Add(oTab);
                    }
                    else
                    {
                        foreach (WizOfElement element in oGroup.Elements)
                        {
                            // Only TFRPLT elements get a tab here, titled and captioned with
                            // TimingLabelOrId.
                            if ( element.TimedInfo.RawTest == EWizardTest.TFRPLT)
                            {
                                OfElementDetailsPanelMultipoint oPanel = new OfElementDetailsPanelMultipoint(element.TimedInfo, false);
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
            // False when no enabled group is combined and none holds a TFRPLT element.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
