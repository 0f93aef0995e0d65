using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Timer of a generic response test: it starts in one of the response test's states.
	/// </summary>
	public class PSResponseTestTimer : PSTimerBase
	{
		private EResponseTestState m_eStartState = EResponseTestState.Action;

		[XmlAttribute("start-state")]
		public EResponseTestState StartState
		{
			get { return m_eStartState; }
			set { m_eStartState = value; }
		}

		[XmlIgnore]
		public override int StartIndex
		{
			get { return (int)m_eStartState; }
		}

		[XmlIgnore]
		public override string StartDescription
		{
			get { return F6Shared.Localizer.EnumString(typeof(EResponseTestState), m_eStartState); }
		}

		public PSResponseTestTimer() { }
	}
}
