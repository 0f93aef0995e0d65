/*
 * Builds the preview plot of a state simulation plan, with the states laid end to end on one time
 * axis. Each source gets an analog region with a synthesized waveform, each default wired output
 * gets a digital region, and a final region marks the state boundaries. Every signal uses one
 * sample period derived from the default plot sample rate. Each fill method sizes its buffer with
 * the same per-state rounded sample counts, which keeps all signals the same length and aligned
 * state by state.
 */
#region Imports directives

using System;
using System.Windows.Forms;
using System.Drawing;

using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Plotting.Services;

#endregion

namespace Obsaro.TransWin.StateSimulation
{
  public class PlanSignals : PlotSignalsBase
  {
    #region Constructors

    public PlanSignals()
    {
    }

    #endregion

    #region Protected methods

    protected override Obsaro.Plotting.Model.PlotModel CreatePlotModel()
    {
      m_oTest = ((F6Dispatcher)Dispatcher).Test;
      TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;
      Obsaro.Plotting.Model.PlotModel oPlotModel = signalControl1.CreateNewPlotModel(null);
      // Sample period in microseconds by integer division; at 10000 samples per second it is 100
      // µs.
      int iSamplePeriod = 1000000 / Obsaro.Plotting.Model.PlotModel.PlotPreferences.DefaultSampleRate;
      // Both the model limit and the X axis use the total of all the states' rounded sample
      // counts.
      oPlotModel.MaxSampleCount = SampleCount(oTest, iSamplePeriod);
      oPlotModel.CyclesReferenceFrequency = m_oTest.CyclesReferenceFrequency;
      oPlotModel.AddNewXAxis(string.Empty, iSamplePeriod, SampleCount(oTest, iSamplePeriod), 0);

      foreach (Source oSource in oTest.Sources)
      {
        Obsaro.Plotting.Model.PlotRegionAnalog oRegion = oPlotModel.AddNewAnalogRegion(1.0);
        // IsAnyCurrentSource decides both the legend group and the units, A or V.
        oRegion.LegendGroupTitle = oSource.IsAnyCurrentSource ? SR.PlotSig_CurrentSources : SR.PlotSig_VoltageSources;
        oRegion.UnitsName = oSource.IsAnyCurrentSource ? SR.PlotSig_Amps : SR.PlotSig_Volts;
        oRegion.UnitsSymbol = oSource.IsAnyCurrentSource ? "A" : "V";
        Obsaro.Plotting.Model.SignalInfo oInfo = new Obsaro.Plotting.Model.SignalInfo(oRegion,
          oSource.ChannelID, oSource.Label);
        oInfo.ColorizableSource = oSource;
        FillSignalData(oTest, oSource, oInfo);
        oRegion.AddSignal(oInfo, false);
      };

      foreach (WiredOutput oOutput in oTest.DefaultWiredOutputs)
      {
        Obsaro.Plotting.Model.PlotRegionDigital oRegion = oPlotModel.AddNewDigitalRegion(0.2);
        oRegion.LegendGroupTitle = SR.PlotSig_WiredOutputs;
        Obsaro.Plotting.Model.SignalInfo oInfo = new Obsaro.Plotting.Model.SignalInfo(oRegion,
          oOutput.ChannelID, oOutput.Label);
        oInfo.ColorizableSource = oOutput;
        FillSignalData(oTest, oOutput, oInfo);
        oRegion.AddSignal(oInfo, false);
      };

      Obsaro.Plotting.Model.PlotRegionState oStatesRegion = oPlotModel.AddNewStatesRegion(0.0, 0.035);
      oStatesRegion.LegendGroupTitle = SR.PlotSig_PlaybackStateMarkers;
      oStatesRegion.SetFixedYAxisTitle(new string[] { SR.PlotSig_State });
      Obsaro.Plotting.Model.SignalInfoState oStatesInfo = new Obsaro.Plotting.Model.SignalInfoState(oStatesRegion);
      FillSignalData(oTest, oStatesInfo);
      oStatesRegion.AddSignal(oStatesInfo);

      return oPlotModel;
    }

    #endregion

    #region Private methods


    /// <summary>
    /// Synthesizes a source waveform state by state into one buffer. DC sources hold their
    /// amplitude, and AC sources draw a sine with peak Amplitude·√2 whose running angle continues
    /// across states. Current sources add an exponentially decaying offset at each state start, and
    /// the values are then quantized to integers scaled by the peak magnitude.
    /// </summary>
    private void FillSignalData(TwStateSimulationTest oTest, F6.Model.Source oSource, Obsaro.Plotting.Model.SignalInfo oInfo)
    {
      int iSampleCount = SampleCount(oTest, oInfo.XAxisInfo.SamplePeriod_µs);
      double[] aRawData = new double[iSampleCount];
      int iInfoIndex = 0; // índice del buffer de salida
      double dLastStateValue = 0.0;
      double dMinValue = double.MaxValue;
      double dMaxValue = double.MinValue;
      double dBaseAngleRadians = 0.0;
      double dSampleAngle = 0.0;

      foreach (TwStateSimulationState oState in oTest.States)
      {
        TwSourceStateValues oSourceValues = oState.SourceStateValues[oSource.Index];
        int iStateSamples = SampleCount(oState.MaxDurationTime, oInfo.XAxisInfo.SamplePeriod_µs);
        double dFreq = oTest.GetFrequency(oState, oSource);
        // At a 100 µs period and 50 Hz this is 10000 / 50 = 200 samples per cycle, giving a step
        // of 2π/200 radians.
        double dSamplesPerCycle = (1000000.0 / oInfo.XAxisInfo.SamplePeriod_µs) / dFreq;
        // The previous state's phase is removed and the new one added, so the running angle stays
        // continuous and only the phase difference jumps; 30° followed by 90° shifts the sine by
        // 60° at the boundary.
        dBaseAngleRadians -= dSampleAngle;
          dSampleAngle = oSourceValues.Phase * Math.PI / 180;
        dBaseAngleRadians += dSampleAngle;
        double dBaseAmplitude = oSourceValues.Amplitude*Math.Sqrt(2.0);
        double dCycleAngle = 2.0 * Math.PI / dSamplesPerCycle;
        double dDcValue = 0.0;

        // Runs one extra iteration at i == iStateSamples; that sample is not stored, but for AC
        // sources it is kept as the value the waveform reaches at the next state's start.
        for (int i = 0; i <= iStateSamples; i++)
        {
          double dRawDataValue;
          if (oSource.IsDCSource)
          {
            dRawDataValue = oSourceValues.Amplitude;
            if (i == iStateSamples)
              break;
          }
          else
          {
              dRawDataValue = dBaseAmplitude * Math.Sin(dBaseAngleRadians);
            dBaseAngleRadians += dCycleAngle;
            // At a current source's first sample, the offset is the gap between the previous
            // state's end value and this state's start, so the curve starts where the previous one
            // ended; dLastStateValue is 0.0 for the first state.
            if ((i == 0) && (oSource.IsAnyCurrentSource))
            {
              dDcValue = dLastStateValue - dRawDataValue;
            }
            // The offset decays as exp(-t / LRTime) with t = i · period; with an LRTime of 0 no
            // offset is added, and the waveform jumps at the boundary.
            if ((dDcValue != 0.0) && (oState.LRTime != 0))
            {
              double dDecay = dDcValue * Math.Exp(-i * (double)oInfo.XAxisInfo.SamplePeriod_µs / oState.LRTime);
              dRawDataValue += dDecay;
            }

            if (i == iStateSamples)
            {
              dLastStateValue = dRawDataValue;
              break;
            }
          }
          aRawData[iInfoIndex++] = dRawDataValue;
          if (dRawDataValue > dMaxValue)
            dMaxValue = dRawDataValue;
          if (dRawDataValue < dMinValue)
            dMinValue = dRawDataValue;
        }
      }

      // Peak magnitude of either sign: a min of −8 and a max of 5 give 8, so dScale = 8 /
      // 2147483646 and −8 maps to −2147483646.
      double dRange = Math.Max(Math.Max(0.0, -dMinValue), Math.Max(0.0, dMaxValue));
      // If every sample is zero, dRange is 0 and a unit scale is used so the samples stay zero.
      double dScale = dRange > 0.0 ? dRange / (Int32.MaxValue - 1) : 1.0;

      int[] scaledRawData = new int[iSampleCount];
      for (int i = 0; i < iSampleCount; i++)
      {
        scaledRawData[i] = (int)Math.Round(aRawData[i] / dScale);
      }

      oInfo.RawData = scaledRawData;
      oInfo.RawScale = dScale;
      oInfo.PlotDataMin = dMinValue;
      oInfo.PlotDataMax = dMaxValue;

      oInfo.XMin = 0.0;
      // X range in milliseconds, the samples times the microsecond period over 1000; 3000 samples
      // at 100 µs give 300 ms.
      oInfo.XMax = (iSampleCount) * ((double)oInfo.XAxisInfo.SamplePeriod_µs) / 1000.0;
    }

    /// <summary>
    /// Digital trace that is 1 for every sample of a state where the output is dropped and 0
    /// otherwise, with a fixed range of 0 to 1.
    /// </summary>
    private void FillSignalData(TwStateSimulationTest oTest, F6.Model.WiredOutput oOutput, Obsaro.Plotting.Model.SignalInfo oInfo)
    {
      int iSampleCount = SampleCount(oTest, oInfo.XAxisInfo.SamplePeriod_µs);
      int[] aRawData = new int[iSampleCount];
      int iInfoIndex = 0; // índice del buffer de salida
      for (int i = 0; i < oTest.States.Count; i++)
      {
        TwStateSimulationState oState = (TwStateSimulationState)oTest.States[i];
        ELogicOut eLogicOut = (ELogicOut)oState.LogicOutValues[oOutput.Index];
        int iStateSamples = SampleCount(oState.MaxDurationTime, oInfo.XAxisInfo.SamplePeriod_µs);
        for (int j = 0; j < iStateSamples; j++)
        {
          aRawData[iInfoIndex++] = eLogicOut == ELogicOut.eDropped ? 1 : 0;
        }
      }

      oInfo.RawData = aRawData;
      oInfo.RawScale = 1.0;
      oInfo.PlotDataMin = 0.0;
      oInfo.PlotDataMax = 1.0;
      oInfo.XMin = 0.0;
      oInfo.XMax = (iSampleCount) * (double)((double)oInfo.XAxisInfo.SamplePeriod_µs) / 1000.0;
    }

    /// <summary>
    /// Marker trace with a 0 at each state's first sample and 1 elsewhere, so each boundary shows
    /// as a dip. Each state is registered with its index, label and start and end sample indices,
    /// and its end equals the next state's start.
    /// </summary>
    private void FillSignalData(TwStateSimulationTest oTest, Obsaro.Plotting.Model.SignalInfoState oInfo)
    {
      oInfo.ClearStateInfo();
      int iSampleCount = SampleCount(oTest, oInfo.XAxisInfo.SamplePeriod_µs);
      int[] aRawData = new int[iSampleCount];
      // An empty plan leaves a zero-length buffer, and because of the clear above, no state
      // entries.
      if (iSampleCount > 0)
      {
        int iInfoIndex = 0; // índice del buffer de salida
        for (int i = 0; i < oTest.States.Count; i++)
        {
          TwStateSimulationState oState = (TwStateSimulationState)oTest.States[i];
          int iStateSamples = SampleCount(oState.MaxDurationTime, oInfo.XAxisInfo.SamplePeriod_µs);
          oInfo.AddStateInfo(i, oState.Label, iInfoIndex, iInfoIndex + iStateSamples);
          if (iStateSamples > 0)
            aRawData[iInfoIndex++] = 0;
          for (int j = 1; j < iStateSamples; j++)
          {
            aRawData[iInfoIndex++] = 1;
          }
        }
      }

      oInfo.RawData = aRawData;
      oInfo.RawScale = 1.0;
      oInfo.PlotDataMin = 0.0;
      oInfo.PlotDataMax = 1.0;
      oInfo.XMin = 0.0;
      oInfo.XMax = (iSampleCount) * (double)((double)oInfo.XAxisInfo.SamplePeriod_µs) / 1000.0;

    }

    /// <summary>
    /// Math.Round rounds halves to even by default, so 250 over a 100 µs period gives 2 samples and
    /// 350 gives 4.
    /// </summary>
    private int SampleCount(long lTime, int iSamplePeriod)
    {
      return (int)Math.Round(lTime / (double)iSamplePeriod);
    }

    /// <summary>
    /// Adds the per-state rounded counts rather than rounding the total, which matches how each
    /// fill method advances through the states.
    /// </summary>
    private int SampleCount(TwStateSimulationTest oTest, int iSamplePeriod)
    {
      int iTotal = 0;
      foreach (TwStateSimulationState oState in oTest.States)
      {
        iTotal += SampleCount(oState.MaxDurationTime, iSamplePeriod);
      }
      return iTotal;
    }

    #endregion

    #region windows generated

    /// <summary>
    /// Sets the embedded signal control and this panel to the same 1100 by 741 size while layout is
    /// suspended.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // signalControl1
      // 
      this.signalControl1.Size = new System.Drawing.Size(1100, 741);
      // 
      // PlanSignals
      // 
      this.Name = "PlanSignals";
      this.Size = new System.Drawing.Size(1100, 741);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
