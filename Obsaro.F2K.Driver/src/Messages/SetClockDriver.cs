using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetClockDriver", "1.0.0.0")]
	internal class SetClockDriver : MessageData
	{
		
		private const short cCommandCode = 17;
		
		private const string cDescription = "Set Clock Driver";

		public SetClockDriver() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetClockDriver(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.EClockDrivers ClockDriver
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.ClockDriversConverter.ToSymbol(this.ClockDriver);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
