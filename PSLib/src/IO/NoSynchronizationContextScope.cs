namespace Obsaro.PSLib.IO
{
	using System;
	using System.Threading;

	/// <summary>
	/// Takes the thread's synchronization context away for a synchronous web service call and gives it back after.
	/// Under Mono the HTTP client behind a WCF call posts its continuations to the caller's context; on the UI thread
	/// (which waits for the answer) that post never runs and the call hangs.
	/// </summary>
	public sealed class NoSynchronizationContextScope : IDisposable
	{
		private readonly SynchronizationContext m_oSaved;

		public NoSynchronizationContextScope()
		{
			m_oSaved = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
		}

		public void Dispose()
		{
			SynchronizationContext.SetSynchronizationContext(m_oSaved);
		}
	}
}
