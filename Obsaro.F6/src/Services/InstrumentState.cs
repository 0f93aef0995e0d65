using System;

namespace Obsaro.F6.Services
{
	public class InstrumentStateChangedEventArgs : EventArgs
	{
		private FInstrument.InstrumentState _NewInstrumentState;

		/// <summary>
		/// Get or set the new state
		/// </summary>
		public FInstrument.InstrumentState NewInstrumentState
		{
			get { return _NewInstrumentState; }
			set { _NewInstrumentState = value; }
		}

	}

	/// <summary>
	/// Provides data for the BatteryOn event.
	/// </summary>
	public class BatteryOnEventArgs : EventArgs
	{
		private int _VoltageSetting;

		/// <summary>
		/// Gets or sets the voltage setting.
		/// </summary>
		public int VoltageSetting
		{
			get { return _VoltageSetting; }
			set { _VoltageSetting = value; }
		}
	}

	/// <summary>
	/// Provides data for the DisplayBatteryStatus event.
	/// </summary>
	public class DisplayBatteryStatusEventArgs : EventArgs
	{
		private double _BatteryVoltage;

		/// <summary>
		/// Initializes a new instance of the DisplayBatteryStatusEventArgs class.
		/// </summary>
		/// <param name="batteryVoltage">Battery voltage.</param>
		public DisplayBatteryStatusEventArgs(double batteryVoltage)
		{
			// The value is stored as given, with no range check.
			this._BatteryVoltage = batteryVoltage;
		}

		/// <summary>
		/// Gets the battery voltage (not validated).
		/// </summary>
		public double BatteryVoltage
		{
			get
			{
				return this._BatteryVoltage;
			}
		}
	}

	/// <summary>
	/// Carries the new recording state and the number of samples recorded so far.
	/// </summary>
	public class RecordingStateChangedEventArgs : EventArgs
	{
		private FInstrument.RecordingState _NewRecordingState;
		private int _SamplesRecorded;

		/// <summary>
		/// Get or set the new state
		/// </summary>
		public FInstrument.RecordingState NewRecordingState
		{
			get { return _NewRecordingState; }
			set { _NewRecordingState = value; }
		}

		public int SamplesRecorded
		{
			get { return _SamplesRecorded; }
			set { _SamplesRecorded = value; }
		}

	}

	/// <summary>
	/// The current state is passed as a raw integer, with no enum mapping applied here.
	/// </summary>
	public class SSimulStateChangedEventArgs : EventArgs
	{
		private int m_iCurrentState;

		public int SSimulCurrentState
		{
			get { return m_iCurrentState; }
			set { m_iCurrentState = value; }
		}

	}

	/// <summary>
	/// Reports playback progress as the current signal index and sample index.
	/// </summary>
	public class PlaybackStateChangedEventArgs : EventArgs
	{
		private int m_iCurrentSignal;
		private int m_iCurrentSample;

		public int CurrentSignal
		{
			get { return m_iCurrentSignal; }
			set { m_iCurrentSignal = value; }
		}

		public int CurrentSample
		{
			get { return m_iCurrentSample; }
			set { m_iCurrentSample = value; }
		}

	}


	public class OnlineChangedEventArgs : EventArgs
	{
		private bool _OnlineStatus;

		/// <summary>
		/// Determines if online.
		/// </summary>
		public bool OnlineStatus
		{
			get { return _OnlineStatus; }
			set { _OnlineStatus = value; }
		}

	}

}
