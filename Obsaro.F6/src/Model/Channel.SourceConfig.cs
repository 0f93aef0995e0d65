using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.Infrastructure;


namespace Obsaro.F6.Model
{
	/// <summary>
	/// Configuration of one source output: terminal placement, default output values, and the range
	/// tables used to pick a range.
	/// </summary>
	public class SourceConfig : ICloneable
	{
		private int m_iTerminalPosition;
		private int m_iTerminalSpan = 1;
		private double m_dMaxRange;
		private double m_dMaxTransientRange;
		private double m_dDefaultAmplitude;
		private double m_dDefaultPhase;
		private double m_dDefaultFrequency;
		private string m_sChannelID;
		private string m_sStandardRating;
		private string m_sTransientRating;
		private string m_sStandardRanges;
		private string m_sTransientRanges;

		private double[] m_adStdRanges = null;
		private double[] m_adTransRanges = null;
		private int m_ixSelectedRange = -1;

		[XmlAttribute("channel-id")]
		public string ChannelID
		{
			get { return m_sChannelID; }
			set { m_sChannelID = value; }
		}

		/// <summary>
		/// The OBS_ properties read legacy attribute names and map them onto the current fields.
		/// Their getters return null or the DefaultValue, so the old names are not written again.
		/// </summary>
		[XmlAttribute("ChannelID")]
		public string OBS_ChannelID
		{
			get { return null; }
			set { m_sChannelID = value; }
		}

		[XmlAttribute("terminal-position")]
		public int TerminalPosition
		{
			get { return m_iTerminalPosition; }
			set { m_iTerminalPosition = value; }
		}

		[XmlAttribute("TerminalPosition")]
		[DefaultValue(-1)]
		public int OBS_TerminalPosition
		{
			get { return -1; }
			set { m_iTerminalPosition = value; }
		}

		[XmlAttribute("terminal-span")]
		[DefaultValue(1)]
		public int TerminalSpan
		{
			get { return m_iTerminalSpan; }
			set { m_iTerminalSpan = value; }
		}

		[XmlAttribute("TerminalSpan")]
		[DefaultValue(-1)]
		public int OBS_TerminalSpan
		{
			get { return -1; }
			set { m_iTerminalSpan = value; }
		}

		[XmlAttribute("default-amplitude")]
		[DefaultValue(0.0)]
		public double DefaultAmplitude
		{
			get { return m_dDefaultAmplitude; }
			set { m_dDefaultAmplitude = value; }
		}

		[XmlAttribute("default-phase")]
		[DefaultValue(0.0)]
		public double DefaultPhase
		{
			get { return m_dDefaultPhase; }
			set { m_dDefaultPhase = value; }
		}

		[XmlAttribute("default-frequency")]
		[DefaultValue(0.0)]
		public double DefaultFrequency
		{
			get { return m_dDefaultFrequency; }
			set { m_dDefaultFrequency = value; }
		}

		[XmlIgnore]
		public string StandardRating
		{
			get { return m_sStandardRating; }
			set { m_sStandardRating = value; }
		}

		[XmlIgnore]
		public string TransientRating
		{
			get { return m_sTransientRating; }
			set { m_sTransientRating = value; }
		}

		[XmlIgnore]
		public string StandardRanges
		{
			get { return m_sStandardRanges; }
			set { m_sStandardRanges = value; }
		}

		[XmlIgnore]
		public string TransientRanges
		{
			get { return m_sTransientRanges; }
			set { m_sTransientRanges = value; }
		}

		[XmlIgnore]
		public double MaxRange
		{
			get { return m_dMaxRange; }
			set { m_dMaxRange = value; }
		}

		[XmlIgnore]
		public double MaxTransientRange
		{
			get { return m_dMaxTransientRange; }
			set { m_dMaxTransientRange = value; }
		}

		[XmlIgnore]
		public ESource SourceType
		{
			get
			{
				return Source.GetSourceType(ChannelID);
			}
		}

		[XmlIgnore]
		public string Pins
		{
			get
			{
				if (TerminalSpan != 1)
					return string.Format("{0} - {1}", TerminalPosition + 1, TerminalPosition + TerminalSpan);
				else
					return string.Format("{0}", TerminalPosition + 1);
			}
		}

		[XmlIgnore]
		public bool IsConvertible { get; set; }

		/// <summary>
		/// Standard ranges (in an array)
		/// </summary>
		[XmlIgnore]
		public double[] StdRanges
		{
			get { return m_adStdRanges; }
			set { m_adStdRanges = value; }
		}

		/// <summary>
		/// Transient ranges (in an array)
		/// </summary>
		[XmlIgnore]
		public double[] TransRanges
		{
			get { return m_adTransRanges; }
			set { m_adTransRanges = value; }
		}

		/// <summary>
		/// The selected range (-1 is auto)
		/// </summary>
		[XmlAttribute("selected-range")]
		[DefaultValue(-1)]
		public int SelectedRange
		{
			get { return m_ixSelectedRange; }
			set { m_ixSelectedRange = value; }
		}

		/// <summary>
		/// How much capability is there for this source
		/// </summary>
		/// <param name="bIsTransient"></param>
		/// <param name="dMaxRMS"></param>
		/// <returns>Value of range where RMS amplitude will fit</returns>
		public double ActualRange(bool bIsTransient, double dMaxRMS)
		{
			// Get the array we need
			double[] adRanges = bIsTransient ? m_adTransRanges : m_adStdRanges;
			foreach (double dRange in adRanges)
				if (dMaxRMS <= dRange)
					return dRange;

			// oops - none left? return the last one
			return (adRanges[adRanges.Length - 1]);
		}

		/// <summary>
		/// How much capability is there for this source
		/// </summary>
		/// <param name="bIsTransient"></param>
		/// <param name="dMaxRMS"></param>
		/// <returns>Index into the range array where a range of this value is</returns>
		public int ActualRangeIndex(bool bIsTransient, double dMaxRMS)
		{
			// Get the array we need
			double[] adRanges = bIsTransient ? m_adTransRanges : m_adStdRanges;
			for (int ix = 0; ix < adRanges.Length; ix++)
			{
				if (dMaxRMS <= adRanges[ix])
					return ix;
			}
			// oops - none left? return the last one
			return (adRanges.Length - 1);
		}

		/// <summary>
		/// Return actual range to use (based on user selection)
		/// </summary>
		/// <param name="bIsTransient"></param>
		/// <param name="dMaxRMS"></param>
		/// <returns>Range the computed RMS will use</returns>
		public double ActualMaxRange(bool bIsTransient, double dMaxRMS)
		{
			// No ranges selected?
			if (m_ixSelectedRange < 0)
				return ActualRange(bIsTransient, dMaxRMS);

			// Just return the current selected range
			return SelectedRangeAmplitude(bIsTransient, dMaxRMS, 1.0);
		}

		/// <summary>
		/// Return selected range from amplitude
		/// </summary>
		/// <param name="dRangeFactor">transient factor or other reason to scale the range</param>
		/// <returns>Range selected by the user</returns>
		public double SelectedRangeAmplitude(bool bIsTransient, double dMaxRMS, double dRangeFactor)
		{
			// If range is AUTO or Infinite (not known since no test has been performed)
			// return the maximum amplitude sent
			if (m_ixSelectedRange < 0 && !double.IsPositiveInfinity(dMaxRMS))
				return dMaxRMS;

			// Get the array we need
			double[] adRanges = bIsTransient ? m_adTransRanges : m_adStdRanges;
			// An infinite amplitude in auto mode falls back to the largest range; a selected index
			// must be within the array.
			return adRanges[m_ixSelectedRange < 0 ? adRanges.Length - 1 : m_ixSelectedRange] * dRangeFactor;
		}

		/// <summary>
		/// Terminal span and position must match. Source types must be equal, except that current
		/// and transient match each other when bTransientEqualsCurrent is set.
		/// </summary>
		public bool Equals(SourceConfig oTest, bool bTransientEqualsCurrent)
		{
			// Terminal span must match
			if (TerminalSpan != oTest.TerminalSpan)
				return false;

			if (TerminalPosition != oTest.TerminalPosition)
				return false;

			// Source type must be equal, unless: bTransientEqualsCurrent is TRUE
			// and we're current or transient on both
			if (SourceType == oTest.SourceType)
				return true;

			return bTransientEqualsCurrent &&
				(SourceType == ESource.Current || SourceType == ESource.Transient) &&
				(oTest.SourceType == ESource.Current || oTest.SourceType == ESource.Transient);
		}

		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy: the range arrays are shared with the original.
			return this.MemberwiseClone();
		}

		#endregion

		/// <summary>
		/// Sorting pseudo-index; puts currents after voltages for nonconvertibles
		/// </summary>
		public int PseudoTerminalPosition
		{
			get
			{
				// The offset of 100 keeps sorting correct only while terminal positions stay below
				// 100.
				return TerminalPosition + ((IsConvertible && SourceType != ESource.Voltage) ? 100 : 0);
			}
		}
	} // End SourceConfig Class

	public class SourceConfigCap
	{
		public bool CanUse;         // whether this can be sourced (when not disabled)
		public bool CanAddVoltage;  // whether voltage is OK to add (when not disabled)
		public bool CanAddCurrent;  // whether current is OK to add (when not disabled)
		public bool CanGrow;        // if we can extend this thing
		public bool CanGrow2;       // if we can extend this thing as a larger current
		public bool CanMerge;       // whether we can merge vertically
		public bool CanMerge2;      // whether we can merge vertically
		public bool CanUncombine;   // whether this can be uncombined
		public bool CanRemove;      // if removal of item is permitted (meaning: singles can't usually be removed)
		public bool CanBeVoltage;   // whether this can be a voltage when not disabled
		public bool CanBeCurrent;   // whether this can be a current when not disabled
	} // End SourceConfigCap Class

	public class OverallConfigCap
	{
		public int[] AvailableConvertiblePins;
		public int[] AvailableNonConvertiblePins;
	} // End OverallConfigCap Class
} // End Obsaro.F6.Model namespace
