/*
 * Chooses the primary source of a test from its source list. For response tests the choice depends
 * on the action type and on which channels sit on the master. State simulation and transient
 * playback tests prefer current sources over voltage sources. Each method scans the sources in
 * list order and returns the first match.
 */
using System.Linq;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F6.Model;
using System.Collections.Generic;
using EActionType = Obsaro.F6.Model.EActionType;

namespace Obsaro.F2K.Driver.Helpers
{
    static class F6TestExtensions
    {
        /// <summary>
        /// Returns the first parent-test source whose per-source action changes the swept quantity
        /// and whose channel, converted with FromString, is listed in sourcesOnMaster. Action types
        /// other than the four handled here return null.
        /// </summary>
        internal static F6.Model.Source GetPrimarySource(this F6.Model.ResponseTestBase test, List<ELogicalNames> sourcesOnMaster)
        {
            F6.Model.Source source = null;
            switch (test.ActionType)
            {
                case EActionType.Freq:
                    // Frequency sweeps skip sources whose frequency action is NoChange or one of
                    // the static-offset summing modes. The SourceInfo entry is looked up by the
                    // source's Index property.
                    source = (from a in test.ParentTest.Sources.Select(s => new { s = s, si = test.ParentTest.SourceInfo[s.Index] })
                              where
                              a.si != null &&
                              a.si.FrequencyAction != EFrequencyAction.NoChange &&
                              a.si.FrequencyAction != EFrequencyAction.SummStaticOffset &&
                              a.si.FrequencyAction !=
                              EFrequencyAction.SummStaticOffsetMultFrequency &&
                              sourcesOnMaster.Contains(a.s.ChannelID.FromString())
                              select a.s).FirstOrDefault();
                    // Frequency and phase sweeps fall back to the first parent source when nothing
                    // matches, so they need at least one source. Current and voltage sweeps have
                    // no fallback and can return null.
                    if (source == null)
                        source = test.ParentTest.Sources[0];
                    break;
                case EActionType.Phase:
                    source = (from a in test.ParentTest.Sources.Select(s => new { s = s, si = test.ParentTest.SourceInfo[s.Index] })
                              where
                              a.si != null &&
                              a.si.PhaseAction != EPhaseAction.NoChange &&
                              sourcesOnMaster.Contains(a.s.ChannelID.FromString())
                              select a.s
                                  ).FirstOrDefault();
                    if (source == null)
                        source = test.ParentTest.Sources[0];
                    break;
                case EActionType.Current:
                    // Here SourceInfo is indexed by the source's position in the list rather than
                    // by its Index property.
                    source = (from a in test.ParentTest.Sources.Select(s => new { s = s, si = test.ParentTest.SourceInfo[test.ParentTest.Sources.IndexOf(s)] })
                              where
                              a.s.IsAnyCurrentSource &&
                              a.si != null &&
                              a.si.AmplitudeAction != EAmplitudeAction.NoChange &&
                              a.si.AmplitudeAction != EAmplitudeAction.SummStaticOffset &&
                              a.si.AmplitudeAction != EAmplitudeAction.SummStaticOffsetMult &&
                              sourcesOnMaster.Contains(a.s.ChannelID.FromString())
                              select a.s
                                  ).FirstOrDefault();
                    break;
                case EActionType.Voltage:
                    source = (from a in test.ParentTest.Sources.Select(s => new { s = s, si = test.ParentTest.SourceInfo[test.ParentTest.Sources.IndexOf(s)] })
                              where
                              a.s.IsVoltageSource &&
                              a.si != null &&
                              a.si.AmplitudeAction != EAmplitudeAction.NoChange &&
                              a.si.AmplitudeAction != EAmplitudeAction.SummStaticOffset &&
                              a.si.AmplitudeAction != EAmplitudeAction.SummStaticOffsetMult &&
                              sourcesOnMaster.Contains(a.s.ChannelID.FromString())
                              select a.s
                                  ).FirstOrDefault();
                    break;
            }

            return source;
        }


        /// <summary>
        /// Returns the first current source, or failing that the first voltage source; First throws
        /// InvalidOperationException when there is neither.
        /// </summary>
        internal static F6.Model.Source GetPrimarySource(this F6.Model.StateSimulationTest test)
        {
            F6.Model.Source _psource = null;

            _psource =
                test.Sources.Where(s => s.IsAnyCurrentSource).FirstOrDefault();

            if (_psource == null)
                _psource =
                    test.Sources.Where(s => s.IsVoltageSource).First();

            return _psource;
        }

        /// <summary>
        /// Same preference as the state simulation overload, but only sources that have a waveform
        /// provider qualify.
        /// </summary>
        internal static F6.Model.Source GetPrimarySource(this F6.Model.TransientPlaybackTest test)
        {
            F6.Model.Source _psource = null;

            _psource =
                test.Sources.Where(s => s.IsAnyCurrentSource && s.WaveformProvider != null).FirstOrDefault();

            if (_psource == null)
                _psource =
                    test.Sources.Where(s => s.IsVoltageSource && s.WaveformProvider != null).First();

            return _psource;
        }
    }
}
