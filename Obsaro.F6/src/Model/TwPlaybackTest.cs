using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.F6.Protocol;
using Configuration = System.Configuration;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using System.Windows.Forms.Design;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Playback test: channels come from a Comtrade recording or a signal generator, and the
	/// recording is cut into contiguous sample ranges held as PlaybackState objects.
	/// </summary>
	public class TwPlaybackTest : TestBase, IPlaybackTest, ISatelliteSyncTest
	{
		#region Properties

		private Comtrade.Comtrade m_oComtrade = new Comtrade.Comtrade();
		[XmlElement( "comtrade" )]
		public Comtrade.Comtrade Comtrade
		{
			get { return m_oComtrade; }
			set { m_oComtrade = value; }
		}

		private SignalGeneratorModel m_oSignalGenerator = new SignalGeneratorModel();
		[XmlElement( "signal-generator" )]
		public SignalGeneratorModel SignalGenerator
		{
			get { return m_oSignalGenerator; }
			set { m_oSignalGenerator = value; }
		}
		
		private EPlaybackRunMode m_ePlaybackRunMode;
		[XmlAttribute( "playback-run-mode" )]
		public EPlaybackRunMode PlaybackRunMode
		{
			get { return m_ePlaybackRunMode; }
			set { m_ePlaybackRunMode = value; }
		}

		[XmlIgnore]
		public EPlaybackStatesMode PlaybackStatesMode
		{
			get
			{
				// The value comes from the IncludeStates flag and is not stored separately, which
				// is why it is not serialized.
				return m_bIncludeStates
						   ? EPlaybackStatesMode.IncludeStates
						   : EPlaybackStatesMode.NoStates;
			}
			set { m_bIncludeStates = value == EPlaybackStatesMode.IncludeStates; }
		}

		/// <summary>
		/// By default I am going to include the states, because the Playback traybar buttons include an 'All States'
		/// button so they users can control whether Go does StateSim style or not.
		/// </summary>
		private bool m_bIncludeStates = true;
		[XmlAttribute( "include-states" )]
		public bool IncludeStates
		{
			get { return m_bIncludeStates; }
			set { m_bIncludeStates = value; }
		}

		/// <summary>
		/// The start chosen for a run, as the two start flags hold it.
		/// </summary>
		[XmlIgnore]
		public ERunMode RunMode
		{
			get { return IsPresetUntil ? ERunMode.PresetUntil : IsGoAt ? ERunMode.GoAt : ERunMode.Immediate; }
			set
			{
				IsGoAt = value == ERunMode.GoAt;
				IsPresetUntil = value == ERunMode.PresetUntil;
			}
		}

		[XmlAttribute("start-at-satellite-time")]
		public bool IsGoAt
		{
			get;
			set;
		}

		[XmlAttribute("run-preset-until")]
		public bool IsPresetUntil
		{
			get;
			set;
		}

		#endregion

		public TwPlaybackTest()
		{
			// The generator shares this test's formula context, so its formulas resolve against
			// the same variables as the test.
			m_oSignalGenerator.SetContext( m_oFormulaContext );
			m_oSignalGenerator.ParentTest = this;
		}

		/// <summary>
		/// Fixed instrument sample rate of 10000 samples per second.
		/// </summary>
		public uint InstrumentSampleRate { get { return 10000; } }

		#region GenerateAllSignals

		public string GenerateAllSignals( uint iSampleRate )
		{
			// Generated signals are written into the generator. This method always returns null.
			SignalGenerator.GenerateAllSignals( iSampleRate, Comtrade.GetStateEndSamples( this, iSampleRate ) );
			return null;
		}

		#endregion

		#region MoveEndSampleOfStateTo

		/// <summary>
		/// We want this to move the chosen state to end at the end sample, but also shift all the other
		/// states so that the result is a continuously contiguous ordered playback.
		/// </summary>
		/// <param name="ixState"></param>
		/// <param name="ixSample"></param>
		public void MoveEndSampleOfStateTo( int ixState, int ixSample )
		{
			// go back to find states which need to be shifted back, including the currently selected one
			for( int ixChangingState = ixState; ixChangingState >= 0; ixChangingState-- )
			{
				// The chosen state always ends at ixSample. Earlier states are pulled back only
				// while they would overlap it.
				StateAt( ixChangingState ).EndSample = ixSample;
				// The walk stops at the first state that already starts after ixSample, so states
				// further back are left alone.
				if( ixSample >= StateAt( ixChangingState ).StartSample - (long)1 ) break;
				// A state pushed back this way can end with EndSample below StartSample, which
				// IsNullState treats as empty.
				StateAt( ixChangingState ).StartSample = ixSample + 1;
			}
			// go forward to find states which need to be shifted forwards, excluding the currently selected one
			for( int ixChangingState = ixState + 1; ixChangingState < this.States.Count; ixChangingState++ )
			{
				// Every later state is checked and starts on the sample after ixSample. The walk
				// stops once a state still ends at or after that point. Example: moving state 1 to
				// end at 500 makes state 2 start at 501.
				StateAt( ixChangingState ).StartSample = ixSample + 1;
				if( StateAt( ixChangingState ).EndSample >= ixSample ) break;
				StateAt( ixChangingState ).EndSample = ixSample;
			}
		}

		#endregion

		#region InitializeChannelColors

		public override void InitializeChannelColors()
		{
			base.InitializeChannelColors();

			int k = 0;
			Color[] colors = TestBase.s_aCUSTOM_COLORS;
			foreach( AnalogChannel channel in Comtrade.AnalogChannels )
			{
				// Colours cycle through the palette. Digital channels continue the count after the
				// analog ones, so the two kinds do not reuse the same starting colours.
				channel.CustomColor = colors[k % colors.Length];
				channel.SetDefaultSourceColor( TestPlanBase.SessionF6Preferences );
				k++;
			}
			foreach( DigitalChannel channel in Comtrade.DigitalChannels )
			{
				channel.CustomColor = colors[k % colors.Length];
				channel.SetDefaultSourceColor( TestPlanBase.SessionF6Preferences );
				k++;
			}
		}

		public void InitializeChannelColor( ChannelBase oChannel )
		{
			// The colour index is the current number of channels, so a new channel takes the next
			// palette colour after the existing ones.
			int count = Comtrade.AnalogChannels.Count + Comtrade.DigitalChannels.Count + m_oSignalGenerator.GeneratedSignals.Count;
			oChannel.CustomColor = TestBase.s_aCUSTOM_COLORS[count % TestBase.s_aCUSTOM_COLORS.Length];
		}

		#endregion

		#region RequiresTransientSource

		/// <summary>
		/// Determine if the maximum RMS value of the analog input channel specified by ixSource exceeds
		/// the continuous range of the source and will therefore require a transient source.
		/// </summary>
		/// <param name="ixSource">Test source index</param>
		/// <param name="ixPoint">Ignored</param>
		/// <returns>true if transient range required</returns>
		public override bool RequiresTransientSource( int ixSource, int ixPoint )
		{
			// Voltage sources and sources with no waveform never need the transient range.
			Source source = Sources[ ixSource ];
			if( source.IsVoltageSource	||
				source.WaveformProvider == null )
			{
				return false;
			}
			// Determine RMS value
			double effective = Math.Sqrt( 2 ) / 2 * source.WaveformProvider.TestMaximum;
			if( effective <= source.Config.MaxRange )
			{
				return false;
			}
			return true;
		}

		#endregion

		#region ActualRange

		public override double ActualRange( int ixSource, int ixPoint )
		{
			Source source = Sources[ ixSource ];
			// A source with no waveform reports a range of zero.
			if( source.WaveformProvider == null )
			{
				return 0;
			}
			// Determine RMS value
			double effective = Math.Sqrt( 2 ) / 2 * source.WaveformProvider.TestMaximum;

			bool transient = GetEffectiveSourceType( ixSource, ixPoint ) == ESource.Transient;

			return source.Config.ActualRange( transient, effective );
		}

		#endregion

		#region -- States --

		/// <summary>
		/// Add a new state to our list given a starting sample and name.
		/// This is a public method called by the TestAPI when adding states.
		/// </summary>
		/// <param name="iStartSample"></param>
		/// <param name="sName"></param>
		public void AddState( int iStartSample, int iEndSample, string sName )
		{
			PlaybackState oState		= new PlaybackState();
			oState.StartSample			= iStartSample;
			oState.EndSample			= iEndSample;
			oState.TransitionLoopCount	= 1;
			// The state is inserted before its label is set, so the generator sees the insert
			// first. It is always appended at the end of the list.
			InsertStateAt( this.States.Count, oState );
			oState.Label				= sName;
		}

		/// <summary>
		/// Override to insert a new blank state at the given index
		/// </summary>
		/// <param name="ixState"></param>
		public override void InsertStateAt( int ixState, State oState )
		{
			base.InsertStateAt( ixState , oState );

			// generated signals need to know when a new state is inserted or removed
			m_oSignalGenerator.InsertState( ixState );
		}


		/// <summary>
		/// Override to remove the state at the given index
		/// </summary>
		/// <param name="ixState"></param>
		public override void RemoveStateAt( int ixState )
		{
			base.RemoveStateAt( ixState );

			// generated signals need to know when a new state is removed
			m_oSignalGenerator.RemoveState( ixState );
		}

		#endregion

		#region Channel Finders

		public AnalogChannel FindAnalogChannel( Guid oChannelID )
		{
			foreach( AnalogChannel oChannel in Comtrade.AnalogChannels )
			{
				if( oChannel.Id == oChannelID )
					return oChannel;
			}
			return null;
		}
		public DigitalChannel FindDigitalChannel( Guid oChannelID )
		{
			foreach( DigitalChannel oChannel in Comtrade.DigitalChannels )
			{
				if( oChannel.Id == oChannelID )
					return oChannel;
			}
			return null;
		}

		#endregion

		#region IsNullState

		/// <summary>
		/// States which have a negative or zero range due to incomplete comtrade channels.
		/// </summary>
		/// <param name="ixState"></param>
		/// <returns></returns>
		public bool IsNullState( int ixState )
		{
			// An index outside the list counts as a null state.
			if( ixState >= 0 && ixState < States.Count )
			{
				PlaybackState oState = (PlaybackState)States[ ixState ];
				// Equal start and end samples is a one-sample state, not a null state.
				return oState.EndSample < oState.StartSample;
			}
			return true;
		}

		public PlaybackState StateAt( int ixState )
		{
			// Returns null for an out-of-range index. MoveEndSampleOfStateTo relies on callers
			// passing valid indexes.
			if( ixState >= 0 && ixState < States.Count )
				return (PlaybackState)States[ ixState ];
			else
				return null;
		}

		#endregion

		#region SerializationBase Overrides

		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren( base.Children, m_oComtrade, m_oSignalGenerator ); }
		}

		public override int UsageCount( State oState )
		{
			// Usage counts references from both the base test and the signal generator.
			return base.UsageCount( oState ) +
				   m_oSignalGenerator.UsageCount( oState );
		}

		public override string Usage( State oState, bool bMultiLine )
		{
			string oBase = base.Usage( oState, bMultiLine );
			return m_oSignalGenerator.AddUsage( oBase, oState, bMultiLine );
		}

		public override void RemoveWhereUsed( State oState )
		{
			base.RemoveWhereUsed( oState );
			m_oSignalGenerator.RemoveWhereUsed( oState );
		}
		#endregion

		#region Timer Results

		public PlaybackTimer FindTimer( PtTimerResult oResults, bool bChannelOnly )
		{
			foreach( PlaybackTimer oTimer in Timers )
			{
				// Timers without a trigger are skipped.
				if( oTimer.Trigger != null &&
					oTimer.Trigger.F6LogicIOChannelID == oResults.SenseSource )
				{
					if( bChannelOnly ||
						oTimer.StartSample == ((TrTimerResultExtended)oResults).StartSample + 1 )
						return oTimer;
				}
			}
			return null;
		}
		#endregion

		#region Validation

		/// <summary>
		/// Validate that the test and report are OK.
		/// </summary>
		/// <param name="sMsg">Error/Warning Message</param>
		/// <returns>Validity</returns>
		public override ETestValidity Validate( ref string sMsg )
		{
			ETestValidity eValid = base.Validate( ref sMsg );

			// An empty playback, with no sources and no wired outputs, is an error.
			if( IsEmptyPlayback() )
			{
				sMsg = sMsg + SR.PlaybackValidation_NoChannelsIncluded + System.Environment.NewLine;
				eValid |= ETestValidity.Error;
			}

			// A state that is too short only raises a warning.
			if( !IsValidStates() )
			{
				sMsg = sMsg + SR.PlaybackValidation_StateTooShort + System.Environment.NewLine;
				eValid |= ETestValidity.Warning;
			}

			return eValid;
		}
		private bool IsValidStates()
		{
			foreach (PlaybackState oState in this.States)
			{
				int iNumSamples = oState.EndSample - oState.StartSample + 1;
				// States of 1 to 19 samples are flagged. Null states, with zero or fewer samples,
				// are not.
				if (iNumSamples < 20 && iNumSamples > 0)
				{
					return false;
				}
			}

			return true;
		}
		private bool IsEmptyPlayback()
		{
			return NumEnabledSources + NumEnabledWiredOutputs == 0;
		}
		#endregion
		
		#region Public NumEnabled Helper Properties

		/// <summary>
		/// Gives you the number of enabled sources in the test.  This is helpful when deciding when certain
		/// controls should be visible.
		/// </summary>
		public int NumEnabledSources
		{
			get
			{
				uint iNumEnabled = 0;
				foreach( Source source in Sources )
				{
					// A source counts as enabled only while it has a waveform provider.
					if( source.WaveformProvider != null )
						iNumEnabled++;
				}
				return (int)iNumEnabled;
			}	
		}

		public int NumEnabledWiredOutputs
		{
			get
			{
				uint iNumEnabled = 0;
				foreach( WiredOutput oChannel in DefaultWiredOutputs )
				{
					// A wired output counts only when it is bound to a Comtrade channel.
					if( oChannel.ComtradeChannel != null )
						iNumEnabled++;
				}
				return (int)iNumEnabled;
			}	
		}

		#endregion
	}
}
