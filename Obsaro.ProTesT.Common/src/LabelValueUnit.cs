/*
 * Carries a label, a value, a formula and a unit as strings, each settable on its own with no
 * checks between them.
 */
using System.Resources;


namespace Obsaro.ProTesT.Common
{
	/// <summary>
	/// Summary description for LabelValueUnit.
	/// </summary>
	public class LabelValueUnit
	{
		/// <summary>
		/// Unlike the other three fields, this one has no initializer, so ValueItem stays null
		/// rather than empty until it is set.
		/// </summary>
		string _valueItem;
		string _labelItem = string.Empty;
		string _formulaItem = string.Empty;
		string _unitItem = string.Empty;


		#region Constructors

		public LabelValueUnit()
		{
		}

		#endregion


		#region Public Properties

		public string LabelItem
		{
			get { return _labelItem; }
			set { _labelItem = value; }
		}

		public string ValueItem
		{
			get { return _valueItem; }
			set { _valueItem = value; }
		}

		public string FormulaItem
		{
			get { return _formulaItem; }
			set { _formulaItem = value; }
		}

		public string UnitItem
		{
			get { return _unitItem; }
			set { _unitItem = value; }
		}

		#endregion
	}
}
