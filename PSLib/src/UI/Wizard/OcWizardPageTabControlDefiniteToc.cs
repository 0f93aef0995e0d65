/*
 * Builds one wizard tab for each definite-time element in every enabled over-current group of the
 * model. PreparePage walks the groups in WizardModel.OverCurrentGroups order, looks each one up in
 * oModel.OcGroups, and skips disabled groups. Each matching element gets an
 * OcElementDetailsPanelDefinteToc filling a TabPageAdv. An element gets a default target setting
 * the first time it is shown.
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
    public class OcWizardPageTabControlDefiniteToc : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            // Runs before any tab is added, so the pages built below come only from this call's
            // model.
            ClearAndDisposeAll();
            foreach (EWizGroup eOcGroup in WizardModel.OverCurrentGroups)
            {
                WizOcGroup oGroup = oModel.OcGroups[eOcGroup];
                if (oGroup.Enabled)
                {
                    foreach (WizOcElement element in oGroup.Elements)
                    {
                        if (element.ElementType == EWizElementType.DefiniteTime)
                        {
                            // The IsInitialized guard means the default from WizardHelper is
                            // written only once per element; later calls leave TargetSetting.Value
                            // as it stands, including any value changed since.
                            if (!element.IsInitialized)
                            {
                                double dDefaultTap = WizardHelper.GetDefaultTargetSetting (oGroup, element.ElementType, EWizProtectionFunction.OC, oModel);
                                element.TestInfo.TargetSetting.Value = dDefaultTap;
                                element.IsInitialized = true;
                                
                            }
                            
                            var oPanel = new OcElementDetailsPanelDefinteToc(element);
                            // The title joins the group's localized text with the element ID and
                            // pickup label, e.g. ElementID 3 and label "P1" give "<group text> - 3
                            // P1", while the tab caption uses PickupLabelOrId.
                            oPanel.Title = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup), eOcGroup, "OC") + string.Format(" - {0}  {1}", element.ElementID, element.PickupInfo.Label);
                            oPanel.Dock = DockStyle.Fill;
							TabPageAdv oTab = new TabPageAdv(element.PickupLabelOrId);
                            oTab.Controls.Add(oPanel);
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            // False when no enabled group holds a definite-time element, which lets the caller
            // tell that the page has nothing to show.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
