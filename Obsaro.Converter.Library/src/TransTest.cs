/*
 * Converts a legacy transient test into a TransientPlaybackTest that replays a recorded waveform
 * file. ReadFromDbOrXml loads the .clp recording named after the test id. WriteProtectionSuiteTest
 * then builds the model in a fixed order: a playback state spanning the recording, the sources,
 * the logic outputs and wired outputs, the channels copied from the recording, the links from
 * sources and wired outputs to channels, and the timers. WriteSource keeps sources with
 * digital-looking names in _digitalSources, and the output steps read that list, so WriteSource
 * must come first. Channels get ids such as "Analog3" or "Digital3" from their channel number, and
 * sources are linked by rebuilding that id from their order number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;


namespace Obsaro.Converter.Library
{
    // Transient test that plays back the waveforms in a file
    //using simple source(test 400)

    /// <summary>
    /// The TransTest class.
    /// </summary>
    internal class TransTest : SsimulTransBase
    {
        #region private instance variables
        
        /// <summary>
        /// Recording read from the .clp file. It stays null when no transient path is set or the
        /// file is missing, and every later step then skips the parts that use the recording.
        /// </summary>
        PtComtradeData _comtradeData;
        /// <summary>
        /// Sources that IsDigitalChannel classes as digital. WriteSource gathers them, and
        /// MakeValidLogicOutputList and CreateOtherWiredOutputs consume them; the list is only ever
        /// appended to.
        /// </summary>
        List<SourceDataBase> _digitalSources = new List<SourceDataBase>();
        #endregion

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TransTest" /> class.
        /// </summary>
        /// <param name="testData">The test data.</param>
        /// <param name="dbVersion">The database version.</param>
        /// <param name="baseFreq">The base frequency.</param>
        /// <param name="eLegacyDb">The legacy database type.</param>
        public TransTest (TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            :base(testData,dbVersion,baseFreq,eLegacyDb)
        {
            
        }
        #endregion  
      
      /// <summary>
      /// Reads from database or XML.
      /// </summary>
      /// <param name="odbcDb">The database.</param>
    protected override void ReadFromDbOrXml(OdbcDb odbcDb)
      {
          base.ReadFromDbOrXml(odbcDb);
          // The file path is built after the base read, from TransientPath and the test id: for id
          // 12 it is Path.Combine(TransientPath, "12.clp"). An empty transient path skips the
          // recording without any message.
          if (TransientPath.Length > 0)
          {
              string path = System.IO.Path.Combine(TransientPath, Test.TestId + ".clp");
              if (File.Exists(path))
              {
                  _comtradeData = new PtComtradeData(path);
                  if(_comtradeData != null)
                  {
                      // Signal data is read at once so that the sample rates and channels are
                      // ready for WriteState and WriteChannels.
                      _comtradeData.ReadTransSignalData();
                  }
              }
              else
              {
                  // A missing file is reported as an error, but conversion continues and produces
                  // a playback test with no recorded data.
                  AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.enumComtrade,
                      ConverterHelper.BuildFormattedString(SR.Conv_msgTransFileMissing, path));
              }
          }
          
      }
        protected override void MakeValidLogicInputList()
        {
            // The list is cleared and rebuilt from the timers alone, with no input taken from the
            // sources.
            LogicInputValidNameList.Clear();
            //note: output to Logic In, do the trick!
            MakeValidLogicInputFromTimer();
        }

        /// <summary>
        /// Writes the protection suite test.
        /// </summary>
      protected override void WriteProtectionSuiteTest()
      {
          if (Test != null)
          {            
                    ProtectionSuiteTestBase = new Obsaro.F6.Model.TransientPlaybackTest();
                    TransientPlaybackTest playbackTest = (TransientPlaybackTest) ProtectionSuiteTestBase;
                    SetProtectionSuiteTestMacro();
        //set ssimul battery and jumper info       
                    SetTransSSimulBatteryAndJumpers();
                    SetTransSSimulRunMode(Test.ExecType);
                    MakeValidLogicInputList();
                    CreateValidLogicInputs();
                    // Order matters. WriteSource fills _digitalSources before the logic-output and
                    // wired-output steps read it. WriteChannels adds the channels that the two
                    // Assign steps look up by id, and the sources and wired outputs must exist
                    // before they are linked.
                    WriteState();
                    WriteSource();
                    MakeValidLogicOutputList();
                    CreateValidLogicOutputs();
                    CreateOtherWiredOutputs();
                    WriteChannels();
                    AssignComtradeChannelToAnalogSource();
                    AssignComtradeChannelToDigitalSource();
                    WriteTimers();
          }
      }

     
        /// <summary>
        /// Writes the state.
        /// </summary>
      private void WriteState()
      {
        if (ProtectionSuiteTestBase != null)
        {
            TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
            if (StateDataList.Count > 0)
            {
                // Only the first state's data is used, and this single playback state covers the
                // whole recording.
                PlaybackState state = new PlaybackState();
                state.ParentTest = playbackTest;
                state.Label = StateDataList[0].Label;

                if (_comtradeData != null)
                {
                    // The last sample-rate segment's end sample is the final sample of the
                    // recording, so segments ending at 1000 and 3000 give a state running from
                    // sample 1 to 3000. With no recording or no rates, the sample range is left
                    // unset.
                    int index = _comtradeData.SampleRates.SampleRateList.Count;
                    if (index > 0 )
                    {
                        state.StartSample = 1;
                        state.EndSample = _comtradeData.SampleRates.SampleRateList[index-1].EndSample;
                    }
                }
                // The recording is played through once.
                state.TransitionLoopCount = 1;
                playbackTest.States.Add(state);
            }
        }
      }
        
        /// <summary>
        /// Writes the source.
        /// </summary>
      private void WriteSource()
      {
          if (ProtectionSuiteTestBase != null)
          {
             // ssimul
              TransientPlaybackTest playbackTest = (TransientPlaybackTest) ProtectionSuiteTestBase;
              foreach (var source in SourceDataList)
              {
                  // Each source is routed by its name: analog sources become simulator sources,
                  // and digital ones are kept for the logic outputs.
                  if (!IsDigitalChannel(source.Name))
                  {
                      // ConvertF2NamesInPSSource is called right after each analog source is
                      // added, so it runs once per analog source.
                      AddSSimulTransSource(source.Name, source.High, source.Low, source.Frequency, string.Empty, true);
                          //add F2 source if there is one 
                      ConvertF2NamesInPSSource(EMessageSource.enumOutputConfiguration);
                  }
                  else
                  {
                      _digitalSources.Add(source);
                  }
             }  
          }
      }

        /// <summary>
        /// Writes the channels.
        /// </summary>
        private void WriteChannels()
        {
            if (ProtectionSuiteTestBase != null)
            {
                // ssimul
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                if (_comtradeData != null)
                {
                    // Header fields are copied from the recording before the sample-rate segments
                    // and channels are appended.
                    playbackTest.Comtrade.ComtradeHeader.StationName = _comtradeData.StationName;
                    playbackTest.Comtrade.ComtradeHeader.LineFrequency = _comtradeData.LineFrequency;
                    playbackTest.Comtrade.ComtradeHeader.FirstSampleDateTime = _comtradeData.FirstDataTime;
                    playbackTest.Comtrade.ComtradeHeader.TriggerDateTime = _comtradeData.TriggerDataTime;
                                        
                    // Each segment is copied as a new header entry in the recording's order,
                    // keeping its rate, end sample and multiplier.
                    foreach (var sampleRate in _comtradeData.SampleRates.SampleRateList)
                    {
                        ComtradeSampleRate comtradeSampleRate = new ComtradeSampleRate();
                        comtradeSampleRate.Rate = sampleRate.Rate;
                        comtradeSampleRate.EndSample = sampleRate.EndSample;
                        comtradeSampleRate.RateMultiplier = sampleRate.RateMultiplier;
                        playbackTest.Comtrade.ComtradeHeader.ComtradeSampleRates.Add(comtradeSampleRate);
                    }

                    // Channels whose type is neither analog nor digital are skipped.
                    foreach (var chan in _comtradeData.Channels)
                    {
                        if (chan.ChannelType == EPWinChannelType.Analog)
                        {
                            AddAnalogChannel((AnalogChannel) chan);
                        }
                        else if (chan.ChannelType == EPWinChannelType.Digital)
                        {
                            AddDigitalChannel((DigitalChannel) chan);
                        }
                    }
                }
                // Runs even without a recording, using whatever MaxSampleRate the header holds at
                // that point.
                playbackTest.ChangeSampleRate((uint)(playbackTest.Comtrade.ComtradeHeader.MaxSampleRate));
            }
        }
        
        /// <summary>
        /// Determines whether [is digital channel] [the specified source name].
        /// </summary>
        /// <param name="srcName">Name of the source.</param>
        /// <returns>
        ///   <c>true</c> if [is digital channel] [the specified source name]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsDigitalChannel(string srcName)
        {
            // Names of two characters or fewer are never digital. Longer names are digital when
            // they start with "GP" or "LP" or end with "L1" or "L2", comparing case as written:
            // "GP1" and "XL2" are digital, while "GP", "VA" and "gp1" are not.
            if(srcName.Length >2)
            {
                if(srcName.StartsWith("GP") || srcName.StartsWith("LP") 
                    || srcName.EndsWith("L1") || srcName.EndsWith("L2"))
                {
                    return true;
                }
            }
             return false;
        }

        /// <summary>
        /// Writes the timers.
        /// </summary>
        protected override void WriteTimers()
        {
            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                // delay and duaration is from first state/first transition 
                if (StateDataList.Count > 0)
                {
                    if (StateDataList[0].TransitionList.Count > 0)
                    {
                        // Sense delay and duration come only from the first transition of the
                        // first state.
                        playbackTest.SenseDelay.CurrentValue = Convert.ToDouble(StateDataList[0].TransitionList[0].Delay);
                        playbackTest.SenseDuration.CurrentValue = Convert.ToDouble(StateDataList[0].TransitionList[0].Duration);
                    }

                    // Timers are written whenever at least one state exists, even if that state
                    // has no transitions.
                    foreach (var timer in TimerDataList)
                    {
                        WriteTestTimer(timer.StateId, false, timer.Name, timer.StopEvent, timer.StartEvent, timer.Source, timer.ExpectedValue, string.Empty, timer.ExpectedValueUnits,
                            timer.ToleranceUnits, timer.PlusTolerance, string.Empty, timer.MinusTolerance, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an analog channel whose id, "Analog" plus the channel number, is the key that
        /// GetAnalogChannel later matches against a source's order number.
        /// </summary>
        private void AddAnalogChannel(AnalogChannel channel)
        {
            if (ProtectionSuiteTestBase != null)
            {
                // ssimul
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                Obsaro.F6.Model.Comtrade.AnalogChannel anaChan = new Obsaro.F6.Model.Comtrade.AnalogChannel();
                anaChan.ChannelID = "Analog" + channel.ChannelNumber;
                anaChan.Label = channel.SignalName;
                anaChan.RawMinimum = channel.DataMin;
                anaChan.RawMaximum = channel.DataMax;

                // InUse and TestScaling are fixed; the Scale of 1 set here is replaced by the
                // recording's own scale further down.
                anaChan.InUse = true;
                anaChan.Scale = 1;
                anaChan.TestScaling = 1;
                // Samples are copied one by one into a new array; with no samples, Data keeps the
                // new channel's default.
                if (channel.ChannelData.Count > 0)
                {
                    anaChan.Data = new int[channel.ChannelData.Count];
                    for (int i = 0; i < channel.ChannelData.Count; i++)
                    {
                        anaChan.Data[i] = channel.ChannelData[i];
                    }
                }
                // The unit enum comes from GetUnits while the original text is kept as the label,
                // so a unit that maps to Custom still shows its text.
                anaChan.Units = GetUnits(channel.Units);
                anaChan.UnitsLabel = channel.Units;
                anaChan.Scale = channel.Scale;
                anaChan.Offset = channel.Offset;
                anaChan.Skew = channel.Skew;
                anaChan.Primary = channel.Primary;
                anaChan.Secondary = channel.Secondary;

                playbackTest.Comtrade.AnalogChannels.Add(anaChan);
            }
        }

         /// <summary>
         /// Builds a digital channel keyed "Digital" plus the channel number. Samples are converted
         /// so that only the value 1 becomes true; 0, 2 or any other value becomes false.
         /// </summary>
         private void AddDigitalChannel(DigitalChannel channel)
        {
            if (ProtectionSuiteTestBase != null)
            {
                // ssimul
                TransientPlaybackTest tTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                Obsaro.F6.Model.Comtrade.DigitalChannel dwfChan = new Obsaro.F6.Model.Comtrade.DigitalChannel();
                dwfChan.Label = channel.SignalName;
                dwfChan.ChannelID = "Digital" + channel.ChannelNumber; 
                dwfChan.InUse = true;
                if (channel.ChannelData.Count > 0)
                {
                    dwfChan.Data = new bool[channel.ChannelData.Count];
                    for (int i = 0; i < channel.ChannelData.Count; i++)
                    {
                        if (channel.ChannelData[i] == 1)
                        {
                            dwfChan.Data[i] = true;
                        }
                        else
                        {
                            dwfChan.Data[i] = false;
                        }
                    }
                }
                tTest.Comtrade.DigitalChannels.Add(dwfChan);
            }
             
        }

        /// <summary>
        /// Assigns the comtrade channel to analog source.
        /// </summary>
        private void AssignComtradeChannelToAnalogSource()
        {
            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                string srcName = string.Empty;
                int chanNumber = 0;
                // Each model source is matched by label to its source data. Sources with no match
                // keep their waveform provider, and a matched source whose order number has no
                // channel gets null.
                foreach (Obsaro.F6.Model.Source s in playbackTest.Sources)
                {
                    srcName = s.Label;
                    SourceDataBase source = GetSourceData(srcName);
                    if (source != null)
                    {
                        // The order number is cast to int and used as the channel number, so
                        // source order 3 links to the channel "Analog3".
                        chanNumber = (int)source.OrderNumber;
                        s.WaveformProvider = GetAnalogChannel(chanNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the comtrade channel to digital source.
        /// </summary>
        private void AssignComtradeChannelToDigitalSource()
        {
            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                
                // Each wired output matched by label gets the digital channel whose id is
                // "Digital" plus the source's order number, or null when no channel has that id.
                foreach (Obsaro.F6.Model.WiredOutput oWiredOutput in playbackTest.DefaultWiredOutputs)
                {
                    SourceDataBase source = GetSourceData(oWiredOutput.Label);
                    if (source != null)
                    {
                        int chanNumber = (int)source.OrderNumber;
                        Obsaro.F6.Model.Comtrade.DigitalChannel digiChan = GetDigitalChannel(chanNumber);
                        oWiredOutput.ComtradeChannel = digiChan;
                    }
                }
            }
        }

       /// <summary>
        /// Gets the analog channel.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns></returns>
        private Obsaro.F6.Model.Comtrade.AnalogChannel GetAnalogChannel(int channelNumber)
        {
            Obsaro.F6.Model.Comtrade.AnalogChannel chan = null;

            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                if (playbackTest.Comtrade.AnalogChannels.Count > 0)
                {
                  // Every match is visited and the last one wins. The result is null when no
                  // channel has the id, as happens when the recording was not read.
                  foreach(var analog in playbackTest.Comtrade.AnalogChannels.Where(analog=>analog.ChannelID == ("Analog"+channelNumber)))
                    {
                        chan = analog;
                    }
                }
            }
            return chan;
        }

        /// <summary>
        /// Gets the digital channel.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns></returns>
        private Obsaro.F6.Model.Comtrade.DigitalChannel GetDigitalChannel(int channelNumber)
        {
            Obsaro.F6.Model.Comtrade.DigitalChannel chan = null;
            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                if (playbackTest.Comtrade.DigitalChannels.Count > 0)
                {
                    // As in GetAnalogChannel, the last channel with the id wins, and no match
                    // gives null.
                    foreach(var digi in playbackTest.Comtrade.DigitalChannels.Where(digi=>digi.ChannelID == ("Digital"+channelNumber)))
                    {
                        chan = digi;
                    }
                }
            }
            return chan;
        }
       
        /// <summary>
        /// Gets the units.
        /// </summary>
        /// <param name="units">The units.</param>
        /// <returns></returns>
        private EUnits GetUnits(string units)
        {
            // Examples: "mA" becomes "MILLIA" and maps to milliA, while "MA" stays "MA" and maps
            // to MA. "kv" maps to kV because matching upper-cases the text. "mm" becomes "MILLIM"
            // and, like "Hz", gives Custom. A lone "m" has length 1, so it is not read as milli.
            EUnits unit = EUnits.Custom;
            // Matching ignores case, except that a lowercase "m" before a single unit letter means
            // milli; anything unknown maps to none.
            switch (units.Length == 2 && units[0] == 'm' ? "MILLI" + units.Substring(1).ToUpper() : units.ToUpper())
            {
                case "A":
                    unit = EUnits.A;
                    break;
                case "KA":
                    unit = EUnits.kA;
                    break;
                case "MA":
                    unit = EUnits.MA;
                    break;
                case "MILLIA":
                    unit = EUnits.milliA;
                    break;
                case "V":
                    unit = EUnits.V;
                    break;
                case "KV":
                    unit = EUnits.kV;
                    break;
                case "MV":
                    unit = EUnits.MV;
                    break;
                case "MILLIV":
                    unit = EUnits.milliV;
                    break;
                default:
                    unit = EUnits.Custom;
                    break;
            }
            return unit;
        }

        protected override void MakeValidLogicOutputList()
        {
            // Rebuilt from scratch on each call from the digital sources. Each valid logic-output
            // name is added once, even when several sources share it.
            LogicOutputValidNameList.Clear();
            //note: output to Logic In, do the trick!
            foreach (SourceDataBase source in _digitalSources)
            {
                //logic output
                if (ConverterHelper.IsValidLogicOutputName(source.Name) && !(LogicOutputValidNameList.Contains(source.Name)))
                {
                    LogicOutputValidNameList.Add(source.Name);
                }
            }
        }

        protected override void CreateOtherWiredOutputs()
        {
            if (ProtectionSuiteTestBase != null)
            {
                TransientPlaybackTest playbackTest = (TransientPlaybackTest)ProtectionSuiteTestBase;
                foreach (SourceDataBase source in _digitalSources)
                {
                    // A wired output is added only for digital sources whose name CheckWiredOutput
                    // does not find, so repeated names do not create duplicates. A null result
                    // from AddNewWiredOutput is skipped.
                    WiredOutput current = CheckWiredOutput(source.Name);
                    if (current == null)
                    {
                        WiredOutput oWO = playbackTest.AddNewWiredOutput();
                        if (oWO != null)
                        {
                            oWO.Label = source.Name;
                            oWO.Enabled = true;
                        }
                    }
                }
            }
        }
    }
}
