using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetPhase", "1.0.0.0")]
	internal class SetPhase : MessageData
	{
		
		private const short cCommandCode = 2;
		
		private const string cDescription = "Set Phase";
		
		public SetPhase() : base(2, "Set Phase")
		{
		}
		
		internal SetPhase(string message) : base(2, "Set Phase")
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
