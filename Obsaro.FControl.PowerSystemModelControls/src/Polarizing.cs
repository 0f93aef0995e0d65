namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Polarizing source selected for a relay: 1 adds the residual voltage VN, 2 the residual
    /// current IN
    /// </summary>
    public enum Polarizing
    {
        FromVoltage = 1,
        FromCurrent = 2
    };
}
