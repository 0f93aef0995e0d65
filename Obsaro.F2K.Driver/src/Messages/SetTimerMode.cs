using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetTimerMode", "1.0.0.0")]
	internal class SetTimerMode : MessageData
	{
		
		private const short cCommandCode = 14;
		
		private const string cDescription = "Set Timer Mode";

		public SetTimerMode() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetTimerMode(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.ETimerModes TimerMode
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.TimerModesConverter.ToSymbol(this.TimerMode);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
