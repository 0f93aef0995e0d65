/*
 * Builds a small network in the PowerETA engine and checks the recorded CT and VT waveforms
 * against fault values worked out by hand. Execute runs the whole sequence on a fresh wrapper. It
 * loads the engine and sets the system data first, since records sent before it are refused. It
 * then sets the bus, source, breaker, line, CT, VT, fault and switch data, each setter returning 0
 * when accepted, executes, reads the one CT and one VT output, and clears. Peak takes the largest
 * magnitude over one 50 Hz cycle ending at a given time, and Near accepts results within 1 %.
 */
using System;
using System.Linq;
using PowerETAManagedIntf;
using Xunit;

namespace Obsaro.Tests.PowerETA
{
    /// <summary>
    /// The engine wrapper driven as the ETA model drives it: a source at bus 1, a breaker 1-3 with
    /// a CT, a VT at bus 3 and a 20 km line 3-2 faulted at its far end from 0.1 s on.
    /// </summary>
    public class PowerETAModelingTests
    {
        private const double BaseMVA = 100, kV = 132, Step = 0.0005, LineX1 = 0.4, LineX0 = 1.2, LineKm = 20;
        private const double CTRatio = 600, VTPrimkV = 132, VTSeckV = 0.11;

        /// <summary>
        /// 132² / 100 = 174.24 ohm, so the 20 km line is 0.4 × 20 / 174.24 ≈ 0.0459 pu in positive
        /// sequence and 1.2 × 20 / 174.24 ≈ 0.138 pu in zero sequence.
        /// </summary>
        private static double ZBase { get { return kV * kV / BaseMVA; } }
        /// <summary>
        /// The base current is 100 000 / (√3 × 132) ≈ 437.4 A.
        /// </summary>
        private static double AmpsPerUnit { get { return BaseMVA * 1000 / (Math.Sqrt(3) * kV); } }

        private class Run
        {
            public PSCTOutput CT;
            public PSVTOutput VT;
        }

        private static Run Execute(double dSourceX, int nFaultType)
        {
            using (PowerETAModeling oEta = new PowerETAModeling())
            {
                oEta.LoadPowerETA();
                Assert.Equal(0, oEta.SetPSSystemData(new PSSystemData { dFrequency = 50, dBaseMVA = BaseMVA, dMaxSimTime = 0.2, dRecordTimeStep = Step,
                    nNoOfBus = 3, nMaxBusNo = 3, nNoOfSources = 1, nNoOfCB = 1, nNoOfSCktTLine = 1, nNoOfCTs = 1, nNoOfVTs = 1, nNoOfFaults = 1 }));
                Assert.Equal(0, oEta.SetPSBusData(new[] { 1, 2, 3 }.Select(n => new PSBusData { nBusNo = n, dNominalVoltage = kV }).ToArray()));
                Assert.Equal(0, oEta.SetPSSourceData(new[] { new PSSourceData { nFromBusNo = 1, dSpVoltage = 1.0, dx1 = dSourceX, dx0 = dSourceX } }));
                Assert.Equal(0, oEta.SetPSCircuitBreakerData(new[] { new PSCircuitBreakerData { nFromBus = 1, nToBus = 3, nStatus = 5, dOpeningTime = 10, dClosingTime = 10 } }));
                Assert.Equal(0, oEta.SetPSSCktTLineData(new[] { new PSSCktTLineData { nFromBus = 3, nToBus = 2, dlengthkm = LineKm, dX1perkm = LineX1, dX0perkm = LineX0 } }));
                Assert.Equal(0, oEta.SetPSCTData(new[] { new PSCTData { nCTNo = 1, nFromBus = 1, nToBus = 3, dCTRatio = CTRatio, bOpStatus = true } }));
                Assert.Equal(0, oEta.SetPSVTData(new[] { new PSVTData { nVTNo = 1, nVTbusNo = 3, dPrimkV = VTPrimkV, dSeckV = VTSeckV, bOpStatus = true } }));
                // The 0.5 s clearing time lies past the 0.2 s simulation, so the fault stays on
                // from 0.1 s to the end of the record.
                Assert.Equal(0, oEta.SetPSConstFaultData(new[] { new PSConstFaultData { nFaultFromBusNo = 3, nFaultToBusNo = 2, nFaultType = nFaultType,
                    dFaultlocation = 100, dFaultOccuringTime = 0.1, dFaultClearingTime = 0.5 } }));
                Assert.Equal(0, oEta.SetPSSwitchdata(new PSSwitchData()));

                Assert.Equal(0, oEta.ExecutePowerETA(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));

                Run oRun = new Run();
                // The arrays hold one element because the system data declares one CT and one VT;
                // the getters fill the arrays passed to them.
                PSCTOutput[] aoCT = new PSCTOutput[1];
                PSVTOutput[] aoVT = new PSVTOutput[1];
                oEta.GetCTOutPutData(aoCT);
                oEta.GetVTOutPutData(aoVT);
                oRun.CT = aoCT[0];
                oRun.VT = aoVT[0];
                oEta.ClearPowerETA();
                return oRun;
            }
        }

        /// <summary>
        /// Peak of one phase over the last 20 ms before dTo.
        /// </summary>
        private static double Peak(PSOutputData[] aoData, Func<PSOutputData, double> oPhase, double dTo)
        {
            // At 0.5 ms steps a 20 ms cycle is 40 samples. For dTo = 0.2 the window is samples 360
            // to 399, the last cycle of the 400 recorded; for dTo = 0.1 it is samples 160 to 199,
            // the cycle just before the fault.
            int nTo = (int)Math.Round(dTo / Step);
            return aoData.Skip(nTo - (int)(0.02 / Step)).Take((int)(0.02 / Step)).Max(o => Math.Abs(oPhase(o)));
        }

        /// <summary>
        /// Within 1 %: the samples, 40 a cycle, can miss the crest by up to 0.3 %.
        /// </summary>
        private static void Near(double dExpected, double dActual)
        {
            // Samples 9° apart miss the crest by at most 4.5°, and cos 4.5° ≈ 0.997.
            Assert.InRange(dActual, dExpected * 0.99, dExpected * 1.01);
        }

        [Fact]
        public void ThreePhaseFault_CurrentAndVoltageFollowFromTheImpedances()
        {
            double dLineX = LineX1 * LineKm / ZBase;
            double[] adPeaks = new double[2];
            double[] adSourceX = { 0.05, 0.2 };
            for (int i = 0; i < 2; i++)
            {
                Run oRun = Execute(adSourceX[i], 4);

                Assert.Equal(400, oRun.CT.CTOutputData.Length);
                Assert.Equal(1, oRun.CT.nCTNo);
                // For a source X of 0.05: 437.4 / (0.05 + 0.0459) ≈ 4561 A rms, × √2 ≈ 6450 A
                // peak, and / 600 ≈ 10.75 A at the CT secondary.
                double dExpectedAmps = Math.Sqrt(2) * AmpsPerUnit / (adSourceX[i] + dLineX) / CTRatio;
                // The peak phase voltage is 107 778 V, which × 0.11 / 132 gives ≈ 89.8 V on the
                // secondary. The divider × 0.0459 / 0.0959 then gives ≈ 43.0 V for a source X of
                // 0.05.
                double dExpectedVolts = Math.Sqrt(2) * kV * 1000 / Math.Sqrt(3) * VTSeckV / VTPrimkV * dLineX / (adSourceX[i] + dLineX);
                adPeaks[i] = Peak(oRun.CT.CTOutputData, o => o.dPhaseA, 0.2);
                Near(dExpectedAmps, adPeaks[i]);
                Near(dExpectedAmps, Peak(oRun.CT.CTOutputData, o => o.dPhaseC, 0.2));
                Near(dExpectedVolts, Peak(oRun.VT.VTOutputData, o => o.dPhaseB, 0.2));
                // Before the fault: no load, so no current, and the full source voltage.
                Assert.True(Peak(oRun.CT.CTOutputData, o => o.dPhaseA, 0.1) < 1e-3);
                Near(Math.Sqrt(2) * 110 / Math.Sqrt(3), Peak(oRun.VT.VTOutputData, o => o.dPhaseA, 0.1));
            }
            // The larger source reactance, 0.2 + 0.0459 against 0.05 + 0.0459, gives the smaller
            // fault current.
            Assert.True(adPeaks[1] < adPeaks[0]);
        }

        [Fact]
        public void PhaseAToGroundFault_DrivesThreeTimesTheSequenceCurrentInPhaseAOnly()
        {
            double dSourceX = 0.1, dLineX1 = LineX1 * LineKm / ZBase, dLineX0 = LineX0 * LineKm / ZBase;
            Run oRun = Execute(dSourceX, 1);

            // 3 / (2 × 0.1459 + 0.2377) ≈ 5.67 pu, and × 437.4 × √2 / 600 that is ≈ 5.84 A peak,
            // with the negative-sequence impedance taken equal to the positive.
            double dExpectedAmps = Math.Sqrt(2) * AmpsPerUnit * 3 / (2 * (dSourceX + dLineX1) + dSourceX + dLineX0) / CTRatio;
            Near(dExpectedAmps, Peak(oRun.CT.CTOutputData, o => o.dPhaseA, 0.2));
            // With phases B and C carrying nothing, the neutral carries the same current as phase
            // A.
            Near(dExpectedAmps, Peak(oRun.CT.CTOutputData, o => o.dPhaseN, 0.2));
            Assert.True(Peak(oRun.CT.CTOutputData, o => o.dPhaseB, 0.2) < 1e-3);
        }

        [Fact]
        public void RecordsThatDisagreeWithTheSystemCounts_AreRefused()
        {
            using (PowerETAModeling oEta = new PowerETAModeling())
            {
                oEta.LoadPowerETA();
                // This is refused because no system data has been set yet.
                Assert.NotEqual(0, oEta.SetPSBusData(new[] { new PSBusData { nBusNo = 1, dNominalVoltage = kV } }));
                oEta.SetPSSystemData(new PSSystemData { dBaseMVA = BaseMVA, nNoOfBus = 2 });
                // This is still refused: one bus record against the two buses the system data
                // declares.
                Assert.NotEqual(0, oEta.SetPSBusData(new[] { new PSBusData { nBusNo = 1, dNominalVoltage = kV } }));
            }
        }
    }
}
