namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Gets the timers after the Transient result is complete
    ///</summary>
    public class TransientGetTimers : ProtestGetTimers
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientGetTimers; }
        }
    }
}
