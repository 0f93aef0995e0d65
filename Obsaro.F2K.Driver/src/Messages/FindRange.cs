using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.FindRange", "1.0.0.0")]
	internal class FindRange : MessageData
	{
		
		private const short cCommandCode = 9;
		
		private const string cDescription = "Find Range";
		
		public FindRange() : base(cCommandCode, cDescription)
		{
		}
		
		internal FindRange(string message) : base(cCommandCode, cDescription)
		{
		}

		protected override string ParametersToString()
		{
			return string.Empty;
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
