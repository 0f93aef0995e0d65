using System;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A timer event on one of the control panel step's triggers becoming true.
	/// </summary>
	public class CPTriggerEvent : CPTimerEventBase
	{
		private CPTriggerBase m_oTrigger;
		private Guid m_oTriggerId = Guid.Empty;

		[XmlIgnore]
		public CPTriggerBase Trigger
		{
			get { return m_oTrigger; }
			set { m_oTrigger = value; }
		}

		[XmlAttribute("trigger-guid")]
		public Guid TriggerId
		{
			get { return GetID(m_oTrigger); }
			set { m_oTriggerId = value; }
		}

		internal override EFpTimerControl TimerControl
		{
			get { return EFpTimerControl.Trigger; }
		}

		public CPTriggerEvent() { }

		public CPTriggerEvent(CPTriggerBase oTrigger)
		{
			m_oTrigger = oTrigger;
		}

		internal override short Index(ControlPanelStep oStep)
		{
			return (short)oStep.Triggers.IndexOf(m_oTrigger);
		}

		internal override void Resolve(ControlPanelStep oStep)
		{
			m_oTrigger = null;
			foreach (CPTriggerBase oTrigger in oStep.Triggers)
			{
				if (oTrigger.Id == m_oTriggerId) m_oTrigger = oTrigger;
			}
			m_oTriggerId = Guid.Empty;
		}

		/// <summary> The trigger's label, or its expression when it has none. </summary>
		public override string ToString()
		{
			if (m_oTrigger == null) return string.Empty;
			return string.IsNullOrEmpty(m_oTrigger.Label) ? m_oTrigger.ExpressionString : m_oTrigger.Label;
		}
	}
}
