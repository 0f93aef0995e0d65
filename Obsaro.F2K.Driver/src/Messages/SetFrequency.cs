using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetFrequency", "1.0.0.0")]
	internal class SetFrequency : MessageData
	{
		
		private const short cCommandCode = 3;
		
		private const string cDescription = "Set Frequency";
		
		public SetFrequency() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetFrequency(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Frequency
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Frequency.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
