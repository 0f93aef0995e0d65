/*
 * Builds one wizard tab for each inverse-time element in every enabled over-current group. Groups
 * are visited in WizardModel.OverCurrentGroups order and looked up in oModel.OcGroups, and
 * disabled groups are skipped. Each matching element's TabPageAdv holds an
 * OcElementDetailsPanelInversToc filling the page. Before the panel is made, a first-time element
 * gets its default target setting.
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
    public class OcWizardPageTabControlInverseToc : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            // Runs before the loops, so the tab count checked at the end reflects only pages added
            // during this call.
            ClearAndDisposeAll();
            foreach (EWizGroup eOcGroup in WizardModel.OverCurrentGroups)
            {
                WizOcGroup oGroup = oModel.OcGroups[eOcGroup];
                if (oGroup.Enabled)
                {
                    foreach (WizOcElement element in oGroup.Elements)
                    {
                        if ( element.ElementType == EWizElementType.InverseTime)
                        {
                            // The tab is created before the initialization step but is filled and
                            // added only after it, so the panel always sees the element's target
                            // setting already in place.
                            TabPageAdv oTab = new TabPageAdv(element.PickupLabelOrId);
                            // Once IsInitialized is set, later calls keep whatever target value
                            // the element holds instead of resetting it to the default.
                            if (!element.IsInitialized)
                            {
                                double dDefaultTap = WizardHelper.GetDefaultTargetSetting(oGroup, element.ElementType, EWizProtectionFunction.OC, oModel);
                                element.TestInfo.TargetSetting.Value = dDefaultTap;
                                element.IsInitialized = true;
                            }

                                var oPanel = new OcElementDetailsPanelInversToc(element);
                                oPanel.Title = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup), eOcGroup, "OC") + string.Format(" - {0}  {1}", element.ElementID, element.PickupInfo.Label);
                                oPanel.Dock = DockStyle.Fill;
                                oTab.Controls.Add(oPanel);
                            
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            // True only if at least one inverse-time element was found in an enabled group.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
