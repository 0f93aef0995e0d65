/*
 * Converts a legacy ramp test, read from an ODBC database, into a protection suite test.
 * ConvertHistoricalData reads the ramp configuration, ramp action, result and logic-output data,
 * then calls WriteProtectionSuiteTest, which adds the worksheet, wired logic outputs and
 * referenced relay functions. The ramp mode in F6tRampConfigData picks which Fill method copies
 * expected values and action conditions onto the matching ResponseTest subtype. WriteResult turns
 * up to two stored result rows into one TestRun. Every Fill method casts
 * ProtectionSuiteTest.ResponseTest to the type for its mode, so that response test must already
 * exist and match the mode.
 */
using System;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Ramp variant of SteadyStateTest; shared state such as ProtectionSuiteTest, F6tRampAction and
    /// the result lists is inherited, and this class fills it in the order set by
    /// ConvertHistoricalData.
    /// </summary>
    internal class F6tRampTest : SteadyStateTest
    {
        #region Constructor

        /// <summary>
        /// Holds the baseFreq argument; the unit conversions in this class read _baseFrequency,
        /// which this class does not declare.
        /// </summary>
        private double _frequency;

        /// <summary>
        /// Passes testData, dbVersion, baseFreq and eLegacyDb to the base class, then keeps the
        /// definition data and the ODBC connection that ConvertHistoricalData reads from.
        /// </summary>
        public F6tRampTest(TestData testData,
            F6tTestDefinitionData testDefData,
            int dbVersion,
            double baseFreq,
            ELegacyDb eLegacyDb,
            OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _frequency = baseFreq;
            DbConnection = odbcDb;
            // TestData is set again here, after the base constructor has received the same
            // testData.
            TestData = testData;
        }

        #endregion Constructor

        #region F6T Properties

        protected override FormulaHolderBase[] ActionHolders
        {
            // This ramp test supplies no action formula holders, so the getter always returns
            // null.
            get { return null; }
        }

        #endregion F6T Properties

        #region Protected Methods

        /// <summary>
        /// Writes the protection suite test.
        /// </summary>
        protected override void WriteProtectionSuiteTest()
        {
            // Base output is written first, so the ramp-specific worksheet and logic outputs are
            // added to a protection suite test that already exists.
            base.WriteProtectionSuiteTest();
           
            // Without a test definition, only the base output is written and no worksheet, logic
            // outputs or function references are added.
            if (!HasTestDefinition ) return;

            WirteF6tWorksheet();

            WriteF6tLogicOutValues();

            // A null element list is skipped; each element that is present registers its function
            // name, and duplicate names are passed on as they come.
            if (TestElementDataList != null)
            {
                foreach (TestElementData testElementData in TestElementDataList)
                {
                    ProtectionSuiteTest.AddReferencedFunction(testElementData.FunctionName);
                }
            }

            // Reconciling runs last so it sees every function reference added in the loop above.
            ProtectionSuiteTest.ReconcileRelayFunctions();
        }

        /// <summary>
        /// Convert Historical Data.
        /// </summary>
        public override void ConvertHistoricalData()
        {
            // The four reads must come before WriteProtectionSuiteTest, because the write step and
            // the Fill methods read the configuration, action, result and logic-output data these
            // calls load; they all use the same DbConnection.
            ReadF6tRampConfigDataFromDb(DbConnection);
            // IsF6TesTVer4 is passed so the action read can follow the layout of that database
            // version.
            ReadF6tRampActionDataFromDb(DbConnection, IsF6TesTVer4);
            ReadF6tRampResultDataFromDb(DbConnection);
            ReadF6tLogicOutputFromDb(DbConnection);

            WriteProtectionSuiteTest();
        }

        /// <summary>
        /// This method will be overridden to fill the expected values in the type of test.
        /// </summary>
        protected override void WriteExpectedValues()
        {
            // Expected values are only written when a protection suite test exists; otherwise the
            // method does nothing.
            if (ProtectionSuiteTest != null)
            {
                // The mapping here matches FillActionCondition: Smooth splits on WithTimer, and
                // any mode not listed, stepped included, falls to the stepped handler.
                switch (F6tRampConfigData.RampMode)
                {
                    case ERampMode.Pulsed:
                        FillPulsedRampExpectedValues();
                        break;
                    case ERampMode.Smooth:
                        // Only a WithTimer value of exactly 1 selects the timed smooth ramp; 0 or
                        // any other value gives the plain smooth ramp.
                        if (F6tRampConfigData.WithTimer == 1) // timed smooth
                        {
                            FillTimedSmoothRampExpectedValues();
                        }
                        else // smooth
                        {
                            FillSmoothRampExpectedValues();
                        }
                        break;
                    case ERampMode.DoubleStepped:
                        FillDoubleSteppedRampExpectedValues();
                        break;
                    case ERampMode.DoubleSmooth:
                        FillDoubleSmoothRampExpectedValues();
                        break;                    
                    case ERampMode.Manual:
                        FillManualRampExpectedValues();
                        break;
                    case ERampMode.ROC:
                        FillROCRampExpectedValues();
                        break;
                    case ERampMode.VperHz:
                        FillVpHzRampExpectedValues();
                        break;
                    // Unlisted modes also land here, so the cast in FillSteppedRampExpectedValues
                    // throws InvalidCastException if the response test is not a stepped ramp.
                    default: // stepped
                        FillSteppedRampExpectedValues();
                        break;
                }
            }
        }

        /// <summary>
        /// This method will be overridden to fill the specific action condition.
        /// </summary>
        protected override void FillActionCondition()
        {
            // This switch mirrors the one in WriteExpectedValues, so a mode added to one needs the
            // same case in the other.
            switch (F6tRampConfigData.RampMode)
            {
                case ERampMode.Pulsed:
                    FillPulseRampActionConditions();
                    break;
                case ERampMode.Smooth:
                    // As in WriteExpectedValues, only WithTimer == 1 selects the timed smooth
                    // action conditions.
                    if (F6tRampConfigData.WithTimer == 1) // timed smooth
                    {
                        FillTimedSmoothRampActionConditions();
                    }
                    else // smooth
                    {
                        FillSmoothRampActionConditions();
                    }
                    break;
                case ERampMode.DoubleStepped:
                    FillDoubleSteppedRampActionConditions();
                    break;
                case ERampMode.DoubleSmooth:
                    FillDoubleSmoothRampActionConditions();
                    break;                
                case ERampMode.Manual:
                    FillManualRampActionConditions();
                    break;
                case ERampMode.ROC:
                    FillROCRampActionConditions();
                    break;
                case ERampMode.VperHz:
                    FillVpHzRampActionConditions();
                    break;
                default: // stepped
                    FillSteppedRampActionConditions();
                    break;
            }
        }

        /// <summary>
        /// This method will be overridden to set the action condition in the specific F6T Action Mapping.
        /// </summary>
        protected override void SetActionCondition()
        {
        }

        /// <summary>
        /// Write Populates the result data according to the test point type.
        /// </summary>
        protected void WriteResult()
        {
            TestRun newRun = null;

                // A new run is created on each call, even when no result rows exist.
                newRun = new TestRun();

                // The as cast yields null when ProtectionSuiteTestBase is not a
                // HistorizedTestBase; testBase is first used when the run is added.
                HistorizedTestBase testBase = ProtectionSuiteTestBase as HistorizedTestBase;

                ResultInfoValue infoValue = null;
                TestPointResult testPointResult = null;

                // One time unit from the ramp configuration is applied to every result row.
                EDisplayUnitsTime timeUnit = F6tRampConfigData.TimeUnit;

                int count = 0;
                // The loop goes over every row but builds results only from the first two; later
                // rows only raise count.
                foreach (F6tRampResultData rampResultData in F6tRampResultDataList)
                {
                    // With three rows, indices 0 and 1 become test point results, and the third is
                    // skipped.
                    if (count < 2)
                    {
                        // Builds the expected value from the stored number, tolerances and their
                        // formulas, using the configured error type, time unit and base frequency.
                        ExpectedValue expected =
                            F6tHelper.GetExpectedValue(rampResultData.Expected, rampResultData.PlusTolerance, rampResultData.MinusTolerance,
                            F6tRampConfigData.ErrorType, false, rampResultData.ResultExpected, timeUnit, _baseFrequency,
                            rampResultData.ExpectedFormula, rampResultData.PlusToleranceFormula, rampResultData.MinusToleranceFormula);

                        infoValue = new ResultInfoValue();
                        // The stored Eval code becomes the pass/fail state through
                        // F6tHelper.GetEvalValue.
                        infoValue.PassFail = F6tHelper.GetEvalValue(rampResultData.Eval);
                        infoValue.Set(rampResultData.ResultOperation, rampResultData.Actual, expected, 0.00, 0.00, false);

                        testPointResult = new TestPointResult();
                        testPointResult.PrimaryResult = infoValue;
                        newRun.TestPointResults.Add(testPointResult);

                        // ToleranceType and the instrument info are written again for each of the
                        // first two rows, with the same configuration values each time.
                        newRun.ToleranceType = F6tRampConfigData.ErrorType;

                        // Writes Test Instrument Data
                        F6tHelper.WriteIntrumentInfo(newRun, TestDefinition);
                    }
                    count++;
                }

                // The run is added only if at least one row was converted, so an empty result list
                // adds no run.
                if (newRun.TestPointResults.Count > 0)
                {
                    testBase.AddNewTestRun(newRun);
                }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Writes the F6t worksheet.
        /// </summary>
        private void WirteF6tWorksheet()
        {
            // Nothing is written when there is no base test or the worksheet list is empty.
            if (ProtectionSuiteTestBase != null && F6tWorksheetDataList.Count > 0)
            {
                // A direct cast, so a base test that is not a GenericResponseTest throws
                // InvalidCastException here.
                GenericResponseTest grt = (GenericResponseTest)ProtectionSuiteTestBase;

                WorksheetEntry entry = null;
                for (int j = 0; j < F6tWorksheetDataList.Count; j++)
                {
                    entry = new WorksheetEntry();
                    entry.Symbol = F6tWorksheetDataList[j].Label;
                    // Empty or null formula and value strings leave the entry's own defaults in
                    // place rather than writing empty text.
                    if (!string.IsNullOrEmpty(F6tWorksheetDataList[j].ValueFormula))
                        entry.InvariantFormula = F6tWorksheetDataList[j].ValueFormula;
                    if (!string.IsNullOrEmpty(F6tWorksheetDataList[j].Value))
                        entry.CurrentValue = F6tWorksheetDataList[j].Value;
                    entry.Comment = F6tWorksheetDataList[j].Remarks;
                    // The entry is added before its formula is checked, so a flagged formula stays
                    // in the worksheet and only a warning is recorded.
                    grt.Worksheet.Add(entry);
                    // The check reads entry.Formula, the form the entry gives back after
                    // InvariantFormula was set, not the raw string from the source row.
                    if (!string.IsNullOrEmpty(entry.Formula))
                    {
                        string sRemark = string.Empty;
                        // A formula is flagged if it has a relative reference or if
                        // FormulaHasReferences returns true for the arguments given; either case
                        // adds one warning naming the symbol and formula.
                        if (ConverterHelper.HasRelativeReference(entry.Formula) || 
                            ConverterHelper.FormulaHasReferences(entry.Formula, 1, 25, "B", "E", "H"))
                        {
                            sRemark = ConverterHelper.BuildFormattedString(
                                Obsaro.F6.LocalizedStrings.SR.Conv_emWsInvalidFormula,
                                entry.Symbol, entry.Formula);
                            // The warning goes into Messages with Test as the source; conversion
                            // goes on after it.
                            AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.Test, sRemark);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the Result Data value of Stepped Ramp test.
        /// </summary>
        private void FillSteppedRampExpectedValues()
        {
            // Only result row 0 is used, so the result list needs at least one entry.
            ResponseTestRampStepped ramp = (ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest;
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
        }

        /// <summary>
        /// Initialize the Result Data value of Double Stepped Ramp test.
        /// </summary>
        private void FillDoubleSteppedRampExpectedValues()
        {
            ResponseTestRampDoubleStepped ramp = (ResponseTestRampDoubleStepped)ProtectionSuiteTest.ResponseTest;
            // Double ramps use row 0 for the first expected value and row 1 for the second, so the
            // list needs at least two entries.
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
            SetExpectedAndToleranceValue(1, ramp.ExpectedValue2);
        }

        /// <summary>
        /// Initialize the Result Data value of Pulsed Ramp test.
        /// </summary>
        private void FillPulsedRampExpectedValues()
        {
            // Row 0 feeds the single expected value of the pulsed ramp.
            ResponseTestRampPulsed ramp = (ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest;
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
        }

        /// <summary>
        /// Initialize the Result Data value of Smooth Ramp test.
        /// </summary>
        private void FillSmoothRampExpectedValues()
        {
            // Row 0 feeds the single expected value of the plain smooth ramp.
            ResponseTestRampSmooth ramp = (ResponseTestRampSmooth)ProtectionSuiteTest.ResponseTest;
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
        }

        /// <summary>
        /// Initialize the Result Data value of Timed Smooth Ramp test.
        /// </summary>
        private void FillTimedSmoothRampExpectedValues()
        {
            // Row 0 feeds the single expected value of the timed smooth ramp.
            ResponseTestRampTimedSmooth ramp = (ResponseTestRampTimedSmooth)ProtectionSuiteTest.ResponseTest;                          
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
        }

        /// <summary>
        /// Initialize the Result Data value of Double Smooth Ramp test.
        /// </summary>
        private void FillDoubleSmoothRampExpectedValues()
        {
            ResponseTestRampDoubleSmooth ramp = (ResponseTestRampDoubleSmooth)ProtectionSuiteTest.ResponseTest;

            // As in the double stepped case, rows 0 and 1 feed ExpectedValue and ExpectedValue2.
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
            SetExpectedAndToleranceValue(1, ramp.ExpectedValue2);
        }

        /// <summary>
        /// Initialize the Result Data value of Manual Ramp test.
        /// </summary>
        private void FillManualRampExpectedValues()
        {
            ResponseTestRampManual ramp = (ResponseTestRampManual)ProtectionSuiteTest.ResponseTest;
                                                     
            // Row 0 feeds the single expected value of the manual ramp.
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);                                     
        }

        /// <summary>
        /// Initialize the Result Data value of ROC Ramp test.
        /// </summary>
        private void FillROCRampExpectedValues()
        {
            ResponseTestRateOfChange ramp = (ResponseTestRateOfChange)ProtectionSuiteTest.ResponseTest;
                           
            // Row 0 feeds the single expected value of the rate-of-change test.
            SetExpectedAndToleranceValue(0, ramp.ExpectedValue);
        }

        /// <summary>
        /// Initialize the Result Data value of VPHz Ramp test.
        /// </summary>
        private void FillVpHzRampExpectedValues()
        {
            // A volts-per-hertz ramp has three expected values: the ratio from row 0, plus the
            // voltage and frequency at which that ratio is reached.
            ResponseTestRampVperHz vphzRamp = (ResponseTestRampVperHz)ProtectionSuiteTest.ResponseTest;

            // Result Data 1
            SetExpectedAndToleranceValue(0, vphzRamp.ExpectedValue);

            // Result Data 2
            double expV = 0.00, expF = 0.00; // expected values from the ramp.
            // Walks the ramp steps to find the voltage and frequency where the expected ratio is
            // met; both outputs are also written back onto row 0.
            GetExpectedValues(out expV, out expF);

            F6tRampResultDataList[0].ExpectedVoltage = expV;
            F6tRampResultDataList[0].ExpectedFrequency = expF;

            // The voltage and frequency targets are computed, so they are written with no
            // formulas, zero tolerances and EResultExpected.Actual.
            InitializePsExpectedToleranceValues(expV, string.Empty, 0.00, string.Empty, 0.00, string.Empty,
                F6.Model.EResultExpected.Actual, F6tRampConfigData.ErrorType, vphzRamp.ExpectedValueVoltage);
            InitializePsExpectedToleranceValues(expF, string.Empty, 0.00, string.Empty, 0.00, string.Empty,
                F6.Model.EResultExpected.Actual, F6tRampConfigData.ErrorType, vphzRamp.ExpectedValueFrequency);                    
        }

        /// <summary>
        /// Gets the voltage and frequency expected values.
        /// </summary>
        private void GetExpectedValues(out double dExpectedVoltage, out double dExpectedFrequency)
        {
            // Step count is the voltage span divided by the voltage step; Convert.ToInt32 rounds
            // to the nearest integer, with halves going to the even one. Example: limit 120,
            // offset 100, step 5 gives 4 steps, so the loop below runs up to 5 times.
            int rampSteps = System.Convert.ToInt32((F6tRampAction.SignalLimit - F6tRampAction.OffSet) / F6tRampAction.DeltaSignal);
            double dVoltsPerHertz = 0.00;
            double dAct = 0.00;

            // The walk starts at the offset voltage and the initial frequency, the first point of
            // the ramp.
            dExpectedVoltage = F6tRampAction.OffSet;
            dExpectedFrequency = F6tRampAction.Initial;

            // dVoltsPerHertz keeps the starting ratio for the whole walk and decides the
            // direction, while dAct tracks the ratio at the current step.
            dAct = dVoltsPerHertz = dExpectedVoltage / dExpectedFrequency;

            double dExp = F6tRampResultDataList[0].Expected;
            // Using <= lets the walk check the start point plus every step up to rampSteps; if no
            // break happens, the outputs end up one step past the last checked point.
            for (int j = 0; j <= rampSteps; j++)
            {
                // Rising case: stop once the current ratio is within 0.00005 below the target or
                // above it. Example: 100 V / 50 Hz = 2.0, target 2.2, voltage step 10, frequency
                // step 0; after one step 110 / 50 = 2.2, the difference is 0, and the walk returns
                // 110 V and 50 Hz.
                if (dExp > dVoltsPerHertz)
                {
                    if ((dAct - dExp) > -0.00005)
                    {
                        break;
                    }
                }
                else if (dExp < dVoltsPerHertz)
                {
                    if ((dAct - dExp) < -0.00005)
                    {
                        break;
                    }
                }

                // Voltage moves by DeltaSignal and frequency by DeltaSignal2 on each step, and the
                // ratio is worked out again from the new pair.
                dExpectedVoltage = dExpectedVoltage + F6tRampAction.DeltaSignal;
                dExpectedFrequency = dExpectedFrequency + F6tRampAction.DeltaSignal2;
                dAct = dExpectedVoltage / dExpectedFrequency;
            }
        }

        /// <summary>
        /// Sets the action conditions of stepped ramp test.
        /// </summary>
        private void FillSteppedRampActionConditions()
        {
            // With NoAction set, the response test keeps its existing action values.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampStepped ramp = (ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest;

                // Each parameter gets both its number and its invariant formula. Time parameters
                // are set in the configured time unit, and FormulaUnits is set to that same unit
                // so the formula is read in it too.
                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.DeltaTime.SetCurrentValueInUnits(F6tRampAction.DeltaTime, F6tRampConfigData.TimeUnit);
                ramp.DeltaTime.InvariantFormula = F6tRampAction.DeltaTimeFormula;
                ramp.DeltaTime.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;
            }
        }

        /// <summary>
        /// Sets the action conditions of double stepped ramp test.
        /// </summary>
        private void FillDoubleSteppedRampActionConditions()
        {
            // The double stepped ramp copies the same first-stage fields as the stepped ramp, then
            // adds the wait and a second delta, time and limit.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampDoubleStepped ramp = (ResponseTestRampDoubleStepped)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.DeltaTime.SetCurrentValueInUnits(F6tRampAction.DeltaTime, F6tRampConfigData.TimeUnit);
                ramp.DeltaTime.InvariantFormula = F6tRampAction.DeltaTimeFormula;
                ramp.DeltaTime.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;

                ramp.Wait.SetCurrentValueInUnits(F6tRampAction.WaitTime, F6tRampConfigData.TimeUnit);
                ramp.Wait.InvariantFormula = F6tRampAction.WaitTimeFormula;
                ramp.Wait.FormulaUnits = F6tRampConfigData.TimeUnit;
              
                // Second-stage values come from the fields suffixed 2 in the ramp action, paired
                // with their own formulas.
                ramp.DeltaValue2.CurrentValue = F6tRampAction.DeltaSignal2;
                ramp.DeltaValue2.InvariantFormula = F6tRampAction.DeltaSignal2Formula;

                ramp.DeltaTime2.SetCurrentValueInUnits(F6tRampAction.DeltaTime2, F6tRampConfigData.TimeUnit);
                ramp.DeltaTime2.InvariantFormula = F6tRampAction.DeltaTime2Formula;
                ramp.DeltaTime2.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.LimitValue2.CurrentValue = F6tRampAction.SignalLimit2;
                ramp.LimitValue2.InvariantFormula = F6tRampAction.SignalLimit2Formula;
            }
        }

        /// <summary>
        /// Sets the action conditions of pulsed ramp test.
        /// </summary>
        private void FillPulseRampActionConditions()
        {
            // Pulsed ramps take an initial value as well as the offset, and the time fields are
            // mapped across: the ramp's PulseDuration takes DeltaTime and its Wait takes
            // PulseDuration from the action.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampPulsed ramp = (ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.InitialValue.CurrentValue = F6tRampAction.Initial;
                ramp.InitialValue.InvariantFormula = F6tRampAction.InitialFormula;

                ramp.PulseDuration.SetCurrentValueInUnits(F6tRampAction.DeltaTime, F6tRampConfigData.TimeUnit);
                ramp.PulseDuration.InvariantFormula = F6tRampAction.DeltaTimeFormula;
                ramp.PulseDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.Wait.SetCurrentValueInUnits(F6tRampAction.PulseDuration, F6tRampConfigData.TimeUnit);
                ramp.Wait.InvariantFormula = F6tRampAction.PulseDurationFormula;
                ramp.Wait.FormulaUnits = F6tRampConfigData.TimeUnit;
              
                ramp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;            
            }
        }

        /// <summary>
        /// Sets the action conditions of Smooth ramp test.
        /// </summary>
        private void FillSmoothRampActionConditions()
        {
            // Smooth ramps have no delta time, and the delta is written as a rate per second.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampSmooth ramp = (ResponseTestRampSmooth)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                // The step is converted to units per second while its formula is copied unchanged.
                // Example: with Cycles and a base frequency of 60, a delta of 0.5 becomes 30.
                ramp.DeltaValue.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.DeltaSignal, _baseFrequency);
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;
            }
        }

        /// <summary>
        /// Sets the action conditions of timed Smooth ramp test.
        /// </summary>
        private void FillTimedSmoothRampActionConditions()
        {
            // For the timed smooth ramp the delta is copied as stored, without a rate conversion,
            // and the timer fields are added.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampTimedSmooth ramp = (ResponseTestRampTimedSmooth)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;

                // The timer start value is taken from the action's Initial value, and MaxOnTime
                // from its PulseDuration in the configured time unit.
                ramp.TimerStartValue.CurrentValue = F6tRampAction.Initial;
                ramp.TimerStartValue.InvariantFormula = F6tRampAction.InitialFormula;

                ramp.MaxOnTime.SetCurrentValueInUnits(F6tRampAction.PulseDuration, F6tRampConfigData.TimeUnit);
                ramp.MaxOnTime.InvariantFormula = F6tRampAction.PulseDurationFormula;
                ramp.MaxOnTime.FormulaUnits = F6tRampConfigData.TimeUnit;
            }
        }

        /// <summary>
        /// Sets the action conditions of Double Smooth ramp test.
        /// </summary>
        private void FillDoubleSmoothRampActionConditions()
        {
            // Double smooth converts both deltas to units per second, as the smooth ramp does for
            // its single delta.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampDoubleSmooth ramp = (ResponseTestRampDoubleSmooth)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                ramp.DeltaValue.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.DeltaSignal, _baseFrequency);
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;

                // As in the double stepped ramp, Wait takes its value in the configured time
                // unit, and FormulaUnits is set to the same unit.
                ramp.Wait.SetCurrentValueInUnits(F6tRampAction.WaitTime, F6tRampConfigData.TimeUnit);
                ramp.Wait.InvariantFormula = F6tRampAction.WaitTimeFormula;
                ramp.Wait.FormulaUnits = F6tRampConfigData.TimeUnit;

                // The second delta uses the same time unit and base frequency as the first, so
                // both rates are in the same units.
                ramp.DeltaValue2.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.DeltaSignal2, _baseFrequency);
                ramp.DeltaValue2.InvariantFormula = F6tRampAction.DeltaSignal2Formula;

                ramp.LimitValue2.CurrentValue = F6tRampAction.SignalLimit2;
                ramp.LimitValue2.InvariantFormula = F6tRampAction.SignalLimit2Formula;
            }
        }

        /// <summary>
        /// Sets the action conditions of Manual ramp test.
        /// </summary>
        private void FillManualRampActionConditions()
        {
            // Manual ramps take the offset, offset duration, delta and limit; the duration is set
            // in the configured time unit.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampManual ramp = (ResponseTestRampManual)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;

                ramp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                ramp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                ramp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;
            }
        }

        /// <summary>
        /// Sets the action conditions of ROC ramp test.
        /// </summary>
        private void FillROCRampActionConditions()
        {
            // Rate-of-change tests reuse the ramp action fields in other roles, and three of them
            // are converted to per-second values.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRateOfChange ramp = (ResponseTestRateOfChange)ProtectionSuiteTest.ResponseTest;

                ramp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                ramp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                ramp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                ramp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                ramp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;

                // InitialRate comes from DeltaSignal, DeltaValue from SignalLimit, and LimitValue
                // from DeltaTime; each is converted with ConvertToUnitPerSec, and its formula is
                // copied unchanged.
                ramp.InitialRate.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.DeltaSignal, _baseFrequency);
                ramp.InitialRate.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                ramp.DeltaValue.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.SignalLimit, _baseFrequency);
                ramp.DeltaValue.InvariantFormula = F6tRampAction.SignalLimitFormula;

                ramp.LimitValue.CurrentValue = ConvertToUnitPerSec(F6tRampConfigData.TimeUnit, F6tRampAction.DeltaTime, _baseFrequency);
                ramp.LimitValue.InvariantFormula = F6tRampAction.DeltaTimeFormula;

                // MaxValue takes SignalLimit2 as stored, with no unit conversion.
                ramp.MaxValue.CurrentValue = F6tRampAction.SignalLimit2;
                ramp.MaxValue.InvariantFormula = F6tRampAction.SignalLimit2Formula;
            }
        }

        /// <summary>
        /// Copies the expected value, both tolerances, their formulas and the expected-result kind
        /// from the result row at listIdx into exp, using the configured error type; listIdx must
        /// be a valid index into the result list.
        /// </summary>
        private void SetExpectedAndToleranceValue(int listIdx, ExpectedValue exp)
        {
            InitializePsExpectedToleranceValues(F6tRampResultDataList[listIdx].Expected, F6tRampResultDataList[listIdx].ExpectedFormula,
                     F6tRampResultDataList[listIdx].PlusTolerance, F6tRampResultDataList[listIdx].PlusToleranceFormula,
                     F6tRampResultDataList[listIdx].MinusTolerance, F6tRampResultDataList[listIdx].MinusToleranceFormula,
                     F6tRampResultDataList[listIdx].ResultExpected, F6tRampConfigData.ErrorType, exp);
        }

        /// <summary>
        /// Sets the action conditions of VPHz ramp test.
        /// </summary>
        private void FillVpHzRampActionConditions()
        {
            // Volts-per-hertz ramps step voltage and frequency together, so both the voltage and
            // frequency fields are set, along with derived ratios and rates.
            if (F6tRampConfigData.ActionType != EActionType.NoAction)
            {
                ResponseTestRampVperHz vphzRamp = (ResponseTestRampVperHz)ProtectionSuiteTest.ResponseTest;

                vphzRamp.OffsetValue.CurrentValue = F6tRampAction.OffSet;
                vphzRamp.OffsetValue.InvariantFormula = F6tRampAction.OffSetFormula;

                vphzRamp.OffsetDuration.SetCurrentValueInUnits(F6tRampAction.OffSetDuration, F6tRampConfigData.TimeUnit);
                vphzRamp.OffsetDuration.InvariantFormula = F6tRampAction.OffSetDurationFormula;
                vphzRamp.OffsetDuration.FormulaUnits = F6tRampConfigData.TimeUnit;                                               
                
                // The offset frequency comes from Initial, the same value GetExpectedValues uses
                // as its starting frequency.
                vphzRamp.OffsetFrequency.CurrentValue = F6tRampAction.Initial;
                vphzRamp.OffsetFrequency.InvariantFormula = F6tRampAction.InitialFormula;

                vphzRamp.DeltaValue.CurrentValue = F6tRampAction.DeltaSignal;
                vphzRamp.DeltaValue.InvariantFormula = F6tRampAction.DeltaSignalFormula;

                vphzRamp.DeltaTime.SetCurrentValueInUnits(F6tRampAction.DeltaTime, F6tRampConfigData.TimeUnit);
                vphzRamp.DeltaTime.InvariantFormula = F6tRampAction.DeltaTimeFormula;

                vphzRamp.LimitValue.CurrentValue = F6tRampAction.SignalLimit;
                vphzRamp.LimitValue.InvariantFormula = F6tRampAction.SignalLimitFormula;

                vphzRamp.DeltaFrequency.CurrentValue = F6tRampAction.DeltaSignal2;
                vphzRamp.DeltaFrequency.InvariantFormula = F6tRampAction.DeltaSignal2Formula;

                vphzRamp.FrequencyLimit.CurrentValue = F6tRampAction.SignalLimit2;
                vphzRamp.FrequencyLimit.InvariantFormula = F6tRampAction.SignalLimit2Formula;

                // Ratios are plain double divisions. Example: offset 100 and initial 50 give 2.0.
                // A zero divisor gives infinity or NaN instead of throwing.
                vphzRamp.OffsetVoltsPerHertz = (F6tRampAction.OffSet / F6tRampAction.Initial);
                vphzRamp.VoltsPerHertzLimit = (F6tRampAction.SignalLimit / F6tRampAction.SignalLimit2);

                // Both rates divide by the raw DeltaTime number, in the configured time unit, not
                // by the value converted through SetCurrentValueInUnits.
                vphzRamp.VoltageRate.CurrentValue = (F6tRampAction.DeltaSignal / F6tRampAction.DeltaTime);
                vphzRamp.FrequencyRate.CurrentValue = (F6tRampAction.DeltaSignal2 / F6tRampAction.DeltaTime);            
            }
        }

        #region Conversion methods

        /// <summary>
        /// Turns a value given per configured time unit into a value per second. Example: 0.002 per
        /// millisecond becomes 2, and 0.5 per cycle at 50 Hz becomes 25.
        /// </summary>
        private double ConvertToUnitPerSec(EDisplayUnitsTime timeUnit, double value, double frequency)
        {           
            switch (timeUnit)
            {
                case EDisplayUnitsTime.Milliseconds:
                    return value * 1000;
                case EDisplayUnitsTime.Cycles:
                    return value * frequency;
                // Seconds, and any unit not listed, return the value unchanged.
                default: //EDisplayUnitsTime.Seconds
                    return value;
            }
        }
        #endregion

        /// <summary>
        /// Copies the ramp's logic-output table into wired outputs, one per logic output, each with
        /// one state per recorded value.
        /// </summary>
        private void WriteF6tLogicOutValues()
        {
            // Quits when there is no base test or no logic-output data, and also below when the
            // data has no Ramp entry.
            if (ProtectionSuiteTestBase == null || F6tLODataList == null) return;

            if (!F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.Ramp))
                return;
            
            for (int j = 0; j < F6tLODataList.LogicOutCollection[EFaultType.Ramp].LogicOutput.Count; j++)
            {
                // Each logic output adds a new wired output, named after the logic output and
                // labelled with its signal name, and enabled.
                WiredOutput wiredOutput = ProtectionSuiteTest.AddNewWiredOutput();

                wiredOutput.ChannelID = F6tLODataList.LogicOutCollection[EFaultType.Ramp].LogicOutput[j].LOName;
                wiredOutput.Label = F6tLODataList.LogicOutCollection[EFaultType.Ramp].LogicOutput[j].SignalName;
                wiredOutput.Enabled = true;

                for (int k = 0; k < F6tLODataList.LogicOutCollection[EFaultType.Ramp].LogicOutput[j].LogicOut.Count; k++)
                {
                    // A stored value of 0 means Open, and any other value means Closed.
                    ELogicOut fVal = (F6tLODataList.LogicOutCollection[EFaultType.Ramp].LogicOutput[j].LogicOut[k] == 0) ? ELogicOut.Open : ELogicOut.Closed;
                    // The state index k is passed first and the output index j second, both under
                    // the Ramp fault type.
                    ProtectionSuiteTest.SetStateWiredOutputValue(k, j, fVal, EFaultType.Ramp);
                }
            }
        }
        #endregion Private Methods

    }
}
