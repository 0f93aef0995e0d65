/*
 * Fills the inherited m_oModelInput with one fixed test network for a transient run. The network
 * has eight 400 kV buses, two sources, six breakers, four current transformers, four capacitor
 * voltage transformers, two loads, one double-circuit line and one fault. SetupModelConfiguration
 * sets the component counts, and SetupETAModel writes each component's data. The indices written
 * in the second method run exactly up to the counts set in the first, so the two must be edited
 * together. Every link between components uses the 1-based BusNo values 1 to 8, not array indices.
 */
using System;

using Obsaro.ETAModel;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Holds no state of its own. Every value is a literal written into m_oModelInput, which comes
    /// from EtaModelInterface because it is not declared here. Nothing is read back or computed
    /// beyond the constant divisions in the literals.
    /// </summary>
    public class CVTTransientModelPOC : EtaModelInterface
    {
        /// <summary>
        /// Sets only the counts in SystemData. Each count matches the highest array index that
        /// SetupETAModel writes, plus one. For example, NoOfCBs = 6 pairs with CircuitBreakers[0]
        /// to [5], and NoOfCVTs = 4 pairs with CapVoltageTransformers[0] to [3]. Raising a count
        /// without adding the matching block below, or the reverse, leaves the two out of step.
        /// </summary>
        protected override void SetupModelConfiguration()
        {
            // Bus numbers run without gaps from 1 to 8, so the highest bus number and the bus
            // count are both 8. Adding a bus means raising both and writing Buses[8] with BusNo 9.
            m_oModelInput.SystemData.MaxBusNo = 8;
            m_oModelInput.SystemData.NoOfBus = 8;
            // Six breakers, four CTs and four CVTs match CircuitBreakers[0..5],
            // CurrentTransformers[0..3] and CapVoltageTransformers[0..3] below.
            m_oModelInput.SystemData.NoOfCBs = 6;
            m_oModelInput.SystemData.NoOfCTs = 4;
            m_oModelInput.SystemData.NoOfCVTs = 4;
            m_oModelInput.SystemData.NoOfLoads = 2;
            // The single double-circuit line is TransLines[0]. Its two circuits give the 6 by 6
            // matrices written at the end of SetupETAModel.
            m_oModelInput.SystemData.NoOfDCktTLine = 1;
            m_oModelInput.SystemData.NoOfSources = 2;
            // One fault, written as ConstFaults[0]. No other fault index is set.
            m_oModelInput.SystemData.NoOfFaults = 1;
        }


        /// <summary>
        /// Writes the data for every component counted in SetupModelConfiguration, grouped by kind:
        /// system values, switch data, fault, buses, sources, breakers, CTs, loads, CVTs and the
        /// line. Within each group, entry k gets number k + 1 (BusNo, SourceNo, CBNo, CTNo, LoadNo,
        /// CVTnum, DoubleTransLineNo). All bus fields name those 1-based numbers. The CT, CVT and
        /// line groups repeat identical values for each instance, so a change meant for all of them
        /// has to be made in every block.
        /// </summary>
        protected override void SetupETAModel(double dNominalFrequency)
        {
            // System base of 100 MVA, beside the 400 kV NominalVoltage given to each bus below.
            m_oModelInput.SystemData.BaseMVA = 100.0;
            // The 50 Hz written here is the frequency that the CVT tuning inductor and capacitors
            // below resonate near.
            m_oModelInput.SystemData.Frequency = 50.0;
            // 0.8 s at a 50 µs step gives 0.8 / 50e-6 = 16000 steps, 0.3 s of them after the
            // fault starts at 0.5 s. One 50 Hz cycle is 20 ms, which is 20e-3 / 50e-6 = 400 steps
            // per cycle.
            m_oModelInput.SystemData.MaxSimTime = 800.0/1000.0;
            // 50.0/1000000.0 evaluates to 5e-5 s.
            m_oModelInput.SystemData.SimStep = 50.0/1000000.0;
            m_oModelInput.SystemData.SwitchIndex = 1;

            // The open and closed resistances differ by a factor of 1000 / 0.001 = 1e6.
            // InitialResClosed, PIR and ResClosed all share the value 0.001.
            m_oModelInput.SwitchData.InitialResClosed = 0.001;
            m_oModelInput.SwitchData.PIR = 0.001;
            m_oModelInput.SwitchData.ResOpen = 1000;
            m_oModelInput.SwitchData.ResClosed = 0.001;
            // The three phase closing values rise in steps of 0.002 from A to C: 0.002, 0.004,
            // 0.006.
            m_oModelInput.SwitchData.PhAClosingRes = 0.002;
            m_oModelInput.SwitchData.PhBClosingRes = 0.004;
            m_oModelInput.SwitchData.PhCClosingRes = 0.006;
            // The shorting values also step by 0.002 (0.010, 0.012, 0.014). Each is 0.008 above
            // the closing value of the same phase.
            m_oModelInput.SwitchData.PhAClosingResShorting = 0.010;
            m_oModelInput.SwitchData.PhBClosingResShorting = 0.012;
            m_oModelInput.SwitchData.PhCClosingResShorting = 0.014;

            // Bus 3 is FromBusCircuit1 of the only line below, so the fault is tied to that
            // circuit's bus 3 end.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultFromBusNo = 3;
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultType = 2;
            // Half way along, from bus 3 toward bus 4 on circuit 1. With Length_km = 200.0, that
            // is 100 km from bus 3 if the percentage is taken of the line length.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultLocation_Percent = 50.0;
            // 500.0/1000.0 is 0.5 s, which is 0.5 / 5e-5 = 10000 steps, or 0.5 / 0.02 = 25 cycles
            // of 50 Hz, into the run.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultOccuringTime = 500.0/1000.0;
            // 2.0 s is later than the 0.8 s MaxSimTime set above, so this clearing instant falls
            // outside the simulated window.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultClearingTime = 2000.0/1000.0;
            // The neutral-to-ground value is exactly zero. The phase-to-neutral value is a small
            // nonzero 0.0001.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResNeutralGround = 0.0;
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResPhaseNeutral = 0.0001;
            // All three phases share the same opening tolerance of 0.002.
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseAOpening = 0.002;
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseBOpening = 0.002;
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseCOpening = 0.002;
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultInceptionAngle = 1.0;


            // Array index k holds BusNo k + 1 and name "Bus" followed by k + 1. The sources,
            // breakers, CTs, loads, CVTs, line and fault all refer to these BusNo values.
            m_oModelInput.BusData.Buses[0].BusNo = 1;
            m_oModelInput.BusData.Buses[0].BusName = "Bus1";
            // All eight buses share the same 400.0 nominal voltage, so the network as set here has
            // a single voltage level.
            m_oModelInput.BusData.Buses[0].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[1].BusNo = 2;
            m_oModelInput.BusData.Buses[1].BusName = "Bus2";
            m_oModelInput.BusData.Buses[1].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[2].BusNo = 3;
            m_oModelInput.BusData.Buses[2].BusName = "Bus3";
            m_oModelInput.BusData.Buses[2].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[3].BusNo = 4;
            m_oModelInput.BusData.Buses[3].BusName = "Bus4";
            m_oModelInput.BusData.Buses[3].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[4].BusNo = 5;
            m_oModelInput.BusData.Buses[4].BusName = "Bus5";
            m_oModelInput.BusData.Buses[4].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[5].BusNo = 6;
            m_oModelInput.BusData.Buses[5].BusName = "Bus6";
            m_oModelInput.BusData.Buses[5].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[6].BusNo = 7;
            m_oModelInput.BusData.Buses[6].BusName = "Bus7";
            m_oModelInput.BusData.Buses[6].NominalVoltage = 400.0;
            m_oModelInput.BusData.Buses[7].BusNo = 8;
            m_oModelInput.BusData.Buses[7].BusName = "Bus8";
            m_oModelInput.BusData.Buses[7].NominalVoltage = 400.0;

            // Source 1 feeds bus 1, the end of the chain that runs through breaker 1 to bus 2.
            m_oModelInput.SourceData.Sources[0].SourceNo = 1;
            m_oModelInput.SourceData.Sources[0].FromBusNo = 1;
            m_oModelInput.SourceData.Sources[0].SpVoltage = 1.0;
            // The scheduled values of the two sources add to 2.0 + 8.0 = 10.0, against load real
            // powers of 6.0 + 3.0 = 9.0 set below.
            m_oModelInput.SourceData.Sources[0].Pscheduleg = 2.0;
            // Source 1 may range from -1.0 to 1.5 in Q, an asymmetric window. Source 2 below has a
            // symmetric -6.0 to 6.0.
            m_oModelInput.SourceData.Sources[0].Qmin = -1.0;
            m_oModelInput.SourceData.Sources[0].Qmax = 1.5;
            // X1 / R1 = 0.04 / 0.0004 = 100 for this source. The zero-sequence pair R0, X0 is set
            // equal to the positive-sequence pair, so both sequences see the same impedance.
            m_oModelInput.SourceData.Sources[0].R1 = 0.0004;
            m_oModelInput.SourceData.Sources[0].X1 = 0.04;
            m_oModelInput.SourceData.Sources[0].R0 = 0.0004;
            m_oModelInput.SourceData.Sources[0].X0 = 0.04;
            m_oModelInput.SourceData.Sources[1].SourceNo = 2;
            // Source 2 sits at bus 8, the far end of the chain, reached from bus 7 through breaker
            // 6.
            m_oModelInput.SourceData.Sources[1].FromBusNo = 8;
            m_oModelInput.SourceData.Sources[1].SpVoltage = 1.0;
            m_oModelInput.SourceData.Sources[1].Pscheduleg = 8.0;
            m_oModelInput.SourceData.Sources[1].Qmin = -6.0;
            m_oModelInput.SourceData.Sources[1].Qmax = 6.0;
            // Both values are half those of source 1 (0.0002 against 0.0004, 0.02 against 0.04).
            // The X/R ratio stays at 100, and zero-sequence again equals positive-sequence.
            m_oModelInput.SourceData.Sources[1].R1 = 0.0002;
            m_oModelInput.SourceData.Sources[1].X1 = 0.02;
            m_oModelInput.SourceData.Sources[1].R0 = 0.0002;
            m_oModelInput.SourceData.Sources[1].X0 = 0.02;


            // The six breakers join buses 1–2, 2–3, 2–5, 4–7, 6–7 and 7–8. Together with the line
            // circuits 3–4 and 5–6, this forms two parallel paths between bus 2 and bus 7, fed
            // from bus 1 and bus 8.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].CBNo = 1;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].FromBus = 1;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ToBus = 2;
            // Each of the six breakers gets the same Status, ClosingTime and OpeningTime. They
            // differ only in number and end buses.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].OpeningTime = 100;
            
            // Breaker 2 joins bus 2 to bus 3, the start of line circuit 1. CT 1 below is on the
            // same bus pair.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].CBNo = 2;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].FromBus = 2;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ToBus = 3;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].OpeningTime = 100;
            
            // Breaker 3 joins bus 2 to bus 5, the start of line circuit 2. CT 3 below is on the
            // same bus pair.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].CBNo = 3;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].FromBus = 2;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ToBus = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].OpeningTime = 100;
            
            // Breaker 4 joins bus 4, the end of circuit 1, to bus 7. CT 2 below is on the same bus
            // pair.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].CBNo = 4;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].FromBus = 4;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ToBus = 7;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].OpeningTime = 100;
            
            // Breaker 5 joins bus 6, the end of circuit 2, to bus 7. CT 4 below is on the same bus
            // pair.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].CBNo = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].FromBus = 6;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].ToBus = 7;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[4].OpeningTime = 100;
            
            // Breaker 6 links bus 7 to bus 8, where source 2 sits.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].CBNo = 6;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].FromBus = 7;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].ToBus = 8;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].ClosingTime = 100;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[5].OpeningTime = 100;

            // nSamples sets each CT's Samples field and is also the number of Rm, Current and
            // Voltage entries written per CT (indices 0 to 5). Changing it without adding or
            // removing the matching entries leaves Samples out of step with the table.
            int nSamples = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTNo = 1;
            // CT 1 shares buses 2–3 with breaker 2, on the bus 2 side of line circuit 1.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].FromBus = 2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].ToBus = 3;
            // The scaled literals store the quotient: 2530.0/10000.0 = 0.253, 0.0/10000.0 = 0,
            // 40000.0/10000.0 = 4.0 and 1750.0/10000.0 = 0.175.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrRes = 2530.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrReac = 0.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecRes = 40000.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecReac = 1750.0 / 10000.0;
            // The same ratio of 100.0 is used on all four CTs.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTRatio = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Samples = nSamples;

            // All six Rm points hold the same 100.0, so this column of the table is flat.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[0] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[1] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[2] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[3] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[4] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[5] = 100.0;
            // The current points rise strictly: 0.04, 0.05, 0.1, 0.2, 1.0, 10.0, with the first
            // two written as 40.0/1000.0 and 50.0/1000.0. Each is paired by index with the Voltage
            // entry of the same index below.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[0] = 40.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[1] = 50.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[4] = 1.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[5] = 10.0;
            // The voltage points rise strictly: 85, 105, 140, 150, 160, 175, after each /1000.0.
            // The slope between points falls sharply along the table. From point 0 to 1 it is (105
            // − 85) / (0.05 − 0.04) = 2000, but from point 4 to 5 it is (175 − 160) / (10.0 − 1.0)
            // ≈ 1.67.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[0] = 85000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[1] = 105000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[2] = 140000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[3] = 150000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[4] = 160000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[5] = 175000.0 / 1000.0;


            // CT 2 has the same data as CT 1 but sits on buses 4–7, next to breaker 4, at the bus
            // 4 end of circuit 1.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTNo = 2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].FromBus = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].ToBus = 7;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrRes = 2530.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrReac = 0.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecRes = 40000.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecReac = 1750.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTRatio = 100.0;
            // Same shared nSamples as CT 1, so this table also needs exactly six entries.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Samples = nSamples;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[0] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[1] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[2] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[3] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[4] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[5] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[0] = 40.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[1] = 50.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[4] = 1.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[5] = 10.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[0] = 85000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[1] = 105000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[2] = 140000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[3] = 150000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[4] = 160000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[5] = 175000.0 / 1000.0;


            // CT 3 repeats CT 1's data on buses 2–5, next to breaker 3, at the bus 5 side of
            // circuit 2.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTNo = 3;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].FromBus = 2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].ToBus = 5;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrRes = 2530.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrReac = 0.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecRes = 40000.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecReac = 1750.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTRatio = 100.0;
            // Same shared nSamples. The six Rm, Current and Voltage entries below repeat CT 1's
            // table.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Samples = nSamples;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[0] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[1] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[2] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[3] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[4] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[5] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[0] = 40.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[1] = 50.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[4] = 1.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[5] = 10.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[0] = 85000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[1] = 105000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[2] = 140000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[3] = 150000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[4] = 160000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[5] = 175000.0 / 1000.0;


            // CT 4 repeats CT 1's data on buses 6–7, next to breaker 5, at the bus 6 end of
            // circuit 2. The four CTs thus cover both ends of both line circuits.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTNo = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].FromBus = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].ToBus = 7;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrRes = 2530.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrReac = 0.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecRes = 40000.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecReac = 1750.0 / 10000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTRatio = 100.0;
            // Same shared nSamples. This is the last CT, matching NoOfCTs = 4.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Samples = nSamples;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[0] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[1] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[2] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[3] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[4] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[5] = 100.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[0] = 40.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[1] = 50.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[4] = 1.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[5] = 10.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[0] = 85000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[1] = 105000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[2] = 140000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[3] = 150000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[4] = 160000.0 / 1000.0;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[5] = 175000.0 / 1000.0;
            

            // Load 1 hangs on bus 2, the bus where the two parallel paths split.
            m_oModelInput.LoadData.Loads[0].LoadNo = 1;
            m_oModelInput.LoadData.Loads[0].FromBus = 2;
            // Real to reactive is 6.0 : 2.0 = 3 : 1 for this load, and also 3.0 : 1.0 for load 2.
            m_oModelInput.LoadData.Loads[0].RealPower = 6.0;
            m_oModelInput.LoadData.Loads[0].ReactivePower = 2.0;
            m_oModelInput.LoadData.Loads[0].Type = 1;

            // Load 2 hangs on bus 7, where the two paths rejoin, and carries half of load 1 in
            // both real and reactive terms.
            m_oModelInput.LoadData.Loads[1].LoadNo = 2;
            m_oModelInput.LoadData.Loads[1].FromBus = 7;
            m_oModelInput.LoadData.Loads[1].RealPower = 3.0;
            m_oModelInput.LoadData.Loads[1].ReactivePower = 1.0;
            // Both loads share Type = 1.
            m_oModelInput.LoadData.Loads[1].Type = 1;


            // The four CVTs sit on buses 3, 4, 5 and 6, which are the four line-circuit ends.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CVTnum = 1;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].FromBus = 3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_R1_ohm = 1.0;
            // The divider capacitors add to 2.2e-9 + 37.8e-9 = 40e-9 F. C1 is 2.2 / 40 = 0.055 of
            // that sum.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_C1_farad = 2.2e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_R2_ohm =  1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_C2_farad = 37.8e-9;
            // The tuning inductor resonates with C1 + C2 near the 50 Hz system frequency: 1 / (2π
            // √(253 × 40e-9)) ≈ 50.0 Hz. At 50 Hz its reactance is 2π·50·253 ≈ 79.5 kΩ, about ten
            // times Rle = 7.91e3. If the divider capacitors or the system frequency change,
            // Tune_Lle_henry has to change with them to keep this match.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Tune_Rle_ohm = 7.91e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Tune_Lle_henry = 253.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Prim_kV = 20.0;
            // 110e-3 kV is 0.11 kV, so Prim_kV / Sec_kV = 20.0 / 0.11 ≈ 181.8.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Sec_kV = 110e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rp_ohm = 1400.0;
            // At 50 Hz, Lp = 1.2 H gives a reactance of 2π·50·1.2 ≈ 377 Ω, below Rp = 1400 Ω. On
            // the other side, Ls = 125e-6 H gives about 0.039 Ω, below Rs = 0.125 Ω.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rs_ohm = 125e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Ls_henry = 125e-6;
            // Rmag at 1e7 and Load_Ro at 1e6 further down are orders of magnitude above every
            // other resistance in this block.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rmag_ohm = 1e7;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Lmag_ohm = 50.0e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rlf_ohm = 0.50;
            // Lf and Cf meet at 1 / (2π √(1.005 × 9.6e-6)) ≈ 51.2 Hz, close to the 50 Hz system
            // frequency, with Rlf = 0.50 and Rcf = 0.5 as their resistances and Rf = 37.5
            // alongside.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rcf_ohm = 0.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Cf_farad = 9.6e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rf_ohm = 37.5;
            // At 50 Hz, Lo = 80.2e-3 H has a reactance of 2π·50·0.0802 ≈ 25.2 Ω, beside Rlo = 14.6
            // Ω. In series, these give |Z| ≈ √(14.6² + 25.2²) ≈ 29.1 Ω, with R / |Z| ≈ 0.50.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Rlo_ohm = 14.6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Lo_henry = 80.2e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Ro_ohm = 1e6;



            // CVT 2 copies every circuit value of CVT 1. Only CVTnum and FromBus differ; it sits
            // on bus 4, the far end of circuit 1 from the fault's bus 3.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CVTnum = 2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].FromBus = 4;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_R1_ohm = 1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_C1_farad = 2.2e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_R2_ohm =  1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_C2_farad = 37.8e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Tune_Rle_ohm = 7.91e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Tune_Lle_henry = 253.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Prim_kV = 20.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Sec_kV = 110e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rp_ohm = 1400.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rs_ohm = 125e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Ls_henry = 125e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rmag_ohm = 1e7;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Lmag_ohm = 50.0e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rlf_ohm = 0.50;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rcf_ohm = 0.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Cf_farad = 9.6e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rf_ohm = 37.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Rlo_ohm = 14.6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Lo_henry = 80.2e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Ro_ohm = 1e6;



            // CVT 3 copies CVT 1's values on bus 5, the start of circuit 2.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].CVTnum = 3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].FromBus = 5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].CapDiv_R1_ohm = 1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].CapDiv_C1_farad = 2.2e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].CapDiv_R2_ohm =  1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].CapDiv_C2_farad = 37.8e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Tune_Rle_ohm = 7.91e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Tune_Lle_henry = 253.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Prim_kV = 20.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Sec_kV = 110e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Rp_ohm = 1400.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Rs_ohm = 125e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Ls_henry = 125e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Rmag_ohm = 1e7;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Lmag_ohm = 50.0e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Filter_Rlf_ohm = 0.50;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Filter_Rcf_ohm = 0.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Filter_Cf_farad = 9.6e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Filter_Rf_ohm = 37.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Load_Rlo_ohm = 14.6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Load_Lo_henry = 80.2e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[2].Load_Ro_ohm = 1e6;


            // CVT 4 copies CVT 1's values on bus 6, the end of circuit 2. This is the last CVT,
            // matching NoOfCVTs = 4.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].CVTnum = 4;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].FromBus = 6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].CapDiv_R1_ohm = 1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].CapDiv_C1_farad = 2.2e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].CapDiv_R2_ohm =  1.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].CapDiv_C2_farad = 37.8e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Tune_Rle_ohm = 7.91e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Tune_Lle_henry = 253.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Prim_kV = 20.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Sec_kV = 110e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Rp_ohm = 1400.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Rs_ohm = 125e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Ls_henry = 125e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Rmag_ohm = 1e7;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Lmag_ohm = 50.0e3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Filter_Rlf_ohm = 0.50;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Filter_Rcf_ohm = 0.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Filter_Cf_farad = 9.6e-6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Filter_Rf_ohm = 37.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Load_Rlo_ohm = 14.6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Load_Lo_henry = 80.2e-3;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[3].Load_Ro_ohm = 1e6;

            // TransLines[0] is the only entry, matching NoOfDCktTLine = 1. It is circuit 1 from
            // bus 3 to bus 4 and circuit 2 from bus 5 to bus 6.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].DoubleTransLineNo = 1;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].FromBusCircuit1 = 3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].ToBusCircuit1 = 4;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].FromBusCircuit2 = 5;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].ToBusCircuit2 = 6;
            // 200.0 km. For a per-km value v, 200 km gives 200 × v; for example, 200 ×
            // 0.07711743e-3 ≈ 0.01542 for the R diagonal.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].Length_km = 200.0;

            // Six rows and columns for the two three-conductor circuits. Every entry [i,j] is
            // written with the same value as [j,i], so the matrix is symmetric, and an edit to one
            // off-diagonal entry needs its mirror too. All diagonals are 0.07711743e-3 and all
            // off-diagonals 0.06657782e-3. For a matrix with one diagonal value d and one
            // off-diagonal value m, the eigenvalues are d − m five times and d + 5m once. Here d −
            // m ≈ 0.01054e-3 and d + 5m ≈ 0.41001e-3.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,0] = 0.07711743e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,1] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,2] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,3] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,4] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[0,5] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,0] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,1] = 0.07711743e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,2] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,3] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,4] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[1,5] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,0] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,1] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,2] = 0.07711743e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,3] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,4] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[2,5] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,0] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,1] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,2] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,3] = 0.07711743e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,4] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[3,5] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,0] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,1] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,2] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,3] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,4] = 0.07711743e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[4,5] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,0] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,1] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,2] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,3] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,4] = 0.06657782e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].R1perkm[5,5] = 0.07711743e-3;
            
            // Same pattern as R1perkm, with d = 0.3623975e-3 and m = 0.1625993e-3. This gives d −
            // m ≈ 0.1997982e-3, five times, and d + 5m ≈ 1.175394e-3, once. Set against the R
            // values, d − m gives an X/R of about 0.1998 / 0.01054 ≈ 19.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,0] = 0.3623975e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,1] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,2] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,3] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,4] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[0,5] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,0] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,1] = 0.3623975e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,2] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,3] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,4] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[1,5] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,0] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,1] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,2] = 0.3623975e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,3] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,4] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[2,5] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,0] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,1] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,2] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,3] = 0.3623975e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,4] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[3,5] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,0] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,1] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,2] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,3] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,4] = 0.3623975e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[4,5] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,0] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,1] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,2] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,3] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,4] = 0.1625993e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].X1perkm[5,5] = 0.3623975e-3;

            // Same symmetric pattern, but the off-diagonals are negative while the diagonals are
            // positive. Here d − m = 7.367149e-3 + 0.8741425e-3 ≈ 8.2413e-3, five times, and d +
            // 5m = 7.367149e-3 − 4.3707125e-3 ≈ 2.9964e-3, once. Over the 200 km length, the
            // diagonal totals 200 × 7.367149e-3 ≈ 1.473.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,0] = 7.367149e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,1] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,2] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,3] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,4] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[0,5] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,0] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,1] = 7.367149e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,2] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,3] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,4] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[1,5] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,0] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,1] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,2] = 7.367149e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,3] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,4] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[2,5] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,0] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,1] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,2] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,3] = 7.367149e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,4] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[3,5] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,0] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,1] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,2] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,3] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,4] = 7.367149e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[4,5] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,0] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,1] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,2] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,3] = -0.8741425e-3;
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,4] = -0.8741425e-3;
            // The last of the 36 entries in the third matrix. With it, R1perkm, X1perkm and
            // B1perkm each hold six equal diagonals and thirty equal off-diagonals, so no
            // conductor is set apart from the others in these values.
            m_oModelInput.DoubleTransmissionLineData.TransLines[0].B1perkm[5,5] = 7.367149e-3;
        }
    }
}
