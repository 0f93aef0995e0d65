using System;
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Messages
{
	/// <summary>
	/// This is a data structure we use to help
	/// in responding to the Test Configuration
	/// Message request.  This structure contains
	/// the data the TST sends on each box that
	/// is currently online.
	/// </summary>
	public class BoxConfigurationInformation
	{
		/// <summary>
		/// Device Number
		/// </summary>
		public short DeviceNumber { get; set; }
		/// <summary>
		/// Revision Number
		/// </summary>
		public short RevisionNumber { get; set; }
		/// <summary>
		/// Options
		/// </summary>
		public short Options { get; set; }
		/// <summary>
		/// Source 1 Waveform Type
		/// </summary>
		public short Source1WaveformType { get; set; }
		/// <summary>
		/// Source 2 Waveform Type
		/// </summary>
		public short Source2WaveformType { get; set; }
		/// <summary>
		/// Source 1 Waveform Checksum
		/// </summary>
		public int Source1WaveformChecksum { get; set; }
		/// <summary>
		/// Source 2 Waveform Checksum
		/// </summary>
		public int Source2WaveformChecksum { get; set; }
		/// <summary>
		/// Number of Logical Names
		/// </summary>
		public short NumberOfLogicalNames { get; set; }
		/// <summary>
		/// Logical Names
		/// </summary>
		public TwoCharacterCollection LogicalNames { get; set; }
	}
}
