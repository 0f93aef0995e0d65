/*
 * Sets up a multi-point timed test, either for the current element or, when the group combines its
 * time tests, for all of the group's elements together. The relay worksheet and relay function
 * names are filled per element by moving CurrentWizElement through the group. FillTestPoints
 * copies each wizard test point into the multiple response test and attaches percent tolerances.
 * In the combined case TimeMultiPointToleranceFormula builds nested IF formulas that choose each
 * element's tolerance by comparing the test point with element pickups. FillTestWorksheet adds
 * offset, prefault and reset rows whose time comes from the elements' reset times.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Obsaro.FormulaEngine;
    using Obsaro.F6.LocalizedStrings;
    using Obsaro.F6.Model.Wizard;
    using Obsaro.Units;
    using Infrastructure;

    public class WizTestToxplt : WizTimeTests
    {
        public WizTestToxplt() : base() { }

        protected override void FillRelayWorksheet()
        {
            // In combined mode the base fill runs once per element, with that element made
            // current. Afterwards CurrentWizElement stays on the last element of the group.
            if (this.Group.IsTimeTestsCombined)
            {
                foreach (WizElementBase oElem in Group.Elements)
                {
                    this.CurrentWizElement = oElem;
                    this.SetRelayWorksheet();
                }
            }
            else
            {
                this.SetRelayWorksheet();
            }
        }

        protected override void InitializeTestRelayFunctionName()
        {
            // Makes the same per-element pass as FillRelayWorksheet, which also leaves
            // CurrentWizElement on the last element.
            if (Group.IsTimeTestsCombined)
            {
                foreach (WizElementBase oElem in Group.Elements)
                {
                    this.CurrentWizElement = oElem;
                    base.InitializeTestRelayFunctionName();
                }
            }
            else
            {
                base.InitializeTestRelayFunctionName();
            }
        }

        protected override void FillTestParameters()
        {
            GenericResponseTest mTest = (GenericResponseTest)PsTest;
            ResponseTestMultiple response = (ResponseTestMultiple)mTest.ResponseTest;
            response.OffsetValue.InvariantFormula = Sym_Offset;
            response.OffsetDuration.InvariantFormula = Sym_OffsetTime;
            response.OffsetDuration.FormulaUnits = this.Model.TimeUnits;
            // Maximum on-time is a fixed multiplier of 2 rather than a formula. The offset and
            // reset durations both refer to the Sym_Reset row, in the model's time units.
            response.MaxOnTimeMultiplier.CurrentValue = 2;
            response.MaxOnTimeQualifier = EMaxOnTime.Multiplier;
            response.ResetDuration.InvariantFormula = Sym_Reset;
            response.ResetDuration.FormulaUnits = this.Model.TimeUnits;
        }

        protected override void FillTestPoints()
        {
            GenericResponseTest mTest = (GenericResponseTest)PsTest;

            ResponseTestMultiple response = (ResponseTestMultiple)mTest.ResponseTest;
            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, this.TestMethodType, false);

            WizToleranceInfo oTolInfo = this.GetToleranceInfo(this.TestMethodType);

            // The tap-multiple flag is set before any test point is created, because SetConverters
            // and the combined tolerance helper both read it.
            response.TapMultiple = oMethodInfo.UseMultipleOfSetting;

            string sPosTol = string.Empty;
            string sNegTol = string.Empty;

            // Add Test points and Expected
            if (Group.IsTimeTestsCombined)
            {
                // One formula picks the tolerance of whichever element's pickup the test point
                // reaches, using the first element's pickup to scale tap multiples. The absolute
                // minimum also comes from the first element, and the characteristic element index
                // is set to -1.
                TimeMultiPointToleranceFormula oTolFormulaHelper = new TimeMultiPointToleranceFormula(Group, this.Model, oTolInfo);
                oTolFormulaHelper.TapMultiple = response.TapMultiple;
                oTolFormulaHelper.FirstElementPickupName = Group.Elements[0].ElementID + "Pickup";
                oTolFormulaHelper.GenerateFormula();
                sPosTol = oTolFormulaHelper.PositiveToleranceFormula;
                sNegTol = oTolFormulaHelper.NegativeToleranceFormula;
                this.AbsoluteMinimumFormulaSymbol = this.GetCombinedAbsoluteMinSymbol(oTolInfo);
                response.TestTimeCharacteristicInfo.ElementIndex = -1;
            }
            else
            {
                sPosTol = oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType);
                sNegTol = oTolInfo.TimeTolerance.NegPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType);
                this.AbsoluteMinimumFormulaSymbol = GetAbsMinByTimeUnit(oTolInfo.TimeTolerance.AbsoluteMin.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
            }

            this.AddAbsoluteMinimumFormulaSymbol();

            foreach (WizTestPoint p in oMethodInfo.TestPoints)
            {
                TestPoint tstPoint = new TestPoint(true);
                tstPoint.SetConverters(mTest.Converters, response.ValueType, response.ResultType, response.TapMultiple);
                response.InsertTestPointAt(tstPoint, -1);
                tstPoint.Value.CurrentValue = p.Value;
                tstPoint.Expected.Value.CurrentValue = p.ExpectedTime;
                tstPoint.Expected.Operation = p.Operation;

                // The combined or per-element symbols apply only when a characteristic is
                // selected. Otherwise the current element's Timed tolerance symbols are used, even
                // in combined mode. The casts require the expected result to use percent
                // tolerances.
                if (this.IsCharacteristicSelected)
                {
                    ((TolerancesPercent)tstPoint.Expected.Tolerance).Minus.InvariantFormula = sNegTol;
                    ((TolerancesPercent)tstPoint.Expected.Tolerance).Plus.InvariantFormula = sPosTol;
                }
                else
                {
                    ((TolerancesPercent)tstPoint.Expected.Tolerance).Minus.InvariantFormula = oTolInfo.TimeTolerance.NegPercent.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType.Timed);
                    ((TolerancesPercent)tstPoint.Expected.Tolerance).Plus.InvariantFormula = oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType.Timed);
                }
            }

            // Add AbsMin
            mTest.AbsMinTolerance.InvariantFormula = Sym_TolAM;

            mTest.UpdateTolerance();
        }

        /// <summary>
        /// Frequency tests add a prefault row at rounded nominal frequency that lasts the reset
        /// time. Current tests get a resolution of 2 digits once MaxTimeValue reaches 15, and 3
        /// below that. Nothing is added when the element has no test info.
        /// </summary>
        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase oTestInfo = this.CurrentWizElement.TestInfo;
            if (oTestInfo == null) { return; }
            string sFormula = string.Empty;

            this.AddAmplitude();
            Worksheet oSheet = this.TestWorksheet;

            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                WizardHelper.AddToWorksheet(oSheet, Sym_Prefault, string.Empty, GetOffsetFormula(), this.DefaultAmplitudeUnit, true);
                WizardHelper.AddToWorksheet(oSheet, Sym_PrefaultTime, 0, Sym_Reset, this.DefaultTimeUnit);
            }

            WizardHelper.AddToWorksheet(oSheet, Sym_Offset, string.Empty, GetOffsetFormula(), this.DefaultAmplitudeUnit, true);

            if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
            {
                sFormula = string.Format("IF(MaxTimeValue>=15,2,3)");
                WizardHelper.AddToWorksheet(oSheet, Sym_Res, 0, sFormula, string.Empty);
            }


            // The offset time refers to the Sym_Reset row, which is added on the next line.
            WizardHelper.AddToWorksheet(oSheet, Sym_OffsetTime, 0, Sym_Reset, this.DefaultTimeUnit);
            WizardHelper.AddToWorksheet(oSheet, Sym_Reset, 0, GetResetFormula(oTestInfo), this.DefaultTimeUnit);

            this.AddNegativeSequenceFaultMultiplier();
            this.AddRatedVoltage();
        }

        #region Private Methods Helper Methods

        /// <summary>
        /// Sets the RelayWorksheet formulas for the Current Wizard Element .
        /// </summary>
        private void SetRelayWorksheet()
        {
            base.FillRelayWorksheet();
        }

        /// <summary>
        /// Retrieves the reset time expression for the test
        /// </summary>
        /// <returns>
        /// Returns the reset time expression, based on the element reset times.
        /// </returns>
        private string GetResetFormula(WizElementTestInfoBase oTestInfo)
        {
            StringBuilder oSb = new StringBuilder();
            string sTimeToUse = string.Empty;
            if (Group.IsTimeTestsCombined)
            {
                sTimeToUse = GetCombinedResetElements();
            }
            else
            {
                sTimeToUse = GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement);
            }

            // Reset time is 1.2 times the longest reset time, at least 0.3, rounded up to 3
            // digits; both constants pass through GetValueByTimeUnits. Reset times of 0.05 and 0.2
            // give Max(0.24,0.3)=0.3, while 0.5 gives 0.6.
            oSb.AppendFormat("Roundup(Max({0}*Max({1}),{2}),3)", GetValueByTimeUnits(1.2), sTimeToUse, GetValueByTimeUnits(0.3));
            return oSb.ToString();
        }

        private string GetOffsetFormula()
        {
            string sFormula = string.Empty;
            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                sFormula = string.Format("Round({0},2)", this.Model.NominalFrequency.PropertyID);
            }
            else
            {
                sFormula = "0";
            }

            return sFormula;
        }

        /// <summary>
        /// Joins the reset-time symbols of the group's elements with commas for use inside
        /// Max(...), skipping null elements and those without test info. The separator is decided
        /// by position in Group.Elements, so a skipped last element leaves the list ending in a
        /// comma. An empty group gives an empty list.
        /// </summary>
        private string GetCombinedResetElements()
        {
            StringBuilder oSb = new StringBuilder();
            int i = 0;
            int iCount = Group.Elements.Count;
            foreach (WizElementBase oElem in Group.Elements)
            {
                if (oElem != null)
                {
                    if (oElem.TestInfo != null)
                    {
                        string sFormula = GetSymbolByTimeUnits(oElem.TestInfo.ResetTime, oElem);
                        if (i == iCount - 1)
                            oSb.AppendFormat("{0}", sFormula);
                        else
                            oSb.AppendFormat("{0},", sFormula);
                    }
                }
                i++;
            }

            return oSb.ToString();
        }

        /// <summary>
        /// The first element's Timed absolute minimum serves the whole combined test; an empty
        /// group gives an empty symbol.
        /// </summary>
        private string GetCombinedAbsoluteMinSymbol(WizToleranceInfo oWizToleranceInfo)
        {
            if (Group.Elements.Count > 0)
            {
                return GetAbsMinByTimeUnit(oWizToleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(Group.Elements[0].ElementID, EWizMethodType.Timed));
            }
            return string.Empty;
        }
        #endregion
    }

    /// <summary>
    /// Holds one element's positive and negative tolerance symbols and the open IF prefix that
    /// selects them.
    /// </summary>
    internal class WizElementToleranceFormulaItem
    {
        public string PositiveText { get; set; }
        public string NegativeText { get; set; }
        public string IfStatement { get; set; }

        public WizElementToleranceFormulaItem() { }
    }

    /// <summary>
    /// Builds nested IF formulas that choose an element's tolerance from the test point. Set
    /// TapMultiple and FirstElementPickupName first, since the IF prefixes read them, then call
    /// GenerateFormula before reading the two formula properties. The item list is never cleared,
    /// so each further call adds another set of items.
    /// </summary>
    internal class TimeMultiPointToleranceFormula
    {
        public string PositiveToleranceFormula { get; private set; }
        public string NegativeToleranceFormula { get; private set; }
        private WizGroupBase Group { get; set; }
        private WizardModel Model { get; set; }
        private WizToleranceInfo ToleranceInfo { get; set; }
        public string FirstElementPickupName { get; set; }
        public bool TapMultiple { get; set; }

        private List<WizElementToleranceFormulaItem> WizElementToleranceItems = new List<WizElementToleranceFormulaItem>();

        public TimeMultiPointToleranceFormula(WizGroupBase oGroup, WizardModel oModel, WizToleranceInfo oWizTolInfo)
        {
            this.Group = oGroup;
            this.Model = oModel;
            this.ToleranceInfo = oWizTolInfo;
        }

        public void GenerateFormula()
        {
            this.GenerateElementFormulaItems();
            this.GenerateToleranceFormula();
        }

        /// <summary>
        /// Items are inserted at the front, so the list runs from the group's last element to its
        /// first. The later element is therefore tested first in the formula and wins where pickups
        /// overlap.
        /// </summary>
        private void GenerateElementFormulaItems()
        {
            int iCount = this.Group.Elements.Count;
            for (int i = 0; i < iCount; i++)
            {
                WizElementBase oElement = this.Group.Elements[i];
                WizElementToleranceFormulaItem oToleranceItem = new WizElementToleranceFormulaItem();

                oToleranceItem.NegativeText = this.GetNegativeText(oElement);
                oToleranceItem.PositiveText = this.GetPositiveText(oElement);
                oToleranceItem.IfStatement = this.GetIfStatement(oElement, i == (iCount - 1));

                WizElementToleranceItems.Insert(0, oToleranceItem);
            }
        }

        private string GetNegativeText(WizElementBase oElement)
        {
            return this.ToleranceInfo.TimeTolerance.NegPercent.GetSymbol(oElement.ElementID, EWizMethodType.Timed);
        }

        private string GetPositiveText(WizElementBase oElement)
        {
            return this.ToleranceInfo.TimeTolerance.PosPercent.GetSymbol(oElement.ElementID, EWizMethodType.Timed);
        }

        /// <summary>
        /// With tap multiples the test point is a multiple, so it is scaled by the first element's
        /// pickup before being compared with this element's pickup.
        /// </summary>
        private string GetIfStatement(WizElementBase oElement, bool bLast)
        {
            string sFormula = string.Empty;

            if (!this.TapMultiple)
            {
                sFormula = string.Format("IF(CurrentTestPoint >= {0},", oElement.ElementID + "Pickup");
            }
            else
            {
                sFormula = string.Format("IF(CurrentTestPoint*{0} >= {1},", this.FirstElementPickupName, oElement.ElementID + "Pickup");
            }
            
            return sFormula;
        }

        /// <summary>
        /// Every item but the last is wrapped in its IF prefix, and one closing parenthesis is
        /// added per IF. The last item, which is the group's first element, is the unconditional
        /// fallback. For elements A then B this gives Rounddown(IF(CurrentTestPoint &gt;=
        /// BPickup,Bpos,Apos),3), where Bpos and Apos are the tolerance symbols. With no elements
        /// the result is Rounddown(,3).
        /// </summary>
        private void GenerateToleranceFormula()
        {
            StringBuilder oPosTol = new StringBuilder();
            StringBuilder oNegTol = new StringBuilder();
            StringBuilder oCloseParen = new StringBuilder();

            oPosTol.Append("Rounddown(");
            oNegTol.Append("Rounddown(");

            int iCount = this.WizElementToleranceItems.Count;
            int iLast = iCount - 1;
            for (int i = 0; i < iCount; i++)
            {
                WizElementToleranceFormulaItem oFormulaItem = this.WizElementToleranceItems[i];
                if (i != iLast)
                {
                    oPosTol.AppendFormat("{0}{1},", oFormulaItem.IfStatement, oFormulaItem.PositiveText);
                    oNegTol.AppendFormat("{0}{1},", oFormulaItem.IfStatement, oFormulaItem.NegativeText);

                    oCloseParen.AppendFormat(")");
                }
                else
                {
                    oPosTol.AppendFormat("{0}", oFormulaItem.PositiveText);
                    oNegTol.AppendFormat("{0}", oFormulaItem.NegativeText);
                }
            }

            oPosTol.Append(oCloseParen.ToString());
            oNegTol.Append(oCloseParen.ToString());

            oPosTol.Append(",3)");
            oNegTol.Append(",3)");

            this.PositiveToleranceFormula = oPosTol.ToString();
            this.NegativeToleranceFormula = oNegTol.ToString();
        }
    }
}
