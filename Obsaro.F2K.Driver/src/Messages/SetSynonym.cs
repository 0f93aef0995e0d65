using Obsaro.F2K.Driver;
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetSynonym", "1.0.0.0")]
	internal class SetSynonym : MessageData
	{
		
		private const short cCommandCode = 25;
		
		private const string cDescription = "Set Synonym";

		public SetSynonym() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetSynonym(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal ELogicalNames Synonym
		{
			get;
			set;
		}

		protected override string ParametersToString()
		{
			return string.Empty + LogicalNamesConverter.ToSymbol(this.Synonym);
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
