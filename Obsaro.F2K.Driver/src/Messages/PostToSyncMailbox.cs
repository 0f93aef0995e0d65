using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.PostToSyncMailbox", "1.0.0.0")]
	internal class PostToSyncMailbox : MessageData
	{
		
		private const short cCommandCode = 30;
		
		private const string cDescription = "Post to Synch mailbox";
		
		public PostToSyncMailbox() : base(cCommandCode, cDescription)
		{
		}
		
		internal PostToSyncMailbox(string message) : base(cCommandCode, cDescription)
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
