namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the states a notification can be in.
    /// </summary>
    public enum ENotificationtStatus
    {
          /// <summary>
          /// Initiated is the zero value, so a new or unset status reads as Initiated.
          /// </summary>
          Initiated
        , OnHold
        , Rejected
        , Completed
    }
}
