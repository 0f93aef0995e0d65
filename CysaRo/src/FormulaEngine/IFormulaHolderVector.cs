namespace Obsaro.FormulaEngine
{
    public interface IFormulaHolderVector
    {
        bool IsLeftSideFormula { get; }
        
        bool IsRightSideFormula { get; }

        VectorFormulaBase ParentVector { get; }

    }  // interface IFormulaHolderVector
}  // Obsaro.FormulaEngine
