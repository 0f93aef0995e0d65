/*
 * Runs a fault study on two parallel lines and writes load-flow and relay results back into the
 * PSMDataObject. CalculateFault fixes the order: base matrices are built, source voltages are
 * copied into busVoltage, pre-fault line currents and bus voltages are derived, and the pre-fault
 * voltage at the fault point is picked. SequenceFault then solves the selected fault type for a
 * line fault (L1, L2) or a bus fault (B1 to B4). Most steps pass data through inherited fields
 * rather than return values, so each step reads what the previous one stored. Relays A to D are
 * filled as indexes 0 to 3 in both the load-flow and the relay tables.
 */
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    public class ParallelLineFaultCalculation : ParallelLineMatrix
    {
        /// <summary>
        /// Result writer created once per instance; every CalculateFault call reuses it to write
        /// into _psmDataObj.
        /// </summary>
        private FaultCalculationResult _faultCalcResult;

        /// <summary>
        /// Only conversion, vizCal and the result writer are assigned here; vizMatrix and
        /// _matrixObj, used later by the relay methods, are not assigned in this constructor.
        /// </summary>
        public ParallelLineFaultCalculation(PSMDataObject psmDataObj) : base(psmDataObj) { conversion = new Conversion();
            vizCal = new VizCalculation();
            _faultCalcResult = new FaultCalculationResult();
        }

        /// <summary>
        /// Returns _psmDataObj once it holds the results. The call order matters: initializeMember
        /// reads matrices that InitializePrimitiveMatrices builds, CalculateVoltage needs
        /// loadCurrent from CalculateCurrent, and DisplayOnRelayTab reads relay fields that only
        /// SequenceFault assigns.
        /// </summary>
        public PSMDataObject CalculateFault()
        {
            InitializePrimitiveMatrices();
            initializeMember();
            CalculateCurrent();
            CalculateVoltage();
            DisplyOnLoadFlowTab();
            // The stored fault type is cast to FaultType. A value that matches no case in
            // SequenceFault leaves the relay fields untouched, so DisplayOnRelayTab writes
            // whatever they held before.
            SequenceFault((FaultType)_psmDataObj.faultPS.selectedFaultType);
            DisplayOnRelayTab();            
            return _psmDataObj;
        }

        private void initializeMember()
        {
            // GetLongLength(1) is the length of the second dimension, so this is the column count
            // of IncidenceMatrix; SeqVoltage later receives it as nodeFVArraySize.
            nodeFVArraySize = (int)IncidenceMatrix.GetLongLength(1);
            // The diagonal entries at matrixElement are the self impedances that
            // TotalSeqFaultImpedance receives later.
            zeroSeqImpedance = zeroSeqImpMatrix[matrixElement, matrixElement];
            posSeqImpedance = posSeqImpMatrix[matrixElement, matrixElement];
            // Both rows of busVoltage get the Cartesian voltages of the two sources. Vector is a
            // struct, so these are copies that keep their Cartesian form after sourceVoltage is
            // converted back below.
            busVoltage = new Vector[2, 2];
            sourceVoltage = conversion.PolarToCartesian(sourceVoltage);
            busVoltage[ZERO, ZERO] = sourceVoltage[ZERO];
            busVoltage[ZERO, ONE] = sourceVoltage[ONE];
            busVoltage[ONE, ZERO] = sourceVoltage[ZERO];
            busVoltage[ONE, ONE] = sourceVoltage[ONE];
            // Converts sourceVoltage back so that the field is polar again when CalculateVoltage
            // reads it, while busVoltage keeps the Cartesian values.
            sourceVoltage = conversion.CartesianToPolar(sourceVoltage);
        }

        private void DisplyOnLoadFlowTab()
        {
            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[ZERO], SeqToPhaseMatrix, 1d);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, ZERO, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[ZERO], SeqToPhaseMatrix, -1d);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, ONE, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[ONE], SeqToPhaseMatrix, 1d);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, TWO, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[ONE], SeqToPhaseMatrix, -1d);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 3, _psmDataObj);
        }

        /// <summary>
        /// Indexes 0 to 3 map to relays A, B, C and D, the same order as the load-flow rows.
        /// </summary>
        private void DisplayOnRelayTab()
        {
            _faultCalcResult.FillRelayData(relayASeqCurrent, relayASeqVoltage, relayASrcCurrent, relayASrcVoltage, ZERO, _psmDataObj);
            _faultCalcResult.FillRelayData(relayBSeqCurrent, relayBSeqVoltage, relayBSrcCurrent, relayBSrcVoltage, ONE, _psmDataObj);
            _faultCalcResult.FillRelayData(relayCSeqCurrent, relayCSeqVoltage, relayCSrcCurrent, relayCSrcVoltage, TWO, _psmDataObj);
            _faultCalcResult.FillRelayData(relayDSeqCurrent, relayDSeqVoltage, relayDSrcCurrent, relayDSrcVoltage, THREE, _psmDataObj);
        }

        private void CalculateCurrent()
        {
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
                loadCurrent = vizCal.CalculateCurrent(lineSeqImp, sourceSeqImp, busVoltage, -1f, TWO, TWO);
            else
            {
                // Without a load flow, both line currents are zero vectors, which read the same in
                // Cartesian and polar form, so the later TotalCurrent sums and the load-flow
                // display add nothing.
                loadCurrent = new Vector[TWO];
                loadCurrent[ZERO] = new Vector(ZERO, ZERO);
                loadCurrent[ONE] = new Vector(ZERO, ZERO);
            }
        }

        private void CalculateVoltage()
        {
            // Bus C uses the first source voltage and source impedance with sign 1, and bus D uses
            // the second with sign -1; both take the currents of both lines.
            busLoadVoltageC = vizCal.BusloadVoltage(sourceVoltage[ZERO], loadCurrent[ZERO], loadCurrent[ONE], sourceSeqImp[ZERO, ZERO], 1d);
            busLoadVoltageD = vizCal.BusloadVoltage(sourceVoltage[ONE], loadCurrent[ZERO], loadCurrent[ONE], sourceSeqImp[ONE, ZERO], -1d);
            // The load-flow check is repeated here. When it holds, a line fault moves the bus C
            // voltage along that line's current and index-2 impedance, and a bus fault takes the
            // bus voltage and converts it to polar in place.
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                // An element outside these six cases leaves loadFaultV as it was.
                switch (SelectedFaultElement)
                {
                    case FaultElement.L1:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[ZERO], lineSeqImp[ZERO, TWO]);
                        break;
                    case FaultElement.L2:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[ONE], lineSeqImp[ONE,TWO]);
                        break;
                    // B1 and B3 take bus C, while B2 and B4 take bus D.
                    case FaultElement.B1:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.B2:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.B3:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.B4:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                }
            }
            else
            {
                // Without a load flow, every element starts from systemVoltage in polar form.
                loadFaultV = systemVoltage;
                conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
            }
        }


        private void CalRelayVoltage(Vector[,] seq3PhVoltage)
        {
            // Relays A and C take index 0 and relays B and D take index 1, so relays sharing a bus
            // share one voltage, matching the C and D pairing in DisplyOnLoadFlowTab. Each result
            // is then multiplied by SeqToPhaseMatrix to give phase quantities.
            relayASeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, ZERO);
            relayCSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, ZERO);
            relayBSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, ONE);
            relayDSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, ONE);

            relayASrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayASeqVoltage);
            relayCSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqVoltage);
            relayBSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayBSeqVoltage);
            relayDSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqVoltage);
        }

        private void CalRelayCurrent(Vector[,] seq3PhCurrent)
        {
            relayASeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, ZERO);
            relayCSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, ONE);
            relayBSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, TWO);
            relayDSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, 3);

            relayASrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayASeqCurrent);
            relayBSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayBSeqCurrent);
            relayCSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqCurrent);
            relayDSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqCurrent);
        }

        private Vector[,] LineSeqFaultCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, Vector[] loadCurrent, float faultLocation, FaultType fltType, FaultElement fltElement)
        {
            Vector[,] seqCurrent = new Vector[3, 4];
            Vector[] temp;
            Vector[] tempVoltage = new Vector[4];

            // Row 0 uses the index-0 voltages. Nodes 0 to 2 and 0 to 3 over faultLocation give the
            // node 0 side, and nodes 2 to 1 and 3 to 1 over 1 - faultLocation give the node 1
            // side. Example: a faultLocation of 0.3 passes 0.3 for the first segment and 0.7 for
            // the second.
            tempVoltage[ZERO] = seqNodeVoltage[ZERO, ZERO];
            tempVoltage[ONE] = seqNodeVoltage[TWO, ZERO];
            tempVoltage[TWO] = seqNodeVoltage[ZERO, ZERO];
            tempVoltage[THREE] = seqNodeVoltage[THREE, ZERO];

            temp = vizCal.Current(lineSeqImp, tempVoltage, faultLocation, TWO, TWO);
            seqCurrent[ZERO, ZERO] = temp[ZERO];
            seqCurrent[ZERO, ONE] = temp[ONE];

            tempVoltage[ZERO] = seqNodeVoltage[TWO, ZERO];
            tempVoltage[ONE] = seqNodeVoltage[ONE, ZERO];
            tempVoltage[TWO] = seqNodeVoltage[THREE, ZERO];
            tempVoltage[THREE] = seqNodeVoltage[ONE, ZERO];

            temp = vizCal.Current(lineSeqImp, tempVoltage, 1 - faultLocation, TWO, TWO);
            seqCurrent[ZERO, TWO] = temp[ZERO];
            seqCurrent[ZERO, THREE] = temp[ONE];

            // For a three-phase fault only row 1 changes. The faulted line runs through its fault
            // node, while the other line becomes a direct node 0 to node 1 path with impedance
            // index 0 of its row, which gives equal currents at both of its ends.
            if (fltType == FaultType.ThreePhase)
            {
                if (fltElement == FaultElement.L1)
                {
                    seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[TWO, ONE], lineSeqImp[ZERO, TWO]);
                    seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, ZERO]);
                    seqCurrent[ONE, TWO] = vizCal.FaultSeqCurrent(seqNodeVoltage[TWO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, FOUR]);
                    seqCurrent[ONE, THREE] = seqCurrent[ONE, ONE];
                }
                else
                {
                    // Reached for L2 and for any element other than L1.
                    seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, ZERO]);
                    seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[THREE, ONE], lineSeqImp[ONE, TWO]);
                    seqCurrent[ONE, TWO] = seqCurrent[ONE, ZERO];
                    seqCurrent[ONE, THREE] = vizCal.FaultSeqCurrent(seqNodeVoltage[THREE, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, FOUR]);
                }
            }
            else
            {
                // Other fault types route both lines through their fault nodes, using impedance
                // index 2 for the part from node 0 and index 4 for the part to node 1.
                seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[TWO, ONE], lineSeqImp[ZERO, TWO]);
                seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[THREE, ONE], lineSeqImp[ONE, TWO]);
                seqCurrent[ONE, TWO] = vizCal.FaultSeqCurrent(seqNodeVoltage[TWO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, FOUR]);
                seqCurrent[ONE, THREE] = vizCal.FaultSeqCurrent(seqNodeVoltage[THREE, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, FOUR]);
            }
            // For phase-to-phase, row 2 is the negation of row 1, taken before load current is
            // added below, so row 2 carries no load current.
            if (fltType == FaultType.PhaseToPhase)
            {
                seqCurrent[TWO, ZERO] = VectorCalculation.Multiply(-1, seqCurrent[ONE, ZERO]);
                seqCurrent[TWO, ONE] = VectorCalculation.Multiply(-1, seqCurrent[ONE, ONE]);
                seqCurrent[TWO, TWO] = VectorCalculation.Multiply(-1, seqCurrent[ONE, TWO]);
                seqCurrent[TWO, THREE] = VectorCalculation.Multiply(-1, seqCurrent[ONE, THREE]);
            }
            else
            {
                // Otherwise row 2 follows the same four paths from the index-2 voltages, even for
                // a three-phase fault.
                seqCurrent[TWO, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[TWO, TWO], lineSeqImp[ZERO, TWO]);
                seqCurrent[TWO, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[THREE, TWO], lineSeqImp[ONE, TWO]);
                seqCurrent[TWO, TWO] = vizCal.FaultSeqCurrent(seqNodeVoltage[TWO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ZERO, FOUR]);
                seqCurrent[TWO, THREE] = vizCal.FaultSeqCurrent(seqNodeVoltage[THREE, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ONE, FOUR]);
            }

            seqCurrent[ONE, ZERO] = vizCal.TotalCurrent(loadCurrent[ZERO], seqCurrent[ONE, ZERO], 1);
            seqCurrent[ONE, ONE] = vizCal.TotalCurrent(loadCurrent[ONE], seqCurrent[ONE, ONE], 1);
            seqCurrent[ONE, TWO] = vizCal.TotalCurrent(loadCurrent[ZERO], seqCurrent[ONE, TWO], 1);
            seqCurrent[ONE, THREE] = vizCal.TotalCurrent(loadCurrent[ONE], seqCurrent[ONE, THREE], 1);

            return seqCurrent;
        }

        /// <summary>
        /// Bus-fault version of the table. No fault node lies on a line, so every value comes from
        /// the node 0 to node 1 voltage difference, and columns 2 and 3 repeat columns 0 and 1.
        /// </summary>
        private Vector[,] BusFaultSeqCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, Vector[] loadCurrent, FaultType fltType, FaultElement fltElement)
        {
            Vector[,] seqCurrent = new Vector[PHASETHREE, FOUR];
            Vector[] temp;
            Vector[] tempVoltage = new Vector[4];

            tempVoltage[ZERO] = seqNodeVoltage[ZERO, ZERO];
            tempVoltage[ONE] = seqNodeVoltage[ONE, ZERO];
            tempVoltage[TWO] = seqNodeVoltage[ZERO, ZERO];
            tempVoltage[THREE] = seqNodeVoltage[ONE, ZERO];

            // Passes 1 as the location because the path from node 0 to node 1 is not split.
            temp = vizCal.Current(lineSeqImp, tempVoltage, 1, TWO, TWO);
            seqCurrent[ZERO, ZERO] = temp[ZERO];
            seqCurrent[ZERO, ONE] = temp[ONE];
            seqCurrent[ZERO, TWO] = seqCurrent[ZERO, ZERO];
            seqCurrent[ZERO, THREE] = seqCurrent[ZERO, ONE];

            if ((fltType == FaultType.PhaseToPhase || fltType == FaultType.PhaseToPhaseToNeutral) && fltElement == FaultElement.B1)
            {
                seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, ZERO]);
                seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, ZERO]);
                seqCurrent[TWO, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ZERO, ZERO]);
                seqCurrent[TWO, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ONE, ZERO]);
            }
            else
            {
                seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, ZERO]);
                seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, ZERO]);
                seqCurrent[TWO, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ZERO, ZERO]);
                seqCurrent[TWO, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ONE, ZERO]);
            }
            if (fltType == FaultType.ThreePhase)
            {
                seqCurrent[ONE, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ZERO, ZERO]);
                seqCurrent[ONE, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, ONE], seqNodeVoltage[ONE, ONE], lineSeqImp[ONE, ZERO]);
                seqCurrent[TWO, ZERO] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ZERO, ZERO]);
                seqCurrent[TWO, ONE] = vizCal.FaultSeqCurrent(seqNodeVoltage[ZERO, TWO], seqNodeVoltage[ONE, TWO], lineSeqImp[ONE, ZERO]);
            }

            // The copies are taken before load current is added, and each end then adds its own
            // line's load current, so both ends of a line stay equal in row 1.
            seqCurrent[ONE, TWO] = seqCurrent[ONE, ZERO];
            seqCurrent[ONE, THREE] = seqCurrent[ONE, ONE];
            seqCurrent[TWO, TWO] = seqCurrent[TWO, ZERO];
            seqCurrent[TWO, THREE] = seqCurrent[TWO, ONE];

            seqCurrent[ONE, ZERO] = vizCal.TotalCurrent(loadCurrent[ZERO], seqCurrent[ONE, ZERO], 1);
            seqCurrent[ONE, ONE] = vizCal.TotalCurrent(loadCurrent[ONE], seqCurrent[ONE, ONE], 1);
            seqCurrent[ONE, TWO] = vizCal.TotalCurrent(loadCurrent[ZERO], seqCurrent[ONE, TWO], 1);
            seqCurrent[ONE, THREE] = vizCal.TotalCurrent(loadCurrent[ONE], seqCurrent[ONE, THREE], 1);

            return seqCurrent;
        }

        private void SequenceFault(FaultType faultType)
        {
            // Each fault type and element group runs the same four steps: fault impedance, node
            // sequence voltages, relay currents, then relay voltages. Only the
            // TotalSeqFaultImpedance overload and the choice of line or bus current method differ.
            // An element outside L1, L2 and B1 to B4 runs nothing.
            switch (faultType)
            {
                case FaultType.PhaseToNeutral:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.L1:
                        case FaultElement.L2:
                            // Phase-to-neutral combines the zero and positive self impedances with
                            // gfaultImpedance only.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToNeutral, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            // Line faults pass faultLocation to SeqThreePHVoltage, while bus
                            // faults pass the selected element instead.
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.B1:
                        case FaultElement.B2:
                        case FaultElement.B3:
                        case FaultElement.B4:
                                totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                                seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                                relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToNeutral, SelectedFaultElement);
                                CalRelayCurrent(relaySeqCurrent);
                                seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], SelectedFaultElement);
                                CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.L1:
                        case FaultElement.L2:
                            // Stores THREE in seqMatrixCols[TWO] before SeqVoltage reads it. The
                            // value stays on the shared field for later calls on this instance,
                            // including the bus branch below, which does not set it.
                            seqMatrixCols[TWO] = THREE;
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, TWO);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhase, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO,ZERO], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.B1:
                        case FaultElement.B2:
                        case FaultElement.B3:
                        case FaultElement.B4:
                                totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, TWO);
                                seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV,totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                                relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToPhase, SelectedFaultElement);
                                CalRelayCurrent(relaySeqCurrent);
                                seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], SelectedFaultElement);
                                CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhaseToNeutral:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.L1:
                        case FaultElement.L2:
                            // Phase-to-phase-to-neutral is the only type that passes both
                            // faultImpedance and gfaultImpedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhaseToNeutral, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.B1:
                        case FaultElement.B2:
                        case FaultElement.B3:
                        case FaultElement.B4:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.PhaseToPhaseToNeutral, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.ThreePhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.L1:
                        case FaultElement.L2:
                            // Three-phase uses only the positive self impedance and
                            // faultImpedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance,nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.ThreePhase, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO],lineSeqImp[ZERO, ZERO], faultLocation);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.B1:
                        case FaultElement.B2:
                        case FaultElement.B3:
                        case FaultElement.B4:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, FaultType.ThreePhase, SelectedFaultElement);
                            CalRelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent[ZERO], lineSeqImp[ZERO, ZERO], SelectedFaultElement);
                            CalRelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Holds a complex value as two doubles whose meaning depends on its form: real and imaginary
    /// parts, or magnitude and angle. The struct does not record which form it is in, so callers
    /// track that through the Conversion calls. Assignment copies it, and its default value is (0,
    /// 0).
    /// </summary>
    public struct Vector
    {
        public double _realOrMag;
        public double _imagOrAngle;

        public Vector(double realOrMag, double imagOrAngle)
        {
            _realOrMag = realOrMag;
            _imagOrAngle = imagOrAngle;
        }
    }
}
