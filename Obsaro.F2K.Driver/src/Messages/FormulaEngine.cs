namespace Obsaro.F2K.Driver.Messages
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Obsaro.F2K.IO;
	using Obsaro.F2K.Driver.Converters;
	using Obsaro.F2K.Driver.Enumerations;
	using Collections = Obsaro.F2K.Driver.Collections;

	/// <summary>
	/// Adjusts the slave IPs.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.AdjustSlaveIPs", "1.0.0.0")]
	internal class AdjustSlaveIPs : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 31;
		private const string cDescription = "Adjust Slave IPs.";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public AdjustSlaveIPs()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal AdjustSlaveIPs(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal string DeltaIPs { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.DeltaIPs;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// This command handler will Fault Rotate
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.FaultRotate", "1.0.0.0")]
	internal class FaultRotate : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 32;
		private const string cDescription = "Fault Rotate";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public FaultRotate()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal FaultRotate(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// This command handler will Send Wye Fault Data
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SendWyeFaultData", "1.0.0.0")]
	internal class SendWyeFaultData : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 33;
		private const string cDescription = "Send Wye Fault Data";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SendWyeFaultData()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SendWyeFaultData(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of SetFaultData.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetFaultData", "1.0.0.0")]
	internal class SetFaultData : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 34;
		private const string cDescription = "Set Fault Data";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetFaultData()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetFaultData(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of SendFaultInitial.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SendFaultInitial", "1.0.0.0")]
	internal class SendFaultInitial : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 35;
		private const string cDescription = "Send Fault Initial";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SendFaultInitial()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SendFaultInitial(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of SetFaultInitial.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetFaultInitial", "1.0.0.0")]
	internal class SetFaultInitial : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 36;
		private const string cDescription = "Set Fault Initial";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetFaultInitial()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetFaultInitial(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of ClockFaultData.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.ClockFaultData", "1.0.0.0")]
	internal class ClockFaultData : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 37;
		private const string cDescription = "Clock Fault Data";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public ClockFaultData()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal ClockFaultData(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Checks the Protest revision number.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.CheckProtestRevisionNumber", "1.0.0.0")]
	internal class CheckProtestRevisionNumber : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 38;
		private const string cDescription = "Check Protest Revision number";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public CheckProtestRevisionNumber()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal CheckProtestRevisionNumber(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal short Revision { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.Revision.ToString("X").PadLeft(4, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetTWGLowpassFilterBandwith", "1.0.0.0")]
	internal class SetTWGLowpassFilterBandwith : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 39;
		private const string cDescription = "Set TWG Lowpass Filter Bandwidth";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetTWGLowpassFilterBandwith()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetTWGLowpassFilterBandwith(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal short FilterEnabled { get; set; }

		internal int FilterBandwidth { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.FilterEnabled.ToString("X").PadLeft(4, '0') +
					this.FilterBandwidth.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetWaveformParameters", "1.0.0.0")]
	internal class SetWaveformParameters : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 40;
		private const string cDescription = "Set Waveform Parameters";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetWaveformParameters()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetWaveformParameters(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal Obsaro.F2K.Driver.Helpers.String64 TransientTestId { get; set; }

		internal int SampleCount { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.TransientTestId.ToString() + this.SampleCount.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetSampleRate", "1.0.0.0")]
	internal class SetSampleRate : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 41;
		private const string cDescription = "Set Sample Rate";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetSampleRate()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetSampleRate(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int SampleRate { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.SampleRate.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetSourcingParameters", "1.0.0.0")]
	internal class SetSourcingParameters : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 42;
		private const string cDescription = "Set Sourcing Parameters";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetSourcingParameters()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetSourcingParameters(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int StartSample { get; set; }

		internal int LastSample { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.StartSample.ToString("X").PadLeft(8, '0') +
					this.LastSample.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetTimerStartSample", "1.0.0.0")]
	internal class SetTimerStartSample : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 43;
		private const string cDescription = "Set Timer Start Sample";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetTimerStartSample()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetTimerStartSample(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int StartSample { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.StartSample.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SelectTransientTestToPlay", "1.0.0.0")]
	internal class SelectTransientTestToPlay : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 44;
		private const string cDescription = "Select Transient Test to Play";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SelectTransientTestToPlay()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SelectTransientTestToPlay(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetTWGStartRegister", "1.0.0.0")]
	internal class SetTWGStartRegister : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 46;
		private const string cDescription = "Set TWG Start Register";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetTWGStartRegister()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetTWGStartRegister(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int StartSample { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.StartSample.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetTWGPhaseRegister", "1.0.0.0")]
	internal class SetTWGPhaseRegister : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 47;
		private const string cDescription = "Set TWG Phase Register";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetTWGPhaseRegister()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetTWGPhaseRegister(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int PhaseSample { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.PhaseSample.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetSatellitePosition", "1.0.0.0")]
	internal class SetSatellitePosition : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 48;
		private const string cDescription = "Set Satellite Position";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetSatellitePosition()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetSatellitePosition(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetSatelliteGPSUTCMode", "1.0.0.0")]
	internal class SetSatelliteGPSUTCMode : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 49;
		private const string cDescription = "Set Satellite GPS/UTC Mode";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetSatelliteGPSUTCMode()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetSatelliteGPSUTCMode(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetSatelliteTimeZone", "1.0.0.0")]
	internal class SetSatelliteTimeZone : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 50;
		private const string cDescription = "Set Satellite Time Zone";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetSatelliteTimeZone()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetSatelliteTimeZone(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetAmplitude32", "1.0.0.0")]
	internal class SetAmplitude32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 51;
		private const string cDescription = "Set Amplitude 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetAmplitude32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetAmplitude32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int Amplitude { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.Amplitude.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetFrequency32", "1.0.0.0")]
	internal class SetFrequency32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 52;
		private const string cDescription = "Set Frequency 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetFrequency32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetFrequency32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int Frequency { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.Frequency.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.DeltaAmplitude32", "1.0.0.0")]
	internal class DeltaAmplitude32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 53;
		private const string cDescription = "Delta Amplitude 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public DeltaAmplitude32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal DeltaAmplitude32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.DeltaFrequency32", "1.0.0.0")]
	internal class DeltaFrequency32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 54;
		private const string cDescription = "Delta Frequency 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public DeltaFrequency32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal DeltaFrequency32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.FindAmplitude32Range", "1.0.0.0")]
	internal class FindAmplitude32Range : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 55;
		private const string cDescription = "Find Amplitude 32 Range";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public FindAmplitude32Range()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal FindAmplitude32Range(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal int Amplitude { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.Amplitude.ToString("X").PadLeft(8, '0');
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetFaultData32", "1.0.0.0")]
	internal class SetFaultData32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 56;
		private const string cDescription = "Set Fault Data 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetFaultData32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetFaultData32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetFaultInitial32", "1.0.0.0")]
	internal class SetFaultInitial32 : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 57;
		private const string cDescription = "Set Fault Initial 32";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetFaultInitial32()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetFaultInitial32(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of SetLogicOutputMode.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SetLogicOutputMode", "1.0.0.0")]
	internal class SetLogicOutputMode : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 58;
		private const string cDescription = "Set Logic Output Mode";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SetLogicOutputMode()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SetLogicOutputMode(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal ELogicalOutputModes LogicOutputMode { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + LogicalOutputModesConverter.ToSymbol(this.LogicOutputMode);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of ReplaceLogicOutput.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.ReplaceLogicOutput", "1.0.0.0")]
	internal class ReplaceLogicOutput : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 59;
		private const string cDescription = "Replace Logic Output";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public ReplaceLogicOutput()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal ReplaceLogicOutput(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal short NumberOfOutputBits { get; set; }

		internal Obsaro.F2K.Driver.Collections.IntegerMask OutputMask { get; set; }

		internal Obsaro.F2K.Driver.Collections.IntegerMask OutputState { get; set; }

		#endregion

		#region Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.NumberOfOutputBits.ToString("X").PadLeft(4, '0') +
				this.OutputMask.ToString() + this.OutputState.ToString();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of ToggleLogicOutput.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.ToggleLogicOutput", "1.0.0.0")]
	internal class ToggleLogicOutput : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 60;
		private const string cDescription = "Toggle Logic Output";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public ToggleLogicOutput()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal ToggleLogicOutput(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Properties

		internal short NumberOfOutputBits { get; set; }

		internal Obsaro.F2K.Driver.Collections.IntegerMask OutputMask { get; set; }

		#endregion

		#region Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty + this.NumberOfOutputBits.ToString("X").PadLeft(4, '0') + this.OutputMask.ToString();
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Description of SenseRequest.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SenseRequest", "1.0.0.0")]
	internal class SenseRequest : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 4097;
		private const string cDescription = "Sense Request";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SenseRequest()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SenseRequest(string message)
			: base(cCommandCode, cDescription)
		{
		}

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// This command requests the System Configuration
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Obsaro.F2K.Driver.Messages.SystemConfigurationRequest", "1.0.0.0")]
	internal class SystemConfigurationRequest : Obsaro.F2K.Driver.Messages.MessageData
	{
		#region Private_Const_Fields

		private const short cCommandCode = 4098;
		private const string cDescription = "System Configuration Request";

		#endregion

		#region Constructors

		[System.Diagnostics.DebuggerNonUserCode]
		public SystemConfigurationRequest()
			: base(cCommandCode, cDescription)
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal SystemConfigurationRequest(string message)
			: base(cCommandCode, cDescription)
		{
			this.ParseData(message);
		}

		#endregion

		#region Private Methods

		private void ParseData(string message)
		{
			// Obtain the Number Of Boxes from the response
			string hexString = message.Substring(14, 4);
			this.NumberOfBoxes = System.Convert.ToInt16(hexString, 16);

			// Obtain the Device Number from the response
			hexString = message.Substring(18, 4);
			this.DeviceNumber = System.Convert.ToInt16(hexString, 16);

			// Obtain the Revision Number from the response
			hexString = message.Substring(22, 4);
			this.RevisionNumber = System.Convert.ToInt16(hexString, 16);

			// Obtain the Options from the response
			hexString = message.Substring(26, 4);
			this.Options = System.Convert.ToInt16(hexString, 16);

			// Obtain the Number Of Logical Names from the response
			hexString = message.Substring(30, 4);
			this.NumberOfLogicalNames = System.Convert.ToInt16(hexString, 16);

			// Obtain the Logical Names from the response
			hexString = message.Substring(34, 2 * this.NumberOfLogicalNames);
			this.LogicalNameForEachSource = new Obsaro.F2K.Driver.Collections.TwoCharacterCollection(hexString);

			// The box data starts at the first device number
			int scopeIndex = 18;

			// This list will hold all the boxes and their properties
			this.Boxes = new System.Collections.Generic.List<Box>((int)this.NumberOfBoxes);
			for (int boxIndex = 0; boxIndex < this.NumberOfBoxes; boxIndex++)
			{
				Box box = new Box();

				// Obtain the Device Number from the response
				hexString = message.Substring(scopeIndex, 4);
				box.DeviceNumber = System.Convert.ToInt16(hexString, 16);
				scopeIndex += hexString.Length;

				// Obtain the Revision Number from the response
				hexString = message.Substring(scopeIndex, 4);
				box.RevisionNumber = System.Convert.ToInt16(hexString, 16);
				scopeIndex += hexString.Length;

				// Obtain the Options from the response
				hexString = message.Substring(scopeIndex, 4);
				box.Options = System.Convert.ToInt16(hexString, 16);
				scopeIndex += hexString.Length;

				// Obtain the Number Of Logical Names from the response
				hexString = message.Substring(scopeIndex, 4);
				box.NumberOfLogicalNames = System.Convert.ToInt16(hexString, 16);
				scopeIndex += hexString.Length;

				// Obtain the Logical Names from the response
				hexString = message.Substring(scopeIndex, 2 * box.NumberOfLogicalNames);
				box.LogicalNameForEachSource = new Obsaro.F2K.Driver.Collections.TwoCharacterCollection(hexString);
				scopeIndex += hexString.Length;

				this.Boxes.Add(box);
			}
		}

		#endregion

		#region Properties

		internal short NumberOfBoxes { get; set; }

		internal short DeviceNumber { get; set; }

		internal short RevisionNumber { get; set; }

		internal short Options { get; set; }

		internal short NumberOfLogicalNames { get; set; }

		internal Obsaro.F2K.Driver.Collections.TwoCharacterCollection LogicalNameForEachSource { get; set; }

		#endregion

		#region Overriden Methods

		[System.Diagnostics.DebuggerNonUserCode]
		protected override string ParametersToString()
		{
			return string.Empty;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		internal override string OutputToString()
		{
			return string.Empty + this.NumberOfBoxes.ToString("X").PadLeft(4, '0') +
					this.DeviceNumber.ToString("X").PadLeft(4, '0') +
					this.RevisionNumber.ToString("X").PadLeft(4, '0') +
					this.Options.ToString("X").PadLeft(4, '0') +
					this.NumberOfLogicalNames.ToString("X").PadLeft(4, '0') +
					this.LogicalNameForEachSource.ToString();
		}

		#endregion

		#region Class

		public class Box
		{
			public int NumberOfLogicalNames { get; set; }

			public Obsaro.F2K.Driver.Collections.TwoCharacterCollection LogicalNameForEachSource { get; set; }

			public short Options { get; set; }

			public short DeviceNumber { get; set; }

			public short RevisionNumber { get; set; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// List that contains all the boxes and their properties
		/// </summary>
		public System.Collections.Generic.List<Box> Boxes { get; set; }

		[SuppressMessage("Microsoft.Maintainability", "CA1521:UseMyMemberInsteadOfSystemTypeOf", Justification = "Method overriden for debugging purposes.")]
		internal override string Description
		{
			get
			{
				string strFormat = "Number of boxes: {0}, Device number: {1}, Revision number: {2}, Options: {3}, Logical names: {4}]";
				return base.Description +
					string.Format(strFormat, this.NumberOfBoxes, this.DeviceNumber,
					this.RevisionNumber, this.Options.ToString("X").PadLeft(4, '0'), this.LogicalNameForEachSource);
			}
			set
			{
				base.Description = value;
			}
		}

		#endregion
	}
}
