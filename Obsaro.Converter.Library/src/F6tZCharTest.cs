/*
 * Converts a stored impedance-characteristic test into an F6tImpedanceCharTest object. The inputs
 * are the test's settings, its zone elements, its radial and user-drawn test lines, its test
 * points and its past results, all read as database rows. ReadFromDbOrXml and
 * ConvertHistoricalData load rows into the private lists and the inherited point and result
 * collections. WriteProtectionSuiteTest then reads those collections to fill parameters, lines and
 * expected values, in a fixed order. WriteProtectionSuiteResult reloads the points of every stored
 * test definition, oldest LastTested first, and writes each set as a result. The element, radial
 * and user-line lists are only added to, except where ConvertHistoricalData clears the radial
 * list, so rows from repeated reads pile up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using Obsaro.Infrastructure;
using System.Data;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    public class F6tZCharTest : F6tZTest
    {
        /// <summary>
        /// Set by WriteProtectionSuiteTest from ProtectionSuiteTestBase. WriteProtectionSuiteResult
        /// also uses it, so it needs a prior WriteProtectionSuiteTest call.
        /// </summary>
        private F6tImpedanceCharTest oImpedanceCharTest = null;
        /// <summary>
        /// One entry per ZChar_Elements row read. GetTestLineOriginData scans it for line origins,
        /// and the last matching entry wins.
        /// </summary>
        private List<ZCharElementData> ZCharElementDataList { get; } = new List<ZCharElementData>();
        /// <summary>
        /// Radial test-line rows, filled only by non-history reads of phase elements. SetTestLines
        /// groups them by FaultTypeIndex.
        /// </summary>
        private List<ZCharRadialLineData> RadialLineDataList { get; } = new List<ZCharRadialLineData>();
        /// <summary>
        /// User-drawn line rows for every element read in non-history mode. SetTestLines groups
        /// them by FaultTypeIndex.
        /// </summary>
        private List<ZCharUserDrawnLineData> UserDrawnLineDataList { get; } = new List<ZCharUserDrawnLineData>();
        public F6tZCharTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, Obsaro.ProTesT.Common.ELegacyDb eLegacyDb, Obsaro.ProTesT.Common.OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            // Both values are assigned again after the base constructor, so this class's reads see
            // exactly the arguments passed in.
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        protected override void WriteProtectionSuiteTest()
        {
            // The base call must run first: it creates ProtectionSuiteTestBase, which is cast on
            // the next line. If that object is not an F6tImpedanceCharTest, the cast throws.
            base.WriteProtectionSuiteTest();

            oImpedanceCharTest = (F6tImpedanceCharTest)ProtectionSuiteTestBase;
            oImpedanceTest = oImpedanceCharTest;
            if (!HasTestDefinition)
            {
                // With no stored definition there is nothing to convert, so the test gets default
                // settings and none of the fill steps run.
                oImpedanceCharTest.InitializeNewTest(ProtectionSuiteRelay, null);
                return;
            }

            // Parameters come first, and UseAllFaults and the test method are set there.
            // SetSepArcResistance only touches elements that SetTestedZones has selected, so zones
            // must be set before it. Test lines and expected values come last, and both create
            // element fault infos on demand.
            FillTestParameters();
            SetTestedZones(oImpedanceCharTest);
            SetSepArcResistance();
            SetGraphScale();
            SetTestedFault();
            WriteTriggers(oImpedanceCharTest);
            WriteF6tLogicOutValues();
            SetTestLines();
            WriteExpectedValue();
        }
        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();
            // TestDefinition is reassigned for each stored definition in the loop and restored at
            // the end. Callers therefore see the same definition before and after this method.
            var oSavedTestDefinitionData = TestDefinition;
            // Ascending LastTested order writes the oldest result first and the newest last.
            var testDefinitions = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb)
                                        .OrderBy(td => td.LastTested)
                                        .ToList();
            int index = 0;
            foreach (var testDefinitionData in testDefinitions)
            {
                // Results are cleared so that each definition writes only its own points. The read
                // below also replaces every per-fault-type collection before adding rows.
                F6tZCharTestResults.Clear();
                // This read runs before TestDefinition is switched. Inside it,
                // TestDefinition.FunctionType is still the previous definition's value, or the
                // saved one on the first pass.
                ReadZCharElementDataFromDb(_odbcDb, testDefinitionData.TestDefinitionId, true);
                TestDefinition = testDefinitionData;
                // Only the newest definition sets DisplayErrorAs, so the error display follows the
                // most recently tested definition. For three definitions, only index 2 sets it.
                if (index == testDefinitions.Count - 1)
                {
                    oImpedanceCharTest.DisplayErrorAs = TestDefinition.ErrorType;
                }
                WriteResultToPS();
                index++;
            }
            TestDefinition = oSavedTestDefinitionData;
        }

        public override void ConvertHistoricalData()
        {
            // History mode means only test points are read. Radial and user lines are not loaded,
            // so SetTestLines has only lines already held in the lists.
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            // Clearing these avoids duplicating radial lines and points from an earlier read. The
            // user-drawn list and the element list are not cleared.
            RadialLineDataList.Clear();
            F6tZCharTestPoints.Clear();
            ReadZCharElementDataFromDb(_odbcDb, TestDefinition.TestDefinitionId, true);
            WriteProtectionSuiteTest();
        }

        protected override void ReadFromDbOrXml(OdbcDb odbcDb)
        {
            // The base loads the common and definition data that TestDefinition comes from. The
            // element read needs TestDefinition to be set.
            base.ReadFromDbOrXml(odbcDb);
            if (HasTestDefinition)
            {
                ReadZCharElementDataFromDb(odbcDb, TestDefinition.TestDefinitionId, false);
            }
            // Set after the read, so a later WriteProtectionSuiteTest treats the data as a live
            // test rather than history.
            IsHistory = false;
        }

        private void ReadZCharElementDataFromDb(OdbcDb odbcDb, int iTestDefinitionId, bool bIsHistory)
        {
            DataSet oDataSet;
            DataTable oDataTable;
            try
            {
                // Selects every element row for the given definition id; each row is one zone
                // element of the characteristic.
                string strSQL_Statement = ConverterHelper.BuildFormattedString("SELECT *  FROM ZChar_Elements WHERE Test_Definition_ID = {0} ", iTestDefinitionId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL_Statement);
            }
            catch (ObsaroException oException)
            {
                // A database ObsaroException is passed on to the caller, so a failing query stops
                // the whole conversion.
                throw oException;
            }
            // A null DataSet leaves the method with the collections untouched. A table with no
            // rows still resets the collections below and then adds nothing.
            oDataTable = oDataSet?.Tables[0];
            if (oDataTable == null) { return; }
            // Every result and point collection is replaced with an empty one before the rows are
            // read. The point indexers further down rely on these keys being present.
            foreach (EFaultType eFaultType in TestFaultTypes)
            {
                F6tZCharTestResults[eFaultType] = new F6tZCharTestPointDataCollection();
            }
            foreach (EFaultType eTestFaultType in FaultTypes)
            {
                // Any_Fault gets no point collection, so points are only kept under concrete fault
                // types.
                if (eTestFaultType != EFaultType.Any_Fault) { F6tZCharTestPoints[eTestFaultType] = new F6tZCharTestPointDataCollection(); }
            }
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                var zCharElementData = new ZCharElementData(oDataRow, Test.TestType, TestDefinition.FunctionType);
                ZCharElementDataList.Add(zCharElementData);
                if (!bIsHistory)
                {
                    // Only Phase_A, Phase_B and Phase_C elements own radial test lines. Other
                    // fault types still get user lines and points.
                    if (zCharElementData.FaultType == EFaultType.Phase_A || zCharElementData.FaultType == EFaultType.Phase_B || zCharElementData.FaultType == EFaultType.Phase_C)
                    {
                        ReadRadialLineDataFromDb(zCharElementData.ZCharElementId, odbcDb, zCharElementData.FaultType);
                    }
                    ReadUserLineDataFromDb(zCharElementData.ZCharElementId, odbcDb);
                    ReadF6tZCharCharTestPointsDataFromDb(zCharElementData.ZCharElementId, zCharElementData.FultTypeIndex, zCharElementData.FaultType, odbcDb);
                }
                else
                {
                    // History conversion needs only the points; lines describe how to run the
                    // test, not its results.
                    ReadF6tZCharCharTestPointsDataFromDb(zCharElementData.ZCharElementId, zCharElementData.FultTypeIndex, zCharElementData.FaultType, odbcDb);
                }
            }
        }

        private void ReadRadialLineDataFromDb(int zCharElementId, OdbcDb odbcDb, EFaultType eFaultType)
        {
            DataSet oDataSet;
            DataTable oDataTable;
            try
            {
                string strSQL_Statement = ConverterHelper.BuildFormattedString("SELECT *  FROM ZChar_Radial_Point WHERE ZChar_Elem_ID = {0} ", zCharElementId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL_Statement);
            }
            catch (ObsaroException oException)
            {
                throw oException;
            }
            // Every row is tagged with the element's fault type, which SetTestLines uses to find
            // the element fault info.
            oDataTable = oDataSet?.Tables[0];
            if (oDataTable == null) { return; }
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                RadialLineDataList.Add(new ZCharRadialLineData(oDataRow, eFaultType));
            }
        }
        private void ReadUserLineDataFromDb(int zCharElementId, OdbcDb odbcDb)
        {
            DataSet oDataSet;
            DataTable oDataTable;
            try
            {
                string strSQL_Statement = ConverterHelper.BuildFormattedString("SELECT *  FROM ZChar_User_Point WHERE ZChar_Elem_ID = {0} ", zCharElementId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL_Statement);
            }
            catch (ObsaroException oException)
            {
                throw oException;
            }
            // Rows carry their own fault type and index, so unlike radial rows no fault type is
            // passed in.
            oDataTable = oDataSet?.Tables[0];
            if (oDataTable == null) { return; }
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                UserDrawnLineDataList.Add(new ZCharUserDrawnLineData(oDataRow));
            }
        }

        /// <summary>
        /// The first argument is an element id, not a definition id; it is matched against
        /// ZChar_Elem_ID.
        /// </summary>
        private void ReadF6tZCharCharTestPointsDataFromDb(int iTestDefinitionId, int faultTypeIndex, F6.Model.EFaultType eFaultType, OdbcDb odbcDb)
        {
            DataSet oDataSet;
            DataTable oDataTable;
            try
            {
                // Ordering by ZChar_TP_ID keeps test points in stored order, and
                // WriteExpectedValue emits them in that order.
                string strSQL_Statement = ConverterHelper.BuildFormattedString("SELECT *  FROM ZChar_Test_Points WHERE ZChar_Elem_ID = {0} ORDER BY ZChar_TP_ID ",
                    iTestDefinitionId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL_Statement);
            }
            catch (ObsaroException oException)
            {
                throw oException;
            }
            oDataTable = oDataSet?.Tables[0];
            if (oDataTable == null) { return; }
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                // FunctionType comes from the current TestDefinition.
                F6tZCharTestPointsData f6tZCharTestPointsData = new F6tZCharTestPointsData(odbcDb, oDataRow, faultTypeIndex, TestDefinition.FunctionType);
                F6.Model.EFaultType TestPointEFaultype = f6tZCharTestPointsData.FaultType;
                F6.Model.EFaultType eZone = f6tZCharTestPointsData.TestPointFaultType;
                // Every point is kept as a result under its own FaultType. Its key must have been
                // created by the reset loop in ReadZCharElementDataFromDb.
                F6tZCharTestResults[TestPointEFaultype].TestPoints.Add(f6tZCharTestPointsData);
                if (f6tZCharTestPointsData.FaultType == EFaultType.Phase_A || f6tZCharTestPointsData.FaultType == EFaultType.Phase_B || f6tZCharTestPointsData.FaultType == EFaultType.Phase_C)
                {
                    // Phase points are also added as expected points, keyed by the zone fault type
                    // rather than the phase. For example, a Phase_A point with zone type
                    // Phase_Ground goes under Phase_Ground.
                    F6tZCharTestPoints[eZone].TestPoints.Add(f6tZCharTestPointsData);
                }
            }
        }
        private void FillTestParameters()
        {
            oImpedanceCharTest.CharacteristicFunction.Name = TestDefinition.FunctionName;
            //General Settings
            oImpedanceCharTest.PrefaultDuration.SetCurrentValueInUnits(TestCommonCharData.PrefaultDuration, TestCommonCharData.TimeUnit);
            oImpedanceCharTest.PrefaultDuration.InvariantFormula = TestCommonCharData.PrefaultDurationFormula;
            oImpedanceCharTest.PrefaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceCharTest.AbsMaxFaultDuration.SetCurrentValueInUnits(TestCommonCharData.MaxFaultDuration, TestCommonCharData.TimeUnit);
            oImpedanceCharTest.AbsMaxFaultDuration.InvariantFormula = TestCommonCharData.MaxFaultDurationFormula;
            oImpedanceCharTest.AbsMaxFaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            // The fault duration is a multiplier, not a time, so it is set directly with no unit
            // conversion.
            oImpedanceCharTest.FaultDurationMultiplier.CurrentValue = TestCommonCharData.FaultDuration;
            oImpedanceCharTest.FaultDurationMultiplier.InvariantFormula = TestCommonCharData.FaultDurationFormula;

            oImpedanceCharTest.CBTripTime.SetCurrentValueInUnits(TestCommonCharData.CBTripTime, TestCommonCharData.TimeUnit);
            oImpedanceCharTest.CBTripTime.InvariantFormula = TestCommonCharData.CBTripTimeFormula;
            oImpedanceCharTest.CBTripTime.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceCharTest.TimeBetweenShots.SetCurrentValueInUnits(TestCommonCharData.TimeBetweenShots, TestCommonCharData.TimeUnit);
            oImpedanceCharTest.TimeBetweenShots.InvariantFormula = TestCommonCharData.TimeBetweenShotsFormula;
            oImpedanceCharTest.TimeBetweenShots.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceCharTest.CalculateMaxDuration.CurrentValue = TestCommonCharData.CalculateMaxDuration;
            oImpedanceCharTest.DisplayErrorAs = TestDefinition.ErrorType;

            //F6 Default
            oImpedanceCharTest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;
            oImpedanceCharTest.IsSvSourcesOnly = TestCommonCharData.IsSVSourcesOnly;

            //Test Parameters
            oImpedanceCharTest.PrefaultVoltagePhPh.CurrentValue = F6tZTestConfigDataList.PrefaultVoltagePhPh / TestDefinition.EffectiveVTR;
            oImpedanceCharTest.PrefaultVoltagePhPh.InvariantFormula = F6tZTestConfigDataList.PrefaultVoltagePhPhFormula;
            oImpedanceCharTest.PrefaultCurrent.CurrentValue = F6tZTestConfigDataList.PrefaultCurrent / TestDefinition.EffectiveCTR;
            oImpedanceCharTest.PrefaultCurrent.InvariantFormula = F6tZTestConfigDataList.PrefaultCurrentFormula;
            oImpedanceCharTest.PrefaultCurrentAngle.CurrentValue = F6tZTestConfigDataList.PrefaultCurrentAngle;
            oImpedanceCharTest.PrefaultCurrentAngle.InvariantFormula = F6tZTestConfigDataList.PrefaultCurrentAngleFormula;

            oImpedanceCharTest.ZSearchAccuracy.CurrentValue = F6tZTestConfigDataList.ZSearchAccuracy;
            oImpedanceCharTest.ZSearchAccuracy.InvariantFormula = F6tZTestConfigDataList.ZSearchAccuracyFormula;
            oImpedanceCharTest.IgnoreRefCharDuringSearch = F6tZTestConfigDataList.IgnoreRefCharacteristicDuringSearch;

            oImpedanceCharTest.FaultInceptionAngleOption = F6tZTestConfigDataList.FaultInceptionType;
            // Off_The_Characteristic fills the single inception angle. Incremental_Steps fills the
            // From angle instead. Each field not chosen gets 0.0 and an empty formula.
            var faultinceptionType = F6tZTestConfigDataList.FaultInceptionType == EFaultInceptionAngle.Off_The_Characteristic;
            oImpedanceCharTest.FaultInceptionAngle.CurrentValue = faultinceptionType ? F6tZTestConfigDataList.FaultInceptionAngle : 0.0;
            oImpedanceCharTest.FaultInceptionAngle.InvariantFormula = faultinceptionType ? F6tZTestConfigDataList.FaultInceptionAngleFormula : string.Empty;
            var faultinceptionAngleType = F6tZTestConfigDataList.FaultInceptionType == EFaultInceptionAngle.Incremental_Steps;
            oImpedanceCharTest.FromFaultInceptionAngle.CurrentValue = faultinceptionAngleType ? F6tZTestConfigDataList.FaultInceptionAngle : 0.0;
            oImpedanceCharTest.FromFaultInceptionAngle.InvariantFormula = faultinceptionAngleType ? F6tZTestConfigDataList.FaultInceptionAngleFormula : string.Empty;
            // The To angle is copied whatever the inception option is.
            oImpedanceCharTest.ToFaultInceptionAngle.CurrentValue = F6tZTestConfigDataList.ToFaultInceptionAngle;
            oImpedanceCharTest.ToFaultInceptionAngle.InvariantFormula = F6tZTestConfigDataList.ToFaultInceptionAngleFormula;

            oImpedanceCharTest.IncludeDirLineAngleAffectdByResComp = false;
            oImpedanceCharTest.IncludeDirectionalLine = F6tZTestConfigDataList.DirectionalLine;

            oImpedanceCharTest.TimeConstantOption = F6tZTestConfigDataList.TimeConstantOption;
            oImpedanceCharTest.TimeConstant.CurrentValue = F6tZTestConfigDataList.LRConstant;
            oImpedanceCharTest.TimeConstant.InvariantFormula = F6tZTestConfigDataList.LRConstantFormula;

            oImpedanceCharTest.CTDirection = TestCommonCharData.CTDirection;
            // UseAllFaults is on only when a logic output is stored under Any_Fault.
            oImpedanceCharTest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.Any_Fault);
            // Each of the three methods writes its own parameters and returns the method object.
            // Any other stored value leaves TestMethod as it was.
            switch (F6tZTestConfigDataList.TestMethod)
            {
                case EImpedanceTestMethod.Constant_Current:
                    oImpedanceCharTest.TestMethod = WriteConstantCurrentParameters();
                    break;
                case EImpedanceTestMethod.Constant_Voltage:
                    oImpedanceCharTest.TestMethod = WriteConstantVoltageParameters();
                    break;
                case EImpedanceTestMethod.Constant_Impedance:
                    oImpedanceCharTest.TestMethod = WriteConstantImpedanceParameters();
                    break;
            }
        }
        private void SetTestLines()
        {
            byte ixFaultType = 0;
            // Fault type indexes 0 to 2 are walked; lines with any other index are never written.
            while (ixFaultType < 3)
            {
                List<ZCharRadialLineData> lineRadialData = RadialLineDataList.Where(x => x.FaultTypeIndex == ixFaultType).ToList();
                ElementFaultInfoImpedanceChar elementFaultInfo = null;

                for (int ipoints = 0; ipoints < lineRadialData.Count; ipoints++)
                {
                    EFaultType eTestFaultType = lineRadialData[ipoints].FaultType;
                    // The element fault info is fetched, or created, per radial line, so lines
                    // with the same index but different fault types go to their own elements.
                    elementFaultInfo = (ElementFaultInfoImpedanceChar)oImpedanceCharTest.EnsureElementFaultInfo(eTestFaultType);
                    // Group 0 marks the first line of a set. Only that line copies the test-line
                    // origin from the matching element, in polar form as magnitude and angle.
                    if (lineRadialData[ipoints].Groups == 0)
                    {
                        ZCharElementData oZCharElementData = GetTestLineOriginData(elementFaultInfo.FaultType);
                        elementFaultInfo.TestLineOrigin.CurrentValue1 = oZCharElementData.Z;
                        elementFaultInfo.TestLineOrigin.Formula1 = oZCharElementData.ZFormula;
                        elementFaultInfo.TestLineOrigin.CurrentValue2 = oZCharElementData.Angle;
                        elementFaultInfo.TestLineOrigin.Formula2 = oZCharElementData.AngleFormula;
                        elementFaultInfo.TestLineOrigin.FormulaMode = EVectorMode.Polar;
                    }
                    var oRadialLine = new RadialLine();
                    oRadialLine.FromAngle.CurrentValue = lineRadialData[ipoints].FromAngle;
                    oRadialLine.FromAngle.InvariantFormula = lineRadialData[ipoints].FromAngleFormula;
                    oRadialLine.ToAngle.CurrentValue = lineRadialData[ipoints].ToAngle;
                    oRadialLine.ToAngle.InvariantFormula = lineRadialData[ipoints].ToAngleFormula;
                    oRadialLine.Delta.CurrentValue = lineRadialData[ipoints].Delta;
                    oRadialLine.Delta.InvariantFormula = lineRadialData[ipoints].DeltaFormula;

                    elementFaultInfo.RadialLines.Add(oRadialLine);
                }

                List<ZCharUserDrawnLineData> lineUserDrawnData = UserDrawnLineDataList.Where(x => x.FaultTypeIndex == ixFaultType).ToList();

                // All user-drawn lines of one index go to the element of the first line's fault
                // type. With no user lines, the variable keeps the last radial element but nothing
                // more is added.
                if (lineUserDrawnData.Count != 0)
                {
                    EFaultType eFaultType = lineUserDrawnData[0].FaultType;
                    elementFaultInfo = (ElementFaultInfoImpedanceChar)oImpedanceCharTest.EnsureElementFaultInfo(eFaultType);
                }

                for (int ipoints = 0; ipoints < lineUserDrawnData.Count; ipoints++)
                {
                    var oUserDrawnLine = new UserDrawnLine();
                    oUserDrawnLine.StartPoint.CurrentValue1 = lineUserDrawnData[ipoints].ZStart;
                    oUserDrawnLine.StartPoint.Formula1 = lineUserDrawnData[ipoints].ZStartFormula;
                    oUserDrawnLine.StartPoint.CurrentValue2 = lineUserDrawnData[ipoints].ZStartAngle;
                    oUserDrawnLine.StartPoint.Formula2 = lineUserDrawnData[ipoints].ZStartAngleFormula;
                    oUserDrawnLine.StartPoint.FormulaMode = EVectorMode.Polar;

                    oUserDrawnLine.EndPoint.CurrentValue1 = lineUserDrawnData[ipoints].ZEnd;
                    oUserDrawnLine.EndPoint.Formula1 = lineUserDrawnData[ipoints].ZEndFormula;
                    oUserDrawnLine.EndPoint.CurrentValue2 = lineUserDrawnData[ipoints].ZEndAngle;
                    oUserDrawnLine.EndPoint.Formula2 = lineUserDrawnData[ipoints].ZEndAngleFormula;
                    oUserDrawnLine.EndPoint.FormulaMode = EVectorMode.Polar;

                    elementFaultInfo.UserDrawnLines.Add(oUserDrawnLine);
                }
                ixFaultType++;
            }
        }

        private void WriteExpectedValue()
        {
            // Only the phase points collected in F6tZCharTestPoints become expected values. Each
            // is attached under its zone fault type key.
            foreach (KeyValuePair<EFaultType, F6tZCharTestPointDataCollection> faultType in F6tZCharTestPoints)
            {
                foreach (var testPointsData in faultType.Value.TestPoints)
                {
                    var oTestPointZChar = new Obsaro.F6.Model.F6tTestPointImpedanceChar();
                    oTestPointZChar.ZoneName = testPointsData.ZoneName;
                    oTestPointZChar.FaultType = faultType.Key;
                    oTestPointZChar.TestLine = testPointsData.TestLine;
                    oTestPointZChar.Expected.Operation = EResultExpected.Equal;
                    // When values are shown in primary, stored impedances are divided by the
                    // effective ratio. For example, 50 ohm with EffectiveTR 10 gives 5. The Min
                    // and Max bounds below get the same scaling, but the angles are left alone.
                    oTestPointZChar.Expected.Value.CurrentValue = TestDefinition.DisplyValuesInPrimary ?
                        (testPointsData.ZExpected / TestDefinition.EffectiveTR) : testPointsData.ZExpected;
                    oTestPointZChar.ExpectedAngle.CurrentValue = testPointsData.ZExpectedAngle;
                    // The bounds are absolute impedances, so both tolerance types are AbsValue
                    // rather than relative.
                    oTestPointZChar.Expected.Tolerance.MaxType = EToleranceValueType.AbsValue;
                    oTestPointZChar.Expected.Tolerance.Plus.CurrentValue = TestDefinition.DisplyValuesInPrimary ?
                        (testPointsData.ZMax / TestDefinition.EffectiveTR) : testPointsData.ZMax;
                    oTestPointZChar.MaxAngle.CurrentValue = testPointsData.ZMaxAngle;
                    oTestPointZChar.Expected.Tolerance.MinType = EToleranceValueType.AbsValue;
                    oTestPointZChar.Expected.Tolerance.Minus.CurrentValue = TestDefinition.DisplyValuesInPrimary ?
                        (testPointsData.ZMin / TestDefinition.EffectiveTR) : testPointsData.ZMin;
                    oTestPointZChar.MinAngle.CurrentValue = testPointsData.ZMinAngle;
                    // The user line ends are stored as R and X and converted here to polar form.
                    // For example, R=3 and X=4 give a magnitude of 5 and an angle of Math.Atan2(4,
                    // 3) in degrees, about 53.13. Math.Atan2 returns radians, so it is converted.
                    oTestPointZChar.UserDrawnLine.StartPoint.CurrentValue1 = Math.Sqrt(Math.Pow(testPointsData.RUserLineStart, 2) + Math.Pow(testPointsData.XUserLineStart, 2));
                    oTestPointZChar.UserDrawnLine.StartPoint.CurrentValue2 = Math.Atan2(testPointsData.XUserLineStart, testPointsData.RUserLineStart) * 180.0 / Math.PI;
                    oTestPointZChar.UserDrawnLine.EndPoint.CurrentValue1 = Math.Sqrt(Math.Pow(testPointsData.RUserLineEnd, 2) + Math.Pow(testPointsData.XUserLineEnd, 2));
                    oTestPointZChar.UserDrawnLine.EndPoint.CurrentValue2 = Math.Atan2(testPointsData.XUserLineEnd, testPointsData.RUserLineEnd) * 180.0 / Math.PI;

                    // A formula is only set when one is stored. Empty formulas leave the numeric
                    // value set above in place.
                    if (!string.IsNullOrEmpty(testPointsData.ZExpectedFormula))
                    {
                        oTestPointZChar.Expected.Value.InvariantFormula = testPointsData.ZExpectedFormula;
                    }
                    if (!string.IsNullOrEmpty(testPointsData.ZExpectedAngleFormula))
                    {
                        oTestPointZChar.ExpectedAngle.InvariantFormula = testPointsData.ZExpectedAngleFormula;
                    }
                    if (!string.IsNullOrEmpty(testPointsData.ZMaxFormula))
                    {
                        oTestPointZChar.Expected.Tolerance.Plus.InvariantFormula = testPointsData.ZMaxFormula;
                    }
                    if (!string.IsNullOrEmpty(testPointsData.ZMaxAngleFormula))
                    {
                        oTestPointZChar.MaxAngle.InvariantFormula = testPointsData.ZMaxAngleFormula;
                    }
                    if (!string.IsNullOrEmpty(testPointsData.ZMinFormula))
                    {
                        oTestPointZChar.Expected.Tolerance.Minus.InvariantFormula = testPointsData.ZMinFormula;
                    }
                    if (!string.IsNullOrEmpty(testPointsData.ZMinAngleFormula))
                    {
                        oTestPointZChar.MinAngle.InvariantFormula = testPointsData.ZMinAngleFormula;
                    }
                    ((ElementFaultInfoImpedanceChar)oImpedanceCharTest.EnsureElementFaultInfo(faultType.Key)).TestPoints.Add(oTestPointZChar);
                    // Selection is reset to the first point after each add, so every fault type
                    // ends with point 0 selected.
                    oImpedanceCharTest.SetSelectedPointIndex(faultType.Key, 0);
                }
            }
        }
        private ZCharElementData GetTestLineOriginData(EFaultType eTestPointFaultType)
        {
            // With no matching element, a default-constructed ZCharElementData is returned. The
            // result is therefore never null.
            var oZCharElementData = new ZCharElementData();
            if (ZCharElementDataList.Count > 0)
            {
                // The loop keeps overwriting, so the last matching element in the list gives the
                // origin.
                foreach (ZCharElementData result in ZCharElementDataList.Where(result => result.TestPointFaultType == eTestPointFaultType))
                {
                    oZCharElementData = result;
                }
            }
            return oZCharElementData;
        }
        protected override VectorFormulaImpedance GetTestLineOrigin(EFaultType eFaultType)
        {
            var oTestLineOrigin = new VectorFormulaImpedance("LineOrigin");
            var oZCharElementData = GetTestLineOriginData(eFaultType);
            // Since GetTestLineOriginData never returns null, values are always copied. With no
            // match they come from a default element.
            if (oZCharElementData != null)
            {
                oTestLineOrigin.CurrentValue1 = oZCharElementData.Z;
                oTestLineOrigin.CurrentValue2 = oZCharElementData.Angle;
            }
            return oTestLineOrigin;
        }

        private void SetSepArcResistance()
        {
            // Only elements selected by SetTestedZones get values, and any fault type other than
            // these three keeps its defaults.
            foreach (EFaultType oFaultType in oImpedanceCharTest.TestPointFaultTypes)
            {
                if (oImpedanceCharTest.HasSelectedElement(oFaultType))
                {
                    ElementFaultInfoImpedanceBase eif = (ElementFaultInfoImpedanceBase)oImpedanceCharTest.EnsureElementFaultInfo(oFaultType);
                    switch (eif.FaultType)
                    {
                        case EFaultType.Phase_Ground:
                            eif.IncludeSepArcResistanceMinus.CurrentValue = F6tZTestConfigDataList.PhNSepArcResistanceMinus;
                            eif.IncludeSepArcResistancePlus.CurrentValue = F6tZTestConfigDataList.PhNSepArcResistancePlus;
                            break;
                        case EFaultType.Phase_Phase:
                            eif.IncludeSepArcResistanceMinus.CurrentValue = F6tZTestConfigDataList.PhPhSepArcResistanceMinus;
                            eif.IncludeSepArcResistancePlus.CurrentValue = F6tZTestConfigDataList.PhPhSepArcResistancePlus;
                            break;
                        case EFaultType.Three_Phase:
                            eif.IncludeSepArcResistanceMinus.CurrentValue = F6tZTestConfigDataList.ThreePhSepArcResistanceMinus;
                            eif.IncludeSepArcResistancePlus.CurrentValue = F6tZTestConfigDataList.ThreePhSepArcResistancePlus;
                            break;
                    }
                }
            }
        }
    }
}
