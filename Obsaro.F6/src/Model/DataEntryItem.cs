/*
 * Holds one questionnaire item: its prompt, response type and expected answer, and rates a
 * response against that answer. The expected numeric value lives in an ExpectedValue tied to the
 * item's own formula context, and SetContext sets that context's parent. Each time that
 * ExpectedValue is created or replaced, the fixed symbol and the shared converter are applied to
 * it again. EvaluatePassFail does nothing unless RatingPrompt is Auto; otherwise it picks a
 * comparison by DataType and writes the expected text, tolerance and rating into the result item.
 * The expected-value and tolerance-plusminus attributes are only read, because their getters
 * return the declared default, which XmlSerializer never writes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public class DataEntryItem : IFormulaOwner
	{
		FormulaContext m_oFormulaContext = new FormulaContext(SR.FormulaContextName_TestPoint);
		/// <summary>
		/// Shared by every item: the static constructor creates it once with three decimals and a
		/// NoRatioProvider, and UpdateConverter assigns it to each ExpectedValue.
		/// </summary>
		static readonly PriSecConverter s_oConverter;
        
        ExpectedValue m_oExpected;

        [XmlElement("expected")]
		public ExpectedValue Expected
		{
			get
			{
				return m_oExpected;
			}
			set
			{
				// The symbol and converter are applied after UpdateProperty, so they land on
				// whatever object m_oExpected holds once the update is done.
				FormulaContextSupport.UpdateProperty(ref m_oExpected, value, m_oFormulaContext);
				m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");
				UpdateConverter();
			}
		}

		[XmlAttribute("expected-value")]
		[DefaultValue(double.MinValue)]
		public double Expected_OBS
		{
			set
			{
				// Writes into the existing expected value object, so it changes whatever Expected
				// holds at the moment the attribute is read.
				m_oExpected.Value.CurrentValue = value;
			}
			get
			{
				return double.MinValue;
			}
		}

		[XmlIgnore]
		public FormulaContext FormulaContext
		{
			get 
			{
				return m_oFormulaContext;
			}
		}

		[XmlAttribute("label")]
		public string Label { get; set; }

		[XmlAttribute("text")]
		public string Text { get; set; }

		[XmlAttribute("choices")]
		public string Choices { get; set; }

		[XmlAttribute("response-type")]
		public EDataEntryData DataType { get; set; }

		[XmlAttribute("expected-value-checkbox")]
        [DefaultValue(false)]
		public bool ExpectedBool { get; set; }

		[XmlAttribute("expected-value-choice")]
        [DefaultValue("")]
		public string ExpectedString { get; set; }

		[XmlAttribute("rating-prompt"), DefaultValue(EDataEntryRatingPrompt.None)]
         public EDataEntryRatingPrompt RatingPrompt { get; set; }

		[XmlAttribute("tolerance-plusminus"), DefaultValue(double.MinValue)]
		public double OBS_TolerancePlusMinus
		{
			set
			{
                // This cast needs the expected tolerance to be percent-based; any other Tolerances
                // subtype makes it throw. One value sets both sides, so 5 gives -5% and +5%.
                TolerancesPercent tol = (TolerancesPercent)Expected.Tolerance;
				tol.Minus.CurrentValue = value;
				tol.Plus.CurrentValue = value;
			}
			get
			{
				return double.MinValue;
			}
		}

		[XmlIgnore]
		public bool NeedsEntry { get; set; }

		[XmlIgnore()]
		public bool IsNumeric
		{
			get { return DataType == EDataEntryData.Integer || DataType == EDataEntryData.Double; }
		}

		[XmlIgnore()]
		public bool IsInteger
		{
			get { return DataType == EDataEntryData.Integer; }
		}

		[XmlIgnore()]
		public bool IsDecimal
		{
			get { return DataType == EDataEntryData.Double; }
		}

		[XmlIgnore]
		public bool IsText
		{
			get
			{
				return DataType == EDataEntryData.List
					|| DataType == EDataEntryData.ExclusiveList || DataType == EDataEntryData.Text;
			}
		}

		[XmlAttribute("original-field-name")]
		public string OriginalFieldName { get; set; }
		static DataEntryItem()
		{
			s_oConverter 
				= new PriSecConverter(new NoRatioProvider()) { Decimals = 3 };
		}

		public DataEntryItem()
		{
			Text = Obsaro.F6.LocalizedStrings.SR.DataEntryItem_DefaultText;
            DataType = EDataEntryData.Text;
			ExpectedBool = false;
			ExpectedString = "";
			RatingPrompt = EDataEntryRatingPrompt.None;
			m_oExpected = new ExpectedValue(false);
			m_oExpected.Value.SetFixedSymbol("CurrentExpectedValue");
			UpdateConverter();
			FormulaContextSupport.SetContexts(m_oFormulaContext, m_oExpected);
		}

		public void UpdateConverter()
		{
			m_oExpected.PSConverter = s_oConverter;
		}

		public void SetContext(FormulaContext oContext)
		{
			m_oFormulaContext.SetParentContext(oContext);
		}

		public void EvaluatePassFail(DataEntryResultItem oData)
		{
			if (RatingPrompt != EDataEntryRatingPrompt.Auto)
				return;
			EPassFail ePassFail;
			switch (DataType)
			{
				case EDataEntryData.Checkbox:
					{
						// Compared with "true" ignoring case but without trimming, so any other
						// text, including "true " with a trailing space, counts as false.
						bool bResponse = string.Compare(oData.Value, "true", true) == 0;
						ePassFail = bResponse == ExpectedBool ? EPassFail.Pass : EPassFail.Fail;
						oData.SetResult(DataType, ExpectedBool ? "TRUE" : "FALSE", 
                            double.MinValue, ePassFail);
					}
					break;

				case EDataEntryData.Double:
				case EDataEntryData.Integer:
					{
						// A response that fails to parse leaves 0 here, and for Integer an input
						// such as "3.5" fails int parsing and is also rated as 0.
						double dz;
						if (DataType == EDataEntryData.Double)
							double.TryParse(oData.Value, out dz);
						else
						{
							int ix;
							int.TryParse(oData.Value, out ix);
							dz = ix;
						}
                        oData.SetResult(DataType, Expected.Value.CurrentValueString,
                            Expected.Tolerance.TolerancePlus, Expected.Evaluate(dz));
					}
					break;

				case EDataEntryData.Text:
				case EDataEntryData.List:
				case EDataEntryData.ExclusiveList:
					{
						string strResponse = oData.Value;
						// A comma turns ExpectedString into a list of accepted answers; with
						// "Yes,N/A", the response " n/a " passes because both sides are trimmed
						// and compared ignoring case.
						if (ExpectedString.IndexOf(',') == -1)
						{
							// String vs String
							ePassFail = strResponse.Trim().Equals(ExpectedString.Trim(), StringComparison.OrdinalIgnoreCase) ? EPassFail.Pass : EPassFail.Fail;
                            oData.SetResult(DataType, ExpectedString, double.MinValue, ePassFail);
						}
						else
						{
							// Different strings
							ePassFail = EPassFail.Fail;
							foreach (string s in ExpectedString.Split(new char[] { ',' }))
							{
								if (strResponse.Trim().Equals(s.Trim(),
									StringComparison.OrdinalIgnoreCase))
									ePassFail = EPassFail.Pass;
							}
						}
                        oData.SetResult(DataType, ExpectedString, double.MinValue, ePassFail);
					}
					break;
				case EDataEntryData.PdfRadioButton:
					{
						ePassFail = EPassFail.Fail;
						if (!string.IsNullOrEmpty(ExpectedString) && !string.IsNullOrEmpty(oData.Value))
						{
							// See if the values match
							if (ExpectedString.Replace(" ", "").Contains(oData.Value))
								ePassFail = EPassFail.Pass;
						}
						oData.SetResult(DataType, ExpectedString, double.MinValue, ePassFail);
						break;
					}
			}
		}

		internal void ResetResponse()
		{
			// After a reset, every type except None and Checkbox needs a fresh entry.
			NeedsEntry = DataType != EDataEntryData.None && DataType != EDataEntryData.Checkbox;
		}

	}
}
