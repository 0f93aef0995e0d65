/*
 * Converts a transient playback test into an instrument test. The test must contain exactly one
 * state that is not a null state, or conversion throws. BuildStates adds a state for that entry,
 * gives it one source per test source and fills each source's transient samples, coefficient
 * window, logical outputs and timer from the test. The reference frequency and run settings are
 * then copied onto the result. The two ExtractSample extensions turn a waveform provider or a
 * digital channel into short arrays.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using DigitalChannel = Obsaro.F6.Model.Comtrade.DigitalChannel;

#endregion

namespace Obsaro.F2K.Driver.Converters.Tests
{
  internal static class TransientPlaybackTestConverter
  {
    internal static Model.Test Convert(this TransientPlaybackTest f6Test, Model.Instrument.Configuration configuration)
    {
      Model.Test f2KTest;

      if (f6Test.States.Count == 0)
      {
        throw new ArgumentOutOfRangeException("No states defined for transient playback test.");
      }

      // Null states are judged by each state's Index and ignored, so zero playable states or two
      // of them both throw here.
      if (f6Test.States.Where(x => !f6Test.IsNullState(x.Index)).ToList().Count != 1)
      {
        throw new Exception("Only one state supported when performing transient playback on F2253.");
      }
      f2KTest = BuildStates(f6Test, configuration);
      f2KTest.ReferenceFrequency = f6Test.RelayNominalFrequency.ToF2KFrequency();
      f2KTest.Source = f6Test;
      f2KTest.IsGoAt = f6Test.IsGoAt;
      f2KTest.IsPresetUntil = f6Test.IsPresetUntil;
      f2KTest.RunTime = f6Test.RunTime;

      return f2KTest;
    }

    internal static short[] ExtractSample(this IWaveformProvider channel, int sampleCount)
    {
      var sample = new short[sampleCount];

      // Reads indices 0 through sampleCount-1 from the provider; a count of zero gives an empty
      // array.
      for (var i = 0; i < sampleCount; i++)
      {
        sample[i] = channel.GetTestValue(i);
      }

      return sample;
    }

    internal static short[] ExtractSample(this DigitalChannel channel)
    {
      var digitalLength = channel.Data.Length;
      var device2255DigitalSample = new short[digitalLength];

      for (var i = 0; i < digitalLength; i++)
      {
        device2255DigitalSample[i] = System.Convert.ToInt16(channel.Data[i]);
      }

      return device2255DigitalSample;
    }

    #region Method Definitions

    private static Model.Test BuildStates(TransientPlaybackTest f6Test, Model.Instrument.Configuration configuration)
    {
      var f2KTest = new Model.Test(configuration);

      f2KTest.LoadBattery(f6Test);
      f2KTest.ReferenceFrequency = f6Test.RelayNominalFrequency.ToF2KFrequency();

      // Starts at -1 because it is incremented at the top of each pass, so inside the loop it is
      // f6State's position in States, which is used for IsNullState and to index
      // ResampledEndStates.
      int nullSampleStatesCount = -1;
      foreach (PlaybackState f6State in f6Test.States)
      {
        nullSampleStatesCount++;

        if (f6Test.IsNullState(nullSampleStatesCount)) //skip over null states
        {
          continue;
        }
        var state = f2KTest.AddNewState(f6State.Label);

        if (f6State.Transitions != null && f6State.Transitions.Count > 0)
        {
          // Only the first transition's event drives the state's sense, with delay and duration
          // cleared.
          var transition = f6State.Transitions[0];
          state.Sense.Event = transition.Event.ToExternalEvents();
          state.Sense.Delay = 0;
          state.Sense.Duration = 0;
        }

        //Loading PRIMARY SOURCE
        Source primarySource = f6Test.GetPrimarySource();

        if (primarySource is null)
        {
          throw Exceptions.F2KDriverException.UnableToDeterminePrimarySource;
        }

        // Every test source gets a channel in the state, whether or not it has a waveform.
        foreach (var f6Source in f6Test.Sources)
        {
          var name = LogicalNamesConverter.FromString(f6Source.ChannelID);
          var f2KSource = state.AddNewSource(name);

          if (f6Source != null && System.Object.ReferenceEquals(f6Source, primarySource))
          {
            f2KSource.IsPrimarySource = true;
          }

          // The steady amplitude is zero because the output comes from the transient sample.
          if (f6Source.IsAnyCurrentSource)
          {
            f2KSource.Settings.Current = 0;
          }
          else
          {
            f2KSource.Settings.Voltage = 0;
          }

          var provider = f6Source.WaveformProvider;

          if (provider != null)
          {
            var sampleCount = f6Test.SampleCount;
            var rate = (int)f6Test.InstrumentSampleRate;

            f2KSource.Transient.Sample = provider.ExtractSample(sampleCount);
            // The window is 1-based and follows on from the previous entry: position 0 starts at
            // 1, otherwise one past the previous resampled end. With ResampledEndStates [400, 900]
            // at position 1, coefficients 401 to 900 play.
            f2KSource.Transient.FirstCoefficientToPlay = nullSampleStatesCount == 0 ? 1 : f6Test.ResampledEndStates[nullSampleStatesCount - 1] + 1;
            f2KSource.Transient.LastCoefficientToPlay = f6Test.ResampledEndStates[nullSampleStatesCount];
            f2KSource.Transient.NumberOfLoops = f6State.TransitionLoopCount;
            // The rate was cast to int before scaling, so 4800.7 becomes 4800 and then 4800000.
            f2KSource.Transient.Rate = System.Convert.ToInt32(rate * 1000);
            // TestMaximum is scaled by 10000, divided by the square root of two and rounded: 1.0
            // gives 7071.
            f2KSource.Transient.MaxAmplitude = (Int32)Math.Round((provider.TestMaximum * 10000) / Math.Sqrt(2));
          }

          // The query is deferred and is run again by each of the two loops below.
          IEnumerable<WiredOutput> wiredOutputs = f6Test.DefaultWiredOutputs.Where(wo => wo.GetF2kSourceName() == name.ToSymbol());

          foreach (var wo in wiredOutputs)
          {
            if (wo.ComtradeChannel != null)
            {
              var sample = wo.ComtradeChannel.ExtractSample();
              // Any logical output id other than 1 is stored as Output2Sample.
              if (wo.GetF2kLogicalOutputId() == 1)
              {
                f2KSource.Transient.Output1Sample = sample;
              }
              else
              {
                f2KSource.Transient.Output2Sample = sample;
              }
            }
          }

          foreach (var wo in wiredOutputs)
          {
            var logicOut = f6Test.GetStateWiredOutputValue(f6State.Index, wo.Index, EFaultType.AllFaults);
            // A zero value leaves the flags unchanged, and ids other than 1 or 2 are ignored.
            if (logicOut != 0)
            {
              if (wo.GetF2kLogicalOutputId() == 1)
              {
                f2KSource.LogicalOutput.OutputOne = logicOut.ToBool();
              }

              if (wo.GetF2kLogicalOutputId() == 2)
              {
                f2KSource.LogicalOutput.OutputTwo = logicOut.ToBool();
              }
            }
          }

          // If several playback timers match this channel, the last one's stop event and start
          // index win.
          foreach (var t in f6Test.Timers.Where(t => t as PSPlaybackTimer != null).Select(t => t as PSPlaybackTimer).Where(t => t.GetF2kChannelId() == name.ToSymbol()))
          {
            f2KSource.Timer.EventToStopTimer = t.Event.ToExternalEvents();
            f2KSource.Timer.StartIndex = f6Test.GetInstrumentSample(t.StartSample);
          }
        }
      }
      return f2KTest;
    }
    #endregion
  }
}
