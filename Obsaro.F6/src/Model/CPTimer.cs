using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A timer of a control panel step: started and stopped by source events or triggers rather
	/// than by one wired input, and judged against an expected time.
	/// </summary>
	public class CPTimer : TimerBase
	{
		private ExpectedValue m_oExpected = new ExpectedValue(true);
		private CPTimerEventBase m_oStartEvent;
		private CPTimerEventBase m_oStopEvent;
		private FormulaContext m_oContext;

		#region Properties

		[XmlElement("expected")]
		public ExpectedValue Expected
		{
			get { return m_oExpected; }
			set { FormulaContextSupport.UpdateProperty(ref m_oExpected, value, m_oContext); }
		}

		[XmlElement("start-source", typeof(CPSourceEvent))]
		[XmlElement("start-trigger", typeof(CPTriggerEvent))]
		public CPTimerEventBase StartEvent
		{
			get { return m_oStartEvent; }
			set { m_oStartEvent = value; }
		}

		[XmlElement("stop-source", typeof(CPSourceEvent))]
		[XmlElement("stop-trigger", typeof(CPTriggerEvent))]
		public CPTimerEventBase StopEvent
		{
			get { return m_oStopEvent; }
			set { m_oStopEvent = value; }
		}

		/// <summary>
		/// The time in milliseconds the instrument last reported for this timer while connected;
		/// negative when it reports the relay operated without a time.
		/// </summary>
		[XmlIgnore]
		public double TimerValue { get; set; }

		[XmlIgnore]
		public string StartDescription
		{
			get { return (m_oStartEvent != null) ? m_oStartEvent.ToString() : string.Empty; }
		}

		[XmlIgnore]
		public string StopDescription
		{
			get { return (m_oStopEvent != null) ? m_oStopEvent.ToString() : string.Empty; }
		}

		/// <summary>
		/// A control panel timer has no wired-input trigger; what it cannot do without is a stop
		/// event.
		/// </summary>
		[XmlIgnore]
		public override bool MissingTrigger
		{
			get { return m_oStopEvent == null; }
		}

		#endregion

		public CPTimer() { }

		/// <summary>
		/// Needs ParentTest's sources and triggers already loaded; the events find theirs by id.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			ControlPanelStep oStep = ParentTest as ControlPanelStep;
			if (oStep == null) return;
			if (m_oStartEvent != null) m_oStartEvent.Resolve(oStep);
			if (m_oStopEvent != null) m_oStopEvent.Resolve(oStep);
		}

		/// <summary>
		/// Timers match when their start and stop events are of the same kind on the same source
		/// or trigger position.
		/// </summary>
		internal override bool EqualTestConditions(TimerBase oOther)
		{
			CPTimer oOtherTimer = oOther as CPTimer;
			if (oOtherTimer == null) return false;
			return EqualEvents(m_oStartEvent, oOtherTimer.m_oStartEvent, oOtherTimer)
				&& EqualEvents(m_oStopEvent, oOtherTimer.m_oStopEvent, oOtherTimer);
		}

		private bool EqualEvents(CPTimerEventBase oMine, CPTimerEventBase oTheirs, CPTimer oOtherTimer)
		{
			if ((oMine == null) || (oTheirs == null)) return (oMine == null) && (oTheirs == null);
			if (oMine.TimerControl != oTheirs.TimerControl) return false;
			return oMine.Index((ControlPanelStep)ParentTest) == oTheirs.Index((ControlPanelStep)oOtherTimer.ParentTest);
		}

		/// <summary> The timer as the instrument's front panel configuration wants it. </summary>
		internal FpTimerCfg ToFpTimerCfg(ControlPanelStep oStep)
		{
			FpTimerCfg oCfg = new FpTimerCfg();
			if (m_oStartEvent != null)
			{
				oCfg.TimerStart = m_oStartEvent.TimerControl;
				oCfg.TimerStartIndex = m_oStartEvent.Index(oStep);
			}
			if (m_oStopEvent != null)
			{
				oCfg.TimerStop = m_oStopEvent.TimerControl;
				oCfg.TimerStopIndex = m_oStopEvent.Index(oStep);
			}
			return oCfg;
		}

		public override void SetContext(FormulaContext oContext)
		{
			m_oContext = oContext;
			FormulaContextSupport.SetContexts(oContext, m_oExpected);
		}
	}
}
