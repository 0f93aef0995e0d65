using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSenseDuration", "1.0.0.0")]
	internal class SetSenseDuration : MessageData
	{
		
		private const short cCommandCode = 20;
		
		private const string cDescription = "Set Sense Duration";
		
		public SetSenseDuration() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSenseDuration(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal short Duration
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.Duration.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
