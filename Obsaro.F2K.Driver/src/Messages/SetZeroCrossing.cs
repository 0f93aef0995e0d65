using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetZeroCrossing", "1.0.0.0")]
	internal class SetZeroCrossing : MessageData
	{
		
		private const short cCommandCode = 18;
		
		private const string cDescription = "Set Zero Crossing";

		public SetZeroCrossing() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetZeroCrossing(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal Obsaro.F2K.Driver.Enumerations.EZeroCrossingSynchronization ZeroCrossingSynchronization
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + Obsaro.F2K.Driver.Converters.ZeroCrossingSynchronizationConverter.ToSymbol(this.ZeroCrossingSynchronization);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
