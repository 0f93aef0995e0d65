using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetAmplitude", "1.0.0.0")]
	internal class SetAmplitude : MessageData
	{
		
		private const short cCommandCode = 1;
		
		private const string cDescription = "Set Amplitude";
		
		public SetAmplitude() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetAmplitude(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Amplitude
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Amplitude.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
