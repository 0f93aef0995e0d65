using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Timer of a TransWin state simulation test: it starts when its start state begins.
	/// Serialization stores only the state's id, and the reference is restored after load.
	/// </summary>
	public class TWStateSimulationTimer : TwTimerBase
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

		public TWStateSimulationTimer() { }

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
