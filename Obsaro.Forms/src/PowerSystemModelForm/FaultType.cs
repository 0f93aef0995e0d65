namespace Obsaro.Forms.PowerSystemModelForm
{
    /// <summary>
    /// The fault types in the order of the fault type combo box: Ph-G, Ph-Ph, Ph-Ph-G, 3-Ph
    /// </summary>
    public enum FaultType
    {
        Ph_G = 0,
        Ph_Ph = 1,
        Ph_Ph_G = 2,
        Ph_Ph_Ph = 3
    }
}
