using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.ResetTimer", "1.0.0.0")]
	internal class ResetTimer : MessageData
	{
		
		private const short cCommandCode = 10;
		
		private const string cDescription = "Reset Timer";
		
		public ResetTimer() : base(10, "Reset Timer")
		{
		}
		
		internal ResetTimer(string message) : base(10, "Reset Timer")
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
