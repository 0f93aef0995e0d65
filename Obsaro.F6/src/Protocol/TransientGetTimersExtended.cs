namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Gets the timers after the Transient result is complete
    /// Firmware must be at least 4.06, where 6 could be minor or revision, depending
    /// 
    /// This command returns additional timing information vs the TransientGetTimers command
    ///</summary>
    public class TransientGetTimersExtended : ProtestGetTimersExtended
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientGetTimersExtended; }
        }

        /// <summary>
        /// Reads the Tr-specific extended result type in place of the base result type.
        /// </summary>
        protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
        {
            TimerResults = oSerializer.ByteDeserializeArray<TrTimerResultExtended>("TimerResults");
        }

        public TrTimerResultExtended[] TimerResultsTrExtended
        {
            // The cast holds only after this class's DeserializeResponse has filled TimerResults.
            get { return (TrTimerResultExtended[])TimerResults; }
        }
    }
}
