namespace Obsaro.PSLib.UI
{

    /// <summary>
    /// These are the different ratings pulled from the python files.
    /// </summary>
    public enum ERatingLevel
    {
        /// <summary>
        /// Undefined is zero, so an unset rating never reads as a result.
        /// </summary>
        Undefined
      , Fail
      , Warning
      , OK
    }
}
