namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of a distance zone row.
    /// </summary>
    public enum F6tDataCol
    {
        Zone_ID = 0,
        Iname = 1,
        ICharick = 2,
        IFault = 3,
        Time_Sec = 4,
        Res_Zf = 5,
        Res_Q = 6,
        ImpTol_Minus = 7,
        ImpTol_Plus = 8,
        TimeTol_Minus = 9,
        TimeTol_Plus = 10,
        Angle = 11,
        AngleFrm = 12,
        TimeFrm = 13,
        ImpTolMinusFrm = 14,
        ImpTolPlusFrm = 15,
        TimeTolMinusFrm = 16,
        TimeTolPlusFrm = 17,
        Res_ZfFrm = 18,
        Res_QFrm = 19,
        applyGeneralTol = 20,
        Op_I = 21,
        Op_I_Frm = 22,
        LLkZs = 23,
        LLkZsFrm = 24,
        VMemDur = 25,
        VMemDurFrm = 26,
        iIncludedSendForm = 27,
        iIncludedSendFormFrm = 28,
        bIORlly = 29,
        ILdRes = 30
    }
}
