using System;

namespace Obsaro.Util
{
	/// <summary>
	/// An ProtocolException is a base exception type for all communication errors, including serialization
	/// and bad responses.
	/// </summary>
	public class ProtocolException : Exception
	{
		/// <summary>
		/// Keeps only the message; no inner exception is carried.
		/// </summary>
		public ProtocolException(string sMessage) : base(sMessage) {}
	}
}
