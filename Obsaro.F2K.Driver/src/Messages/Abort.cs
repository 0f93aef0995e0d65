using Obsaro.F2K.Driver;
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.Abort", "1.0.0.0")]
	internal class Abort : MessageData
	{
		
		private const short cCommandCode = 26;
		
		private const string cDescription = "Abort";
		
		public Abort() : base(cCommandCode, cDescription)
		{
		}
		
		internal Abort(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal EAbortConditions Condition
		{
			get;
			set;
		}
		
		internal EAbortTypes AbortType
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + AbortConditionsConverter.ToSymbol(this.Condition) + AbortTypesConverter.ToSymbol(this.AbortType);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
