/*
 * Converts a legacy IVF test definition from the ODBC database into an F6tIVFTest object. The read
 * methods run first: ReadCommonDataFromDb loads the element rows into a private list, and
 * ReadF6tIVFCommonCharDataFromDb files characteristic rows into the F6tIVFTestResults and
 * F6tIVFTestPoints collections, keyed by fault type. The write methods then copy that state onto
 * oIVFTest. FillTestParameters sets timing values, SetTestedFault marks the faults to run,
 * WriteExpected builds the expected test points, and AddFaultwiseTestedElements turns the element
 * rows into per-element enabled flags. oIVFTest starts null, so it must be assigned before any of
 * the write methods are called.
 */
using System;
using Obsaro.Units;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    public class F6tIVFTestBase : F6tTestModuleBase
    {
        /// <summary>
        /// The test object that the write methods fill; FillTestParameters, SetTestedFault and
        /// WriteExpected dereference it without a null check.
        /// </summary>
        protected F6tIVFTest oIVFTest = null;

        #region Protected Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public F6tIVFTestBase(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            // Stored here because ReadF6tIVFElementDataFromDb later takes its TestDefinitionId,
            // and FillTestParameters reads FunctionName and ErrorType from it.
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        /// <summary>
        /// Read Common Test Definition Data From DB for all the tables
        /// </summary>
        protected override void ReadCommonDataFromDb(OdbcDb odbcDb)
        {
            // Without a test definition, no element rows are read; the element list then stays
            // empty and every Enabled flag that AddTestedElements builds later is false.
            if (!HasTestDefinition)
                return;
            base.ReadCommonDataFromDb(odbcDb);
            ReadF6tIVFElementDataFromDb(odbcDb);
        }

        /// <summary>
        /// Fills the Test Point data for all faults
        /// </summary>
        protected void ReadF6tIVFCommonCharDataFromDb(OdbcDb odbcDb, int iTestDefinitionId, EF6tTestType eTestType, EFunctionType eFunctionType, bool bIncludeTestPoint = true)
        {
            DataSet dsIVFCommonChar = null;

            // The fault keys depend on the function type: Power uses only Power1P,
            // Voltage_Directional uses SingleLine and ParallelLine, and every other type gets
            // results for TestFaultTypes and test points for FaultTypes. Each listed key gets a
            // fresh, empty collection, so rows from an earlier call under that key are dropped.
            if (eFunctionType == EFunctionType.Power)
            {
                F6tIVFTestResults[EFaultType.Power1P] = new F6tIVFCommonCharDataCollection();
                F6tIVFTestPoints[EFaultType.Power1P] = new F6tIVFCommonCharDataCollection();
            }
            else if (eFunctionType == EFunctionType.Voltage_Directional)
            {
                F6tIVFTestResults[EFaultType.SingleLine] = new F6tIVFCommonCharDataCollection();
                F6tIVFTestResults[EFaultType.ParallelLine] = new F6tIVFCommonCharDataCollection();
                F6tIVFTestPoints[EFaultType.SingleLine] = new F6tIVFCommonCharDataCollection();
                F6tIVFTestPoints[EFaultType.ParallelLine] = new F6tIVFCommonCharDataCollection();
            }
            else
            {
                foreach (EFaultType eFaultType in TestFaultTypes)
                    F6tIVFTestResults[eFaultType] = new F6tIVFCommonCharDataCollection();

                // ThreePhase gets no test-point collection, so a row whose TestPointFaultType is
                // ThreePhase is not added as a test point further down.
                foreach (EFaultType eFaultType in FaultTypes)
                {
                    if (eFaultType != EFaultType.ThreePhase)
                        F6tIVFTestPoints[eFaultType] = new F6tIVFCommonCharDataCollection();
                }
            }

            //Read the data from the DB
            try
            {
                // Takes every characteristic row of the definition; the rows are sorted into
                // collections by their own fault-type columns below.
                string sqlStmt = ConverterHelper.BuildFormattedString("SELECT * FROM IVF_Common_Char WHERE Test_Definition_Id = {0} ", iTestDefinitionId);
                dsIVFCommonChar = odbcDb.ExecuteDataSet(sqlStmt);
            }
            catch (ObsaroException e)
            {
                // A failed query is rethrown and stops the conversion, as the element-data read
                // does, so the test is not converted without its points and results.
                throw e;
            }

            // With no data set the collections created above stay present but empty.
            if (dsIVFCommonChar == null)
                return;

            DataTable oTable = dsIVFCommonChar.Tables[0];
            if (oTable == null)
                return;

            foreach (DataRow dr in oTable.Rows)
            {
                F6tIVFCommonCharData commonChar = null;
                commonChar = new F6tIVFCommonCharData(dr, eTestType, eFunctionType);

                // In Voltage_Directional mode no collection was created for Power1P, so such rows
                // are skipped rather than indexed.
                if (eFunctionType == EFunctionType.Voltage_Directional && commonChar.FaultType == EFaultType.Power1P)
                    continue;

                // A row is filed twice: as a result under its FaultType and as a test point under
                // TestPointFaultType, which can be a different fault.
                EFaultType eResultFaultType = commonChar.FaultType;
                EFaultType eTestPointFaultType = commonChar.TestPointFaultType;
                // There is no key check here, so the row's FaultType must be one of the keys
                // created above for this function type.
                F6tIVFTestResults[eResultFaultType].TestPoints.Add(commonChar);
                // Rows for the YE line faults become results only, never test points. Rows whose
                // test-point fault has no collection, such as ThreePhase, are also left out of the
                // test points.
                if (commonChar.FaultType != EFaultType.YELine1LG &&
                    commonChar.FaultType != EFaultType.YELine1LL &&
                    commonChar.FaultType != EFaultType.YELine2LG &&
                    commonChar.FaultType != EFaultType.YELine2LL &&
                    F6tIVFTestPoints.ContainsKey(eTestPointFaultType))
                {
                    F6tIVFTestPoints[eTestPointFaultType].TestPoints.Add(commonChar);
                }
            }
        }
        #endregion Protected Methods

        #region Protected Methods

        /// <summary>
        /// Fills the Test Characteristic data for all faults
        /// </summary>
        private void ReadF6tIVFElementDataFromDb(OdbcDb odbcDb)
        {
            DataSet dsElementData = null;

            try
            {
                // The join links the definition to its differential elements through
                // IVF_Elements.Elements_Diff_ID and takes each element's fault type, element type
                // and relay function type.
                string sqlStmt = ConverterHelper.BuildFormattedString("SELECT Elements.Fault_Type,Elements.Element_Type,Relay_Functions.Function_Type FROM IVF_Elements,Elements,Relay_Functions WHERE Test_Definition_ID = {0} AND Elements.Element_ID = IVF_Elements.Elements_Diff_ID AND Elements.Relay_Fn_ID = Relay_Functions.Relay_Fn_ID ",
                    TestDefinition.TestDefinitionId);
                dsElementData = odbcDb.ExecuteDataSet(sqlStmt);
            }
            catch (ObsaroException e)
            {
                // As with the common-characteristic read, a failure reading element data is
                // rethrown and stops the conversion.
                throw e;
            }

            if (dsElementData == null)
                return;

            DataTable oTable = dsElementData.Tables[0];
            if (oTable == null)
                return;

            F6tIVFElementData elementData = null;
            // Rows are appended without clearing the list, so a repeated read adds duplicates. The
            // Contains lookups in AddTestedElements give the same answer with or without them.
            foreach (DataRow dr in oTable.Rows)
            {
                elementData = null;
                elementData = new F6tIVFElementData(dr);
                _f6tIVFElementDataList.Add(elementData);
            }
        }

        /// <summary>
        /// Filled by ReadF6tIVFElementDataFromDb and read only through GetFaultwiseElementData.
        /// </summary>
        private List<F6tIVFElementData> _f6tIVFElementDataList = new List<F6tIVFElementData>();

        /// <summary>
        /// The function name is always copied; the remaining parameters are copied only when common
        /// characteristic data exists. Each time value gets its number, its formula and
        /// FormulaUnits in the same TimeUnit, so a formula result is read in the unit the number
        /// was stored in.
        /// </summary>
        protected virtual void FillTestParameters()
        {
            oIVFTest.CharacteristicFunction.Name = TestDefinition.FunctionName;
            if (TestCommonCharData == null)
                return;
            oIVFTest.PrefaultDuration.SetCurrentValueInUnits(TestCommonCharData.PrefaultDuration, TestCommonCharData.TimeUnit);
            oIVFTest.PrefaultDuration.InvariantFormula = TestCommonCharData.PrefaultDurationFormula;
            oIVFTest.PrefaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            oIVFTest.AbsMaxFaultDuration.SetCurrentValueInUnits(TestCommonCharData.MaxFaultDuration, TestCommonCharData.TimeUnit);
            oIVFTest.AbsMaxFaultDuration.InvariantFormula = TestCommonCharData.MaxFaultDurationFormula;
            oIVFTest.AbsMaxFaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            // The multiplier has no unit, so it takes a plain CurrentValue and no FormulaUnits.
            oIVFTest.FaultDurationMultiplier.CurrentValue = TestCommonCharData.FaultDuration;
            oIVFTest.FaultDurationMultiplier.InvariantFormula = TestCommonCharData.FaultDurationFormula;

            oIVFTest.CBTripTime.SetCurrentValueInUnits(TestCommonCharData.CBTripTime, TestCommonCharData.TimeUnit);
            oIVFTest.CBTripTime.InvariantFormula = TestCommonCharData.CBTripTimeFormula;
            oIVFTest.CBTripTime.FormulaUnits = TestCommonCharData.TimeUnit;

            oIVFTest.TimeBetweenShots.SetCurrentValueInUnits(TestCommonCharData.TimeBetweenShots, TestCommonCharData.TimeUnit);
            oIVFTest.TimeBetweenShots.InvariantFormula = TestCommonCharData.TimeBetweenShotsFormula;
            oIVFTest.TimeBetweenShots.FormulaUnits = TestCommonCharData.TimeUnit;

            oIVFTest.CalculateMaxDuration.CurrentValue = TestCommonCharData.CalculateMaxDuration;

            oIVFTest.DisplayErrorAs = TestDefinition.ErrorType;
            oIVFTest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;
            oIVFTest.IsSvSourcesOnly = TestCommonCharData.IsSVSourcesOnly;
            oIVFTest.PlaySoundOnRelayOp.CurrentValue = TestCommonCharData.PlaySound;            
        }

        protected virtual void SetTestedFault()
        {
            // Seconds is only a starting value; WriteExpected overwrites TimePlot with each
            // point's PlotType.
            oIVFTest.TimePlot = ETimePlot.Seconds;
            // Each tested-fault entry is switched on; faults not in the list keep whatever
            // selection they already had.
            for (int i = 0; i < F6tTestedFaultDataList.Count; i++)
            {
                oIVFTest.SetTestFaultSelectedToRun(F6tTestedFaultDataList[i].FaultType, true);
            }

        }

        /// <summary>
        /// Each stored test-point row becomes an F6tTestPointIVF in relay units under its
        /// collection's fault key. TestCommonCharData.TimeUnit is read without a null check, so
        /// common data must exist whenever there are test points.
        /// </summary>
        protected void WriteExpected()
        {
            foreach (var kvp in F6tIVFTestPoints)
            {
                foreach (F6tIVFCommonCharData testPointData in kvp.Value.TestPoints)
                {
                    F6tTestPointIVF testPoint = new F6tTestPointIVF(EUnitsType.Relay);
                    testPoint.FaultType = testPointData.TestPointFaultType;
                    testPoint.Expected.Operation = testPointData.ResultExpected;
                    // The numeric values are set first; the formulas below replace them only when
                    // they are non-empty, so the numbers remain the fallback.
                    testPoint.Expected.Value.SetCurrentValueInUnits(testPointData.Expected, TestCommonCharData.TimeUnit);
                    testPoint.Multiple.CurrentValue = testPointData.Multiple;
                    testPoint.Value.CurrentValue = testPointData.TestQuantity;

                    testPoint.SetElementIndex = testPointData.SetElementIndex;
                    testPoint.Expected.Tolerance.MaxType = testPointData.MaxTimeType;
                    testPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(testPointData.Max, TestCommonCharData.TimeUnit);
                    testPoint.Expected.Tolerance.MinType = testPointData.MinTimeType;
                    testPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(testPointData.Min, TestCommonCharData.TimeUnit);

                    if (!String.IsNullOrEmpty(testPointData.MultiplesFormula))
                        testPoint.Multiple.InvariantFormula = testPointData.MultiplesFormula;
                    if (!String.IsNullOrEmpty(testPointData.TestQuantityFormula))
                        testPoint.Value.InvariantFormula = testPointData.TestQuantityFormula;
                    if (!String.IsNullOrEmpty(testPointData.ExpectedFormula))
                    {
                        // The cast to FormulaHolderTime gives access to FormulaUnits, keeping the
                        // formula in the same time unit as the numeric value.
                        testPoint.Expected.Value.InvariantFormula = testPointData.ExpectedFormula;
                        ((Obsaro.Units.FormulaHolderTime)testPoint.Expected.Value).FormulaUnits = TestCommonCharData.TimeUnit;
                    }

                    if (!String.IsNullOrEmpty(testPointData.MaxFormula))
                    {
                        testPoint.Expected.Tolerance.Plus.InvariantFormula = testPointData.MaxFormula;
                        ((Obsaro.Units.FormulaHolderTime)testPoint.Expected.Tolerance.Plus).FormulaUnits = TestCommonCharData.TimeUnit;
                    }

                    if (!String.IsNullOrEmpty(testPointData.MinFormula))
                    {
                        testPoint.Expected.Tolerance.Minus.InvariantFormula = testPointData.MinFormula;
                        ((Obsaro.Units.FormulaHolderTime)testPoint.Expected.Tolerance.Minus).FormulaUnits = TestCommonCharData.TimeUnit;
                    }

                    // Set once per point, so after the loop TimePlot holds the plot type of the
                    // last point processed.
                    oIVFTest.TimePlot = testPointData.PlotType;
                    ((F6tIVFTestPointFaultInfo)oIVFTest.EnsureTestPointFaultInfo(kvp.Key)).AddTestPoint(testPointData.PlotType, testPoint);
                    // Runs for every point, so each fault ends with its first point, index 0,
                    // selected.
                    oIVFTest.SetSelectedPointIndex(kvp.Key, 0);
                }
            }
        }

        protected void AddFaultwiseTestedElements(F6tIVFTest oTest)
        {
            // Called once before any fault's elements are built.
            oTest.ReconcileRelayFunctions();
            foreach (EFaultType faultType in FaultTypes)
            {
                AddTestedElements(oTest, faultType);
            }
        }

        private void AddTestedElements(F6tIVFTest oTest, EFaultType eFaultType)
        {
            // Zero and ThreePhase get no element fault info at all.
            if (eFaultType == EFaultType.Zero || eFaultType == EFaultType.ThreePhase)
                return;

            // Several fault types can map to the same element fault type. Each one clears and
            // rebuilds the same Enabled list from the same rows, so the last rebuild gives the
            // same flags.
            EFaultType eElementFaultType = oTest.GetElementFaultType(eFaultType);

            List<F6tIVFElementData> faultwiseElementData = GetFaultwiseElementData(eElementFaultType);

            var oFaultInfo = oTest.EnsureElementFaultInfo(eElementFaultType);
            oFaultInfo.Enabled.Clear();
            oFaultInfo.ParentTest = oTest;

            RelayFunctionBase relayFunctions = oTest.CharacteristicFunction.RelayFunction;

            // The element labels taken from this fault's rows, split into over and under types.
            List<string> lstOverElement = faultwiseElementData.Select(d=>d.OverElementType).ToList();
            List<string> lstUnderElement = faultwiseElementData.Select(d=>d.UnderElementType).ToList();
            // If there is no relay function, or its first fault is not a TimeFaultSpec, Enabled
            // stays empty after the Clear above.
            var dp = relayFunctions?.FirstFault(eElementFaultType) as TimeFaultSpec;
            if (dp != null)
            {
                ((ElementFaultInfoTime)oFaultInfo).SelectedFault = dp;
                foreach (TimeCharacteristicElement element in dp.Elements)
                {
                    FormulaHolder<bool> fh = new FormulaHolder<bool>();
                    // Example: an element labelled "I>" with IsUnder false is enabled when some
                    // row's OverElementType is "I>". Enabled gets one flag per element, in
                    // dp.Elements order.
                    bool blChecked = element.IsUnder ? lstUnderElement.Contains(element.Label) : lstOverElement.Contains(element.Label);
                    fh.CurrentValue = blChecked;
                    oFaultInfo.Enabled.Add(fh);
                }
            }
        }

        /// <summary>
        /// Always returns a new list, never null; it is empty when no element row has the given
        /// fault type.
        /// </summary>
        private List<F6tIVFElementData> GetFaultwiseElementData(EFaultType eFaultType)
        {
            List<F6tIVFElementData> faultwiseElementData = new List<F6tIVFElementData>();
            if(_f6tIVFElementDataList.Count > 0)
            {
                foreach (F6tIVFElementData result in _f6tIVFElementDataList.Where(result => result.FaultType == eFaultType))
                {
                    faultwiseElementData.Add(result);
                }
            }

            return faultwiseElementData;
        }
        #endregion Protected Methods
    }
}
