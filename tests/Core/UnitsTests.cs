using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Xunit;

namespace Obsaro.Tests.Core
{
    public class UnitsTests
    {
        private class RatioHolder : ICTVTRatioHolder
        {
            public double CTRatio { get; set; }
            public double VTRatio { get; set; }
        }

        [Theory]
        [InlineData(EDisplayUnitsTime.Seconds, 0.25, 0.25)]
        [InlineData(EDisplayUnitsTime.Milliseconds, 0.25, 250.0)]
        [InlineData(EDisplayUnitsTime.Cycles, 0.25, 12.5)]
        public void TimeHolderShowsSecondsInDisplayUnitsAndStoresBack(EDisplayUnitsTime eDisplay, double dSeconds, double dShown)
        {
            double dSaved = TimeUnitsConverter.Instance.ReferenceFrequency;
            TimeUnitsConverter.Instance.ReferenceFrequency = 50.0;
            try
            {
                FormulaHolderTime oTime = new FormulaHolderTime("Delay");
                oTime.CurrentValue = dSeconds;
                oTime.DisplayUnits = eDisplay;
                Assert.Equal(dShown, oTime.DisplayValue, 9);

                oTime.DisplayValue = 2 * dShown;
                Assert.Equal(2 * dSeconds, oTime.CurrentValueInSeconds, 9);
            }
            finally
            {
                TimeUnitsConverter.Instance.ReferenceFrequency = dSaved;
            }
        }

        [Fact]
        public void TimeHolderStoredInMillisecondsTakesValuesInOtherUnits()
        {
            FormulaHolderTime oTime = new FormulaHolderTime("Delay", EDisplayUnitsTime.Milliseconds);
            oTime.SetCurrentValueInUnits(0.04, EDisplayUnitsTime.Seconds);
            Assert.Equal(40.0, oTime.CurrentValue, 9);
            Assert.Equal(0.04, oTime.CurrentValueInSeconds, 9);
        }

        [Fact]
        public void PriSecHolderShowsSecondaryValueAsPrimaryThroughCTRatio()
        {
            PriSecRatio oCT = new PriSecRatio { Units = "A" };
            oCT.Primary.CurrentValue = 1200;
            oCT.Secondary.CurrentValue = 5;
            FormulaHolderPriSec oCurrent = new FormulaHolderPriSec("I", EDisplayUnitsPriSec.Secondary);
            oCurrent.PSConverter = new PriSecConverter(oCT);
            oCurrent.CurrentValue = 2.0;

            oCurrent.DisplayUnits = EDisplayUnitsPriSec.Primary;
            Assert.Equal(480.0, oCurrent.DisplayValue, 9);
            Assert.Equal("A", oCurrent.PSConverter.UnitSymbol(EDisplayUnitsPriSec.Primary));

            oCurrent.DisplayValue = 600.0;
            Assert.Equal(2.5, oCurrent.CurrentValue, 9);
        }

        [Theory]
        [InlineData(EDisplayUnitsPriSec.Secondary, 1.0, "W")]
        [InlineData(EDisplayUnitsPriSec.Primary, 20.0, "kW")]
        public void PrimaryPowerIsShownInKilowatts(EDisplayUnitsPriSec eDisplay, double dShown, string sSymbol)
        {
            PriSecConverter oConverter = new PriSecConverter(new PowerRatioProvider(new RatioHolder { VTRatio = 100, CTRatio = 200 }));
            FormulaHolderPriSec oPower = new FormulaHolderPriSec("P", EDisplayUnitsPriSec.Secondary) { PSConverter = oConverter };
            oPower.CurrentValue = 1.0;
            oPower.DisplayUnits = eDisplay;

            Assert.Equal(dShown, oPower.DisplayValue, 9);
            Assert.Equal(sSymbol, oConverter.UnitSymbol(eDisplay));
        }

        [Fact]
        public void VectorHolderReachesItsVectorAsVectorFormulaBase()
        {
            VectorFormulaImpedance oZ = new VectorFormulaImpedance("Z1");
            oZ.SetCurrentValueAndClearFormula(EVectorMode.Cartesian, 3.0, 4.0);

            VectorFormulaBase oVector = ((IFormulaHolderVector)oZ.FormulaHolder1).ParentVector;
            Assert.Same(oZ, oVector);
            Assert.Same(oZ.FormulaHolder2, oVector.FormulaHolder2);

            oVector.Backup();
            oVector.FormulaMode = EVectorMode.Polar;
            Assert.Equal(5.0, oZ.R, 9);
            oVector.Restore();
            Assert.Equal(EVectorMode.Cartesian, oZ.FormulaMode);
            Assert.Equal(4.0, oZ.Reactance, 9);
        }

        [Fact]
        public void UnchangedPolarAngleReadsBackAsItsOldValue()
        {
            VectorFormulaImpedance oZ = new VectorFormulaImpedance("Z1");
            oZ.SetCurrentValueAndClearFormula(EVectorMode.Polar, 10.0, 30.0);

            VectorFormulaBase oVector = oZ;
            oVector.Backup();
            Assert.Equal(oVector.OldValue1, oVector.NewValue1);
            Assert.Equal(oVector.OldValue2, oVector.NewValue2);
        }
    }
}
