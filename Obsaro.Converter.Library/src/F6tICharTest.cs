/*
 * Converts a stored current-characteristic test from the legacy database into a ProtectionSuite
 * current-characteristic test, along with its recorded results. ReadFromDbOrXml loads the IChar
 * settings, then the shared IVF data, then the source data, which may switch on external or
 * sampled-value sources. WriteProtectionSuiteTest copies those settings onto the ProtectionSuite
 * test object, and WriteProtectionSuiteResult replays every stored test state onto it in order.
 * The IChar settings and the test object are held in fields. Both must be set before the
 * parameter, source and graph-scale steps run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using System.Linq;

namespace Obsaro.Converter.Library
{
    public class F6tICharTest : F6tIVFTestBase
    {
        /// <summary>
        /// Assigned only in WriteProtectionSuiteTest, by casting the base test object.
        /// FillTestParameters, SetGraphScale and WriteProtectionSuiteResult all dereference it, so
        /// WriteProtectionSuiteTest has to run before them.
        /// </summary>
        private F6tCurrentCharTest oCurrentCharTest;

        #region Constructor

        public F6tICharTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            // The base constructor already receives these values; they are also stored here
            // because this class reads them directly when it queries the database.
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
            _dbVersion = dbVersion;
        }

        #endregion Constructor

        #region Protected properties

        /// <summary>
        /// Holds the one IChar row for the current test definition. It stays null until
        /// ReadF6tICharDataFromDb runs, and FillTestParameters does nothing beyond the time plot
        /// while it is null.
        /// </summary>
        private F6tICharData ICharConfigData { get; set; }

        /// <summary>
        /// Six fault types, including AllFaults. A new list is built on every read, so a caller
        /// that edits the result cannot change what later callers get.
        /// </summary>
        protected override List<EFaultType> FaultTypes
        {
            get { return new List<EFaultType> { EFaultType.AN, EFaultType.BN, EFaultType.CN, EFaultType.AB, EFaultType.BC, EFaultType.AllFaults }; }
        }

        /// <summary>
        /// Nine fault types, again as a fresh list on every read. Unlike FaultTypes, it holds the
        /// three-phase and two-phase-to-ground combinations.
        /// </summary>
        protected override List<EFaultType> TestFaultTypes
        {
            get
            {
                return new List<EFaultType>
                           {
                               EFaultType.ABN, EFaultType.BCN, EFaultType.CAN, EFaultType.ABC, 
                               EFaultType.ABCN, EFaultType.ThreePhaseFault, EFaultType.MaxPhaseFault,
                               EFaultType.AB, EFaultType.BC
                           };
            }
        }

        #endregion Protected properties

        #region Protected methods -  

        protected override void WriteProtectionSuiteTest()
        {
            // The base call has to come first, because the cast below reads
            // ProtectionSuiteTestBase afterwards. The cast throws if that object is not an
            // F6tCurrentCharTest.
            base.WriteProtectionSuiteTest();

            ///Get F6 ICharTest::Write charecteristic specific test settings to ProtectionSuite
            this.oCurrentCharTest = (F6tCurrentCharTest)this.ProtectionSuiteTestBase;
            // Makes the base class's IVF field point at the same object, so base helpers and this
            // class write to one test.
            this.oIVFTest = this.oCurrentCharTest;
            
            if (HasTestDefinition)
            {
                // FillTestParameters runs first because it reads ICharConfigData into the test
                // object. SetGraphScale runs last and looks up fault info by fault type.
                FillTestParameters();
                AddFaultwiseTestedElements(oCurrentCharTest);
                SetTestedFault();
                WriteTriggers(oCurrentCharTest);
                WriteF6tLogicOutValues();
                WriteExpected();
                SetGraphScale();
            }
            else
                oCurrentCharTest.InitializeNewTest(ProtectionSuiteRelay, null);
        }

        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();

            // The loop below reassigns TestDefinition for each state, so the current one is kept
            // here and restored afterwards.
            var lastTestDef = TestDefinition;
            var lsTestStates = default(List<F6tTestDefinitionData>);
            // Sorting by LastTested ascending puts the most recently tested state last in the
            // list.
            lsTestStates = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList();
            int counter = 0;

            foreach (var testState in lsTestStates)
            {
                // Both collections are cleared so that one state's results and points are not
                // carried into the next state's read and write.
                F6tIVFTestResults.Clear();
                F6tIVFTestPoints.Clear();
                ReadF6tIVFCommonCharDataFromDb(_odbcDb, testState.TestDefinitionId, Test.TestType, testState.FunctionType, true);
                TestDefinition = testState;

                ///Setting the Tag Error for default state
                if (counter == lsTestStates.Count - 1)
                {
                    // Only the final, most recently tested state sets DisplayErrorAs. With three
                    // states the counter runs 0, 1, 2, and only 2 equals Count - 1. With no states
                    // the loop never runs and TestDefinition is simply restored.
                    oCurrentCharTest.DisplayErrorAs = TestDefinition.ErrorType;
                }
                WriteResultToPS();
                counter++;
            }

            TestDefinition = lastTestDef;
        }

        /// <summary>
        /// Reads history in a fixed order: common data, IChar, logic outputs, then the IVF data
        /// with the last flag false (the live path passes true). Source data is not read on this
        /// path.
        /// </summary>
        public override void ConvertHistoricalData()
        {
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadF6tICharDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            ReadF6tIVFCommonCharDataFromDb(_odbcDb, TestDefinition.TestDefinitionId, Test.TestType, TestDefinition.FunctionType, false);
            WriteProtectionSuiteTest();
        }

        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);

            // Without a definition there is no Test_Definition_ID to query by, so nothing
            // IChar-specific is loaded.
            if (!HasTestDefinition) return;

            IsHistory = false;
            // IChar data must be loaded before ReadF6tSourceDataFromDb, because SetExternalSource
            // reads ICharConfigData.
            ReadF6tICharDataFromDb(odbcDb);
            ReadF6tIVFCommonCharDataFromDb(odbcDb, TestDefinition.TestDefinitionId, Test.TestType, TestDefinition.FunctionType, true);
            ReadF6tSourceDataFromDb(odbcDb);
        }

        private void ReadF6tICharDataFromDb(OdbcDb odbcDb)
        {
            var dataSet = default(DataSet);
            try
            {
                var strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM IChar WHERE Test_Definition_ID = {0} ",
                   new object[] { TestDefinition.TestDefinitionId });
                dataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException e)
            {
                // dataSet is assigned only after the query returns. A failing query therefore
                // leaves it null, and ICharConfigData falls back to an empty instance.
                if (dataSet == null)
                {
                    ICharConfigData = new F6tICharData();
                    return;
                }
                else
                    throw e;
            }

            // A null result or a missing table returns early and leaves ICharConfigData as it was,
            // which may still be null.
            if (dataSet == null)
                return;

            var dataTable = dataSet.Tables[0];
            if (dataTable == null)
                return;

            var f6TICharData = default(F6tICharData);
            // Each row overwrites the previous one, so when several rows match, the last row wins.
            // When no row matches, ICharConfigData is unchanged.
            foreach (var row in dataTable.Rows)
            {
                f6TICharData = new F6tICharData((DataRow)row);
                if (f6TICharData == null) continue;

                ICharConfigData = f6TICharData;
            }
        }

        protected override void ReadF6tSourceDataFromDb(OdbcDb odbcDb)
        {
            // The base call fills F6tSourceDataList. The loop below only enables sources; it never
            // disables one.
            base.ReadF6tSourceDataFromDb(odbcDb);

            if (F6tSourceDataList.Count > 0 && TestCommonCharData != null)
            {
                foreach (var data in F6tSourceDataList)
                {
                    // With a conventional test voltage source, sources at indexes 0, 1 and 2 are
                    // switched on.
                    if (TestCommonCharData.TestVoltageSource == ESourceUsage.Conventional && data.SourceIndex < 3) data.EnableSource = true;
                }

                #region Enable External Sources if Configuration is Ext I Pol

                // External sources are considered only when the list is non-empty and common data
                // exists. That precondition comes from the enclosing if.
                if (TestCommonCharData.PredefinedConfigIndex == 20 || TestCommonCharData.PredefinedConfigIndex == 22)
                    SetExternalSource();

                #endregion Enable External Sources if Configuration is Ext I Pol
            }
        }

        private void SetExternalSource()
        {
            // Depends on ICharConfigData being loaded. It is dereferenced without a null check.
            var isExtI = ICharConfigData.PolarizingType == EPolarizingType.Current;

            var isExtIPh = isExtI && ICharConfigData.PolarizingQtyType == EPolarizingQty.Phase;

            var isExtIPol = isExtI && ICharConfigData.PolarizingQtyType == EPolarizingQty.Polarizing;

            var isExtOperatingCurrent = ICharConfigData.OperatingCurrentType == EOpCurrentType.Current;

            var isSVOn = TestCommonCharData.PolarizingVoltageSource == ESourceUsage.SampledValue;

            var f6tsourceData = default(F6tSourceData);

            // Phase polarizing enables or adds the VP source on conventional sources, or uses
            // sampled-value slot 15. Polarizing-quantity polarizing does the same with the IP
            // source or slot 19. These two cases exclude each other.
            if (isExtIPh && !isSVOn)
            {
                f6tsourceData = F6tSourceDataList.Find(x => x.SourceName == "VP");

                if (f6tsourceData == null)
                    AddSource(8, "VP");
                else
                    f6tsourceData.EnableSource = true;
            }
            else if (isExtIPh & isSVOn)
                EnableSVSource(TestCommonCharData.PolarizingVoltageSVSet, 15);
            else if (isExtIPol && !isSVOn)
            {
                f6tsourceData = F6tSourceDataList.Find(x => x.SourceName == "IP");

                if (f6tsourceData == null)
                    AddSource(8, "IP");
                else
                    f6tsourceData.EnableSource = true;
            }
            else if (isExtIPol & isSVOn)
                EnableSVSource(TestCommonCharData.PolarizingCurrentSVSet, 19);

            // The operating-current check is independent of the polarizing branch above. For
            // example, with current polarizing on phase, operating current of type Current, and
            // neither VP nor IO present, both VP and IO get added.
            if (isExtOperatingCurrent && !isSVOn)
            {
                f6tsourceData = F6tSourceDataList.Find(x => x.SourceName == "IO");

                if (f6tsourceData == null)
                    AddSource(11, "IO");
                else
                    f6tsourceData.EnableSource = true;
            }
            else if (isExtOperatingCurrent & isSVOn)
                EnableSVSource(TestCommonCharData.TestCurrentSVSet, 19);
        }

        protected override void FillTestParameters()
        {
            base.FillTestParameters();

            // Set before the null check, so a test without IChar data still uses the time plot.
            oCurrentCharTest.TimePlot = ETimePlot.Time;

            if (ICharConfigData == null)
                return;

            // Primary-to-secondary conversion. A prefault voltage of 110000 with EffectiveVTR 1000
            // gives 110 phase-to-phase and 110 / √3 ≈ 63.5 phase-to-neutral.
            oCurrentCharTest.PrefaultVoltagePhN.CurrentValue = ICharConfigData.PrefaultVoltage / (Math.Sqrt(3) * TestDefinition.EffectiveVTR);
            oCurrentCharTest.PrefaultVoltagePhN.InvariantFormula = ICharConfigData.PrefaultVoltageFormulaPhN;

            oCurrentCharTest.PrefaultVoltagePhPh.CurrentValue = ICharConfigData.PrefaultVoltage / TestDefinition.EffectiveVTR;
            oCurrentCharTest.PrefaultVoltagePhPh.InvariantFormula = ICharConfigData.PrefaultVoltageFormulaPhPh;

            // Divided by the CT ratio, so 1000 with EffectiveCTR 200 gives 5.
            oCurrentCharTest.PrefaultCurrent.CurrentValue = ICharConfigData.PrefaultCurrent / TestDefinition.EffectiveCTR;
            oCurrentCharTest.PrefaultCurrent.InvariantFormula = ICharConfigData.PrefaultCurrentFormula;

            // In polar mode, value 1 is the magnitude and is scaled by the VTR, while value 2 is
            // the angle and is copied unscaled.
            oCurrentCharTest.FaultVoltagePhN.FormulaMode = EVectorMode.Polar;
            oCurrentCharTest.FaultVoltagePhN.CurrentValue1 = ICharConfigData.FaultVoltagePhN / TestDefinition.EffectiveVTR;
            oCurrentCharTest.FaultVoltagePhN.Formula1 = ICharConfigData.FaultVoltagePhNFormula;
            oCurrentCharTest.FaultVoltagePhN.CurrentValue2 = ICharConfigData.FaultVoltageAnglePhN;
            oCurrentCharTest.FaultVoltagePhN.Formula2 = ICharConfigData.FaultVoltageAnglePhNFormula;

            oCurrentCharTest.FaultVoltagePhPh.FormulaMode = EVectorMode.Polar;
            oCurrentCharTest.FaultVoltagePhPh.CurrentValue1 = ICharConfigData.FaultVoltagePhPh / TestDefinition.EffectiveVTR;
            oCurrentCharTest.FaultVoltagePhPh.Formula1 = ICharConfigData.FaultVoltagePhPhFormula;
            oCurrentCharTest.FaultVoltagePhPh.CurrentValue2 = ICharConfigData.FaultVoltageAnglePhPh;
            oCurrentCharTest.FaultVoltagePhPh.Formula2 = ICharConfigData.FaultVoltageAnglePhPhFormula;

            oCurrentCharTest.MaxTestCurrentIn.CurrentValue = ICharConfigData.MaxTestCurrentIn;
            oCurrentCharTest.MaxTestCurrentIn.InvariantFormula = ICharConfigData.MaxTestCurrentInFormula;

            // This starts from the In value and is replaced by that multiple of the relay's
            // nominal current whenever a relay function is present.
            oCurrentCharTest.MaxTestCurrentAmpere.CurrentValue = ICharConfigData.MaxTestCurrentIn;
            // For example, MaxTestCurrentIn 4 with a nominal current of 5 gives 20 amperes.
            // Without a relay function, the value stays at 4.
            if (oCurrentCharTest.RelayFunction != null)
                oCurrentCharTest.MaxTestCurrentAmpere.CurrentValue = ICharConfigData.MaxTestCurrentIn * oCurrentCharTest.RelayFunction.NominalCurrent.CurrentValue;

            oCurrentCharTest.OperatingCurrentType = ICharConfigData.OperatingCurrentType;

            oCurrentCharTest.PolarizingType = ICharConfigData.PolarizingType;
            oCurrentCharTest.PolarizingQty = ICharConfigData.PolarizingQtyType;

            if (oCurrentCharTest.RelayFunction != null)
            {
                // Defaults are 20% of nominal, for example 0.2 × 63.5 = 12.7. They remain in place
                // unless the current-polarizing branch below overwrites one of them.
                oCurrentCharTest.PolarizingVoltage.CurrentValue = 0.200 * oCurrentCharTest.RelayFunction.NominalVoltagePhN.CurrentValue;
                oCurrentCharTest.PolarizingCurrent.CurrentValue = 0.200 * oCurrentCharTest.RelayFunction.NominalCurrent.CurrentValue;
            }

            if (ICharConfigData.PolarizingType == EPolarizingType.Current)
            {
                // Polarizing quantity overwrites the polarizing current, scaled by the CTR. Any
                // other quantity overwrites the polarizing voltage, scaled by the VTR.
                if (ICharConfigData.PolarizingQtyType == EPolarizingQty.Polarizing)
                {
                    oCurrentCharTest.PolarizingCurrent.CurrentValue = ICharConfigData.PolarizingValue / TestDefinition.EffectiveCTR;
                    oCurrentCharTest.PolarizingCurrent.InvariantFormula = ICharConfigData.PolarizingValueFormula;
                }
                else
                {
                    oCurrentCharTest.PolarizingVoltage.CurrentValue = ICharConfigData.PolarizingValue / TestDefinition.EffectiveVTR;
                    oCurrentCharTest.PolarizingVoltage.InvariantFormula = ICharConfigData.PolarizingValueFormula;
                }
            }

            oCurrentCharTest.OperatingCurrentAngle.CurrentValue = ICharConfigData.FalutAgle3I0;
            oCurrentCharTest.OperatingCurrentAngle.InvariantFormula = ICharConfigData.FalutAgle3I0Formula;

            oCurrentCharTest.Enable3I03I2Limit = ICharConfigData.Enable3I03I2Limit;
            oCurrentCharTest.PercentIFault.CurrentValue = ICharConfigData.Limit3I0And3I2Current;
            oCurrentCharTest.PercentIFault.InvariantFormula = ICharConfigData.Limit3I0And3I2CurrentFormula;
            oCurrentCharTest.IsetFactor.CurrentValue = ICharConfigData.IsetFactor;
            oCurrentCharTest.IsetFactor.InvariantFormula = ICharConfigData.IsetFactorFormula;

            // Falls back to ELECTRICAL when no common characteristic data was read.
            oCurrentCharTest.CTDirection = (TestCommonCharData == null) ? ECTDirection.ELECTRICAL : TestCommonCharData.CTDirection;
            // All-faults mode is on exactly when the logic outputs contain an AllFaults entry.
            oCurrentCharTest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.AllFaults);

            // to Check whether Use Voltage checkbox is checked or not
            oCurrentCharTest.UseVoltage = ICharConfigData.UseVoltage;
        }

        protected override void SetGraphScale()
        {
            foreach (var graphScaleData in F6tGraphScaleDataList)
            {
                var localPlotSettings = new LocalPlotSettings();
                // Fetches, or creates, the fault info for this entry's fault type. The cast
                // assumes it is IVF fault info.
                var testPointFaultInfo = (F6tIVFTestPointFaultInfo)oCurrentCharTest.EnsureTestPointFaultInfo(graphScaleData.FaultType);
                SetLocalPlotSettings(EFunctionType.ICHAR, localPlotSettings, graphScaleData);

                // Attached under the time plot, matching the TimePlot set in FillTestParameters.
                testPointFaultInfo.SetLocalPlotSettings(ETimePlot.Time, localPlotSettings);

                oCurrentCharTest.SetScale(graphScaleData.FaultType, graphScaleData.Scale, false);
            }
        }

        #endregion Protected methods -
    }
}
