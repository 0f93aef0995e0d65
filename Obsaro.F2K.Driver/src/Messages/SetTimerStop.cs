using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetTimerStop", "1.0.0.0")]
	internal class SetTimerStop : MessageData
	{
		
		private const short cCommandCode = 12;
		
		private const string cDescription = "Set Timer Stop";

		public SetTimerStop() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetTimerStop(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal string StopCondition
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.StopCondition;
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
