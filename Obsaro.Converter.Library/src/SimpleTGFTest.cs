/*
 * Writes a simple TGF test only when a test definition exists. The base WriteProtectionSuiteTest
 * runs first, then the instrument type and bank size from WavesimMainData are copied onto
 * TestDefinition. FillTestParameters then copies fault settings from TGFParamData and transformer,
 * feeder and CT settings from TGFConFigData onto oPSSimpleTgfInput. With a null definition nothing
 * is written, not even the base part. Most settings carry both a current value and its formula
 * text.
 */
using System;
using System.CodeDom;
using System.Data.Odbc;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    internal class SimpleTGFTest : F6tWavesimTest
    {
        /// <summary>
        /// TestDefinition and _odbcDb are set after the base constructor returns, so the base
        /// constructor cannot use them; a null testDefData makes the later write step do nothing.
        /// </summary>
        public SimpleTGFTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        protected override void WriteProtectionSuiteTest()
        {
            // A null definition skips the whole write, so none of the base writing happens either.
            if (TestDefinition != null)
            {
                base.WriteProtectionSuiteTest();
                // These instrument settings are copied only after the base call has finished, so
                // that step works with the definition's earlier values.
                TestDefinition.InstrumentIs6300 = WavesimMainData.InstrumentIs6300;
                TestDefinition.InstrumentBankSize = WavesimMainData.InstrumentBankSize;        

                FillTestParameters();
            }
        }

        /// <summary>
        /// Fills the test definition with Simple TGF Test parameters
        /// </summary>
        private void FillTestParameters()
        {
            oPSSimpleTgfInput.FaultFunction = TGFParamData.FaultFunction;
            // Fault location is fixed at 100 percent rather than taken from stored data, and no
            // formula is set for it.
            oPSSimpleTgfInput.FaultLocation_Percent.CurrentValue = 100d;
            oPSSimpleTgfInput.FaultResistance_Ohms.CurrentValue = TGFParamData.FaultResistance;
            oPSSimpleTgfInput.FaultResistance_Ohms.InvariantFormula = TGFParamData.FaultResisFormula;
            oPSSimpleTgfInput.FaultType = TGFParamData.FaultType;
            // The durations are assigned straight to CurrentValue without a unit conversion call,
            // and only their formulas are marked as milliseconds; the power-swing classes use
            // SetCurrentValueInUnits instead.
            oPSSimpleTgfInput.PreFaultDuration_s.CurrentValue = TGFParamData.PrefaultDuration;
            oPSSimpleTgfInput.PreFaultDuration_s.InvariantFormula = TGFParamData.PrefaultDurFormula;
            oPSSimpleTgfInput.PreFaultDuration_s.FormulaUnits = EDisplayUnitsTime.Milliseconds;
            oPSSimpleTgfInput.FaultDuration_s.CurrentValue = TGFParamData.FaultDuration;
            oPSSimpleTgfInput.FaultDuration_s.InvariantFormula = TGFParamData.FaultDurFormula;
            oPSSimpleTgfInput.FaultDuration_s.FormulaUnits = EDisplayUnitsTime.Milliseconds;
            // The fault element is taken from the configured relay location.
            oPSSimpleTgfInput.FaultElement = TGFConFigData.RelayLocation;
            oPSSimpleTgfInput.TransformerHV_kV.CurrentValue = TGFConFigData.VoltageHV;
            oPSSimpleTgfInput.TransformerHV_kV.InvariantFormula = TGFConFigData.VoltageHVFormula;
            oPSSimpleTgfInput.TransformerLV_kV.CurrentValue = TGFConFigData.VoltageLV;
            oPSSimpleTgfInput.TransformerLV_kV.InvariantFormula = TGFConFigData.VoltageLVFormula;
            oPSSimpleTgfInput.TransformerRating_MVA.CurrentValue = TGFConFigData.TransfomerRating;
            oPSSimpleTgfInput.TransformerRating_MVA.InvariantFormula = TGFConFigData.TransRatingFormula;
            oPSSimpleTgfInput.TransformerImpedance_pct.CurrentValue = TGFConFigData.TransfomerImpedance;
            oPSSimpleTgfInput.TransformerImpedance_pct.InvariantFormula = TGFConFigData.TransImpedanceFormula;
            oPSSimpleTgfInput.FaultLevelAtHV_MVA.CurrentValue = TGFConFigData.FaultLevelAtHV;
            oPSSimpleTgfInput.FaultLevelAtHV_MVA.InvariantFormula = TGFConFigData.FaultLevelAtHVFormula;
            // Both feeder sequence vectors use Cartesian mode: CurrentValue1 takes FeederAR1 or
            // FeederAR0 and CurrentValue2 takes FeederAX1 or FeederAX0 as the two parts.
            oPSSimpleTgfInput.PosSequence.CurrentValue1 = TGFConFigData.FeederAR1;
            oPSSimpleTgfInput.PosSequence.FormulaMode = EVectorMode.Cartesian;
            oPSSimpleTgfInput.PosSequence.Formula1 = TGFConFigData.FeederAR1Formula;
            oPSSimpleTgfInput.PosSequence.CurrentValue2 = TGFConFigData.FeederAX1;
            oPSSimpleTgfInput.PosSequence.FormulaMode = EVectorMode.Cartesian;
            oPSSimpleTgfInput.PosSequence.Formula2 = TGFConFigData.FeederAX1Formula;
            oPSSimpleTgfInput.ZeroSequence.CurrentValue1 = TGFConFigData.FeederAR0;
            oPSSimpleTgfInput.ZeroSequence.FormulaMode = EVectorMode.Cartesian;
            oPSSimpleTgfInput.ZeroSequence.Formula1 = TGFConFigData.FeederAR0Formula;
            oPSSimpleTgfInput.ZeroSequence.CurrentValue2 = TGFConFigData.FeederAX0;
            oPSSimpleTgfInput.ZeroSequence.FormulaMode = EVectorMode.Cartesian;
            oPSSimpleTgfInput.ZeroSequence.Formula2 = TGFConFigData.FeederAX0Formula;
            oPSSimpleTgfInput.FeederACurrent_Amps.CurrentValue = TGFConFigData.FeederAIO;
            oPSSimpleTgfInput.FeederACurrent_Amps.InvariantFormula = TGFConFigData.FeederAIOFormula;
            oPSSimpleTgfInput.FeederBCurrent_Amps.CurrentValue = TGFConFigData.FeederBIO;
            oPSSimpleTgfInput.FeederBCurrent_Amps.InvariantFormula = TGFConFigData.FeederBIOFormula;
            // Convert.ToInt32 turns the CT currents into integers; a floating-point value is
            // rounded to the nearest integer with ties to even (2.5 gives 2), and values outside
            // the int range throw OverflowException.
            oPSSimpleTgfInput.CTRatio.Primary.CurrentValue = Convert.ToInt32(TGFConFigData.CTPriCurrent);
            oPSSimpleTgfInput.CTRatio.Primary.InvariantFormula = TGFConFigData.CTPriCurrentFormula;
            oPSSimpleTgfInput.CTRatio.Secondary.CurrentValue = Convert.ToInt32(TGFConFigData.CTSecCurrent);
            oPSSimpleTgfInput.CTRatio.Secondary.InvariantFormula = TGFConFigData.CTSecCurrentFormula;
        }
    }
}
