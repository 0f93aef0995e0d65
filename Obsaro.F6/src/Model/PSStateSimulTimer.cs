using System;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Timer of a state simulation test: it starts when its start state begins. Serialization
	/// stores only the state's id, and the reference is restored after load.
	/// </summary>
	public class PSStateSimulTimer : PSTimerBase
	{
		private State m_oStartState;
		private Guid m_oStartStateId = Guid.Empty;

		[XmlIgnore]
		public State StartState
		{
			get { return m_oStartState; }
			set { m_oStartState = value; }
		}

		[XmlAttribute("start-state-guid")]
		public Guid StartStateId
		{
			get { return GetID(m_oStartState); }
			set { m_oStartStateId = value; }
		}

		[XmlIgnore]
		public override int StartIndex
		{
			get { return (m_oStartState != null) ? m_oStartState.Index : -1; }
		}

		[XmlIgnore]
		public override string StartDescription
		{
			get { return (m_oStartState != null) ? m_oStartState.Label : string.Empty; }
		}

		public PSStateSimulTimer() { }

		/// <summary>
		/// The sense contact that the instrument reports in an extended timer result for this
		/// timer's event.
		/// </summary>
		public EPtTimerSenseContact DetermineTimerSenseContact()
		{
			switch (m_eEvent)
			{
				case ETriggerEvent.OnClose_OffOpen:
					return EPtTimerSenseContact.OffClose_OnOpen;
				case ETriggerEvent.OffOpen_OnClose_OffOpen:
					return EPtTimerSenseContact.OnOpen_OffClose_OnOpen;
				case ETriggerEvent.OnClose_OffOpen_OnClose:
					return EPtTimerSenseContact.OffClose_OnOpen_OffClose;
				default:
					return EPtTimerSenseContact.OnOpen_OffClose;
			}
		}

		/// <summary>
		/// Needs ParentTest set and its states already loaded, or StartState stays null.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			m_oStartState = this.ParentTest.FindState(m_oStartStateId);
			m_oStartStateId = Guid.Empty;
		}
	}
}
