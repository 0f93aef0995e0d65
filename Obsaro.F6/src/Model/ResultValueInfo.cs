using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	public class ResultValueInfo : ResultInfo
	{
		#region Results
		private double m_dActual;
		private double m_dExpected;
		private double m_dMin;
		private double m_dMax;
		private double m_dError;
		private double m_dErrorPercent;
		private EResultOperation m_eOperation;
		private EResultExpected m_eExpectedOperation;

		[XmlAttribute("operation")]
		public EResultOperation Operation { get { return m_eOperation; } set { m_eOperation = value; } }

		[XmlAttribute("expected-operation")]
		public EResultExpected ExpectedOperation { get { return m_eExpectedOperation; } set { m_eExpectedOperation = value; } }

		/// <summary>The actual value measured during the test</summary>
		/// <remarks>NaN when no operation occurred</remarks>
		[XmlAttribute("actual")]
		public double Actual { get { return m_dActual; } set { m_dActual = value; } }

		/// <summary>The value that is compared to the actual value</summary>
		[XmlAttribute("expected")]
		public double Expected { get { return m_dExpected; } set { m_dExpected = value; } }

		/// <summary>The minimum value that sets the expected range</summary>
		[XmlAttribute("min")]
		public double Min { get { return m_dMin; } set { m_dMin = value; } }

		/// <summary>The maximum value that sets the expected range</summary>
		[XmlAttribute("max")]
		public double Max { get { return m_dMax; } set { m_dMax = value; } }

		/// <summary>The difference between the actual value and the expected value</summary>
		[XmlAttribute("error")]
		public double Error { get { return m_dError; } set { m_dError = value; } }

		/// <summary>The error as a ratio (0.10 = 10%)</summary>
		[XmlAttribute("error-percent")]
		public double ErrorPercent { get { return m_dErrorPercent; } set { m_dErrorPercent = value; } }
		#endregion

		/// <summary>
		/// Min and Max are taken from the tolerance around the expected value before evaluation;
		/// oExpected is dereferenced here, so unlike Evaluate this path needs it non-null.
		/// </summary>
		public void Set(EResultOperation eOperation, double dActual, ExpectedValue oExpected, bool bIsAngle)
		{
			m_eOperation = eOperation;
			m_dActual = dActual;
			m_dExpected = oExpected.Value.CurrentValue;
			m_eExpectedOperation = oExpected.Operation;
			m_dMin = oExpected.Tolerance.Min(m_dExpected);
			m_dMax = oExpected.Tolerance.Max(m_dExpected);
			Evaluate(oExpected, bIsAngle);
		}

		/// <summary>
		/// Called to determine the pass/fail (error) status for the result value
		/// </summary>
		/// <param name="oExpected">The expected value for the result value</param>
		public void Evaluate(ExpectedValue oExpected, bool bIsAngle)
		{
			// Error fields are reset first so the early returns and non-value cases never keep
			// figures from an earlier evaluation.
			m_dErrorPercent = 0;
			m_dError = 0;

			// Account for Mulitpoint Comparisons where the Test level tolerance is
			// not populated
			if (oExpected == null)
			{
				m_ePassFail = EPassFail.None;
				return;
			}

			switch (oExpected.Operation)
			{
				case EResultExpected.None:
					m_ePassFail = EPassFail.Pass;
					break;
				case EResultExpected.NoOperation:
					m_ePassFail = (m_eOperation == EResultOperation.NoOperation) ? EPassFail.Pass : EPassFail.Fail;
					break;
				case EResultExpected.Operation:
					m_ePassFail = (m_eOperation == EResultOperation.Operation) ? EPassFail.Pass : EPassFail.Fail;
					break;
				case EResultExpected.NoStart:
					m_ePassFail = (m_eOperation == EResultOperation.DidNotStart) ? EPassFail.Pass : EPassFail.Fail;
					break;
				// Value results are judged in the block below, after the operation check.
				case EResultExpected.Value:
					break;
			}

			if (oExpected.Operation == EResultExpected.Value)
			{
				// if there is something wrong  with the test (say the relay did not operate) then the result fails.
				if (m_eOperation != EResultOperation.Operation)
					m_ePassFail = EPassFail.Fail;
				else
				{
					double dExpected = oExpected.Value.CurrentValue;
					double dActual = m_dActual;
					// Error is actual minus expected, so a positive error means the measured value
					// came in above the expected value.
					m_dError = dActual - dExpected;
					#region Angle fixes
					if (bIsAngle)
					{
						//fix  - the value of the distance is <0..360> not <-180..180>
						m_dError %= 360;
						if (m_dError > 180)
							m_dError -= 360;
						if (m_dError <= -180)
							m_dError += 360;
						//add the error to the expected value
						//this one has to be a multipe of 360
						//the result is the same, but if we are below -180 or above 180, the result of evaluate
						//could be wront
						dActual = dExpected + m_dError;

					}
					#endregion
					// Despite the name, the value is stored as a percentage (100 * error /
					// expected), so an error of 2 on an expected 20 gives 10.
					if (dExpected != 0)
						m_dErrorPercent = 100 * m_dError / dExpected;
					else
					{
						//checking m_dError can cause still problems (still more than 3%)
						if (dActual == 0)
							m_dErrorPercent = 0;
						else
							m_dErrorPercent = 100;
					}

					m_ePassFail = oExpected.Evaluate(dActual);
				}
			}
			// A failure on a warning-severity expectation is downgraded to Warning; Pass and None
			// are left unchanged.
			if (m_ePassFail == EPassFail.Fail && oExpected.Severity == ESeverity.Warning)
			{
				m_ePassFail = EPassFail.Warning;
			}
		}
	}
}
