using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Command an F6150 to run a previously loaded transient configuration.
	/// </summary>
	public class TransientRunTransient : F6ProtocolBase
	{
		/// <summary>
		/// Request to run, end, or pause the test. The end command has a delay built into it 
		/// (maximum of 1.8 seconds) which allows the test set to send back a mimic of the post fault
		/// behavior ( over drive, zero, hold, release) - if so configured in the EnerVista
		/// Protest software. In contrast, the pause command instantaneously sets the test set
		/// to the outputs specified.
		/// </summary>
		public EPtRunControl RunControl;

		/// <summary>
		/// Current time of the device under test.
		/// </summary>
		public TimeSpan TimeOfDay;

        public ETrError Error;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientRunTransient;
			}
		}

		/// <summary>
		/// Only the hours, minutes and seconds of TimeOfDay are sent, each as a short. Days and
		/// milliseconds are dropped, so 1.02:03:04.5 is sent as 2, 3, 4.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
                "RunControl", RunControl,
                "Hours", (short)TimeOfDay.Hours,
                "Minutes", (short)TimeOfDay.Minutes,
                "Seconds", (short)TimeOfDay.Seconds
				);
		}

		/// <summary>
		/// The reply holds only a short error code.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
		}
	}
}
