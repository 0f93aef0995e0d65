using System;
using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.CompleteRequest", "1.0.0.0")]
	internal class CompleteRequest : MessageData
	{
		
		private const short cCommandCode = 4096;
		
		private const string cDescription = "Complete Request";
		
		public ushort? ForcedCompletionCode
		{
			get;
			set;
		}
		
		public bool DoNotUseForSequencing
		{
			get;
			set;
		}
		
		internal override string Description
		{
			get
			{
				return base.Description + " [Completion Code: " + this.CompletionCode.ToString("X").PadLeft(4, '0') + "]";
			}
			set
			{
				base.Description = value;
			}
		}
		
		public string Label
		{
			get;
			set;
		}

		public CompleteRequest() : base(cCommandCode, cDescription)
		{
		}
		
		internal CompleteRequest(string message) : base(cCommandCode, cDescription)
		{
			this.ParseData(message);
		}
		
		private void ParseData(string message)
		{
			string value = message.Substring(14, 4);
			this.CompletionCode = Convert.ToUInt16(value, 16);
		}
		
		internal ushort CompletionCode
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty + this.CompletionCode.ToString("X").PadLeft(4, '0');
		}
		
		internal override string OutputToString()
		{
			return string.Empty + this.CompletionCode.ToString("X").PadLeft(4, '0');
		}
	}
}
