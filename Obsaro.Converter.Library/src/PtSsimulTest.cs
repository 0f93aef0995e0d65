using System;
using System.Globalization;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// ProTesT state simulation test (SSIMUL): its sources, states with their source values,
    /// logic inputs and outputs, and timers, as a state simulation test.
    /// </summary>
    internal class PtSsimulTest : SsimulTransBase
    {
        public PtSsimulTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        protected override void WriteProtectionSuiteTest()
        {
            if (Test != null)
            {
                // States come before the sources: each source added gets a value in every state.
                ProtectionSuiteTestBase = new StateSimulationTest();
                SetProtectionSuiteTestMacro();
                SetTransSSimulBatteryAndJumpers();
                SetTransSSimulRunMode(Test.ExecType);
                MakeValidLogicInputList();
                CreateValidLogicInputs();
                WriteStates();
                WriteSources();
                MakeValidLogicOutputList();
                CreateValidLogicOutputs();
                CreateOtherWiredOutputs();
                WriteTimers();
            }
        }

        private void WriteStates()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            foreach (StateDataBase oStateData in StateDataList)
            {
                StateSimulationState oState = new StateSimulationState();
                oTest.InsertStateAt(oTest.States.Count, oState);
                oState.Label = oStateData.Label;
            }
        }

        private void WriteSources()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            foreach (SourceDataBase oSourceData in SourceDataList)
            {
                int ixSource = oTest.Sources.Count;
                AddSSimulTransSource(oSourceData.Name, oSourceData.High, oSourceData.Low, oSourceData.Frequency, string.Empty, false);
                for (int ixState = 0; ixState < StateDataList.Count; ixState++)
                {
                    SourceValueDataBase oValue = GetSourceValueData(StateDataList[ixState].StateId, oSourceData.SourceId, StateDataList[ixState].SourceValueList);
                    if (oValue == null)
                    {
                        continue;
                    }
                    SourceStateInfo oInfo = ((StateSimulationState)oTest.States[ixState]).SourceStateInfos[ixSource];
                    if (oValue.Amplitude.IsInvariantNumeric())
                    {
                        oInfo.Amplitude.CurrentValue = Convert.ToDouble(oValue.Amplitude, CultureInfo.InvariantCulture);
                    }
                    if (oValue.Phase.IsInvariantNumeric())
                    {
                        oInfo.Phase.CurrentValue = Convert.ToDouble(oValue.Phase, CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        protected override void MakeValidLogicInputList()
        {
            LogicInputValidNameList.Clear();
            MakeValidLogicInputFromState();
            MakeValidLogicInputFromTimer();
        }

        protected override void MakeValidLogicOutputList()
        {
            LogicOutputValidNameList.Clear();
            foreach (StateDataBase oState in StateDataList)
            {
                foreach (LogicOutDataBase oLogicOut in oState.LogicOutList)
                {
                    if (ConverterHelper.IsValidLogicOutputName(oLogicOut.Source) && !LogicOutputValidNameList.Contains(oLogicOut.Source))
                    {
                        LogicOutputValidNameList.Add(oLogicOut.Source);
                    }
                }
            }
        }

        protected override void CreateOtherWiredOutputs()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            foreach (StateDataBase oState in StateDataList)
            {
                foreach (LogicOutDataBase oLogicOut in oState.LogicOutList)
                {
                    if (oLogicOut.Source.Length > 0 && CheckWiredOutput(oLogicOut.Source) == null)
                    {
                        WiredOutput oWiredOutput = oTest.AddNewWiredOutput();
                        oWiredOutput.Label = oLogicOut.Source;
                        oWiredOutput.Enabled = true;
                    }
                }
            }
        }

        protected override void WriteTimers()
        {
            foreach (TimerDataBase oTimer in TimerDataList)
            {
                WriteTestTimer(oTimer.StateId, false, oTimer.Name, oTimer.StopEvent, oTimer.StartEvent, oTimer.Source, oTimer.ExpectedValue, string.Empty, oTimer.ExpectedValueUnits,
                    oTimer.ToleranceUnits, oTimer.PlusTolerance, string.Empty, oTimer.MinusTolerance, string.Empty);
            }
        }
    }
}
