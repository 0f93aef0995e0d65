using System;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A timer event on one source of the control panel: the source turning on, off or stepping.
	/// </summary>
	public class CPSourceEvent : CPTimerEventBase
	{
		private Source m_oSource;
		private Guid m_oSourceId = Guid.Empty;
		// The members share the instrument's EFpTimerControl values (source on 1, off 2, step
		// change 4); a new event starts on the source turning on.
		private EControlPanelSourceEvent m_eTriggerType = (EControlPanelSourceEvent)(int)EFpTimerControl.SourceOn;

		[XmlIgnore]
		public Source Source
		{
			get { return m_oSource; }
			set { m_oSource = value; }
		}

		[XmlAttribute("source-guid")]
		public Guid SourceId
		{
			get { return GetID(m_oSource); }
			set { m_oSourceId = value; }
		}

		[XmlAttribute("trigger-type")]
		public EControlPanelSourceEvent TriggerType
		{
			get { return m_eTriggerType; }
			set { m_eTriggerType = value; }
		}

		internal override EFpTimerControl TimerControl
		{
			get { return (EFpTimerControl)(int)m_eTriggerType; }
		}

		public CPSourceEvent() { }

		public CPSourceEvent(Source oSource)
		{
			m_oSource = oSource;
		}

		internal override short Index(ControlPanelStep oStep)
		{
			return (short)oStep.Sources.IndexOf(m_oSource);
		}

		internal override void Resolve(ControlPanelStep oStep)
		{
			m_oSource = oStep.FindSource(m_oSourceId);
			m_oSourceId = Guid.Empty;
		}

		public override string ToString()
		{
			return (m_oSource != null) ? m_oSource.IDPlusLabel : string.Empty;
		}
	}
}
