/*
 * Holds the settings of one macro as plain fields and loads them either from a DataRow, by column
 * position, or from an XmlElement, by named value. Twelve sources each carry name, high, low,
 * amplitude, phase and frequency as text, while a battery and two DC sources each carry name,
 * high, low and amplitude. Timing and sense settings follow, four of them as int and one as char.
 * The row reader moves a shared cursor, Idx, forward one column per value, so the row's column
 * order must match the order of assignments exactly, and ActionConditionCount must be set before
 * that read. Both readers are virtual, so a derived class can extend the load and, for rows,
 * continue from wherever Idx was left.
 */
using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Abstract, so it is only used through a derived class; what it holds is stored values plus
	/// the two protected readers that fill them.
	/// </summary>
	public abstract class MacroDataBase : ConverterBase
	{
		#region Constructors

		/// <summary>
		/// Leaves every field at its initializer: empty strings, Int32.MinValue for the four int
		/// settings, '\0' for UsePrefault and 0 for Idx and the two condition counters.
		/// </summary>
		public MacroDataBase()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Source settings are kept as raw text; neither getter nor setter parses, trims or checks
		/// them, so a frequency stays whatever string the row, the XML or a caller supplied.
		/// </summary>
		public string Source1Name
		{
			get { return _source1Name; }
			set { _source1Name = value; }
		}

		/// <summary>
		/// High and Low are separate strings; nothing in this class compares them or enforces that
		/// High is above Low.
		/// </summary>
		public string Source1High
		{
			get { return _source1High; }
			set { _source1High = value; }
		}

		public string Source1Low
		{
			get { return _source1Low; }
			set { _source1Low = value; }
		}

		public string Source1Amplitude
		{
			get { return _source1Amplitude; }
			set { _source1Amplitude = value; }
		}

		/// <summary>
		/// Phase and Frequency exist only for the twelve numbered sources; the battery and DC
		/// sources have no counterpart, which is why their row blocks are four columns wide instead
		/// of six.
		/// </summary>
		public string Source1Phase
		{
			get { return _source1Phase; }
			set { _source1Phase = value; }
		}

		public string Source1Frequency
		{
			get { return _source1Frequency; }
			set { _source1Frequency = value; }
		}

		public string Source2Name
		{
			get { return _source2Name; }
			set { _source2Name = value; }
		}

		public string Source2High
		{
			get { return _source2High; }
			set { _source2High = value; }
		}

		public string Source2Low
		{
			get { return _source2Low; }
			set { _source2Low = value; }
		}

		public string Source2Amplitude
		{
			get { return _source2Amplitude; }
			set { _source2Amplitude = value; }
		}

		public string Source2Phase
		{
			get { return _source2Phase; }
			set { _source2Phase = value; }
		}

		public string Source2Frequency
		{
			get { return _source2Frequency; }
			set { _source2Frequency = value; }
		}

		public string Source3Name
		{
			get { return _source3Name; }
			set { _source3Name = value; }
		}

		public string Source3High
		{
			get { return _source3High; }
			set { _source3High = value; }
		}

		public string Source3Low
		{
			get { return _source3Low; }
			set { _source3Low = value; }
		}

		public string Source3Amplitude
		{
			get { return _source3Amplitude; }
			set { _source3Amplitude = value; }
		}

		public string Source3Phase
		{
			get { return _source3Phase; }
			set { _source3Phase = value; }
		}

		public string Source3Frequency
		{
			get { return _source3Frequency; }
			set { _source3Frequency = value; }
		}

		public string Source4Name
		{
			get { return _source4Name; }
			set { _source4Name = value; }
		}

		public string Source4High
		{
			get { return _source4High; }
			set { _source4High = value; }
		}

		public string Source4Low
		{
			get { return _source4Low; }
			set { _source4Low = value; }
		}

		public string Source4Amplitude
		{
			get { return _source4Amplitude; }
			set { _source4Amplitude = value; }
		}

		public string Source4Phase
		{
			get { return _source4Phase; }
			set { _source4Phase = value; }
		}

		public string Source4Frequency
		{
			get { return _source4Frequency; }
			set { _source4Frequency = value; }
		}

		public string Source5Name
		{
			get { return _source5Name; }
			set { _source5Name = value; }
		}

		public string Source5High
		{
			get { return _source5High; }
			set { _source5High = value; }
		}

		public string Source5Low
		{
			get { return _source5Low; }
			set { _source5Low = value; }
		}

		public string Source5Amplitude
		{
			get { return _source5Amplitude; }
			set { _source5Amplitude = value; }
		}

		public string Source5Phase
		{
			get { return _source5Phase; }
			set { _source5Phase = value; }
		}

		public string Source5Frequency
		{
			get { return _source5Frequency; }
			set { _source5Frequency = value; }
		}

		public string Source6Name
		{
			get { return _source6Name; }
			set { _source6Name = value; }
		}

		public string Source6High
		{
			get { return _source6High; }
			set { _source6High = value; }
		}

		public string Source6Low
		{
			get { return _source6Low; }
			set { _source6Low = value; }
		}

		public string Source6Amplitude
		{
			get { return _source6Amplitude; }
			set { _source6Amplitude = value; }
		}

		public string Source6Phase
		{
			get { return _source6Phase; }
			set { _source6Phase = value; }
		}

		public string Source6Frequency
		{
			get { return _source6Frequency; }
			set { _source6Frequency = value; }
		}

		public string Source7Name
		{
			get { return _source7Name; }
			set { _source7Name = value; }
		}

		public string Source7High
		{
			get { return _source7High; }
			set { _source7High = value; }
		}

		public string Source7Low
		{
			get { return _source7Low; }
			set { _source7Low = value; }
		}

		public string Source7Amplitude
		{
			get { return _source7Amplitude; }
			set { _source7Amplitude = value; }
		}

		public string Source7Phase
		{
			get { return _source7Phase; }
			set { _source7Phase = value; }
		}

		public string Source7Frequency
		{
			get { return _source7Frequency; }
			set { _source7Frequency = value; }
		}

		public string Source8Name
		{
			get { return _source8Name; }
			set { _source8Name = value; }
		}

		public string Source8High
		{
			get { return _source8High; }
			set { _source8High = value; }
		}

		public string Source8Low
		{
			get { return _source8Low; }
			set { _source8Low = value; }
		}

		public string Source8Amplitude
		{
			get { return _source8Amplitude; }
			set { _source8Amplitude = value; }
		}

		public string Source8Phase
		{
			get { return _source8Phase; }
			set { _source8Phase = value; }
		}

		public string Source8Frequency
		{
			get { return _source8Frequency; }
			set { _source8Frequency = value; }
		}

		public string Source9Name
		{
			get { return _source9Name; }
			set { _source9Name = value; }
		}

		public string Source9High
		{
			get { return _source9High; }
			set { _source9High = value; }
		}

		public string Source9Low
		{
			get { return _source9Low; }
			set { _source9Low = value; }
		}

		public string Source9Amplitude
		{
			get { return _source9Amplitude; }
			set { _source9Amplitude = value; }
		}

		public string Source9Phase
		{
			get { return _source9Phase; }
			set { _source9Phase = value; }
		}

		public string Source9Frequency
		{
			get { return _source9Frequency; }
			set { _source9Frequency = value; }
		}

		public string Source10Name
		{
			get { return _source10Name; }
			set { _source10Name = value; }
		}

		public string Source10High
		{
			get { return _source10High; }
			set { _source10High = value; }
		}

		public string Source10Low
		{
			get { return _source10Low; }
			set { _source10Low = value; }
		}

		public string Source10Amplitude
		{
			get { return _source10Amplitude; }
			set { _source10Amplitude = value; }
		}

		public string Source10Phase
		{
			get { return _source10Phase; }
			set { _source10Phase = value; }
		}

		public string Source10Frequency
		{
			get { return _source10Frequency; }
			set { _source10Frequency = value; }
		}

		public string Source11Name
		{
			get { return _source11Name; }
			set { _source11Name = value; }
		}

		public string Source11High
		{
			get { return _source11High; }
			set { _source11High = value; }
		}

		public string Source11Low
		{
			get { return _source11Low; }
			set { _source11Low = value; }
		}

		public string Source11Amplitude
		{
			get { return _source11Amplitude; }
			set { _source11Amplitude = value; }
		}

		public string Source11Phase
		{
			get { return _source11Phase; }
			set { _source11Phase = value; }
		}

		public string Source11Frequency
		{
			get { return _source11Frequency; }
			set { _source11Frequency = value; }
		}

		public string Source12Name
		{
			get { return _source12Name; }
			set { _source12Name = value; }
		}

		public string Source12High
		{
			get { return _source12High; }
			set { _source12High = value; }
		}

		public string Source12Low
		{
			get { return _source12Low; }
			set { _source12Low = value; }
		}

		public string Source12Amplitude
		{
			get { return _source12Amplitude; }
			set { _source12Amplitude = value; }
		}

		public string Source12Phase
		{
			get { return _source12Phase; }
			set { _source12Phase = value; }
		}

		public string Source12Frequency
		{
			get { return _source12Frequency; }
			set { _source12Frequency = value; }
		}

		/// <summary>
		/// The battery has only name, high, low and amplitude, and in the row layout takes offsets
		/// 73 to 76, counted from the value Idx held on entry to ReadFromDataRow.
		/// </summary>
		public string BatteryName
		{
			get { return _batteryName; }
			set { _batteryName = value; }
		}

		public string BatteryHigh
		{
			get { return _batteryHigh; }
			set { _batteryHigh = value; }
		}

		public string BatteryLow
		{
			get { return _batteryLow; }
			set { _batteryLow = value; }
		}

		public string BatteryAmplitude
		{
			get { return _batteryAmplitude; }
			set { _batteryAmplitude = value; }
		}

		/// <summary>
		/// Each DC source also has four values; DC source 1 occupies row offsets 77 to 80 and DC
		/// source 2 offsets 81 to 84, counted from Idx on entry.
		/// </summary>
		public string DCSource1Name
		{
			get { return _dcSource1Name; }
			set { _dcSource1Name = value; }
		}

		public string DCSource1High
		{
			get { return _dcSource1High; }
			set { _dcSource1High = value; }
		}

		public string DCSource1Low
		{
			get { return _dcSource1Low; }
			set { _dcSource1Low = value; }
		}

		public string DCSource1Amplitude
		{
			get { return _dcSource1Amplitude; }
			set { _dcSource1Amplitude = value; }
		}

		public string DCSource2Name
		{
			get { return _dcSource2Name; }
			set { _dcSource2Name = value; }
		}

		public string DCSource2High
		{
			get { return _dcSource2High; }
			set { _dcSource2High = value; }
		}

		public string DCSource2Low
		{
			get { return _dcSource2Low; }
			set { _dcSource2Low = value; }
		}

		public string DCSource2Amplitude
		{
			get { return _dcSource2Amplitude; }
			set { _dcSource2Amplitude = value; }
		}

		/// <summary>
		/// Row offset 85, directly after the last DC source value; TimeUnits follows at 86.
		/// </summary>
		public string SenseSource
		{
			get { return _senseSource; }
			set { _senseSource = value; }
		}

		/// <summary>
		/// Stored as text next to the int delays; nothing in this class applies it to PreDel,
		/// ActDel, SenseDelay or SenseDuration.
		/// </summary>
		public string TimeUnits
		{
			get { return _timeUnits; }
			set { _timeUnits = value; }
		}

		/// <summary>
		/// Int32.MinValue until assigned; row offset 87, read with ReadRowInt rather than as text,
		/// with PreZero as text at 88.
		/// </summary>
		public int PreDel
		{
			get { return _preDel; }
			set { _preDel = value; }
		}

		public string PreZero
		{
			get { return _preZero; }
			set { _preZero = value; }
		}

		/// <summary>
		/// Row offset 89, read as an int, with ActZero as text at 90.
		/// </summary>
		public int ActDel
		{
			get { return _actDel; }
			set { _actDel = value; }
		}

		public string ActZero
		{
			get { return _actZero; }
			set { _actZero = value; }
		}

		/// <summary>
		/// SenseDelay is row offset 91 and SenseDuration 92, both read as ints.
		/// </summary>
		public int SenseDelay
		{
			get { return _senseDelay; }
			set { _senseDelay = value; }
		}

		public int SenseDuration
		{
			get { return _senseDuration; }
			set { _senseDuration = value; }
		}

		/// <summary>
		/// Concatenation of the action-condition columns with no separator; after a row read it is
		/// empty when ActionConditionCount is 0 or every such column is DBNull, and ReadFromXml
		/// leaves it unchanged.
		/// </summary>
		public string ActionConditions
		{
			get { return _actionConditions; }
			set { _actionConditions = value; }
		}

		/// <summary>
		/// A single char, '\0' until a read or setter assigns it; in the row layout it is the
		/// column right after the last action-condition column.
		/// </summary>
		public char UsePrefault
		{
			get { return _usePrefault; }
			set { _usePrefault = value; }
		}

		#endregion

		#region Protected Properties

		protected int ActionConditionLength
		{
			get { return _actionConditionLength; }
			set { _actionConditionLength = value; }
		}

		/// <summary>
		/// Number of action-condition columns ReadFromDataRow consumes; it must be set before the
		/// read because it moves the position of UsePrefault, and with the default 0 UsePrefault is
		/// read straight after SenseDuration.
		/// </summary>
		protected int ActionConditionCount
		{
			get { return _actionConditionCount; }
			set { _actionConditionCount = value; }
		}

		protected string SqlStatement
		{
			get { return _sqlStatement; }
			set { _sqlStatement = value; }
		}

		/// <summary>
		/// Column cursor shared by ReadFromDataRow and any derived reader; it holds the index of
		/// the last column read, not the next one. It is never reset here, so reading a second row
		/// on the same instance needs Idx set back first, otherwise every value is offset by the
		/// previous row's width.
		/// </summary>
		protected int Idx
		{
			get { return _idx; }
			set { _idx = value; }
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Reads every value from fixed consecutive columns; a null row leaves all fields and Idx
		/// untouched. With Idx 0 on entry and ActionConditionCount 3: sources take columns 1 to 72,
		/// battery 73 to 76, DC sources 77 to 84, SenseSource through SenseDuration 85 to 92,
		/// conditions 93 to 95, UsePrefault 96, and Idx ends at 96.
		/// </summary>
		protected virtual void ReadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				// Idx is incremented before each read, so the first value comes from the column
				// after the one Idx pointed at on entry; on a fresh instance that is column 1, and
				// column 0 is never read by this method.
				Idx++;
				// Source 1 fills six columns in the order name, high, low, amplitude, phase,
				// frequency, and every later source repeats that pattern, so source n starts at
				// offset 6*(n-1)+1; source 3, for example, starts at 13.
				_source1Name = ReadRowString(row, Idx);
				Idx++;
				_source1High = ReadRowString(row, Idx);
				Idx++;
				_source1Low = ReadRowString(row, Idx);
				Idx++;
				_source1Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source1Phase = ReadRowString(row, Idx);
				Idx++;
				_source1Frequency = ReadRowString(row, Idx);
				Idx++;
				_source2Name = ReadRowString(row, Idx);
				Idx++;
				_source2High = ReadRowString(row, Idx);
				Idx++;
				_source2Low = ReadRowString(row, Idx);
				Idx++;
				_source2Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source2Phase = ReadRowString(row, Idx);
				Idx++;
				_source2Frequency = ReadRowString(row, Idx);
				Idx++;
				_source3Name = ReadRowString(row, Idx);
				Idx++;
				_source3High = ReadRowString(row, Idx);
				Idx++;
				_source3Low = ReadRowString(row, Idx);
				Idx++;
				_source3Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source3Phase = ReadRowString(row, Idx);
				Idx++;
				_source3Frequency = ReadRowString(row, Idx);
				Idx++;
				_source4Name = ReadRowString(row, Idx);
				Idx++;
				_source4High = ReadRowString(row, Idx);
				Idx++;
				_source4Low = ReadRowString(row, Idx);
				Idx++;
				_source4Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source4Phase = ReadRowString(row, Idx);
				Idx++;
				_source4Frequency = ReadRowString(row, Idx);
				Idx++;
				_source5Name = ReadRowString(row, Idx);
				Idx++;
				_source5High = ReadRowString(row, Idx);
				Idx++;
				_source5Low = ReadRowString(row, Idx);
				Idx++;
				_source5Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source5Phase = ReadRowString(row, Idx);
				Idx++;
				_source5Frequency = ReadRowString(row, Idx);
				Idx++;
				_source6Name = ReadRowString(row, Idx);
				Idx++;
				_source6High = ReadRowString(row, Idx);
				Idx++;
				_source6Low = ReadRowString(row, Idx);
				Idx++;
				_source6Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source6Phase = ReadRowString(row, Idx);
				Idx++;
				_source6Frequency = ReadRowString(row, Idx);
				Idx++;
				_source7Name = ReadRowString(row, Idx);
				Idx++;
				_source7High = ReadRowString(row, Idx);
				Idx++;
				_source7Low = ReadRowString(row, Idx);
				Idx++;
				_source7Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source7Phase = ReadRowString(row, Idx);
				Idx++;
				_source7Frequency = ReadRowString(row, Idx);
				Idx++;
				_source8Name = ReadRowString(row, Idx);
				Idx++;
				_source8High = ReadRowString(row, Idx);
				Idx++;
				_source8Low = ReadRowString(row, Idx);
				Idx++;
				_source8Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source8Phase = ReadRowString(row, Idx);
				Idx++;
				_source8Frequency = ReadRowString(row, Idx);
				Idx++;
				_source9Name = ReadRowString(row, Idx);
				Idx++;
				_source9High = ReadRowString(row, Idx);
				Idx++;
				_source9Low = ReadRowString(row, Idx);
				Idx++;
				_source9Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source9Phase = ReadRowString(row, Idx);
				Idx++;
				_source9Frequency = ReadRowString(row, Idx);
				Idx++;
				_source10Name = ReadRowString(row, Idx);
				Idx++;
				_source10High = ReadRowString(row, Idx);
				Idx++;
				_source10Low = ReadRowString(row, Idx);
				Idx++;
				_source10Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source10Phase = ReadRowString(row, Idx);
				Idx++;
				_source10Frequency = ReadRowString(row, Idx);
				Idx++;
				_source11Name = ReadRowString(row, Idx);
				Idx++;
				_source11High = ReadRowString(row, Idx);
				Idx++;
				_source11Low = ReadRowString(row, Idx);
				Idx++;
				_source11Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source11Phase = ReadRowString(row, Idx);
				Idx++;
				_source11Frequency = ReadRowString(row, Idx);
				Idx++;
				_source12Name = ReadRowString(row, Idx);
				Idx++;
				_source12High = ReadRowString(row, Idx);
				Idx++;
				_source12Low = ReadRowString(row, Idx);
				Idx++;
				_source12Amplitude = ReadRowString(row, Idx);
				Idx++;
				_source12Phase = ReadRowString(row, Idx);
				Idx++;
				_source12Frequency = ReadRowString(row, Idx);
				Idx++;
				// The battery and DC sources switch to four columns each; inserting or removing a
				// column anywhere above shifts every later value, including UsePrefault.
				_batteryName = ReadRowString(row, Idx);
				Idx++;
				_batteryHigh = ReadRowString(row, Idx);
				Idx++;
				_batteryLow = ReadRowString(row, Idx);
				Idx++;
				_batteryAmplitude = ReadRowString(row, Idx);
				Idx++;
				_dcSource1Name = ReadRowString(row, Idx);
				Idx++;
				_dcSource1High = ReadRowString(row, Idx);
				Idx++;
				_dcSource1Low = ReadRowString(row, Idx);
				Idx++;
				_dcSource1Amplitude = ReadRowString(row, Idx);
				Idx++;
				_dcSource2Name = ReadRowString(row, Idx);
				Idx++;
				_dcSource2High = ReadRowString(row, Idx);
				Idx++;
				_dcSource2Low = ReadRowString(row, Idx);
				Idx++;
				_dcSource2Amplitude = ReadRowString(row, Idx);
				Idx++;
				_senseSource = ReadRowString(row, Idx);
				Idx++;
				_timeUnits = ReadRowString(row, Idx);
				Idx++;
				// Delays and durations go through ReadRowInt while the zero settings between them
				// stay text, so this int/string alternation must match the row's column types.
				_preDel = ReadRowInt(row, Idx);
				Idx++;
				_preZero = ReadRowString(row, Idx);
				Idx++;
				_actDel = ReadRowInt(row, Idx);
				Idx++;
				_actZero = ReadRowString(row, Idx);
				Idx++;
				_senseDelay = ReadRowInt(row, Idx);
				Idx++;
				// SenseDuration at offset 92 is the last fixed-position value; everything after it
				// depends on ActionConditionCount.
				_senseDuration = ReadRowInt(row, Idx);

				// Built locally and assigned once after the loop, so ActionConditions is replaced,
				// not appended to, on each read.
				string sActionConditions = string.Empty;

				// Runs ActionConditionCount times; a zero or negative count reads no columns here
				// and leaves ActionConditions empty.
				for (int i = 0; i < ActionConditionCount; i++)
				{
					// The cursor advances even when the column is DBNull, so a null condition
					// still uses up its column and UsePrefault lands at the same offset whatever
					// the contents.
					Idx++;
					// DBNull columns are skipped, and the rest are joined with no separator; for
					// condition values "A", DBNull and "C" the result is "AC", so column
					// boundaries cannot be recovered from the string.
					if (row[Idx] != DBNull.Value)
						sActionConditions += row[Idx].ToString();
				}
				ActionConditions = sActionConditions;

				// UsePrefault is the last column this method reads; Idx is left pointing at it, so
				// a derived override that calls this first can continue from Idx + 1.
				Idx++;
				_usePrefault = ReadRowChar(row, Idx);
			}
		}

		/// <summary>
		/// Reads values by name from the macro element rather than by position, so their order does
		/// not matter and Idx is neither read nor changed. ActionConditions has no entry here, so
		/// it keeps whatever it held before the call.
		/// </summary>
		protected virtual void ReadFromXml(XmlElement oMacroElement)
		{
			// Each key is the field name without its leading underscore; the key strings must
			// match the element's data exactly, since a different spelling reads a different
			// value.
			_source1Name = ReadXmlString(oMacroElement, "source1Name");
			_source1High = ReadXmlString(oMacroElement, "source1High");
			_source1Low = ReadXmlString(oMacroElement, "source1Low");
			_source1Amplitude = ReadXmlString(oMacroElement, "source1Amplitude");
			_source1Phase = ReadXmlString(oMacroElement, "source1Phase");
			_source1Frequency = ReadXmlString(oMacroElement, "source1Frequency");
			_source2Name = ReadXmlString(oMacroElement, "source2Name");
			_source2High = ReadXmlString(oMacroElement, "source2High");
			_source2Low = ReadXmlString(oMacroElement, "source2Low");
			_source2Amplitude = ReadXmlString(oMacroElement, "source2Amplitude");
			_source2Phase = ReadXmlString(oMacroElement, "source2Phase");
			_source2Frequency = ReadXmlString(oMacroElement, "source2Frequency");
			_source3Name = ReadXmlString(oMacroElement, "source3Name");
			_source3High = ReadXmlString(oMacroElement, "source3High");
			_source3Low = ReadXmlString(oMacroElement, "source3Low");
			_source3Amplitude = ReadXmlString(oMacroElement, "source3Amplitude");
			_source3Phase = ReadXmlString(oMacroElement, "source3Phase");
			_source3Frequency = ReadXmlString(oMacroElement, "source3Frequency");
			_source4Name = ReadXmlString(oMacroElement, "source4Name");
			_source4High = ReadXmlString(oMacroElement, "source4High");
			_source4Low = ReadXmlString(oMacroElement, "source4Low");
			_source4Amplitude = ReadXmlString(oMacroElement, "source4Amplitude");
			_source4Phase = ReadXmlString(oMacroElement, "source4Phase");
			_source4Frequency = ReadXmlString(oMacroElement, "source4Frequency");
			_source5Name = ReadXmlString(oMacroElement, "source5Name");
			_source5High = ReadXmlString(oMacroElement, "source5High");
			_source5Low = ReadXmlString(oMacroElement, "source5Low");
			_source5Amplitude = ReadXmlString(oMacroElement, "source5Amplitude");
			_source5Phase = ReadXmlString(oMacroElement, "source5Phase");
			_source5Frequency = ReadXmlString(oMacroElement, "source5Frequency");
			_source6Name = ReadXmlString(oMacroElement, "source6Name");
			_source6High = ReadXmlString(oMacroElement, "source6High");
			_source6Low = ReadXmlString(oMacroElement, "source6Low");
			_source6Amplitude = ReadXmlString(oMacroElement, "source6Amplitude");
			_source6Phase = ReadXmlString(oMacroElement, "source6Phase");
			_source6Frequency = ReadXmlString(oMacroElement, "source6Frequency");
			_source7Name = ReadXmlString(oMacroElement, "source7Name");
			_source7High = ReadXmlString(oMacroElement, "source7High");
			_source7Low = ReadXmlString(oMacroElement, "source7Low");
			_source7Amplitude = ReadXmlString(oMacroElement, "source7Amplitude");
			_source7Phase = ReadXmlString(oMacroElement, "source7Phase");
			_source7Frequency = ReadXmlString(oMacroElement, "source7Frequency");
			_source8Name = ReadXmlString(oMacroElement, "source8Name");
			_source8High = ReadXmlString(oMacroElement, "source8High");
			_source8Low = ReadXmlString(oMacroElement, "source8Low");
			_source8Amplitude = ReadXmlString(oMacroElement, "source8Amplitude");
			_source8Phase = ReadXmlString(oMacroElement, "source8Phase");
			_source8Frequency = ReadXmlString(oMacroElement, "source8Frequency");
			_source9Name = ReadXmlString(oMacroElement, "source9Name");
			_source9High = ReadXmlString(oMacroElement, "source9High");
			_source9Low = ReadXmlString(oMacroElement, "source9Low");
			_source9Amplitude = ReadXmlString(oMacroElement, "source9Amplitude");
			_source9Phase = ReadXmlString(oMacroElement, "source9Phase");
			_source9Frequency = ReadXmlString(oMacroElement, "source9Frequency");
			_source10Name = ReadXmlString(oMacroElement, "source10Name");
			_source10High = ReadXmlString(oMacroElement, "source10High");
			_source10Low = ReadXmlString(oMacroElement, "source10Low");
			_source10Amplitude = ReadXmlString(oMacroElement, "source10Amplitude");
			_source10Phase = ReadXmlString(oMacroElement, "source10Phase");
			_source10Frequency = ReadXmlString(oMacroElement, "source10Frequency");
			_source11Name = ReadXmlString(oMacroElement, "source11Name");
			_source11High = ReadXmlString(oMacroElement, "source11High");
			_source11Low = ReadXmlString(oMacroElement, "source11Low");
			_source11Amplitude = ReadXmlString(oMacroElement, "source11Amplitude");
			_source11Phase = ReadXmlString(oMacroElement, "source11Phase");
			_source11Frequency = ReadXmlString(oMacroElement, "source11Frequency");
			_source12Name = ReadXmlString(oMacroElement, "source12Name");
			_source12High = ReadXmlString(oMacroElement, "source12High");
			_source12Low = ReadXmlString(oMacroElement, "source12Low");
			_source12Amplitude = ReadXmlString(oMacroElement, "source12Amplitude");
			_source12Phase = ReadXmlString(oMacroElement, "source12Phase");
			_source12Frequency = ReadXmlString(oMacroElement, "source12Frequency");
			_batteryName = ReadXmlString(oMacroElement, "batteryName");
			_batteryHigh = ReadXmlString(oMacroElement, "batteryHigh");
			_batteryLow = ReadXmlString(oMacroElement, "batteryLow");
			_batteryAmplitude = ReadXmlString(oMacroElement, "batteryAmplitude");
			_dcSource1Name = ReadXmlString(oMacroElement, "dcSource1Name");
			_dcSource1High = ReadXmlString(oMacroElement, "dcSource1High");
			_dcSource1Low = ReadXmlString(oMacroElement, "dcSource1Low");
			_dcSource1Amplitude = ReadXmlString(oMacroElement, "dcSource1Amplitude");
			_dcSource2Name = ReadXmlString(oMacroElement, "dcSource2Name");
			_dcSource2High = ReadXmlString(oMacroElement, "dcSource2High");
			_dcSource2Low = ReadXmlString(oMacroElement, "dcSource2Low");
			_dcSource2Amplitude = ReadXmlString(oMacroElement, "dcSource2Amplitude");
			_senseSource = ReadXmlString(oMacroElement, "senseSource");
			_timeUnits = ReadXmlString(oMacroElement, "timeUnits");
			// The four delay and duration values go through ReadXmlInt and UsePrefault through
			// ReadXmlChar, the same types the row reader uses for them.
			_preDel = ReadXmlInt(oMacroElement, "preDel");
			_preZero = ReadXmlString(oMacroElement, "preZero");
			_actDel = ReadXmlInt(oMacroElement, "actDel");
			_actZero = ReadXmlString(oMacroElement, "actZero");
			_senseDelay = ReadXmlInt(oMacroElement, "senseDelay");
			_senseDuration = ReadXmlInt(oMacroElement, "senseDuration");
			_usePrefault = ReadXmlChar(oMacroElement, "usePrefault");
		}

		#endregion

		#region Private Variables

		/// <summary>
		/// Every string setting starts as an empty string rather than null, so a getter returns
		/// empty text before any read or assignment.
		/// </summary>
		private string _source1Name = string.Empty;
		private string _source1High = string.Empty;
		private string _source1Low = string.Empty;
		private string _source1Amplitude = string.Empty;
		private string _source1Phase = string.Empty;
		private string _source1Frequency = string.Empty;
		private string _source2Name = string.Empty;
		private string _source2High = string.Empty;
		private string _source2Low = string.Empty;
		private string _source2Amplitude = string.Empty;
		private string _source2Phase = string.Empty;
		private string _source2Frequency = string.Empty;
		private string _source3Name = string.Empty;
		private string _source3High = string.Empty;
		private string _source3Low = string.Empty;
		private string _source3Amplitude = string.Empty;
		private string _source3Phase = string.Empty;
		private string _source3Frequency = string.Empty;
		private string _source4Name = string.Empty;
		private string _source4High = string.Empty;
		private string _source4Low = string.Empty;
		private string _source4Amplitude = string.Empty;
		private string _source4Phase = string.Empty;
		private string _source4Frequency = string.Empty;
		private string _source5Name = string.Empty;
		private string _source5High = string.Empty;
		private string _source5Low = string.Empty;
		private string _source5Amplitude = string.Empty;
		private string _source5Phase = string.Empty;
		private string _source5Frequency = string.Empty;
		private string _source6Name = string.Empty;
		private string _source6High = string.Empty;
		private string _source6Low = string.Empty;
		private string _source6Amplitude = string.Empty;
		private string _source6Phase = string.Empty;
		private string _source6Frequency = string.Empty;
		private string _source7Name = string.Empty;
		private string _source7High = string.Empty;
		private string _source7Low = string.Empty;
		private string _source7Amplitude = string.Empty;
		private string _source7Phase = string.Empty;
		private string _source7Frequency = string.Empty;
		private string _source8Name = string.Empty;
		private string _source8High = string.Empty;
		private string _source8Low = string.Empty;
		private string _source8Amplitude = string.Empty;
		private string _source8Phase = string.Empty;
		private string _source8Frequency = string.Empty;
		private string _source9Name = string.Empty;
		private string _source9High = string.Empty;
		private string _source9Low = string.Empty;
		private string _source9Amplitude = string.Empty;
		private string _source9Phase = string.Empty;
		private string _source9Frequency = string.Empty;
		private string _source10Name = string.Empty;
		private string _source10High = string.Empty;
		private string _source10Low = string.Empty;
		private string _source10Amplitude = string.Empty;
		private string _source10Phase = string.Empty;
		private string _source10Frequency = string.Empty;
		private string _source11Name = string.Empty;
		private string _source11High = string.Empty;
		private string _source11Low = string.Empty;
		private string _source11Amplitude = string.Empty;
		private string _source11Phase = string.Empty;
		private string _source11Frequency = string.Empty;
		private string _source12Name = string.Empty;
		private string _source12High = string.Empty;
		private string _source12Low = string.Empty;
		private string _source12Amplitude = string.Empty;
		private string _source12Phase = string.Empty;
		private string _source12Frequency = string.Empty;
		private string _batteryName = string.Empty;
		private string _batteryHigh = string.Empty;
		private string _batteryLow = string.Empty;
		private string _batteryAmplitude = string.Empty;
		private string _dcSource1Name = string.Empty;
		private string _dcSource1High = string.Empty;
		private string _dcSource1Low = string.Empty;
		private string _dcSource1Amplitude = string.Empty;
		private string _dcSource2Name = string.Empty;
		private string _dcSource2High = string.Empty;
		private string _dcSource2Low = string.Empty;
		private string _dcSource2Amplitude = string.Empty;
		private string _senseSource = string.Empty;
		private string _timeUnits = string.Empty;
		/// <summary>
		/// The int settings start at Int32.MinValue rather than 0, so a zero delay that was
		/// actually read stays distinguishable from a value never assigned.
		/// </summary>
		private int _preDel = Int32.MinValue;
		private string _preZero = string.Empty;
		private int _actDel = Int32.MinValue;
		private string _actZero = string.Empty;
		private int _senseDelay = Int32.MinValue;
		private int _senseDuration = Int32.MinValue;
		/// <summary>
		/// Empty until a row read or the setter assigns it; ReadFromXml never does.
		/// </summary>
		private string _actionConditions = string.Empty;
		/// <summary>
		/// Defaults to '\0'.
		/// </summary>
		private char _usePrefault;
		private int _actionConditionLength;
		/// <summary>
		/// 0 by default, so no condition columns are read unless the count is set before
		/// ReadFromDataRow.
		/// </summary>
		private int _actionConditionCount;
		private string _sqlStatement = string.Empty;
		/// <summary>
		/// Starts at 0, so the first increment in ReadFromDataRow lands on column 1.
		/// </summary>
		private int _idx;

		#endregion

	}
}
