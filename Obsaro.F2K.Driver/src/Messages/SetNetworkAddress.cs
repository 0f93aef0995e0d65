using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetNetworkAddress", "1.0.0.0")]
	internal class SetNetworkAddress : MessageData
	{
		
		private const short cCommandCode = 23;
		
		private const string cDescription = "Set Network Address";
		
		public SetNetworkAddress() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetNetworkAddress(string message) : base(cCommandCode, cDescription)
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
