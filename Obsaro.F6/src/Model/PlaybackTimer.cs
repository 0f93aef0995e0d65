using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Timer of a TransWin playback test: it starts at a sample of the waveforms, counted from 1.
	/// </summary>
	public class PlaybackTimer : TwTimerBase
	{
		private int m_iStartSample = 1;

		[XmlAttribute("start-sample")]
		public int StartSample
		{
			get { return m_iStartSample; }
			set { m_iStartSample = value; }
		}

		public PlaybackTimer() { }
	}
}
