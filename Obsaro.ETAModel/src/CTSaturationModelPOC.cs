/*
 * Describes one fixed test network as data: two overridden hooks fill the inherited m_oModelInput
 * object, one with element counts and the other with run settings and per-element parameters. The
 * network runs from a source on 15 kV bus 1 through breaker 1 and a transformer up to 400 kV bus
 * 3. It continues through breakers 2 and 3 and a 200 km line from bus 5 to bus 6, then through
 * breaker 4 to a second source on bus 7, with one fault set from bus 5. Elements refer to each
 * other only by one-based bus numbers, while the arrays use zero-based indices. The counts in
 * SetupModelConfiguration match the entries SetupETAModel writes, so the two methods must be
 * edited together.
 */
namespace Obsaro.ETAModel
{
    /// <summary>
    /// Holds no fields of its own; everything it contributes is the set of values its two overrides
    /// write into the inherited m_oModelInput.
    /// </summary>
    public class CTSaturationModelPOC: EtaModelInterface
    {
        /// <summary>
        /// Writes only element counts, and each one equals the highest array index plus one that
        /// SetupETAModel writes for that element kind. For example, NoOfCTs is 4 against
        /// CurrentTransformers[0] to [3]. Adding an element means raising its count here and
        /// filling the next index there.
        /// </summary>
        protected override void SetupModelConfiguration()
        {
            //included for this model:
            //  Circuit breakers - 4
            //  CTs - 4, CVTs - 2
            //  Faults - 1, loads - 2
            //  Sources - 2, single_transmission_lines - 1, TwoWdgTfrs - 1
            m_oModelInput.SystemData.MaxBusNo = 7;
            m_oModelInput.SystemData.NoOfBus = 7;
            m_oModelInput.SystemData.NoOfCBs = 4;
            m_oModelInput.SystemData.NoOfCTs = 4;
            m_oModelInput.SystemData.NoOfCVTs = 2;
            m_oModelInput.SystemData.NoOfLoads = 2;
            m_oModelInput.SystemData.NoOfSCktTLine = 1;
            m_oModelInput.SystemData.NoOfSources = 2;
            m_oModelInput.SystemData.NoOfTwoWdgTfr = 1;
            m_oModelInput.SystemData.NoOfFaults = 1;
        }

        /// <summary>
        /// Fills the network section by section: run settings, switch model, fault, buses, sources,
        /// breakers, transformer, CTs, loads, CVTs and the line. Each entry writes into an existing
        /// array slot by index and sets its own number field to that index plus one, so slot 0
        /// carries number 1.
        /// </summary>
        protected override void SetupETAModel(double dNominalFrequency)
        {
            m_oModelInput.SystemData.BaseMVA = 100.000;
            // One cycle at 50 Hz lasts 0.02 s. The CVT tuning and filter values further down
            // resonate near this frequency, so a change here shifts them relative to it.
            m_oModelInput.SystemData.Frequency = 50.000;
            // With the step size below, 0.5 s gives 0.5 / 0.00005 = 10,000 steps, which is 25
            // cycles at 50 Hz.
            m_oModelInput.SystemData.MaxSimTime = 0.500;
            // A step of 0.00005 s gives 0.02 / 0.00005 = 400 steps per 50 Hz cycle.
            m_oModelInput.SystemData.SimStep = 0.00005;
            m_oModelInput.SystemData.SwitchIndex = 1; //0: Internally Controlled, 1: Externally Controlled
            m_oModelInput.SwitchData.InitialResClosed = 0.001;
            m_oModelInput.SwitchData.PIR = 0.001;
            // The open value of 1000 is 10^6 times the closed value of 0.001. InitialResClosed and
            // PIR are set equal to that closed value.
            m_oModelInput.SwitchData.ResOpen = 1000.000;
            m_oModelInput.SwitchData.ResClosed = 0.001;
            // The per-phase values double from phase A to phase C: 0.002, 0.004, 0.008.
            m_oModelInput.SwitchData.PhAClosingRes = 0.002;
            m_oModelInput.SwitchData.PhBClosingRes = 0.004;
            m_oModelInput.SwitchData.PhCClosingRes = 0.008;
            // The shorting values step by 0.002 from phase A to phase C (0.010, 0.012, 0.014), and
            // each is larger than the same phase's closing value above.
            m_oModelInput.SwitchData.PhAClosingResShorting = 0.010;
            m_oModelInput.SwitchData.PhBClosingResShorting = 0.012;
            m_oModelInput.SwitchData.PhCClosingResShorting = 0.014;
            //---------------------------------------------------------------

            //Faults----------------------------------------------------------
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultFromBusNo = 5;
            // Bus 5, the fault's origin, is also the FromBus of the line, the bus of CVT 1, and
            // the ToBus shared by breaker 3 and CT 1. FaultType 2 is passed on as written.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultType = 2;
            // The only line leaving bus 5 is 200 km long, so 50 percent corresponds to 100 km from
            // bus 5, midway to bus 6.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultLocation_Percent = 50.000;  //BetD
            // 0.2 s is step 4,000 of 10,000 and ten 20 ms cycles into the run. That leaves 0.3 s,
            // or 15 cycles, up to MaxSimTime.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultOccuringTime = 0.2000;     //TFAl
            // 2.0 s lies beyond the 0.5 s MaxSimTime, so the run ends before this time is reached.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultClearingTime = 2.000;    //TFAC
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResNeutralGround = 0.0;  //RNGFT
            // With zero resistance to ground and only 0.0001 between phase and neutral, almost no
            // resistance is placed in the fault path.
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResPhaseNeutral = 0.0001; //PhaseNRG1
            // All three phases get the same 0.002 tolerance.
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseAOpening = 0.002;  //TPAOP
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseBOpening = 0.002; //TPBOP
            m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseCOpening = 0.002; //TPCOP
            m_oModelInput.ConstantFaultData.ConstFaults[0].FaultInceptionAngle = 1.0000; //FaultInceptionAngle
            //-----------------------------------------------------------------
            //BusData----------------------------------------------------------
            m_oModelInput.BusData.Buses[0].BusNo = 1;
            // Array index 0 holds bus number 1. Every FromBus, ToBus, FromBusNo, PrimBusNo and
            // SecBusNo below uses these one-based numbers, not array indices.
            m_oModelInput.BusData.Buses[0].BusName = "Bus1";
            // Buses 1 and 2 are at 15 kV and buses 3 to 7 at 400 kV. The transformer is the only
            // element whose two buses sit at different levels.
            m_oModelInput.BusData.Buses[0].NominalVoltage = 15.0;
            m_oModelInput.BusData.Buses[1].BusNo = 2;
            m_oModelInput.BusData.Buses[1].BusName = "Bus2";
            m_oModelInput.BusData.Buses[1].NominalVoltage = 15.0;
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
            //-----------------------------------------------------------------
            //SourceData-------------------------------------------------------
            m_oModelInput.SourceData.Sources[0].SourceNo = 1;
            // Source 1 feeds the 15 kV end at bus 1, and source 2 sits on bus 7 at the far 400 kV
            // end, so the network is supplied from both sides.
            m_oModelInput.SourceData.Sources[0].FromBusNo = 1;
            m_oModelInput.SourceData.Sources[0].SpVoltage = 1.0;
            // The schedules of 1.0 here and 4.0 for source 2 add to 5.0. That equals the loads'
            // real powers of 4.0 plus 1.0.
            m_oModelInput.SourceData.Sources[0].Pscheduleg = 1.0;
            m_oModelInput.SourceData.Sources[0].Qmin = -1.5;
            // The symmetric limits of ±1.5 here and ±3.0 on source 2 allow up to 4.5 in total,
            // against 1.25 of reactive load (1.0 plus 0.25).
            m_oModelInput.SourceData.Sources[0].Qmax = 1.5;
            m_oModelInput.SourceData.Sources[0].R1 = 0.0005;
            // X1/R1 = 0.05 / 0.0005 = 100, and the zero-sequence pair below has the same values.
            m_oModelInput.SourceData.Sources[0].X1 = 0.05;
            m_oModelInput.SourceData.Sources[0].R0 = 0.0005;
            m_oModelInput.SourceData.Sources[0].X0 = 0.05;

            m_oModelInput.SourceData.Sources[1].SourceNo = 2;
            m_oModelInput.SourceData.Sources[1].FromBusNo = 7;
            m_oModelInput.SourceData.Sources[1].SpVoltage = 1.0;
            m_oModelInput.SourceData.Sources[1].Pscheduleg = 4.0;
            m_oModelInput.SourceData.Sources[1].Qmin = -3.0;
            m_oModelInput.SourceData.Sources[1].Qmax = 3.0;
            m_oModelInput.SourceData.Sources[1].R1 = 0.0004;
            // X1/R1 = 0.04 / 0.0004 = 100 as for source 1. Because R0 is 0.0005, X0/R0 = 0.04 /
            // 0.0005 = 80 instead.
            m_oModelInput.SourceData.Sources[1].X1 = 0.04;
            m_oModelInput.SourceData.Sources[1].R0 = 0.0005;
            m_oModelInput.SourceData.Sources[1].X0 = 0.04;
            //-----------------------------------------------------------------
            //Circuit Breaker--------------------------------------------------
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].CBNo = 1;
            // Each breaker shares its FromBus/ToBus pair with exactly one CT: breaker 1 with CT 3,
            // breaker 2 with CT 4, breaker 3 with CT 1 and breaker 4 with CT 2.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].FromBus = 1;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ToBus = 2;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].Status = 5;
            // All four breakers use 100.0 for both closing and opening time. That lies far beyond
            // the 0.5 s run, so neither time falls within the simulated window.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ClosingTime = 100.0;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[0].OpeningTime = 100.0;

            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].CBNo = 2;
            // Breaker 2 joins transformer primary bus 3 to bus 4, which carries load 1.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].FromBus = 3;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ToBus = 4;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ClosingTime = 100.0;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[1].OpeningTime = 100.0;

            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].CBNo = 3;
            // Breaker 3 joins load bus 4 to fault bus 5, the near end of the line.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].FromBus = 4;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ToBus = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ClosingTime = 100.0;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[2].OpeningTime = 100.0;

            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].CBNo = 4;
            // Breaker 4 joins the line's far end at bus 6 to source 2 and load 2 on bus 7.
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].FromBus = 6;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ToBus = 7;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].Status = 5;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ClosingTime = 100.0;
            m_oModelInput.CircuitBreakerData.CircuitBreakers[3].OpeningTime = 100.0;
            //-----------------------------------------------------------------
            //Transformers---------------------------------------------------
            m_oModelInput.TwoWindingTransformerData.Transformers[0].TfrNo = 1;
            // The primary is on 400 kV bus 3 and the secondary on 15 kV bus 2, so the primary is
            // the high-voltage side.
            m_oModelInput.TwoWindingTransformerData.Transformers[0].PrimBusNo = 3;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].SecBusNo = 2;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].MVARating = 2.55;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].PhaseShift = 3;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].PriTapinPU = 1.0;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].R1 = 0.00275;
            // X1/R1 = 0.055 / 0.00275 = 20, and the zero-sequence values below repeat the
            // positive-sequence ones.
            m_oModelInput.TwoWindingTransformerData.Transformers[0].X1 = 0.055;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].R0 = 0.00275;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].X0 = 0.055;
            // The neutral values are zero on both the HV and LV side.
            m_oModelInput.TwoWindingTransformerData.Transformers[0].RnHV = 0.0;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].XnHV = 0.0;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].RnLV = 0.0;
            m_oModelInput.TwoWindingTransformerData.Transformers[0].XnLV = 0.0;
            //-----------------------------------------------------------------
            //Current Transformer----------------------------------------------
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTNo = 1;
            // CT 1 spans bus 4 to bus 5, the same pair as breaker 3, next to the fault bus.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].FromBus = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].ToBus = 5;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrRes = 0.253;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrReac = 0.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecRes = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecReac = 0.175;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTRatio = 100.00;
            // Six matches the six entries written to Rm, Current and Voltage at indices 0 to 5.
            // Adding a point means raising Samples as well.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Samples = 6;
            // All six Rm entries get the same value, 100, in every CT here.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[0] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[1] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[2] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[3] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[4] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[5] = 100.00;
            // Current[i] pairs with Voltage[i], giving (0.04, 85), (0.05, 105), (0.1, 140), (0.2,
            // 150), (1, 160) and (10, 175). The first segment rises 20 over 0.01, a slope of 2000,
            // while the last rises 15 over 9.0, about 1.7. The curve therefore flattens sharply
            // above 0.2.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[0] = 0.04;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[1] = 0.05;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[4] = 1.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[5] = 10.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[0] = 85.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[1] = 105.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[2] = 140.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[3] = 150.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[4] = 160.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[5] = 175.00;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTNo = 2;
            // CT 2 repeats CT 1's data but spans bus 6 to bus 7, the same pair as breaker 4 at the
            // line's far end.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].FromBus = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].ToBus = 7;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrRes = 0.253;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrReac = 0.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecRes = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecReac = 0.175;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTRatio = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Samples = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[0] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[1] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[2] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[3] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[4] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[5] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[0] = 0.04;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[1] = 0.05;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[4] = 1.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[5] = 10.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[0] = 85.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[1] = 105.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[2] = 140.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[3] = 150.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[4] = 160.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[5] = 175.00;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTNo = 3;
            // CT 3 sits on the 15 kV side between bus 1 and bus 2, the same pair as breaker 1.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].FromBus = 1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].ToBus = 2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrRes = 0.253;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrReac = 0.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecRes = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecReac = 0.175;
            // 2660 is 26.6 times the 100 used by the three CTs on 400 kV buses. All of its other
            // data match CT 1.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTRatio = 2660.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Samples = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[0] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[1] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[2] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[3] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[4] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[5] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[0] = 0.04;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[1] = 0.05;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[4] = 1.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[5] = 10.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[0] = 85.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[1] = 105.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[2] = 140.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[3] = 150.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[4] = 160.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[5] = 175.00;

            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTNo = 4;
            // CT 4 spans bus 3 to bus 4, the same pair as breaker 2, and otherwise repeats CT 1.
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].FromBus = 3;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].ToBus = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrRes = 0.253;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrReac = 0.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecRes = 4;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecReac = 0.175;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTRatio = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Samples = 6;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[0] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[1] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[2] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[3] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[4] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[5] = 100.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[0] = 0.04;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[1] = 0.05;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[2] = 0.1;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[3] = 0.2;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[4] = 1.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[5] = 10.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[0] = 85.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[1] = 105.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[2] = 140.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[3] = 150.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[4] = 160.00;
            m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[5] = 175.00;
            //-----------------------------------------------------------------
            //Loads--------------------------------------------------
            m_oModelInput.LoadData.Loads[0].LoadNo = 1;
            // Load 1 sits on bus 4, between breakers 2 and 3.
            m_oModelInput.LoadData.Loads[0].FromBus = 4;
            // Q/P is 1.0 / 4.0 = 0.25 here and 0.25 / 1.0 = 0.25 for load 2. Both loads therefore
            // have the ratio P / √(P² + Q²) = 4 / √17 ≈ 0.970.
            m_oModelInput.LoadData.Loads[0].RealPower = 4.000;
            m_oModelInput.LoadData.Loads[0].ReactivePower = 1.000;
            m_oModelInput.LoadData.Loads[0].Type = 1;

            m_oModelInput.LoadData.Loads[1].LoadNo = 2;
            // Load 2 shares bus 7 with source 2.
            m_oModelInput.LoadData.Loads[1].FromBus = 7;
            m_oModelInput.LoadData.Loads[1].RealPower = 1.000;
            m_oModelInput.LoadData.Loads[1].ReactivePower = 0.25;
            m_oModelInput.LoadData.Loads[1].Type = 1;
            //-----------------------------------------------------------------
            //Cap Voltage Transformer------------------------------------------
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CVTnum = 1;
            // CVT 1 is on bus 5 and CVT 2 on bus 6, one at each end of the 200 km line.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].FromBus = 5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_R1_ohm = 1.0000;
            // With C1 = 2.2 nF and C2 = 37.8 nF, C1 / (C1 + C2) = 2.2 / 40 = 0.055.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_C1_farad = 2.20e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_R2_ohm = 1.0000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].CapDiv_C2_farad = 3.78000e-08;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Tune_Rle_ohm = 7910.0;
            // A 253 H reactance against C1 + C2 = 40 nF gives 1 / (2π√(253 × 4.0e-8)) ≈ 50.0 Hz,
            // matching Frequency. Changing either capacitor, this inductance or Frequency moves
            // the two apart.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Tune_Lle_henry = 253.00;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Prim_kV = 20.000;
            // 20 kV over 0.110 kV is a ratio of about 181.8.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Sec_kV = 0.110;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rp_ohm = 1400;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rs_ohm = 0.125;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Ls_henry = 0.000125;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Rmag_ohm = 10000000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Lmag_ohm = 50000.00;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rlf_ohm = 0.5;
            // Lf = 1.005 H with Cf = 9.6 µF gives 1 / (2π√(1.005 × 9.6e-6)) ≈ 51.2 Hz, close to
            // the 50 Hz system frequency.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rcf_ohm = 0.5000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Cf_farad = 9.600e-06;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Filter_Rf_ohm = 37.500;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Rlo_ohm = 14.600;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Lo_henry = 0.0802;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[0].Load_Ro_ohm = 1000000.000;

            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CVTnum = 2;
            // CVT 2 repeats every value of CVT 1 except its bus.
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].FromBus = 6;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_R1_ohm = 1.0000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_C1_farad = 2.20e-9;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_R2_ohm = 1.0000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].CapDiv_C2_farad = 3.78000e-08;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Tune_Rle_ohm = 7910.0;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Tune_Lle_henry = 253.00;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Prim_kV = 20.000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Sec_kV = 0.110;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rp_ohm = 1400;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Lp_henry = 1.2;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rs_ohm = 0.125;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Ls_henry = 0.000125;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Rmag_ohm = 10000000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Lmag_ohm = 50000.00;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rlf_ohm = 0.5;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Lf_henry = 1.005;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rcf_ohm = 0.5000;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Cf_farad = 9.600e-06;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Filter_Rf_ohm = 37.500;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Rlo_ohm = 14.600;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Lo_henry = 0.0802;
            m_oModelInput.CapVoltageTransformerData.CapVoltageTransformers[1].Load_Ro_ohm = 1000000.000;
            //-----------------------------------------------------------------
            //Branch------------------------------------------------------
            m_oModelInput.SingleTransmissionLineData.TransLines[0].BranchNo = 1;
            // This is the only line, running from fault bus 5 to bus 6. Its ends connect to
            // breaker 3 and CVT 1 at bus 5, and to breaker 4 and CVT 2 at bus 6.
            m_oModelInput.SingleTransmissionLineData.TransLines[0].FromBus = 5;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].ToBus = 6;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].Length_km = 200.000;
            // Over the 200 km length, the positive-sequence rates total R1 = 1.1e-5 × 200 =
            // 0.0022, X1 = 0.0002 × 200 = 0.04 and B1 = 0.008241 × 200 ≈ 1.648.
            m_oModelInput.SingleTransmissionLineData.TransLines[0].R1perkm = 1.1e-005;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].X1perkm = 0.00020000;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].B1perkm = 0.0082410;
            // The zero-sequence rates total R0 = 0.0264, X0 = 0.12 and B0 ≈ 1.071 over 200 km. X0
            // is three times X1 and R0 twelve times R1.
            m_oModelInput.SingleTransmissionLineData.TransLines[0].R0perkm = 0.00013200;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].X0perkm = 0.00060000;
            m_oModelInput.SingleTransmissionLineData.TransLines[0].B0perkm = 0.0053560;
            //-----------------------------------------------------------------
        }
    }
}
