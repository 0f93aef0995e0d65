using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetTimerStart", "1.0.0.0")]
	internal class SetTimerStart : MessageData
	{
		
		private const short cCommandCode = 11;
		
		private const string cDescription = "Set Timer Start";
		
		public SetTimerStart() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetTimerStart(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.ETimerStartConditions StartCondition
		{
			get;
			set;
		}

		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.TimerStartConditionsConverter.ToSymbol(this.StartCondition);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
