using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.PostToSyncMailbox", "1.0.0.0")]
	internal class PostToSyncMailbox : MessageData
	{
		
		private const short cCommandCode = 30;
		
		private const string cDescription = "Post to Synch mailbox";
		
		public PostToSyncMailbox() : base(30, "Post to Synch mailbox")
		{
		}
		
		internal PostToSyncMailbox(string message) : base(30, "Post to Synch mailbox")
		{
		}
		
		protected override string ParametersToString()
		{
			return string.Empty;
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
