/*
 * Holds the fixed preset formula pairs offered for differential plots, one list for II plots and
 * one for VV plots. Each entry is a localized label with a Y formula and an X formula, both kept
 * as text. The static constructor fills both lists once, before the type is first used, and the
 * static properties hand out those same list objects. IsStandardLabel tells callers whether a
 * label belongs to a preset by scanning the list chosen by its flag.
 */
using System.Collections.Generic;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
	public class DifferentialFormulas
	{
		#region Static Construction

		/// <summary>
		/// Each entry's position in its list follows the order of the Add calls below, so inserting
		/// a line in the middle shifts every later entry.
		/// </summary>
		static DifferentialFormulas()
		{
			s_cPlotIIFormulas = new List<PlotxxFormulaInfo>();
			s_cPlotVVFormulas = new List<PlotxxFormulaInfo>();

			// Constructor arguments run label, Y formula, X formula, so here FormulaY is "Ia/Ta"
			// and FormulaX is "Ip/Tp"; swapping the last two arguments swaps what the two
			// properties return.
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_PresetA, "Ia/Ta", "Ip/Tp"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_PresetAMinusP, "ABS ((Ia/Ta)-(Ip/Tp))", "Ip/Tp"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_PresetAPlusP, "(Ia/Ta)+(Ip/Tp)", "Ip/Tp"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_Slope1, "ABS (IF ((Ip/Tp)>(Iexp/Ta), (Ip/Ia)*(Ta/Tp),(Ia/Ip)*(Tp/Ta))-1) * 100", "IF ((Ip/Tp)>(Iexp/Ta), Iexp/Ta, Ip/Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_Slope2_Out, "100 * Ia * Ta/(Ip-Ia)", "(Ip - Iexp)/Ta"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_Slope2_In, "100 * Ia * Tp/Ip", "Ip/Tp"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_IOP1, "ABS((Ip/Tp)-(Ia/Ta))", "IF((Ip/Tp)>(Iexp/Ta),Iexp/Ta, Ip/Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_IOP2_Out, "Ia", "(Ip - Iexp)/Ta"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BDD_IOP2_In, "Ia", "Ip/Tp"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BE187T_IOP1, "IF ((Ip/Tp)>(Iexp/Ta), (Ip/Tp)-(Ia/Ta), (Ia/Ta)-(Ip/Tp))", "IF ((Ip/Tp)>(Iexp/Ta), Ip/Tp, Iexp/Ta)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_BE187T_IOP2, "Ia/Ta", "(Ip+Iexp)/Tp"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_DT92_IOP1, "ABS (Ia-Ip)/Ta", "((Ip/Tp)+(Iexp/Ta))/2"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_DT92_IOP2, "Ia/Ta", "((Ip/Tp)+((Ip+Iexp)/Ta))/2"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HU1_IOP1, "ABS ((Ip/Tp)-(Ia/Ta))", "IF ((Ip/Tp)>(Iexp/Ta), Ip/Tp, Iexp/Ta)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HU1_IO2_Out, "Ia", "Ip/Tp"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HU1_IO2_In, "Ia", "(Ip+Iexp)/Ta"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HU4_Action, "ABS ((Ia/Ta)-(Ip/Tp))", "(Iexp/Ta)+(Ip/Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HU4_APlusP, "ABS (((Ia+Ip)/Ta)-(Ip/Tp))", "((Iexp+Ip)/Ta)+(Ip/Tp)"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_MBCH_IOP1, "ABS (Ip-Ia)", "(Ip+Iexp)/2"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_MBCH_IOP2_Out, "Ia", "((2*Ip)-Iexp)/2"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_MBCH_IOP2_In, "Ia", "((2*Ip)+Iexp)/2"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_Slope1, "ABS(Ip-Ia)/Tp", "(Ip+Iexp)/(2*Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_Slope2_Out, "200 * Ia/((2*Ip)-Ia)", "((2*Ip)-Iexp)/(2*Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_Slope2_In, "200 * Ia/((2*Ip)+Ia)", "((2*Ip)+Iexp)/(2*Tp)"));
			// Entries can carry the same formula pair, as this one and the next do, so only the
			// label tells them apart, and the label is what IsStandardLabel compares.
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_IOP1, "Ia/Tp", "((2*Ip)-Iexp)/(2*Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_IOP2_Out, "Ia/Tp", "((2*Ip)-Iexp)/(2*Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_RADSB_E_IOP2_In, "Ia/Tp", "((2*Ip)+Iexp)/(2*Tp)"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_SEL587, "ABS((Ip/Tp)-(Ia/Ta))", "((Ip/Tp)+(Iexp/Ta))/2"));

			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_TPU2000_IOP1, "ABS ((Ip/Tp)-(Ia/Ta))", "IF ((Ip/Tp)>(Iexp/Ta), Iexp/Ta, Ip/Tp)"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_HarmonicRestraint, "100 * Ip / SQRT ((Ia*Ia) + (Ip*Ip))", "Ip"));
			s_cPlotIIFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnII_Siemens_7UT6X, "ABS ((Ip/Tp)-(Ia/Ta))", "((Ip/Tp)+(Iexp/Ta))"));

			// These three entries make up the whole VV list, so IsStandardLabel with bIsPlotII
			// false can match only their labels.
			s_cPlotVVFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnVV_A, "Va", "Vp"));
			s_cPlotVVFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnVV_AMinusP, "ABS (Va-Vp)", "Vp"));
			s_cPlotVVFormulas.Add(new PlotxxFormulaInfo(SR.DifEqnVV_APlusP, "Va+Vp", "Vp"));
		}

		#endregion Static Construction

		#region Public Properties

		/// <summary>
		/// Returns the live list built by the static constructor, not a copy, so an Add or Remove
		/// by any caller changes the presets seen everywhere, including by IsStandardLabel.
		/// </summary>
		public static List<PlotxxFormulaInfo> PlotIIFormulas
		{
			get { return s_cPlotIIFormulas; }
		}

		public static List<PlotxxFormulaInfo> PlotVVFormulas
		{
			get { return s_cPlotVVFormulas; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Returns true when sLabel equals the Label of any entry in the chosen list, using
		/// case-sensitive ordinal string equality. For example, SR.DifEqnVV_A with bIsPlotII false
		/// gives true, while the same label with bIsPlotII true gives true only if some II label
		/// has identical text. An empty list gives false.
		/// </summary>
		public static bool IsStandardLabel(string sLabel, bool bIsPlotII)
		{
			var arPreset = bIsPlotII ? s_cPlotIIFormulas : s_cPlotVVFormulas;
			foreach (var oPItem in arPreset)
			{
				if (sLabel == oPItem.Label)
					return true;
			}
			return false;
		}

		#endregion Public Methods
		#region Private

		static List<PlotxxFormulaInfo> s_cPlotIIFormulas;
		static List<PlotxxFormulaInfo> s_cPlotVVFormulas;

		#endregion Private
	}

	/// <summary>
	/// The three values are set only in the constructor and exposed through getters alone, so an
	/// instance does not change after it is built.
	/// </summary>
	public class PlotxxFormulaInfo
	{
		#region Construction

		/// <summary>
		/// Takes the Y formula before the X formula, the reverse of the order in which the FormulaX
		/// and FormulaY properties are declared.
		/// </summary>
		public PlotxxFormulaInfo(string sLabel, string sFormulaY, string sFormulaX)
		{
			m_sLabel = sLabel;
			m_sFormulaY = sFormulaY;
			m_sFormulaX = sFormulaX;
		}
		#endregion Construction

		#region Public Properties

		public string Label
		{
			get { return m_sLabel; }
		}

		public string FormulaX
		{
			get { return m_sFormulaX; }
		}

		public string FormulaY
		{
			get { return m_sFormulaY; }
		}

		#endregion Public Properties

		#region Private

		string m_sLabel;                             //The preset's label
		string m_sFormulaX;                          //A predefined X formula
		string m_sFormulaY;                          //A predefined Y formula

		#endregion Private
	}
}
