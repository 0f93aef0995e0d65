using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetHarmonic", "1.0.0.0")]
	internal class SetHarmonic : MessageData
	{
		
		private const short cCommandCode = 7;
		
		private const string cDescription = "Set Harmonic";
		
		public SetHarmonic() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetHarmonic(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Harmonic
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Harmonic.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
