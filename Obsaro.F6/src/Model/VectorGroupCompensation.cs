/*
 * Provides a fixed table of vector groups keyed by display name such as "Yd11". Each entry holds a
 * family name, phase shift, shift unit, a YD factor, a zero-sequence trap flag, a phase injection
 * factor and a clock number. The static constructor fills the table once. GetVectorCompValue looks
 * entries up by display name, and GetVectorGroups lists those display names.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Obsaro.F6.Model
{
	public static class VectorGroupCompensation
	{
		public static StringCollection GetVectorGroups()
		{
			// Built on the first call and cached, so every later call returns the same collection
			// instance and a caller's changes show up for all callers; names appear in the
			// dictionary's enumeration order.
			if (m_scVectorGroups == null)
			{
				m_scVectorGroups = new StringCollection();

				foreach (var oPair in m_oVectorCompValues)
				{
					m_scVectorGroups.Add(oPair.Value.VectorGroupDisplay);
				}
			}

			return m_scVectorGroups;
		}

		public static VectorGroupCompValue GetVectorCompValue(string sVectorGroup)
		{
			// Keys are display names compared case-sensitively, so "yd11" misses. A miss returns
			// the shared empty value, with null strings and zero numbers. A null name makes
			// TryGetValue throw ArgumentNullException.
			if (!m_oVectorCompValues.TryGetValue(sVectorGroup, out VectorGroupCompValue oValue))
			{ return m_oNullVectorGroupCompValue; }

			return oValue;
		}

		/// <summary>
		/// Static field initializers run before this body, so the dictionary exists even though it
		/// is declared below. Across the 24 entries the phase shift is 30 times the display number.
		/// The clock number equals the display number, plus 12 for the Ydy and "+0" rows. Only the
		/// 0 and 180 shifts lack the "lag" unit, and the trap is "Y" exactly for Yd and Ydy rows
		/// without "+0".
		/// </summary>
		static VectorGroupCompensation()
		{
			AddEntry("Yy", "Yy0", 0, "", 1.0, "N", 1.0, 0);
			AddEntry("Ydy", "Ydy0", 0, "", 1.0, "Y", 1.5, 12);
			AddEntry("Yd", "Yd1", 30, "lag", 1.7320508757, "Y", 1.732050808, 1);
			AddEntry("Yy", "Yy2", 60, "lag", 1.0, "N", 1.0, 2);
			AddEntry("Ydy", "Ydy2", 60, "lag", 1.0, "Y", 1.5, 14);
			AddEntry("Yd", "Yd3", 90, "lag", 1.7320508757, "Y", 1.732050808, 3);
			AddEntry("Yy", "Yy4", 120, "lag", 1.0, "N", 1.0, 4);
			AddEntry("Ydy", "Ydy4", 120, "lag", 1.0, "Y", 1.5, 16);
			AddEntry("Yd", "Yd5", 150, "lag", 1.7320508757, "Y", 1.732050808, 5);
			AddEntry("Yy", "Yy6", 180, "", 1.0, "N", 1.0, 6);
			AddEntry("Ydy", "Ydy6", 180, "", 1.0, "Y", 1.5, 18);
			AddEntry("Yd", "Yd7", 210, "lag", 1.7320508757, "Y", 1.732050808, 7);
			AddEntry("Yy", "Yy8", 240, "lag", 1.0, "N", 1.0, 8);
			AddEntry("Ydy", "Ydy8", 240, "lag", 1.0, "Y", 1.5, 20);
			AddEntry("Yd", "Yd9", 270, "lag", 1.7320508757, "Y", 1.732050808, 9);
			AddEntry("Yy", "Yy10", 300, "lag", 1.0, "N", 1.0, 10);
			AddEntry("Ydy", "Ydy10", 300, "lag", 1.0, "Y", 1.5, 22);
			AddEntry("Yd", "Yd11", 330, "lag", 1.7320508757, "Y", 1.732050808, 11);
			AddEntry("Yd", "Yd1+0", 30, "lag", 1.732050808, "N", 1.098076211, 13);
			AddEntry("Yd", "Yd3+0", 90, "lag", 1.732050808, "N", 1.098076211, 15);
			AddEntry("Yd", "Yd5+0", 150, "lag", 1.732050808, "N", 1.098076211, 17);
			AddEntry("Yd", "Yd7+0", 210, "lag", 1.732050808, "N", 1.098076211, 19);
			AddEntry("Yd", "Yd9+0", 270, "lag", 1.732050808, "N", 1.098076211, 21);
			AddEntry("Yd", "Yd11+0", 330, "lag", 1.732050808, "N", 1.098076211, 23);
		}

		private static void AddEntry(string sVectorGroup, string sVectorGroupDisplay, int iPhaseShift, string sPhaseShiftUnit, double dYDFactor, string sZeroSeqTrap, double dPhaseInjFactor, int iClockNumber)
		{
			VectorGroupCompValue oValue = new VectorGroupCompValue(sVectorGroup, sVectorGroupDisplay, iPhaseShift, sPhaseShiftUnit, dYDFactor, sZeroSeqTrap, dPhaseInjFactor, iClockNumber);
			// Add throws on a repeated display name, which would fail type initialization for the
			// whole class.
			m_oVectorCompValues.Add(sVectorGroupDisplay, oValue);
		}

		/// <summary>
		/// Immutable once constructed; the parameterless constructor leaves every property at its
		/// default and is used for the not-found result.
		/// </summary>
		public class VectorGroupCompValue
		{
			public VectorGroupCompValue() { }

			public VectorGroupCompValue(string sVectorGroup, string sVectorGroupDisplay, int iPhaseShift, string sPhaseShiftUnit, double dYDFactor, string sZeroSeqTrap, double dPhaseInjFactor, int iClockNumber)
			{
				VectorGroup = sVectorGroup;
				VectorGroupDisplay = sVectorGroupDisplay;
				PhaseShift = iPhaseShift;
				PhaseShiftUnit = sPhaseShiftUnit;
				YDFactor = dYDFactor;
				ZeroSeqTrap = sZeroSeqTrap;
				PhaseInjectionFactor = dPhaseInjFactor;
				ClockNumber = iClockNumber;
			}

			public string VectorGroup
			{ get; }

			public string VectorGroupDisplay
			{ get; }

			public int PhaseShift
			{ get; }

			public string PhaseShiftUnit
			{ get; }

			public double YDFactor
			{ get; }

			public string ZeroSeqTrap
			{ get; }

			public double PhaseInjectionFactor
			{ get; }

			public int ClockNumber
			{ get; }
		}

		private static readonly Dictionary<string, VectorGroupCompValue> m_oVectorCompValues = new Dictionary<string, VectorGroupCompValue>();

		private static StringCollection m_scVectorGroups = null;

		private static VectorGroupCompValue m_oNullVectorGroupCompValue = new VectorGroupCompValue();
	}
}
