using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.DeltaFrequency", "1.0.0.0")]
	internal class DeltaFrequency : MessageData
	{
		
		private const short cCommandCode = 6;
		
		private const string cDescription = "Delta Frequency";
		
		public DeltaFrequency() : base(cCommandCode, cDescription)
		{
		}
		
		internal DeltaFrequency(string message) : base(cCommandCode, cDescription)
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
