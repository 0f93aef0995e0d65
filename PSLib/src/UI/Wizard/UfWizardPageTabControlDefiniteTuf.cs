/*
 * Fills the tab control with one tab per definite-time element of each enabled under-frequency
 * group, and each tab holds a details panel for its element. An element that is not yet
 * initialized first receives a default target setting and test quantities and is then flagged, so
 * later calls keep the values it holds. PreparePage reports whether at least one tab was created.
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
    public class UfWizardPageTabControlDefiniteTuf : WizardPageTabControlAdv
    {
        public override bool PreparePage(WizardModel oModel)
        {
            // Old tabs are removed first, so calling PreparePage again does not stack duplicates.
            ClearAndDisposeAll();

            foreach (EWizGroup ixGrp in WizardModel.UnderFrequencyGroups)
            {
                WizUfGroup oGrp = oModel.UfGroups[ixGrp];

                if (oGrp.Enabled)
                {
                    foreach (WizUfElement oFreqElement in oGrp.Elements)
                    {
                        if (oFreqElement.ElementType == EWizElementType.DefiniteTime)
                        {
                            if (!oFreqElement.IsInitialized)
                            {
                                // The default target is written into TestInfo before the test
                                // quantities are set from that same TestInfo.
                                double dTemp = WizardHelper.GetDefaultTargetSetting(oGrp, oFreqElement.ElementType, EWizProtectionFunction.F, oModel);
                                oFreqElement.TestInfo.TargetSetting.Value = dTemp;

                                WizardHelper.SetTestQuantitiesForFrequencyElement(oModel, oFreqElement.TestInfo);
                                oFreqElement.IsInitialized = true;
                            }

                            UfElementDetailsPanelDefinteTuf oPanel = new UfElementDetailsPanelDefinteTuf(oFreqElement);
                            // The title joins the localized group name with " - ", the element ID,
                            // two spaces and the pickup label.
                            oPanel.Title = Localizer.EnumString(typeof(EWizGroup), ixGrp, "UF")
                                         + string.Format(@" - {0}  {1}", oFreqElement.ElementID, oFreqElement.PickupInfo.Label);

                            oPanel.Dock = DockStyle.Fill;
                            TabPageAdv oTab = new TabPageAdv(oFreqElement.PickupLabelOrId);
                            oTab.Controls.Add( oPanel );
                            TabPages.Add(oTab);
                        }
                    }
                }
            }

            // Returns false when no enabled group has a definite-time element.
            return TabPages.Count > 0;
        }
    }
}
