/*
 * Reads a text test file into parsed structs and applies it to playback tests. TSTLoad reads lines
 * in a fixed order: header values, a twelve-entry source list, analog, digital and timer rows,
 * three state rows, then notes. For each line it keeps the text after the last "$" and splits
 * table rows on "|". SaveToTestData turns the parsed data into sources, wired outputs, timers with
 * their results in one TestRun, and three playback states. TSTLoad then uses the preset number to
 * pick source spans and defaults for the configurations it rebuilds, while Fix6300Sources and
 * SetDefaultSourceAssignments fill in sources and waveform links the file leaves missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Obsaro.F6.Model.Comtrade;
using Obsaro.Util;
using Obsaro.F6;

namespace Obsaro.F6.Model
{
    public sealed class TSTFileIO : FileIOBase
    {

        #region Constants

        /// <summary>
        /// The number of source-list entries kept from the header; it is also the preset value that
        /// switches on counting of repeated source names.
        /// </summary>
        private const int MAXIMUM_SOURCES = 12;

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor, so the class is used only through its static methods.
        /// </summary>
        private TSTFileIO()
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Parses filename when it exists. For new tests it then builds sources and configurations
        /// for every test in cTests. A null or missing file skips parsing, leaves iMaxYellowLimit
        /// at 3 and bIs6300 false, and falls back to a default instrument configuration.
        /// SpanPerF6Source is one table shared by all tests in cTests.
        /// </summary>
        public static void TSTLoad(string filename, TransientPlaybackTest oPlaybackTest, List<TestBase> cTests, Comtrade.Comtrade oComtrade, bool bIsNewTest)
        {
            int iMaxYellowLimit = 3;
            bool bIs6300 = false;
            Hashtable SpanPerF6Source = new Hashtable();
            ArrayList cF6Sources = new ArrayList();

            bool bHaveTstInfo = false;
            TestRun oRun = null;
            if (filename != null && File.Exists(filename))
            {
                bHaveTstInfo = true;
                int i;
                char[] cSeparator = new char[] { '|' };
                string[] cDataLines;
                // Read as ASCII and closed after the notes line, so every read below depends on
                // the lines coming in exactly this order.
                StreamReader sr = new StreamReader(filename, Encoding.ASCII);
                typeTst tstData = new typeTst();
                string sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Trim();
                // Keeps the text from the last "$", then the text after the last space, which
                // leaves the version number. A line without "$" makes Substring(-1) throw
                // ArgumentOutOfRangeException.
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$"));
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf(" ") + 1);
                tstData.version = FileHelper.StringToDouble(sFileLine);
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Trim();
                // From here on LastIndexOf("$") + 1 is 0 when the line has no "$", so the whole
                // line is used as the value.
                tstData.instrumentType = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Trim();
                tstData.presetConfig = FileHelper.StringToInt(sFileLine.Substring(sFileLine.LastIndexOf("$") + 1));
                // total Channel
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                tstData.totalChannels = FileHelper.StringToInt(sFileLine);
                // Number of analog channels
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                tstData.numberOfAnalogChannels = FileHelper.StringToInt(sFileLine);
                // Number of digital channels
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                tstData.numberOfDigitalChannels = FileHelper.StringToInt(sFileLine);
                // Number of timers
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                tstData.numberOfTimers = FileHelper.StringToInt(sFileLine);
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                // timerUnit keeps the struct default of 0 when the value after "$" is empty.
                if (sFileLine.Length > 0)
                {
                    tstData.timerUnit = FileHelper.StringToInt(sFileLine);
                }
                sFileLine = FileHelper.FileGetString(sr);
                // Kept as raw text; SaveToTestData parses it into the run time stamp.
                tstData.dateTimeTest = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                sFileLine = FileHelper.FileGetString(sr);
                sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                tstData.boxCount = FileHelper.StringToInt(sFileLine);
                sFileLine = FileHelper.FileGetString(sr);
                tstData.sourcePresetConfig = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);

                // parse the source config
                cDataLines = tstData.sourcePresetConfig.Split(cSeparator);
                // Exactly twelve entries are kept. The split must give at least twelve pieces, or
                // indexing throws IndexOutOfRangeException; any extra pieces are ignored.
                tstData.F6Sources = new string[MAXIMUM_SOURCES];
                // get rid of the blank line and the Last "|"
                for (i = 0; i < MAXIMUM_SOURCES; i++)
                {
                    tstData.F6Sources[i] = cDataLines[i].Trim();
                }

                //"TA_ACHAN=$$~ChId$Indx~ChnName$PrmryRat~SecndryRat$$"
                tstData.analogChannels = new testAnalog[tstData.numberOfAnalogChannels];
                sFileLine = FileHelper.FileGetString(sr);
                // If the first line read is the table's marker line, it becomes row 0. Otherwise
                // numberOfAnalogChannels - 1 more lines are read and discarded, and the last one
                // read becomes row 0. One line is consumed here even when the count is 0.
                if (!sFileLine.StartsWith("TA_ACHAN=$$"))
                {
                    for (i = 1; i < tstData.numberOfAnalogChannels; i++)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                }
                // Rows are written in place through the array index, which works because elements
                // of a struct array are variables. Each row needs five "|" fields (ID, index,
                // name, ctRatio, ptRatio), or indexing throws.
                for (i = 0; i < tstData.numberOfAnalogChannels; i++)
                {
                    if (i != 0)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                    sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                    cDataLines = sFileLine.Split(cSeparator);
                    tstData.analogChannels[i].ChannelID = cDataLines[0].Trim();
                    tstData.analogChannels[i].channelIndex = FileHelper.StringToInt(cDataLines[1]);
                    tstData.analogChannels[i].channelName = cDataLines[2].Trim();
                    tstData.analogChannels[i].ctRatio = cDataLines[3].Trim();
                    tstData.analogChannels[i].ptRatio = cDataLines[4].Trim();
                }

                tstData.digitalChannels = new testDigital[tstData.numberOfDigitalChannels];
                //"TA_DCHAN=$$~InvrtStatus$ChId$Indx~ChnName$LogicOutputName$$"
                sFileLine = FileHelper.FileGetString(sr);
                // Same marker-line handling as the analog table.
                if (!sFileLine.StartsWith("TA_DCHAN=$$"))
                {
                    for (i = 1; i < tstData.numberOfDigitalChannels; i++)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                }
                for (i = 0; i < tstData.numberOfDigitalChannels; i++)
                {
                    if (i != 0)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                    sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                    cDataLines = sFileLine.Split(cSeparator);
                    // Digital rows need five fields, in the order invert status, channel ID,
                    // index, name, logic output index.
                    tstData.digitalChannels[i].invertStatus = FileHelper.StringToInt(cDataLines[0]);
                    tstData.digitalChannels[i].ChannelID = cDataLines[1].Trim();
                    tstData.digitalChannels[i].channelIndex = FileHelper.StringToInt(cDataLines[2]);
                    tstData.digitalChannels[i].channelName = cDataLines[3].Trim();
                    tstData.digitalChannels[i].LogicOutputIndex = FileHelper.StringToInt(cDataLines[4]);
                }

                //"TA_TIMER=$$ChId~TimrName~Condidx~StrtSmple~Expected(us)~Tole(us)~Actual(us)~Error(us)~RsltStat$$"
                tstData.timer = new testTimer[tstData.numberOfTimers];
                sFileLine = FileHelper.FileGetString(sr);
                // Same marker-line handling as the analog table.
                if (!sFileLine.StartsWith("TA_TIMER=$$"))
                {
                    for (i = 1; i < tstData.numberOfTimers; i++)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                }
                for (i = 0; i < tstData.numberOfTimers; i++)
                {
                    if (i != 0)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                    sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                    cDataLines = sFileLine.Split(cSeparator);
                    // Timer rows need nine fields. Expected, tolerance and actual values stay in
                    // the file's units here and are divided by 1,000,000 in SaveToTestData.
                    tstData.timer[i].senseChannelID = cDataLines[0].Trim();
                    tstData.timer[i].name = cDataLines[1].Trim();
                    tstData.timer[i].senseConditionIndex = FileHelper.StringToInt(cDataLines[2]);
                    tstData.timer[i].startSample = FileHelper.StringToInt(cDataLines[3]);
                    tstData.timer[i].expected = FileHelper.StringToDouble(cDataLines[4]);
                    tstData.timer[i].tolerance = FileHelper.StringToDouble(cDataLines[5]);
                    tstData.timer[i].actualValue = FileHelper.StringToDouble(cDataLines[6]);
                    tstData.timer[i].error = FileHelper.StringToDouble(cDataLines[7]);
                    tstData.timer[i].resultStatus = cDataLines[8].Trim();
                }

                // Exactly three state rows are always read, whatever the header counts say.
                tstData.states = new testStates[3];
                //"TA_STATES=$$StrtSmple~EndSmple~LoopCnt~SnsChId~SnsChIdIdx~SnsCondIdx~TrnsMode~Sns$$"
                sFileLine = FileHelper.FileGetString(sr);
                // Same marker-line handling, with a fixed count of three.
                if (!sFileLine.StartsWith("TA_STATES=$$"))
                {
                    for (i = 1; i < 3; i++)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                }
                for (i = 0; i < 3; i++)
                {
                    if (i != 0)
                    {
                        sFileLine = FileHelper.FileGetString(sr);
                    }
                    sFileLine = sFileLine.Substring(sFileLine.LastIndexOf("$") + 1);
                    cDataLines = sFileLine.Split(cSeparator);
                    // Each state row needs eight fields.
                    tstData.states[i].startSample = FileHelper.StringToInt(cDataLines[0]);
                    tstData.states[i].endSample = FileHelper.StringToInt(cDataLines[1]);
                    tstData.states[i].loopCount = FileHelper.StringToInt(cDataLines[2]);
                    tstData.states[i].senseChannelID = cDataLines[3].Trim();
                    tstData.states[i].senseChannelIDIndex = FileHelper.StringToInt(cDataLines[4]);
                    tstData.states[i].senseConditionIndex = FileHelper.StringToInt(cDataLines[5]);
                    tstData.states[i].transitionMode = FileHelper.StringToInt(cDataLines[6]);
                    tstData.states[i].sense = FileHelper.StringToInt(cDataLines[7]);
                }

                //"NC=Test Notes go here."
                sFileLine = FileHelper.FileGetString(sr);
                // The line read just before is discarded, and only the following line is stored as
                // the comment.
                tstData.comment = FileHelper.FileGetString(sr);
                sr.Close();

                // Runs before the source and configuration steps below. A test in cTests that is
                // this playback test therefore already has its file sources when Sources.Count is
                // checked.
                if (oPlaybackTest != null)
                {
                    SaveToTestData(tstData, oPlaybackTest, oComtrade, out oRun, bIsNewTest);
                }

                // Is 6300 or 6350 ?
                if (tstData.presetConfig >= 14 && tstData.presetConfig <= 17)
                {
                    // Presets 14 to 17 set bIs6300, which selects Fix6300Sources and the 6300
                    // default configuration.
                    bIs6300 = true;
                }
                // Is 6150A or 6150A/6151 ?
                if (tstData.presetConfig >= 22 && tstData.presetConfig <= 31)
                {
                    // Presets 22 to 31 lower iMaxYellowLimit from 3 to 2, which also selects the
                    // 6150A default configuration when no sources are listed.
                    iMaxYellowLimit = 2;
                }

                if (tstData.presetConfig == 5 || tstData.presetConfig == 13 || tstData.presetConfig == 20 || tstData.presetConfig == 21)  //6151 w 6150O
                {
                    // Spans are keyed by source name, so the name in entry 6 gets span 3.
                    SpanPerF6Source[tstData.F6Sources[6]] = 3;
                }
                if (tstData.presetConfig == 14 || tstData.presetConfig == 15)
                {
                    SpanPerF6Source[tstData.F6Sources[3]] = 3; // second pair
                    SpanPerF6Source[tstData.F6Sources[6]] = 3; // third pair
                    SpanPerF6Source[tstData.F6Sources[9]] = 3; // fourth pair
                }
                // With preset 12, each non-empty name's span is the number of times it appears:
                // entries "Ia", "Ia", "Ib" give Ia -> 2 and Ib -> 1. The table is still empty
                // here, because none of the presets handled above equals 12.
                if (tstData.presetConfig == MAXIMUM_SOURCES)
                {
                    foreach (string sChannelID in tstData.F6Sources)
                    {
                        if (sChannelID.Length > 0)
                        {
                            int iCount = 0;
                            if (SpanPerF6Source.ContainsKey(sChannelID))
                            {
                                iCount = (int)SpanPerF6Source[sChannelID];
                            }
                            iCount++;
                            SpanPerF6Source[sChannelID] = iCount;
                        }
                    }
                }
		// Collects the distinct non-empty names in file order; these become the sources of tests
		// that have none.
		foreach(string sChannelID  in tstData.F6Sources){
                    if(sChannelID.Length > 0 && !cF6Sources.Contains(sChannelID)){
                        cF6Sources.Add(sChannelID);
                    }
                }
            }
            // Reached with no file or with all twelve names blank. The default is the 6300
            // configuration if bIs6300 is set, then 6150A, then 6150. Without a file it is always
            // the 6150 default, because the flags keep their initial values.
            if (cF6Sources.Count == 0)
            {
                int configId = InstrumentConfiguration.Default6150ConfigurationIndex;

                if (bIs6300)
                {
                    configId = InstrumentConfiguration.Default6300ConfigurationIndex;
                }
                else if (iMaxYellowLimit == 2)
                {
                    configId = InstrumentConfiguration.Default6150AConfigurationIndex;
                }

                foreach (SourceConfig config in InstrumentConfiguration.GetConfiguration(configId).SourceConfigurations)
                {
                    cF6Sources.Add(config.ChannelID);
                }
            }
            // Existing tests keep their sources and configuration; only new tests are filled in
            // and rebuilt.
            if (bIsNewTest)
            {
                foreach (TestBase model in cTests)
                {
                    if (model.Sources.Count == 0)
                    {
                        // Sources are inserted at rows 0, 1, 2 and so on, in the order of
                        // cF6Sources.
                        int iRow = 0;
                        foreach (string sChannelID in cF6Sources)
                        {
                            model.InsertNewSourceAt(iRow++, sChannelID);
                        }
                    }
                    if (bIs6300) // Correct channel IDs for 6300 (TestOneBase)
                    {
                        // Must run before BuildFromSources. It adds missing sources and clears and
                        // refills the shared span table that BuildFromSources reads, so for 6300
                        // presets every test is built with the spans this call computes, not the
                        // ones from the file.
                        Fix6300Sources(model, SpanPerF6Source);
                    }
                    model.Configuration = InstrumentConfiguration.BuildFromSources(model.Sources, iMaxYellowLimit, bIs6300, SpanPerF6Source);
                    // Needs the configuration assigned on the line above, so it must stay after
                    // it.
                    model.Configuration.SetupRangesAndRatings(model);
                    
                    model.CorrectLegacyChannelIDs();
                }
            }
            // No test.tst has been loaded, assign Comtrade signal to Source automatically 
            if ((!bHaveTstInfo && oPlaybackTest != null) & bIsNewTest)
            {
                SetDefaultSourceAssignments(oPlaybackTest, oComtrade);
            }
            // oRun is non-null only when SaveToTestData ran and found at least one named timer.
            if (oPlaybackTest != null && oRun != null)
            {
                oPlaybackTest.AddTestRunToHistory(oRun);
            }
        }   // TSTLoad


        /// <summary>
        /// Pads a test to three voltage sources and to three or nine current sources, then rewrites
        /// cSpans. For example, 1 voltage and 4 currents get 2 voltages and 5 currents added. With
        /// 2 currents, 1 current is added and every current source is then keyed with span 3. With
        /// nine or more currents nothing is added to the currents and cSpans is left empty.
        /// </summary>
        private static void Fix6300Sources( TestBase oTest, Hashtable cSpans )
        {
          int iVolts = 0;
          int iCurrents = 0;

          foreach( Source source in  oTest.Sources )
          {
            if( source.IsVoltageSource )
              iVolts++;
            else
              iCurrents++;
          }
  
          // Ensure three voltages
          while( iVolts++ < 3 )
            oTest.InsertNewSourceAt( oTest.Sources.Count, oTest.NextVoltageSourceName( 3 ) );

          // Ensure three or nine currents, depending on the span setting
          // "Any" is the "catch all" memory. 
          int iMaxChannels = iCurrents <= 3 ? 3 : 9;

          // Post-increment compares the old count, so a count of 4 runs the loop for 4 through 8
          // and adds five sources.
          while( iCurrents++ < iMaxChannels )
            oTest.InsertNewSourceAt( oTest.Sources.Count, oTest.NextCurrentSourceName( iMaxChannels ) );

          // Clearing also drops spans read from the file, because cSpans is the table TSTLoad
          // shares across tests.
          cSpans.Clear();

          // Spans are keyed by each current source's ChannelID.
          if( iMaxChannels == 3 )
          {
            foreach( Source source in oTest.Sources )
            {
              if( source.IsVoltageSource == false )
                cSpans[ source.ChannelID ] = 3;
            }
          }
        }  // Fix6300Sources

        /// <summary>
        /// Links each voltage source to the next voltage channel and each current source to the
        /// next current channel. Separate cursors are used, and they only move forward. Sources
        /// left after a cursor passes the end stay unlinked, and sources of neither kind are
        /// skipped. For channels [V, I, V] and sources voltage, current, voltage, current: the
        /// voltages take channels 0 and 2, the first current takes channel 1, and the second
        /// current gets none.
        /// </summary>
        private static void SetDefaultSourceAssignments(TestBase oModel, Comtrade.Comtrade oComtrade)
        {
            int iSlot = 0;
            int iCurrent = 0;

            List<AnalogChannel> cSignals = oComtrade.AnalogChannels;
            int iChannels = cSignals.Count;

            foreach (Source source in oModel.Sources)
            {
                if (source.IsVoltageSource)
                {
                    while (iSlot < iChannels)
                    {
                        if (cSignals[iSlot].IsVoltage)
                        {
                            break;
                        }
                        iSlot++;
                    }
                    // The cursor moves past the assigned channel, so the next source of the same
                    // kind can't take it.
                    if (iSlot < iChannels)
                    {
                        AssignSource(source, cSignals[iSlot++]);
                    }
                }
                else if (source.IsAnyCurrentSource)
                {
                    while (iCurrent < iChannels)
                    {
                        if (cSignals[iCurrent].IsCurrent)
                        {
                            break;
                        }
                        iCurrent++;
                    }
                    if (iCurrent < iChannels)
                    {
                        AssignSource(source, cSignals[iCurrent++]);
                    }
                }
            }
        }   // SetDefaultSourceAssignments

        /// <summary>
        /// Makes the channel the source's waveform and marks the channel as in use.
        /// </summary>
        private static void AssignSource(Source oSource, Comtrade.AnalogChannel oSignal)
        {
            oSource.WaveformProvider = oSignal;
            oSignal.InUse = true;
        }

        /// <summary>
        /// For restore a .eta file.
        /// </summary>
        /// <param name="tstData"></param>
        /// <param name="oTest"></param>
        /// <param name="oComtrade"></param>
        /// <param name="oRun"></param>
        /// <param name="bIsNewTest"></param>
        private static void SaveToTestData(typeTst tstData, TransientPlaybackTest oTest, Comtrade.Comtrade oComtrade, out TestRun oRun, bool bIsNewTest)
        {
            // Analog Channels
            foreach (testAnalog testAnalog in tstData.analogChannels)
            {

                // Find the ETA Source for the .tst Source
                Source source = null;
                // Source ChannelID matching F6Source ChannelID, such as Ia, Vb...
                string strF6SourceChannelID = testAnalog.ChannelID;
                // Rows with a blank channel ID are skipped. A new test gets a new recording source
                // per row, labelled with the ID. Otherwise the existing source is looked up and
                // may be null; the channel's scaling is then still set, but nothing is linked.
                if (strF6SourceChannelID.Length > 0)
                {
                    if (bIsNewTest)
                    {
                        source = new Source();
                        source.ChannelID = strF6SourceChannelID;
                        source.Label = strF6SourceChannelID;
                        source.ParentTest = oTest;
                        source.RecordingEnabled = true; 
                        oTest.Sources.Add(source);
                    }
                    else
                    {
                        source = oTest.FindSourceByChannelID(strF6SourceChannelID);
                    }

                    // Find the Signal related to the .tst Source

                    AnalogChannel signal = oComtrade.FindAnalogChannelByName(testAnalog.channelName);
                    if (signal != null)
                    {
                        // ptRatio is preferred over ctRatio, and "", "--" and "0" count as absent.
                        if (testAnalog.ptRatio != string.Empty && testAnalog.ptRatio != "--" && testAnalog.ptRatio != "0")
                        {
                            signal.TestScaling = FileHelper.StringToDouble(testAnalog.ptRatio);
                        }
                        else if (testAnalog.ctRatio != string.Empty && testAnalog.ctRatio != "--" && testAnalog.ctRatio != "0")
                        {
                            signal.TestScaling = FileHelper.StringToDouble(testAnalog.ctRatio);
                        }

                        // TestScaling ends as the reciprocal of the ratio, so a ratio of 100 gives
                        // 0.01. With no usable ratio, the channel's current TestScaling is
                        // inverted instead, and a value of 0 becomes 1.
                        if (signal.TestScaling == 0)
                        {
                            signal.TestScaling = 1.0f;
                        }
                        else
                        {
                            signal.TestScaling = 1.0f / signal.TestScaling;
                        }

                        if (source != null)
                        {
                            source.WaveformProvider = signal;
                            signal.InUse = true;
                        }
                    }
                }
            }

            // Digital Channels
            foreach (testDigital testDigital in tstData.digitalChannels)
            {

                // Find the ETA Source for the .tst Source
                WiredOutput oWiredOutput = null;
                // Digital rows with a blank ID are skipped.
                string strReli611ControlChannel = testDigital.ChannelID;
                if (strReli611ControlChannel.Length > 0)
                {
                    if (bIsNewTest)
                    {
                        oWiredOutput = new WiredOutput();
                        // Output IDs are numbered from the current default-output count, so two
                        // existing outputs make the next one LP3. The file's channel ID becomes
                        // the label.
                        oWiredOutput.ChannelID = string.Format("LP{0}", 1 + oTest.DefaultWiredOutputs.Count);
                        oWiredOutput.Label = strReli611ControlChannel;
                        oWiredOutput.Enabled = true;
                        oTest.InsertWiredOutput(-1, oWiredOutput, EFaultType.AllFaults);
                    }
                    else
                    {
                        oWiredOutput = oTest.FindWiredOutput(EFaultType.AllFaults, strReli611ControlChannel);
                    }

                    // Find the Signal related to the .tst Source

                    DigitalChannel signal = oComtrade.FindDigitalChannelByName(testDigital.channelName);
                    // The channel is linked only when both the output and a channel of that name
                    // are found.
                    if (signal != null && oWiredOutput != null)
                    {
                        oWiredOutput.ComtradeChannel = signal;
                        signal.InUse = true;
                    }
                }
            }

            // oRun stays null unless a named timer follows; TSTLoad uses this to decide whether to
            // add a history entry.
            oRun = null;

            // Create the Events.
            //
            {
                for (int i = 0; i < tstData.numberOfTimers; i++)
                {

                    testTimer timer = tstData.timer[i];

                    // Unnamed timer rows are skipped and create neither a timer nor a result.
                    if (timer.name == String.Empty)
                    {
                        continue;
                    }

                    ETriggerEvent oEvent = ETriggerEvent.Undefined;
                    EWiredInput oInput = EWiredInput.Undefined;

                    // Condition indexes 0 to 3 pick a Contact or Potential15 input and the event
                    // direction. Any other value leaves both Undefined.
                    switch (timer.senseConditionIndex)
                    {
                        case 0: // Invert Contact
                            oEvent = ETriggerEvent.OffOpen_OnClose;
                            oInput = EWiredInput.Contact;
                            break;

                        case 1: // Normal Contact
                            oEvent = ETriggerEvent.OnClose_OffOpen;
                            oInput = EWiredInput.Contact;
                            break;

                        case 2: // Normal Potential
                            oEvent = ETriggerEvent.OnClose_OffOpen;
                            oInput = EWiredInput.Potential15;
                            break;

                        case 3: // Invert Potential
                            oEvent = ETriggerEvent.OffOpen_OnClose;
                            oInput = EWiredInput.Potential15;
                            break;
                    }

                    // Find the WiredInput
                    WiredInput oWiredInput = BasicGetWiredInput(oTest, timer.senseChannelID, oInput);

                    // Create new Event
                    PSPlaybackTimer oTimer = new PSPlaybackTimer();

                    // Create its parents
                    oTimer.ParentTest = oTest;

                    // Fill the data members
                    oTimer.Label = timer.name;
                    oTimer.Trigger = oWiredInput;
                    oTimer.Event = oEvent;
                    oTimer.Expected.ToleranceType = ETolerance.Absolute;
                    // The row's (us) values are divided by 1,000,000, so an expected 25000 becomes
                    // 0.025. The same tolerance is used for minus and plus.
                    oTimer.Expected.Value.CurrentValue = timer.expected / 1000000.0f;
                    ((TolerancesAbsolute)oTimer.Expected.Tolerance).Minus.CurrentValue = timer.tolerance / 1000000.0f;
                    ((TolerancesAbsolute)oTimer.Expected.Tolerance).Plus.CurrentValue = timer.tolerance / 1000000.0f;
                    oTimer.StartSample = timer.startSample;

                    // One run is created at the first named timer and then shared by every timer's
                    // result.
                    if (oRun == null) // We need a run to refer to it later.
                    {
                        oRun = new TestRun();

                        DateTime dt;

                        // The time stamp text has "&& " removed and must match "M/d/yyyy h:m:s tt"
                        // in the invariant culture; otherwise TimeStamp_utc keeps its default.
                        if (DateTime.TryParseExact(tstData.dateTimeTest.Replace("&& ", ""), "M/d/yyyy h:m:s tt", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dt))
                        {
                            oRun.TimeStamp_utc = dt;
                        }
                    }

                    // Result to the run.
                    TestPointResult oResult = new TestPointResult();
                    oResult.NoPrimaryResult(false);

                    ResultInfoTimer oInfo = new ResultInfoTimer();

                    EResultOperation oType = GetResultType(timer.resultStatus, timer.actualValue);
                    // A negative actual value is recorded as 0 seconds.
                    double dTimeSeconds = timer.actualValue >= 0.0f ? timer.actualValue / 1000000.0f : 0.0f;

                    oInfo.SetTimer(oType, dTimeSeconds, oTimer);

                    // Each timer gets its own TestPointResult holding a single timer result.
                    oResult.TimerResults.Add(oInfo);
                    oRun.TestPointResults.Add(oResult);

                    // Add to Timers
                    oTest.Timers.Add(oTimer);
                }

                // Existing states are replaced by exactly three, labelled prefault, fault and
                // post-fault by index.
                oTest.States.Clear();

                for (int i = 0; i < 3; i++)
                {
                    PlaybackState oState = new PlaybackState();

                    oTest.InsertStateAt(i, oState);

                    testStates state = tstData.states[i];

                    oState.StartSample = state.startSample;
                    oState.EndSample = state.endSample;
                    oState.TransitionLoopCount = state.loopCount;
                    switch (i)
                    {
                        case 0:
                            oState.Label = LocalizedStrings.SR.Prefault;
                            break;
                        case 1:
                            oState.Label = LocalizedStrings.SR.Fault;
                            break;
                        case 2:
                            oState.Label = LocalizedStrings.SR.PostFault;
                            break;
                    }

                    // A transition is added only when the row's sense value is non-zero, and its
                    // condition index maps the same way as a timer's.
                    if (state.sense != 0)
                    {
                        // Create new StateTransition
                        StateTransition oTransition = new StateTransition();

                        // Fill the data members
                        EWiredInput oInput = EWiredInput.Undefined;
                        ETriggerEvent oEvent = ETriggerEvent.Undefined;

                        switch (state.senseConditionIndex)
                        {
                            case 0: // Invert Contact
                                oInput = EWiredInput.Contact;
                                oEvent = ETriggerEvent.OffOpen_OnClose;
                                break;

                            case 1: // Normal Contact
                                oInput = EWiredInput.Contact;
                                oEvent = ETriggerEvent.OnClose_OffOpen;
                                break;

                            case 2: // Normal Potential
                                oInput = EWiredInput.Potential15;
                                oEvent = ETriggerEvent.OnClose_OffOpen;
                                break;

                            case 3: // Invert Potential
                                oInput = EWiredInput.Potential15;
                                oEvent = ETriggerEvent.OffOpen_OnClose;
                                break;
                        }

                        // Find the WiredInput
                        WiredInput oWiredInput = BasicGetWiredInput(oTest, tstData.states[i].senseChannelID, oInput);

                        // Create its parents
                        oTransition.ParentState = oState;

                        oTransition.Trigger = oWiredInput;
                        oTransition.Event = oEvent;

                        // Add it to the parent collection
                        oState.Transitions.Add(oTransition);
                    }
                }
            }
        }
        #endregion

        #region Nested Structs

        /// <summary>
        /// Holds one parsed file. The channel and timer arrays are sized from the header counts,
        /// while states always has three entries and F6Sources twelve.
        /// </summary>
        internal struct typeTst
        {
            internal double version;
            internal string instrumentType;
            internal int presetConfig;
            internal int totalChannels;
            internal int numberOfAnalogChannels;
            internal int numberOfDigitalChannels;
            internal int numberOfTimers;
            internal int timerUnit;
            internal string dateTimeTest;
            internal int boxCount;
            internal string sourcePresetConfig;
            internal string[] F6Sources;
            internal testAnalog[] analogChannels;
            internal testDigital[] digitalChannels;
            internal testTimer[] timer;
            internal testStates[] states;
            internal string comment;
        }

        internal struct testAnalog
        {
            internal string ChannelID;
            internal int channelIndex;
            internal string channelName;
            internal string ctRatio;
            internal string ptRatio;
        }
        internal struct testDigital
        {
            internal string ChannelID;
            internal int invertStatus;
            internal int channelIndex;
            internal string channelName;
            internal int LogicOutputIndex;
        }
        /// <summary>
        /// Holds the file's numbers unscaled; SaveToTestData converts expected, tolerance and
        /// actual values to seconds.
        /// </summary>
        internal struct testTimer
        {
            internal string name;
            internal string senseChannelID;
            internal int senseConditionIndex;
            internal int startSample;
            internal double expected;
            internal double tolerance;
            internal double actualValue;
            internal double error;
            internal string resultStatus;
        }
        internal struct testStates
        {
            internal int startSample;
            internal int endSample;
            internal int loopCount;
            internal string senseChannelID;
            internal int senseChannelIDIndex;
            internal int senseConditionIndex;
            internal int transitionMode;
            internal int sense;
        }

        #endregion

    }
}
