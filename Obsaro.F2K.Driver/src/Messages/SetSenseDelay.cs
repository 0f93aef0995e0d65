using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSenseDelay", "1.0.0.0")]
	internal class SetSenseDelay : MessageData
	{
		
		private const short cCommandCode = 19;
		
		private const string cDescription = "Set Sense Delay";

		public SetSenseDelay() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSenseDelay(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Delay
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Delay.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
