using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	public class ResultInfoPMU : ResultInfoBase
	{
		[XmlAttribute("test-value")]
		[DefaultValue(double.MinValue)]
		public double Value { get; set; } = double.MinValue;

		[XmlAttribute("pretest")]
		[DefaultValue(false)]
		public bool Pretest { get; set; } = false;

		[XmlAttribute("TVE-pass-fail")]
		[DefaultValue(EPassFail.DidNotComplete)]
		public EPassFail TVEPassFail { get; set; } = EPassFail.DidNotComplete;
		
		[XmlAttribute("overall-TVE-percent")]
		public double OverallTVE { get; set; }

		[XmlAttribute("frequency-pass-fail")]
		[DefaultValue(EPassFail.DidNotComplete)]
		public EPassFail FEPassFail { get; set; } = EPassFail.DidNotComplete;
		
		[XmlAttribute("overall-frequency-error-Hz")]
		public double OverallFreqErr { get; set; }
		[XmlAttribute("rate-of-change-of-frequency-pass-fail")]
		[DefaultValue(EPassFail.DidNotComplete)]
		public EPassFail RFEPassFail { get; set; } = EPassFail.DidNotComplete;
		
		[XmlAttribute("overall-rate-of-change-of-frequency-error-Hz-per-sec")]
		public double OverallRFErr { get; set; }
		/// <summary>
		/// Recorded only. Evaluate does not check this value.
		/// </summary>
		[XmlAttribute("overall-angle-error-degrees")]
		public double OverallAngleError { get; set; }

		[XmlArray("detail-results")]
		[XmlArrayItem("detail-result")]
		// Probably should come from TestRun, but we need pretest detail results at this time.
		public List<PMUPhasorResult> DetailResults { get; } = new List<PMUPhasorResult>();

		/// <summary>
		/// Caculates and sets the Pass/Fail results based on the applied Tolerances and the ResultInfoPMU
		/// contents (overall errors).  If the step is not required, it is set to EPassFail.None.
		/// </summary>
		/// <param name="oRun"></param>
		/// <param name="bIsRequired"></param>
		internal void Evaluate(TestRunPMU oRun, bool bIsRequired)
		{
			// A step that is not required gets None for all four ratings. Otherwise the overall
			// rating passes only when all three checks pass.
			if (bIsRequired)
			{
				TVEPassFail = EvaluateTVE(oRun.TVETolerance);
				FEPassFail = EvaluateFE(oRun.FETolerance);
				RFEPassFail = EvaluateRFE(oRun.RFETolerance);
				PassFail = TVEPassFail == EPassFail.Pass && FEPassFail == EPassFail.Pass && RFEPassFail == EPassFail.Pass ? EPassFail.Pass : EPassFail.Fail;
			}
			else
			{
				EPassFail ePF = EPassFail.None;
				RFEPassFail = PassFail = ePF;
				FEPassFail = ePF;
				TVEPassFail =ePF;
			}
		}

		/// <summary>
		/// Returns Pass or Fail, based on the specified Tolerance
		/// </summary>
		/// <param name="dTVETolerance"></param>
		/// <returns></returns>
		public EPassFail EvaluateTVE(double dTVETolerance)
		{
			// A negative tolerance turns the check off, and it always passes. TVE is compared
			// signed and only the upper bound counts. For example, with tolerance 1, a TVE of 1.0
			// passes and 1.01 fails.
			return dTVETolerance >= 0 && (OverallTVE > dTVETolerance) ? EPassFail.Fail : EPassFail.Pass;
		}

		/// <summary>
		/// Returns Pass or Fail, based on the specified Tolerance
		/// </summary>
		/// <param name="dFETolerance"></param>
		/// <returns></returns>
		public EPassFail EvaluateFE(double dFETolerance)
		{
			// The absolute error is compared, so -0.006 Hz fails against a 0.005 Hz tolerance. A
			// negative tolerance always passes.
			return dFETolerance >= 0 && (Math.Abs(OverallFreqErr) > dFETolerance) ? EPassFail.Fail : EPassFail.Pass;
		}

		/// <summary>
		/// Returns Pass or Fail, based on the specified Tolerance
		/// </summary>
		/// <param name="dRFETolerance"></param>
		/// <returns></returns>
		public EPassFail EvaluateRFE(double dRFETolerance)
		{
			// The absolute error is compared, and a negative tolerance always passes.
			return dRFETolerance >= 0 && (Math.Abs(OverallRFErr) > dRFETolerance) ? EPassFail.Fail : EPassFail.Pass;
		}
	}
}
