namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of an element row (SELECT * FROM the elements table).
    /// </summary>
    public enum TableElements
    {
        Element_iD = 0,
        Char_ID = 1,
        iFault = 2,
        iElement = 3,
        Pickup_Sec = 4,
        Time_Sec = 5,
        Tol_Plus = 6,
        Tol_Minus = 7,
        TimeTol_Plus = 8,
        TimeTol_Minus = 9,
        applyGeneralTol = 10,
        SetValFormula = 11,
        TimeSetValFormula = 12,
        TolPlusFormula = 13,
        TolMinusFormula = 14,
        TimeTolPlusFormula = 15,
        TimeTolMinusFormula = 16,
        tc_3I2Sel = 17,
        tc_ResetTime = 18,
        tc_ResetTimeFormula = 19,
        tc_UseDefaultSel = 20,
        iInclude = 21,
        iIncludeFormula = 22,
        CharFormula = 23,
        SetValuesFormula = 24,
        tc_UseDefaultFormula = 25,
        Char_Section = 26
    }
}
