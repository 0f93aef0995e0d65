using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetPhase", "1.0.0.0")]
	internal class SetPhase : MessageData
	{
		
		private const short cCommandCode = 2;
		
		private const string cDescription = "Set Phase";
		
		public SetPhase() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetPhase(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Phase
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Phase.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
