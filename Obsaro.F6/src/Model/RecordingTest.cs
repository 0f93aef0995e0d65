/*
 * A test model whose default recording trigger is an external-test trigger; it carries a recording
 * run mode and a delay in seconds, 60 unless set, both serialized as XML attributes.
 */
using System.Xml.Serialization;
namespace Obsaro.F6.Model
{
	public class RecordingTest : TestBase
	{
		private int m_iDelaySeconds = 60;
		private ERecordingRunMode m_eRecordingRunMode;

		public override void SetDefaultRecordingTrigger()
		{
			this.RecordingModel.Trigger = new RecordingTriggerExternalTest();
		}

		[XmlAttribute("recording-run-mode")]
		public ERecordingRunMode RecordingRunMode { get { return m_eRecordingRunMode; } set { m_eRecordingRunMode = value; } }

		[XmlAttribute("seconds-delay")]
		public int DelaySeconds { get { return m_iDelaySeconds; } set { m_iDelaySeconds = value; } }
	}
}
