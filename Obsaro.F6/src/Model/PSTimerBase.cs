using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base for the timers of Protection Suite tests: a wired-input trigger stops the timer, and
	/// its result is judged against an expected time. Subclasses say where the timer starts.
	/// </summary>
	public abstract class PSTimerBase : TimerBase
	{
		protected ExpectedValue m_oExpected = new ExpectedValue(true);
		protected FormulaContext m_oContext;

		#region Properties

		[XmlElement("expected")]
		public ExpectedValue Expected
		{
			get { return m_oExpected; }
			set { FormulaContextSupport.UpdateProperty(ref m_oExpected, value, m_oContext); }
		}

		/// <summary>
		/// The index of the state in which the timer starts; a negative index means after the last
		/// state.
		/// </summary>
		[XmlIgnore]
		public abstract int StartIndex { get; }

		/// <summary> Where the timer starts, as shown in results and grids. </summary>
		[XmlIgnore]
		public abstract string StartDescription { get; }

		/// <summary> What stops the timer: its trigger, or empty without one. </summary>
		[XmlIgnore]
		public virtual string StopDescription
		{
			get { return (Trigger != null) ? Trigger.IDPlusLabel : string.Empty; }
		}

		#endregion

		protected PSTimerBase() { }

		/// <summary>
		/// Stores a timer result from the instrument in this timer's slot of the point's result.
		/// The instrument counts in microseconds; the result is kept in seconds.
		/// </summary>
		public void AddResultToTimer(int ixPoint, PtTimerResult oTimerResult)
		{
			ResultInfoTimer oResult = ((HistorizedTestBase)ParentTest).GetCurrentTimerResultForPoint(ixPoint, Index);
			if (oResult == null)
				return;

			EResultOperation eOperation = (oTimerResult.TimerStatus == EPtTimerStatus.Running) ? EResultOperation.Operation : EResultOperation.NoOperation;
			oResult.SetTimer(eOperation, oTimerResult.TimerValue / 1000000.0, this);
		}

		public override void SetContext(FormulaContext oContext)
		{
			m_oContext = oContext;
			FormulaContextSupport.SetContexts(oContext, m_oExpected);
		}
	}
}
