using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Contains information about a source's state (amplitude, phase, tau, etc.).
	/// </summary>
	public class SourceInfo : IFormulaOwner
	{
		/// <summary>
		/// Construct a new SourceInfo object.
		/// </summary>
		public SourceInfo()
		{
			// Field initializers run before this body, so m_oActionInfo already exists here; only
			// the action state is linked back to this owner.
			m_oActionInfo.SetSourceInfo(this);
		}

		/// <summary>
		/// Construct a new SourceInfo object, with the specified fields initialized to the specified values.
		/// </summary>
		/// <param name="dFreq">The frequency to which to initialize the frequency value.</param>
		/// <param name="oSource">The Source to which to initialize all three controllers.</param>
		public SourceInfo(double dFreq, Source oSource) : this()
		{
			// Initialize frequency to specified value.
			m_oPrefaultInfo.Frequency.CurrentValue = dFreq;
			// All three stages start at the same frequency; later edits to one stage do not touch
			// the others.
			m_oActionInfo.Frequency.CurrentValue = dFreq;
			m_oResetInfo.Frequency.CurrentValue = dFreq;

			// Initialize Sources to specified value.
			SetSource(oSource);
		}

		/// <summary>
		/// Sets the Source to which each of the three internal controllers (Prefault, Action and Reset) is associated.
		/// </summary>
		/// <param name="oSource">The Source to use.</param>
		public void SetSource(Source oSource)
		{
			// The same Source object is shared by all three stages, so each stage state refers to
			// one Source instance.
			m_oPrefaultInfo.Source = oSource;
			m_oActionInfo.Source = oSource;
			m_oResetInfo.Source = oSource;
		}

		#region Properties

		/// <summary>
		/// The amplitude, phase, tau, etc. to use during the prefault phase of a test.
		/// </summary>
		[XmlElement("prefault")]
		public SourceStateInfo	PrefaultInfo
		{
			get { return m_oPrefaultInfo; }
			set { m_oPrefaultInfo = value; }
		}

		/// <summary>
		/// The amplitude, phase, tau, etc. to use during the fault or action phase of a test.
		/// </summary>
		[XmlElement("action")]
		public SourceStateInfo	ActionInfo
		{
			get { return m_oActionInfo; }
			// Replacing the action state must re-link it to this owner, as the constructor does;
			// the prefault and reset setters do no such linking.
			set { m_oActionInfo = value; m_oActionInfo.SetSourceInfo( this ); }
		}

		/// <summary>
		/// The amplitude, phase, tau, etc. to use during the reset phase of a test.
		/// </summary>
		[XmlElement("reset")]
		public SourceStateInfo	ResetInfo
		{
			get { return m_oResetInfo; }
			set { m_oResetInfo = value; }
		}

		/// <summary>
		/// The action to perform on action amplitude of amplitude group source during (only) the action phase of a test.
		/// </summary>
		[XmlAttribute("amplitude-action"), System.ComponentModel.DefaultValue( EAmplitudeAction.Fixed )]
		public EAmplitudeAction		AmplitudeAction
		{
			get { return m_eAmplitudeAction; }
			set { m_eAmplitudeAction = value; }
		}

		/// <summary>
		/// The action to perform on action phase of amplitude group source during (only) the action phase of a test.
		/// </summary>
		[XmlAttribute("phase-action"), System.ComponentModel.DefaultValue( EPhaseAction.Fixed )]
		public EPhaseAction			PhaseAction
		{
			get { return m_ePhaseAction; }
			set { m_ePhaseAction = value; }
		}

		/// <summary>
		/// The action to perform on action frequency of amplitude group source during (only) the action phase of a test.
		/// </summary>
		[XmlAttribute("freq-action"), System.ComponentModel.DefaultValue( EFrequencyAction.System )]
		public EFrequencyAction		FrequencyAction
		{
			get { return m_eFrequencyAction; }
			set { m_eFrequencyAction = value; }
		}

		/// <summary>
		/// Indicates whether the action amplitude setting of the amplitude group source
		/// (i.e. m_oActionInfo.Amplitude) will be used in the amplitude group's output amplitude
		/// calculation during (only) the action phase of a test.
		/// </summary>
		[XmlIgnore]
		public bool			ActionAmplitudeUsed
		{
			// Only the Fixed, ActionMultiplier and PresetMultiplier amplitude actions read the
			// action amplitude; every other action ignores it.
			get { return m_eAmplitudeAction == EAmplitudeAction.Fixed || m_eAmplitudeAction == EAmplitudeAction.ActionMultiplier || m_eAmplitudeAction == EAmplitudeAction.PresetMultiplier; }
		}

		/// <summary>
		/// Indicates whether the action frequency setting of the amplitude group source
		/// (i.e. m_oActionInfo.Frequency) will be used in the amplitude group's output frequency
		/// calculation during (only) the action phase of a test.
		/// </summary>
		[XmlIgnore]
		public bool			ActionFrequencyUsed
		{
			// The default System frequency action does not read the action frequency; only the two
			// multiplier actions do.
			get { return m_eFrequencyAction == EFrequencyAction.SystemMultiplier || m_eFrequencyAction == EFrequencyAction.ActionMultiplier; }
		}

		/// <summary>
		/// Indicates whether the action phase setting of the amplitude group source
		/// (i.e. m_oActionInfo.Phase) will be used in the amplitude group's output phase
		/// calculation during (only) the action phase of a test.
		/// </summary>
		[XmlIgnore]
		public bool			ActionPhaseUsed
		{
			// Only the Fixed and ActionDelta phase actions read the action phase.
			get { return m_ePhaseAction == EPhaseAction.Fixed || m_ePhaseAction == EPhaseAction.ActionDelta; }
		}

		#endregion

		#region Private data

		/// <summary>
		/// Each stage starts as a new, separate state, so none of the three properties is null
		/// unless a setter assigns null.
		/// </summary>
		private SourceStateInfo			m_oPrefaultInfo = new SourceStateInfo();
		private SourceStateInfo			m_oActionInfo = new SourceStateInfo();
		private SourceStateInfo			m_oResetInfo = new SourceStateInfo();

		/// <summary>
		/// With no initializer these take the enum's zero value, which need not match the
		/// DefaultValue attributes used when serializing.
		/// </summary>
		private EAmplitudeAction		m_eAmplitudeAction;
		private EPhaseAction			m_ePhaseAction;
		private EFrequencyAction		m_eFrequencyAction;

		#endregion

		#region IFormulaOwner Members

		/// <summary>
		/// Sets the formula context for the areas of this object that support formulas.
		/// </summary>
		/// <param name="oContext">The formula context to use.</param>
		public void SetContext( FormulaContext oContext )
		{
			// All three stage states get the same formula context; a state added to this class
			// must also be passed here or it gets no context.
			FormulaContextSupport.SetContexts( oContext, 
				m_oPrefaultInfo, 
				m_oActionInfo, 
				m_oResetInfo 
			);
		}

		#endregion
	}

}
