/*
 * Contract whose holders and expected-time calculation each take a bUnder flag that selects one of
 * two parameter sets.
 */
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public interface ITimeCharacteristic
    {
        FormulaHolder<double> TimeDialHolder(bool bUnder);

        FormulaHolderPriSec TapValueHolder(bool bUnder);
        EFaultType FaultType { get; }
        FormulaContext FormulaContext { get; }

        double GetExpectedTime(double dTapValueMultiple, bool bUnder);
    }
}
