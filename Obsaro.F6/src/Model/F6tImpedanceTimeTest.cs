using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Description: In this test a fault is applied at each test point impedance of a zone and the relay operating time
    ///              is measured and compared with the expected time and its tolerance band.
    /// </summary>
    public class F6tImpedanceTimeTest : F6tImpedanceTest
    {
        private List<TestFaultInfoImpedanceTime> m_cTestFaultInfos = new List<TestFaultInfoImpedanceTime>();

        /// <summary>
        /// Get the test step type. It should be Impedance time always.
        /// </summary>
        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.ImpedanceTime;
            }
        }

        /// <summary>
        /// Plot and spiral settings of each tested fault type.
        /// </summary>
        [XmlArray("test-fault-infos"), XmlArrayItem("test-fault-info")]
        public List<TestFaultInfoImpedanceTime> TestFaultInfos
        {
            get { return m_cTestFaultInfos; }
            set { m_cTestFaultInfos = value; }
        }

        /// <summary>
        /// True when any fault type has a test point.
        /// </summary>
        [XmlIgnore]
        public override bool HasPoints
        {
            get
            {
                foreach (EFaultType eType in TestPointFaultTypes)
                {
                    if (GetFaultInfoImpedanceTime(eType)?.TestPoints.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Abstract method to create the correct type of element fault information.
        /// </summary>
        /// <param name="eFaultType">The fault type.</param>
        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            return new ElementFaultInfoImpedanceTime()
            {
                FaultType = eFaultType
            };
        }

        /// <summary>
        /// Initializes object for serialization
        /// </summary>
        /// <param name="oRelay">Relay the test belongs to.</param>
        /// <param name="oCloneTest">Test to clone from.</param>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);

            SetDefaultTiming(EPSTestStepType.ImpedanceTime);
        }

        public ElementFaultInfoImpedanceTime GetFaultInfoImpedanceTime(EFaultType eFaultType)
        {
            return (ElementFaultInfoImpedanceTime)GetElementFaultInfo(eFaultType);
        }

        #region Test fault infos

        /// <summary>
        /// Returns the plot and spiral settings of the fault type, adding them when missing.
        /// </summary>
        public TestFaultInfoImpedanceTime EnsureTestFaultInfoImpedanceTime(EFaultType eFaultType)
        {
            TestFaultInfoImpedanceTime oInfo = m_cTestFaultInfos.Find(n => n.FaultType == eFaultType);
            if (oInfo == null)
            {
                oInfo = new TestFaultInfoImpedanceTime() { FaultType = eFaultType };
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

        #endregion

        #region ITestPointListProvider Methods
        /// <summary>
        /// Returns null when the fault type has no impedance time info.
        /// </summary>
        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceTime(eTestPointFaultType)?.TestPoints;
        }
        #endregion

        #region Display Test Values on graph
        public override void DisplayTestValues(int ixPoint, EFaultType eFaultType)
        {
            ElementFaultInfoImpedanceTime FaultInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType));
            if (FaultInfo == null) { return; }
            if (ixPoint < 0 || ixPoint >= FaultInfo.TestPoints.Count) { return; }

            ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
            VectorFormulaImpedance oImpedance = FaultInfo.TestPoints[ixPoint].Impedance;
            BasicPhasorValues(ixPoint, eFaultType, oZone, oImpedance.CurrentValue1, oImpedance.CurrentValue2);

            if (m_oListener != null)
                m_oListener.DisplayTestValues(TestVoltage, this.TestCurrent, ExceedLimit);
        }

        public override Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
        {
            // During a run the values set for the shot are returned as they are.
            if (!bRunTest)
            {
                ElementFaultInfoImpedanceTime FaultInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType));
                VectorFormulaImpedance oImpedance = FaultInfo.TestPoints[ixPoint].Impedance;
                ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));

                SetMaxSources(EFaultType.None);

                BasicPhasorValues(ixPoint, eFaultType, oZone, oImpedance.CurrentValue1, oImpedance.CurrentValue2);
            }
            return Tuple.Create(PrefaultValues, FaultValues);
        }
        #endregion

        #region Results

        public override int GetNumberOfTestPoints(EFaultType eTestPointFaultType)
        {
            return GetFaultInfoImpedanceTime(eTestPointFaultType)?.TestPoints.Count ?? 0;
        }

        public override object GetTestPoint(int ixPoint, EFaultType eTestPointFaultType)
        {
            // Throws if the fault info is absent or the index is out of range.
            return GetFaultInfoImpedanceTime(eTestPointFaultType).TestPoints[ixPoint];
        }

        public override int ProtocolPointsCount
        {
            get
            {
                ElementFaultInfoImpedanceTime oFaultInfo = GetFaultInfoImpedanceTime(GetTestPointFaultType(this.TestedFaultType));
                return oFaultInfo?.TestPoints.Count ?? 0;
            }
        }

        #endregion

        #region Running Test

        /// <summary>
        /// Applies the fault at the point's impedance and measures the operating time. A time above
        /// the maximum fault duration counts as no operation.
        /// </summary>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            // Check if the user decided to cancel the test
            if (((BackgroundWorker)m_oRunner).CancellationPending)
            {
                bIsTestAbort = true;
                return false;
            }

            GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;

            EFaultType eTestPointFaultType = GetTestPointFaultType(eFaultType);
            ElementFaultInfoImpedanceTime FaultInfo = GetFaultInfoImpedanceTime(eTestPointFaultType);
            F6tTestPointImpedanceTime oPoint = FaultInfo.TestPoints[ixPoint];
            ZoneElementBase oZone = GetZone(ixPoint, eTestPointFaultType);
            if (oZone == null)
            {
                //no matching zone for fault found.
                return false;
            }

            double dZMag = oPoint.Impedance.CurrentValue1;
            double dZAngle = oPoint.Impedance.CurrentValue2;
            double dRValue = dZMag * Math.Cos(dZAngle / DEG);
            double dXValue = dZMag * Math.Sin(dZAngle / DEG);

            CalculateTestValues(ixPoint, eFaultType, oZone, dZMag, dZAngle, true);
            // Must be evaluated after CalculateTestValues, because the range check depends on
            // the values just computed for this shot.
            bool bIsRangeChanged = IsRangeChanged(ixPoint);

            double dTestTime = -1;
            EResultOperation eResult = EResultOperation.Undefined;
            Run(bIsRangeChanged, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dTestTime, ref bIsTestAbort, ref eResult, dRValue, dXValue);
            bFirst = false;

            if (IsSimulationMode)
            {
                dTestTime = GetSimulationModeTime(oPoint.Expected.Operation == EResultExpected.NoOperation ? double.MaxValue : oPoint.Expected.Value.CurrentValue);
            }

            if (!CheckRunTestError(eResult))
            {
                if (dTestTime > GetMaximumFaultDuration)
                {
                    eResult = EResultOperation.NoOperation;
                }
                else
                {
                    eResult = EResultOperation.Operation;
                    if (PlaySoundOnRelayOp.CurrentValue)
                    {
                        PlaySound();
                    }
                }
            }

            ProcessResults(ixPoint, oZone.Label, dZMag, dZAngle, dTestTime, eResult, eFaultType);
            return true;
        }

        /// <summary>
        /// Replaces the point's primary result with the measured time against the point's expected time.
        /// </summary>
        private void ProcessResults(int ixPoint, string sZoneName, double dZMag, double dZAngle, double dTestTime, EResultOperation eOperation, EFaultType eFaultType)
        {
            TestPointResult oResult = GetCurrentResultForPoint(ixPoint, eFaultType);
            F6tTestPointImpedanceTime oPoint = GetFaultInfoImpedanceTime(GetTestPointFaultType(eFaultType)).TestPoints[ixPoint];

            F6tResultInfoImpedanceTime oTime = new F6tResultInfoImpedanceTime();
            oTime.ZoneName = sZoneName;
            oTime.FaultType = eFaultType;
            oTime.Impedance = dZMag;
            oTime.Angle = dZAngle;
            oTime.TestVoltage = TestVoltage;
            oTime.TestCurrent = TestCurrent;
            oTime.Set(eOperation, dTestTime, oPoint.Expected, DisplayErrorAs);
            oResult.PrimaryResult = oTime;
        }

        #endregion
    }
}
