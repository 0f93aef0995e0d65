namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of a relay compensation (winding) settings row.
    /// </summary>
    public enum RelayCompSettingsData
    {
        In2 = 0,
        Ir2 = 1,
        Tap = 2,
        VComp_ID = 3,
        Vec_Grp = 4,
        Null_Sel = 5,
        In2_equation = 6,
        Ir2_equation = 7,
        Tap_equation = 8,
        CT_primary = 9,
        CT_primary_equation = 10,
        Primary_Tap = 11,
        Primary_Tap_Equ = 12,
        Tap_per_unit = 13,
        Tap_per_unit_formula = 14
    }
}
