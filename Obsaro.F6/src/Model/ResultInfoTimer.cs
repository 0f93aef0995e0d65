/*
 * Timer result. SetTimer records the actual time against the timer's expected value through the
 * base Set, then copies the timer's label and its start and stop descriptions.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class ResultInfoTimer : ResultInfoValue
	{
		[XmlAttribute("label")]
		public string Label { get; set; }
		[XmlAttribute("start")]
		public string Start { get; set; }
		[XmlAttribute("stop")]
		public string Stop { get; set; }

		public void SetTimer(EResultOperation eOperation, double dActual, PSTimerBase oTimer)	
		{
			Set(eOperation, dActual, oTimer.Expected, 0, 0, false);
			SetTimerInfo(oTimer);
			Stop = oTimer.StopDescription;
		}

		/// <summary>
		/// Copies only the label and start description; Stop is filled in only by SetTimer.
		/// </summary>
		public void SetTimerInfo(PSTimerBase oTimer)
		{
			Label = oTimer.Label;
			Start = oTimer.StartDescription;
		}
	}
}
