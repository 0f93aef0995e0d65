namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// This function returns all of the timer results for the previous transient test regardless
	/// of whether the test was stopped, ended, completed, etc.
	/// </summary>
    public class TransientGetTimers : ProtestGetTimers
	{
		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
                // Only the command number differs from the base class; the reply is parsed by
                // ProtestGetTimers.
                return EF6CommandNumber.TransientGetTimers;
			}
		}
	}
}
