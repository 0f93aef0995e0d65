/*
 * A handler receives a list of output messages and answers whether to continue, abort or fail.
 */
#region References

using System.Collections.Generic;
using Obsaro.F2K.Driver.Messages;
#endregion

namespace Obsaro.F2K.Driver.Model.Sequencing
	{
	internal delegate PacketOutputNextAction HandlePacketOutput(List<MessageBase> output);

	internal enum PacketOutputNextAction
		{
		Continue,
		Abort,
		Fail
		}
	}
