namespace Obsaro.ETAModel
{
    /// <summary>
    /// CBStatus indicates if the breaker is Open or Closed
    /// </summary>
    public enum ECBStatus
    {
        
        /// <summary>
        /// Values are 5 and 6, not 0 and 1, so a default-initialised field holds 0, which is
        /// neither Closed nor Open.
        /// </summary>
        Closed = 5,
        Open = 6
        
    }
}
