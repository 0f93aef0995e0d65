using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSystemOutput", "1.0.0.0")]
	internal class SetSystemOutput : MessageData
	{
		
		private const short cCommandCode = 16;
		
		private const string cDescription = "Set System Output";

		public SetSystemOutput() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSystemOutput(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.EOutputStates OutputState
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.OutputStatesConverter.ToSymbol(this.OutputState);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
