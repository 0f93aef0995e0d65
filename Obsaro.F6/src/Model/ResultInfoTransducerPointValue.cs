/*
 * Holds the result of one transducer test point: raw samples, scale factor, scaled actual value,
 * source action amplitude and phase, and measured duration. Set stores these values and normalizes
 * a negative action amplitude. It then passes the raw actual value and the point's expected value
 * to the base Set. Under a percent-of-value tolerance, ErrorNumerator uses the stored raw maximum
 * in place of the expected value.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoTransducerPointValue : ResultInfoTestPointValue
	{
		double m_dActionValue;
		double m_dActionPhase;

		[XmlArray("samples")]
		[XmlArrayItem("s")]
		public int[] Samples { get; set; }

		[XmlAttribute("manual-entry")]
		[DefaultValue(false)]
		public bool IsManualEntry { get; set; }
		[XmlAttribute("scale-factor")]
		public double ScaleFactor { get; set; }
		[XmlAttribute("action-value")]
		public double ActionValue
		{
			get { return m_dActionValue; }
			set { m_dActionValue = value; }
		}

		[XmlAttribute("action-phase")]
		public double ActionPhase
		{
			get { return m_dActionPhase; }
			set { m_dActionPhase = value; }
		}

		[XmlAttribute("actual-scaled")]
		public double ActualScaled { get; set; }

		[XmlAttribute("actual-duration-s")]
		public double Duration { get; set; }

		/// <summary>
		/// A negative amplitude is made positive and its phase is moved back 180 degrees; for
		/// example, -2 at 30 becomes 2 at -150.
		/// </summary>
		public static void HandleNegativeAmplitude(ref double dAmplitude, ref double dPhase)
		{
			//Make this consistent with ManualEntryForm.TagValue
			if (dAmplitude < 0)
			{
				dAmplitude = -dAmplitude;
				dPhase -= 180;
			}
		}

		internal void Set(EResultOperation eOperation, 
										double dActual, 
										double dActualRaw, 
										double dScaleFactor, 
										bool bIsManualEntry,
										double dActionValue,
										double dActionPhase,
										TransducerTestPoint oPoint,
										double dfDuration,
										double dMaximumRaw)

		{
			Value = oPoint.Value.CurrentValue;
			IsManualEntry = bIsManualEntry;
			ActualScaled = dActual;
			ScaleFactor = dScaleFactor;
			m_dActionValue =dActionValue;
			m_dActionPhase = dActionPhase;
			Duration = dfDuration;
			// Kept so that ErrorNumerator can use the raw maximum under a percent-of-value
			// tolerance.
			m_dValueForPercentTolerance = dMaximumRaw;
			// Acts on the fields rather than the arguments, so the stored action values are the
			// normalized ones.
			HandleNegativeAmplitude(ref m_dActionValue, ref m_dActionPhase);
			Set(eOperation, dActualRaw, oPoint.Expected, 0, dMaximumRaw, false); // If IsPercentFromMax is true, don't pass dMaximumScaled!!!
		}

		protected override double ErrorNumerator(double dExpected)
		{
			return ToleranceType == ETolerance.PercentOfValue ? m_dValueForPercentTolerance : dExpected;
		}
	}
}
