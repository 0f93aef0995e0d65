using System;
using Obsaro.Infrastructure;

namespace Obsaro.Units
{
	/// <summary>
	/// Secondary values (the base unit) shown as secondary or, through the ratio of its provider,
	/// as primary values.
	/// </summary>
	public class PriSecConverter : UnitsConverter<EDisplayUnitsPriSec>
	{
		private readonly IRatioProvider m_oRatio;

		public PriSecConverter(IRatioProvider oRatio)
		{
			m_oRatio = oRatio;
			Decimals = 2;
		}

		/// <summary>
		/// The ratio of primary to secondary values.
		/// </summary>
		public double PSRatio
		{
			get { return m_oRatio.RatioValue; }
		}

		/// <summary>
		/// Decimals shown.
		/// </summary>
		public int Decimals { get; set; }

		/// <summary>
		/// How many of the last decimals are left out when they are zero.
		/// </summary>
		public int TruncateDecimals { get; set; }

		/// <summary>
		/// Set where the value is shown without its units.
		/// </summary>
		public bool SuppressUnits { get; set; }

		/// <summary>
		/// A primary value is the secondary one times the ratio, and in thousands where the
		/// primary units carry the "k" prefix.
		/// </summary>
		public override double UnitsFactor(EDisplayUnitsPriSec eScale)
		{
			if (eScale == EDisplayUnitsPriSec.Primary)
			{
				return m_oRatio.RatioValue / (m_oRatio.PrimaryPrefix == "k" ? 1000.0 : 1.0);
			}
			return 1.0;
		}

		public override int Precision(EDisplayUnitsPriSec eScale)
		{
			return Decimals;
		}

		/// <summary>
		/// Decimals 3 with TruncateDecimals 1 gives "0.00#".
		/// </summary>
		public override string NumberFormat(EDisplayUnitsPriSec eScale)
		{
			if (Decimals <= 0)
			{
				return "0";
			}
			int iTruncate = Math.Min(Math.Max(TruncateDecimals, 0), Decimals);
			return "0." + new string('0', Decimals - iTruncate) + new string('#', iTruncate);
		}

		public override string UnitSymbol(EDisplayUnitsPriSec eScale)
		{
			string sUnits = (m_oRatio.Units ?? String.Empty).Trim();
			return (eScale == EDisplayUnitsPriSec.Primary) ? m_oRatio.PrimaryPrefix + sUnits : sUnits;
		}

		public override string GridFormatString(EDisplayUnitsPriSec eScale)
		{
			string sSymbol = UnitSymbol(eScale);
			if (SuppressUnits || sSymbol.Length == 0)
			{
				return NumberFormat(eScale);
			}
			return NumberFormat(eScale) + UnitsConverterBase.EscapedFormatString(" " + sSymbol);
		}

		public override string FormatString(EDisplayUnitsPriSec eScale)
		{
			string sSymbol = UnitSymbol(eScale);
			return (SuppressUnits || sSymbol.Length == 0) ? "{0}" : "{0} " + sSymbol;
		}
	}
}
