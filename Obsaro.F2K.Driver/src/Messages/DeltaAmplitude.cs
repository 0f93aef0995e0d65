using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.DeltaAmplitude", "1.0.0.0")]
	internal class DeltaAmplitude : MessageData
	{
		
		private const short cCommandCode = 4;
		
		private const string cDescription = "Delta Amplitude";
		
		public DeltaAmplitude() : base(cCommandCode, cDescription)
		{
		}
		
		internal DeltaAmplitude(string message) : base(cCommandCode, cDescription)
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
