using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSystemMode", "1.0.0.0")]
	internal class SetSystemMode : MessageData
	{
		
		private const short cCommandCode = 0;
		
		private const string cDescription = "Set System Mode";
		
		public SetSystemMode() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSystemMode(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.ESystemModes Mode
		{
			get;
			set;
		}

		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.SystemModesConverter.ToSymbol(this.Mode);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
