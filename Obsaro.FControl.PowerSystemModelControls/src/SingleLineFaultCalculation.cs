/*
 * Runs a fault calculation for a two-ended system whose sources and buses are named C and D, and
 * returns the PSMDataObject it was built with once the results have been handed to it.
 * CalculateFault drives a fixed chain that shares state through inherited fields. The fault
 * element picks a matrix index, then the pre-fault load current and voltages are computed and
 * passed on. After that, the fault type sets a total sequence impedance, which drives the sequence
 * voltages, sequence currents and relay values for both ends. Each step reads fields set by
 * earlier steps, so the order in CalculateFault must be kept.
 */
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    public class SingleLineFaultCalculation : SingleLineMatrix
    {
        /// <summary>
        /// Its Fill methods receive each end's computed values together with _psmDataObj, the
        /// object that CalculateFault returns.
        /// </summary>
        FaultCalculationResult _faultCalcResult;
        Matrix _matrixOperations;

        /// <summary>
        /// conversion and vizCal are inherited fields that must exist before CalculateFault runs,
        /// because nearly every step calls them.
        /// </summary>
        public SingleLineFaultCalculation(PSMDataObject psmDataObj) : base(psmDataObj)
        {
            conversion = new Conversion();
            vizCal = new VizCalculation();
            _faultCalcResult = new FaultCalculationResult();
            _matrixOperations = new Matrix();
        }

        public PSMDataObject CalculateFault()
        {
            InitializePrimitiveMatrices();
            // Reads IncidenceMatrix, zeroSeqImpMatrix and posSeqImpMatrix, so those must already
            // be filled when it runs.
            initializeMember();
            // loadCurrent must exist before CalculateVoltage, which indexes loadCurrent[0]. The
            // loadFaultV it produces then feeds SequenceFault.
            CalculateCurrent();
            CalculateVoltage();
            DisplyOnLoadFlowTab();
            // The stored fault type is cast to FaultType. A value outside the four handled cases
            // computes nothing, so DisplayOnRelayTab writes whatever the relay fields already
            // held.
            SequenceFault((FaultType)_psmDataObj.faultPS.selectedFaultType);
            DisplayOnRelayTab();
            return _psmDataObj;
        }

        /// <summary>
        /// Picks the matrix index for the fault element, then reads the diagonal zero- and
        /// positive-sequence impedances at that index. For example, Bus_D gives matrixElement 1, so
        /// zeroSeqImpedance becomes zeroSeqImpMatrix[1, 1]. nodeFVArraySize is the column count of
        /// IncidenceMatrix.
        /// </summary>
        private void initializeMember()
        {
            SetColsOrRows();
            nodeFVArraySize = (int)IncidenceMatrix.GetLongLength(1);
            zeroSeqImpedance = zeroSeqImpMatrix[matrixElement, matrixElement];
            posSeqImpedance = posSeqImpMatrix[matrixElement, matrixElement];
            // Both rows of busVoltage hold the same pair of source voltages, in Cartesian form.
            busVoltage = new Vector[2, 2];
            // sourceVoltage is switched to Cartesian only so it can be copied, and is switched
            // back below, so it leaves this method in polar form. The round trip also normalizes
            // angles: 100 at 390 degrees comes back as 100 at 30 degrees.
            sourceVoltage = conversion.PolarToCartesian(sourceVoltage);
            busVoltage[0, 0] = sourceVoltage[0];
            busVoltage[0, 1] = sourceVoltage[1];
            busVoltage[1, 0] = sourceVoltage[0];
            busVoltage[1, 1] = sourceVoltage[1];
            sourceVoltage = conversion.CartesianToPolar(sourceVoltage);
        }

        /// <summary>
        /// Computes pre-fault phase currents and voltages for each end. End C uses factor 1 with
        /// busLoadVoltageC; end D uses factor -1 with busLoadVoltageD, so both ends see the same
        /// load current with opposite sign. Afterwards, relayLoadCurrent and relayLoadVoltage hold
        /// end D's values.
        /// </summary>
        private void DisplyOnLoadFlowTab()
        {
            this.relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[0], this.SeqToPhaseMatrix, 1);
            this.relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, this.SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(this.relayLoadCurrent, this.relayLoadVoltage, 0, _psmDataObj);
            this.relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[0], this.SeqToPhaseMatrix, -1);
            this.relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, this.SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(this.relayLoadCurrent, this.relayLoadVoltage, 1, _psmDataObj);
        }

        /// <summary>
        /// Passes end C's relay values at index 0 and end D's at index 1. These fields are set by
        /// CalRelayCurrent and CalRelayVoltage inside SequenceFault.
        /// </summary>
        private void DisplayOnRelayTab()
        {
            _faultCalcResult.FillRelayData(this.relayCSeqCurrent, this.relayCSeqVoltage, this.relayCSrcCurrent, this.relayCSrcVoltage, 0, _psmDataObj);
            _faultCalcResult.FillRelayData(this.relayDSeqCurrent, this.relayDSeqVoltage, this.relayDSrcCurrent, this.relayDSrcVoltage, 1, _psmDataObj);          
        }

        /// <summary>
        /// The load current is (sourceVoltage[0] - sourceVoltage[1]) divided by the series
        /// impedance sourceSeqImp[0, 0] + lineSeqImp[0, 0] + sourceSeqImp[1, 0]. Both operands are
        /// put into polar form before VectorCalculation.Divide is called. loadCurrent is a
        /// one-element array on both branches.
        /// </summary>
        private void CalculateCurrent()
        {
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                loadCurrent = new Vector[1];
                // sourceSeqImpMat is built from lineSeqImp and lineSeqImpMat from sourceSeqImp,
                // which is why the sum on the next line is sourceSeqImp[0, 0] + lineSeqImp[0, 0] +
                // sourceSeqImp[1, 0].
                Vector[,] sourceSeqImpMat = _matrixOperations.PolarToCartesian(lineSeqImp);
                Vector[,] lineSeqImpMat = _matrixOperations.PolarToCartesian(sourceSeqImp);
                Vector posLoadImp = VectorCalculation.Add(lineSeqImpMat[0, 0], sourceSeqImpMat[0, 0], lineSeqImpMat[1, 0]);
                conversion.CartesianToPolar(posLoadImp, ref posLoadImp);
                sourceVoltage = conversion.PolarToCartesian(sourceVoltage);
                // The voltage difference is taken in Cartesian form. For example, sources of 100
                // at 0 degrees and 100 at -30 degrees give (100, 0) - (86.6, -50) = (13.4, 50),
                // which becomes 51.8 at 75 degrees after conversion.
                Vector pLoadVoltage = VectorCalculation.Substract(sourceVoltage[0], sourceVoltage[1]);
                // Restores sourceVoltage to the polar form it had on entry.
                sourceVoltage = conversion.CartesianToPolar(sourceVoltage);
                conversion.CartesianToPolar(pLoadVoltage, ref pLoadVoltage);
                loadCurrent[0] = VectorCalculation.Divide(pLoadVoltage, posLoadImp);
            }
            else
            {
                // Without load flow, later steps still find a loadCurrent[0] to read, but its
                // value is zero.
                loadCurrent = new Vector[1];
                loadCurrent[0] = new Vector(0, 0);
            }
        }

        /// <summary>
        /// Computes the pre-fault voltages at buses C and D from each source voltage, the load
        /// current and that source's impedance. The D side passes -1, matching the sign
        /// DisplyOnLoadFlowTab uses for end D. It then chooses loadFaultV, the pre-fault voltage at
        /// the fault point.
        /// </summary>
        private void CalculateVoltage()
        {
            busLoadVoltageC = vizCal.BusloadVoltage(sourceVoltage[0], loadCurrent[0], sourceSeqImp[0, 0]);
            busLoadVoltageD = vizCal.BusloadVoltage(sourceVoltage[1], loadCurrent[0], sourceSeqImp[1, 0], -1);
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                switch (this.SelectedFaultElement)
                {
                    // Line_Middle and Line_End both derive the node voltage from bus C's voltage,
                    // the load current and lineSeqImp[0, 2].
                    case FaultElement.Line_Middle:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, this.loadCurrent[0], lineSeqImp[0, 2]);
                        break;
                    case FaultElement.Line_End:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, this.loadCurrent[0], lineSeqImp[0, 2]);
                        break;
                    // Source and bus faults reuse the matching bus voltage directly, converted to
                    // polar form.
                    case FaultElement.Source_C:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(this.loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Source_D:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(this.loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Bus_C:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(this.loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Bus_D:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(this.loadFaultV, ref loadFaultV);
                        break;
                    // Bus_P and Bus_M leave loadFaultV as it was before this call.
                    case FaultElement.Bus_P:
                        break;
                    case FaultElement.Bus_M:
                        break;
                }
            }
            else
            {
                // With no load flow, the fault-point voltage is systemVoltage in polar form for
                // every fault element.
                loadFaultV = systemVoltage;
                conversion.CartesianToPolar(this.loadFaultV, ref loadFaultV);
            }

        }

        /// <summary>
        /// Takes column 0 (end C) and column 1 (end D) of the sequence voltages, both unscaled,
        /// then converts each to phase quantities by multiplying with SeqToPhaseMatrix.
        /// </summary>
        private void CalRelayVoltage(Vector[,] seq3PhVoltage)
        {
            this.relayCSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 0);
            this.relayDSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 1);
            this.relayCSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, this.relayCSeqVoltage);
            this.relayDSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, this.relayDSeqVoltage);
        }

        /// <summary>
        /// Unlike the voltages, end D's sequence currents are taken with factor -1, which reverses
        /// their sign before the same sequence-to-phase multiplication.
        /// </summary>
        private void CalRelayCurrent(Vector[,] seq3PhCurrent)
        {
            relayCSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 0);
            this.relayDSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, 1);
            relayCSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, this.relayCSeqCurrent);
            relayDSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, this.relayDSeqCurrent);
        }

        /// <summary>
        /// Result rows follow the sequence index, the second dimension of seqNodeVoltage. Column 0
        /// is computed from the voltages of nodes 0 and 2, column 1 from nodes 2 and 1. Row 0 uses
        /// lineSeqImp[0, 3] and [0, 5]; rows 1 and 2 share [0, 2] and [0, 4].
        /// </summary>
        private Vector[,] LineSeqFaultCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, Vector[] loadCurrent, float faultLocation, FaultType fltType, FaultElement fltElement)
        {
            Vector[,] lineSeqCurrent = new Vector[3, 2];
            lineSeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0], seqNodeVoltage[2, 0], lineSeqImp[0, 3]);
            lineSeqCurrent[0, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 0], seqNodeVoltage[1, 0], lineSeqImp[0, 5]);
            lineSeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1], seqNodeVoltage[2, 1], lineSeqImp[0, 2]);
            lineSeqCurrent[1, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 1], seqNodeVoltage[1, 1], lineSeqImp[0, 4]);
            lineSeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2], seqNodeVoltage[2, 2], lineSeqImp[0, 2]);
            lineSeqCurrent[2, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 2], seqNodeVoltage[1, 2], lineSeqImp[0, 4]);
            // Only row 1 is combined with the load current through TotalCurrent; rows 0 and 2 keep
            // the fault current alone.
            lineSeqCurrent[1, 0] = vizCal.TotalCurrent(loadCurrent[0], lineSeqCurrent[1, 0], 1);
            lineSeqCurrent[1, 1] = vizCal.TotalCurrent(loadCurrent[0], lineSeqCurrent[1, 1], 1);
            return lineSeqCurrent;
        }

        /// <summary>
        /// Each row's current is computed once from the voltages of nodes 0 and 1 and copied into
        /// both columns, so ends C and D read the same value. Row 0 uses lineSeqImp[0, 1]; rows 1
        /// and 2 use lineSeqImp[0, 0].
        /// </summary>
        private Vector[,] BusFaultSeqCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, Vector[] loadCurrent, FaultType fltType, FaultElement fltElement)
        {
            Vector[,] busSeqCurrent = new Vector[3, 2];
            busSeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0], seqNodeVoltage[1, 0], lineSeqImp[0, 1]);
            busSeqCurrent[0, 1] = busSeqCurrent[0, 0];
            busSeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1], seqNodeVoltage[1, 1], lineSeqImp[0, 0]);
            busSeqCurrent[1, 1] = busSeqCurrent[1, 0];
            busSeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2], seqNodeVoltage[1, 2], lineSeqImp[0, 0]);
            busSeqCurrent[2, 1] = busSeqCurrent[2, 0];
            // The copy into column 1 happens before the load current is added, so each column gets
            // the load current once and the two columns stay equal.
            busSeqCurrent[1, 0] = vizCal.TotalCurrent(loadCurrent[0], busSeqCurrent[1, 0], 1);
            busSeqCurrent[1, 1] = vizCal.TotalCurrent(loadCurrent[0], busSeqCurrent[1, 1], 1);
            return busSeqCurrent;
        }

        /// <summary>
        /// Line_End uses index 2, the C elements index 0 and the D elements index 1, and all three
        /// seqMatrixCols entries get that same index. Elements not listed here leave matrixElement
        /// and seqMatrixCols with their earlier values.
        /// </summary>
        private void SetColsOrRows()
        {
            switch (this.SelectedFaultElement)
            {
                case FaultElement.Line_End:
                    matrixElement = 2;
                    seqMatrixCols[0] = 2;
                    seqMatrixCols[1] = 2;
                    seqMatrixCols[2] = 2;
                    break;
                case FaultElement.Source_C:
                case FaultElement.Bus_C:
                    matrixElement = 0;
                    seqMatrixCols[0] = 0;
                    seqMatrixCols[1] = 0;
                    seqMatrixCols[2] = 0;
                    break;
                case FaultElement.Source_D:
                case FaultElement.Bus_D:
                    matrixElement = 1;
                    seqMatrixCols[0] = 1;
                    seqMatrixCols[1] = 1;
                    seqMatrixCols[2] = 1;
                    break;
            }
        }

        /// <summary>
        /// Fault types differ only in the total sequence impedance. Phase-to-neutral combines zero
        /// and positive sequence with gfaultImpedance; phase-to-phase combines positive sequence
        /// with faultImpedance and the argument 2; phase-to-phase-to-neutral uses all four;
        /// three-phase uses positive sequence with faultImpedance. The rest is one shared pipeline:
        /// sequence node voltages, line or bus sequence currents, relay currents, three-phase
        /// sequence voltages, then relay voltages. Elements without a case compute nothing here.
        /// </summary>
        private void SequenceFault(FaultType faultType)
        {
            switch (faultType)
            {
                case FaultType.PhaseToNeutral:
                    switch (this.SelectedFaultElement)
                    {
                        case FaultElement.Line_End:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            // seqNodeVoltage must be set before both LineSeqFaultCurrent and
                            // SeqThreePHVoltage read it, and CalRelayVoltage then depends on
                            // seqThreePhVoltage.
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToNeutral, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            // Line faults pass faultLocation to SeqThreePHVoltage, while source
                            // and bus faults pass the fault element instead.
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.Source_C:
                        case FaultElement.Source_D:
                        case FaultElement.Bus_C:
                        case FaultElement.Bus_D:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToNeutral, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhase:
                    switch (this.SelectedFaultElement)
                    {
                        case FaultElement.Line_End:
                            // Phase-to-phase passes no zero-sequence or ground impedance, only
                            // positive sequence, faultImpedance and 2.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, this.faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhase, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.Source_C:
                        case FaultElement.Source_D:
                        case FaultElement.Bus_C:
                        case FaultElement.Bus_D:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, this.faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToPhase, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhaseToNeutral:
                    switch (this.SelectedFaultElement)
                    {
                        case FaultElement.Line_End:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, this.faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhaseToNeutral, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.Source_C:
                        case FaultElement.Source_D:
                        case FaultElement.Bus_C:
                        case FaultElement.Bus_D:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, this.faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToPhaseToNeutral, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.ThreePhase:
                    switch (this.SelectedFaultElement)
                    {
                        case FaultElement.Line_End:
                            // Three-phase faults use only the positive-sequence and fault
                            // impedances.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, this.faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.ThreePhase, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.Source_C:
                        case FaultElement.Source_D:
                        case FaultElement.Bus_C:
                        case FaultElement.Bus_D:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, this.faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.ThreePhase, this.SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(this.seqNodeVoltage, loadCurrent[0], this.lineSeqImp[0, 0], this.SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
            }
        }
    }
}
