namespace Obsaro.F6.Model
{
    /// <summary>
    /// Transition targets of a response test point's states, as the test set numbers them.
    /// </summary>
    public enum EResponsePointState : short
    {
        /// <summary>
        /// Stops the timer and makes the state the final one.
        /// </summary>
        TestComplete = -4,
    } // enum EResponsePointState
}
