using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using CysaRo.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Description: In this test each test point applies a fault impedance inside a zone of the relay impedance element.
    ///              The operating time is measured and compared to the expected time of the point.
    /// </summary>
    public class F6tImpedanceTimeTest : F6tImpedanceTest
    {
        #region Properties

        /// <summary>
        /// Get the test step type. It should be Impedance time always.
        /// </summary>
        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.ImpedanceTime; }
        }

        /// <summary>
        /// The plot settings of each tested fault type: ZT plane or impedance plane, spiral test
        /// and its divisions.
        /// </summary>
        [XmlArray("test-fault-infos-impedance-time")]
        [XmlArrayItem("test-fault-info-impedance-time")]
        public List<TestFaultInfoImpedanceTime> TestFaultInfos
        {
            get { return m_cTestFaultInfos; }
        }

        /// <summary>
        /// Judge test points in the any fault type.
        /// </summary>
        [XmlIgnore]
        public override bool HasPoints
        {
            get
            {
                foreach (EFaultType eType in TestPointFaultTypes)
                {
                    if (GetFaultInfoImpedanceTime(eType)?.TestPoints.Count > 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override int ProtocolPointsCount
        {
            get { return GetFaultInfoImpedanceTime(GetTestPointFaultType(this.TestedFaultType))?.TestPoints.Count ?? 0; }
        }

        #endregion

        protected List<TestFaultInfoImpedanceTime> m_cTestFaultInfos = new List<TestFaultInfoImpedanceTime>();

        #region Fault Infos

        public ElementFaultInfoImpedanceTime GetFaultInfoImpedanceTime(EFaultType eFaultType)
        {
            return (ElementFaultInfoImpedanceTime)GetElementFaultInfo(eFaultType);
        }

        /// <summary>
        /// Returns the plot settings of the tested fault type, adding them when there are none yet.
        /// </summary>
        public TestFaultInfoImpedanceTime EnsureTestFaultInfoImpedanceTime(EFaultType eFaultType)
        {
            TestFaultInfoImpedanceTime oInfo = m_cTestFaultInfos.Find(n => n.FaultType == eFaultType);
            if (oInfo == null)
            {
                oInfo = new TestFaultInfoImpedanceTime { FaultType = eFaultType };
                m_cTestFaultInfos.Add(oInfo);
            }
            return oInfo;
        }

        public void SetSpiralTest(EFaultType eFaultType, bool bSpiralTest)
        {
            EnsureTestFaultInfoImpedanceTime(eFaultType).SpiralTest = bSpiralTest;
        }

        public void SetSpiralTestDivisions(EFaultType eFaultType, int iDivisions)
        {
            EnsureTestFaultInfoImpedanceTime(eFaultType).Divisions = iDivisions;
        }

        public void SetLocalPlotSettingsZTPlane(EFaultType eFaultType, LocalPlotSettings oLocalPlotSettings)
        {
            EnsureTestFaultInfoImpedanceTime(eFaultType).LocalPlotSettingsZTPlane = oLocalPlotSettings;
        }

        /// <summary>
        /// Abstract method to create the correct type of element fault information.
        /// </summary>
        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            return new ElementFaultInfoImpedanceTime { FaultType = eFaultType };
        }

        #endregion

        #region Test Points

        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceTime(eTestPointFaultType)?.TestPoints;
        }

        public override int GetNumberOfTestPoints(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceTime(eTestPointFaultType)?.TestPoints.Count ?? 0;
        }

        public override object GetTestPoint(int ixPoint, EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceTime(eTestPointFaultType).TestPoints[ixPoint];
        }

        #endregion

        /// <summary>
        /// Initializes object for serialization
        /// </summary>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);

            SetDefaultTiming(EPSTestStepType.ImpedanceTime);
        }

        #region Display Test Values on graph

        public override void DisplayTestValues(int ixPoint, EFaultType eFaultType)
        {
            ElementFaultInfoImpedanceTime oInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType));
            if (oInfo == null) { return; }
            if (ixPoint < 0 || ixPoint >= oInfo.TestPoints.Count) { return; }

            ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
            BasicPhasorValues(ixPoint, eFaultType, oZone, oInfo.TestPoints[ixPoint].Impedance.CurrentValue1, oInfo.TestPoints[ixPoint].Impedance.CurrentValue2);

            if (m_oListener != null)
                m_oListener.DisplayTestValues(TestVoltage, this.TestCurrent, ExceedLimit);
        }

        public override Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
        {
            if (!bRunTest)
            {
                ElementFaultInfoImpedanceTime oInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType));
                ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
                BasicPhasorValues(ixPoint, eFaultType, oZone, oInfo.TestPoints[ixPoint].Impedance.CurrentValue1, oInfo.TestPoints[ixPoint].Impedance.CurrentValue2);
            }

            return Tuple.Create(PrefaultValues, FaultValues);
        }

        /// <summary>
        /// The impedance of an operated point; null when there is no such result.
        /// </summary>
        protected override DoubleVector GetActualResult(int ixPoint, EFaultType eFaultType)
        {
            if (CurrentTestRun == null) { return null; }
            List<TestPointResult> cResults = CurrentTestRun.GetF6tTestPointResults(eFaultType);
            if (cResults == null || ixPoint > (cResults.Count - 1)) { return null; }
            F6tResultInfoImpedanceTime oResult = (F6tResultInfoImpedanceTime)cResults[ixPoint].PrimaryResult;
            if (oResult == null || oResult.Operation != EResultOperation.Operation) { return null; }

            DoubleVector oPoint = new DoubleVector();
            oPoint.Magnitude = oResult.Impedance;
            oPoint.Angle = oResult.Angle;
            return oPoint;
        }

        #endregion

        #region Running Test

        /// <summary>
        /// Applies the fault impedance of the point once and grades the operating time, as the
        /// timed tests do.
        /// </summary>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            double dResult = 0;
            EResultOperation eOperation = EResultOperation.Undefined;

            if (m_oRunner.CancellationPending)
            {
                bIsTestAbort = true;
                return false;
            }

            ElementFaultInfoImpedanceTime oInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType));
            ZoneElementBase oZone = GetZones(GetTestPointFaultType(eFaultType))?.Find(n => n.Label == oInfo.TestPoints[ixPoint].ZoneName);
            if (oZone == null)
            {
                //no matching zone for fault found.
                return false;
            }

            F6tTestPointImpedanceTime oPoint = oInfo.TestPoints[ixPoint];
            double dMaximum = GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;

            CalculateTestValues(ixPoint, eFaultType, oZone, oPoint.Impedance.CurrentValue1, oPoint.Impedance.CurrentValue2, true);

            bool bNewRange = IsRangeChanged(ixPoint);
            Run(bNewRange, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dResult, ref bIsTestAbort, ref eOperation, oPoint.Impedance.X, oPoint.Impedance.Y);
            bFirst = false;

            if (bIsTestAbort)
            {
                return false;
            }

            if (IsSimulationMode)
            {
                dResult = GetSimulationModeTime(oPoint.Expected.Value.CurrentValue);
            }

            if (!CheckRunTestError(eOperation))
            {
                if (dResult <= dMaximum)
                {
                    eOperation = EResultOperation.Operation;
                    if (PlaySoundOnRelayOp.CurrentValue)
                    {
                        PlaySound();
                    }
                }
                else
                {
                    eOperation = EResultOperation.NoOperation;
                }
            }

            ProcessResults(ixPoint, oZone.Label, dResult, eOperation, eFaultType);
            return true;
        }

        /// <summary>
        /// Replaces the point's primary result with one built from the measured time.
        /// </summary>
        private void ProcessResults(int ixPoint, string sZoneName, double dTime, EResultOperation eOperation, EFaultType eFaultType)
        {
            TestPointResult oResult = GetCurrentResultForPoint(ixPoint, eFaultType);
            F6tTestPointImpedanceTime oPoint = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType)).TestPoints[ixPoint];

            F6tResultInfoImpedanceTime oTime = new F6tResultInfoImpedanceTime();
            oTime.ZoneName = sZoneName;
            oTime.FaultType = eFaultType;
            oTime.Impedance = oPoint.Impedance.CurrentValue1;
            oTime.Angle = oPoint.Impedance.CurrentValue2;
            oTime.TestVoltage = TestVoltage;
            oTime.TestCurrent = TestCurrent;
            oTime.Set(eOperation, dTime, oPoint.Expected, DisplayErrorAs);
            oResult.PrimaryResult = oTime;
        }

        #endregion
    }
}
