/*
 * Builds one wizard tab for each inverse-time element in every enabled over-frequency group, in
 * WizardModel.OverFrequencyGroups order. An element not yet initialized gets its default target
 * setting from WizardHelper, then its test quantities, and is then marked initialized. Each
 * element is shown in an OfElementDetailsPanelInverseTof docked to fill a TabPageAdv captioned
 * with PickupLabelOrId.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model.Wizard;
using Obsaro.Reporting.Services;
using Obsaro.Util;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OfWizardPageTabControlInverseTof : WizardPageTabControlAdv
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
                    foreach (WizOfElement element in oGroup.Elements)
                    {
                        if ( element.ElementType == EWizElementType.InverseTime)
                        {
                            if (!element.IsInitialized)
                            {
                                double dDefaultTap = WizardHelper.GetDefaultTargetSetting(oGroup, element.ElementType, EWizProtectionFunction.OF, oModel);
                                element.TestInfo.TargetSetting.Value = dDefaultTap;
                                // The quantities are set only after TargetSetting.Value is
                                // assigned, and both happen only on the element's first visit;
                                // later calls keep the element's current values.
                                WizardHelper.SetTestQuantitiesForFrequencyElement(oModel, element.TestInfo);
                                    element.IsInitialized = true;
                            }
                            // The tab and panel are built after initialization, so the panel is
                            // made from an element that already has its target setting.
                            TabPageAdv oTab = new TabPageAdv(element.PickupLabelOrId);
                            var oPanel = new OfElementDetailsPanelInverseTof(element);
                            oPanel.Title = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup) , eOfGroup , "OF") + string.Format(" - {0}  {1}", element.ElementID, element.PickupInfo.Label);
                            oPanel.Dock = DockStyle.Fill;
                            oTab.Controls.Add(oPanel);
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            // True only if at least one inverse-time element exists in an enabled group.
            return TabPages.Count > 0;
        }
        #endregion
    }
}
