/*
 * Builds one wizard tab for each definite-time element in every enabled over-frequency group.
 * Groups are visited in WizardModel.OverFrequencyGroups order and looked up in oModel.OfGroups.
 * The first time an element is shown it gets a default target setting and its test quantities.
 * Each element is then shown in an OfElementDetailsPanelDefinteTof filling a TabPageAdv captioned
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
    public class OfWizardPageTabControlDefiniteTof : WizardPageTabControlAdv
    {
        #region Methods

        public override bool PreparePage(WizardModel oModel)
        {
            // Runs before any tab is added, so the final count covers only this call's pages.
            ClearAndDisposeAll();
            foreach (EWizGroup eOfGroup in WizardModel.OverFrequencyGroups)
            {
                WizOfGroup oGroup = oModel.OfGroups[eOfGroup];
                if (oGroup.Enabled)
                {
                    foreach (WizOfElement element in oGroup.Elements)
                    {
                        if (element.ElementType == EWizElementType.DefiniteTime)
                        {
                            if (!element.IsInitialized)
                            {
                                double dDefaultTap = WizardHelper.GetDefaultTargetSetting (oGroup, element.ElementType, EWizProtectionFunction.OF, oModel);
                                element.TestInfo.TargetSetting.Value = dDefaultTap;
                                // Runs after the target value is assigned and inside the same
                                // first-time guard, so the quantities are set once per element,
                                // along with the default.
                                WizardHelper.SetTestQuantitiesForFrequencyElement(oModel, element.TestInfo);
                                element.IsInitialized = true;
                            }
                            var oPanel = new OfElementDetailsPanelDefinteTof(element);
                            // For ElementID 2 and pickup label "P2", the panel title is "<group
                            // text> - 2  P2".
                            oPanel.Title = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup) , eOfGroup , "OF") + string.Format(" - {0}  {1}", element.ElementID, element.PickupInfo.Label);
                            oPanel.Dock = DockStyle.Fill;
                            TabPageAdv oTab = new TabPageAdv(element.PickupLabelOrId);
                            oTab.Controls.Add(oPanel);
                            TabPages.Add(oTab);
                        }
                    }
                }
            }
            // False when no enabled over-frequency group contains a definite-time element.
            return TabPages.Count > 0;
        }
        #endregion



    }
}
