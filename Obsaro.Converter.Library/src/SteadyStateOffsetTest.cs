/*
 * Extends the steady-state test with two text settings, an offset value and an offset duration,
 * which derived tests fill while parsing legacy data and read back when building action
 * conditions.
 */
using Obsaro.ProTesT.Common;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    internal abstract class SteadyStateOffsetTest : SteadyStateTest
    {
        private string _offsetValue = string.Empty;
        private string _offsetDuration = string.Empty;
        public SteadyStateOffsetTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb) : base(testData, dbVersion, baseFreq, eLegacyDb) { }

        protected string OffsetValue { get => _offsetValue; set => _offsetValue = value; }
        protected string OffsetDuration { get => _offsetDuration; set => _offsetDuration = value; }
    }
}
