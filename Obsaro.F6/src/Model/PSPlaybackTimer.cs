using System.Globalization;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Timer of a playback test: it starts at a sample of the waveforms, counted from 1.
	/// </summary>
	public class PSPlaybackTimer : PSTimerBase
	{
		private int m_iStartSample = 1;

		[XmlAttribute("start-sample")]
		public int StartSample
		{
			get { return m_iStartSample; }
			set { m_iStartSample = value; }
		}

		[XmlIgnore]
		public override int StartIndex
		{
			get { return m_iStartSample; }
		}

		[XmlIgnore]
		public override string StartDescription
		{
			get { return m_iStartSample.ToString(CultureInfo.CurrentCulture); }
		}

		public PSPlaybackTimer() { }

		/// <summary>
		/// The sense contact that the instrument reports in an extended transient timer result;
		/// the pulse events report the contact of their first change.
		/// </summary>
		public ETrTimerSenseContact DetermineTimerSenseContact()
		{
			switch (m_eEvent)
			{
				case ETriggerEvent.OnClose_OffOpen:
				case ETriggerEvent.OnClose_OffOpen_OnClose:
					return ETrTimerSenseContact.OffClose_OnOpen;
				default:
					return ETrTimerSenseContact.OnOpen_OffClose;
			}
		}
	}
}
