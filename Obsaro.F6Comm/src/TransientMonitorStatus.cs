using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Retrieve "real time" data from the transient run currently in progress. This data is for monitoring
	/// purposes and does not include any data concerning the various timers.
	/// </summary>
	public class TransientMonitorStatus : F6ProtocolBase
	{
		/// <summary>
		/// The run status of the current state executing.
		/// </summary>
		public EPtRunStatus RunStatus;

		/// <summary>
		/// Current sample number in a waveform based test. Returns zero if no waveform is loaded.
		/// </summary>
		public int SampleCount;

		/// <summary>
		/// The amount of time that has passed since the run has started.
		/// </summary>
		public ulong RunTimer;

		/// <summary>
		/// The current output states of the relays.
		/// </summary>
		public ushort LogicOutputs;

		/// <summary>
		/// The active input states of any status inputs to the instrument.
		/// </summary>
		public ushort LogicInputs;

		/// <summary>
		/// List of errors which are reported by the test source during normal test run
		/// </summary>
		public PtSrcError[] SourceErrors;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
            get { return EF6CommandNumber.TransientMonitorStatus;
			}
		}

		/// <summary>
		/// The fields must be read in exactly this order, because each read moves forward in the
		/// reply.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    RunStatus = oSerializer.ByteDeserializeShortEnum<EPtRunStatus>("RunStatus");
		    SampleCount = oSerializer.ByteDeserializeInt("SampleCount");
		    RunTimer = oSerializer.ByteDeserializeUlong("RunTimer");
		    LogicOutputs = oSerializer.ByteDeserializeUshort("LogicOutputs");
		    LogicInputs = oSerializer.ByteDeserializeUshort("LogicInputs");
		    // The source errors come last, so they can take up the rest of the reply.
		    SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
		}
	}
}
