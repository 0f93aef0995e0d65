/*
 * Converts one legacy MTA impedance test definition, read through an ODBC connection, into a
 * Protection Suite MTA impedance test. Reading fills two fault-keyed collections from
 * ZMTA_Test_Lines. Every row goes into F6tZMTATestResults, and rows of the three MTA fault types
 * also go into F6tZMTATestPoints under their test-point fault type. WriteProtectionSuiteTest
 * builds the test from the definition and those points. WriteProtectionSuiteResult then replays
 * every stored definition of the same test in ascending LastTested order, rereading its rows each
 * time. WriteProtectionSuiteTest must run first, because it assigns the oImpedanceMTATest field
 * that the result writer uses.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;


namespace Obsaro.Converter.Library
{
    public class F6tZMTATest : F6tZTest
    {
        #region"constructors"
        public F6tZMTATest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        #endregion

        #region "Fields"

        /// <summary>
        /// Typed view of ProtectionSuiteTestBase, assigned in WriteProtectionSuiteTest; it is null
        /// until then, and WriteProtectionSuiteResult and WriteExpectedValue dereference it.
        /// </summary>
        private F6tImpedanceMTATest oImpedanceMTATest;

        #endregion

        #region "Write to Protection Suite"

        protected override void WriteProtectionSuiteTest()
        {
            base.WriteProtectionSuiteTest();

            // The base call has created ProtectionSuiteTestBase, and the cast fails if it is not
            // an F6tImpedanceMTATest. The same object is also stored in oImpedanceTest, so the
            // inherited helpers SetGraphScale and SetTestedFault act on this test.
            oImpedanceMTATest = (F6tImpedanceMTATest)ProtectionSuiteTestBase;
            oImpedanceTest = oImpedanceMTATest;
            // Without a definition only an empty test bound to the relay is produced; no
            // parameters, zones, faults, logic outputs or points are written.
            if (!HasTestDefinition)
            {
                oImpedanceMTATest.InitializeNewTest(ProtectionSuiteRelay);
                return;
            }

            // FillTestParameters sets the characteristic function name and the test method before
            // SetTestedZones reconciles relay functions and reads
            // CharacteristicFunction.RelayFunction; expected test points are added last, after
            // zones and tested faults are set.
            FillTestParameters();
            SetTestedZones(oImpedanceMTATest);
            SetGraphScale();
            SetTestedFault();
            WriteTriggers(oImpedanceMTATest);
            WriteF6tLogicOutValues();
            WriteExpectedValue();
        }

        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();
            // TestDefinition is replaced by each stored definition in turn, so WriteResultToPS
            // sees that run's data, and it is restored once the loop ends.
            F6tTestDefinitionData oTempTDData = TestDefinition;
            List<F6tTestDefinitionData> lstHistory = null;
            // Ascending LastTested order puts the newest run last; with three runs the loop writes
            // them oldest first, and only the third sets DisplayErrorAs.
            lstHistory = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList();
            int intCount = 0;
            foreach (F6tTestDefinitionData hstTest in lstHistory)
            {
                // Results are cleared and rebuilt from that run's own ZMTA_Test_Lines rows. The
                // read also recreates F6tZMTATestPoints, so after the loop those points belong to
                // the newest run.
                F6tZMTATestResults.Clear();
                ReadF6tZMTATestPointsDataFromDb(_odbcDb, hstTest.TestDefinitionId, hstTest.FunctionType);
                TestDefinition = hstTest;
                // Only the newest run decides how errors are displayed on the converted test.
                if (intCount == lstHistory.Count - 1)
                {
                    oImpedanceMTATest.DisplayErrorAs = TestDefinition.ErrorType;
                }
                WriteResultToPS();
                intCount++;
            }
            TestDefinition = oTempTDData;
        }

        #endregion

        #region"Public Methods"

        public override void ConvertHistoricalData()
        {
            // Set before any reading; ReadFromDbOrXml sets the flag back to false.
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            // The read below recreates each non-FaultLess entry anyway; clearing first also drops
            // entries for fault types that are no longer in FaultTypes.
            F6tZMTATestPoints.Clear();
            ReadF6tZMTATestPointsDataFromDb(_odbcDb,TestDefinition.TestDefinitionId,TestDefinition.FunctionType);
            WriteProtectionSuiteTest();
        }

        #endregion

        #region"read from xml and db"

        /// <summary>
        /// After the base read, test points are loaded only when a definition exists; otherwise
        /// both collections keep their previous contents.
        /// </summary>
        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);
            if (HasTestDefinition)
            {
                ReadF6tZMTATestPointsDataFromDb(odbcDb, TestDefinition.TestDefinitionId, TestDefinition.FunctionType);
            }
            IsHistory = false;
        }

        /// <summary>
        /// Rebuilds both fault-keyed collections for one definition. Every TestFaultTypes key and
        /// every non-FaultLess FaultTypes key gets an empty collection before the query. As a
        /// result, a failed query, a null result or an empty table leaves them empty rather than
        /// holding earlier points.
        /// </summary>
        private void ReadF6tZMTATestPointsDataFromDb(OdbcDb odbcDb,int iTestDefinitionId,EFunctionType eFunctionType)
        {
            DataSet oDataSet = null;
            foreach (EFaultType eFaultType in TestFaultTypes)
            {  
                F6tZMTATestResults[eFaultType] = new F6tZMTATestPointDataCollection();
            }
            foreach (EFaultType eFaultType in FaultTypes)
            {
                if (eFaultType != EFaultType.FaultLess)
                {
                    F6tZMTATestPoints[eFaultType] = new F6tZMTATestPointDataCollection();
                }
                
            }
            try
            {
                // Get the results data from the legacy database
                string strSQL = ConverterHelper.BuildFormattedString("SELECT *  FROM ZMTA_Test_Lines WHERE Test_Definition_ID = {0} ", iTestDefinitionId);
                oDataSet = odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            // A null DataSet or a missing first table ends the read with the empty collections
            // created above.
            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }
            F6tZMTATestPointsData oZMTATestPtData = null;
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                // Each row is parsed with the function type of the definition being read, not
                // necessarily the current TestDefinition.
                oZMTATestPtData = new F6tZMTATestPointsData(oDataRow,eFunctionType);
                if (oZMTATestPtData != null)
                {
                    EFaultType key = oZMTATestPtData.FaultType;
                    EFaultType eptft = oZMTATestPtData.TestPointFaultType;
                    // Results are keyed by FaultType, which must be one of the TestFaultTypes
                    // entries created above for a collection to exist under that key.
                    F6tZMTATestResults[key].TestPoints.Add(oZMTATestPtData);
                    // Only the three MTA fault types become expected test points. They are filed
                    // under TestPointFaultType rather than FaultType, which must be a
                    // non-FaultLess entry of FaultTypes.
                    if (oZMTATestPtData.FaultType == EFaultType.GroundMTA || oZMTATestPtData.FaultType == EFaultType.GroundZPQUADMTA ||
                        oZMTATestPtData.FaultType == EFaultType.PhasePhaseMTA)
                    {
                        F6tZMTATestPoints[eptft].TestPoints.Add(oZMTATestPtData);
                    }
                }
            }
        }

        #endregion

        #region"private method"

        /// <summary>
        /// Copies common timing data and the Z-test configuration onto the test. Each time setting
        /// receives TimeUnit for both its value and its formula, while FaultDurationMultiplier gets
        /// a plain value. TestDefinition, TestCommonCharData, F6tZTestConfigDataList and
        /// F6tLODataList must already be loaded.
        /// </summary>
        private void FillTestParameters()
        {
             oImpedanceMTATest.CharacteristicFunction.Name = TestDefinition.FunctionName;
             oImpedanceMTATest.PrefaultDuration.SetCurrentValueInUnits(TestCommonCharData.PrefaultDuration, TestCommonCharData.TimeUnit);
             oImpedanceMTATest.PrefaultDuration.InvariantFormula = TestCommonCharData.PrefaultDurationFormula;
             oImpedanceMTATest.PrefaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;
             oImpedanceMTATest.AbsMaxFaultDuration.SetCurrentValueInUnits(TestCommonCharData.MaxFaultDuration, TestCommonCharData.TimeUnit);
             oImpedanceMTATest.AbsMaxFaultDuration.InvariantFormula = TestCommonCharData.MaxFaultDurationFormula;
             oImpedanceMTATest.AbsMaxFaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;
             oImpedanceMTATest.FaultDurationMultiplier.CurrentValue = TestCommonCharData.FaultDuration;
             oImpedanceMTATest.FaultDurationMultiplier.InvariantFormula =TestCommonCharData.FaultDurationFormula;
             oImpedanceMTATest.CBTripTime.SetCurrentValueInUnits(TestCommonCharData.CBTripTime, TestCommonCharData.TimeUnit);
             oImpedanceMTATest.CBTripTime.InvariantFormula =TestCommonCharData.CBTripTimeFormula;
             oImpedanceMTATest.CBTripTime.FormulaUnits = TestCommonCharData.TimeUnit;
             oImpedanceMTATest.TimeBetweenShots.SetCurrentValueInUnits(TestCommonCharData.TimeBetweenShots, TestCommonCharData.TimeUnit);
             oImpedanceMTATest.TimeBetweenShots.InvariantFormula =TestCommonCharData.TimeBetweenShotsFormula;
             oImpedanceMTATest.TimeBetweenShots.FormulaUnits = TestCommonCharData.TimeUnit;
             oImpedanceMTATest.CalculateMaxDuration.CurrentValue = TestCommonCharData.CalculateMaxDuration;

             oImpedanceMTATest.DisplayErrorAs = TestDefinition.ErrorType;
             oImpedanceMTATest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;
             oImpedanceMTATest.IsSvSourcesOnly = TestCommonCharData.IsSVSourcesOnly;

             // Prefault values are divided by the definition's effective VT and CT ratios, so
             // 110000 with an EffectiveVTR of 1000 gives 110; the formulas are copied unscaled.
             oImpedanceMTATest.PrefaultVoltagePhPh.CurrentValue = F6tZTestConfigDataList.PrefaultVoltagePhPh / TestDefinition.EffectiveVTR;
             oImpedanceMTATest.PrefaultVoltagePhPh.InvariantFormula = F6tZTestConfigDataList.PrefaultVoltagePhPhFormula;
             oImpedanceMTATest.PrefaultCurrent.CurrentValue = F6tZTestConfigDataList.PrefaultCurrent / TestDefinition.EffectiveCTR;
             oImpedanceMTATest.PrefaultCurrent.InvariantFormula = F6tZTestConfigDataList.PrefaultCurrentFormula;
             oImpedanceMTATest.AngleSearchAccuracy.CurrentValue = F6tZTestConfigDataList.AngleSearchAccuracy;
             oImpedanceMTATest.AngleSearchAccuracy.InvariantFormula =F6tZTestConfigDataList.AngleSearchAccuracyFormula;
            oImpedanceMTATest.CTDirection = TestCommonCharData.CTDirection;
            // All faults are used only when the logic outputs contain a FaultLess entry.
            oImpedanceMTATest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.FaultLess);
            // A test method not listed here leaves TestMethod unchanged.
            switch (F6tZTestConfigDataList.TestMethod)
             {

                 case EImpedanceTestMethod.ConstantCurrent:
                     oImpedanceMTATest.TestMethod = WriteConstantCurrentParameters();
                     break;
                 case EImpedanceTestMethod.ConstantVoltage:
                     oImpedanceMTATest.TestMethod = WriteConstantVoltageParameters();
                     break;
                 case EImpedanceTestMethod.ConstantSourceImpedance:
                     oImpedanceMTATest.TestMethod = WriteConstantImpedanceParameters();
                     break;


             }            
        }

        /// <summary>
        /// The test points of each fault type, expecting the MTA within 45 degrees either side;
        /// the first point of each fault is selected.
        /// </summary>
        private void WriteExpectedValue()
        {
            // Points are appended to each fault's existing test points. A fault type with no
            // points gets neither test points nor a selected index.
            foreach (KeyValuePair<EFaultType, F6tZMTATestPointDataCollection> kvp in F6tZMTATestPoints)
            {
                foreach (F6tZMTATestPointsData oData in kvp.Value.TestPoints)
                {
                    F6tTestPointImpedanceMTA testPoint = NewZMTATestPoint(oData);
                    ((ElementFaultInfoImpedanceMTA)oImpedanceMTATest.EnsureElementFaultInfo(kvp.Key)).TestPoints.Add(testPoint);
                    oImpedanceMTATest.SetSelectedPointIndex(kvp.Key, 0);
                }
            }
        }

        #endregion
    }
}
