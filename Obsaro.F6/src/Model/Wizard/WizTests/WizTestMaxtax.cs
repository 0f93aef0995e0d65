/*
 * Builds a maximum torque angle directional test as an angle ramp. FillTestWorksheet writes
 * symbols for the expected angle, angle tolerance, step, close angle, limit, offset and ramp
 * durations, and the fault current and voltage. FillTestParameters binds the angle ramp response
 * test to those symbols. SetupDefaults sets the method type to Directional, and that method type
 * is what the angle tolerance and fault voltage lookups receive. FillTestPoints adds nothing, and
 * FillRelayWorksheet adds nothing beyond the base.
 */
using CysaRo;

namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Class for testing Maximum Torque Angle tests
    /// </summary>
    public class WizTestMaxtax : WizOcDirectionalFunctionalTest
    {
        #region Overrides
        protected override void SetupDefaults()
        {
            base.SetupDefaults();
            // The base defaults are applied first, so this assignment overrides whatever method
            // type they set.
            TestMethodType = EWizMethodType.Directional;
        }
        
        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();
        }

        protected override void FillTestParameters()
        {
            // The casts require a GenericResponseTest wrapping a ResponseTestRampAngle; any other
            // type throws InvalidCastException.
            ResponseTestRampAngle oRampTest = (ResponseTestRampAngle)((GenericResponseTest)PsTest).ResponseTest;
            // The ramp's offset value is the expected angle itself, while Sym_Offset supplies the
            // offset duration, not an angle.
            oRampTest.OffsetValue.InvariantFormula = Sym_Expected;
            oRampTest.OffsetDuration.InvariantFormula = Sym_Offset;
            oRampTest.OffsetDuration.FormulaUnits = Model.TimeUnits;
            oRampTest.DeltaValue.InvariantFormula = Sym_Delta;

            oRampTest.DeltaTime.InvariantFormula = Sym_Ramp;
            oRampTest.DeltaTime.FormulaUnits = Model.TimeUnits;
            oRampTest.LimitValue.InvariantFormula = Sym_Limit;
            oRampTest.CloseAngle.InvariantFormula = Sym_Close;
        }


        protected override void FillTestPoints()
        {           
            
        }
        protected override void FillTestWorksheet()
        {
            string sFormula = string.Empty;
            // The cast requires the element's test info to be a WizAmplitudeElementTestInfoBase.
            WizAmplitudeElementTestInfoBase oAmplitudeTestInfo = (WizAmplitudeElementTestInfoBase)CurrentWizElement.TestInfo;
            sFormula = GetExpectedFormula(oAmplitudeTestInfo);
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Expected, string.Empty, sFormula, LocalizedStrings.SR.WizardUnit_Degrees ,true);

            WizToleranceElement oWizToleranceElement = null;
            string sSymbol = null;
            // sSymbol receives the angle tolerance symbol, which then drives the tolerance, the
            // step and the limit.
            GetAngleTolerance(TestMethodType, out oWizToleranceElement, out sSymbol);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_TolAM, string.Empty, sSymbol,  LocalizedStrings.SR.WizardUnit_Degrees, true);
            // The step is half the angle tolerance, for example a tolerance of 5 degrees gives
            // 2.5.
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Delta, string.Empty, string.Format("Round({0}/2,1)",sSymbol), LocalizedStrings.SR.WizardUnit_Degrees, true);
            sFormula = GetCloseFormula(oAmplitudeTestInfo);
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Close, string.Empty, sFormula, LocalizedStrings.SR.WizardUnit_Degrees, true);

            sFormula = GetLimitFormula(oAmplitudeTestInfo, sSymbol);
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Limit, string.Empty, sFormula, LocalizedStrings.SR.WizardUnit_Degrees, true);


            sFormula = GetOffsetFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Offset, string.Empty, sFormula, DefaultTimeUnit, true);

            sFormula = GetRampFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Ramp, string.Empty, sFormula, DefaultTimeUnit, true);



            // The fault current symbol is the element ID joined directly with Sym_FaultCurrentID.
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultCurrent, string.Empty, string.Format("{0}{1}", CurrentWizElement.ElementID, Sym_FaultCurrentID), LocalizedStrings.SR.WizardUnit_Amps, true);                
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVoltage, string.Empty, oAmplitudeTestInfo.DirFaultVoltage.GetSymbol(CurrentWizElement.ElementID, TestMethodType), LocalizedStrings.SR.Wiz_Phase_Neutral, true);
        }



        #endregion

        #region Methods
        
        /// <summary>
        /// Gets the expected formula.
        /// </summary>
        /// <param name="oAmplitudeTestInfo">The o amplitude test info.</param>
        /// <returns></returns>
        public string GetExpectedFormula(WizAmplitudeElementTestInfoBase oAmplitudeTestInfo)
        {
            // The expected angle is the polarizing offset angle minus the direction angle, for
            // example 90 − 30 = 60 degrees, rounded to one decimal.
            return string.Format("Round({0}-{1},1)", oAmplitudeTestInfo.DirPolarizingOffsetAngle.GetSymbol(CurrentWizElement.ElementID), oAmplitudeTestInfo.DirAngleValue.GetSymbol(CurrentWizElement.ElementID));
        }
        
        /// <summary>
        /// Gets the close formula.
        /// </summary>
        /// <param name="oAmplitudeTestInfo">The o amplitude test info.</param>
        /// <returns></returns>
        public string GetCloseFormula(WizAmplitudeElementTestInfoBase oAmplitudeTestInfo)
        {            
            return string.Format("Round({0},1)", oAmplitudeTestInfo.DirCloseAngle.GetSymbol(CurrentWizElement.ElementID));
        }

        /// <summary>
        /// Gets the limit formula.
        /// </summary>
        /// <param name="oAmplitudeTestInfo">The o amplitude test info.</param>
        /// <param name="sSymbol">The s symbol.</param>
        /// <returns></returns>
        public string GetLimitFormula(WizAmplitudeElementTestInfoBase oAmplitudeTestInfo, string sSymbol)
        {
            // The limit is the close angle plus twice the tolerance, for example 80 + 2*5 = 90
            // degrees.
            return string.Format("Round({0}+2*{1}, 1)", oAmplitudeTestInfo.DirCloseAngle.GetSymbol(CurrentWizElement.ElementID), sSymbol);
        }

        /// <summary>
        /// Gets the offset formula.
        /// </summary>
        /// <returns></returns>
        public string GetOffsetFormula()
        {
            // Unlike the FRRMPT prefault formula, this uses Round rather than Roundup.
            return string.Format("Round(Max({0}*Max(1.1,Min(4,1+{2}/({0}*25))),{3}),{1})", GetSymbolByTimeUnits(CurrentWizElement.TestInfo.ResetTime, CurrentWizElement), GetOptimeRoundupValue(), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
        }

        /// <summary>
        /// Gets the ramp formula.
        /// </summary>
        /// <returns></returns>
        public string GetRampFormula()
        {
            // The ramp time is the starter duration S times max(1.1, min(3, 1+5/(50S))). With
            // times in seconds, S=0.05 gives factor 3 and 0.15, and S=1 gives factor 1.1 and 1.1,
            // rounded to GetOptimeRoundupValue places.
            return string.Format("Round({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", GetSymbolByTimeUnits(CurrentWizElement.TestInfo.StarterDuration, CurrentWizElement), GetOptimeRoundupValue(), GetValueByTimeUnits(5));
        }
        #endregion
    }
}
