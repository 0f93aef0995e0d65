/*
 * Builds plot models for a signal plotting control from several kinds of tests: COMTRADE playback,
 * state simulation, PMU, recorded results, power model playback, harmonic ramps and F6T swings,
 * and can render one of them to a PNG byte array for a test report. Each Create method follows the
 * same order. It creates a fresh model on the supplied SignalControl, sets up the x axis from a
 * sample period and a sample count, then adds one region per channel and fills a SignalInfo for it
 * through the matching FillSignalData overload. Every fill produces integer RawData plus
 * RawScale/RawOffset, a y range and an x range, so plotted values are raw times scale plus offset.
 * The overloads read oInfo.XAxisInfo.SamplePeriod, so a signal must be built on a region of the
 * model whose x axis was already added.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Interfaces;
using Obsaro.Util;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;

namespace Obsaro.F6.Model
{
  /// <summary>
  /// Class that has methods used to create plots. Uses the new plotting module.
  /// </summary>
  public class SignalPlotModelHelper
  {
    #region Public Methods
    /// <summary>
    /// Used for test report - create picture as byte array
    /// </summary>
    /// <param name="oOuterTest"></param>
    /// <param name="oTestRun">last test result</param>
    /// <param name="bShowRecordedResults">If true, show recorded data if there is one</param>
    /// <returns></returns>
    public static byte[] GetPlotImageAsBytes(TestBase oOuterTest, TestRun oTestRun, bool bShowRecordedResults)
    {
      // A run without test conditions cannot be plotted, so no image is produced.
      if (oTestRun != null && oTestRun.TestConditions == null)
        return null;

      // When a run is given, the plotted test comes from its conditions. The branch below is
      // chosen by the type of oOuterTest.
      var oTest = (oTestRun != null) ? oTestRun.TestConditions.Test : oOuterTest;

      using (var form = new Form())
      {
        using (var plot = new SignalControl())
        {
          plot.InitializeSignalComponent(new Form(), showProbeVoltageButton: false);
          // Recorded results take precedence over the test type. A test type that none of the
          // branches handle returns null before any rebuild or rendering.
          if (bShowRecordedResults)
            CreateRecordedSignalPlotModel((RunnableTestBase)oTest, plot, EPlotScaling.Primary);
          else if (oOuterTest is IPlaybackTest)
            CreatePlaybackSignalsModel((IPlaybackTest)oTest, plot, EPlotScaling.Primary, bShowAssignedChannelsOnly: true);
          else if (oOuterTest is IStateSimulationTest)
            CreateSSimPlanPlotModel((IStateSimulationTest)oTest, plot);
          else if (oOuterTest is PmuTestBase)
            CreatePmuPlotModel((PmuTestBase)oTest, plot);
          else
            return null;

          // Get it now
          plot.RebuildPlot(ERebuildHints.UpdateYAxis, ERebuildHints.UpdateXAxis, ERebuildHints.UpdateSeries);
          plot.PlotControl.Legends[0].Visible = true;  // recombine should resize legend - work around
          // The two style flags are OR-ed into one mask, so the image holds both the plot area and
          // the legend.
          using (Image img = ImageHelper.GetPlotImageForReport(plot.PlotControl, (int)PlotSummaryStyle.PlotArea | (int)PlotSummaryStyle.Legend))
          {
            // A null image from the helper falls through to the final null return, as does every
            // early exit above.
            if (img != null)
              return ImageHelper.ToByteArray(img, ImageFormat.Png);
          }
        }
      }

      // Reached when rendering yields no image.
      return null;
    }

    #endregion

    #region IPlaybackTest

    /// <summary>
    /// Creates plot model for analog and digital comtrade signals and channels
    /// </summary>
    /// <param name="oPlaybackTest">Test that has comtrade</param>
    /// <param name="oSignalControl">Signal Control used for plotting</param>
    /// <param name="ePlotScaling">Scaling to use: Primary, Secondary, Test Instrument</param>
    /// <param name="bShowAssignedChannelsOnly">true to show only assigned channels</param>
    /// <returns></returns>
    public static PlotModel CreatePlaybackSignalsModel(IPlaybackTest oPlaybackTest, SignalControl oSignalControl, EPlotScaling ePlotScaling, bool bShowAssignedChannelsOnly)
    {
      // Cursor visibility is read before the new model is created and set back to true at the end
      // when it was on, so a rebuilt model keeps visible cursors.
      bool bShowDataCursor = oSignalControl.DataCursorMgr.CursorsVisible;
      var oPlotModel = oSignalControl.CreateNewPlotModel(null);

      // The period is in microseconds, taken from the fastest COMTRADE rate. For example, 4000
      // samples per second gives 250 µs, and 1000 samples then span 1000 * 250 / 1000 = 250 ms in
      // the fill methods.
      double dXSamplePeriod = 1000000.0 / oPlaybackTest.Comtrade.ComtradeHeader.MaxSampleRate;
      int iSampleCount = oPlaybackTest.Comtrade.ComtradeHeader.SampleCount;
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oPlaybackTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      // now analog channels
      var eScaling = ePlotScaling;
      // Each kept analog channel gets its own region, so channel order here sets region order on
      // the plot.
      foreach (AnalogChannel oAchannel in oPlaybackTest.Comtrade.AnalogChannels)
      {
        if (oAchannel.InUse == false)
          continue;

        // With bShowAssignedChannelsOnly, a channel is plotted only if at least one source is
        // mapped to it.
        if (bShowAssignedChannelsOnly && oPlaybackTest.GetSourcesList(oAchannel).Length == 0)
          continue;

        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = SR.SignalsPlot_ComtradeAnalog;
        string sUnits = oAchannel.UnitsLabel;
        // On the test instrument scale, current and voltage channels are labelled A and V instead
        // of the COMTRADE unit label. Channels that are neither keep their label.
        if (eScaling == EPlotScaling.TestScale)
        {
          if (oAchannel.IsCurrent)
            sUnits = "A";
          else if (oAchannel.IsVoltage)
            sUnits = "V";
        }

        oRegionA.UnitsName = sUnits;
        oRegionA.UnitsSymbol = sUnits;

        // The IColorizable cast yields null when the channel does not implement it, leaving the
        // signal without a colour source.
        var oSignalCommon = new SignalInfo(oRegionA, oAchannel.Label);
        oSignalCommon.ColorizableSource = oAchannel as IColorizable;
        FillSignalData(oPlaybackTest, oAchannel, eScaling, oSignalCommon);
        oRegionA.AddSignal(oSignalCommon);
      }

      // Generated and swing signals are produced at the same rate as the COMTRADE data, so their
      // samples line up with the x axis built above.
      string sGenerationError = oPlaybackTest.GenerateAllSignals((uint)oPlaybackTest.Comtrade.ComtradeHeader.MaxSampleRate);
      if (sGenerationError != null)
      {
        // On a generation error the message is shown and the model is returned with only the
        // COMTRADE analog regions. Generated, digital and state regions are then absent and data
        // cursors are not restored.
        MessageBox.Show(sGenerationError);
        return oPlotModel;
      }

      // Swing channels are plotted only while the generator's swing is active. Their units are
      // chosen from IsVoltage alone.
      if (oPlaybackTest.SignalGenerator.SwingActive == true)
      {
        foreach (var oChannel in oPlaybackTest.SignalGenerator.SwingChannels)
        {
          if (bShowAssignedChannelsOnly && oPlaybackTest.GetSourcesList(oChannel).Length == 0)
            continue;

          var oRegionG = oPlotModel.AddNewAnalogRegion();
          oRegionG.LegendGroupTitle = SR.SignalsPlot_GenSigGroupTitle;
          string sUnits = (oChannel.IsVoltage) ? "V" : "A";
          oRegionG.UnitsName = sUnits;
          oRegionG.UnitsSymbol = sUnits;

          var oSignalCommon = new SignalInfo(oRegionG, oChannel.Label);
          oSignalCommon.ColorizableSource = oChannel as IColorizable;
          FillSignalData(oChannel, oSignalCommon);
          oRegionG.AddSignal(oSignalCommon);
        }
      }

      // Generated signal regions get no units, unlike the swing regions above.
      foreach (var oChannel in oPlaybackTest.SignalGenerator.GeneratedSignals)
      {
        if (bShowAssignedChannelsOnly && oPlaybackTest.GetSourcesList(oChannel).Length == 0)
          continue;

        var oRegionG = oPlotModel.AddNewAnalogRegion();
        oRegionG.LegendGroupTitle = SR.SignalsPlot_GenSigGroupTitle;

        var oSignalCommon = new SignalInfo(oRegionG, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        FillSignalData(oChannel, oSignalCommon);
        oRegionG.AddSignal(oSignalCommon);
      }

      // now digital channels
      foreach (DigitalChannel oDchannel in oPlaybackTest.Comtrade.DigitalChannels)
      {
        if (oDchannel.InUse == false)
          continue;

        // Digital channels are filtered by mapped digital outputs rather than by sources.
        if (bShowAssignedChannelsOnly && oPlaybackTest.GetDigitalOutputsList(oDchannel).Length == 0)
          continue;

        // A thick/thin digital region is used here, while the state simulation and recorded paths
        // use AddNewDigitalRegion.
        var oRegionD = oPlotModel.AddNewDigitalThickThinRegion(0.2); //0.2 is height in centimeters
        oRegionD.LegendGroupTitle = SR.SignalsPlot_ComtradeDigital;
        var oSignalCommon = new SignalInfo(oRegionD, oDchannel.Label);
        oSignalCommon.ColorizableSource = oDchannel as IColorizable;
        FillSignalData(oPlaybackTest, oDchannel, oSignalCommon);
        oRegionD.AddSignal(oSignalCommon);
      }

      // create State Markers signal
      var oStateRegion = oPlotModel.AddNewStatesRegion(0.0, 0.035);
      oStateRegion.LegendGroupTitle = SR.SignalsPlot_PlaybackStateMarkers;
      oStateRegion.SetFixedYAxisTitle(SR.SignalsPlot_State);
      var oSignalState = new SignalInfoState(oStateRegion);
      FillSignalData(oPlaybackTest, oSignalState);
      oStateRegion.AddSignal(oSignalState);

      if (bShowDataCursor)
        oSignalControl.DataCursorMgr.CursorsVisible = true;

      return oPlotModel;
    }

    /// <summary>
    /// Raw COMTRADE samples are kept as integers, and the probe factor for the chosen scaling is
    /// folded into both scale and offset. With Scale 0.01, Offset 2 and a factor of 100, the
    /// plotted value is raw * 1 + 200.
    /// </summary>
    public static void FillSignalData(IPlaybackTest oTest, AnalogChannel oChannel, EPlotScaling eScaling, SignalInfo oInfo)
    { 
      oInfo.RawData = oChannel.Data;
      double dProbeScale = oChannel.ScaleFactor(eScaling);
      oInfo.RawScale = oChannel.Scale * dProbeScale;
      oInfo.RawOffset = oChannel.Offset * dProbeScale;
      // The raw extremes are swapped when the probe factor is negative, because multiplying by a
      // negative number reverses their order. With RawMinimum -100, RawMaximum 200, an effective
      // scale of -0.5 and no offset, the y range becomes -100 to 50.
      oInfo.PlotDataMin = ((dProbeScale > 0) ? oChannel.RawMinimum : oChannel.RawMaximum) * oInfo.RawScale + oInfo.RawOffset;
      oInfo.PlotDataMax = ((dProbeScale > 0) ? oChannel.RawMaximum : oChannel.RawMinimum)  * oInfo.RawScale + oInfo.RawOffset;
      oInfo.XMin = 0;
      int icSamples = oTest.Comtrade.ComtradeHeader.SampleCount;
      // The x range is the sample count times the period in microseconds, divided by 1000 to give
      // milliseconds.
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    /// <summary>
    /// Converts generated double samples to integers scaled against TestMaximum, so that
    /// ±TestMaximum maps onto the full int range. With TestMaximum 100, a sample of 50 becomes
    /// about int.MaxValue / 2.
    /// </summary>
    private static void FillSignalData(SignalChannel oChannel, SignalInfo oInfo)
    {
      double[] signalData = oChannel.Data;
      double signalMin = oChannel.Min;
      double signalMax = oChannel.Max;
      // The y range comes from the channel's own Min and Max rather than from the converted
      // samples. Multiplying back by signalScale restores the original values, up to rounding.
      double signalScale = (double)oChannel.TestMaximum / int.MaxValue;
      int icSamples = signalData.Length;

      oInfo.RawData = new int[icSamples];
      for (int i = 0; i < icSamples; i++)
        oInfo.RawData[i] = (int)Math.Round(signalData[i] / signalScale);

      oInfo.RawScale = signalScale;
      oInfo.PlotDataMin = signalMin;
      oInfo.PlotDataMax = signalMax;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;   // how many msec in the last sample
    }

    /// <summary>
    /// Booleans become 0 or 1 with a unit scale, and the range is fixed at 0 to 1. The COMTRADE
    /// header count sets the sample count, not the channel itself.
    /// </summary>
    public static void FillSignalData(IPlaybackTest oTest, DigitalChannel oChannel, SignalInfo oInfo)
    {
      int icSamples = oTest.Comtrade.ComtradeHeader.SampleCount;
      int[] adData = new int[icSamples];
      for (int i = 0; i < icSamples; i++)
        adData[i] = oChannel.GetSample(i) ? 1 : 0;

      oInfo.RawData = adData;
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    /// <summary>
    /// Every sample starts as IS_A_STATE. Only the last sample of each state is marked NOT_A_STATE,
    /// and the start/end marker records are added separately for labelling.
    /// </summary>
    public static void FillSignalData(IPlaybackTest oTest, SignalInfoState oInfo)
    {
      oInfo.ClearStateInfo();  // must clear state start/end markers info
      int icSamples = oTest.Comtrade.ComtradeHeader.SampleCount;

      int[] statesData = new int[icSamples];
      for (int i = 0; i < icSamples; i++)
        statesData[i] = PlaybackState.IS_A_STATE;

      for (int i = 0; i < oTest.States.Count; i++)
      {
        var oState = (PlaybackState)oTest.States[i];
        // An EndSample of 0, or one beyond the sample count, marks no sample, but its marker
        // record is still added. With 1000 samples, EndSample 500 marks index 499.
        if (oState.EndSample > 0 && oState.EndSample <= icSamples)
          statesData[oState.EndSample - 1] = PlaybackState.NOT_A_STATE;   // must set at least one sample to 0 so first points to go to new state when plot draws

        oInfo.AddStateInfo(i, oState.Label, oState.StartSample, oState.EndSample);
      }

      oInfo.RawData = statesData;
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }
    #endregion IPlaybackTest

    #region State Simulation Test

    /// <summary>
    /// Creates plot model for state simulation sources, wired outputs and states
    /// </summary>
    /// <param name="oSSTest">State simulation test</param>
    /// <param name="oSignalControl">Signal Control used for plotting</param>
    /// <returns></returns>
    public static PlotModel CreateSSimPlanPlotModel(IStateSimulationTest oSSTest, SignalControl oSignalControl)
    {
      var oPlotModel = oSignalControl.CreateNewPlotModel(null);

      // initial setup of x axis
      double dXSamplePeriod = 1000000.0 / PlotModel.PlotPreferences.DefaultSampleRate;
      // The count comes from the test for the default preference rate. The state fill below asks
      // the test and each state again with the same period, so these counts agree.
      int iSampleCount = oSSTest.SampleCount(dXSamplePeriod);
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oSSTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      // now waveform generation channels (are defined as sources in sstest)
      foreach (Source oChannel in oSSTest.Sources)
      {
        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oChannel.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;
        
        oRegionA.UnitsName = oChannel.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oChannel.IsAnyCurrentSource ? "A" : "V";

        // Both ChannelID and Label are passed here, unlike the playback path, which passes only a
        // label.
        var oSignalCommon = new SignalInfo(oRegionA, oChannel.ChannelID, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        FillSignalData(oSSTest, oChannel, oSignalCommon);
        oRegionA.AddSignal(oSignalCommon);
      }

      // now wired outputs, a digital region for each one
      foreach (var oOut in oSSTest.DefaultWiredOutputs)
      {
        // Each default wired output gets a separate digital region of its own.
        var oRegionD = oPlotModel.AddNewDigitalRegion(0.2);   //0.2 is height in centimeters
        oRegionD.LegendGroupTitle = SR.PlotSig_WiredOutputs;
        var oSignalCommon = new SignalInfo(oRegionD, oOut.ChannelID, oOut.Label);
        oSignalCommon.ColorizableSource = oOut as IColorizable;
        FillSignalData(oSSTest, oOut, oSignalCommon);
        oRegionD.AddSignal(oSignalCommon);
      }

      // create State Markers signal
      var oStateRegion = oPlotModel.AddNewStatesRegion(0.0, 0.035);
      oStateRegion.LegendGroupTitle = SR.PlotSig_PlaybackStateMarkers;
      oStateRegion.SetFixedYAxisTitle(SR.PlotSig_State);
      var oSignalState = new SignalInfoState(oStateRegion);
      FillSignalData(oSSTest, oSignalState);
      oStateRegion.AddSignal(oSignalState);

      return oPlotModel;
    }

    /// <summary>
    /// The test fills the integer samples and returns scale, min and max through out parameters.
    /// The x range then follows the number of samples actually returned.
    /// </summary>
    private static void FillSignalData(IStateSimulationTest oTest, Source oSource, SignalInfo oInfo)
    {  // waveform generator case
      double dScale, dMin, dMax;
      oInfo.RawData = oTest.FillSourceSignalData(oSource, oInfo.XAxisInfo.SamplePeriod, out dScale, out dMin, out dMax);
      oInfo.RawScale = dScale;
      oInfo.PlotDataMin = dMin;
      oInfo.PlotDataMax = dMax;
      oInfo.XMin = 0;
      int icSamples = oInfo.RawData.Length;     
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    /// <summary>
    /// The test returns 0/1 samples for the output at the axis period, so the range is fixed at 0
    /// to 1 and the length sets XMax.
    /// </summary>
    private static void FillSignalData(IStateSimulationTest oTest, WiredOutput oOutput, SignalInfo oInfo)
    {  // wired output case
      oInfo.RawData = oTest.FillOutputSignalData(oOutput, oInfo.XAxisInfo.SamplePeriod);
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = oInfo.RawData.Length * oInfo.XAxisInfo.SamplePeriod  / 1000.0;
    }

    /// <summary>
    /// States are laid out back to back from sample 0, and each state's first sample is
    /// NOT_A_STATE. For states of 3 and 2 samples, the data is NOT, IS, IS, NOT, IS, with markers
    /// (0, 0 to 3) and (1, 3 to 5). The writes are not bounds-checked, so the per-state counts are
    /// expected to total no more than icSamples.
    /// </summary>
    private static void FillSignalData(IStateSimulationTest oTest, SignalInfoState oInfo)
    {
      oInfo.ClearStateInfo();  // must clear state start/end markers info
      int icSamples = oTest.SampleCount(oInfo.XAxisInfo.SamplePeriod);
      int[] statesData = new int[icSamples];
      if (icSamples > 0)
      {
        int iStart = 0;
        for (int i = 0; i < oTest.States.Count; i++)
        {
          var oState = (IStateSimulationState)oTest.States[i];
          int sampleCount = oState.SampleCount(oInfo.XAxisInfo.SamplePeriod);

          // The marker is added even for a zero-length state. Since iStart does not move in that
          // case, the marker's start and end are equal.
          oInfo.AddStateInfo(i, oState.Label, iStart, iStart + sampleCount);

          // set values for this state
          if (sampleCount > 0)
            statesData[iStart++] = PlaybackState.NOT_A_STATE;  // first point must be a 'not a state' to force draw of step change to next state

          for (int j = 1; j < sampleCount; j++)
            statesData[iStart++] = PlaybackState.IS_A_STATE;
        }
      }

      oInfo.RawData = statesData;
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    #endregion State Simulation Test

    #region PMU 

    public static PlotModel CreatePmuPlotModel(PmuTestBase oTest, SignalControl oSignalControl)
    {
      // Fill sources with data
      uint uiSampleRate = 10000;
      // Waveforms must be initialised at this rate before the source fill reads GetTestValue
      // sample by sample.
      oTest.InitializeWaveforms(0, uiSampleRate);

      var oPlotModel = oSignalControl.CreateNewPlotModel(null);

      // initial setup of x axis
      double dXSamplePeriod = 1000000.0 / uiSampleRate;
      // The cast truncates: 10000 Hz over 2.5 s gives 25000 samples, and any fractional sample is
      // dropped.
      int iSampleCount = (int)(uiSampleRate * oTest.TestDuration);
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      // PMU voltages and currents
      foreach (Source oChannel in oTest.Sources)
      {
        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oChannel.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;

        oRegionA.UnitsName = oChannel.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oChannel.IsAnyCurrentSource ? "A" : "V";

        var oSignalCommon = new SignalInfo(oRegionA, oChannel.ChannelID, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        FillSignalData(oChannel, oSignalCommon, iSampleCount);
        oRegionA.AddSignal(oSignalCommon);
      }

      // PMU points are drawn as states
      var oStateRegion = oPlotModel.AddNewStatesRegion(0, 0.035);
      oStateRegion.LegendGroupTitle = SR.PlotSig_PlaybackStateMarkers;
      oStateRegion.SetFixedYAxisTitle(SR.PlotSig_State);
      var oSignalState = new SignalInfoState(oStateRegion);
      FillSignalData(oTest, oSignalState, iSampleCount);
      oStateRegion.AddSignal(oSignalState);

      return oPlotModel;
    }

    /// <summary>
    /// Used by the PMU, power model, harmonic and swing models. The provider's 16-bit test values
    /// are stored unchanged as raw data, and the scale maps 32767 to TestMaximum.
    /// </summary>
    private static void FillSignalData(Source oSource, SignalInfo oInfo, int icSamples)
    {  // PMU case
      IWaveformProvider oSignal = oSource.WaveformProvider;
      // With zero samples, the minimum stays Double.MaxValue and the maximum Double.MinValue,
      // because the loop never runs.
      double dMin = Double.MaxValue;
      double dMax = Double.MinValue;
      double dDenorm = oSignal.TestMaximum / (double)Int16.MaxValue;
      oInfo.RawData = new int[icSamples];
      for (int i = 0; i < icSamples; i++)
      {
        short val = oSignal.GetTestValue(i);
        oInfo.RawData[i] = val;
        double dVal = val * dDenorm;
        if (dVal < dMin)
          dMin = dVal;

        if (dVal > dMax)
          dMax = dVal;
      }

      oInfo.RawScale = dDenorm;
      oInfo.PlotDataMin = dMin;
      oInfo.PlotDataMax = dMax;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    /// <summary>
    /// A pretest segment, given index -1, is followed by one segment per PMU point. The pretest
    /// lasts PretestTime, and every point lasts the same TestTime.
    /// </summary>
    private static void FillSignalData(PmuTestBase oTest, SignalInfoState oInfo, int icSamples)
    {
      oInfo.ClearStateInfo();  // must clear state start/end markers info

      int[] statesData = new int[icSamples];

      double dPretestTime = oTest.PretestTime.CurrentValueInSeconds;
      double dTestTime = oTest.TestTime.CurrentValueInSeconds;

      int iPointsCount = oTest.PointsList.Count;
      int iStart = 0;
      for (int i = -1; i < iPointsCount; i++)
      {
        double dPointTime;
        string sLabel;
        if (i < 0)
        {
          dPointTime = dPretestTime;
          sLabel = SR.Pmu_PretestPoint;
        }
        else
        {
          dPointTime = dTestTime;
          sLabel = $"{oTest.PointsList[i]} { oTest.PmuParamUnits}";
        }
      
        // The factor 10000 matches the rate set in CreatePmuPlotModel, so changing one without the
        // other shifts the markers against the waveforms. A 0.5 s pretest gives 5000 samples.
        int sampleCount = (int)Math.Round(dPointTime * 10000.0);     // dwell is constant for all samples

        // Markers are recorded even where they run past icSamples. Only the writes into statesData
        // are clipped below.
        oInfo.AddStateInfo(i, sLabel, iStart, iStart + sampleCount);

        // set the actual data points, one true at start, all rest false - forces step change drawing. It is all zero if it isn't a state
        if (sampleCount > 0 && iStart < icSamples)
          statesData[iStart] = PlaybackState.NOT_A_STATE;
        for (int j = 1; j < sampleCount; j++)
          if (iStart + j < icSamples)
            statesData[iStart + j] = PlaybackState.IS_A_STATE;
        // Segments follow each other with no gap. With a 0.5 s pretest and 1 s points, point 0
        // starts at 5000 and point 1 at 15000.
        iStart += sampleCount;
      } 

      oInfo.RawData = statesData;
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }
    #endregion PMU 

    #region Recorded Results

    /// <summary>
    /// Creates plot model for recorded sources and wired inputs
    /// </summary>
    /// <param name="oTest">Test that has recorded results</param>
    /// <param name="oSignalControl">Signal Control used for plotting</param>
    /// <param name="ePlotScaling">Scaling to use: Primary, Secondary, Test Instrument</param>
    /// <returns></returns>
    public static PlotModel CreateRecordedSignalPlotModel(TestBase oTest, SignalControl oSignalControl, EPlotScaling ePlotScaling)
    {
      var oPlotModel = oSignalControl.CreateNewPlotModel(null);

      // initial setup of x axis, pretrigger samples are before zero
      // a runnable step's own rate, else the F6's at which TransWin records (RecordingModel)
      uint uiInstrumentSampleRate = oTest.RecordingModel.InstrumentSampleRate;
      double dXSamplePeriod = 1000000.0 / oTest.RecordingModel.GetSampleRate(uiInstrumentSampleRate);
      int iPretriggerCount = oTest.RecordingModel.GetPretriggerCount(uiInstrumentSampleRate);
      int iSampleCount = oTest.RecordingModel.GetSampleCount(uiInstrumentSampleRate);
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount - iPretriggerCount, iPretriggerCount);

      // Without results, the model keeps only its axis, and no regions are added.
      if (!oTest.RecordingModel.HasResults)
        return oPlotModel;

      // recorded sources
      foreach (Source oSource in oTest.Sources)
      {
        if (!oSource.HasRecordingData)
          continue;

        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oSource.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;

        oRegionA.UnitsName = oSource.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oSource.IsAnyCurrentSource ? "A" : "V";
        // Off the test instrument scale, the waveform provider's unit label replaces A/V. On that
        // scale the A/V labels set above are kept.
        if (ePlotScaling != EPlotScaling.TestScale && oSource.WaveformProvider != null)
        {
          oRegionA.UnitsName = oSource.WaveformProvider.UnitsLabel;
          oRegionA.UnitsSymbol = oRegionA.UnitsName;
        }

        var oSignalCommon = new SignalInfo(oRegionA, oSource.IDPlusLabel);
        // The colour comes from the waveform provider when it is colourable, and otherwise falls
        // back to the source itself.
        oSignalCommon.ColorizableSource = (oSource.WaveformProvider as IColorizable) ?? (oSource as IColorizable);
        FillSignalData(oTest, oSource, oSignalCommon, ePlotScaling);
        oRegionA.AddSignal(oSignalCommon);
      }

      // analog wired inputs
      foreach (WiredInput oInput in oTest.WiredInputs)
      {
        if (!oInput.HasAnalogRecordingData)
          continue;

        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = SR.PlotSig_WiredInputsAnalog;
        // On the test instrument scale, analog inputs are labelled V. Otherwise the input's own
        // unit string is used.
        if (ePlotScaling == EPlotScaling.TestScale)
          oRegionA.UnitsName = "V";
        else
          oRegionA.UnitsName = oInput.Units;

        oRegionA.UnitsSymbol = oRegionA.UnitsName;

        var oSignalCommon = new SignalInfo(oRegionA, oInput.IDPlusLabel);
        oSignalCommon.ColorizableSource = oInput as IColorizable;
        FillSignalData(oTest, oInput, oSignalCommon, true, ePlotScaling);
        oRegionA.AddSignal(oSignalCommon);
      }

      // digital wired inputs
      foreach (WiredInput oInput in oTest.WiredInputs)
      {
        if (!oInput.HasDigitalRecordingData)
          continue;

        var oRegionD = oPlotModel.AddNewDigitalRegion(0.2);   //0.2 is height in centimeters
        oRegionD.LegendGroupTitle = SR.PlotSig_WiredInputsDigital;
        var oSignalCommon = new SignalInfo(oRegionD, oInput.IDPlusLabel);
        oSignalCommon.ColorizableSource = oInput as IColorizable;
        FillSignalData(oTest, oInput, oSignalCommon, false, ePlotScaling);
        oRegionD.AddSignal(oSignalCommon);
      }

      return oPlotModel;
    }

    /// <summary>
    /// With no recorded results, the method returns early, leaving scales, ranges and sample period
    /// unset for that signal.
    /// </summary>
    private static void FillSignalData(TestBase oTest, Source oSource, SignalInfo oInfo, EPlotScaling ePlotScaling)
    {  // recorded source case
      oInfo.RawData = oSource.Results;
      if (oInfo.RawData == null)
        return;

      double dScale = oSource.RecordingScale;
      var oAnalogChannel = oSource.WaveformProvider as AnalogChannel;
      if (oAnalogChannel != null)
      {
        // For example, with a recording scale of 0.001 and UnitsScale * TestScaling = 2, the
        // secondary scale is 0.0005. A primary/secondary ratio of 1000/1 then gives 0.5 on the
        // primary scale.
        if (ePlotScaling != EPlotScaling.TestScale)
          dScale /= oAnalogChannel.UnitsScale * oAnalogChannel.TestScaling;

        if (ePlotScaling == EPlotScaling.Primary)
          dScale *= oAnalogChannel.Primary / oAnalogChannel.Secondary;
      }

      SetScales(oInfo, oTest, dScale, 0);
    }

    private static void FillSignalData(TestBase oTest, WiredInput oChannel, SignalInfo oInfo, bool bAnalog, EPlotScaling ePlotScaling)
    {  // recorded wired input case
      if (bAnalog)
      {
        double dScale, dOffset;
        oInfo.RawData = oChannel.AnalogResults;
        // The test instrument scale uses the raw recording scale with no offset. The other scales
        // use the probe's scale and offset, and Primary then multiplies both by the channel ratio,
        // for example 400/1 times 400.
        if (ePlotScaling == EPlotScaling.TestScale)
        {
          dScale = oChannel.RecordingScale;
          dOffset = 0;
        }
        else
          oChannel.GetProbeScaleAndOffset(out dScale, out dOffset);

        if (ePlotScaling == EPlotScaling.Primary)
        {
          double dRatio = oChannel.ChannelRatio.Primary / oChannel.ChannelRatio.Secondary;
          dScale *= dRatio;
          dOffset *= dRatio;
        }

        SetScales(oInfo, oTest, dScale, dOffset);
        return;
      }

      // Digital results become 0/1 integers. SetScales runs first so it fills the sample period
      // and x range, and the fixed 0 to 1 range is set afterwards. Otherwise a channel that never
      // changes would get a zero-height range.
      int icSamples = oChannel.DigitalResults.Length;
      oInfo.RawData = new int[icSamples];
      for (int i = 0; i < icSamples; i++)
        oInfo.RawData[i] = oChannel.DigitalResults[i] ? 1 : 0;

      SetScales(oInfo, oTest, 1, 0);
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
    }

    /// <summary>
    /// The y range is derived from the actual raw extremes, with the same swap for a negative scale
    /// as the COMTRADE fill. With empty RawData, the extremes stay at int.MinValue and
    /// int.MaxValue.
    /// </summary>
    private static void SetScales(SignalInfo oInfo, TestBase oTest, double dScale, double dOffset)
    {
      oInfo.RawScale = dScale;
      oInfo.RawOffset = dOffset;

      int iRawMax = int.MinValue;
      int iRawMin = int.MaxValue;
      foreach (int iValue in oInfo.RawData)
      {
        if (iValue > iRawMax)
          iRawMax = iValue;

        if (iValue < iRawMin)
          iRawMin = iValue;
      }

      oInfo.PlotDataMin = ((oInfo.RawScale > 0) ? iRawMin : iRawMax) * oInfo.RawScale + oInfo.RawOffset;
      oInfo.PlotDataMax = ((oInfo.RawScale > 0) ? iRawMax : iRawMin) * oInfo.RawScale + oInfo.RawOffset;
      // The signal's x-axis period is reset from the recording rate, and the x range runs from
      // minus the pretrigger to the remaining duration. For example, Pretrigger 100000 and
      // Duration 500000 give -100 to 400.
      oInfo.XAxisInfo.SamplePeriod = 1000000.0 / oTest.RecordingModel.GetSampleRate(oTest.RecordingModel.InstrumentSampleRate);
      oInfo.XMin = -(double)oTest.RecordingModel.Pretrigger / 1000.0;
      oInfo.XMax = (oTest.RecordingModel.Duration - oTest.RecordingModel.Pretrigger) / 1000.0;
    }

    #endregion Recorded Results

    #region PowerModelPlaybackTest
    public static PlotModel CreatePowerModelSignalsModel(PowerModelPlaybackTest oPlaybackTest, SignalControl oSignalControl)
    {
      // Waveforms are initialised before SampleCount and the sources are read.
      oPlaybackTest.InitializeWaveforms();
      var oPlotModel = oSignalControl.CreateNewPlotModel(null);


      // initial setup of x axis
      double dXSamplePeriod = 100;
      int iSampleCount = oPlaybackTest.SampleCount;
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oPlaybackTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      // now waveform generation channels (are defined as sources in sstest)
      foreach (Source oChannel in oPlaybackTest.Sources)
      {
        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oChannel.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;

        oRegionA.UnitsName = oChannel.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oChannel.IsAnyCurrentSource ? "A" : "V";
        
        var oSignalCommon = new SignalInfo(oRegionA, oChannel.ChannelID, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        // The PMU source fill is reused, so each source provides iSampleCount 16-bit test values.
        // This model adds no states region.
        FillSignalData(oChannel, oSignalCommon, iSampleCount);
        oRegionA.AddSignal(oSignalCommon);
      }
      return oPlotModel;
    }
    #endregion PowerModelPlaybackTest

    #region Conformance Tests 

    /// <summary>
    /// Create a plot model for a harmonic test. This plots a different temporary signal.
    /// </summary>
    /// <param name="oTest"></param>
    /// <param name="oSignalControl"></param>
    /// <returns></returns>
    public static PlotModel CreateHarmonicRampPlotModel(HarmonicsTest oTest, SignalControl oSignalControl)
    {
      uint uiSampleRate = 10000; 
      var oPlotModel = oSignalControl.CreateNewPlotModel(null);

      // A total time of zero or less yields a model with no axis and no regions.
      if((oTest.PretestDuration.CurrentValue + oTest.PosttestDuration.CurrentValue + (oTest.DeltaTime.CurrentValue + oTest.BetweenPulsesTime.CurrentValue) * oTest.MaxSteps) <= 0) // use zero as epsilon because time also has a unit
        return oPlotModel;

      double dXSamplePeriod = 1000000.0 / uiSampleRate;
      int iSampleCount = oTest.SampleCount;
      oPlotModel.MaxSampleCount = oTest.SampleCount;
      oPlotModel.CyclesReferenceFrequency = oTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      foreach (Source oChannel in oTest.Sources)
      {
        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oChannel.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;

        oRegionA.UnitsName = oChannel.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oChannel.IsAnyCurrentSource ? "A" : "V";

        var oSignalCommon = new SignalInfo(oRegionA, oChannel.ChannelID, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        FillSignalData(oChannel, oSignalCommon, iSampleCount);
        oRegionA.AddSignal(oSignalCommon);
      }

      // Harmonics are drawn as states
      var oStateRegion = oPlotModel.AddNewStatesRegion(0, 0.035);
      oStateRegion.LegendGroupTitle = SR.PlotSig_PlaybackStateMarkers;
      oStateRegion.SetFixedYAxisTitle(SR.PlotSig_State);
      var oSignalState = new SignalInfoState(oStateRegion);
      FillSignalData(oTest, oSignalState, iSampleCount);
      oStateRegion.AddSignal(oSignalState);

      return oPlotModel;
    }

    /// <summary>
    /// The segments are a pretest (index -1), MaxSteps ramp steps and a posttest (index MaxSteps).
    /// start accumulates seconds, so end is an absolute sample index. With a 0.2 s pretest and 0.1
    /// s steps, the pretest covers 0 to 2000 and step 0 covers 2000 to 3000.
    /// </summary>
    private static void FillSignalData(HarmonicsTest oTest, SignalInfoState oInfo, int icSamples)
    {
      oInfo.ClearStateInfo();

      int[] statesData = new int[icSamples];
      double dPretestTime = oTest.StepDuration;
      int totalPos = oTest.MaxSteps;
      int pointIndex = 0;
      double start = 0;

      for (int i = -1; i < totalPos + 1; i++)
      {
        string label;
        int end;
        if (i < 0)
        {
          start += oTest.PretestDuration.CurrentValueInSeconds;
          label = SR.Harm_PretestPoint;
        }
        else if (i == totalPos)
        {
          start += oTest.PosttestDuration.CurrentValueInSeconds;
          label = SR.Harm_PosttestPoint;
        }
        else
        {
          start += dPretestTime;
          // The step label ramps from the first harmonic's percent by RampDelta per step. For
          // example, 5 and 2 give 5 %, 7 %, 9 %.
          double harmValue = oTest.Harmonics[0].Percent.CurrentValue + (i * oTest.Harmonics[0].RampDelta.CurrentValue);
          label = $"{harmValue} %";
        }

        end = (int)Math.Round(start * 10000.0);     // dwell is constant for all samples
        // A segment that adds no samples after rounding gets no marker and writes no data.
        if (pointIndex < end)
        {
          oInfo.AddStateInfo(i, label, pointIndex, end);

          // set the actual data points, one true at start, all rest false - forces step change drawing. It is all zero if it isn't a state
          if (pointIndex < icSamples)
            statesData[pointIndex] = PlaybackState.NOT_A_STATE;
          // The pre-increment leaves pointIndex equal to end, so the next segment starts exactly
          // where this one stops. Writes past icSamples are skipped.
          while (++pointIndex < end)
            if (pointIndex < icSamples)
              statesData[pointIndex] = PlaybackState.IS_A_STATE;
        }

        }

      oInfo.RawData = statesData;
      oInfo.RawScale = 1;
      oInfo.PlotDataMin = 0;
      oInfo.PlotDataMax = 1;
      oInfo.XMin = 0;
      oInfo.XMax = icSamples * oInfo.XAxisInfo.SamplePeriod / 1000.0;
    }

    #endregion Conformance Tests


    #region F6T

    /// <summary>
    /// Create a plot model for a F6T swing test. This plots a different temporary signal.
    /// </summary>
    /// <param name="oSwingTest"></param>
    /// <param name="oSignalControl"></param>
    /// <returns></returns>
    public static PlotModel CreateF6tSwingSignalsModel(F6tSwingTestBase oSwingTest, SignalControl oSignalControl)
    {
      // A result of 0 from preparing the waveforms returns null instead of a model, so callers of
      // this method must handle null.
      if (oSwingTest.PrepareWaveforms() == 0)
        return null;

      var oPlotModel = oSignalControl.CreateNewPlotModel(null);


      // initial setup of x axis
      double dXSamplePeriod = 100;
      int iSampleCount = oSwingTest.SampleCount;
      oPlotModel.MaxSampleCount = iSampleCount;
      oPlotModel.CyclesReferenceFrequency = oSwingTest.RelayNominalFrequency;
      oPlotModel.AddNewXAxis(string.Empty, dXSamplePeriod, iSampleCount);

      // now waveform generation channels (are defined as sources in sstest)
      foreach (Source oChannel in oSwingTest.Sources)
      {
        var oRegionA = oPlotModel.AddNewAnalogRegion();
        oRegionA.LegendGroupTitle = oChannel.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;

        oRegionA.UnitsName = oChannel.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegionA.UnitsSymbol = oChannel.IsAnyCurrentSource ? "A" : "V";

        var oSignalCommon = new SignalInfo(oRegionA, oChannel.ChannelID, oChannel.Label);
        oSignalCommon.ColorizableSource = oChannel as IColorizable;
        // The sources are filled through the same 16-bit PMU path. Like the power model, no states
        // region is added.
        FillSignalData(oChannel, oSignalCommon, iSampleCount);
        oRegionA.AddSignal(oSignalCommon);
      }
      return oPlotModel;
    }


    #endregion F6T
  }
}
