/*
 * Builds a fixed six-bus, two-transformer test network in the inherited m_oModelInput, and
 * EtaModelInterface drives it through two overrides. SetupModelConfiguration sets the element
 * counts, and SetupETAModel fills exactly that many entries of each array, so counts and filled
 * indices must change together. Buses are numbered 1 to 6, and every other element names buses by
 * those numbers, not by array index. Two paths join source bus 1 to source bus 6: 1-2, transformer
 * 2-4, 4-6; and 1-3, transformer 3-5, 5-6. Each path has its own breakers and CTs, plus a
 * magnetizing branch on the transformer's 400 bus.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Adds no fields of its own; all state lives in the inherited m_oModelInput, and the two
    /// overrides below are its only members.
    /// </summary>
    public class MagneticInrushModelPOC : EtaModelInterface
    {	
	/// <summary>
	/// Each count here equals the number of entries SetupETAModel writes for that element kind; for
	/// example, NoOfCTs = 4 matches CurrentTransformers[0] through [3]. Raising a count without
	/// adding entries, or adding entries without raising the count, leaves the two out of step.
	/// </summary>
	protected override void SetupModelConfiguration()
        {
            // MaxBusNo and NoOfBus are both 6 because bus numbers run contiguously from 1 to 6,
            // and the highest BusNo referenced anywhere below is 6.
            this.m_oModelInput.SystemData.MaxBusNo = 6;
            this.m_oModelInput.SystemData.NoOfBus = 6;
            this.m_oModelInput.SystemData.NoOfCBs = 4;
            this.m_oModelInput.SystemData.NoOfCTs = 4;
			this.m_oModelInput.SystemData.NoOfLoads = 2;
			this.m_oModelInput.SystemData.NoOfMagBranch = 2;
            this.m_oModelInput.SystemData.NoOfSources = 2;
            this.m_oModelInput.SystemData.NoOfTwoWdgTfr = 2;
            // Only ConstFaults[0] is filled in SetupETAModel, matching this count of one.
            this.m_oModelInput.SystemData.NoOfFaults = 1;
        }

        /// <summary>
        /// Writes every element value into m_oModelInput, relying on each array already holding
        /// entries up to the counts set in SetupModelConfiguration. Array index [n] carries number
        /// n + 1 in the BusNo, SourceNo, CBNo, CTNo and LoadNo fields.
        /// </summary>
        protected override void SetupETAModel(double dNominalFrequency)
        {
            this.m_oModelInput.SystemData.BaseMVA = 100;
            // At this frequency one cycle is 1 / 50 = 0.02, which is 400 intervals of the 0.05E-3
            // SimStep below.
            this.m_oModelInput.SystemData.Frequency = 50;	
            this.m_oModelInput.SystemData.MaxSimTime = 1;
            // MaxSimTime / SimStep = 1 / 0.05E-3 = 20000 steps for the run, so halving SimStep
            // doubles the step count.
            this.m_oModelInput.SystemData.SimStep = 0.05E-3;
            this.m_oModelInput.SystemData.SwitchIndex = 1;

            // ResOpen (1.0E+7) sits ten orders of magnitude above ResClosed (1.0E-3), and
            // InitialResClosed and PIR take the same 1.0E-3 as ResClosed.
            this.m_oModelInput.SwitchData.InitialResClosed = 1.0E-3;
            this.m_oModelInput.SwitchData.PIR = 1.0E-3;
            this.m_oModelInput.SwitchData.ResOpen = 1.0E+7;
            this.m_oModelInput.SwitchData.ResClosed = 1.0E-3;

            // The three phases get different values, doubling from A to C (2E-3, 4E-3, 8E-3). Each
            // matching shorting value below is larger: by 8E-3 for A and B, and by 6E-3 for C.
            this.m_oModelInput.SwitchData.PhAClosingRes = 2E-3;
            this.m_oModelInput.SwitchData.PhBClosingRes = 4E-3;
            this.m_oModelInput.SwitchData.PhCClosingRes = 8E-3;

            //in order to avoid entering to make before break in the data file,
            this.m_oModelInput.SwitchData.PhAClosingResShorting = 10E-3;
            this.m_oModelInput.SwitchData.PhBClosingResShorting = 12E-3;
            this.m_oModelInput.SwitchData.PhCClosingResShorting = 14E-3;

            // Places the single fault on bus 3, the 15 bus on the 1-3-5-6 path, at a location of
            // 50 percent.
            this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultFromBusNo = 3;
            this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultType = 2;
            this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultLocation_Percent = 50;
            // Both the occurring time of 1.5 and the clearing time of 2.0 are larger than the
            // MaxSimTime of 1 set above.
            this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultOccuringTime = 1.5;
            this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultClearingTime = 2.0;
			// The neutral-ground resistance (1000.0) is six orders of magnitude above the
			// phase-neutral one (1.0E-3).
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResNeutralGround = 1000.0;
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultResPhaseNeutral = 1.0E-3;
			// All three phases share the same 2E-3 opening tolerance.
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseAOpening = 2E-3;
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseBOpening = 2E-3;
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].TolerancePhaseCOpening = 2E-3;
			this.m_oModelInput.ConstantFaultData.ConstFaults[0].FaultInceptionAngle = 1;
			
			
            // Buses 1 to 3 form the 15 group and buses 4 to 6 the 400 group. Each transformer
            // below joins one bus from each group, while every breaker and CT joins two buses of
            // the same group.
            this.m_oModelInput.BusData.Buses[0].BusNo = 1;
            this.m_oModelInput.BusData.Buses[0].BusName = "Bus1";
            this.m_oModelInput.BusData.Buses[0].NominalVoltage = 15;
			
			this.m_oModelInput.BusData.Buses[1].BusNo = 2;
            this.m_oModelInput.BusData.Buses[1].BusName = "Bus2";
            this.m_oModelInput.BusData.Buses[1].NominalVoltage = 15;
			
			this.m_oModelInput.BusData.Buses[2].BusNo = 3;
            this.m_oModelInput.BusData.Buses[2].BusName = "Bus3";
            this.m_oModelInput.BusData.Buses[2].NominalVoltage = 15;
			
			this.m_oModelInput.BusData.Buses[3].BusNo = 4;
            this.m_oModelInput.BusData.Buses[3].BusName = "Bus4";
            this.m_oModelInput.BusData.Buses[3].NominalVoltage = 400;
			
			this.m_oModelInput.BusData.Buses[4].BusNo = 5;
            this.m_oModelInput.BusData.Buses[4].BusName = "Bus5";
            this.m_oModelInput.BusData.Buses[4].NominalVoltage = 400;
			
			this.m_oModelInput.BusData.Buses[5].BusNo = 6;
            this.m_oModelInput.BusData.Buses[5].BusName = "Bus6";
            this.m_oModelInput.BusData.Buses[5].NominalVoltage = 400;

			
			// Source 1 feeds bus 1 of the 15 group. Its Pscheduleg of 10 is ten times that of
			// source 2, and its Q limits of -6 to 7 are uneven, unlike source 2's -3 to 3.
			this.m_oModelInput.SourceData.Sources[0].SourceNo = 1;
			this.m_oModelInput.SourceData.Sources[0].FromBusNo = 1;
			this.m_oModelInput.SourceData.Sources[0].SpVoltage = 1;
			this.m_oModelInput.SourceData.Sources[0].Pscheduleg = 10;
			this.m_oModelInput.SourceData.Sources[0].Qmin = -6;
			this.m_oModelInput.SourceData.Sources[0].Qmax = 7;
			// R0 is ten times R1, while X0 equals X1 at 0.1.
			this.m_oModelInput.SourceData.Sources[0].R1 = 0.0001;
			this.m_oModelInput.SourceData.Sources[0].X1 = 0.1;
			this.m_oModelInput.SourceData.Sources[0].R0 = 0.001;
			this.m_oModelInput.SourceData.Sources[0].X0 = 0.1;

			// Source 2 feeds bus 6 of the 400 group, so there is a source at each end of both
			// transformer paths. Its R0 and X0 equal its R1 and X1.
			this.m_oModelInput.SourceData.Sources[1].SourceNo = 2;
			this.m_oModelInput.SourceData.Sources[1].FromBusNo = 6;
			this.m_oModelInput.SourceData.Sources[1].SpVoltage = 1;
			this.m_oModelInput.SourceData.Sources[1].Pscheduleg = 1;
			this.m_oModelInput.SourceData.Sources[1].Qmin = -3;
			this.m_oModelInput.SourceData.Sources[1].Qmax = 3;
			this.m_oModelInput.SourceData.Sources[1].R1 = 0.0002;
			this.m_oModelInput.SourceData.Sources[1].X1 = 0.02;
			this.m_oModelInput.SourceData.Sources[1].R0 = 0.0002;
			this.m_oModelInput.SourceData.Sources[1].X0 = 0.02;
					
					 
  
            // Breakers pair up by path. CB1 (1-2) and CB3 (4-6) share Status 5 with closing and
            // opening times of 100. CB2 (1-3) and CB4 (5-6) share Status 6 with a closing time of
            // 0.1 and an opening time of 100.
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].CBNo = 1;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].FromBus = 1;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ToBus = 2;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].Status = 5;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].ClosingTime = 100;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[0].OpeningTime = 100;
			
			this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].CBNo = 2;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].FromBus = 1;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ToBus = 3;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].Status = 6;
            // This 0.1 and the matching value on CB4 are the only breaker times below the
            // MaxSimTime of 1; every other closing or opening time here is 100.
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].ClosingTime = 0.1;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[1].OpeningTime = 100;
			
			this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].CBNo = 3;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].FromBus = 4;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ToBus = 6;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].Status = 5;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].ClosingTime = 100;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[2].OpeningTime = 100;
			
			this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].CBNo = 4;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].FromBus = 5;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ToBus = 6;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].Status = 6;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].ClosingTime = 0.1;
            this.m_oModelInput.CircuitBreakerData.CircuitBreakers[3].OpeningTime = 100;

			// Transformer entry 1 has its primary on bus 4 (400 group) and its secondary on bus 2
			// (15 group), so CB1 sits on its 15 side and CB3 on its 400 side.
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].TfrNo = 1;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].PrimBusNo = 4;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].SecBusNo = 2;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].MVARating = 2.55;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].PhaseShift = 3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].PriTapinPU = 1;
			// R1 equals R0 and X1 equals X0, giving an X/R ratio of 0.055 / 2.745e-3, about 20.
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].R1 = 2.745e-3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].X1 = 0.055;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].R0 = 2.745e-3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].X0 = 0.055;
			// RnHV, XnHV, RnLV and XnLV are all 0 on both transformer entries.
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].RnHV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].XnHV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].RnLV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[0].XnLV = 0;

			// This entry matches entry 1 field for field except for its buses, 5 on the primary
			// and 3 on the secondary, which place it on the 1-3-5-6 path.
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].TfrNo = 1;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].PrimBusNo = 5;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].SecBusNo = 3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].MVARating = 2.55;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].PhaseShift = 3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].PriTapinPU = 1;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].R1 = 2.745e-3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].X1 = 0.055;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].R0 = 2.745e-3;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].X0 = 0.055;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].RnHV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].XnHV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].RnLV = 0;
			this.m_oModelInput.TwoWindingTransformerData.Transformers[1].XnLV = 0;   

					
			// CT entries follow the breaker bus pairs one for one: CT1 on 1-2 (CB1), CT2 on 4-6
			// (CB3), CT3 on 1-3 (CB2) and CT4 on 5-6 (CB4). CTs on the 15 group use CTRatio 2660
			// and those on the 400 group use 100; every other field is identical across the four.
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTNo = 1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].FromBus = 1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].ToBus = 2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrRes = 0.253;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].BrReac = 0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecRes = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].SecReac = 0.175;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].CTRatio = 2660;
			// Samples = 6 matches the six entries written at indices 0 to 5 of Rm, Current and
			// Voltage, so a longer curve needs Samples raised to the same count.
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Samples = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[0] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[1] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[2] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[3] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[4] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Rm[5] = 100;
			// Current and Voltage pair up by index, and both rise monotonically: 0.04 pairs with
			// 85, 1.0 with 160 and 10.0 with 175. The last two points therefore add only 15 of
			// Voltage across a tenfold rise in Current.
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[0] = 0.04;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[1] = 0.05;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[2] = 0.1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[3] = 0.2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[4] = 1.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Current[5] = 10.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[0] = 85;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[1] = 105;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[2] = 140;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[3] = 150;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[4] = 160;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[0].Voltage[5] = 175;
			
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTNo = 2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].FromBus = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].ToBus = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrRes = 0.253;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].BrReac = 0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecRes = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].SecReac = 0.175;
			// CTRatio is 100 here, against 2660 on CT1 and CT3, which sit on 15 group buses.
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].CTRatio = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Samples = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[0] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[1] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[2] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[3] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[4] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Rm[5] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[0] = 0.04;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[1] = 0.05;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[2] = 0.1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[3] = 0.2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[4] = 1.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Current[5] = 10.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[0] = 85;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[1] = 105;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[2] = 140;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[3] = 150;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[4] = 160;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[1].Voltage[5] = 175;
	
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTNo = 3;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].FromBus = 1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].ToBus = 3;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrRes = 0.253;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].BrReac = 0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecRes = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].SecReac = 0.175;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].CTRatio = 2660;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Samples = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[0] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[1] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[2] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[3] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[4] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Rm[5] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[0] = 0.04;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[1] = 0.05;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[2] = 0.1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[3] = 0.2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[4] = 1.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Current[5] = 10.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[0] = 85;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[1] = 105;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[2] = 140;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[3] = 150;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[4] = 160;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[2].Voltage[5] = 175;
	
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTNo = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].FromBus = 5;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].ToBus = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrRes = 0.253;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].BrReac = 0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecRes = 4;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].SecReac = 0.175;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].CTRatio = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Samples = 6;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[0] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[1] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[2] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[3] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[4] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Rm[5] = 100;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[0] = 0.04;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[1] = 0.05;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[2] = 0.1;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[3] = 0.2;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[4] = 1.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Current[5] = 10.0;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[0] = 85;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[1] = 105;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[2] = 140;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[3] = 150;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[4] = 160;
			this.m_oModelInput.CurrentTransformerData.CurrentTransformers[3].Voltage[5] = 175;


			// Both loads sit on source buses, load 1 on bus 1 and load 2 on bus 6. ReactivePower
			// over RealPower is 0.25 / 1 = 0.25 for load 1 and 0.5 / 2.5 = 0.2 for load 2.
			this.m_oModelInput.LoadData.Loads[0].LoadNo = 1;
			this.m_oModelInput.LoadData.Loads[0].FromBus = 1;
			this.m_oModelInput.LoadData.Loads[0].RealPower = 1;
			this.m_oModelInput.LoadData.Loads[0].ReactivePower = 0.25;
			this.m_oModelInput.LoadData.Loads[0].Type = 1;
			
			this.m_oModelInput.LoadData.Loads[1].LoadNo = 2;
			this.m_oModelInput.LoadData.Loads[1].FromBus = 6;
			this.m_oModelInput.LoadData.Loads[1].RealPower = 2.5;
			this.m_oModelInput.LoadData.Loads[1].ReactivePower = 0.5;
			this.m_oModelInput.LoadData.Loads[1].Type = 1;
			
			
			// Magnetizing branches sit on buses 4 and 5, the primary buses of the two transformer
			// entries, so each path carries one. The two branch entries differ only in BusNo and
			// in Qa, Qb and Qc.
			this.m_oModelInput.MagBranchData.MagBranches[0].BusNo = 4;
			this.m_oModelInput.MagBranchData.MagBranches[0].Type = 1;
			// BaseMVARating 100 equals the system BaseMVA, not the 2.55 MVARating of the
			// transformers.
			this.m_oModelInput.MagBranchData.MagBranches[0].BaseMVARating = 100;
			// Qa, Qb and Qc are all 0 on this branch, while the second branch sets nonzero values.
			this.m_oModelInput.MagBranchData.MagBranches[0].Qa = 0;
			this.m_oModelInput.MagBranchData.MagBranches[0].Qb = 0;
			this.m_oModelInput.MagBranchData.MagBranches[0].Qc = 0;
			// Samples = 9 matches the nine indices, 0 to 8, written to Rm, Current and Voltage.
			this.m_oModelInput.MagBranchData.MagBranches[0].Samples = 9;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[0] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[1] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[2] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[3] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[4] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[5] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[6] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[7] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[0].Rm[8] = 267;
			// Each Current point is 0.0306 times 1, 3, 10, 20, 30, 40, 60, 80 and 100 in turn; for
			// example, 0.0306 * 60 = 1.836 at index 6.
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[0] = 0.0306;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[1] = 0.0918;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[2] = 0.3060;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[3] = 0.6120;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[4] = 0.9180;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[5] = 1.2240;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[6] = 1.8360;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[7] = 2.4480;
			this.m_oModelInput.MagBranchData.MagBranches[0].Current[8] = 3.0600;
			// Voltage rises only from 1.0 to 1.35 while Current rises a hundredfold. The first
			// step between points is 0.1 and the last only 0.02.
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[0] = 1.0;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[1] = 1.1;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[2] = 1.16;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[3] = 1.2;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[4] = 1.23;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[5] = 1.26;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[6] = 1.30;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[7] = 1.33;
			this.m_oModelInput.MagBranchData.MagBranches[0].Voltage[8] = 1.35;
			
			this.m_oModelInput.MagBranchData.MagBranches[1].BusNo = 5;
			this.m_oModelInput.MagBranchData.MagBranches[1].Type = 1;
			this.m_oModelInput.MagBranchData.MagBranches[1].BaseMVARating = 100;
			// Qa is twice Qb: 0.0007962 * 2 = 0.0015924, which rounds to the 0.001592 given. Qb
			// and Qc are equal.
			this.m_oModelInput.MagBranchData.MagBranches[1].Qa = 0.001592;
			this.m_oModelInput.MagBranchData.MagBranches[1].Qb = 0.0007962;
			this.m_oModelInput.MagBranchData.MagBranches[1].Qc = 0.0007962;
			this.m_oModelInput.MagBranchData.MagBranches[1].Samples = 9;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[0] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[1] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[2] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[3] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[4] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[5] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[6] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[7] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Rm[8] = 267;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[0] = 0.0306;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[1] = 0.0918;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[2] = 0.3060;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[3] = 0.6120;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[4] = 0.9180;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[5] = 1.2240;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[6] = 1.8360;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[7] = 2.4480;
			this.m_oModelInput.MagBranchData.MagBranches[1].Current[8] = 3.0600;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[0] = 1.0;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[1] = 1.1;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[2] = 1.16;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[3] = 1.2;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[4] = 1.23;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[5] = 1.26;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[6] = 1.30;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[7] = 1.33;
			this.m_oModelInput.MagBranchData.MagBranches[1].Voltage[8] = 1.35;
			
        }
    }
}
