using System;
using System.Xml.Serialization;
using Obsaro.F6.Model.Comtrade;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// One pulse added on top of a generated signal, anchored to a start state. It has a flat peak
	/// followed by an exponential or linear decay.
	/// </summary>
	public class AperiodicInfo : SerializationBaseWithParent, IFormulaOwner
	{
		/// <summary>
		/// Holds the loaded guid only until PostProcessDeserialization resolves it to a state.
		/// </summary>
		private Guid m_oStartStateId = Guid.Empty;
		private FormulaHolder<double> m_oAmplitude = new FormulaHolder<double>();
		private FormulaHolderTime m_oStartDelay =
			new FormulaHolderTime("StartDelay", EDisplayUnitsTime.Seconds);
		private FormulaHolderTime m_oRiseTime =
			new FormulaHolderTime("RiseTime", EDisplayUnitsTime.Seconds);
		private FormulaHolderTime m_oPeakDuration =
			new FormulaHolderTime("PeakDuration", EDisplayUnitsTime.Seconds);
		private FormulaHolderTime m_oDecayTime =
			new FormulaHolderTime("DecayTime", EDisplayUnitsTime.Seconds);
		private FormulaHolderTime m_oClipTime =
			new FormulaHolderTime("ClipTime", EDisplayUnitsTime.Seconds);
		private bool m_bClipAtEndOfState;

		private PlaybackState m_oStartState;
		private EPulseEdgeType m_eDecayType;
		private EPulseEdgeType m_eRiseType;

		[XmlIgnore]
		public PlaybackState StartState
		{
			get
			{
				return m_oStartState;
			}
			set
			{
				m_oStartState = value;
			}
		}

		[XmlAttribute("start-state-guid")]
		public Guid StartStateId
		{
			get
			{
				// Saving writes the guid of the resolved state, not m_oStartStateId.
				return GetID(m_oStartState);
			}
			set
			{
				m_oStartStateId = value;
			}
		}

		[XmlElement("start-delay")]
		public FormulaHolderTime StartDelay
		{
			get
			{
				return m_oStartDelay;
			}
			set
			{
				// The setters copy into the existing holders, so the holder instances registered
				// by SetContext stay the same.
				m_oStartDelay.CopyFrom(value);
			}
		}

		[XmlAttribute("rise-type")]
		public EPulseEdgeType RiseType
		{
			get
			{
				return m_eRiseType;
			}
			set
			{
				m_eRiseType = value;
			}
		}

		[XmlElement("rise-time")]
		public FormulaHolderTime RiseTime
		{
			get
			{
				return m_oRiseTime;
			}
			set
			{
				m_oRiseTime.CopyFrom(value);
			}
		}

		[XmlElement("amplitude")]
		public FormulaHolder<double> PeakAmplitude
		{
			get
			{
				return m_oAmplitude;
			}
			set
			{
				m_oAmplitude.CopyFrom(value);
			}
		}

		[XmlElement("duration")]
		public FormulaHolderTime PeakDuration
		{
			get
			{
				return m_oPeakDuration;
			}
			set
			{
				m_oPeakDuration.CopyFrom(value);
			}
		}

		[XmlAttribute("decay-type")]
		public EPulseEdgeType DecayType
		{
			get
			{
				return m_eDecayType;
			}
			set
			{
				m_eDecayType = value;
			}
		}

		[XmlElement("decay-time")]
		public FormulaHolderTime DecayTime
		{
			get
			{
				return m_oDecayTime;
			}
			set
			{
				m_oDecayTime.CopyFrom(value);
			}
		}

		[XmlElement("clip-time")]
		public FormulaHolderTime ClipTime
		{
			get
			{
				return m_oClipTime;
			}
			set
			{
				m_oClipTime.CopyFrom(value);
			}
		}

		[XmlAttribute("clip-at-end-of-state")]
		public bool ClipAtEndOfState
		{
			get
			{
				return m_bClipAtEndOfState;
			}
			set
			{
				m_bClipAtEndOfState = value;
			}
		}

		[XmlIgnore]
		public GeneratedSignal ParentSignal
		{
			get
			{
				return (GeneratedSignal)_Parent;
			}
			set
			{
				_Parent = value;
			}
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext,
				m_oAmplitude, m_oStartDelay, m_oRiseTime,
				m_oPeakDuration, m_oDecayTime, m_oClipTime);
		}

		/// <summary>
		/// The parent must be a GeneratedSignal with its model and test already attached; the cast
		/// fails otherwise.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			// Find our owning state
			TestBase oTestObj = (TestBase)((GeneratedSignal)oParent).ParentModel.ParentTest;
			// An unknown guid leaves StartState unresolved, and GenerateSignal then cannot locate
			// the state.
			m_oStartState = (PlaybackState)oTestObj.FindState(m_oStartStateId);

			// Reset the id (there can only be one root element in a serialized xml document...)
			m_oStartStateId = Guid.Empty;
		}

		internal void GenerateSignal(double[] adData, double dSampleRate, int[] aiEndSamples)
		{
			// Time values are taken as milliseconds. Example: at 4000 Hz there are 4 samples per
			// ms, so a 2.5 ms delay is 10 samples.
			double dSamplesPerMSec = dSampleRate / 1000.0;

			// Find our state and the time covered by other states
			int ixState = ParentSignal.ParentModel.ParentTest.States.IndexOf(StartState);
			// The start delay is measured from the start of the owning state, which is the end of
			// the previous state, or sample 0 for the first state.
			int iEndOfPreviousState = ixState == 0 ? 0 : aiEndSamples[ixState - 1];

			// Get the start point for the generation (in samples)
			int iStartSample =
				iEndOfPreviousState + (int)Math.Round(StartDelay.CurrentValue * dSamplesPerMSec);

			// Get the durations in samples
			int iPeakDuration = (int)Math.Round(PeakDuration.CurrentValue * dSamplesPerMSec);
			int iMaxClipTime = (int)Math.Round(ClipTime.CurrentValue * dSamplesPerMSec);

			// Get amplitude in double
			double dAmplitude = PeakAmplitude.CurrentValue;

			// No zero length rise to start with
			if (iPeakDuration == 0)
				iPeakDuration = 1;

			// No zero or negative length clip either
			if (iMaxClipTime == 0)
				iMaxClipTime = 1;

			// If necessary, clip the time (to avoid overrunning state)
			int iEndOfState = aiEndSamples[ixState];
			// First clip: stop at the end of the owning state. Example: start 90, clip 20, state
			// end 100 gives a clip of 10.
			if (ClipAtEndOfState && (iStartSample + iMaxClipTime > iEndOfState))
				iMaxClipTime = iEndOfState - iStartSample;

			// If we're still okay on duration, clip it at end of signal (2nd level of clip)
			if (iStartSample + iMaxClipTime > adData.Length)
				iMaxClipTime = adData.Length - iStartSample;

			// Generate the constant amplitude part of the pulse, just plain raises in magnitude only
			int ix;
			// Samples are added to what is already in adData, so the pulse stacks on top of the
			// baseline and harmonics.
			for (ix = iStartSample;
				(ix < iStartSample + iPeakDuration) && (ix < iStartSample + iMaxClipTime); ix++)
				adData[ix] += dAmplitude;

			// 2. Generate the second half of the pulse (in appropriate manner)
			int iEndOfPeak = iStartSample + iPeakDuration;
			int iDecayTime = (int)Math.Round(DecayTime.CurrentValue * dSamplesPerMSec);
			switch (DecayType)
			{
				// Exponential decay runs to the clip limit with time constant iDecayTime. A decay
				// time that rounds to 0 adds no decay samples.
				case EPulseEdgeType.Exponential:
					for (int i = iEndOfPeak; (iDecayTime != 0) && (i < iStartSample + iMaxClipTime); i++)
						adData[i] += dAmplitude * Math.Exp(-1.0 * (i - iEndOfPeak) / iDecayTime);
					break;

				case EPulseEdgeType.Linear:
					// Linear decay drops by one step per sample. Example: amplitude 10 over 5
					// samples gives 8, 6, 4, 2, 0.
					double dDelta = dAmplitude / iDecayTime;
					for (int i = iEndOfPeak; (i < iEndOfPeak + iDecayTime) && (i < iStartSample + iMaxClipTime); i++)
					{
						dAmplitude -= dDelta;
						adData[i] += dAmplitude;
					}
					break;
			}
		}
	} // End AperiodicInfo Class
} // End Obsaro.F6.Model namespace
