using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetExternalEvent", "1.0.0.0")]
	internal class SetExternalEvent : MessageData
	{
		
		private const short cCommandCode = 13;
		
		private const string cDescription = "Set External Event";
		
		public SetExternalEvent() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetExternalEvent(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.EExternalEvents ExternalEvent
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.ExternalEventsConverter.ToSymbol(this.ExternalEvent);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
