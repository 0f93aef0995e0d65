using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetFrequencyRampRate", "1.0.0.0")]
	internal class SetFrequencyRampRate : MessageData
	{
		
		private const short cCommandCode = 24;
		
		private const string cDescription = "Set Frequency Ramp Rate";
		
		public SetFrequencyRampRate() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetFrequencyRampRate(string message) : base(cCommandCode, cDescription)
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
