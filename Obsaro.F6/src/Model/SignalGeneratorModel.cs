/*
 * Holds a test's generated signals, one swing model per state and six swing channels, and keeps
 * the per-state lists aligned with the parent test's states. InsertState, RemoveState and
 * InsertNewGeneratedSignal insert or remove at the same index in SwingComponents and in each
 * signal's HarmonicComponents. The parent test, reached through _Parent, supplies states, the
 * impedance converter, channel colors and the recorded analog channels, so most members need it
 * set first. GenerateAllSignals fills the swing channels before the generated signals that receive
 * them.
 */
using Obsaro.FormulaEngine;
using Obsaro.F6;
using System.Collections.Generic;
using System;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using Obsaro.Preferences;

namespace Obsaro.F6.Model
{
	public class SignalGeneratorModel: SerializationBaseWithParent, IFormulaOwner
	{
		private FormulaOwnerCollection<GeneratedSignal> m_cGeneratedSignals = new FormulaOwnerCollection<GeneratedSignal>();
		private FormulaOwnerCollection<SwingModel> m_cSwingComponents = new FormulaOwnerCollection<SwingModel>();
		private List<SwingChannel> m_cSwingChannels = new List<SwingChannel>();
		private bool m_bSwingEnabled;

		[XmlArray("generated-signals")]
		[XmlArrayItem("generated-signal")]
		public FormulaOwnerCollection<GeneratedSignal> GeneratedSignals
		{
			get { return m_cGeneratedSignals; }
		}
	
		[XmlArray("swing-models")]
		[XmlArrayItem("swing-model")]
		public FormulaOwnerCollection<SwingModel> SwingComponents
		{
			get { return m_cSwingComponents; }
		}

		[XmlIgnore]
		public List<SwingChannel> SwingChannels
		{
			get { return m_cSwingChannels; }
		}

		public SignalGeneratorModel()
		{
			for(int i = 0; i < 6; i++)
			{
				// Channels 0 to 2 get true and channels 3 to 5 get false as the second argument.
				// The third argument is 0, 120 and 240 within each group of three.
				// InitSwingSignals later labels the first group V and the second group I.
				SwingChannel oSC = new SwingChannel(i, i < 3, (i % 3) * 120);
				m_cSwingChannels.Add(oSC);
			}
		}

		#region SerializationBaseWithParent Overrides

		[XmlIgnore]
		public override object[] Children
		{
			// Only the generated signals are added as children; swing models and swing channels
			// are not.
			get { return AddChildren(base.Children, new object[] { m_cGeneratedSignals }); }
		}

		#endregion

		[XmlIgnore]
		public IPlaybackTest ParentTest
		{
			// The cast throws if the parent is not an IPlaybackTest.
			get { return (IPlaybackTest)_Parent; }
			set { _Parent = value; }
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			// The converter is not stored in the XML, so after the base pass each loaded swing
			// model gets it from the parent test.
			foreach (SwingModel oCom in SwingComponents)
				oCom.ImpedanceConverter = ParentTest.Converters.ImpedanceConverter;
		}

		[XmlAttribute("enable-swing")]
		public bool SwingEnabled
		{
			get { return m_bSwingEnabled; }
			set { m_bSwingEnabled = value; }
		}

		public bool SwingActive
		{
			get
			{
				if (SwingEnabled == false)
					return false;

				// True only when swing is switched on and at least one state's model is marked
				// active.
				foreach (SwingModel oMod in SwingComponents)
					if (oMod.EnableInState)
						return true;
				return false;
			}
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] {m_cGeneratedSignals, m_cSwingComponents});
		}

		public void InitSwingSignals()
		{
            TestBase base1 = (TestBase)((IPlaybackTest)ParentTest);
			// sSources is indexed one character per phase, so the returned string needs at least
			// three characters.
			string sSources = InstrumentConfiguration.GetDefaultSourceNames(3, base1.Relay);
			List<SwingChannel> cChannels = m_cSwingChannels;

			m_cSwingChannels = new List<SwingChannel>();
			for (int i = 0; i < 3; i++)
			{
				SwingChannel oVoltage = cChannels[i];
				// Example: source character 'A' at index 0 gives label "SwingSignal VA" and ID
				// "Swing_V1". Currents use channels 3 to 5 with "I".
				oVoltage.Label = "SwingSignal V" + sSources[i];
				oVoltage.ChannelID = "Swing_V" + (i + 1);
				this.ParentTest.InitializeChannelColor(oVoltage);
				this.m_cSwingChannels.Add(oVoltage);
			}
			for (int i = 0; i < 3; i++)
			{
				SwingChannel oCurrent = cChannels[i + 3];
				oCurrent.Label = "SwingSignal I" + sSources[i];
				oCurrent.ChannelID = "Swing_I" + (i + 1);
				this.ParentTest.InitializeChannelColor(oCurrent);
				this.m_cSwingChannels.Add(oCurrent);
			}
			// The channel objects were updated in place, so the original list now holds the
			// labelled channels.
			m_cSwingChannels = cChannels;
		}


		/// <summary>
		/// This method is only used for testing. In production we translate these concepts into an OSS object model,
		/// and have the Omicron CMC255/256plus compute the waveforms.
		/// </summary>
		public void GenerateAllSignals(double dSampleRate, int[] aiEndSamples)
		{
			// Swing channels are generated only when SwingActive. Generated signals receive the
			// swing channels only in that case, and null otherwise.
			if (SwingActive)
			{
				foreach (SwingChannel oSwingGS in SwingChannels)
					oSwingGS.GenerateSignal(dSampleRate, SwingComponents, aiEndSamples);
			}

			int ixSignal = 0;
			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				oGS.GenerateSignal(dSampleRate, ParentTest.Comtrade.AnalogChannels, SwingActive ? SwingChannels : null, GeneratedSignals, ixSignal, aiEndSamples);
				// ixSignal is each signal's position in GeneratedSignals, passed alongside the
				// full list.
				ixSignal++;
			}
		}

		public bool IsValidGeneratedSignalFormula(int ixSignal)
		{
			return GeneratedSignals[ixSignal].IsValidFormula(ParentTest.Comtrade.AnalogChannels, SwingActive ? SwingChannels : null, GeneratedSignals, ixSignal);
		}

		public GeneratedSignal InsertNewGeneratedSignal(int ixSignal)
		{
			GeneratedSignal oNewSignal = new GeneratedSignal();
			oNewSignal.ChannelID = UniqueGeneratedSignalsLabel();
			oNewSignal.Label = oNewSignal.ChannelID;
			oNewSignal.ParentModel = this;

			// One GenStateInfo per existing state keeps the new signal's per-state list the same
			// length as States.
			for(int i=0; i < ParentTest.States.Count; i++)
			{
				oNewSignal.HarmonicComponents.Add(new GenStateInfo());
			}

			m_cGeneratedSignals.Insert(ixSignal, oNewSignal);

			ParentTest.InitializeChannelColor(oNewSignal);

			return oNewSignal;
		}

		public void InsertState(int ixState)
		{
			// The swing models and every signal's harmonic list take the new entry at the same
			// index, so all per-state lists stay aligned with the states.
			InsertNewSwingModel(ixState);

			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				oGS.HarmonicComponents.Insert(ixState, new GenStateInfo());
			}
		}

		public void RemoveState(int ixState)
		{
			// Mirrors InsertState. ixState must be valid for SwingComponents and for each signal's
			// list.
			SwingComponents.RemoveAt(ixState);
			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				oGS.HarmonicComponents.RemoveAt(ixState);
			}
		}

		public int UsageCount(State oState)
		{
			int cUses = 0;
			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				foreach (AperiodicInfo oAI in oGS.AperiodicComponents)
				{
					// Counts, across all signals, the aperiodic components whose start state is
					// oState.
					if (oAI.StartState == oState)
						cUses += 1;
				}
			}
			return cUses;
		}

		public string AddUsage(string sUsage, State oState, bool bMultiLine)
		{
			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				foreach (AperiodicInfo oAI in oGS.AperiodicComponents)
				{
					if (oAI.StartState == oState)
						sUsage = ((TestBase)ParentTest).AddUsage(sUsage, SR.StateUsage_StartAperiodic(oGS.Label), bMultiLine);
				}
			}
			return sUsage;
		}

		public void RemoveWhereUsed(State oState)
		{
			foreach(GeneratedSignal oGS in GeneratedSignals)
			{
				foreach(AperiodicInfo oAI in oGS.AperiodicComponents)
				{
					if (oAI.StartState == oState)
						oAI.StartState = (PlaybackState)ParentTest.States[0];
				}
			}
		}

		#region GeneratedSignals

		private string UniqueGeneratedSignalsLabel()
		{
			// Tries numbers 1 to Count + 4, and Count signals can use at most Count labels. For
			// example, with the labels for 1 and 2 in use, the label for 3 is returned.
			for (int i = 1; i < m_cGeneratedSignals.Count + 5; i++)
			{
				string sLabel = SR.NewSignal(i);
				if (!GSLabelInUse(sLabel))
					return sLabel;
			}
			return SR.NewSignal(0);
		}

		private bool GSLabelInUse(string sTestName)
		{
			foreach (GeneratedSignal o in m_cGeneratedSignals)
			{
				if (o.Label == sTestName)
					return true;
			}
			return false;
		}

		public IWaveformProvider FindSignal(Guid oID)
		{
			foreach (GeneratedSignal oGS in GeneratedSignals)
			{
				// Generated signals are searched before swing channels, and null is returned when
				// no Id matches.
				if (oGS.Id == oID)
					return oGS;
			}

			foreach (SwingChannel oSC in SwingChannels)
			{
				if (oSC.Id == oID)
					return oSC;
			}

			return null;
		}
		#endregion

		#region SwingModels

		public void InsertNewSwingModel(int ixState)
		{
			SwingModel oNewComponent = new SwingModel();
			// Both source frequencies start at the session's reference frequency preference.
			double dDefaultFrequency = TestPlanBase.SessionF6Preferences.CyclesReferenceFrequency;
			oNewComponent.Source1Voltage.Frequency.CurrentValue = dDefaultFrequency;
			oNewComponent.Source2Voltage.Frequency.CurrentValue = dDefaultFrequency;
			oNewComponent.ImpedanceConverter = ParentTest.Converters.ImpedanceConverter;
			SwingComponents.Insert(ixState, oNewComponent);
		}

		#endregion

		public GeneratedSignal[] GetGeneratedSignals()
		{
			// Returns a new array, so changing the array leaves the collection unchanged.
			GeneratedSignal[] aoGS = new GeneratedSignal[m_cGeneratedSignals.Count];
			for (int i=0; i<aoGS.Length; ++i)
				aoGS[i] = m_cGeneratedSignals[i];

			return aoGS;
		}

		/// <summary>
		/// Useful if you're unsure of the way the SwingComponents list is shared among both
		/// the parent test plan and all the state copies.
		/// </summary>
		public void FillSwingModels(int icStates)
		{
			// Appends models until there are icStates of them; it never removes any.
			while (SwingComponents.Count < icStates)
				InsertNewSwingModel(SwingComponents.Count);
		}
	}
}
