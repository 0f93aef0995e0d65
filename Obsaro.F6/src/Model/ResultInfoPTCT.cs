using System.Collections.Generic;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using System.Text;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoPTCT : ResultInfoBase
	{
		[XmlArray("signal-results")]
		[XmlArrayItem("signal-result")]
		public List<SignalVector> SignalResults { get; set; }

		[XmlArray("power-results")]
		[XmlArrayItem("power-result")]
		public List<PowerResult> PowerResults { get; set; }

		public ResultInfoPTCT()
		{
			SignalResults = new List<SignalVector>();
			PowerResults = new List<PowerResult>();
		}

		/// <summary>
		/// Produce tabular display of signals and power outputs for TransientPulseStep.
		/// Ideally, this would be a user control and the results would be mapped with binding, etc.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			foreach (SignalVector oSV in SignalResults)
			{
				// The unit comes from the label's first character: 'V' gives volts and anything
				// else gives amps. An empty label throws here.
				string sUnit = oSV.Label[0] == 'V' ? "V" : "A";
				s.AppendLine(
					string.Format("{0}: {1:0.00} {2}, {3:0.00} {4}, {5:0.00} {6}", 
					oSV.Label, oSV.Amplitude, sUnit, oSV.Phase_deg, SR.EActionType_Phase_Units_SYMBOL, oSV.Frequency, SR.EActionType_Freq_Units_SYMBOL)
					);
			}
			// The blank line separates the two tables only when power results follow.
			if (PowerResults.Count > 0)
			{
				s.AppendLine();
			}
			foreach (PowerResult oPR in PowerResults)
			{
				// Power lines use fixed English text, unlike the localized unit symbols above.
				s.AppendLine(string.Format("Phase {0}: {1:0.00} Watts, {2:0.00} VARs", oPR.Phase, oPR.Watts, oPR.VARs));
			}

			return s.ToString();
		}
	}
}
