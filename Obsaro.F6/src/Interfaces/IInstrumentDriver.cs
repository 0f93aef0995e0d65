using System;
using Obsaro.F6.Model;
using Obsaro.F6.Services;

namespace Obsaro.F6.Interfaces
{
	/// <summary>
	/// A driver for an instrument that is loaded at run time (Obsaro.F2K.Driver.F2KDriver), through
	/// which FInstrument2253 connects, runs tests and switches the battery.
	/// </summary>
	public interface IInstrumentDriver
	{
		/// <summary> The serial port, e.g. "COM2". </summary>
		string ComPort { get; set; }

		/// <summary> True when the instrument answers with its configuration. </summary>
		bool IsConnected { get; }

		/// <summary> The model, e.g. "2253", or empty when not connected. </summary>
		string Model { get; }

		/// <summary> The firmware revision, or empty when not connected. </summary>
		string Revision { get; }

		/// <summary> The instrument's configuration as text (its sources and options). </summary>
		string Configuration { get; }

		/// <summary> Runs the test; true if it ran. </summary>
		bool Run(RunnableTestBase test, TestRunner runner);

		/// <summary> Turns the battery on at the voltage in volts. </summary>
		void TurnBatteryOn(short voltage);

		void TurnBatteryOff();

		/// <summary> The satellite clock's time, or null when none is available. </summary>
		DateTime? GetSatelliteTime();

		bool HasSatelliteOption { get; }
	}
}
