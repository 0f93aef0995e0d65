/*
 * Builds one tab per inverse-time element found in the enabled under-frequency groups, with a
 * details panel for the element on each tab. An element that is not initialized gets its default
 * target setting and test quantities once, and IsInitialized then stops this from repeating on
 * later calls. The result says whether any tab was added.
 */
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
    public class UfWizardPageTabControlInverseTuf : WizardPageTabControlAdv
    {
        public override bool PreparePage(WizardModel oModel)
        {
            // Clearing first means each call rebuilds the tab set from the current model.
            ClearAndDisposeAll();

            foreach (EWizGroup ixGrp in WizardModel.UnderFrequencyGroups)
            {
                WizUfGroup oGrp = oModel.UfGroups[ixGrp];

                if (oGrp.Enabled)
                {
                    foreach (WizUfElement oElement in oGrp.Elements)
                    {
                        if (oElement.ElementType == EWizElementType.InverseTime)
                        {
                            // An element whose IsInitialized is already true is shown as it is,
                            // without resetting its target.
                            if (!oElement.IsInitialized)
                            {
                                double dTemp = WizardHelper.GetDefaultTargetSetting(oGrp, oElement.ElementType, EWizProtectionFunction.F,  oModel);
                                oElement.TestInfo.TargetSetting.Value = dTemp;

                                WizardHelper.SetTestQuantitiesForFrequencyElement(oModel, oElement.TestInfo);
                                oElement.IsInitialized = true;
                            }

                            // The tab text is the element's pickup label or ID, while the panel
                            // title also adds the group name.
                            TabPageAdv oTab = new TabPageAdv(oElement.PickupLabelOrId);
                            UfElementDetailsPanelInverseTuf oPanel = new UfElementDetailsPanelInverseTuf(oElement);
                            oPanel.Title = Localizer.EnumString(typeof(EWizGroup), ixGrp, "UF")
                                         + string.Format(@" - {0}  {1}", oElement.ElementID, oElement.PickupInfo.Label);
                            oPanel.Dock  = DockStyle.Fill;
                            oTab.Controls.Add( oPanel );
                            TabPages.Add(oTab);
                        }
                    }
                }
            }

            // Returns false when no inverse-time element was found.
            return TabPages.Count > 0;
        }
    }
}
