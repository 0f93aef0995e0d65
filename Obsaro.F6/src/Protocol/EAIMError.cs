namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// AIM status information.
	/// </summary>
	public enum EAIMError
	{
		/// <summary>
		/// Zero means no error; every other value is a failure.
		/// </summary>
		NoError					=	0,
		RecordingMemoryNotAvailable=1,
		SourceNameNotConfigured	=	2,
		SpecifiedTriggerChannelNotRecorded=3,
		RecordingAborted		=	4
	}
}
