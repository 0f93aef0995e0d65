namespace Obsaro.F6.Model
{
    /// <summary>
    /// The test plan wizard builds its greater-than pickup searches with as many current sources
    /// as this value (three, one a phase).
    /// </summary>
    public enum EGRTPickupSearchMethod
    {
        GreaterThanForPickup = 3
    }
}
