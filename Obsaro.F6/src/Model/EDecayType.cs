namespace Obsaro.F6.Model
{
    ///<summary>Determines the decay type of an SignalGenerator.</summary>
    public enum EDecayType : int
    {
        /// <summary>
        /// EXP(-x)A
        /// </summary>
        Exponential = 0,
        /// <summary>
        /// e^a-k(x) = e^-k(x)e^a
        /// </summary>
        Linear = 1
    } // enum EDecayType
} // namespace Obsaro.F6.Model
