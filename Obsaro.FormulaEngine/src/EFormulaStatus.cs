/*
 * Results of checking a formula or a symbol: OK is 0, the following members count up from 1, and
 * the last is set to 1000.
 */
namespace Obsaro.FormulaEngine
{
    public enum EFormulaStatus
    {
        OK, 
        FormulaContainsUnknownSymbols,
        FormulaContainsUnknownFunctions,
        FormulaContainsUnknownSymbolsAndUnknownFunctions,
        FormulaContainsACircularReference,
        FormulaContainsAmbiguousSymbol,
        FormulaContainsSymbolsThatAreInvalid,
        SymbolIsUnknown,
        SymbolIsAmbiguous,
        SymbolIsInvalid,
        SymbolIsHidingAnotherFormulaWithSameSymbol,
        ErrorInSyncFusionEngineDuringCalculation = 1000
    }
}
