using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class TolerancesTests
    {
        [Fact]
        public void APercentToleranceOfANegativeExpectedValueTurnedToMinMaxKeepsItsBandAroundTheValue()
        {
            DataEntryItem oItem = new DataEntryItem { DataType = EDataEntryData.Double };
            oItem.Expected.Value.CurrentValue = -50;
            oItem.Expected.Tolerance.Minus.CurrentValue = 10;
            oItem.Expected.Tolerance.Plus.CurrentValue = 10;

            oItem.Expected.ToleranceType = ETolerance.MinMax;

            Assert.Equal(-55.0, oItem.Expected.Tolerance.Min(-50));
            Assert.Equal(-45.0, oItem.Expected.Tolerance.Max(-50));
        }
    }
}
