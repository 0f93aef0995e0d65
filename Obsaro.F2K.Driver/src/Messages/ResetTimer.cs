using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.ResetTimer", "1.0.0.0")]
	internal class ResetTimer : MessageData
	{
		
		private const short cCommandCode = 10;
		
		private const string cDescription = "Reset Timer";
		
		public ResetTimer() : base(cCommandCode, cDescription)
		{
		}
		
		internal ResetTimer(string message) : base(cCommandCode, cDescription)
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
