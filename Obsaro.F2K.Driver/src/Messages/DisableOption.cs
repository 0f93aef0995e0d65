using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.DisableOption", "1.0.0.0")]
	internal class DisableOption : MessageData
	{
		
		private const short cCommandCode = 28;
		
		private const string cDescription = "Disable Option";

		public DisableOption() : base(cCommandCode, cDescription)
		{
		}
		
		internal DisableOption(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Option
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Option.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
