/*
 * Builds a voltage/frequency characteristic test in the F6 model from stored database rows, then
 * writes its stored results. The read methods load one VF_Char row and one VfTestMethods row into
 * private properties, and load per-fault result data into F6tIVFTestResults.
 * WriteProtectionSuiteTest casts the base model test and then fills parameters, fault elements,
 * graph scale, tested faults, triggers, logic outputs and expected values, in that order.
 * FaultTypes and TestFaultTypes pick their lists from the runtime type of the model test.
 * WriteProtectionSuiteResult replays every stored definition of the test, swapping TestDefinition
 * for each one and restoring it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class F6tVFCharTest : F6tIVFTestBase
    {
        /// <summary>
        /// Model test that this converter fills. It is set by the cast in WriteProtectionSuiteTest
        /// and shared with the base class through oIVFTest, so every member that uses it must run
        /// after that cast.
        /// </summary>
        private Obsaro.F6.Model.F6tVFCharTest _oVFCharTest;

        public F6tVFCharTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            // Stores the definition and database handle that the read methods use for their
            // Test_Definition_Id queries.
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        /// <summary>
        /// Holds the VF_Char row read last. FillTestParameters dereferences it without a null
        /// check, so ReadF6tVFCharDataFromDb must have loaded a row first.
        /// </summary>
        private F6tVFCharConfigData VFCharConfigData { get; set; }
        /// <summary>
        /// Holds the VfTestMethods row read last. FillTestParameters reads TestMethod from it
        /// unconditionally, so it must be loaded before parameters are filled.
        /// </summary>
        private F6tVFTestMethodData VFTestMethodData { get; set; }

        protected override List<EFaultType> FaultTypes
        {
            get
            {
                // The `as` casts test the runtime model type. A frequency characteristic test gets
                // three-phase, a V/Hz test gets SLGa and DLGab, and any other test gets the full
                // set; each list also includes AllFaults.
                if (ProtectionSuiteTestBase as Obsaro.F6.Model.F6tFreqCharTest != null)
                {
                    return new List<EFaultType>() { EFaultType.ThreePhase, EFaultType.AllFaults };
                }
                else if (ProtectionSuiteTestBase as Obsaro.F6.Model.F6tVperHzCharTest != null)
                {
                    return new List<EFaultType>() { EFaultType.SLGa, EFaultType.DLGab, EFaultType.AllFaults };
                }
                else
                {
                    return new List<EFaultType>() { EFaultType.SLGa, EFaultType.DLGab, EFaultType.LL, EFaultType.DLLOver, EFaultType.DLLUnder, EFaultType.AllFaults };
                }
            }
        }

        protected override List<EFaultType> TestFaultTypes
        {
            get
            {
                // Uses the same type dispatch as FaultTypes, but lists the faults that are
                // actually run, so AllFaults is left out. The general case uses phase-pair and
                // phase-ground entries instead of SLGa and LL.
                if (ProtectionSuiteTestBase as Obsaro.F6.Model.F6tFreqCharTest != null)
                {
                    return new List<EFaultType>() { EFaultType.ThreePhase };
                }
                else if (ProtectionSuiteTestBase as Obsaro.F6.Model.F6tVperHzCharTest != null)
                {
                    return new List<EFaultType>() { EFaultType.SLGa, EFaultType.DLGab };
                }
                else
                {
                    return new List<EFaultType>() { EFaultType.PhAB, EFaultType.PhBC, EFaultType.PhCA, EFaultType.PhAG, EFaultType.PhBG, EFaultType.PhCG, EFaultType.PhABC, EFaultType.DLLOver, EFaultType.DLLUnder };
                }
            }
        }

        protected override void WriteProtectionSuiteTest()
        {
            // The base call runs first so that ProtectionSuiteTestBase exists before the explicit
            // cast. The cast throws InvalidCastException for any other model type.
            base.WriteProtectionSuiteTest();
            _oVFCharTest = (Obsaro.F6.Model.F6tVFCharTest)ProtectionSuiteTestBase;
            oIVFTest = this._oVFCharTest;

            // With no definition, the test is only initialised blank and none of the later write
            // steps run.
            if (!HasTestDefinition)
            {
                _oVFCharTest.InitializeNewTest(ProtectionSuiteRelay, null);
                return;
            }
            // Parameters are filled first. SetTestedFault depends on F6tIVFTestResults having been
            // loaded by the earlier read calls.
            FillTestParameters();
            AddFaultwiseTestedElements(this._oVFCharTest);
            SetGraphScale();
            SetTestedFault();
            WriteTriggers(_oVFCharTest);
            WriteF6tLogicOutValues();
            WriteExpected();
        }

        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();

            // Saved because the loop below reassigns TestDefinition for each stored definition.
            var tempDef = TestDefinition;

            // Filled with all definitions of the test, sorted ascending by LastTested, so the most
            // recently tested one is processed last.
            List<F6tTestDefinitionData> testDefDataColl = null;

            //INFO Retreive all the test_definition rows for that particular test
            testDefDataColl = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList();

            int definitionsCount = 0;
            foreach (var tempTestDefinition in testDefDataColl)
            {
                F6tIVFTestResults.Clear();   // to clear the junk data from previous result for xml. (This will be populated new for this testdef in next line)

                //Going to add meta-data of F6tIVFCommonCharData into F6tIVFTestResults
                ReadF6tIVFCommonCharDataFromDb(_odbcDb, tempTestDefinition.TestDefinitionId, Test.TestType, TestDefinition.FunctionType, true);
                TestDefinition = tempTestDefinition;

                // Only the final, most recent definition sets DisplayErrorAs. For example, with
                // three definitions this happens at index 2. An empty list skips the loop
                // entirely.
                if (definitionsCount == testDefDataColl.Count - 1)
                {
                    _oVFCharTest.DisplayErrorAs = TestDefinition.ErrorType;
                }

                // Writes results for this definition from the F6tIVFTestResults just reloaded for
                // it.
                WriteResultToPS();
                definitionsCount++;
            }
            // Restores the definition that was active before the loop.
            TestDefinition = tempDef;
        }

        public override void ConvertHistoricalData()
        {
            // Marks the conversion as historical. The historical path also reads logic outputs
            // itself and then writes the test directly.
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadF6tVFCharDataFromDb(_odbcDb);
            ReadF6tVFTestMethodDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            ReadF6tIVFCommonCharDataFromDb(_odbcDb, TestDefinition.TestDefinitionId, Test.TestType, TestDefinition.FunctionType, true);
            WriteProtectionSuiteTest();
        }

        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            //INFO First Read Common Data
            base.ReadFromDbOrXml(odbcDb);
            // Without a definition, the VF-specific reads are skipped and both config properties
            // keep their previous values.
            if (!HasTestDefinition)
                return;

            IsHistory = false;
            ReadF6tVFCharDataFromDb(odbcDb);
            ReadF6tVFTestMethodDataFromDb(odbcDb);
            ReadF6tIVFCommonCharDataFromDb(odbcDb, TestDefinition.TestDefinitionId, Test.TestType, TestDefinition.FunctionType, true);
        }

        private void ReadF6tVFCharDataFromDb(OdbcDb odbcDb)
        {
            DataSet ds = null;

            try
            {
                // Queries by the current TestDefinitionId, so TestDefinition must be set before
                // the call.
                var query = ConverterHelper.BuildFormattedString("SELECT * FROM VF_Char WHERE Test_Definition_Id = {0} ",
                                                                                        TestDefinition.TestDefinitionId);
                ds = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException dex)
            {
                throw dex;
            }

            //INFO Return if no data found
            if (ds == null)
                return;

            var dt = ds.Tables[0];
            //INFO Return if no data table.
            if (dt == null)
                return;

            F6tVFCharConfigData oVFCharConfigData = null;
            foreach (DataRow row in dt.Rows)
            {
                // Each row is wrapped, and the property ends up holding the last row. With zero
                // rows, it keeps whatever value it had before.
                oVFCharConfigData = new F6tVFCharConfigData(row);
                if (oVFCharConfigData != null)
                    VFCharConfigData = oVFCharConfigData;
            }
        }

        private void ReadF6tVFTestMethodDataFromDb(OdbcDb odbcDb)
        {
            DataSet ds = null;

            try
            {
                // Queries the same way as the VF_Char read, but against the test-method table.
                var query = ConverterHelper.BuildFormattedString("SELECT * FROM VfTestMethods WHERE Test_Definition_Id = {0} ",
                                                                                        TestDefinition.TestDefinitionId);
                ds = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException dex)
            {
                throw dex;
            }

            //INFO Return if no data found
            if (ds == null)
                return;

            var dt = ds.Tables[0];
            //INFO Return if no data table.
            if (dt == null)
                return;

            F6tVFTestMethodData oVFTestMethodData = null;
            foreach (DataRow row in dt.Rows)
            {
                // As with the VF_Char read, the last row wins and zero rows leave the property
                // unchanged.
                oVFTestMethodData = new F6tVFTestMethodData(row);
                if (oVFTestMethodData != null)
                    VFTestMethodData = oVFTestMethodData;
            }
        }

        protected override void FillTestParameters()
        {
            base.FillTestParameters();

            // Frequencies are copied unchanged. Voltages are divided by EffectiveVTR; for example,
            // 11000 with a VTR of 100 gives 110. Formulas are copied as stored.
            this._oVFCharTest.PrefaultFrequency.CurrentValue = VFCharConfigData.PrefaultFrequency;
            this._oVFCharTest.PrefaultFrequency.InvariantFormula = VFCharConfigData.PrefaultFrequencyFormula;
            this._oVFCharTest.PrefaultVoltagePhN.CurrentValue = VFCharConfigData.PrefaultVoltagePhN / TestDefinition.EffectiveVTR;
            this._oVFCharTest.PrefaultVoltagePhN.InvariantFormula = VFCharConfigData.PrefaultVoltagePhNFormula;
            this._oVFCharTest.PrefaultVoltagePhPh.CurrentValue = VFCharConfigData.PrefaultVoltagePhPh / TestDefinition.EffectiveVTR;
            this._oVFCharTest.PrefaultVoltagePhPh.InvariantFormula = VFCharConfigData.PrefaultVoltagePhPhFormula;
            this._oVFCharTest.FixedVoltagePhN.CurrentValue = VFCharConfigData.FaultVoltagePhN / TestDefinition.EffectiveVTR;
            this._oVFCharTest.FixedVoltagePhN.InvariantFormula = VFCharConfigData.FaultVoltagePhNFormula;
            this._oVFCharTest.FixedVoltagePhPh.CurrentValue = VFCharConfigData.FaultVoltagePhPh / TestDefinition.EffectiveVTR;
            this._oVFCharTest.FixedVoltagePhPh.InvariantFormula = VFCharConfigData.FaultVoltagePhPhFormula;
            this._oVFCharTest.FixedFrequency.CurrentValue = VFCharConfigData.FaultFrequency;
            this._oVFCharTest.FixedFrequency.InvariantFormula = VFCharConfigData.FaultFrequencyFormula;
            // The fixed-frequency limit voltages reuse the same fault voltages and formulas as the
            // fixed-voltage fields.
            this._oVFCharTest.FixedFreqLimitVoltagePhN.CurrentValue = VFCharConfigData.FaultVoltagePhN / TestDefinition.EffectiveVTR;
            this._oVFCharTest.FixedFreqLimitVoltagePhN.InvariantFormula = VFCharConfigData.FaultVoltagePhNFormula;
            this._oVFCharTest.FixedFreqLimitVoltagePhPh.CurrentValue = VFCharConfigData.FaultVoltagePhPh / TestDefinition.EffectiveVTR;
            this._oVFCharTest.FixedFreqLimitVoltagePhPh.InvariantFormula = VFCharConfigData.FaultVoltagePhPhFormula;
            this._oVFCharTest.TestMethod = VFTestMethodData.TestMethod;
            // AllFaults is used only when the logic output collection has an AllFaults entry.
            this._oVFCharTest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.AllFaults);
            // For VFType 2, the prefault volts per hertz are voltage / (frequency × VTR). For
            // example, 11000 / (50 × 100) = 2.2. A zero frequency gives Infinity or NaN under
            // double division.
            if (VFCharConfigData.VFType == 2)
            {
                this._oVFCharTest.PrefaultVpfPhN.CurrentValue = VFCharConfigData.PrefaultVoltagePhN / (VFCharConfigData.PrefaultFrequency * TestDefinition.EffectiveVTR);
                this._oVFCharTest.PrefaultVpfPhPh.CurrentValue = VFCharConfigData.PrefaultVoltagePhPh / (VFCharConfigData.PrefaultFrequency * TestDefinition.EffectiveVTR);
            }
            // Limit settings are written only for the VaryVFLimit method. The frequency comes from
            // the config row, the voltages come from the test-method row, and the phase-phase
            // formula is set to empty.
            if (VFTestMethodData.TestMethod == EVFCharTestMethod.VaryVFLimit)
            {
                this._oVFCharTest.TestLimitType = VFTestMethodData.LimitType;
                this._oVFCharTest.MaxMultiples.CurrentValue = VFTestMethodData.LimitM;
                this._oVFCharTest.MaxMultiples.InvariantFormula = VFTestMethodData.LimitMFormula;
                this._oVFCharTest.VaryVFLimitFrequency.CurrentValue = VFCharConfigData.FaultFrequency;
                this._oVFCharTest.VaryVFLimitFrequency.InvariantFormula = VFCharConfigData.FaultFrequencyFormula;
                this._oVFCharTest.VaryVFLimitVoltagePhN.CurrentValue = VFTestMethodData.FaultVoltagePhN / TestDefinition.EffectiveVTR;
                this._oVFCharTest.VaryVFLimitVoltagePhN.InvariantFormula = VFTestMethodData.FaultVoltagePhNFormula;
                this._oVFCharTest.VaryVFLimitVoltagePhPh.CurrentValue = VFTestMethodData.FaultVoltagePhPh / TestDefinition.EffectiveVTR;
                this._oVFCharTest.VaryVFLimitVoltagePhPh.InvariantFormula = string.Empty;
            }
        }

        protected override void SetGraphScale()
        {
            // For each graph scale entry, this ensures per-fault info exists and builds plot
            // settings for the definition's function type. A function type outside the three cases
            // leaves the settings at their defaults. The settings are stored under Trip when Under
            // is true and under NonTrip otherwise, and then the scale is applied.
            foreach (var tempData in F6tGraphScaleDataList)
            {
                var localPlotSettings = new LocalPlotSettings();
                var testPointFaultInfo = (F6tIVFTestPointFaultInfo)this._oVFCharTest.EnsureTestPointFaultInfo(tempData.FaultType);

                switch (TestDefinition.FunctionType)
                {
                    case EFunctionType.Over:
                        SetLocalPlotSettings(EFunctionType.Over, localPlotSettings, tempData);
                        break;

                    case EFunctionType.Under:
                        SetLocalPlotSettings(EFunctionType.Under, localPlotSettings, tempData);
                        break;

                    case EFunctionType.Spcl:
                        SetLocalPlotSettings(EFunctionType.Spcl, localPlotSettings, tempData);
                        break;
                }

                testPointFaultInfo.SetLocalPlotSettings(tempData.Under ? ETimePlot.Trip : ETimePlot.NonTrip, localPlotSettings);
                this._oVFCharTest.SetScale(tempData.FaultType, tempData.Scale, tempData.Under);
            }
        }

        protected override void SetTestedFault()
        {
            // A fault is selected when it has NonTrip or Trip results. TimePlot ends as the last
            // plot matched: for a single fault Trip overrides NonTrip, and later faults overwrite
            // earlier ones. For example, if fault 1 has Trip and fault 2 has only NonTrip, the
            // result is NonTrip.
            for (int i = 0; i < F6tTestedFaultDataList.Count; i++)
            {
                if (HasResults(F6tTestedFaultDataList[i].FaultType, ETimePlot.NonTrip))
                {
                    this._oVFCharTest.TimePlot = ETimePlot.NonTrip;
                    this._oVFCharTest.SetTestFaultSelectedToRun(F6tTestedFaultDataList[i].FaultType, true);
                }
                if (HasResults(F6tTestedFaultDataList[i].FaultType, ETimePlot.Trip))
                {
                    this._oVFCharTest.TimePlot = ETimePlot.Trip;
                    this._oVFCharTest.SetTestFaultSelectedToRun(F6tTestedFaultDataList[i].FaultType, true);
                }
            }
        }

        private bool HasResults(EFaultType eFaultType, ETimePlot eTimePlot)
        {
            F6tIVFCommonCharData oIVFCommonCharData = null;
            // When no results are loaded, or the fault type has no entry, this returns false.
            if (F6tIVFTestResults.Count > 0 && F6tIVFTestResults.ContainsKey(eFaultType))
            {
                // Find returns the first test point whose PlotType matches, or null when none
                // does.
                oIVFCommonCharData = F6tIVFTestResults[eFaultType].TestPoints
                    .Find(p => p.PlotType == eTimePlot);
            }
            if (oIVFCommonCharData != null)
                return true;
            return false;
        }
    }
}
