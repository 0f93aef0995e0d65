using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.SelectMaster", "1.0.0.0")]
	internal class SelectMaster : MessageData
	{
		
		private const short cCommandCode = 22;
		
		private const string cDescription = "Select Master";
		
		public SelectMaster() : base(cCommandCode, cDescription)
		{
		}
		
		internal SelectMaster(string message) : base(cCommandCode, cDescription)
		{
		}
		
		internal string BusMasterState
		{
			get;
			set;
		}

		protected override string ParametersToString()
		{
			return string.Empty + this.BusMasterState;
		}
		
		internal override string OutputToString()
		{
			return string.Empty;
		}
	}
}
