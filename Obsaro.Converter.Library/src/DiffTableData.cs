namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of a differential element row.
    /// </summary>
    public enum DiffTableData
    {
        IDiff_ID = 0,
        iElement = 1,
        Pickup_Sec = 2,
        Time_Sec = 3,
        Tol_Plus = 4,
        Tol_Minus = 5,
        TimeTol_Plus = 6,
        TimeTol_Minus = 7,
        A_new = 8,
        B_new = 9,
        C_one = 10,
        Char_ID = 11,
        applyGeneralTol = 12,
        constantAFormula = 13,
        constantBFormula = 14,
        constantCFormula = 15,
        setValFormula = 16,
        timeSetValFormula = 17,
        tolPlusFormula = 18,
        tolMinusFormula = 19,
        timeTolPlusFormula = 20,
        timeTolMinusFormula = 21,
        IChar = 22,
        Char_Section = 23
    }
}
