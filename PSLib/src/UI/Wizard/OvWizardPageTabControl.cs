/*
 * Three tab controls for the overvoltage wizard pages, each rebuilding its tabs from the model in
 * PreparePage. Each one first disposes the old tabs, then walks the enabled groups in
 * WizardModel.OverVoltageGroups order and adds a tab holding a filled details panel for each
 * qualifying item. It returns whether any tab was created. The inverse-time and definite-time
 * pages give an element its default pickup target only on the first visit, so values set later
 * survive page rebuilds.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard ;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OvWizardPageTabControlInverseTov : WizardPageTabControlAdv
    {
        /// <summary>
        /// One tab per inverse-time element of each enabled group.
        /// </summary>
        public override bool PreparePage(WizardModel oModel)
        {
                // Non-Rebuild one
                ClearAndDisposeAll();
                foreach( EWizGroup eGroup in WizardModel.OverVoltageGroups )
                {
                    WizOvGroup oGrp = oModel.OvGroups[eGroup];

                    if( !oGrp.Enabled )
                        continue ; // Skip GroupBase items that are not selected to be in the Wizard

                    foreach( WizOvElement oElem in oGrp.Elements )
                    {
                        if( EWizElementType.InverseTime != oElem.ElementType )
                            continue ; // Skip Elements that are not of supported tests

                        if( !oElem.IsInitialized)
                        {
                            // The default pickup target comes from the group, the element type and
                            // the model; setting IsInitialized keeps this from overwriting the
                            // value on later calls.
                            double dTargetDefault = WizardHelper.GetDefaultTargetSetting( oGrp, oElem.ElementType, EWizProtectionFunction.Pickup, oModel );
                            oElem.TestInfo.TargetSetting.Value = dTargetDefault ;
                            oElem.IsInitialized = true;
                        }

                        TabPageAdv oPage = new TabPageAdv( oElem.PickupLabelOrId );
                        OvElementDetailsPanelInverseTov oPanel = new OvElementDetailsPanelInverseTov( oElem );
                        // The panel title combines the localized group name (its "OV" form) with
                        // the element ID and pickup label, while the tab text uses
                        // PickupLabelOrId.
                        oPanel.Title = ((EnumLocalizer)F6Shared.Localizer).EnumString( typeof( EWizGroup ), eGroup, "OV" ) + string.Format( " - {0}  {1}", oElem.ElementID, oElem.PickupInfo.Label ) ;
                        oPanel.Dock = DockStyle.Fill;

                        oPage.Controls.Add( oPanel );
                        TabPages.Add( oPage ) ;
                    }
                }

                // False when nothing qualified, for example when every group is disabled or has no
                // inverse-time elements.
                return TabPages.Count > 0 ;
        }
    }

    /// <summary>
    /// Same flow as the inverse-time page, but only definite-time elements get a tab.
    /// </summary>
    public class OvWizardPageTabControlDefiniteTov : WizardPageTabControlAdv
    {
        public override bool PreparePage(WizardModel oModel)
        {
            // Non-Rebuild one
            ClearAndDisposeAll();
            foreach( EWizGroup eGroup in WizardModel.OverVoltageGroups )
            {
                WizOvGroup oGrp = oModel.OvGroups[eGroup];

                if( !oGrp.Enabled )
                    continue ; // Skip GroupBase items that are not selected to be in the Wizard

                foreach( WizOvElement oElem in oGrp.Elements )
                {
                    if( EWizElementType.DefiniteTime != oElem.ElementType )
                        continue ; // Skip Elements that are not of supported tests

                    if( !oElem.IsInitialized)
                    {
                        double dTargetDefault = WizardHelper.GetDefaultTargetSetting( oGrp, oElem.ElementType, EWizProtectionFunction.Pickup, oModel );
                        oElem.TestInfo.TargetSetting.Value = dTargetDefault ;
                        oElem.IsInitialized = true;
                    }

                    OvElementDetailsPanelDefinteTov oPanel = new OvElementDetailsPanelDefinteTov( oElem ) ;
                    oPanel.Title = ((EnumLocalizer)F6Shared.Localizer).EnumString( typeof( EWizGroup ), eGroup, "OV" ) + string.Format( " - {0}  {1}", oElem.ElementID, oElem.PickupInfo.Label ) ;
                    oPanel.Dock = DockStyle.Fill;

                    TabPageAdv oPage = new TabPageAdv( oElem.PickupLabelOrId );
                    oPage.Controls.Add( oPanel );
                    TabPages.Add( oPage ) ;
                }
            }

            return TabPages.Count > 0 ;
        }
    }

    public class OvWizardPageTabControlMultipoint : WizardPageTabControlAdv
    {
        /// <summary>
        /// Builds timing tabs; no target defaults are applied here.
        /// </summary>
        public override bool PreparePage(WizardModel oModel)
        {
            // Non-Rebuild one
            ClearAndDisposeAll();
            foreach( EWizGroup eGroup in WizardModel.OverVoltageGroups )
            {
                WizOvGroup oGrp = oModel.OvGroups[eGroup];

                if( !oGrp.Enabled )
                    continue ; // Skip GroupBase item that is not selected to be in the Wizard

                // A group that combines its time tests gets a single tab for the combined timed
                // info, labelled with the group's "TIM" form; the panel is told it is combined.
                if( oGrp.IsTimeTestsCombined )
                {
                    OvElementDetailsPanelMultipoint oPanel = new OvElementDetailsPanelMultipoint( oGrp.CombinedTimedInfo, true ); 
                    oPanel.Title = oGrp.CombinedTimeTestLabel ;
                    oPanel.Dock = DockStyle.Fill;

                    TabPageAdv oPage = new TabPageAdv( ((EnumLocalizer)F6Shared.Localizer).EnumString( typeof( EWizGroup ), eGroup, "TIM" ) );
                    oPage.Controls.Add( oPanel );
                    TabPages.Add( oPage ) ;
                }
                else
                {
                    foreach( WizOvElement oElem in oGrp.Elements )
                    {
                        // Otherwise only elements whose raw timed test is TOVPLT get their own
                        // tab.
                        if( EWizardTest.TOVPLT != oElem.TimedInfo.RawTest )
                            continue ;

                        OvElementDetailsPanelMultipoint oPanel = new OvElementDetailsPanelMultipoint( oElem.TimedInfo, false); 
                        oPanel.Title = oElem.TimingLabelOrId ;
                        oPanel.Dock = DockStyle.Fill;

                        TabPageAdv oPage = new TabPageAdv( oElem.TimingLabelOrId );
                        oPage.Controls.Add( oPanel );
                        TabPages.Add( oPage ) ;
                    }
                }
            }

            return TabPages.Count > 0 ;
        }
    }
}
