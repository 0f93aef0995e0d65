/*
 * Holds the settings for a recording test: a run mode and a start delay in seconds, both kept as
 * XML attributes. It installs an external-test trigger as its default recording trigger.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Configuration = System.Configuration;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	public class TwRecordingTest : TestBase
	{
		public override void SetDefaultRecordingTrigger()
		{
			RecordingModel.Trigger = new RecordingTriggerExternalTest();
		}

		private ERecordingRunMode m_eRecordingRunMode;

		[XmlAttribute( "recording-run-mode" )]
		public ERecordingRunMode RecordingRunMode
		{
			get { return m_eRecordingRunMode; }
			set { m_eRecordingRunMode = value; }
		}

		/// <summary>
		/// The delay is 60 seconds unless the XML supplies a value.
		/// </summary>
		private int m_iDelaySeconds = 60;

		[XmlAttribute( "seconds-delay" )]
		public int DelaySeconds
		{
			get { return m_iDelaySeconds; }
			set { m_iDelaySeconds = value; }
		}
	}
}
