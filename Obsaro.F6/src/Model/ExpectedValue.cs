/*
 * Holds one expected test result: the comparison operation, a formula-backed expected number, a
 * tolerance band and a severity on failure, and judges an actual reading through Evaluate. The
 * expected number lives in either a time holder or a plain holder. XML_Value maps that choice to
 * element names, and on read it rebuilds the holder bound to this owner. Replacing the tolerance
 * or the value holder goes through FormulaContextSupport.UpdateProperty with the context stored by
 * SetContext. The parameterless constructor leaves value and tolerance null, so ToleranceType,
 * Units, Name, Evaluate and CopyFrom need the bool constructor or deserialization to have run
 * first.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	public class ExpectedValue : IFormulaOwner
	{
		/// <link>aggregation</link>
		private EResultExpected m_eOperation;

		/// <link>aggregation</link>
		private FormulaHolder<double> m_oValue;

		/// <link>aggregation</link>
		private Tolerances m_oTolerance;

		/// <summary>
		/// Kept here and also passed to the tolerance, but only when that tolerance is
		/// percent-of-value.
		/// </summary>
		private TolerancesPercentOfValue.IValueProvider m_oValueProvider;


		/// <summary>
		/// Stored so that later swaps of the tolerance or value holder join the same context.
		/// </summary>
		private FormulaContext m_oContext;

		private ESeverity m_eSeverity = ESeverity.Error;


		[XmlAttribute("expected")]
		public EResultExpected Operation
		{
			get
			{
				return m_eOperation;
			}
			set
			{
				m_eOperation = value;
			}
		}

		[XmlIgnore]
		public FormulaHolder<double> Value
		{
			get
			{
				return m_oValue;
			}
		}

		[XmlIgnore]
		public TolerancesPercentOfValue.IValueProvider ValueProvider
		{
			get 
			{ 
				return m_oValueProvider; 
			}
			set
			{
				m_oValueProvider = value;
				// ToleranceType reads m_oTolerance, so this setter needs a tolerance to exist;
				// other tolerance types never receive the provider.
				if(ToleranceType == ETolerance.PercentOfValue)
				{
					((TolerancesPercentOfValue)Tolerance).ValueProvider = value;
				}
			}
		}


		/// <summary>
		/// Serializes a copy with the symbol cleared, choosing the element name by holder type: a
		/// time holder is written as "time-value", anything else as "value".
		/// </summary>
		[XmlElement("value", typeof(FormulaHolder<double>))]
		[XmlElement("time-value", typeof(FormulaHolderTime))]
		public FormulaHolder<double> XML_Value
		{
			get
			{
				FormulaHolder<double> oCopy;
				// Builds a fresh holder of the same kind so clearing the symbol for output leaves
				// m_oValue untouched.
				if(m_oValue is FormulaHolderTime)
				{
					oCopy = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
				}
				else
				{
					oCopy = new FormulaHolder<double>();
				}
				oCopy.CopyFrom(m_oValue);
				oCopy.Symbol = null;
				return oCopy;
			}
			set
			{
				// The deserializer hands over a bare holder; it is replaced by an owner-bound
				// expected holder of the matching kind, and then its values are copied in.
				if(value is FormulaHolderTime)
				{
					m_oValue = new FormulaHolderExpectedTime(this);
				}
				else
				{
					m_oValue = new FormulaHolderExpected(this);
				}
				m_oValue.CopyFrom(value);
			}
		}

		[XmlAttribute("severity-on-fail")]
		public ESeverity Severity
		{
			get
			{
				return m_eSeverity;
			}
			set
			{
				m_eSeverity = value;
			}
		}

		[XmlIgnore]
		public ETolerance ToleranceType
		{
			get { return m_oTolerance.ToleranceType; }
			set 
			{
				// The current value is passed so a conversion to percent-of-value can use it.
				// Assigning through Tolerance rather than the field makes the new object go
				// through the context update.
				Tolerance = Tolerances.ConvertToleranceType(m_oTolerance, 
					value, 
					m_oValue is FormulaHolderTime, 
					m_oValue.CurrentValue, // for percent-of-value conversion 
					ValueProvider);
			}
		}

		[XmlElement("tolerances-absolute", typeof(TolerancesAbsolute))]
		[XmlElement("tolerances-percent", typeof(TolerancesPercent))]
		[XmlElement("tolerances-minmax", typeof(TolerancesMinMax))]
		[XmlElement("tolerances-percent-of-value", typeof(TolerancesPercentOfValue))]
		public Tolerances Tolerance
		{
			get
			{
				return m_oTolerance;
			}
			set
			{
				// UpdateProperty receives the field by ref, so it can move context membership from
				// the old tolerance to the new one.
				FormulaContextSupport.UpdateProperty(ref m_oTolerance,
					value,
					m_oContext);
			}
		}


		/// <summary>
		/// Used by XmlSerializer, which then fills the value and tolerance through XML_Value and
		/// Tolerance.
		/// </summary>
		public ExpectedValue()
		{
		}

		public ExpectedValue(bool bIsTime)
		{
			if(bIsTime)
			{
				m_oValue = new FormulaHolderExpectedTime(this);
			}
			else
			{
				m_oValue = new FormulaHolderExpected(this);
			}
			// New instances start with a percent tolerance.
			m_oTolerance = new TolerancesPercent();
		}

		public PriSecConverter PSConverter
		{
			set
			{
				// The converter reaches the tolerance only when the holder is a
				// FormulaHolderExpected; in any other case neither the holder nor the tolerance is
				// updated.
				if(m_oValue is FormulaHolderExpected)
				{
					((FormulaHolderExpected)m_oValue).PSConverter = value;
					m_oTolerance.PSConverter = value;
				}
			}
		}

		public void ConvertToTime()
		{
			// Returns at once when the holder is already time, so repeated calls change nothing.
			if(m_oValue is FormulaHolderTime)
			{
				return;
			}

			// Keeps the old holder so its contents can be copied after the field has been
			// replaced.
			FormulaHolder<double> oTemp = m_oValue;

			FormulaHolderTime oNewTimeHolder = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
			FormulaContextSupport.UpdateProperty(ref m_oValue, oNewTimeHolder, m_oContext);

			// NOTE: CopyFrom will set units to whatever m_oValue is
			m_oValue.CopyFrom(oTemp);

			// The tolerance is converted too, so both sides agree on time.
			m_oTolerance.ConvertToTime();
		}

		public void SetAbsMin(double dAbsMinTolerance)
		{
			// Only percent tolerances carry an absolute minimum; for any other type the call does
			// nothing.
			if(m_oTolerance is TolerancesPercent)
			{
				((TolerancesPercent)m_oTolerance).AbsMinTolerance = dAbsMinTolerance;
			}
		}

		[XmlIgnore]
		public string Units
		{
			get
			{
				return m_oValue.Units;
			}
			set
			{
				m_oValue.Units = value;
				// Units are pushed to both the value and the tolerance so they stay in step.
				m_oTolerance.Units = value;
			}
		}

		[XmlIgnore]
		public string Name
		{
			get
			{
				return m_oValue.Name;
			}
			set
			{
				m_oValue.Name = value;
			}
		}

		public void SetContext(FormulaContext oContext)
		{
			m_oContext = oContext;
			FormulaContextSupport.SetContexts(oContext, m_oTolerance, m_oValue);
		}

		public EPassFail Evaluate(double dActual)
		{
			// The tolerance decides pass or fail from the actual reading and the holder's current
			// value.
			return m_oTolerance.Evaluate(dActual, m_oValue.CurrentValue);
		}

		public void SetValueAndAdjustOperation(double dExpected)
		{
			// Clearing the formula leaves a fixed number that later formula evaluation will not
			// overwrite.
			this.Value.SetCurrentValueAndClearFormula(dExpected);
			// Negative expected values switch the operation to NoOperation; zero and positives use
			// Value. For example -2.5 gives NoOperation, 0 gives Value.
			this.Operation = dExpected < 0 ? EResultExpected.NoOperation : EResultExpected.Value;
		}

		public void CopyFrom(ExpectedValue oCopyFrom)
		{
			this.Operation = oCopyFrom.Operation;
			this.Severity = oCopyFrom.Severity;
			// Going through the property forwards the provider to the current tolerance when it is
			// percent-of-value. This happens before Tolerance.CopyFrom runs.
			this.ValueProvider = oCopyFrom.ValueProvider;

			// The value and tolerance are copied into the existing objects, so both sides must
			// already have them.
			Value.CopyFrom(oCopyFrom.Value);
			
			Tolerance.CopyFrom(oCopyFrom.Tolerance);
		}
	}
}
