/*
 * Converts an impedance-versus-time test and its stored results from the F6 database into a
 * Protection Suite test object. Reading the Ztime_Test_Points table fills two collections keyed by
 * fault type: F6tZTimeTestResults holds every row under its own fault type, and F6tZTimeTestPoints
 * holds only the rows that feed expected values. WriteProtectionSuiteTest casts the base-class
 * test object and publishes it through oImpedanceTest for the inherited helpers. It then copies
 * parameters, zones, scale, fault, triggers, logic outputs and expected points into that object.
 * WriteProtectionSuiteResult replays every stored definition in ascending LastTested order,
 * swapping TestDefinition for each one and restoring it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.Units;

namespace Obsaro.Converter.Library {
    /// <summary>
    /// Manage extract test configuration and test points values for
    /// Impedance vs Time Based Test type. This
    /// class assume the responsability of performs the conversion to
    /// Protection Suite tests and results.
    /// </summary>
    public class F6tZTimeTest : F6tZTest
    {
        /// <summary>
        /// Represents a Impedance vs time based testing definition.
        /// </summary>
        Obsaro.F6.Model.F6tImpedanceTimeTest oImpedanceTimeTest;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="testData"></param>
        /// <param name="testDefData"></param>
        /// <param name="dbVersion"></param>
        /// <param name="baseFreq"></param>
        /// <param name="eLegacyDb"></param>
        /// <param name="odbcDb"></param>
        public F6tZTimeTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
        {
            // Kept here because ConvertHistoricalData and WriteProtectionSuiteResult use
            // TestDefinition and _odbcDb directly.
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        /// <summary>
        /// Interprets the Impedance vs Time test configuration and writes the 
        /// appropriate PT-based code.
        /// </summary>
        protected override void WriteProtectionSuiteTest()
        {
            // ProtectionSuiteTestBase must hold an F6tImpedanceTimeTest when the cast below runs,
            // otherwise the cast throws InvalidCastException.
            base.WriteProtectionSuiteTest();
            oImpedanceTimeTest = (Obsaro.F6.Model.F6tImpedanceTimeTest)ProtectionSuiteTestBase;

            //Set the ImpedanceTest variable = it's used in several of the methods of the base classes
            oImpedanceTest = oImpedanceTimeTest;

            // Without a stored definition there are no parameters or points to copy, so the test
            // is only initialized for the relay and none of the writers below run.
            if (!HasTestDefinition)
            {
                oImpedanceTimeTest.InitializeNewTest(ProtectionSuiteRelay);
                return;
            }

            // The order matters: FillTestParameters also sets the zone plot and spiral flags from
            // the collections filled by ReadF6tZTimeTestPointsDataFromDb, and WriteExpectedValue
            // adds the points to the element fault infos last.
            FillTestParameters();
            SetTestedZones(oImpedanceTimeTest);
            SetGraphScale();
            SetTestedFault();            
            WriteTriggers(oImpedanceTimeTest);
            WriteF6tLogicOutValues();
            WriteExpectedValue();
        }

        /// <summary>
        /// Read from the F6 database (user account) the imformation needed to write
        /// the corresponding Protection Suite (PT) test results.
        /// </summary>
        protected override void WriteProtectionSuiteResult()
        {
            base.WriteProtectionSuiteResult();

            // TestDefinition is overwritten inside the loop for each stored definition, so the
            // current one is saved here and restored at the end.
            F6tTestDefinitionData _previous = TestDefinition;

            List<F6tTestDefinitionData> liTestDefinitions = null;
            // The definitions are replayed in ascending LastTested order, so the last pass writes
            // the definition with the highest LastTested value.
            liTestDefinitions =
            ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested)
              .ToList<F6tTestDefinitionData>();

            int iCount = 0;
            foreach (F6tTestDefinitionData data in liTestDefinitions)
            {
                // The reader below also recreates each fault's collection, so each pass holds only
                // the points of the definition being written.
                F6tZTimeTestResults.Clear();
                //Read from the F6 database (legacy account)                
                // the imformation needed to get the test points
                ReadF6tZTimeTestPointsDataFromDb(_odbcDb, data.TestDefinitionId, data.FunctionType);

                // It it's the last result, in order to display the error type tag, 
                // set the definition error type
                if (iCount == liTestDefinitions.Count - 1)
                {
                    oImpedanceTimeTest.DisplayErrorAs = TestDefinition.ErrorType;
                }

                TestDefinition = data;

                // WriteResultToPS runs with TestDefinition and F6tZTimeTestResults both belonging
                // to the current definition.
                WriteResultToPS();

                iCount++;
            }

            // Restores the definition held on entry; with an empty list the loop does nothing and
            // TestDefinition never changed.
            TestDefinition = _previous;
        }

        public override void ConvertHistoricalData()
        {
            // Set before the reads; ReadFromDbOrXml is the path that sets it back to false.
            IsHistory = true;
            ReadCommonDataFromDb(_odbcDb);
            ReadF6tLogicOutputFromDb(_odbcDb);
            // Cleared before reading so WriteProtectionSuiteTest runs with the freshly read points
            // and not with points left from an earlier conversion.
            F6tZTimeTestPoints.Clear();
            ReadF6tZTimeTestPointsDataFromDb(_odbcDb, TestDefinition.TestDefinitionId, TestDefinition.FunctionType);
            WriteProtectionSuiteTest();
        }

        /// <summary>
        /// Reads the test information from the database
        /// </summary>
        /// <param name="odbcDb"></param>
        protected override void ReadFromDbOrXml(ProTesT.Common.OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);
            // Points are read only when a definition exists; without one WriteProtectionSuiteTest
            // initializes an empty test and never uses them.
            if (HasTestDefinition)
            {
                ReadF6tZTimeTestPointsDataFromDb(odbcDb, TestDefinition.TestDefinitionId, TestDefinition.FunctionType);
            }
            IsHistory = false;
        }
        //************************************************************************************
        //Test Definition
        //************************************************************************************
   
        /// <summary>
        /// Read data from the F6 database (legacy) with given test id and 
        /// stores the information corresponding to the Test Points associated.
        /// </summary>
        /// <param name="odbcDb"></param>
        /// <param name="iTestDefinitionId"></param>
        /// <param name="eFunctionType"></param>
        private void ReadF6tZTimeTestPointsDataFromDb(OdbcDb odbcDb, int iTestDefinitionId, EFunctionType eFunctionType)
        {
            DataSet ds = null;
            // Every collection is recreated before the query. A definition without rows still
            // leaves an empty collection for each fault type, and points from a previous call are
            // dropped.
            foreach (EFaultType faultType in TestFaultTypes)
            {
                F6tZTimeTestResults[faultType] =  new F6tZTimeTestPointDataCollection();
            }

            foreach (EFaultType faultType in FaultTypes)
            {
                // UseSelectionAtDistanceTest gets no point collection; FillTestParameters checks
                // it as a logic-output key instead.
                if (faultType != EFaultType.UseSelectionAtDistanceTest)
                    F6tZTimeTestPoints[faultType] = new F6tZTimeTestPointDataCollection();
            }

            try
            {
                // Ordering by ZT_TP_ID keeps the points in their stored order inside each fault
                // collection.
                string q = ConverterHelper.BuildFormattedString("SELECT * " +
                     " FROM Ztime_Test_Points WHERE Test_Definition_ID = {0} ORDER BY ZT_TP_ID  "
                     , iTestDefinitionId);

                ds = odbcDb.ExecuteDataSet(q);
            }
            catch (ObsaroException e)
            {
                // Only ObsaroException is caught, and it is rethrown. Rethrowing with "throw e"
                // resets its stack trace, and other exception types pass through unchanged.
                throw e;
            }

            // A null data set or a null first table leaves the freshly emptied collections in
            // place.
            if (ds == null)
                return;

            DataTable dt = ds.Tables[0];
            if (dt == null)
                return;

            F6tZTimeTestPointsData oData = null;
            foreach (DataRow dr in dt.Rows)
            {
                // Each row becomes one test point: its FaultType picks the results collection and
                // its TestPointFaultType picks the expected-value collection.
                oData = new F6tZTimeTestPointsData(dr, odbcDb, eFunctionType);
                if(oData != null)
                {
                    EFaultType eFaultType = oData.FaultType;
                    EFaultType eTestPointFaultType = oData.TestPointFaultType;

                    // Every row goes into the results collection, which must already have an entry
                    // for its FaultType from the TestFaultTypes loop above.
                    F6tZTimeTestResults[eFaultType].TestPoints.Add(oData);
                    // Only rows whose FaultType is AGCompG, CAPhPh or ThreePhase are also filed as
                    // expected-value points, under their TestPointFaultType; for example, a
                    // BGCompG row appears in the results only.
                    if(oData.FaultType == EFaultType.AGCompG
                        || oData.FaultType == EFaultType.CAPhPh
                        || oData.FaultType == EFaultType.ThreePhase)
                        F6tZTimeTestPoints[eTestPointFaultType].TestPoints.Add(oData);
                }
            }
        }

        private void FillTestParameters()
        {
            // Each timing setting below copies the value, its formula, and the unit the value is
            // given in.
            oImpedanceTimeTest.CharacteristicFunction.Name = TestDefinition.FunctionName;

            oImpedanceTimeTest.PrefaultDuration.SetCurrentValueInUnits(TestCommonCharData.PrefaultDuration, TestCommonCharData.TimeUnit);
            oImpedanceTimeTest.PrefaultDuration.InvariantFormula = TestCommonCharData.PrefaultDurationFormula;
            oImpedanceTimeTest.PrefaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceTimeTest.AbsMaxFaultDuration.SetCurrentValueInUnits(TestCommonCharData.MaxFaultDuration, TestCommonCharData.TimeUnit);
            oImpedanceTimeTest.AbsMaxFaultDuration.InvariantFormula = TestCommonCharData.MaxFaultDurationFormula;
            oImpedanceTimeTest.AbsMaxFaultDuration.FormulaUnits = TestCommonCharData.TimeUnit;

            // FaultDurationMultiplier is set as a plain value without a time unit, unlike the
            // durations around it.
            oImpedanceTimeTest.FaultDurationMultiplier.CurrentValue = TestCommonCharData.FaultDuration;
            oImpedanceTimeTest.FaultDurationMultiplier.InvariantFormula = TestCommonCharData.FaultDurationFormula;

            oImpedanceTimeTest.CBTripTime.SetCurrentValueInUnits(TestCommonCharData.CBTripTime, TestCommonCharData.TimeUnit);
            oImpedanceTimeTest.CBTripTime.InvariantFormula = TestCommonCharData.CBTripTimeFormula;
            oImpedanceTimeTest.CBTripTime.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceTimeTest.TimeBetweenShots.SetCurrentValueInUnits(TestCommonCharData.TimeBetweenShots, TestCommonCharData.TimeUnit);
            oImpedanceTimeTest.TimeBetweenShots.InvariantFormula = TestCommonCharData.TimeBetweenShotsFormula;
            oImpedanceTimeTest.TimeBetweenShots.FormulaUnits = TestCommonCharData.TimeUnit;

            oImpedanceTimeTest.CalculateMaxDuration.CurrentValue = TestCommonCharData.CalculateMaxDuration;
            oImpedanceTimeTest.DisplayErrorAs = TestDefinition.ErrorType;

            oImpedanceTimeTest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;
            oImpedanceTimeTest.IsSvSourcesOnly = TestCommonCharData.IsSVSourcesOnly;

            // Prefault voltage and current are divided by the definition's effective ratios; for
            // example, 66000 with an EffectiveVTR of 600 gives 110. A ratio of zero gives infinity
            // from the double division.
            oImpedanceTimeTest.PrefaultVoltagePhPh.CurrentValue = F6tZTestConfigDataList
                .PrefaultVoltagePhPh / TestDefinition.EffectiveVTR;

            oImpedanceTimeTest.PrefaultVoltagePhPh.InvariantFormula =
                F6tZTestConfigDataList.PrefaultVoltagePhPhFormula;

            oImpedanceTimeTest.PrefaultCurrent.CurrentValue =
                F6tZTestConfigDataList.PrefaultCurrent / TestDefinition.EffectiveCTR;

            oImpedanceTimeTest.PrefaultCurrent.InvariantFormula =
                F6tZTestConfigDataList.PrefaultCurrentFormula;

            oImpedanceTimeTest.PrefaultCurrentAngle.CurrentValue =
                F6tZTestConfigDataList.PrefaultCurrentAngle;

            oImpedanceTimeTest.PrefaultCurrentAngle.InvariantFormula =
                F6tZTestConfigDataList.PrefaultCurrentAngleFormula;
            
            oImpedanceTimeTest.FaultInceptionAngleOption = F6tZTestConfigDataList.FaultInceptionType;

            // FaultInceptionType decides which angle field gets the stored angle:
            // FaultInceptionAngle fills FaultInceptionAngle, and ScanAngles fills
            // FromFaultInceptionAngle. The field not chosen gets 0 and an empty formula, and any
            // other type leaves both at 0.
            bool bFaultInceptionTypeChecked = (F6tZTestConfigDataList.FaultInceptionType == EFaultInceptionAngle.FaultInceptionAngle);
            oImpedanceTimeTest.FaultInceptionAngle.CurrentValue = bFaultInceptionTypeChecked ?
                F6tZTestConfigDataList.FaultInceptionAngle : 0d;

            oImpedanceTimeTest.FaultInceptionAngle.InvariantFormula = bFaultInceptionTypeChecked ?
                F6tZTestConfigDataList.FaultInceptionAngleFormula : string.Empty;

            bool bFromFaultIncpetionChecked = (F6tZTestConfigDataList.FaultInceptionType == EFaultInceptionAngle.ScanAngles);
            oImpedanceTimeTest.FromFaultInceptionAngle.CurrentValue = bFromFaultIncpetionChecked ?
                F6tZTestConfigDataList.FaultInceptionAngle : 0d;

            oImpedanceTimeTest.FromFaultInceptionAngle.InvariantFormula = bFromFaultIncpetionChecked ?
                F6tZTestConfigDataList.FaultInceptionAngleFormula : string.Empty;

            // The end angle is copied whatever the inception type is.
            oImpedanceTimeTest.ToFaultInceptionAngle.CurrentValue = 
                F6tZTestConfigDataList.ToFaultInceptionAngle;

            oImpedanceTimeTest.ToFaultInceptionAngle.InvariantFormula =
                F6tZTestConfigDataList.ToFaultInceptionAngleFormula;

            // IncludeDirLineAngleAffectdByResComp is always false for a converted test, while
            // IncludeDirectionalLine follows the stored setting.
            oImpedanceTimeTest.IncludeDirLineAngleAffectdByResComp = false;
            oImpedanceTimeTest.IncludeDirectionalLine  = F6tZTestConfigDataList.DirectionalLine;


            oImpedanceTimeTest.TimeConstantOption = F6tZTestConfigDataList.TimeConstantOption;

            oImpedanceTimeTest.TimeConstant.CurrentValue = F6tZTestConfigDataList.LRConstant;
            oImpedanceTimeTest.TimeConstant.InvariantFormula = F6tZTestConfigDataList.LRConstantFormula;

            oImpedanceTimeTest.CTDirection = TestCommonCharData.CTDirection;

            // All faults are used when the logic outputs contain a UseSelectionAtDistanceTest
            // entry.
            oImpedanceTimeTest.UseAllFaults = F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.UseSelectionAtDistanceTest);

            // Both helpers create per-fault info objects from F6tGraphScaleDataList and
            // F6tZTimeTestResults, so those must be loaded before this method runs.
            SetZonePlot();
            SetSpiralTest();

            // A test method other than the three handled here leaves TestMethod as it was.
            switch (F6tZTestConfigDataList.TestMethod)
            {
                case EImpedanceTestMethod.ConstantCurrent:
                    oImpedanceTimeTest.TestMethod = WriteConstantCurrentParameters();
                    break;

                case EImpedanceTestMethod.ConstantVoltage:
                    oImpedanceTimeTest.TestMethod = WriteConstantVoltageParameters();
                    break;

                case EImpedanceTestMethod.ConstantImpedance:
                    oImpedanceTimeTest.TestMethod = WriteConstantImpedanceParameters();
                    break;
            }
        }

        /// <summary>
        /// Sets the plot limits based on F6 graph scale information.
        /// </summary>
        protected override void SetGraphScale()
        {
            // Each scale entry sets the plot settings for its fault family. A separate settings
            // object is then built for the Z-T plane when the entry's plot type is ZTPlane.
            foreach (F6tGraphScaleData data in F6tGraphScaleDataList)
            {
                Obsaro.F6.Model.LocalPlotSettings localPlotSettings =
                    new Obsaro.F6.Model.LocalPlotSettings();

                SetLocalPlotSettings(EFunctionType.ScanTimeBasedImpedance, localPlotSettings, data);
                
                oImpedanceTimeTest.SetLocalPlotSettings(data.FaultType, localPlotSettings);

                // A new object is created so the Z-T plane settings are not the same instance just
                // stored for the fault family.
                localPlotSettings = new Obsaro.F6.Model.LocalPlotSettings();

                if (data.PlotType == EZonePlot.ZTPlane)
                {
                    SetLocalPlotSettings(EFunctionType.ScanTimeBasedImpedance, localPlotSettings, data);

                    // The family entry is spread over the individual faults: PhToGnd goes to the
                    // three ground faults, PhPh to the three phase-to-phase faults, and
                    // ThreePhToGnd to ThreePhase. Other tested fault types get nothing.
                    foreach (EFaultType eFaultType in TestFaultTypes)
                    {
                        switch (eFaultType)
                        {
                            case EFaultType.AGCompG:
                            case EFaultType.BGCompG:
                            case EFaultType.CAGCompG:
                                if (data.FaultType == EFaultType.PhToGnd)
                                    oImpedanceTimeTest.SetLocalPlotSettingsZTPlane(eFaultType, localPlotSettings);
                                break;

                            case EFaultType.CAPhPh:
                            case EFaultType.ABPhPh:
                            case EFaultType.BCPhPh:
                                if (data.FaultType == EFaultType.PhPh)
                                    oImpedanceTimeTest.SetLocalPlotSettingsZTPlane(eFaultType, localPlotSettings);
                                break;

                            case EFaultType.ThreePhase:
                                if (data.FaultType == EFaultType.ThreePhToGnd)
                                    oImpedanceTimeTest.SetLocalPlotSettingsZTPlane(eFaultType, localPlotSettings);
                                break;
                        }
                    }
                }
                else
                {
                    localPlotSettings.Initialize(EFunctionType.ScanTimeBasedImpedance);
                }
            }
        }

        /// <summary>
        /// Sets a value indicating if a fault is to be spiraled
        /// </summary>
        private void SetSpiralTest()
        {
            // These values are reset for each fault type, so a spiraled point only marks the fault
            // type it belongs to.
            bool bSpiralTest = false;
            int iDivisions = 0;

            foreach (KeyValuePair<EFaultType, F6tZTimeTestPointDataCollection> kvp in F6tZTimeTestResults)
            {
                bSpiralTest = false;
                iDivisions = 0;
                foreach (F6tZTimeTestPointsData oData in kvp.Value.TestPoints)
                {
                    // The division count accumulates the spiraled points of the fault type. The
                    // divisions written are 25 when the count is 0, and round(sqrt(count))
                    // otherwise. The last point of each fault type decides the value that is
                    // kept.
                    // A PercentageZone of exactly -1 marks a point as spiraled.
                    if (oData.PercentageZone == -1d)
                    {
                        bSpiralTest = true;
                        iDivisions++;
                    }

                    // The setters run once per point, so a fault type with no points gets no
                    // spiral value. For example, points with PercentageZone 50, -1, -1 end with
                    // spiral true and divisions Convert.ToInt32(sqrt(2)) = 1.
                    oImpedanceTimeTest.SetSpiralTest(kvp.Key, bSpiralTest);
                    oImpedanceTimeTest.SetSpiralTestDivisions(kvp.Key, iDivisions == 0 ? 25 : Convert.ToInt32(Math.Sqrt(iDivisions)));

                    // The same flag and division count are mirrored into the fault info object for
                    // this fault type.
                    TestFaultInfoImpedanceTime oTestFaultInfo = oImpedanceTimeTest.EnsureTestFaultInfoImpedanceTime(kvp.Key);
                    oTestFaultInfo.SpiralTest = bSpiralTest;
                    oTestFaultInfo.Divisions = iDivisions == 0 ? 25 : Convert.ToInt32(Math.Sqrt(iDivisions));
                }
            }
        }
        
        /// <summary>
        /// Sets a value for the zone plot.
        /// </summary>
        protected void SetZonePlot()
        {
            foreach (EFaultType eTestFaultType in TestFaultTypes)
            {
                // Every tested fault type gets an info object even when no scale entry matches, in
                // which case IsZTPlane keeps its existing value.
                TestFaultInfoImpedanceTime oTestFaultInfoImpedanceTime =
                    oImpedanceTimeTest.EnsureTestFaultInfoImpedanceTime(eTestFaultType);

                F6tGraphScaleData data = null;

                // The switch uses eTestFaultType, so each tested fault type gets the IsZTPlane
                // value of its own fault family.
                foreach (EFaultType eFaultType in TestFaultTypes)
                {
                    switch (eTestFaultType)
                    {
                        case EFaultType.AGCompG:
                        case EFaultType.BGCompG:
                        case EFaultType.CAGCompG:
                            // Ground faults take the PhToGnd scale entry.
                            data = F6tGraphScaleDataList.Find(s => s.FaultType == EFaultType.PhToGnd);

                            if (data != null)
                            {
                                oTestFaultInfoImpedanceTime.IsZTPlane = data != null ?
                                    data.PlotType == EZonePlot.ZTPlane : false;
                            }
                            break;

                        case EFaultType.CAPhPh:
                        case EFaultType.ABPhPh:
                        case EFaultType.BCPhPh:
                            data = F6tGraphScaleDataList.Find(s => s.FaultType == EFaultType.PhPh);

                            if (data != null)
                            {
                                oTestFaultInfoImpedanceTime.IsZTPlane = data.PlotType == EZonePlot.ZTPlane;
                            }
                            break;

                        // ThreePhase looks up the PhPh scale entry, the same one the
                        // phase-to-phase faults use.
                        case EFaultType.ThreePhase:
                            data = F6tGraphScaleDataList.Find(s => s.FaultType == EFaultType.PhPh);

                            if (data != null)
                            {
                                oTestFaultInfoImpedanceTime.IsZTPlane = data.PlotType == EZonePlot.ZTPlane;
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// The test points of each fault type with their expected times and tolerances; the first
        /// point of each fault is selected.
        /// </summary>
        private void WriteExpectedValue()
        {
            // Only the points filed in F6tZTimeTestPoints are written, keyed by their
            // TestPointFaultType, so rows of other fault types never become expected values.
            foreach (KeyValuePair<EFaultType, F6tZTimeTestPointDataCollection> kvp in F6tZTimeTestPoints)
            {
                foreach (F6tZTimeTestPointsData oData in kvp.Value.TestPoints)
                {
                    // Each point is created in primary units with its expected operation, nominal
                    // time and plus/minus tolerances, all in the common time unit.
                    F6tTestPointImpedanceTime testPoint = new F6tTestPointImpedanceTime(Obsaro.Infrastructure.EUnitsType.Primary);
                    testPoint.ZoneName = oData.ZoneName;
                    testPoint.Expected.Operation = oData.ResultExpected;
                    testPoint.Expected.Value.SetCurrentValueInUnits(oData.NominalTime, TestCommonCharData.TimeUnit);
                    testPoint.Expected.Tolerance.MaxType = oData.MaxTimeType;
                    testPoint.Expected.Tolerance.Plus.SetCurrentValueInUnits(oData.MaxTime, TestCommonCharData.TimeUnit);
                    testPoint.Expected.Tolerance.MinType = oData.MinTimeType;
                    testPoint.Expected.Tolerance.Minus.SetCurrentValueInUnits(oData.MinTime, TestCommonCharData.TimeUnit);
                    // A formula is set only when one is stored; otherwise the numeric value set
                    // above stands alone.
                    if (!string.IsNullOrEmpty(oData.NominalTimeFormula))
                    {
                        testPoint.Expected.Value.InvariantFormula = oData.NominalTimeFormula;
                    }
                    if (!string.IsNullOrEmpty(oData.MaxTimeFormula))
                    {
                        testPoint.Expected.Tolerance.Plus.InvariantFormula = oData.MaxTimeFormula;
                    }
                    if (!string.IsNullOrEmpty(oData.MinTimeFormula))
                    {
                        testPoint.Expected.Tolerance.Minus.InvariantFormula = oData.MinTimeFormula;
                    }
                    ((ElementFaultInfoImpedanceTime)oImpedanceTimeTest.EnsureElementFaultInfo(kvp.Key)).TestPoints.Add(testPoint);
                    // The selected index is reset to 0 after every point, so the first point of
                    // the fault stays selected however many points are added.
                    oImpedanceTimeTest.SetSelectedPointIndex(kvp.Key, 0);
                }
            }
        }
    }//EOC F6tZTimeTest
}
