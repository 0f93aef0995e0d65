using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SetRange", "1.0.0.0")]
	internal class SetRange : MessageData
	{
		
		private const short cCommandCode = 8;
		
		private const string cDescription = "Set Range";
		
		public SetRange() : base(cCommandCode, cDescription)
		{
		}
		
		internal SetRange(string message) : base(cCommandCode, cDescription)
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
