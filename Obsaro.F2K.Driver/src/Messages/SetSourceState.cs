using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSourceState", "1.0.0.0")]
	internal class SetSourceState : MessageData
	{
		
		private const short cCommandCode = 15;
		
		private const string cDescription = "Set Source State";

		public SetSourceState() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSourceState(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.ESourceStates SourceState
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.SourceStatesConverters.ToSymbol(this.SourceState);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
