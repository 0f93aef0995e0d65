using System;


namespace Obsaro.ProTesT.Common
{
	public class ObsaroException : Exception
	{
		/// <summary>
		/// The message and the inner exception are handed to the base exception unchanged.
		/// </summary>
		public ObsaroException(string errorMsg, Exception exception) : base(errorMsg, exception) {}
	}


	/// <summary>
	/// Exception indicates that the specific Sybase driver is missing from the machine.
	/// </summary>
	public class Sybase12DriverMissingException : ObsaroException
	{
		/// <summary>
		/// No message or inner exception is given, so the exception type alone identifies the
		/// failure.
		/// </summary>
		public Sybase12DriverMissingException() : base(null, null) {}
	}
}
