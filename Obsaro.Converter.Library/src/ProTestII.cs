/*
 * Reads differential test settings and test points from a legacy database over ODBC and writes
 * them into F6 model differential test objects. ConvertHistoricalData and ReadFromDbOrXml load the
 * characteristic configuration, the characteristic or time test points and the element types into
 * shared state. That state is the config row, the element list and inherited dictionaries of point
 * collections keyed by fault type. F6tDiffTimeTest.WriteProtectionSuiteTest then copies this state
 * into the model test through the protected fill helpers. The reads must run before the writes,
 * and oDifferentialTest must be assigned before any helper that writes through it.
 */
using System;
using Obsaro.Units;
using System.Collections.Generic;
using System.Linq;
using System.Data;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Shared base for differential conversions: it holds the read-back data and the model test
    /// reference that the fill helpers write into, while subclasses choose the concrete model test.
    /// </summary>
    public abstract class F6tDiffTest : F6tTestModuleBase
    {
        /// <summary>
        /// Holds the last Differential_Char row read for the current definition;
        /// FillTestCommonParameters reads it without a check, so the characteristic read must have
        /// found a row first.
        /// </summary>
        protected F6tDifferentialCharData _diffCharConfigData;

        /// <summary>
        /// Starts empty and is only appended to in this code, so each call of
        /// ReadF6tDiffElementsDataFromDb adds to the entries already present.
        /// </summary>
        private List<F6tDiffElementData> _diffCharTestElementsData = new List<F6tDiffElementData>();

        /// <summary>
        /// Set by a subclass before FillTestCommonParameters, SetTestElements, SetGraphScale and
        /// SetTestedFault run, because all of them write through it.
        /// </summary>
        protected Obsaro.F6.Model.F6tDifferentialTest oDifferentialTest;

        /// <summary>
        /// Stores the definition and the ODBC connection that the later reads use.
        /// </summary>
        public F6tDiffTest(TestData testData, F6tTestDefinitionData testDefData,
            int dbVersion, double baseFreq, Obsaro.ProTesT.Common.ELegacyDb eLegacyDb, Obsaro.ProTesT.Common.OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        /// <summary>
        /// Matches TestFaultTypes plus Unknown; Unknown is what FillTestCommonParameters checks in
        /// the logic outputs to set UseAllFaults.
        /// </summary>
        protected override List<Obsaro.F6.Model.EFaultType> FaultTypes
        {
            get
            {
                return new List<Obsaro.F6.Model.EFaultType>()
                {
                    Obsaro.F6.Model.EFaultType.AG,
                    Obsaro.F6.Model.EFaultType.BG,
                    Obsaro.F6.Model.EFaultType.CG,
                    Obsaro.F6.Model.EFaultType.None,
                    Obsaro.F6.Model.EFaultType.Unknown
                };
            }
        }

        /// <summary>
        /// These keys get fresh point collections before each points read, so every point row's
        /// fault type is expected to be one of them; each call builds a new list.
        /// </summary>
        protected override List<Obsaro.F6.Model.EFaultType> TestFaultTypes
        {
            get
            {
                return new List<Obsaro.F6.Model.EFaultType>()
                {
                    Obsaro.F6.Model.EFaultType.AG,
                    Obsaro.F6.Model.EFaultType.BG,
                    Obsaro.F6.Model.EFaultType.CG,
                    Obsaro.F6.Model.EFaultType.None
                };
            }
        }

        protected F6tDifferentialCharData DiffCharConfigData
        {
            get { return _diffCharConfigData; }
            set { _diffCharConfigData = value; }
        }

        protected List<F6tDiffElementData> DiffCharTestElementsData
        {
            get { return _diffCharTestElementsData; }
            set { _diffCharTestElementsData = value; }
        }

        /// <summary>
        /// Only forwards to the base; F6tDiffTimeTest layers the differential-specific writing on
        /// top of this call.
        /// </summary>
        protected override void WriteProtectionSuiteTest()
        {
            base.WriteProtectionSuiteTest();
        }

        /// <summary>
        /// Marks the run as historical first, then reads common data, differential data and logic
        /// outputs, and only then writes, because the write step consumes everything read here.
        /// </summary>
        public override void ConvertHistoricalData()
        {
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            WriteProtectionSuiteTest();
        }

        /// <summary>
        /// Live path: the base read runs first, then the differential data; IsHistory is cleared
        /// only after the reads.
        /// </summary>
        protected override void ReadFromDbOrXml(Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);

            ReadDataFromDb(odbcDb);
            
            IsHistory = false;
        }

        /// <summary>
        /// Without a definition nothing is read and the shared collections keep their previous
        /// contents.
        /// </summary>
        private void ReadDataFromDb(Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            if (!HasTestDefinition)
            {
                return;
            }

            // The characteristic config is read first; FillTestCommonParameters later needs it
            // whatever the test type.
            ReadF6tDifferentialCharDataFromDb(odbcDb);

            if (Test.TestType == EF6tTestType.DiffTime)
            {
                ReadF6tDiffTimeTestPointsDataFromDb(odbcDb, TestDefinition.TestDefinitionId);
            }
            else
            {
                // IsUnknownChar runs its own query against Differential_Function for the
                // definition's relay function, and its result is handed to every point row built.
                ReadF6tDiffCharTestPointsDataFromDb(odbcDb, TestDefinition.TestDefinitionId, IsUnknownChar(odbcDb,TestDefinition.RelayFuntionId));
            }

            ReadF6tDiffElementsDataFromDb(odbcDb);
        }

        /// <summary>
        /// Every row overwrites DiffCharConfigData, so with several rows the last one wins, and
        /// with none the previous value stays.
        /// </summary>
        private void ReadF6tDifferentialCharDataFromDb(Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            DataSet oDataSet = null;

            try
            {
                // Only ObsaroException is caught, and it is thrown again, so any query failure
                // reaches the caller.
                string sCommand = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString(
                "SELECT * FROM Differential_Char WHERE Test_Definition_ID = {0} ", new object[] { TestDefinition.TestDefinitionId });
                oDataSet = odbcDb.ExecuteDataSet(sCommand);
            }
            catch (Obsaro.ProTesT.Common.ObsaroException oException)
            {
                throw oException;
            }

            if (oDataSet != null)
            {
                DataTable oTable = oDataSet.Tables[0];
                if (oTable != null)
                {
                    F6tDifferentialCharData oData = null;
                    foreach (DataRow oRow in oTable.Rows)
                    {
                        oData = new F6tDifferentialCharData(oRow);
                        if (oData != null)
                        {
                            DiffCharConfigData = oData;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every tested fault type an empty results collection and recreates the AN
        /// collection. It then files each row under its own fault type and also copies AG rows into
        /// AN. For example, rows AG, BG, AG give results[AG] two points, results[BG] one, and
        /// points[AN] the same two AG rows.
        /// </summary>
        protected void ReadF6tDiffCharTestPointsDataFromDb(Obsaro.ProTesT.Common.OdbcDb odbcDb, int iTestDefinitionId, bool bIsUnknownChar)
        {
            DataSet oTestPointsDataSet = null;

            foreach (Obsaro.F6.Model.EFaultType eFaultType in TestFaultTypes)
            {
                // Replacing the collections discards points from any earlier read, such as a
                // previous definition.
                F6tDiffCharTestResults[eFaultType] = new F6tDiffCharTestPointDataCollection();
            }

            F6tDiffCharTestPoints[Obsaro.F6.Model.EFaultType.AN] = new F6tDiffCharTestPointDataCollection();
            try
            {
                string sCommand = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString(
                    "SELECT * FROM Differential_Char_Test_Points WHERE Test_Definition_ID = {0} ", new object[] { iTestDefinitionId });

                oTestPointsDataSet = odbcDb.ExecuteDataSet(sCommand);
                
            }
            catch (Obsaro.ProTesT.Common.ObsaroException oException)
            {
                throw oException;
            }

            if (oTestPointsDataSet == null)
            {
                return;
            }

            DataTable oTable = oTestPointsDataSet.Tables[0];
            if (oTable == null)
            {
                return;
            }

            F6tDiffCharTestPointsData oData = null;
            foreach (DataRow oRow in oTable.Rows)
            {
                oData = new F6tDiffCharTestPointsData(oRow, bIsUnknownChar);
                if (oData == null)
                {
                    return;
                }

                Obsaro.F6.Model.EFaultType eFault = oData.FaultType;
                // The row's fault type indexes a collection created above, so it must be AG, BG,
                // CG or None.
                F6tDiffCharTestResults[eFault].TestPoints.Add(oData);

                if (oData.FaultType == Obsaro.F6.Model.EFaultType.AG)
                {
                    // The AN collection is the one FillTestCommonParameters uses for PlotType and
                    // that expected values are built from.
                    F6tDiffCharTestPoints[Obsaro.F6.Model.EFaultType.AN].TestPoints.Add(oData);
                }
            }
        }

        /// <summary>
        /// Same layout as the characteristic read, but for Differential_Time_Test_Points. Results
        /// are filed per fault type, and AG rows are copied into the AN collection of
        /// F6tDiffTimeTestPoints.
        /// </summary>
        protected void ReadF6tDiffTimeTestPointsDataFromDb(Obsaro.ProTesT.Common.OdbcDb odbcDb, int iTestDefinitionId)
        {
            DataSet oTestPointsDataSet = null;

            foreach (Obsaro.F6.Model.EFaultType eFaultType in TestFaultTypes)
            {
                // Fresh collections here are what let WriteProtectionSuiteResult reuse this method
                // once per definition without points piling up.
                F6tDiffTimeTestResults[eFaultType] = new F6tDiffTimeTestPointDataCollection();
            }

            F6tDiffTimeTestPoints[Obsaro.F6.Model.EFaultType.AN] = new F6tDiffTimeTestPointDataCollection();
            try
            {
                string sCommand = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString("SELECT * FROM Differential_Time_Test_Points WHERE Test_Definition_ID = {0} ", new object[] { iTestDefinitionId });
                oTestPointsDataSet = odbcDb.ExecuteDataSet(sCommand);
            }
            catch (Obsaro.ProTesT.Common.ObsaroException oException)
            {
                throw oException;
            }

            if (oTestPointsDataSet == null)
            {
                return;
            }

            DataTable oTable = oTestPointsDataSet.Tables[0];
            if (oTable == null)
            {
                return;
            }

            F6tDiffTimeTestPointsData oData = null;
            foreach (DataRow oRow in oTable.Rows)
            {
                oData = new F6tDiffTimeTestPointsData(oRow);
                if (oData != null)
                {
                    Obsaro.F6.Model.EFaultType eFault = oData.FaultType;
                    F6tDiffTimeTestResults[eFault].TestPoints.Add(oData);

                    if (oData.FaultType == Obsaro.F6.Model.EFaultType.AG)
                    {
                        F6tDiffTimeTestPoints[Obsaro.F6.Model.EFaultType.AN].TestPoints.Add(oData);
                    }
                }
            }
        }

        /// <summary>
        /// Joins Diff_Element to Differential_Function and keeps only IDiff_Type; each resulting
        /// row becomes one element entry appended to DiffCharTestElementsData.
        /// </summary>
        private void ReadF6tDiffElementsDataFromDb(Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            DataSet oDataSet = null;
            try
            {
                string sCommand = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString(
                "SELECT IDiff_Type FROM Diff_Element,Differential_Function WHERE Diff_Element.Elements_Diff_ID = Differential_Function.IDiff_ID AND Test_Definition_ID = {0} ",
                new object[] { TestDefinition.TestDefinitionId });
                oDataSet = odbcDb.ExecuteDataSet(sCommand);
            }
            catch (Obsaro.ProTesT.Common.ObsaroException oException)
            {
                throw oException;
            }

            if (oDataSet != null)
            {
                DataTable oTable = oDataSet.Tables[0];
                if (oTable != null)
                {
                    F6tDiffElementData oData = null;
                    foreach (DataRow oRow in oTable.Rows)
                    {
                        oData = new F6tDiffElementData(oRow);
                        if (oData != null)
                        {
                            DiffCharTestElementsData.Add(oData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at the first matching row with IDiff_Type 0. It returns true if that row's
        /// name is "Unknown" or its type byte is 0, so a row with name "Dual" and type 0 still
        /// counts. With no dataset or no rows it returns false.
        /// </summary>
        protected bool IsUnknownChar(Obsaro.ProTesT.Common.OdbcDb odbcDb, int iFunctionId)
        {
            DataSet oDataSet = null;
            bool bIsUnknownChar = false;
            try
            {
                string sCommand = Obsaro.ProTesT.Common.ConverterHelper.BuildFormattedString("SELECT Char_Name,Char_type FROM Differential_Function WHERE Relay_Fn_ID = {0} AND IDiff_Type = 0", new object[] { iFunctionId });
                    
                oDataSet = odbcDb.ExecuteDataSet(sCommand);
            }
            catch (Obsaro.ProTesT.Common.ObsaroException oException)
            {
                throw oException;
            }

            if (oDataSet != null)
            {
                DataTable oTable = oDataSet.Tables[0];
                if (oTable != null && oTable.Rows.Count > 0)
                {
                    string sCharName = ReadRowString(oTable.Rows[0], 0);
                    byte iCharType = ReadRowByte(oTable.Rows[0], 1);
                    if (sCharName == "Unknown" || iCharType == 0)
                    {
                        bIsUnknownChar = true;
                    }
                }
            }

            return bIsUnknownChar;
        }

        /// <summary>
        /// Copies common timing values and differential settings into oDifferentialTest. Each
        /// timing quantity gets its value, invariant formula and formula units, all in
        /// TestCommonCharData.TimeUnit.
        /// </summary>
        protected void FillTestCommonParameters()
        {
            oDifferentialTest.CharacteristicFunction.Name = TestDefinition.FunctionName;

            oDifferentialTest.DisplayValuesIn = TestDefinition.DisplyValuesInPrimary ?
                Obsaro.Infrastructure.EDisplayUnitsPriSec.Primary : Obsaro.Infrastructure.EDisplayUnitsPriSec.Secondary;

            oDifferentialTest.PrefaultDuration.SetCurrentValueInUnits(TestCommonCharData.PrefaultDuration, TestCommonCharData.TimeUnit);
            oDifferentialTest.PrefaultDuration.InvariantFormula = TestCommonCharData.PrefaultDurationFormula;
            oDifferentialTest.PrefaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            oDifferentialTest.AbsMaxFaultDuration.SetCurrentValueInUnits(TestCommonCharData.MaxFaultDuration, TestCommonCharData.TimeUnit);
            oDifferentialTest.AbsMaxFaultDuration.InvariantFormula = TestCommonCharData.MaxFaultDurationFormula;
            oDifferentialTest.AbsMaxFaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            oDifferentialTest.CBTripTime.SetCurrentValueInUnits(TestCommonCharData.CBTripTime, TestCommonCharData.TimeUnit);
            oDifferentialTest.CBTripTime.InvariantFormula = TestCommonCharData.CBTripTimeFormula;
            oDifferentialTest.CBTripTime.FormulaUnits = TestCommonCharData.TimeUnit;

            oDifferentialTest.TimeBetweenShots.SetCurrentValueInUnits(TestCommonCharData.TimeBetweenShots, TestCommonCharData.TimeUnit);
            oDifferentialTest.TimeBetweenShots.InvariantFormula = TestCommonCharData.TimeBetweenShotsFormula;
            oDifferentialTest.TimeBetweenShots.FormulaUnits = TestCommonCharData.TimeUnit;

            oDifferentialTest.DisplayErrorAs = TestDefinition.ErrorType;

            oDifferentialTest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;

            oDifferentialTest.IsSvSourcesOnly = TestCommonCharData.IsSVSourcesOnly;


            // DIFFERENTIAL SPECIFIC
            oDifferentialTest.UseVoltage = DiffCharConfigData.UseVoltage;

            // The stored prefault voltage is divided by the definition's EffectiveVTR, e.g. 11000
            // with an EffectiveVTR of 100 gives 110.
            oDifferentialTest.PrefaultVoltagePhN.CurrentValue = DiffCharConfigData.PrefaultVoltage / TestDefinition.EffectiveVTR;
            oDifferentialTest.PrefaultVoltagePhN.InvariantFormula = DiffCharConfigData.PrefaultVoltageFormula;

            oDifferentialTest.MaxTestCurrentIn.CurrentValue = DiffCharConfigData.MaxTestCurrentIn;
            oDifferentialTest.MaxTestCurrentIn.InvariantFormula = DiffCharConfigData.MaxTestCurrentInFormula;

            oDifferentialTest.MaxTestCurrentAmpere.CurrentValue = DiffCharConfigData.MaxTestCurrentAmpere;
            oDifferentialTest.MaxTestCurrentAmpere.InvariantFormula = DiffCharConfigData.MaxTestCurrentAmpereFormula;

            oDifferentialTest.PrefaultCurrent.CurrentValue = DiffCharConfigData.PrefaultLoadCurrent;
            oDifferentialTest.PrefaultCurrent.InvariantFormula = DiffCharConfigData.PrefaultLoadCurrentFormula;

            oDifferentialTest.PrimaryWinding = DiffCharConfigData.PrimaryWindingNumber;

            oDifferentialTest.SecondaryWinding = DiffCharConfigData.SecondaryWindingNumber;
            // The chained assignment keeps the inherited TestMethod and the model's TestMethod in
            // step.
            oDifferentialTest.TestMethod = TestMethod = DiffCharConfigData.TestMethod;
            // True only when logic outputs were stored under the Unknown fault type, which appears
            // in FaultTypes but not in TestFaultTypes.
            oDifferentialTest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(Obsaro.F6.Model.EFaultType.Unknown);
            
            // Default plot type, replaced below by the first AN point's PlotType when the matching
            // collection has any points.
            oDifferentialTest.PlotType = Obsaro.F6.Model.EDiffPlot.IdiffAgainstIbias;

            if (Test.TestType == EF6tTestType.DiffTime)
            {
                // The time collection is consulted only for DiffTime tests, mirroring which points
                // table ReadDataFromDb loaded; only the first point decides the plot.
                if (_diffCharTestElementsData != null && F6tDiffTimeTestPoints.ContainsKey(Obsaro.F6.Model.EFaultType.AN))
                {
                    List<F6tDiffTimeTestPointsData> oDiffTimeTestPoints = F6tDiffTimeTestPoints[Obsaro.F6.Model.EFaultType.AN].TestPoints;
                    if (oDiffTimeTestPoints.Count > 0)
                    {
                        oDifferentialTest.PlotType = oDiffTimeTestPoints[0].PlotType;
                    }
                }
            }
            else
            {
                if (_diffCharTestElementsData != null && F6tDiffCharTestPoints.ContainsKey(Obsaro.F6.Model.EFaultType.AN))
                {
                    List<F6tDiffCharTestPointsData> oDiffCharTestPoints = F6tDiffCharTestPoints[Obsaro.F6.Model.EFaultType.AN].TestPoints;
                    if (oDiffCharTestPoints.Count > 0)
                    {
                        oDifferentialTest.PlotType = oDiffCharTestPoints[0].PlotType;
                    }
                }
            }
        }

        /// <summary>
        /// Only IdG and IdGG elements set flags; other element types are ignored, and no flag is
        /// ever cleared here.
        /// </summary>
        protected void SetTestElements()
        {
            foreach (F6tDiffElementData oDataTestElement in DiffCharTestElementsData)
            {
                switch (oDataTestElement.ElementType)
                {
                    case Obsaro.F6.Model.ERelayElement.IdG:
                        oDifferentialTest.IncludeGElement = true;
                        break;
                    case Obsaro.F6.Model.ERelayElement.IdGG:
                        oDifferentialTest.IncludeGGElement = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the first graph scale entry is used, so the list needs at least one. Its scale goes
        /// onto the test, and a new LocalPlotSettings is filled for the Diff function type.
        /// </summary>
        protected override void SetGraphScale()
        {
            F6tGraphScaleData oF6tGraphScaleData = F6tGraphScaleDataList[0];
            var oLocalPlotSettings = new Obsaro.F6.Model.LocalPlotSettings();
            oDifferentialTest.Scale = oF6tGraphScaleData.Scale;
            SetLocalPlotSettings(Obsaro.F6.Model.EFunctionType.Diff, oLocalPlotSettings, oF6tGraphScaleData);
        }

        /// <summary>
        /// Adds each tested fault in list order, using the definition's relay type and passing
        /// true.
        /// </summary>
        protected void SetTestedFault()
        {
            for (int i = 0; i < F6tTestedFaultDataList.Count; i++)
            {
                oDifferentialTest.AddTestFaultValue(F6tTestedFaultDataList[i].FaultType, TestDefinition.RelayType, true);
            }
        }
    }

    /// <summary>
    /// Concrete conversion for differential time tests.
    /// </summary>
    public class F6tDiffTimeTest : F6tDiffTest
    {
        /// <summary>
        /// Typed view of ProtectionSuiteTestBase, set in WriteProtectionSuiteTest and used later by
        /// WriteProtectionSuiteResult and WriteExpectedValue.
        /// </summary>
        private Obsaro.F6.Model.F6tDifferentialTimeTest oDiffTimeTest;

        public F6tDiffTimeTest(TestData testData, F6tTestDefinitionData testDefData,
            int dbVersion, double baseFreq, Obsaro.ProTesT.Common.ELegacyDb eLegacyDb, Obsaro.ProTesT.Common.OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        /// <summary>
        /// The base call must run first, since the cast reads ProtectionSuiteTestBase afterwards;
        /// the cast throws if that object is not a differential time test.
        /// </summary>
        protected override void WriteProtectionSuiteTest()
        {
            base.WriteProtectionSuiteTest();

            oDiffTimeTest = (Obsaro.F6.Model.F6tDifferentialTimeTest)ProtectionSuiteTestBase;

            // Without a definition the model test is only initialised for the relay and nothing
            // read from the database is written.
            if (!HasTestDefinition)
            {
                oDiffTimeTest.InitializeNewTest(ProtectionSuiteRelay);
                return;
            }

            // Points the shared reference at the time test so the base fill helpers write into it.
            oDifferentialTest = oDiffTimeTest;

            FillTestCommonParameters();

            SetTestElements();

            SetGraphScale();

            SetTestedFault();

            // Builds expected values from the points read earlier, so this must follow the points
            // read.
            WriteExpectedValue();

            WriteTriggers(oDiffTimeTest);

            WriteF6tLogicOutValues();

        }

        /// <summary>
        /// Writes one result per stored definition of the test, oldest LastTested first. Before
        /// each write it swaps TestDefinition and rereads that definition's time points. The
        /// original definition is restored at the end.
        /// </summary>
        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();

            F6tTestDefinitionData oActualTestDefinition = TestDefinition;

            List<F6tTestDefinitionData> lstTestDefinitions = null;
            // Ascending order makes the most recently tested definition the last one, e.g.
            // definitions tested on days 3, 1, 2 are processed as 1, 2, 3.
            lstTestDefinitions = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList();

            int iIndex = 0;
            foreach (var oTestDefinition in lstTestDefinitions)
            {
                // Clears the characteristic results, while the read below rebuilds the time
                // results and the AN collection for this definition.
                F6tDiffCharTestResults.Clear();
                ReadF6tDiffTimeTestPointsDataFromDb(_odbcDb, oTestDefinition.TestDefinitionId);

                TestDefinition = oTestDefinition;

                // Only the last, most recently tested definition decides DisplayErrorAs.
                if (iIndex == lstTestDefinitions.Count - 1)
                {
                    oDiffTimeTest.DisplayErrorAs = TestDefinition.ErrorType;
                }

                WriteResultToPS();

                iIndex++;
            }

            // Restoring the definition keeps later code working on the one this object was built
            // with.
            TestDefinition = oActualTestDefinition;
        }


        /// <summary>
        /// Turns every point in F6tDiffTimeTestPoints into a model test point; in this code only
        /// the AN entry is filled, with the AG rows.
        /// </summary>
        private void WriteExpectedValue()
        {

            foreach (var item in F6tDiffTimeTestPoints)
            {
                foreach (var oC37234TestPointsData in item.Value.TestPoints)
                {
                    // Points are created in primary units; bias and differential currents are
                    // copied as stored.
                    var oTestPoint = new Obsaro.F6.Model.F6tTestPointDifferential(Obsaro.Infrastructure.EUnitsType.Primary);

                    oTestPoint.FaultType = oC37234TestPointsData.FaultType;

                    oTestPoint.PointGrid = oC37234TestPointsData.PointGrid;

                    oTestPoint.IbiasIpIs.CurrentValue = oC37234TestPointsData.Ibias;
                    oTestPoint.IbiasIpIs.InvariantFormula = oC37234TestPointsData.IbiasFormula;

                    oTestPoint.IdiffIs.CurrentValue = oC37234TestPointsData.Idiff;
                    oTestPoint.IdiffIs.InvariantFormula = oC37234TestPointsData.IdiffFormula;

                    oTestPoint.Expected.Operation = oC37234TestPointsData.ResultExpected;

                    // The expected time and both tolerances are all interpreted in
                    // TestCommonCharData.TimeUnit.
                    oTestPoint.Expected.Value.SetCurrentValueInUnits(oC37234TestPointsData.Texp, TestCommonCharData.TimeUnit);

                    oTestPoint.Expected.Tolerance.MaxType = oC37234TestPointsData.TmaxType;
                    oTestPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(oC37234TestPointsData.Tmax, TestCommonCharData.TimeUnit);

                    oTestPoint.Expected.Tolerance.MinType = oC37234TestPointsData.TminType;
                    oTestPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(oC37234TestPointsData.Tmin, TestCommonCharData.TimeUnit);

                    // A formula is applied only when non-empty; the cast to FormulaHolderTime is
                    // needed to reach FormulaUnits and throws for any other holder type.
                    if (!String.IsNullOrEmpty(oC37234TestPointsData.TexpFormula))
                    {
                        oTestPoint.Expected.Value.InvariantFormula = oC37234TestPointsData.TexpFormula;
                        ((Obsaro.Units.FormulaHolderTime)oTestPoint.Expected.Value).FormulaUnits = TestCommonCharData.TimeUnit;
                    }

                    if (!String.IsNullOrEmpty(oC37234TestPointsData.TmaxFormula))
                    {
                        oTestPoint.Expected.Tolerance.Plus.InvariantFormula = oC37234TestPointsData.TmaxFormula;
                        ((Obsaro.Units.FormulaHolderTime)oTestPoint.Expected.Tolerance.Plus).FormulaUnits = TestCommonCharData.TimeUnit;
                    }

                    if (!String.IsNullOrEmpty(oC37234TestPointsData.TminFormula))
                    {
                        oTestPoint.Expected.Tolerance.Minus.InvariantFormula = oC37234TestPointsData.TminFormula;
                        ((Obsaro.Units.FormulaHolderTime)oTestPoint.Expected.Tolerance.Minus).FormulaUnits = TestCommonCharData.TimeUnit;
                    }
                    // The point is added only after all its fields are filled.
                    oDiffTimeTest.TestPoints.Add(oTestPoint);
                }
            }
        }
    }

}
