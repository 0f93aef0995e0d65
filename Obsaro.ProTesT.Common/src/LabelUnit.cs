/*
 * Pairs a label text with a unit text, both empty until set; CommonBase.GetLabel joins them with a
 * space, or returns the label alone when the unit is empty.
 */
using System.Resources;


namespace Obsaro.ProTesT.Common
{
	/// <summary>
	/// Summary description for LabelUnit.
	/// </summary>
	public class LabelUnit
	{
		string _labelItem = string.Empty;
		string _unitItem = string.Empty;


		#region Constructors

		public LabelUnit()
		{
		}

		#endregion


		#region Public Properties

		public string LabelItem
		{
			get { return _labelItem; }
			set { _labelItem = value; }
		}

		public string UnitItem
		{
			get { return _unitItem; }
			set { _unitItem = value; }
		}

		#endregion
	}
}
