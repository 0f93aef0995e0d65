/*
 * Base user control for the inner panels of wizard pages, keeping them in step with the wizard's
 * shared model. When first created inside a WizardDialogAdv it hooks the wizard's model,
 * page-selection and closing events and resyncs at once. Later model changes resync it immediately
 * if it is visible and a refresh is asked for; otherwise a flag defers the resync until just
 * before its parent page is selected. Subclasses override the resync hooks and use the helpers to
 * bind grid cells and reference settings. Other helpers compute expected operating times for
 * method test points, and plot those points against their timing characteristic.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using S = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.Wizard
{
    public partial class WizardInnerPanelBase : UserControl, IWizardPagePreparer
    {
        protected const string SETTINGSREF = "SettingsRef";
        /// <summary>
        /// Column offsets from a reference row's value column, used by BindReferenceProperty: with
        /// the value in column 3, units go to 4, the comment to 5 and the setting name to 7.
        /// </summary>
        protected const int OFFSET_UNITS = 1;
        protected const int OFFSET_COMMENT = 2;
        protected const int OFFSET_SETTING = 4;
        /// <summary>
        /// Static, so it is shared by every panel; once a wizard close goes ahead, OnCreateControl
        /// in any panel skips hooking up.
        /// </summary>
        public static bool WizardIsClosing = false;
        /// <summary>
        /// Stays null until OnCreateControl finds a WizardDialogAdv as the top-level form; Model
        /// returns null until then.
        /// </summary>
        protected WizardDialogAdv m_oWizard = null;
        protected WizardControlPage m_oParentPage = null;
        protected WizardModel Model
        {
            get
            {
                if (m_oWizard == null)
                {
                    return null;
                }
                return m_oWizard.Model;
            }
        }
        /// <summary>
        /// Unlike Model, this dereferences m_oWizard directly, so it is only usable after
        /// OnCreateControl has hooked the panel to a wizard.
        /// </summary>
        protected Relay Relay { get { return m_oWizard.Dispatcher.Relay; } }
        /// <summary>
        /// True while the parent page is the wizard's selected page; updated on creation and after
        /// each page selection.
        /// </summary>
        bool m_bIsShowing = false;
        /// <summary>
        /// Set when a model change arrives that is not applied at once; cleared after
        /// BeforePageSelect resyncs for this panel's page.
        /// </summary>
        bool m_bNeedsResync = false;
        protected bool m_bIgnoreCheckChange = false;
        /// <summary>
        /// Localized names of every EDisplayUnitsTime value, in enum order, filled by the
        /// constructor.
        /// </summary>
        protected StringCollection m_cTimeUnits = new StringCollection();
        /// <summary>
        /// Built on first use of SettingsMenu and then reused.
        /// </summary>
        PopupMenu m_oMenuSettingReferences = null;
        protected WizElementBase m_oElement = null;
        /// <summary>
        /// Remains null until InitializeInputIDs is called.
        /// </summary>
        protected StringCollection m_cInputIDs = null;

        //====================================================================
        #region Resync Methods
        //--------------------------------------------------------------------
        virtual protected void ResyncToModel() { }
        /// <summary>
        /// Override hook called by ResyncSingleGridToModel while the grid's painting is suspended.
        /// </summary>
        virtual protected void ResyncGridToModel(BoundGrid oGrid) { }
        //====================================================================

        protected PopupMenu SettingsMenu
        {
            // If the relay has no settings, the builder shows a message and returns null, so the
            // field stays null and each later access tries again.
            get
            {
                if (m_oMenuSettingReferences == null)
                {
                    m_oMenuSettingReferences = WizardHelpers.BuildSettingsReferencesMenu(this, Relay,
                        new EventHandler(SettingsMenu_ItemClick));
                }
                return m_oMenuSettingReferences;
            }
        }

        /// <summary>
        /// Multiple-of-setting values give "0.0## * $Setting"; otherwise voltage gives "0.0## V",
        /// current "0.0## A", frequency "0.0## Hz" and any other type an empty format. m_oElement
        /// must be set unless bIsMultiple is true.
        /// </summary>
        protected string GetTestPointsValueFormat(bool bIsMultiple)
        {
            string sBase = "0.0##";
            if (bIsMultiple)
            {
                return sBase + " * $Setting";
            }
            switch (m_oElement.ParentGroup.ValueType)
            {
                case EValueType.Voltage: 
                    return sBase + " V";
                case EValueType.Current:
                    return sBase + " A";
                case EValueType.Frequency:
                    return sBase + " Hz";
                default:
                    return string.Empty;
            }
        }
        protected string GetTestPointsTimeFormat()
        {
            // Needs Model, so it works only once the panel is hooked to a wizard.
            return "0.0## " + SessionPreferences.GetUnitSymbol(typeof(EDisplayUnitsTime), Model.TimeUnits);
        }
        public string Title { get; set; }
        #endregion
        //====================================================================
        #region Creation and Deletion and Hookup Methods
        //--------------------------------------------------------------------
        public WizardInnerPanelBase()
        {
            InitializeComponent();
            foreach (EDisplayUnitsTime eTime in Enum.GetValues(typeof(EDisplayUnitsTime)))
            {
                m_cTimeUnits.Add(CysaRo.CysaRo.Localizer.EnumString(typeof(EDisplayUnitsTime), eTime));
            }
        }
        public virtual bool PreparePage(WizardModel oModel)
        {
            return true;
        }

        void Wizard_ModelChanged(object oSender, WizardModelChangedEventArgs e)
        {
            // Only a visible panel with a refresh request resyncs now; any other change is
            // deferred to the next selection of this panel's page.
            if (Visible && e.RefreshVisiblePanel)
            {
                ResyncToModel();
            }
            else
            {
                m_bNeedsResync = true;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // TopLevelControl is null while the control is not yet inside a form; the panel then
            // stays unhooked.
            if (WizardIsClosing || TopLevelControl == null)
            {
                return;
            }
            if (TopLevelControl is WizardDialogAdv)
            {
                m_oWizard = (WizardDialogAdv)TopLevelControl;
                // May be null when no WizardControlPage encloses the panel; then the page
                // comparisons in the selection handlers never match.
                m_oParentPage = FindParentPage();
                m_oWizard.WizardModelChanged += Wizard_ModelChanged;
                m_oWizard.WizardControl.BeforePageSelect += new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(WizardControl_BeforePageSelect);
                m_oWizard.WizardControl.AfterPageSelect += new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(WizardControl_AfterPageSelect);
                m_oWizard.FormClosing += new FormClosingEventHandler(m_oWizard_FormClosing);
                // The first resync happens right after hooking, so the panel starts with current
                // model values.
                ResyncToModel();
                m_bIsShowing = true;
            }
        }
        /// <summary>
        /// Removing with new delegates works because C# delegates compare equal when target and
        /// method match. The owner must call this when discarding the panel, or the wizard keeps
        /// the handlers.
        /// </summary>
        public void UnhookEvents()
        {
            if (m_oWizard != null)
            {
                m_oWizard.WizardModelChanged -= Wizard_ModelChanged;
                m_oWizard.WizardControl.BeforePageSelect -= new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(WizardControl_BeforePageSelect);
                m_oWizard.WizardControl.AfterPageSelect -= new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(WizardControl_AfterPageSelect);
                m_oWizard.FormClosing -= new FormClosingEventHandler(m_oWizard_FormClosing);
            }
        }

        void m_oWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled close sets the flag back to false, so later panels still hook up.
            WizardIsClosing = !e.Cancel;
        }
        void WizardControl_AfterPageSelect(object sender, WizardPageSelectEventArgs e)
        {
            m_bIsShowing = (e.Page == m_oParentPage);
        }

        void WizardControl_BeforePageSelect(object sender, WizardPageSelectEventArgs e)
        {
            // A deferred resync is applied only when this panel's own page is about to show, so a
            // hidden panel catches up once.
            if(m_bNeedsResync && (e.Page == m_oParentPage))
            {
                ResyncToModel();
                m_bNeedsResync = false;
            }
        }
        //--------------------------------------------------------------------
        protected void NotifyModelChanged(bool bRefreshShowingPanel)
        {
            // The wizard raises WizardModelChanged to every hooked panel, including this one.
            m_oWizard.OnModelChanged(bRefreshShowingPanel);
        }
        protected void ResyncSingleGridToModel(BoundGrid oGrid)
        {
            // If the grid is already inside an update, this call neither begins nor ends one, so
            // an outer caller's update is not ended early.
            bool bOldIsInUpdate = oGrid.GridIsInUpdate;
            try
            {
                if (!bOldIsInUpdate) oGrid.BeginUpdate();
                ResyncGridToModel(oGrid);
            }
            catch (Exception oEx) { Console.WriteLine(oEx.Message); }
            finally
            {
                if (!bOldIsInUpdate) oGrid.EndUpdate();
            }
        }
        //--------------------------------------------------------------------
        protected void HookupSetting(ReferenceTestInfoProperty oReferenceProperty, string sName)
        {
            WizardHelpers.HookupSetting(this, Relay, oReferenceProperty, sName);
            // Passing true lets the visible panel resync and show the new setting name and value.
            NotifyModelChanged(true);
        }
        //====================================================================
        private void SettingsMenu_ItemClick(object oSender, EventArgs e)
        {
            // The root menu item's Tag must already hold the target ReferenceTestInfoProperty
            // before the menu is shown, or this cast fails; the clicked item's Tag holds the
            // setting symbol.
            ReferenceTestInfoProperty oReferenceProperty = (ReferenceTestInfoProperty)
                ((BarItem)m_oMenuSettingReferences.ParentBarItem).Tag;
            HookupSetting(oReferenceProperty, ((BarItem)oSender).Tag as string);
        }

        private WizardControlPage FindParentPage()
        {
            // Find the WizardControlPage that is the nearest ancestor of this control.
            for (Control oControl = this.Parent; oControl != null; oControl = oControl.Parent)
            {
                if (oControl is WizardControlPage)
                {
                    return (WizardControlPage)oControl;
                }
            }
            return null;
        }

        /// <summary>
        /// Draws the wired input display through the shared helper, then repaints the cell in this
        /// panel's back colour.
        /// </summary>
        protected void DisplayWiredInputType(StyledGrid oGrid, int ixRow, int ixColumn, EWiredInput eType)
        {
            F6LeafPanelBase.DisplayWiredInputType(oGrid, ixRow, ixColumn, eType);
            oGrid.SetCellBackColor(ixRow, ixColumn, this.BackColor);
        }
        protected void SetupSenseCell(BoundGrid oGrid, int ixRow, int ixColumn, ICellChangeListener oListener, WizElementBase oElement, WizMethodInfoBase oMethodInfo)
        {
            // None clears the cell and makes it read-only, and Single shows the one fixed sense
            // read-only. Multiple binds a dropdown with EWizSense.Undefined passed in the trailing
            // array. Any other value leaves the cell as it is.
            switch (oMethodInfo.AllowedSenses)
            {
                case EWizAllowedSenses.None:
                    oGrid.SetCellValue(ixRow, ixColumn, string.Empty);
                    oGrid.SetCellReadOnly(ixRow, ixColumn, true);
                    break;
                case EWizAllowedSenses.Single:
                    oGrid.SetCellValue(ixRow, ixColumn, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizSense), oMethodInfo.Sense));
                    oGrid.SetCellReadOnly(ixRow, ixColumn, true);
                    break;
                case EWizAllowedSenses.Multiple:
                    oGrid.SetEnumBinding(ixRow, ixColumn, oListener, oElement, oMethodInfo, "Sense",
                        Obsaro.F6.F6Shared.Localizer, typeof(EWizSense), null, new object[] { EWizSense.Undefined });
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Binds one row to the data source's Value, optional TimeUnits, Comment and SettingName,
        /// at the OFFSET_ columns relative to ixValColumn. The offsets stay fixed, so the units
        /// column is simply left unbound when time units are not wanted.
        /// </summary>
        protected void BindReferenceProperty(BoundGrid oGrid, int ixRow, int ixValColumn, ICellChangeListener oListner, object oDataSource, bool bWithTimeUnits)
        {
            oGrid.SetDecimalBinding(ixRow, ixValColumn, oListner, null, oDataSource, "Value", "0.0##");
            if (bWithTimeUnits)
            {
                oGrid.SetEnumBinding(ixRow, OFFSET_UNITS + ixValColumn, oListner, null, oDataSource, "TimeUnits",
                    CysaRo.CysaRo.Localizer, typeof(EDisplayUnitsTime));
            }
            oGrid.SetTextBinding(ixRow, OFFSET_COMMENT + ixValColumn, oListner, null, oDataSource, "Comment");
            oGrid.SetTextBinding(ixRow, OFFSET_SETTING + ixValColumn, oListner, null, oDataSource, "SettingName", string.Empty);
            // Column 0's Tag keeps the bound object, so code that only knows the row can find its
            // data source.
            oGrid[ixRow, 0].Tag = oDataSource;
        }
        /// <summary>
        /// Builds 112 IDs in order: LN1 to LN16, then GN1 to GN96.
        /// </summary>
        protected void InitializeInputIDs()
        {
            m_cInputIDs = new StringCollection();
            for (int ix = 1; ix <= 16; ix++)
            {
                m_cInputIDs.Add("LN" + ix);
            }
            for (int ix = 1; ix <= 96;ix++)
            {
                m_cInputIDs.Add("GN" + ix);
            }
        }
        #endregion
        //====================================================================
        #region Expected Values

        GenericResponseTest MakeTemporaryGRT(EWizardTest eRawTest)
        {
            return MakeTemporaryGRT(WizardHelper.ConvertWizardTest(eRawTest));
        }

        GenericResponseTest MakeTemporaryGRT(EProtestGRT eMacro)
        {
            // A throwaway test that carries the macro and the model's plot settings, used to hold
            // points for calculation and plotting.
            return new GenericResponseTest()
            {
                ProtestMacro = eMacro,
                LocalPlotSettings = Model.PlotSettings
            };
        }
        /// <summary>
        /// Scales the wizard value when it is a multiple of the setting. For example, 2.0 with a
        /// setting value of 0.5 at the nominal frequency gives a point value of 1.0.
        /// </summary>
        private TestPoint MakeTestPoint(WizMethodInfoBase oMethodInfo, WizTestPoint oWizPoint, double dFreq)
        {
            TestPoint oPoint = new TestPoint();
            double dTestValue = oWizPoint.Value;
            if (oMethodInfo.UseMultipleOfSetting)
            {
                dTestValue *= m_oElement.GetSettingValue(dFreq);
            }
            oPoint.Value.CurrentValue = dTestValue;
            return oPoint;
        }
        /// <summary>
        /// Handles only the first test point, so TestPoints must hold at least one; the point's
        /// expected time and operation are written back.
        /// </summary>
        protected void ResyncSingleExpectedValue(WizMethodInfoBase oMethodInfo)
        {
            double dFrequency = Model.NominalFrequency.Value;

            ITimeCharacteristic oCharacteristic =
                WizardHelper.SetupSingle(oMethodInfo, dFrequency);
            // With no characteristic, only definite-time test info can still give an expected
            // time; anything else returns without changes.
            if(oCharacteristic == null &&
                !(oMethodInfo.ParentElement.TestInfo is IDefiniteTimeTestInfo))
            {
                return;
            }
            WizTestPoint oWizPoint0 = oMethodInfo.TestPoints[0];
            TestPoint oPoint = MakeTestPoint(oMethodInfo, oWizPoint0, dFrequency);

            double dExpected;
            // Definite time is delay times multiplier plus additional time, all in seconds: a 0.2
            // s delay, multiplier 1.5 and 0.05 s extra give 0.35 s.
            if (oCharacteristic == null)
            {
                IDefiniteTimeTestInfo oInfo = (IDefiniteTimeTestInfo)oMethodInfo.ParentElement.TestInfo;
                dExpected = oInfo.DefiniteTimeDelay.GetTimeValue(EDisplayUnitsTime.Seconds, dFrequency);
                dExpected *= oInfo.DTDelayMultiplier.Value;
                dExpected += oInfo.AdditionalTime.GetTimeValue(EDisplayUnitsTime.Seconds, dFrequency);
            }
            else
            {
                dExpected = ResponseTestBase.CalculateExpected(oMethodInfo.FunctionType,
                    oCharacteristic, oMethodInfo.IsUnder, oPoint.Value.CurrentValue);
            }
            // Both the time and the operation are read back from the point after this call, so the
            // wizard point stores whatever the call set.
            oPoint.Expected.SetValueAndAdjustOperation(dExpected);
            oWizPoint0.ExpectedTime = oPoint.Expected.Value.CurrentValue;
            oWizPoint0.Operation = oPoint.Expected.Operation;
        }

        /// <summary>
        /// Computes expected times for every test point; with no characteristic the points are left
        /// unchanged.
        /// </summary>
        protected void ResyncMultipleExpectedValues(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
        {
            double dFrequency = Model.NominalFrequency.Value;
            ITimeCharacteristic oCharacteristic = bIsCombinedTiming ?
                WizardHelper.SetupCombined(oMethodInfo, dFrequency) :
                WizardHelper.SetupSingle(oMethodInfo, dFrequency);
            if (oCharacteristic == null)
            {
                return;
            }

            GenericResponseTest oGRT = MakeTemporaryGRT(oMethodInfo.RawTest);
            foreach (WizTestPoint oWizPoint in oMethodInfo.TestPoints)
            {
                TestPoint oPoint = MakeTestPoint(oMethodInfo, oWizPoint, dFrequency);
                double dTestValue = oPoint.Value.CurrentValue;
                oGRT.ResponseTest.InsertTestPointAt(oPoint, -1);
                double dExpected = ResponseTestBase.CalculateExpected(oMethodInfo.FunctionType,
                    oCharacteristic, oMethodInfo.IsUnder, dTestValue);
                oPoint.Expected.SetValueAndAdjustOperation(dExpected);
                oWizPoint.ExpectedTime = oPoint.Expected.Value.CurrentValue;
                // Here the operation comes from the sign of the expected time: zero or more gives
                // Greater, negative gives NoOperation.
                oWizPoint.Operation = oPoint.Expected.Value.CurrentValue >= 0 ?
                    EResultExpected.Greater : EResultExpected.NoOperation;
            }
        }
        /// <summary>
        /// Does not recompute expected times: each plotted point takes the wizard point's stored
        /// time and operation, so the expected values should be resynced first. A null
        /// characteristic is passed on to BuildNewPlot unchanged.
        /// </summary>
        protected void ResyncPlotToModel(WizardPointsPlot oPlot, WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
        {
            double dFrequency = Model.NominalFrequency.Value;
            ITimeCharacteristic oCharacteristic = bIsCombinedTiming ?
                WizardHelper.SetupCombined(oMethodInfo, dFrequency) :
                WizardHelper.SetupSingle(oMethodInfo, dFrequency);

            oPlot.PlotUsage = GRTPointsPlot.EPlotUsage.TestPoints;
            oPlot.PlotLabel.Text = string.Empty;

            GenericResponseTest oGRT = MakeTemporaryGRT(oMethodInfo.RawTest);
            foreach (WizTestPoint oWizPoint in oMethodInfo.TestPoints)
            {
                TestPoint oPoint = MakeTestPoint(oMethodInfo, oWizPoint, dFrequency);
                double dTestValue = oPoint.Value.CurrentValue;
                WizToleranceElement oTolerance = GetToleranceForPoint(dTestValue, oMethodInfo, bIsCombinedTiming);

                // Assumes the new point's expected tolerance is a TolerancesPercent; another type
                // would fail this cast.
                TolerancesPercent oTolerances = (TolerancesPercent)oPoint.Expected.Tolerance;

                oTolerances.Plus.CurrentValue = oTolerance.PosPercent.Value;
                oTolerances.Minus.CurrentValue = oTolerance.NegPercent.Value;
                oTolerances.AbsMinTolerance = oTolerance.AbsoluteMin.Value;
                oGRT.ResponseTest.InsertTestPointAt(oPoint, -1);
                oPoint.Expected.Operation = oWizPoint.Operation;
                oPoint.Expected.Value.CurrentValue = oWizPoint.ExpectedTime;
            }
            oPlot.BuildNewPlot(null, oGRT, oCharacteristic, oMethodInfo.IsUnder);
            oPlot.UpdateAll();
        }

        /// <summary>
        /// Starts from the method's own tolerance. With combined timing it walks the group's
        /// elements in order, taking each element's timed tolerance while the value reaches that
        /// element's target, and stops at the first target above the value. For example, targets 1,
        /// 2 and 5 with value 3 give the tolerance of the element targeting 2.
        /// </summary>
        private WizToleranceElement GetToleranceForPoint(double dValue,
            WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
        {
            WizToleranceElement oTolerance = oMethodInfo.GetTolerance(Model);
            if (bIsCombinedTiming)
            {
                foreach (WizElementBase oElement in oMethodInfo.ParentGroup.Elements)
                {
                    if (dValue < oElement.TestInfo.TargetSetting.Value)
                    {
                        break;
                    }
                    oTolerance = oElement.TimedInfo.GetTolerance(Model);
                }
            }
            return oTolerance;
        }
        #endregion
    }

    /// <summary>
    /// Pairs a wizard group with an integer target.
    /// </summary>
    class InfoTuple
    {
        public WizGroupBase Group { get; set; }
        public int Target { get; set; }
        internal InfoTuple(WizGroupBase oGroup, int iTarget)
        {
            Group = oGroup;
            Target = iTarget;
        }
    }
}
