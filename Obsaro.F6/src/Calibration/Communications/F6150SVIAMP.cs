namespace Obsaro.Calibration.Communications
{
    /// <summary>
    /// The F6150's voltage/current amplifier. The wizard names it (an alias) and calls nothing on it.
    /// </summary>
    public class F6150SVIAMP
    {
    }
}
