using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// F6Test state simulation test: the states of Ssimul_Detail with the source values of each
    /// (Ssimul_Detail_Source), the logic inputs, logic outputs and timers.
    /// </summary>
    internal class F6tSsimulTest : SsimulTransBase
    {
        public F6tSsimulTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestData = testData;
            TestDefinition = testDefData;
            DbConnection = odbcDb;
        }

        protected override void WriteProtectionSuiteTest()
        {
            ProtectionSuiteTestBase = new StateSimulationTest();
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            SetProtectionSuiteTestMacro();
            if (!HasTestDefinition || F6tStateDataList.Count == 0)
            {
                oTest.InitializeNewTest(ProtectionSuiteRelay);
                return;
            }
            MakeValidLogicInputList();
            CreateValidLogicInputs();
            WriteStates();
            WriteSources();
            MakeValidLogicOutputList();
            CreateValidLogicOutputs();
            CreateOtherWiredOutputs();
            WriteTimers();
        }

        private void WriteStates()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            foreach (F6tStateData oStateData in F6tStateDataList)
            {
                StateSimulationState oState = new StateSimulationState();
                oTest.InsertStateAt(oTest.States.Count, oState);
                oState.Label = oStateData.Name;
                oState.MaxDurationTime.SetCurrentValueInUnits(oStateData.MaxDuration, F6tHelper.GetTimeUnitInEnum(F6tSsimulConfigData.TimeUnit));
                if (!string.IsNullOrEmpty(oStateData.MaxDurationFromula))
                {
                    oState.MaxDurationTime.InvariantFormula = oStateData.MaxDurationFromula;
                }
            }
        }

        /// <summary>
        /// The sources are those of the first state; each state takes its own value of each.
        /// </summary>
        private void WriteSources()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            int iFirstStateId = F6tStateDataList[0].StateId;
            List<F6tSsimulSourceData> cSources = F6tSourceDataList.FindAll(s => s.StateId == iFirstStateId);
            // The predefined configuration as the other F6Test tests take it: 20 (6150) and 21
            // (open delta) get an entry per source, 22 and none leave the test without one.
            int ixConfig = F6tSsimulConfigData.PredefinedConfigIndex;
            InstrumentConfiguration oConfig = null;
            if (ixConfig == 21)
            {
                oConfig = new InstrumentConfiguration();
            }
            else if (ixConfig >= 0 && ixConfig != 22)
            {
                oConfig = InstrumentConfiguration.GetConfiguration(ixConfig);
            }
            int ixSVSource = 0;
            foreach (F6tSsimulSourceData oSourceData in cSources)
            {
                int ixSource = oTest.Sources.Count;
                AddSSimulTransSource(oConfig, oSourceData, ixSource, ixSVSource, oConfig == null, ixConfig == 20 || ixConfig == 21);
                if (oSourceData.SourceIndex > 11)
                {
                    ixSVSource++;
                }
                for (int ixState = 0; ixState < F6tStateDataList.Count; ixState++)
                {
                    int iStateId = F6tStateDataList[ixState].StateId;
                    F6tSsimulSourceData oValue = F6tSourceDataList.Find(s => s.StateId == iStateId && s.SourceIndex == oSourceData.SourceIndex);
                    if (oValue == null)
                    {
                        continue;
                    }
                    SourceStateInfo oInfo = ((StateSimulationState)oTest.States[ixState]).SourceStateInfos[ixSource];
                    oInfo.Amplitude.CurrentValue = oValue.Amplitude;
                    oInfo.Phase.CurrentValue = oValue.PhaseAngle;
                    oInfo.Frequency.CurrentValue = oValue.Frequency;
                    if (!string.IsNullOrEmpty(oValue.AmplFormula))
                    {
                        oInfo.Amplitude.InvariantFormula = oValue.AmplFormula;
                    }
                    if (!string.IsNullOrEmpty(oValue.PhaseFormula))
                    {
                        oInfo.Phase.InvariantFormula = oValue.PhaseFormula;
                    }
                    if (!string.IsNullOrEmpty(oValue.FreqFormula))
                    {
                        oInfo.Frequency.InvariantFormula = oValue.FreqFormula;
                    }
                }
            }
            oTest.Configuration = oConfig;
        }

        protected override void MakeValidLogicInputList()
        {
            LogicInputValidNameList.Clear();
            MakeF6tValidLogicInputFromState();
        }

        protected override void MakeValidLogicOutputList()
        {
            LogicOutputValidNameList.Clear();
            foreach (F6tStateData oState in F6tStateDataList)
            {
                if (ConverterHelper.IsValidLogicOutputName(oState.LOName) && !LogicOutputValidNameList.Contains(oState.LOName))
                {
                    LogicOutputValidNameList.Add(oState.LOName);
                }
            }
        }

        protected override void CreateOtherWiredOutputs()
        {
            StateSimulationTest oTest = (StateSimulationTest)ProtectionSuiteTestBase;
            foreach (F6tStateData oState in F6tStateDataList)
            {
                if (!string.IsNullOrEmpty(oState.LOName) && CheckWiredOutput(oState.LOName) == null)
                {
                    WiredOutput oWiredOutput = oTest.AddNewWiredOutput();
                    oWiredOutput.Label = oState.LOName;
                    oWiredOutput.Enabled = true;
                }
            }
        }

        protected override void WriteTimers()
        {
            foreach (F6tSsimulResultData oTimerData in F6tResultDataList)
            {
                WriteTestTimer(oTimerData, F6tHelper.GetTimeUnitInEnum(F6tSsimulConfigData.TimeUnit), TestDefinition.ErrorType);
            }
        }
    }
}
