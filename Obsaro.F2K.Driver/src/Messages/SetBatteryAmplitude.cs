using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetBatteryAmplitude", "1.0.0.0")]
	internal class SetBatteryAmplitude : MessageData
	{
		
		private const short cCommandCode = 29;
		
		private const string cDescription = "Set Battery Amplitude";

		public SetBatteryAmplitude() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetBatteryAmplitude(string message) : base(cCommandCode, cDescription)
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
