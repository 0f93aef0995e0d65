/*
 * Describes a simulation state: per-source values, logic output values, an LR time constant and a
 * maximum duration, both in microseconds. Clone copies the source values and the output list,
 * resets PSMState to No and starts with no transitions. SampleCount and LRTimeInSeconds derive
 * sample counts and seconds from these microsecond fields.
 */
using System.Collections;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using System;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Simulation state of a Test Wizard test.  State types include Pre-fault, Fault, and Post-Fault.
	/// </summary>
	public class TwStateSimulationState : State, IStateSimulationState
	{
		List<TwSourceStateValues> m_cSourceStates = new List<TwSourceStateValues>();
		/// <summary>
		/// Untyped list: XML maps its items to ELogicOut, and GetLogicOutValue casts each entry on
		/// read.
		/// </summary>
		ArrayList m_cLogicOutStates = new ArrayList();

		long m_lLRTime;
		long m_lMaxDuration;

		[XmlAttribute("lr-time-constant")]
		public long LRTime
		{
			get { return m_lLRTime; }
			set { m_lLRTime = value; }
		}

		[XmlAttribute("maximum-duration-microseconds")]
		public long MaxDurationTime
		{
			get { return m_lMaxDuration; }
			set { m_lMaxDuration = value; }
		}

		[XmlElement("logic-output-values", typeof(ELogicOut))]
		public ArrayList LogicOutValues
		{
			get { return m_cLogicOutStates; }
			set { m_cLogicOutStates = value; }
		}

		[XmlElement("source-state-values")]
		public List<TwSourceStateValues> SourceStateValues
		{
			get { return m_cSourceStates; }
			set { m_cSourceStates = value; }
		}

		public override object Clone()
		{
			TwStateSimulationState state = (TwStateSimulationState)base.Clone();
			state.SourceStateValues = new List<TwSourceStateValues>();
			foreach (TwSourceStateValues stateValues in this.SourceStateValues)
				state.SourceStateValues.Add((TwSourceStateValues)stateValues.Clone());
			// Whatever the original holds, the clone's PSMState is No and its transition list
			// starts empty.
			state.PSMState = EPsmState.No;
			// ArrayList.Clone makes a shallow copy; the boxed ELogicOut entries are immutable
			// values.
			state.LogicOutValues = (ArrayList)this.LogicOutValues.Clone();
			state.Transitions = new Obsaro.FormulaEngine.FormulaOwnerCollection<StateTransition>();
			return state;
		}

		public int SampleCount(double dSamplePeriod)
		{
			 // Rounds to the nearest count. dSamplePeriod must be in microseconds; for example,
			 // 1,000,000 / 300 = 3333.33, which gives 3333.
			 return (int)System.Math.Round((double)MaxDurationTime / dSamplePeriod);
		}

		public double LRTimeInSeconds
		{
			// Microseconds to seconds; for example, 20000 becomes 0.02.
			get { return LRTime / 1000000.0; }
		}

		public ELogicOut GetLogicOutValue(int ixOutput)
		{
			return (ELogicOut)LogicOutValues[ixOutput];
		}

		[XmlIgnore]
		public override object[] Children
		{
			// Adds the source state list to the base children; the logic output values are not
			// added.
			get { return AddChildren(base.Children, new object[] { m_cSourceStates }); }
		}
		
	}
}
