/*
 * Builds the stored result of a data entry step: the step's title plus one result item per entry
 * item. Each item copies its label and text. Its rating starts as DidNotComplete when the item
 * prompts for a rating, and None otherwise. Result items hold the entered value as a string and
 * keep a typed copy; double.MinValue and int.MinValue mark typed values that were never set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using CysaRo;

namespace Obsaro.F6.Model
{
	public class ResultInfoDataEntryStep : ResultInfoBase
	{
		[XmlAttribute("title")]
		public string Text { get; set; }
		[XmlArray("result-items")]
		[XmlArrayItem("result-item")]
		public List<DataEntryResultItem> ResultItems { get; } = new List<DataEntryResultItem>();

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor.
		/// </summary>
		public ResultInfoDataEntryStep()
		{
		}

		public ResultInfoDataEntryStep(DataEntryStep oTest)
		{
			if (oTest != null)
			{
				Text = oTest.Text;
				ResultItems.Clear();
				foreach (DataEntryItem oData in oTest.Items)
				{
					ResultItems.Add(new DataEntryResultItem(oData));
				}
			}
		}
	}

	public class DataEntryResultItem
	{
		bool m_bValue;
		double m_dfValue = double.MinValue;
		int m_iValue = int.MinValue;

		public DataEntryResultItem()
		{
			Tolerance = double.MinValue;
		}

		public DataEntryResultItem(DataEntryItem oItem) : this()
		{
			Label = oItem.Label;
			Detail = oItem.Text;
			Rating = oItem.RatingPrompt == EDataEntryRatingPrompt.None ? EPassFail.None : EPassFail.DidNotComplete;
			// Checkbox items start unchecked and are handed to the item's EvaluatePassFail at
			// once, so an untouched box already carries a rating.
			if (oItem.DataType == EDataEntryData.Checkbox)
			{
				ValueBool = false;
				oItem.EvaluatePassFail(this);
			}
			// DataType is assigned only after EvaluatePassFail runs, so during that call it still
			// holds its default value.
			DataType = oItem.DataType;
		}

		[XmlAttribute("label")]
		public string Label { get; set; }
		[XmlAttribute("detail")]
		public string Detail { get; set; }
		[XmlAttribute("value")]
		public string Value { get; set; }
		[XmlAttribute("expected")]
		public string Expected { get; set; }
		[XmlAttribute("tolerance_plusminus")]
		[DefaultValue(double.MinValue)]
		public double Tolerance { get; set; }
		[XmlAttribute("rating")]
		public EPassFail Rating { get; set; }
		[XmlAttribute("response-type")]
		[DefaultValue(EDataEntryData.Undefined)]
		public EDataEntryData DataType { get; set; }

		public string RatingString
		{
			get { return CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), Rating); }
		}

		public string ToleranceString
		{
			// A Tolerance of double.MinValue (never set) or 0 yields an empty string, so no
			// tolerance text is shown.
			get { return Tolerance == double.MinValue || Tolerance == 0 ? string.Empty : SR.DEReport_Tol(Tolerance); }
		}

		/// <summary>
		/// Records the expectation and rating only; the entered value is left untouched.
		/// </summary>
		public void SetResult(EDataEntryData eType, string sExpected, double dfTolerance, EPassFail eRating)
		{
			Expected = sExpected;
			Tolerance = dfTolerance;
			Rating = eRating;
		}

		[XmlIgnore]
		public double ValueDouble
		{
			get { return m_dfValue; }
			// Each typed setter also rewrites Value with its ToString text, so Value follows the
			// last typed assignment; for example, ValueInt = 5 makes Value "5".
			set { m_dfValue = value; Value = value.ToString(); }
		}

		[XmlIgnore]
		public int ValueInt
		{
			get { return m_iValue; }
			set { m_iValue = value; Value = value.ToString(); }
		}

		[XmlIgnore]
		public bool ValueBool
		{
			get { return m_bValue; }
			set { m_bValue = value; Value = value.ToString(); }
		}
	}
}
