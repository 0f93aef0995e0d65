using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.Reinitialize", "1.0.0.0")]
	internal class Reinitialize : MessageData
	{
		
		private const short cCommandCode = 21;
		
		private const string cDescription = "Reinitialize";
		
		public Reinitialize() : base(cCommandCode, cDescription)
		{
		}
		
		internal Reinitialize(string message) : base(cCommandCode, cDescription)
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
