using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetBaseFrequency", "1.0.0.0")]
	internal class SetBaseFrequency : MessageData
	{
		
		private const short cCommandCode = 27;
		
		private const string cDescription = "Set Base Frequency";
		
		public SetBaseFrequency() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetBaseFrequency(string message) : base(cCommandCode, cDescription)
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
