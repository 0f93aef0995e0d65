namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The suite's own preference items. Listeners compare them as EPreferenceItemF6 values, so
    /// they are numbered past the F6 items and never equal one of them.
    /// </summary>
    public enum EPreferenceItemPS
    {
        TestPathDirectory = 1000
    }
}
