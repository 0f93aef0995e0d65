using System;
using System.CodeDom.Compiler;
namespace Obsaro.F2K.Driver.Messages
{
	[GeneratedCode("Obsaro.F2K.Driver.Messages.BatteryStatusRequest", "1.0.0.0")]
	internal class BatteryStatusRequest : MessageData
	{
		
		private const short cCommandCode = 4105;
		
		private const string cDescription = "Battery Status Request";
		
		public bool IsTurnedOn
		{
			get
			{
				bool result;
				if (this.State == "ON")
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
		
		internal override string Description
		{
			get
			{
				string format = "[Amplitude: {0}, State: {1}]";
				return base.Description + string.Format(format, this.Amplitude, this.State);
			}
			set
			{
				base.Description = value;
			}
		}
		
		public BatteryStatusRequest() : base(cCommandCode, cDescription)
		{
		}
		
		internal BatteryStatusRequest(string message) : base(cCommandCode, cDescription)
		{
			this.ParseData(message);
		}
		
		private void ParseData(string message)
		{
			string value = message.Substring(14, 4);
			this.Amplitude = Convert.ToInt16(value, 16);
			value = message.Substring(18, 2);
			this.State = value;
		}
		
		internal short Amplitude
		{
			get;
			set;
		}
		
		internal string State
		{
			get;
			set;
		}
		
		protected override string ParametersToString()
		{
			return string.Empty;
		}
		
		internal override string OutputToString()
		{
			return string.Empty + this.Amplitude.ToString("X").PadLeft(4, '0') + this.State;
		}
	}
}
