/*
 * Holds two strings, AcVal and FormulaVal, each empty until set; both can be read and written
 * freely, and the two-argument constructor fills them at once.
 */
using System.Resources;

namespace Obsaro.ProTesT.Common
{
	/// <summary>
	/// Summary description for ActionConditionValue.
	/// </summary>
	public class ActionConditionValue
	{

		#region Fields (2)

		string _acVal = string.Empty;
		string _formulaVal = string.Empty;

		#endregion Fields

		#region Constructors
		public ActionConditionValue()
		{
		}

		/// <summary>
		/// strVal becomes FormulaVal; neither argument is checked, so null can be stored.
		/// </summary>
		public ActionConditionValue(string acVal, string strVal)
		{
			_acVal = acVal;
			_formulaVal = strVal;
		}
		#endregion

		#region Public Properties

		public string AcVal
		{
			get { return _acVal; }
			set { _acVal = value; }
		}

		public string FormulaVal
		{
			get { return _formulaVal; }
			set { _formulaVal = value; }
		}

		#endregion
	}
}
