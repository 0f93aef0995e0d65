namespace Obsaro.F6.Calibration
{
    public enum EButtonState
    {
        ON = 0,
        OFF = 1,
        Enabled = 2,
        Disabled = 3
    }
}
