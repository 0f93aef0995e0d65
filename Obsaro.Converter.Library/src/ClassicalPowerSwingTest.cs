/*
 * Turns stored classical power-swing test data into an F6tClassicSwingTest. The base
 * WriteProtectionSuiteTest runs first and supplies ProtectionSuiteTestBase, which is cast and kept
 * in oClassicalPowerSwing; every later step writes through that field. Without a test definition
 * the object is only initialised for the relay. Otherwise FillTestParameters copies the common PSB
 * values, both sources' voltage and impedance data and the swing settings from ClassicSwingData
 * and WavesimMainData, and SetSelectedZones then runs on the filled object.
 */
using System;
using System.Data.Odbc;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    internal class ClassicalPowerSwingTest : F6tWavesimTest
    {
        /// <summary>
        /// Holds the cast ProtectionSuiteTestBase and stays null until WriteProtectionSuiteTest
        /// runs, so FillTestParameters can only work after that cast.
        /// </summary>
        private F6tClassicSwingTest oClassicalPowerSwing;
        /// <summary>
        /// TestDefinition and _odbcDb are assigned after the base constructor returns, so nothing
        /// in the base constructor can see them; testDefData may be null, and the write step
        /// branches on HasTestDefinition.
        /// </summary>
        public ClassicalPowerSwingTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        protected override void WriteProtectionSuiteTest()
        {
            // Must run before the cast because it provides ProtectionSuiteTestBase; the cast
            // throws InvalidCastException if that object is not an F6tClassicSwingTest.
            base.WriteProtectionSuiteTest();
            oClassicalPowerSwing = (F6tClassicSwingTest)ProtectionSuiteTestBase;
            // On this path no parameters or zones are copied: the object is only initialised for
            // ProtectionSuiteRelay with a null second argument, and the method returns.
            if (!HasTestDefinition)
            {
                oClassicalPowerSwing.InitializeNewTest(ProtectionSuiteRelay, null);
                return;
            }
            
            // Parameters are copied before SetSelectedZones, so zone selection runs on the fully
            // filled test object.
            FillTestParameters();
            SetSelectedZones(oClassicalPowerSwing);
        }

        private void FillTestParameters()
        {
            // Only the first test element whose FunctionType is 0 names the characteristic
            // function, and later matches are ignored; if none matches, Name keeps whatever value
            // the object already had.
            for (int i = 0; i < TestElementDataList.Count; i++)
            {
                if (TestElementDataList[i].FunctionType == 0)
                {
                    oClassicalPowerSwing.CharacteristicFunction.Name = TestElementDataList[i].FunctionName;
                    break;
                }
            }

            // Both sequence impedances take the coordinate mode stored with the common data, which
            // decides how CurrentValue1 and CurrentValue2 are read, while KNL is always treated as
            // polar magnitude and angle.
            oClassicalPowerSwing.PositiveSequenceImpedance.FormulaMode = PSBCommonData.PositiveSeqCoordinates;
            oClassicalPowerSwing.PositiveSequenceImpedance.CurrentValue1 = PSBCommonData.PositiveSeqImpedance;
            oClassicalPowerSwing.PositiveSequenceImpedance.Formula1 = PSBCommonData.PositiveSeqImpedanceFormula;
            oClassicalPowerSwing.PositiveSequenceImpedance.CurrentValue2 = PSBCommonData.PositiveSeqAngle;
            oClassicalPowerSwing.PositiveSequenceImpedance.Formula2 = PSBCommonData.PositiveSeqAngleFormula;
            oClassicalPowerSwing.ZeroSequenceImpedance.FormulaMode = PSBCommonData.ZeroSeqCoordinates;
            oClassicalPowerSwing.ZeroSequenceImpedance.CurrentValue1 = PSBCommonData.ZeroSeqImpedance;
            oClassicalPowerSwing.ZeroSequenceImpedance.Formula1 = PSBCommonData.ZeroSeqImpedanceFormula;
            oClassicalPowerSwing.ZeroSequenceImpedance.CurrentValue2 = PSBCommonData.ZeroSeqAngle;
            oClassicalPowerSwing.ZeroSequenceImpedance.Formula2 = PSBCommonData.ZeroSeqAngleFormula;
            oClassicalPowerSwing.KNL.FormulaMode = EVectorMode.Polar;
            oClassicalPowerSwing.KNL.CurrentValue1 = PSBCommonData.KLMagnitude;
            oClassicalPowerSwing.KNL.CurrentValue2 = PSBCommonData.KLAngle;

            // Only the amplitude value is divided by EffectiveVTR, and the formula is copied
            // unscaled; for example, a stored 66000 with a ratio of 600 becomes 110.
            oClassicalPowerSwing.Source1Voltage.Amplitude.CurrentValue = ClassicSwingData.Source1Voltage / TestDefinition.EffectiveVTR;
            oClassicalPowerSwing.Source1Voltage.Amplitude.InvariantFormula = ClassicSwingData.Source1VoltageFormula;
            oClassicalPowerSwing.Source1Voltage.Phase.CurrentValue = ClassicSwingData.Source1PhaseAngle;
            oClassicalPowerSwing.Source1Voltage.Phase.InvariantFormula = ClassicSwingData.Source1PhaseAngleFormula;
            oClassicalPowerSwing.Source1Voltage.Frequency.CurrentValue = ClassicSwingData.Source1Frequncey;
            oClassicalPowerSwing.Source1Voltage.Frequency.InvariantFormula = ClassicSwingData.Source1FrequnceyFormula;
            oClassicalPowerSwing.Source1Impedance.CurrentValue1 = ClassicSwingData.Source1Impedance;
            oClassicalPowerSwing.Source1Impedance.Formula1 = ClassicSwingData.Source1ImpedanceFormula;
            oClassicalPowerSwing.Source1Impedance.CurrentValue2 = ClassicSwingData.Source1Angle;
            oClassicalPowerSwing.Source1Impedance.Formula2 = ClassicSwingData.Source1AngleFormula;
            oClassicalPowerSwing.Source1Impedance.FormulaMode = EVectorMode.Polar;

            // Source 2 follows the same pattern as source 1, including scaling only the amplitude
            // value by EffectiveVTR and forcing polar mode on its impedance.
            oClassicalPowerSwing.Source2Voltage.Amplitude.CurrentValue = ClassicSwingData.Source2Voltage / TestDefinition.EffectiveVTR;
            oClassicalPowerSwing.Source2Voltage.Amplitude.InvariantFormula = ClassicSwingData.Source2VoltageFormula;
            oClassicalPowerSwing.Source2Voltage.Phase.CurrentValue = ClassicSwingData.Source2PhaseAngle;
            oClassicalPowerSwing.Source2Voltage.Phase.InvariantFormula = ClassicSwingData.Source2PhaseAngleFormula;
            oClassicalPowerSwing.Source2Voltage.Frequency.CurrentValue = ClassicSwingData.Source2Frequncey;
            oClassicalPowerSwing.Source2Voltage.Frequency.InvariantFormula = ClassicSwingData.Source2FrequnceyFormula;
            oClassicalPowerSwing.Source2Impedance.CurrentValue1 = ClassicSwingData.Source2Impedance;
            oClassicalPowerSwing.Source2Impedance.Formula1 = ClassicSwingData.Source2ImpedanceFormula;
            oClassicalPowerSwing.Source2Impedance.CurrentValue2 = ClassicSwingData.Source2Angle;
            oClassicalPowerSwing.Source2Impedance.Formula2 = ClassicSwingData.Source2AngleFormula;
            oClassicalPowerSwing.Source2Impedance.FormulaMode = EVectorMode.Polar;
            // The stored power swing duration is in milliseconds and is converted by
            // SetCurrentValueInUnits; it fills PreSwingDuration.
            oClassicalPowerSwing.PreSwingDuration.SetCurrentValueInUnits(ClassicSwingData.PowerSwingDuration, EDisplayUnitsTime.Milliseconds);
            oClassicalPowerSwing.PreSwingDuration.InvariantFormula = ClassicSwingData.PowerSwingDurationFormula;
            oClassicalPowerSwing.NumberOfSwingTurns.CurrentValue = ClassicSwingData.NoOfSwingTurns;
            oClassicalPowerSwing.NumberOfSwingTurns.InvariantFormula = ClassicSwingData.NoOfSwingTurnsFormula;
            oClassicalPowerSwing.EnableCurrentLimit = ClassicSwingData.EnableLimitCurrentAmplitude;
            // The limit value comes from the common PSB data, while its formula comes from
            // ClassicSwingData; EnableCurrentLimit is set separately, so the value is written even
            // when the limit is disabled.
            oClassicalPowerSwing.CurrentAmplitudeLimit.CurrentValue = PSBCommonData.MaxCurrent;
            oClassicalPowerSwing.CurrentAmplitudeLimit.InvariantFormula = ClassicSwingData.CurrentAmplLimitFormula;
            oClassicalPowerSwing.ElectricCenter.CurrentValue = ClassicSwingData.ElectricCenter;
            oClassicalPowerSwing.ElectricCenter.InvariantFormula = ClassicSwingData.ElectricCenterFormula;
            oClassicalPowerSwing.SpecifyElectricCenter = ClassicSwingData.SpecifyElectricCenter;
            // CT direction, the SV-only flag and the repetition count come from the shared wavesim
            // and PSB data, not from ClassicSwingData.
            oClassicalPowerSwing.CTDirection = WavesimMainData.CTStartPoint;
            oClassicalPowerSwing.IsSvSourcesOnly = WavesimMainData.IsSVSourcesOnly;
            oClassicalPowerSwing.NumberOfTests = PSBCommonData.TestRepetition;
        }

        private void SetTestedZones()
        {
            for (byte i = 0; i < 3; i++)
            {
            }
        }
    }
}
