using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.DeltaPhase", "1.0.0.0")]
	internal class DeltaPhase : MessageData
	{
		
		private const short cCommandCode = 5;
		
		private const string cDescription = "Delta Phase";
		
		public DeltaPhase() : base(cCommandCode, cDescription)
		{
		}
		
		internal DeltaPhase(string message) : base(cCommandCode, cDescription)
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
