/*
 * Defines the recording trigger kinds and the test states they can point at. Each trigger subclass
 * reports its kind through RecordingTriggerType. A trigger that refers to a state, source or wired
 * input writes only that object's GUID. It resolves the GUID in PostProcessDeserialization through
 * the parent RecordingModel's test, so that parent and its ParentTest must be set before the call.
 * Source and analog triggers also turn an integer percent attribute, when one was read, into an
 * absolute formula threshold. State holds a label and an ordered list of transitions,
 * PlaybackState adds a sample range and loop settings, and StateSimulationState adds per-source
 * values, time formulas and logic outputs, each comparing test conditions level by level through
 * EqualTestConditions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Diagnostics.Contracts;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base of all trigger kinds; its parent is the owning RecordingModel, and SetContext does
	/// nothing unless a subclass overrides it.
	/// </summary>
	public abstract class RecordingTrigger : SerializationBaseWithParent, IFormulaOwner
	{

		public abstract ERecordingTrigger RecordingTriggerType
		{
			get;
		}

		[XmlIgnore()]
		public RecordingModel ParentModel
		{
			get { return (RecordingModel)_Parent; }
			set { _Parent = value; }
		}

		public virtual void SetContext(FormulaContext oContext) { }
	}

	public class RecordingTriggerImmediate : RecordingTrigger
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.Immediate; }
		}

	}

	public class RecordingTriggerExternalTest : RecordingTrigger
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.ExternalTest; }
		}
	}

	public class RecordingTriggerState : RecordingTrigger
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.State; }
		}

		[XmlIgnore()]
		public State State
		{
			get { return m_oState; }
			set { m_oState = value; }
		}

		/// <summary>
		/// Only the GUID is written. On write it is taken from the referenced state, and on read it
		/// is parked in m_oStateId until PostProcessDeserialization looks the state up.
		/// </summary>
		[XmlAttribute("state-guid")]
		public Guid StateId
		{
			get { return GetID(m_oState); }
			set { m_oStateId = value; }
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			// oParent must be a RecordingModel whose ParentTest is set, or the cast or the lookup
			// fails.
			TestBase oTest = ((RecordingModel)oParent).ParentTest;
			m_oState = oTest.FindState(m_oStateId);
			// Drops the parked id once the state has been looked up; the StateId getter reads from
			// the state from then on.
			m_oStateId = Guid.Empty;
		}
		private State m_oState;
		private Guid m_oStateId = Guid.Empty;
	}

	public class RecordingTriggerSource : RecordingTrigger
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.Source; }
		}

		[XmlIgnore()]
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

		/// <summary>
		/// The getter always returns 0, which equals the DefaultValue, so XmlSerializer never
		/// writes this attribute. Reading it stores the percent for PostProcessDeserialization.
		/// </summary>
		[XmlAttribute("trigger-threshold-percent")]
		[DefaultValue(0)]
		public int OBS_TriggerThreshold
		{
			get { return 0; }
			set { m_iOBSTriggerThreshold = value; }
		}

		/// <summary>
		/// The setter copies into the holder created with the object, so the same FormulaHolder
		/// instance stays in the field.
		/// </summary>
		[XmlElement("trigger-threshold")]
		public FormulaHolder<double> TriggerThreshold
		{
			get { return m_oTriggerThreshold; }
			set { m_oTriggerThreshold.CopyFrom(value); }
		}

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			m_oTriggerThreshold.SetContext(oContext);
		}

		/// <summary>
		/// With bIsRecordOnly, the threshold value is already a percent and is only rounded.
		/// Otherwise it is divided by the source's actual range at point ixPoint, so a threshold of
		/// 2 on a range of 8 gives 25.
		/// </summary>
		public int TriggerThresholdPercent(int ixPoint, bool bIsRecordOnly)
		{
			double dfThresholdPercent;
			TestBase oTest = ((RecordingModel)_Parent).ParentTest;
			if (bIsRecordOnly)
			{
				dfThresholdPercent = m_oTriggerThreshold.CurrentValue;
			}
			else
			{
				double dfRecordingRange = oTest.ActualRange(m_oSource.Index, ixPoint);
				dfThresholdPercent = 100 * m_oTriggerThreshold.CurrentValue / dfRecordingRange;
			}

			return (int)Math.Round(dfThresholdPercent);
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			TestBase oTest = ((RecordingModel)oParent).ParentTest;
			// The source is resolved before the conversion below, which reads it for the range.
			m_oSource = oTest.FindSource(m_oSourceId);
			m_oSourceId = Guid.Empty;
			// A TwRecordingTest keeps the percent itself as the threshold value. Other runnable
			// tests scale it by the source's maximum recording range at the last protocol point,
			// so 20 on a range of 10 gives 2. Any other test leaves the threshold unchanged.
			if (m_iOBSTriggerThreshold >= 0)
			{
				if (oTest is TwRecordingTest)
				{
					m_oTriggerThreshold.CurrentValue = m_iOBSTriggerThreshold;
				}
				else
				{
					RunnableTestBase oRTest = oTest as RunnableTestBase;
					if (oRTest != null)
					{
						m_oTriggerThreshold.CurrentValue = m_iOBSTriggerThreshold * oRTest.MaxRecordingRange(m_oSource, oRTest.ProtocolPointsCount - 1) / 100.0;
					}
				}
			}
		}

		private Source m_oSource;
		/// <summary>
		/// -1 marks that no percent attribute was read; a value of 0 or more is converted once
		/// after loading.
		/// </summary>
		private int m_iOBSTriggerThreshold = -1;
		private FormulaHolder<double> m_oTriggerThreshold = new FormulaHolder<double>();
		private Guid m_oSourceId = Guid.Empty;
	}

	/// <summary>
	/// Shared base for analog and digital triggers; it holds the wired input reference and its GUID
	/// handling.
	/// </summary>
	public abstract class RecordingTriggerWiredInput : RecordingTrigger
	{
		protected WiredInput m_oWiredInput;
		[XmlIgnore()]
		public WiredInput WiredInput
		{
			get { return m_oWiredInput; }
			set { m_oWiredInput = value; }
		}
		/// <summary>
		/// Uses the same GUID-only pattern as the state trigger: the GUID is written from the
		/// resolved input and parked on read.
		/// </summary>
		[XmlAttribute("wired-input-guid")]
		public Guid WiredInputId
		{
			get { return GetID(m_oWiredInput); }
			set { m_oWiredInputId = value; }
		}

		/// <summary>
		/// Resolves the parked GUID through the parent test; subclasses call this first so that
		/// WiredInput is set before they use it.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			TestBase oTest = ((RecordingModel)oParent).ParentTest;
			m_oWiredInput = oTest.FindWiredInput(m_oWiredInputId);
			m_oWiredInputId = Guid.Empty;
		}
		
		private Guid m_oWiredInputId = Guid.Empty;
	}

	public class RecordingTriggerAnalog : RecordingTriggerWiredInput
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.Analog; }
		}

		#region properties

		/// <summary>
		/// Never written, as with the source trigger; reading it stores the percent for conversion
		/// after loading.
		/// </summary>
		[XmlAttribute("trigger-threshold-percent")]
		[DefaultValue(0)]
		public int OBS_TriggerThreshold
		{
			get { return 0; }
			set { m_iOBSTriggerThreshold = value; }
		}

		[XmlElement("trigger-threshold")]
		public FormulaHolder<double> TriggerThreshold
		{
			get { return m_oTriggerThreshold; }
			set { m_oTriggerThreshold.CopyFrom(value); }
		}

		/// <summary>
		/// Gives the threshold as a rounded percent of the input's recording range: 3 on a range of
		/// 12 gives 25.
		/// </summary>
		[XmlIgnore()]
		public int TriggerThresholdPercent
		{
			get { return (int)Math.Round(100 * m_oTriggerThreshold.CurrentValue / WiredInput.RecordingRange); }
		}

		#endregion

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			m_oTriggerThreshold.SetContext(oContext);
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			// The base call resolves WiredInput, which the conversion below reads; 50 on a
			// recorded range of 10 gives a threshold of 5.
			base.PostProcessDeserialization(oRoot, oParent);
			if (m_iOBSTriggerThreshold >= 0)
			{
				m_oTriggerThreshold.CurrentValue = m_iOBSTriggerThreshold * WiredInput.RecordedRange / 100;
			}
		}

		/// <summary>
		/// -1 means no percent attribute was read.
		/// </summary>
		private int m_iOBSTriggerThreshold = -1;
		private FormulaHolder<double> m_oTriggerThreshold = new FormulaHolder<double>();
	}

	public class RecordingTriggerDigital : RecordingTriggerWiredInput
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.Digital; }
		}

		[XmlAttribute("trigger-transition")]
		public ETriggerEvent TriggerTransition
		{
			get { return m_eTriggerTransition; }
			set { m_eTriggerTransition = value; }
		}

		private ETriggerEvent m_eTriggerTransition;
	}

	public class RecordingTriggerGRTState : RecordingTrigger
	{
		public override ERecordingTrigger RecordingTriggerType
		{
			get { return ERecordingTrigger.GRTState; }
		}

		[XmlAttribute("trigger-state")]
		public EResponseTestState State
		{
			get { return m_eState; }
			set { m_eState = value; }
		}

		/// <summary>
		/// New triggers start at the Action state.
		/// </summary>
		EResponseTestState m_eState = EResponseTestState.Action;
	}

	public class PlaybackState : State
	{
		/// <summary>
		/// Values of the plotted state trace: a sample at NOT_A_STATE breaks the trace, so the
		/// next state starts with a step.
		/// </summary>
		public const int NOT_A_STATE = 0;
		public const int IS_A_STATE = 1;

		[XmlAttribute("start-sample")]
		public int StartSample
		{
			get { return m_ixStartSample; }
			set { m_ixStartSample = value; }
		}
		[XmlAttribute("end-sample")]
		public int EndSample
		{
			get { return m_ixEndSample; }
			set { m_ixEndSample = value; }
		}

		[XmlAttribute("transition-loop-count")]
		public int TransitionLoopCount
		{
			get { return m_icLoopCount; }
			set { m_icLoopCount = value; }
		}

		[XmlAttribute("transition-mode")]
		public EPBTransitionMode TransitionMode
		{
			get { return m_eTransitionMode; }
			set { m_eTransitionMode = value; }
		}

		#region Auto Properties

		private int m_ixStartSample;
		private int m_ixEndSample;
		private EPBTransitionMode m_eTransitionMode;

		#endregion

		#region Properties

		/// <summary>
		/// Equal start and end samples still count as active; only an end before the start makes
		/// the state inactive.
		/// </summary>
		public bool IsActive
		{
			get { return EndSample >= StartSample; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Counts the active states that come before iIndex in the test's list, which gives a
		/// position among active states only. Inactive states never stop the scan. Every state in
		/// oTest must be a PlaybackState, or the foreach cast throws. With state 0 active, 1
		/// inactive, and 2 and 3 active, index 3 gives 2.
		/// </summary>
		public static int IndexToActiveIndex(TestBase oTest, int iIndex)
		{
			int iIndex2 = 0;
			foreach (PlaybackState oState in oTest.States)
			{
				if (oState.IsActive)
				{
					if (oState.Index >= iIndex)
						break;
					iIndex2++;
				}
			}
			return iIndex2;
		}

		/// <summary>
		/// Recording triggers number playback states by their position among active states, so
		/// inactive states take no trigger index.
		/// </summary>
		public override int RecordingTriggerIndex
		{
			get { return IndexToActiveIndex(ParentTest, Index); }
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// oOther must be a PlaybackState. After the base comparison of transitions, the sample
		/// range, loop count and mode must all match.
		/// </summary>
		internal override bool EqualTestConditions(State oOther)
		{
			if (!base.EqualTestConditions(oOther))
				return false;
			PlaybackState oOther2 = (PlaybackState)oOther;
			if (StartSample != oOther2.StartSample)
				return false;
			if (EndSample != oOther2.EndSample)
				return false;
			if (TransitionLoopCount != oOther2.TransitionLoopCount)
				return false;
			if (TransitionMode != oOther2.TransitionMode)
				return false;
			return true;
		}

		#endregion

		/// <summary>
		/// New playback states start with a loop count of 1.
		/// </summary>
		private int m_icLoopCount = 1;
	}

	/// <summary>
	/// Holds the amplitude, the phase in degrees and the frequency for one source; the
	/// StateSimulationState constructor copies them into formula holders.
	/// </summary>
	public class TwSourceStateValues : ICloneable
	{
		[XmlAttribute("amplitude")]
		public double Amplitude
		{
			get { return m_dfAmplitude; }
			set { m_dfAmplitude = value; }
		}

		[XmlAttribute("phase-angle-degrees")]
		public double Phase
		{
			get { return m_dfPhase; }
			set { m_dfPhase = value; }
		}

		[XmlAttribute("frequency")]
		public double Frequency
		{
			get { return m_dfFrequency; }
			set { m_dfFrequency = value; }
		}

		#region Auto Properties

		private double m_dfAmplitude;
		private double m_dfPhase;
		private double m_dfFrequency;

		#endregion


		#region ICloneable Members

		/// <summary>
		/// All fields are doubles, so the memberwise copy is independent of the original.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion

	}

	/// <summary>
	/// Base for test states: a label, a PSM marker and an ordered list of transitions, whose first
	/// entry also serves as the state's trigger.
	/// </summary>
	public abstract class State : LabelledBusinessBase, IFormulaOwner, ITriggerHolder
	{
		protected EPsmState m_ePSMState;

		[XmlAttribute("psm-generated-state")]
		public EPsmState PSMState
		{
			get { return m_ePSMState; }
			set { m_ePSMState = value; }
		}

		[XmlElement("transition")]
		public FormulaOwnerCollection<StateTransition> Transitions
		{
			get { return m_cTransitions; }
			set { m_cTransitions = value; }
		}


		[XmlIgnore()]
		public TestBase ParentTest
		{
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}

		public IPsmStateSimulation ParentSSimTest // same as ParentTest, but not as TestBase
		{
			// The parent must implement IPsmStateSimulation, or this cast throws; IsLivePSMState
			// reads through it.
			get { return (IPsmStateSimulation)_Parent; }
		}

		public int Index
		{
			// Searches the parent test's list on each read, so the value follows any reordering.
			get { return ParentTest.States.IndexOf(this); }
		}

		#region Properties
		public bool IsPsmState
		{
			get { return m_ePSMState != EPsmState.No; }
		}

		public bool IsLivePSMState
		{
			get { return ParentSSimTest.IsConnectedPSM && ParentSSimTest.IsLiveSyncPSM && IsPsmState; }
		}

		public bool HasTransition
		{
			// True only when the first transition has a trigger; later transitions are not
			// checked.
			get { return Transitions.Count > 0 && Transitions[0].Trigger != null; }
		}
		public string Description
		{
			// Index is zero-based, so one is added for display, and the label follows in
			// parentheses.
			get { return string.Format("{0} ({1})", LocalizedStrings.SR.StateNofM(Index + 1, ParentTest.States.Count), Label); }
		}
		#endregion

		#region override methods

		[XmlIgnore()]
		[SuppressMessage("Microsoft.Usage", "CA1819:PropertiesShouldNotReturnArrays")]
		public override object[] Children
		{
			// Adds the transition collection so walks over Children reach the transitions.
			get { return AddChildren(base.Children, new object[] { m_cTransitions }); }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Gives the plain list position by default; PlaybackState overrides it to skip inactive
		/// states.
		/// </summary>
		public virtual int RecordingTriggerIndex
		{
			get { return Index; }
		}

		public void UpdateDefaultStateName(int ixPrevState, int ixState)
		{
			// Renames only a label that still equals the default name for the old position; any
			// other label is left alone. A label that is the default for index 0 becomes the
			// default for index 2 when ixState is 2.
			if (Label == DefaultStateName(ixPrevState))
			{
				Label = DefaultStateName(ixState);
			}
		}

		public static string DefaultStateName(int ixState)
		{
			// Default names count from one, so index 0 gives the name for state 1.
			return LocalizedStrings.SR.StateN(ixState + 1);
		}

		public virtual void SetContext(FormulaContext oContext)
		{
			Transitions.SetContext(oContext);
		}

		/// <summary>
		/// Reading gives the first transition's trigger, or null when there are none. Writing drops
		/// every existing transition and then, for a non-null value, adds one new transition owned
		/// by this state that carries it. Writing null leaves the state with no transitions.
		/// </summary>
		[XmlIgnore]
		public WiredInput Trigger
		{
			get
			{
				if (Transitions.Count == 0)
					return null;
				else
					return Transitions[0].Trigger;
			}

			set
			{
				if (Transitions.Count > 0)
				{
					Transitions.Clear();
				}
				if (value != null)
				{
					StateTransition oTransition = new StateTransition();
					oTransition.ParentState = this;
					Transitions.Add(oTransition);
					Transitions[0].Trigger = value;
				}
			}
		}
		#endregion

		#region internal methods

		internal virtual bool EqualTestConditions(State oOther)
		{
			if (Transitions.Count != oOther.Transitions.Count)
				return false;
			// Transitions are compared pairwise in order, so the same transitions in a different
			// order count as different.
			for (int ixTransition = 0; ixTransition < Transitions.Count; ixTransition++)
			{
				if (!Transitions[ixTransition].EqualTestConditions(oOther.Transitions[ixTransition]))
					return false;
			}
			return true;
		}

		#endregion

		protected FormulaOwnerCollection<StateTransition> m_cTransitions = new FormulaOwnerCollection<StateTransition>();
	}

	/// <summary>
	/// A state with per-source amplitude, frequency and phase formulas, an LR time, a maximum
	/// duration and logic output values.
	/// </summary>
	public class StateSimulationState : State, IStateSimulationState
	{
		public StateSimulationState()
		{
		}

		/// <summary>
		/// Builds a state from a TwStateSimulationState. Times given in microseconds are divided by
		/// one million into seconds, so 2500 becomes 0.0025. Source values pair with oTest.Sources
		/// by position, so the test needs at least as many sources as there are values. Each new
		/// SourceStateInfo gets the test's formula context before its values are set.
		/// </summary>
		public StateSimulationState(TestBase oTest, TwStateSimulationState oTwState) : this()
		{
			Label = oTwState.Label;
			PSMState = oTwState.PSMState;
			Transitions = oTwState.Transitions;
			ParentTest = oTwState.ParentTest;
			LogicOutValues = oTwState.LogicOutValues;
			LRTime.CurrentValue = oTwState.LRTime / 1000000.0; //us in microseconds
			MaxDurationTime.CurrentValue = oTwState.MaxDurationTime / 1000000.0;
			int ixSource = 0;
			foreach (TwSourceStateValues oSourceValues in oTwState.SourceStateValues)
			{
				SourceStateInfo oSSInfos = new SourceStateInfo();
				oSSInfos.SetContext(oTest.FormulaContext);
				oSSInfos.Amplitude.CurrentValue = oSourceValues.Amplitude;
				oSSInfos.Frequency.CurrentValue = oSourceValues.Frequency;
				oSSInfos.Phase.CurrentValue = oSourceValues.Phase;
				oSSInfos.Source = oTest.Sources[ixSource++];
				SourceStateInfos.Add(oSSInfos);
			}
		}

		#region ICloneable Members
		public override object Clone()
		{
			// After the base copy, the source infos, both time holders and the logic output list
			// are replaced with their own clones. The clone is then marked as not a PSM state and
			// starts without transitions.
			StateSimulationState oNewState = (StateSimulationState)base.Clone();
			oNewState.SourceStateInfos = new FormulaOwnerCollection<SourceStateInfo>();
			foreach (SourceStateInfo oSourceState in SourceStateInfos)
			{
				SourceStateInfo oNewSourceState = (SourceStateInfo)oSourceState.Clone();
				oNewState.SourceStateInfos.Add(oNewSourceState);
			}
			oNewState.PSMState = EPsmState.No;
			oNewState.m_oLRTime = (FormulaHolderTime)m_oLRTime.Clone();
			oNewState.m_oMaxDuration = (FormulaHolderTime)m_oMaxDuration.Clone();
			oNewState.LogicOutValues = (ArrayList)LogicOutValues.Clone();
			oNewState.Transitions = new FormulaOwnerCollection<StateTransition>();
			return oNewState;
		}

		#endregion

		#region Public methods
		public int SampleCount(double dSamplePeriod)
		{
			// dSamplePeriod is in microseconds, to match the factor of one million. A maximum
			// duration of 0.5 s at a period of 100 gives 5000 samples, rounded to the nearest
			// whole number.
			return (int)Math.Round(1000000.0 * MaxDurationTime.CurrentValueInSeconds / dSamplePeriod);
		}
		#endregion

		#region Properties
		public double LRTimeInSeconds
		{
			get { return LRTime.CurrentValueInSeconds; }
		}

		[XmlElement("lr-time-constant")]
		public FormulaHolderTime LRTime
		{
			get { return m_oLRTime; }
			set { m_oLRTime.CopyFrom(value); }
		}


		[XmlElement("maximum-duration")]
		public FormulaHolderTime MaxDurationTime
		{
			get { return m_oMaxDuration; }
			set { m_oMaxDuration.CopyFrom(value); }
		}

		[XmlElement("logic-output-values", typeof(ELogicOut))]
		public ArrayList LogicOutValues
		{
			get { return m_cLogicOutStates; }
			set { m_cLogicOutStates = value; }
		}

		#region Public methods
		public ELogicOut GetLogicOutValue(int ixOutput)
		{
			// Each list entry holds an ELogicOut, and ixOutput must lie within the list.
			return (ELogicOut)LogicOutValues[ixOutput];
		}
		#endregion

		[XmlElement("source-state-formulas")]
		public FormulaOwnerCollection<SourceStateInfo> SourceStateInfos
		{
			get { return m_cSourceStates; }
			set { m_cSourceStates = value; }
		}
		#endregion

		#region IFormulaOwner

		[XmlIgnore()]
		[SuppressMessage("Microsoft.Usage", "CA1819:PropertiesShouldNotReturnArrays")]
		public override object[] Children
		{
			get { return AddChildren(base.Children, new object[] { m_cSourceStates }); }
		}
		#endregion

		#region internal methods

		internal override bool EqualTestConditions(State oOther)
		{
			if (!base.EqualTestConditions(oOther))
				return false;
			// oOther must be a StateSimulationState with at least as many source infos as this
			// one, because after the two times the source infos are compared by index.
			StateSimulationState oOtherState = (StateSimulationState)oOther;
			if (LRTime.CurrentValue != oOtherState.LRTime.CurrentValue)
				return false;
			if (MaxDurationTime.CurrentValue != oOtherState.MaxDurationTime.CurrentValue)
				return false;
			for (int ixSource = 0; ixSource < SourceStateInfos.Count; ixSource++)
			{
				if (!SourceStateInfos[ixSource].EqualTestConditions(oOtherState.SourceStateInfos[ixSource]))
					return false;
			}
			return true;
		}
		#endregion

		#region Public Methods

		public override void SetContext(FormulaContext oContext)
		{
			// The base call passes the context to the transitions. The source infos and both time
			// holders then receive it too, and it is also kept in m_oContext.
			base.SetContext(oContext);
			m_oContext = oContext;
			FormulaContextSupport.SetContexts(oContext, m_cSourceStates, m_oLRTime, m_oMaxDuration);
		}

		#endregion

		#region Private fields

		private FormulaContext m_oContext;

		FormulaHolderTime m_oLRTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oMaxDuration = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
		FormulaOwnerCollection<SourceStateInfo> m_cSourceStates = new FormulaOwnerCollection<SourceStateInfo>();
		ArrayList m_cLogicOutStates = new ArrayList();
		public static int MAX_STATES = 512;
		#endregion
	}
}
