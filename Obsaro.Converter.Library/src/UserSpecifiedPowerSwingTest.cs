/*
 * Turns a stored user-specified power swing test, made up of a list of simulation points, into an
 * F6tUserSwingTest. When a test definition exists, the base WriteProtectionSuiteTest runs and its
 * ProtectionSuiteTestBase replaces the placeholder in oUserDefinedPoint. Instrument settings are
 * then copied onto TestDefinition, and FillTestParameters copies the common PSB values and builds
 * one PSBSimulationPoint per stored point. SetSelectedZones runs last on the filled object. A null
 * definition skips all of this.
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
    internal class UserSpecifiedPowerSwingTest : F6tWavesimTest
    {
        /// <summary>
        /// The initial instance only keeps the field non-null; WriteProtectionSuiteTest replaces it
        /// with the base test object before anything is filled, so values written to the
        /// placeholder would not reach the result.
        /// </summary>
        private F6tUserSwingTest oUserDefinedPoint = new F6tUserSwingTest();
        /// <summary>
        /// TestDefinition and _odbcDb are assigned after the base constructor returns, so the base
        /// constructor cannot see them; testDefData may be null.
        /// </summary>
        public UserSpecifiedPowerSwingTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        protected override void WriteProtectionSuiteTest()
        {
            // A null definition skips the base write, the cast, parameter filling and zone
            // selection alike.
            if (TestDefinition != null)
            {
                base.WriteProtectionSuiteTest();
                // The cast throws InvalidCastException if the base step produced anything other
                // than an F6tUserSwingTest.
                oUserDefinedPoint = (F6tUserSwingTest)ProtectionSuiteTestBase;
                TestDefinition.InstrumentIs6300 = WavesimMainData.InstrumentIs6300;
                TestDefinition.InstrumentBankSize = WavesimMainData.InstrumentBankSize;                

                FillTestParameters();
                SetSelectedZones(oUserDefinedPoint);
            }
        }

        /// <summary>
        /// Fills the test definition with user specified test parameters
        /// </summary>
        private void FillTestParameters()
        {
            //Common values
            for (int i = 0; i < TestElementDataList.Count; i++)
            {
                // The first element with FunctionType 0 names the characteristic function; if none
                // matches, Name stays unchanged.
                if (TestElementDataList[i].FunctionType == 0)
                {
                    oUserDefinedPoint.CharacteristicFunction.Name = TestElementDataList[i].FunctionName;
                    break;
                }
            }
            oUserDefinedPoint.PositiveSequenceImpedance.CurrentValue1 = PSBCommonData.PositiveSeqImpedance;
            oUserDefinedPoint.PositiveSequenceImpedance.Formula1 = PSBCommonData.PositiveSeqImpedanceFormula;
            oUserDefinedPoint.PositiveSequenceImpedance.CurrentValue2 = PSBCommonData.PositiveSeqAngle;
            oUserDefinedPoint.PositiveSequenceImpedance.Formula2 = PSBCommonData.PositiveSeqAngleFormula;
            // The sequence impedances take their coordinate mode from the stored data, while KNL
            // is always polar.
            oUserDefinedPoint.PositiveSequenceImpedance.FormulaMode = PSBCommonData.PositiveSeqCoordinates;
            oUserDefinedPoint.ZeroSequenceImpedance.CurrentValue1 = PSBCommonData.ZeroSeqImpedance;
            oUserDefinedPoint.ZeroSequenceImpedance.Formula1 = PSBCommonData.ZeroSeqImpedanceFormula;
            oUserDefinedPoint.ZeroSequenceImpedance.CurrentValue2 = PSBCommonData.ZeroSeqAngle;
            oUserDefinedPoint.ZeroSequenceImpedance.Formula2 = PSBCommonData.ZeroSeqAngleFormula;
            oUserDefinedPoint.ZeroSequenceImpedance.FormulaMode = PSBCommonData.ZeroSeqCoordinates;
            oUserDefinedPoint.KNL.CurrentValue1 = PSBCommonData.KLMagnitude;
            oUserDefinedPoint.KNL.CurrentValue2 = PSBCommonData.KLAngle;
            oUserDefinedPoint.KNL.FormulaMode = EVectorMode.Polar;
            oUserDefinedPoint.PrefaultVoltagePhN.CurrentValue = PSBCommonData.PrefaultVoltagePhN;
            oUserDefinedPoint.PrefaultVoltagePhN.InvariantFormula = PSBCommonData.PrefaultVoltagePhNFormula;
            // The maximum current and the simulation duration get a value but no formula;
            // TotalDuration is stored in milliseconds and converted by SetCurrentValueInUnits.
            oUserDefinedPoint.MaxTestCurrent.CurrentValue = PSBCommonData.MaxCurrent;
            oUserDefinedPoint.SimulationDuration.SetCurrentValueInUnits(PSBCommonData.TotalDuration, EDisplayUnitsTime.Milliseconds);
            oUserDefinedPoint.CTDirection = WavesimMainData.CTStartPoint;
            oUserDefinedPoint.NumberOfTests = PSBCommonData.TestRepetition;
            oUserDefinedPoint.IsSvSourcesOnly = WavesimMainData.IsSVSourcesOnly;     

            // Each stored point becomes one PSBSimulationPoint added to SimulationPoint in list
            // order, so the point sequence matches the stored order; an empty list adds no points.
            for (int i = 0; i < UserDefinedPointDataList.Count; i++)
            {
                var oTestPoint = new PSBSimulationPoint ();
                oTestPoint.Enabled.CurrentValue = UserDefinedPointDataList[i].Enabled;
                oTestPoint.SimType = UserDefinedPointDataList[i].PointType;
                oTestPoint.Direction = UserDefinedPointDataList[i].Direction;
                oTestPoint.ImpedanceZp.CurrentValue1 = UserDefinedPointDataList[i].Impedance;
                oTestPoint.ImpedanceZp.Formula1 = UserDefinedPointDataList[i].ImpedanceFormula;
                oTestPoint.ImpedanceZp.CurrentValue2 = UserDefinedPointDataList[i].Angle;
                oTestPoint.ImpedanceZp.Formula2 = UserDefinedPointDataList[i].AngleFormula;
                // Only ImpedanceZp keeps the stored coordinate mode; ImpedanceZs and KFactorKs are
                // always set to polar.
                oTestPoint.ImpedanceZp.FormulaMode = UserDefinedPointDataList[i].ImpedanceCoordinates;
                oTestPoint.DeltaImpedanceRate.CurrentValue = UserDefinedPointDataList[i].DeltaImpedanceRate;
                oTestPoint.DeltaImpedanceRate.InvariantFormula = UserDefinedPointDataList[i].DeltaImpedanceRateFormula;
                // A stored duration of 500 is set as 500 ms through SetCurrentValueInUnits, and
                // its formula is copied unchanged.
                oTestPoint.Duration.SetCurrentValueInUnits(UserDefinedPointDataList[i].Duration, EDisplayUnitsTime.Milliseconds);
                oTestPoint.Duration.InvariantFormula = UserDefinedPointDataList[i].DurationFormula;
                oTestPoint.ImpedanceZs.CurrentValue1 = UserDefinedPointDataList[i].SourceImpedance;
                oTestPoint.ImpedanceZs.Formula1 = UserDefinedPointDataList[i].SourceImpedanceFormula;
                oTestPoint.ImpedanceZs.CurrentValue2 = UserDefinedPointDataList[i].SourceAngle;
                oTestPoint.ImpedanceZs.Formula2 = UserDefinedPointDataList[i].SourceAngleFormula;
                oTestPoint.ImpedanceZs.FormulaMode = EVectorMode.Polar;
                oTestPoint.KFactorKs.CurrentValue1 = UserDefinedPointDataList[i].KsMagnitude;
                oTestPoint.KFactorKs.Formula1 = UserDefinedPointDataList[i].KsMagnitudeFormula;
                oTestPoint.KFactorKs.CurrentValue2 = UserDefinedPointDataList[i].KsAngle;
                oTestPoint.KFactorKs.Formula2 = UserDefinedPointDataList[i].KsAngleFormula;
                oTestPoint.KFactorKs.FormulaMode = EVectorMode.Polar;
                oTestPoint.Remarks = UserDefinedPointDataList[i].Remarks;

                oUserDefinedPoint.SimulationPoint.Add(oTestPoint);
            }
        }

        private void SetTestedZones()
        {
            for (byte i = 0; i < 3; i++)
            {
            }
        }
    }
}
