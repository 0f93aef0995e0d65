using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// This function returns all of the timer results for the previous transient test regardless
	/// of whether the test was stopped, ended, complete, 1 second elapsed or time ran out.
    /// It uses an extended structure to return the timer results.
	/// </summary>
    public class TransientGetTimersExtended : ProtestGetTimersExtended
	{
        /// <summary>
        /// This is a cast view of TimerResults. It holds only after DeserializeResponse has filled
        /// TimerResults with TrTimerResultExtended entries; before that it returns whatever the
        /// base holds.
        /// </summary>
        public TrTimerResultExtended[] TimerResultsTrExtended
        {
            get
            {
                return (TrTimerResultExtended[]) TimerResults;
            }
        }

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
                return EF6CommandNumber.TransientGetTimersExtended;
			}
		}

        override protected void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The base parser is replaced so that every entry is built as the extended timer
            // result type.
            TimerResults = oSerializer.ByteDeserializeArray<TrTimerResultExtended>("TimerResults");
        }
	}
}
