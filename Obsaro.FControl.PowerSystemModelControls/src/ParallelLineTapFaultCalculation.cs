/*
 * Computes fault results for a network of parallel lines with a tap, fed by three source voltages.
 * CalculateFault sets the order of work. Inherited matrices are built first. InitializeMember
 * picks the faulted matrix column and pairs the source voltages per bus. CalculateCurrent and
 * CalculateVoltage derive pre-fault load currents, the bus C, D and E voltages and the voltage at
 * the fault point. SequenceFault then solves the sequence network for the selected fault type and
 * element and builds relay matrices for five positions. The display methods copy results into the
 * PSMDataObject at slots 0 to 4. All steps share state through inherited and member fields, so the
 * call order matters.
 */
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    public class ParallelLineTapFaultCalculation : ParallelLineMatrix
    {
        #region Member Declaration 
        /// <summary>
        /// Sequence-domain current matrix for relay E, which this class adds beside the inherited
        /// A–D matrices. RelayCurrent and RelayVoltage fill the four E matrices, and
        /// DisplayOnRelayTab writes them at slot 4.
        /// </summary>
        private Vector[,] relayESeqCurrent;
        private Vector[,] relayESeqVoltage;
        private Vector[,] relayESrcCurrent;
        private Vector[,] relayESrcVoltage;
        /// <summary>
        /// Load-flow voltage of bus E, from the third source voltage and loadCurrent[2]. The LINE2
        /// and LINE3_RightSide_BUSA cases of CalculateVoltage read it, and so does load-flow slot
        /// 4.
        /// </summary>
        private Vector busLoadVoltageE;
        /// <summary>
        /// Derived current for slot 3 of loadCurrent: loadCurrent[1] and loadCurrent[2] combined by
        /// TotalCurrent with sign 1, then negated.
        /// </summary>
        private Vector loadCurrentDT;
        /// <summary>
        /// Writes the load-flow and relay results into the PSMDataObject passed to each Fill call.
        /// </summary>
        private FaultCalculationResult _faultCalcResult;
        #endregion 

        #region Constructor
        /// <summary>
        /// The base constructor receives the model object. The helpers created here are the ones
        /// every later step of CalculateFault calls through, so they must exist before
        /// CalculateFault runs.
        /// </summary>
        public ParallelLineTapFaultCalculation(PSMDataObject psmDataObj)
            : base(psmDataObj)
        {
            conversion = new Conversion();
            vizCal = new VizCalculation();
            // A single result writer is reused for all five load-flow slots and all five relay
            // slots.
            _faultCalcResult = new FaultCalculationResult();
        }
        #endregion 

        #region Public Method
        /// <summary>
        /// Fault Calculation of ParallelLineTap Configuration
        /// </summary>
        /// <returns></returns>
        public PSMDataObject CalculateFault()
        {
            //Initializing all matrices
            InitializePrimitiveMatrices();

            // Must follow InitializePrimitiveMatrices, because it reads IncidenceMatrix and
            // indexes the zero- and positive-sequence impedance matrices that call builds.
            InitializeMember();

            // Needs busVoltage, which InitializeMember has just filled. It leaves loadCurrent as a
            // four-entry array that every later step indexes up to [3].
            CalculateCurrent();

            // Produces busLoadVoltageC/D/E and loadFaultV. The load-flow display and the sequence
            // solve both depend on these.
            CalculateVoltage();

            // Runs before SequenceFault, but it reads only load-flow values, so its output does
            // not depend on the fault type.
            DisplyOnLoadFlowTab();

            // The stored fault-type number is cast straight to FaultType. A value that matches no
            // case in SequenceFault leaves the relay matrices unchanged in this call.
            SequenceFault((FaultType)_psmDataObj.faultPS.selectedFaultType);

            // Reads the relay matrices that SequenceFault just set through RelayCurrent and
            // RelayVoltage.
            DisplayOnRelayTab();

            // Returns the same object the constructor received, now holding the load-flow and
            // relay data.
            return _psmDataObj;
        }
        #endregion 

        #region Private Methods
        /// <summary>
        /// Initializing all applicable member
        /// </summary>
        private void InitializeMember()
        {
            // The number of columns of IncidenceMatrix (dimension 1) becomes the node count that
            // SeqVoltage uses to size its node-voltage result.
            nodeFVArraySize = (int)IncidenceMatrix.GetLongLength(1);
            isBusCOrBusD = false;

            //set applicable column for fault
            SetColsOrRows();
            // Diagonal entry at the faulted node. For example, a LINE3 fault sets matrixElement 4,
            // so this reads zeroSeqImpMatrix[4,4], and the next line reads posSeqImpMatrix[4,4].
            zeroSeqImpedance = zeroSeqImpMatrix[matrixElement, matrixElement];
            posSeqImpedance = posSeqImpMatrix[matrixElement, matrixElement];

            //Contains busC and busD voltage
            busVoltage = new Vector[3, 2];

            // busVoltage is filled while sourceVoltage is in Cartesian form. The last statement
            // converts sourceVoltage back to polar, the form in which CalculateVoltage passes its
            // elements to BusloadVoltage.
            sourceVoltage = conversion.PolarToCartesian(sourceVoltage);
            busVoltage[0, 0] = sourceVoltage[0];
            busVoltage[0, 1] = sourceVoltage[1];
            busVoltage[1, 0] = sourceVoltage[0];
            busVoltage[1, 1] = sourceVoltage[1];
            busVoltage[2, 0] = sourceVoltage[2];
            busVoltage[2, 1] = sourceVoltage[1];
            sourceVoltage = conversion.CartesianToPolar(sourceVoltage);
        }

        /// <summary>
        /// Calculate load current flows through the element to the fault location on the line.
        /// </summary>
        private void CalculateCurrent()
        {
            // With no load flow, all four currents are zero vectors. The later TotalCurrent sums
            // in the fault-current builders then add nothing, and the load-flow tab shows zero
            // current.
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                // The solver result must hold at least three entries, because indices 0 to 2 are
                // copied below.
                loadCurrent = vizCal.CalculateCurrent(lineSeqImp, sourceSeqImp, busVoltage, tapPosition, 3, 3);
                // Keeps the solver result, because loadCurrent is about to be replaced by a larger
                // array.
                Vector[] temp = loadCurrent;
                // Combines the currents in slots 1 and 2 with sign 1, and the next line negates
                // the result. If TotalCurrent adds, slot 1 at (2,0) and slot 2 at (1,0) give slot
                // 3 = (-3,0).
                loadCurrentDT = vizCal.TotalCurrent(loadCurrent[1],
                                               loadCurrent[2], 1);
                loadCurrentDT = VectorCalculation.Multiply(-1, loadCurrentDT);

                // Final layout is slots 0–2 from the solver and slot 3 derived. CalculateVoltage,
                // the display code and both fault-current builders all index slot 3.
                loadCurrent = new Vector[4];
                for (int i = 0; i < 3; i++)
                    loadCurrent[i] = temp[i];
                loadCurrent[3] = loadCurrentDT;
            }
            else
            {
                // Allocates all four slots so that later indexing up to [3] never meets a null
                // entry.
                loadCurrent = new Vector[4];
                loadCurrent[0] = new Vector(0, 0);
                loadCurrent[1] = new Vector(0, 0);
                loadCurrent[2] = new Vector(0, 0);
                loadCurrent[3] = new Vector(0, 0);
            }
        }

        /// <summary>
        /// Calculate the loadOn busC and loadOn busD
        /// and Load flow occurs E Bus
        /// </summary>
        private void CalculateVoltage()
        {
            // Bus C voltage comes from source 0, the load currents at the POS and NEG slots and
            // one source impedance entry. The trailing 1 selects the sign or mode in
            // BusloadVoltage.
            busLoadVoltageC = vizCal.BusloadVoltage(sourceVoltage[0],
                                                    loadCurrent[(int)Sequence.POS], loadCurrent[(int)Sequence.NEG], sourceSeqImp[(int)Sequence.POS, (int)Sequence.POS], 1);

            // Bus D sees the POS-slot current in the opposite direction, so it is negated before
            // use.
            Vector loadCurrentD = VectorCalculation.Multiply(-1, loadCurrent[(int)Sequence.POS]);
            // Bus D voltage is computed from source 1, the derived slot-3 current and the negated
            // current.
            busLoadVoltageD = vizCal.BusloadVoltage(sourceVoltage[1],
                                                loadCurrent[3], loadCurrentD, sourceSeqImp[(int)Sequence.NEG, (int)Sequence.POS], 1);

            // Bus E uses the three-argument overload, with source 2, slot-2 current and the
            // ZERO-row source impedance.
            busLoadVoltageE = vizCal.BusloadVoltage(sourceVoltage[2],
                                                loadCurrent[2], sourceSeqImp[(int)Sequence.ZERO, (int)Sequence.POS]);

            // Load-flow presence is checked again here. Without load flow, every element falls
            // back to systemVoltage.
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                // Chooses the pre-fault voltage at the fault point as loadFaultV, which
                // SequenceFault passes to SeqVoltage. An element with no case here leaves
                // loadFaultV as it was.
                switch (SelectedFaultElement)
                {
                    case FaultElement.LINE1:
                        // Exact float comparison, so only a fault location equal to the tap
                        // position takes the tap branch.
                        if (faultLocation == tapPosition)
                        {
                            // At the tap, the voltage is taken from bus C using the POS-slot
                            // current and impedance column 2.
                            loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[(int)Sequence.POS], lineSeqImp[(int)Sequence.POS, 2]);
                        }
                        else
                        {
                            // Scales the impedance by (faultLocation − 1), which is negative for
                            // locations below 1. For example, faultLocation 0.7 gives z = -0.3 ×
                            // Z, and the voltage is then taken from bus D.
                            Vector z = VectorCalculation.Multiply((faultLocation - 1),
                                    lineSeqImp[(int)Sequence.POS, (int)Sequence.POS]);
                            loadFaultV = vizCal.VoltageAtNode(busLoadVoltageD, loadCurrent[(int)Sequence.POS], z);
                        }
                        break;

                    // LINE3 uses bus C, the NEG-slot current and impedance entry [NEG,2].
                    case FaultElement.LINE3:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC,
                                                          loadCurrent[(int)Sequence.NEG],
                                                          lineSeqImp[(int)Sequence.NEG, 2]);

                        break;

                    // LINE4 uses bus D, the derived slot-3 current and impedance entry [NEG,4].
                    case FaultElement.LINE4:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageD, loadCurrent[3],
                                                                        lineSeqImp[(int)Sequence.NEG, 4]);
                        break;
                    // LINE2 uses bus E, the ZERO-slot current and impedance entry [3,2].
                    case FaultElement.LINE2:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageE,
                            loadCurrent[(int)Sequence.ZERO], lineSeqImp[3, 2]);
                        break;
                    // For a bus fault, the bus voltage itself is the pre-fault voltage. It is
                    // converted to polar in place through the ref argument, while the
                    // VoltageAtNode branches use that function's result as is.
                    case FaultElement.LINE1_RightSide_BUSA:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.LINE2_RightSide_BUSA:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.LINE3_RightSide_BUSA:
                        loadFaultV = busLoadVoltageE;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    // The only bus-side element that goes through VoltageAtNode. It starts from
                    // bus C with impedance column 6.
                    case FaultElement.LINE3_RightSide_BUSB:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[(int)Sequence.NEG], lineSeqImp[(int)Sequence.NEG, 6]);
                        break;
                    // Bus B side of LINE2 takes the bus C voltage, and bus B side of LINE4 below
                    // takes bus D.
                    case FaultElement.LINE2_RightSide_BUSB:
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.LINE4_RightSide_BUSB:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                }
            }
            else
            {
                // Without load flow, systemVoltage is used for every element, also converted to
                // polar in place.
                loadFaultV = systemVoltage;
                conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
            }
        }

        /// <summary>
        /// Display the calculated load flow data in Load Flow tab
        /// </summary>
        private void DisplyOnLoadFlowTab()
        {
            // Slot 0 pairs loadCurrent[0] with bus C. Slot 1 reuses that current with sign −1 and
            // pairs it with bus D. Slots 2 to 4 pair slots 1, 3 and 2 with buses C, D and E. The
            // two shared fields are reassigned for each slot, so each pair is handed to
            // FillLoadFlowData before the next overwrite.
            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[0], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 0, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[0], SeqToPhaseMatrix, -1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 1, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[1], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 2, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[3], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 3, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[2], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageE, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 4, _psmDataObj);
        }

        /// <summary>
        /// Display the calculated data in Relay tab
        /// </summary>
        private void DisplayOnRelayTab()
        {
            // Slots 0 to 4 receive relays A, B, C, D and E. Each call takes the sequence and phase
            // matrices for current and voltage together.
            _faultCalcResult.FillRelayData(relayASeqCurrent, relayASeqVoltage, relayASrcCurrent, relayASrcVoltage, 0, _psmDataObj);
            _faultCalcResult.FillRelayData(relayBSeqCurrent, relayBSeqVoltage, relayBSrcCurrent, relayBSrcVoltage, 1, _psmDataObj);
            _faultCalcResult.FillRelayData(relayCSeqCurrent, relayCSeqVoltage, relayCSrcCurrent, relayCSrcVoltage, 2, _psmDataObj);
            _faultCalcResult.FillRelayData(relayDSeqCurrent, relayDSeqVoltage, relayDSrcCurrent, relayDSrcVoltage, 3, _psmDataObj);
            _faultCalcResult.FillRelayData(relayESeqCurrent, relayESeqVoltage, relayESrcCurrent, relayESrcVoltage, 4, _psmDataObj);
        }

        /// <summary>
        /// Calculate relay A to E Current
        /// </summary>
        /// <param name="seq3PhCurrent"></param>
        private void RelayCurrent(Vector[,] seq3PhCurrent)
        {
            // RelayMatrix takes one column of the 3×5 fault-current matrix, with a sign. Columns
            // 0, 1, 2, 3 and 4 go to relays A, C, B, D and E. The currents for B and D, from
            // columns 2 and 3, are negated.
            relayASeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 0);
            relayCSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 1);
            relayBSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, 2);
            relayDSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, 3);
            relayESeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 4);

            // Each phase-domain matrix is SeqToPhaseMatrix times the matching sequence matrix, so
            // it must be computed after the sign and column choice above.
            relayASrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayASeqCurrent);
            relayBSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayBSeqCurrent);
            relayCSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqCurrent);
            relayDSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqCurrent);
            relayESrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayESeqCurrent);
        }

        /// <summary>
        /// Calculate relay A to E Voltage
        /// </summary>
        /// <param name="seq3PhVoltage"></param>
        private void RelayVoltage(Vector[,] seq3PhVoltage)
        {
            // Voltage columns differ from current columns. Relays A and C both take column 0, B
            // and D both take column 1, and E takes column 2, all with sign 1.
            relayASeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 0);
            relayCSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 0);
            relayBSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 1);
            relayDSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 1);
            relayESeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 2);

            // Same conversion to phase quantities as for currents, applied to each voltage matrix.
            relayASrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayASeqVoltage);
            relayCSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqVoltage);
            relayBSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayBSeqVoltage);
            relayDSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqVoltage);
            relayESrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayESeqVoltage);
        }

        /// <summary>
        /// When fault occure on LINE1,LINE2,LINE3 and LINE4 this will calculate sequence current.
        /// </summary>
        /// <param name="lineSeqImp"></param>
        /// <param name="seqNodeVoltage"></param>
        /// <param name="loadCurrent"></param>
        /// <param name="faultLocation"></param>
        /// <param name="fltType"></param>
        /// <param name="fltElement"></param>
        /// <returns></returns>
        private Vector[,] LineSeqFaultCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage,
           Vector[] loadCurrent, float faultLocation, FaultType fltType, FaultElement fltElement)
        {
            // Rows follow the three columns of seqNodeVoltage. Columns 0 to 4 are the five relay
            // positions, in the order RelayCurrent reads them. Row 0 comes from vizCal.Current on
            // two node-voltage pairs, and rows 1 and 2 come from FaultSeqCurrent between node
            // pairs.
            Vector[,] LineSeqFltCurr = new Vector[3, 5];
            Vector[] Current;
            // Holds two node-voltage pairs, V[0]/V[1] and V[2]/V[3], for the two-branch Current
            // call, which fills two columns of row 0 at a time.
            Vector[] V = new Vector[4];

            // The first half starts from node pairs 0→2 and 0→4, with node 0 used twice.
            V[0] = seqNodeVoltage[0, 0];
            V[1] = seqNodeVoltage[2, 0];
            V[2] = seqNodeVoltage[0, 0];
            V[3] = seqNodeVoltage[4, 0];

            // Each branch sets the length fraction for the first half. LINE3 and LINE1 before the
            // tap use faultLocation, and the other cases use tapPosition.
            if (fltElement == FaultElement.LINE3)
            {
                Current = vizCal.Current(lineSeqImp, V, faultLocation, 2, 2);
                LineSeqFltCurr[0, 0] = Current[0];
                LineSeqFltCurr[0, 1] = Current[1];
            }
            else if (fltElement == FaultElement.LINE4)
            {
                Current = vizCal.Current(lineSeqImp, V, tapPosition, 2, 2);
                LineSeqFltCurr[0, 0] = Current[0];
                LineSeqFltCurr[0, 1] = Current[1];
            }
            else if (fltElement == FaultElement.LINE2 || (fltElement == FaultElement.LINE1 && faultLocation == tapPosition))
            {
                V[1] = seqNodeVoltage[3, 0];
                Current = vizCal.Current(lineSeqImp, V, tapPosition, 2, 2);
                LineSeqFltCurr[0, 0] = Current[0];
                LineSeqFltCurr[0, 1] = Current[1];
            }
            else if (fltElement == FaultElement.LINE1 && faultLocation < tapPosition)
            {
                Current = vizCal.Current(lineSeqImp, V, faultLocation, 2, 2);
                LineSeqFltCurr[0, 0] = Current[0];
                LineSeqFltCurr[0, 1] = Current[1];
            }
            else
            {
                Current = vizCal.Current(lineSeqImp, V, tapPosition, 2, 2);
                LineSeqFltCurr[0, 0] = Current[0];
                LineSeqFltCurr[0, 1] = Current[1];
            }

            // The second half uses node pairs 3→1 and V[2]→1. V[2] and the remaining fraction are
            // chosen per branch, for example tapPosition 0.4 gives 1 − 0.4 = 0.6.
            V[0] = seqNodeVoltage[3, 0];
            V[1] = seqNodeVoltage[1, 0];

            V[3] = seqNodeVoltage[1, 0];

            // Column 4, relay E, comes from FaultSeqCurrent between node 6 and node 5 or 4. For
            // LINE2 and LINE1 at the tap it comes from node 2, with impedance [3,3] for LINE2 and
            // [3,1] otherwise.
            if (fltElement == FaultElement.LINE3)
            {
                V[2] = seqNodeVoltage[5, 0];
                Current = vizCal.Current(lineSeqImp, V, 1 - tapPosition, 2, 2);
                LineSeqFltCurr[0, 2] = Current[0];
                LineSeqFltCurr[0, 3] = Current[1];
                LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 0],
                    seqNodeVoltage[5, 0],
                    lineSeqImp[3, 1]);
            }
            else if (fltElement == FaultElement.LINE4)
            {
                V[2] = seqNodeVoltage[5, 0];
                // For LINE4 the second half runs over 1 − faultLocation rather than 1 −
                // tapPosition.
                Current = vizCal.Current(lineSeqImp, V, 1 - faultLocation, 2, 2);
                LineSeqFltCurr[0, 2] = Current[0];
                LineSeqFltCurr[0, 3] = Current[1];
                LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 0],
                    seqNodeVoltage[4, 0],
                    lineSeqImp[3, 1]);
            }
            else if (fltElement == FaultElement.LINE2 || (fltElement == FaultElement.LINE1 && faultLocation == tapPosition))
            {
                V[2] = seqNodeVoltage[4, 0];
                Current = vizCal.Current(lineSeqImp, V, 1 - tapPosition, 2, 2);
                LineSeqFltCurr[0, 2] = Current[0];
                LineSeqFltCurr[0, 3] = Current[1];

                if (fltElement == FaultElement.LINE2)
                    LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 0],
                        seqNodeVoltage[5, 0],
                        lineSeqImp[3, 3]);
                else
                    LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 0],
                        seqNodeVoltage[4, 0],
                        lineSeqImp[3, 1]);
            }
            else if (fltElement == FaultElement.LINE1 && faultLocation < tapPosition)
            {
                V[2] = seqNodeVoltage[5, 0];
                Current = vizCal.Current(lineSeqImp, V, 1 - tapPosition, 2, 2);
                LineSeqFltCurr[0, 2] = Current[0];
                LineSeqFltCurr[0, 3] = Current[1];
                LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 0],
                    seqNodeVoltage[5, 0],
                    lineSeqImp[3, 1]);
            }
            else
            {
                V[2] = seqNodeVoltage[5, 0];
                Current = vizCal.Current(lineSeqImp, V, 1 - faultLocation, 2, 2);
                LineSeqFltCurr[0, 2] = Current[0];
                LineSeqFltCurr[0, 3] = Current[1];
                LineSeqFltCurr[0, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 0],
                    seqNodeVoltage[4, 0],
                    lineSeqImp[3, 1]);
            }

            // Rows 1 and 2 use the same node pairs and impedance entries as each other in every
            // branch. LINE3 and LINE1 before the tap share one set of pairs and impedances.
            if (fltElement == FaultElement.LINE3)
            {
                LineSeqFltCurr[1, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[2, 1],
                    lineSeqImp[0, 2]);
                LineSeqFltCurr[1, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[1, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[4, 1],
                    lineSeqImp[1, 2]);
                LineSeqFltCurr[1, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[1, 8]);
                LineSeqFltCurr[1, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 1],
                    seqNodeVoltage[5, 1],
                    lineSeqImp[3, 0]);

                LineSeqFltCurr[2, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[2, 2],
                    lineSeqImp[0, 2]);
                LineSeqFltCurr[2, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[2, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[4, 2],
                    lineSeqImp[1, 2]);
                LineSeqFltCurr[2, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[1, 8]);
                LineSeqFltCurr[2, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 2],
                    seqNodeVoltage[5, 2],
                    lineSeqImp[3, 0]);
            }
            else if (fltElement == FaultElement.LINE2 || (fltElement == FaultElement.LINE1 && faultLocation == tapPosition))
            {
                LineSeqFltCurr[1, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[3, 1],
                    lineSeqImp[0, 6]);
                LineSeqFltCurr[1, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[1, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[4, 1],
                    lineSeqImp[1, 6]);
                LineSeqFltCurr[1, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[4, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[1, 8]);

                LineSeqFltCurr[2, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[3, 2],
                    lineSeqImp[0, 6]);
                LineSeqFltCurr[2, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[2, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[4, 2],
                    lineSeqImp[1, 6]);
                LineSeqFltCurr[2, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[4, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[1, 8]);

                // For LINE2, relay E current flows between nodes 2 and 5 with impedance [3,2]. For
                // LINE1 at the tap it flows between nodes 2 and 4 with [3,0].
                if (fltElement == FaultElement.LINE2)
                {
                    LineSeqFltCurr[1, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 1],
                        seqNodeVoltage[5, 1],
                        lineSeqImp[3, 2]);
                    LineSeqFltCurr[2, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 2],
                        seqNodeVoltage[5, 2],
                        lineSeqImp[3, 2]);
                }
                else
                {
                    LineSeqFltCurr[1, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 1],
                        seqNodeVoltage[4, 1],
                        lineSeqImp[3, 0]);
                    LineSeqFltCurr[2, 4] = vizCal.FaultSeqCurrent
                        (seqNodeVoltage[2, 2],
                        seqNodeVoltage[4, 2],
                        lineSeqImp[3, 0]);
                }
            }
            else if (fltElement == FaultElement.LINE1 && faultLocation < tapPosition)
            {
                LineSeqFltCurr[1, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[2, 1],
                    lineSeqImp[0, 2]);
                LineSeqFltCurr[1, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[1, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[4, 1],
                    lineSeqImp[1, 2]);
                LineSeqFltCurr[1, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[1, 8]);
                LineSeqFltCurr[1, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 1],
                    seqNodeVoltage[5, 1],
                    lineSeqImp[3, 0]);

                LineSeqFltCurr[2, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[2, 2],
                    lineSeqImp[0, 2]);
                LineSeqFltCurr[2, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[0, 8]);
                LineSeqFltCurr[2, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[4, 2],
                    lineSeqImp[1, 2]);
                LineSeqFltCurr[2, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[1, 8]);
                LineSeqFltCurr[2, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 2],
                    seqNodeVoltage[5, 2],
                    lineSeqImp[3, 0]);
            }
            else
            {
                LineSeqFltCurr[1, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[2, 1],
                    lineSeqImp[0, 6]);
                LineSeqFltCurr[1, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[0, 4]);
                LineSeqFltCurr[1, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 1],
                    seqNodeVoltage[4, 1],
                    lineSeqImp[1, 6]);
                LineSeqFltCurr[1, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[1, 4]);
                LineSeqFltCurr[1, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 1],
                    seqNodeVoltage[4, 1],
                    lineSeqImp[3, 0]);

                LineSeqFltCurr[2, 0] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[2, 2],
                    lineSeqImp[0, 6]);
                LineSeqFltCurr[2, 2] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[3, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[0, 4]);
                LineSeqFltCurr[2, 1] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[0, 2],
                    seqNodeVoltage[4, 2],
                    lineSeqImp[1, 6]);
                LineSeqFltCurr[2, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[5, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[1, 4]);
                LineSeqFltCurr[2, 4] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[6, 2],
                    seqNodeVoltage[4, 2],
                    lineSeqImp[3, 0]);
            }

            // Load current is added to row 1 only, while rows 0 and 2 stay pure fault quantities.
            // Columns 0, 1, 2 and 4 add load slots 0, 1, POS and 2, and column 3 subtracts slot 3.
            LineSeqFltCurr[1, 0] = vizCal.TotalCurrent
                (LineSeqFltCurr[1, 0], loadCurrent[0], 1);

            LineSeqFltCurr[1, 1] = vizCal.TotalCurrent
                (LineSeqFltCurr[1, 1], loadCurrent[1], 1);

            //CX=CR+RA
            LineSeqFltCurr[1, 2] = vizCal.TotalCurrent
                (LineSeqFltCurr[1, 2], loadCurrent[(int)Sequence.POS], 1);

            //DX=DR-RA
            LineSeqFltCurr[1, 3] = vizCal.TotalCurrent
               (LineSeqFltCurr[1, 3], loadCurrent[3], -1);

            //CX=CR+RA
            LineSeqFltCurr[1, 4] = vizCal.TotalCurrent
               (LineSeqFltCurr[1, 4], loadCurrent[2], 1);

            // The caller passes the returned matrix to RelayCurrent.
            return LineSeqFltCurr;
        }

        /// <summary>
        /// When fault ocures on BUSC and BUSD this will calculates sequnce fault current
        /// </summary>
        /// <param name="lineSeqImp"></param>
        /// <param name="seqNodeVoltage"></param>
        /// <param name="loadCurrent"></param>
        /// <param name="tapPostion"></param>
        /// <param name="fltType"></param>
        /// <returns></returns>
        private Vector[,] BusFaultSeqCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, Vector[] loadCurrent, float tapPostion, FaultType fltType)
        {
            // Same 3×5 layout as LineSeqFaultCurrent, but for bus-side elements, so no branch on
            // fault location is needed.
            Vector[,] BusFltSeqCurr = new Vector[3, 5];
            Vector[] Current;
            Vector[] V = new Vector[4];

            // The first half uses node pairs 0→3 and 0→4 over the tap fraction.
            V[0] = seqNodeVoltage[0, 0];
            V[1] = seqNodeVoltage[3, 0];

            V[2] = seqNodeVoltage[0, 0];
            V[3] = seqNodeVoltage[4, 0];

            Current = vizCal.Current(lineSeqImp, V, tapPostion, 2, 2);
            BusFltSeqCurr[0, 0] = Current[0];
            BusFltSeqCurr[0, 1] = Current[1];

            // Relay position 2 shares the row-0 current of position 0.
            BusFltSeqCurr[0, 2] = BusFltSeqCurr[0, 0];

            // The second half uses pairs 3→1 and 4→1 over 1 − tap. Only the second returned
            // current is kept, in column 3.
            V[0] = seqNodeVoltage[3, 0];
            V[1] = seqNodeVoltage[1, 0];

            V[2] = seqNodeVoltage[4, 0];
            V[3] = seqNodeVoltage[1, 0];


            Current = vizCal.Current(lineSeqImp, V, 1 - tapPostion, 2, 2);
            BusFltSeqCurr[0, 3] = Current[1];

            // Uses a four-argument FaultSeqCurrent overload with an extra argument of 1, between
            // nodes 2 and 4.
            BusFltSeqCurr[0, 4] = vizCal.FaultSeqCurrent
                (seqNodeVoltage[2, 0],
                seqNodeVoltage[4, 0],
                1,
                lineSeqImp[3, 1]);

            // Column 2 of rows 1 and 2 is not computed here. It is copied from column 0 further
            // down.
            BusFltSeqCurr[1, 0] = vizCal.FaultSeqCurrent
                (seqNodeVoltage[0, 1],
                seqNodeVoltage[3, 1],
                lineSeqImp[0, 6]);
            BusFltSeqCurr[1, 1] = vizCal.FaultSeqCurrent
                   (seqNodeVoltage[0, 1],
                   seqNodeVoltage[4, 1],
                   lineSeqImp[1, 6]);
            BusFltSeqCurr[1, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[4, 1],
                    seqNodeVoltage[1, 1],
                    lineSeqImp[1, 8]);
            BusFltSeqCurr[1, 4] = vizCal.FaultSeqCurrent
                (seqNodeVoltage[2, 1],
                seqNodeVoltage[4, 1],
                lineSeqImp[3, 0]);

            BusFltSeqCurr[2, 0] = vizCal.FaultSeqCurrent
                (seqNodeVoltage[0, 2],
                 seqNodeVoltage[3, 2],
                 lineSeqImp[0, 6]);
            BusFltSeqCurr[2, 1] = vizCal.FaultSeqCurrent
                   (seqNodeVoltage[0, 2],
                   seqNodeVoltage[4, 2],
                   lineSeqImp[1, 6]);
            BusFltSeqCurr[2, 3] = vizCal.FaultSeqCurrent
                    (seqNodeVoltage[4, 2],
                    seqNodeVoltage[1, 2],
                    lineSeqImp[1, 8]);
            BusFltSeqCurr[2, 4] = vizCal.FaultSeqCurrent
                (seqNodeVoltage[2, 2],
                seqNodeVoltage[4, 2],
                lineSeqImp[3, 0]);

            // The copy must come before the load sums. Column 2 then receives the pure fault
            // current plus the POS-slot load, while column 0 receives slot 0, so neither load is
            // counted twice.
            BusFltSeqCurr[1, 2] = BusFltSeqCurr[1, 0];
            BusFltSeqCurr[2, 2] = BusFltSeqCurr[2, 0];

            // As in LineSeqFaultCurrent, load current affects only row 1, and column 3 subtracts
            // the derived slot-3 current.
            BusFltSeqCurr[1, 0] = vizCal.TotalCurrent(BusFltSeqCurr[1, 0], loadCurrent[0], 1);
            BusFltSeqCurr[1, 1] = vizCal.TotalCurrent(BusFltSeqCurr[1, 1], loadCurrent[1], 1);
            //CX=CR+RA
            BusFltSeqCurr[1, 2] = vizCal.TotalCurrent(BusFltSeqCurr[1, 2], loadCurrent[(int)Sequence.POS], 1);

            //DX=DR-RA
            BusFltSeqCurr[1, 3] = vizCal.TotalCurrent(BusFltSeqCurr[1, 3], loadCurrent[3], -1);

            //CX=CR+RA
            BusFltSeqCurr[1, 4] = vizCal.TotalCurrent(BusFltSeqCurr[1, 4], loadCurrent[2], 1);

            return BusFltSeqCurr;
        }

        /// <summary>
        /// Set applicable col for fault element
        /// </summary>
        private void SetColsOrRows()
        {
            // Sets matrixElement, the diagonal index read by InitializeMember, and three identical
            // seqMatrixCols entries for SeqVoltage. An element with no case keeps the previous
            // values.
            switch (SelectedFaultElement)
            {
                case FaultElement.LINE1:
                    // LINE1 at or beyond the tap uses node 3, and LINE1 before the tap uses node
                    // 2, again by exact float comparison.
                    if (faultLocation == tapPosition)
                    {
                        matrixElement = 3;
                        seqMatrixCols[0] = (int)MatrixCols.THREE;
                        seqMatrixCols[1] = (int)MatrixCols.THREE;
                        seqMatrixCols[2] = (int)MatrixCols.THREE;
                    }
                    else if (faultLocation < tapPosition)
                    {
                        matrixElement = 2;
                        seqMatrixCols[0] = (int)MatrixCols.TWO;
                        seqMatrixCols[1] = (int)MatrixCols.TWO;
                        seqMatrixCols[2] = (int)MatrixCols.TWO;
                    }
                    else
                    {
                        matrixElement = 3;
                        seqMatrixCols[0] = (int)MatrixCols.THREE;
                        seqMatrixCols[1] = (int)MatrixCols.THREE;
                        seqMatrixCols[2] = (int)MatrixCols.THREE;
                    }
                    break;
                case FaultElement.LINE3:
                    matrixElement = 4;
                    seqMatrixCols[0] = (int)MatrixCols.FOUR;
                    seqMatrixCols[1] = (int)MatrixCols.FOUR;
                    seqMatrixCols[2] = (int)MatrixCols.FOUR;
                    break;
                // LINE4 and LINE2 both map to node 5.
                case FaultElement.LINE4:
                    matrixElement = 5;
                    seqMatrixCols[0] = (int)MatrixCols.FIVE;
                    seqMatrixCols[1] = (int)MatrixCols.FIVE;
                    seqMatrixCols[2] = (int)MatrixCols.FIVE;
                    break;
                case FaultElement.LINE2:
                    matrixElement = 5;
                    seqMatrixCols[0] = (int)MatrixCols.FIVE;
                    seqMatrixCols[1] = (int)MatrixCols.FIVE;
                    seqMatrixCols[2] = (int)MatrixCols.FIVE;
                    break;
                // Bus A side of LINE1 and bus B side of LINE2 share node 0, and the next case
                // pairs node 1 for LINE2 at bus A with LINE4 at bus B.
                case FaultElement.LINE1_RightSide_BUSA:
                case FaultElement.LINE2_RightSide_BUSB:
                    matrixElement = 0;
                    seqMatrixCols[0] = (int)MatrixCols.ZERO;
                    seqMatrixCols[1] = (int)MatrixCols.ZERO;
                    seqMatrixCols[2] = (int)MatrixCols.ZERO;
                    break;
                case FaultElement.LINE2_RightSide_BUSA:
                case FaultElement.LINE4_RightSide_BUSB:
                    matrixElement = 1;
                    seqMatrixCols[0] = (int)MatrixCols.ONE;
                    seqMatrixCols[1] = (int)MatrixCols.ONE;
                    seqMatrixCols[2] = (int)MatrixCols.ONE;
                    break;
                // Bus A side of LINE3 maps to node 2, and bus B side of LINE3 to node 4, the same
                // node as a LINE3 fault.
                case FaultElement.LINE3_RightSide_BUSA:
                    matrixElement = 2;
                    seqMatrixCols[0] = (int)MatrixCols.TWO;
                    seqMatrixCols[1] = (int)MatrixCols.TWO;
                    seqMatrixCols[2] = (int)MatrixCols.TWO;
                    break;
                case FaultElement.LINE3_RightSide_BUSB:
                    matrixElement = 4;
                    seqMatrixCols[0] = (int)MatrixCols.FOUR;
                    seqMatrixCols[1] = (int)MatrixCols.FOUR;
                    seqMatrixCols[2] = (int)MatrixCols.FOUR;
                    break;
            }
        }

        /// <summary>
        /// Fault On element LINE1,LINE2,LINE3,LINE4,RightSideOfA,
        /// RightSideOfB and calculate Relay current and Relay Voltage 
        /// </summary>
        private void SequenceFault(FaultType faultType)
        {
            // Each fault type uses its own TotalSeqFaultImpedance overload, then runs the same
            // four steps: solve node voltages, build sequence currents, derive relay currents, and
            // derive relay voltages. Line elements pass faultLocation, and bus-side elements pass
            // 1 in its place.
            FaultType fltType = faultType;
            switch (fltType)
            {
                case FaultType.PhaseToNeutral:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.LINE1:
                        case FaultElement.LINE2:
                        case FaultElement.LINE3:
                        case FaultElement.LINE4:
                            // Phase-to-neutral combines the zero- and positive-sequence
                            // driving-point impedances with the ground fault impedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            // loadFaultV and seqMatrixCols from the earlier steps drive the solve,
                            // which returns voltages per node with three sequence columns.
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToNeutral, SelectedFaultElement);
                            // RelayCurrent only reads relaySeqCurrent, so its place before the
                            // voltage step does not affect seqThreePhVoltage.
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, faultLocation, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.LINE1_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSA:
                        case FaultElement.LINE3_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSB:
                        case FaultElement.LINE4_RightSide_BUSB:
                        case FaultElement.LINE3_RightSide_BUSB:
                            // Bus-side faults take their sequence currents from
                            // BusFaultSeqCurrent, which depends only on the tap position.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToNeutral);
                            RelayCurrent(relaySeqCurrent);
                            // A fault-location argument of 1 is passed for bus-side elements, in
                            // place of faultLocation.
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.LINE1:
                        case FaultElement.LINE2:
                        case FaultElement.LINE3:
                        case FaultElement.LINE4:
                            // Phase-to-phase uses the positive-sequence impedance, the phase fault
                            // impedance and the factor 2. The zero-sequence impedance is not used.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhase, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, faultLocation, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.LINE1_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSA:
                        case FaultElement.LINE3_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSB:
                        case FaultElement.LINE4_RightSide_BUSB:
                        case FaultElement.LINE1_RightSide_BUSB:
                        case FaultElement.LINE3_RightSide_BUSB:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToPhase);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.PhaseToPhaseToNeutral:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.LINE1:
                        case FaultElement.LINE2:
                        case FaultElement.LINE3:
                        case FaultElement.LINE4:
                            // Phase-to-phase-to-neutral uses zero- and positive-sequence
                            // impedances together with both fault impedances.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhaseToNeutral, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, faultLocation, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.LINE1_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSA:
                        case FaultElement.LINE3_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSB:
                        case FaultElement.LINE4_RightSide_BUSB:
                        case FaultElement.LINE1_RightSide_BUSB:
                        case FaultElement.LINE3_RightSide_BUSB:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToPhaseToNeutral);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
                case FaultType.ThreePhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.LINE1:
                        case FaultElement.LINE2:
                        case FaultElement.LINE3:
                        case FaultElement.LINE4:
                            // Three-phase uses only the positive-sequence impedance plus the fault
                            // impedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.ThreePhase, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, faultLocation, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                        case FaultElement.LINE1_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSA:
                        case FaultElement.LINE3_RightSide_BUSA:
                        case FaultElement.LINE2_RightSide_BUSB:
                        case FaultElement.LINE4_RightSide_BUSB:
                        case FaultElement.LINE1_RightSide_BUSB:
                        case FaultElement.LINE3_RightSide_BUSB:
                            // The bus-side three-phase path repeats the line path but takes its
                            // currents from BusFaultSeqCurrent and passes a fault location of 1.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.ThreePhase);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1, Configuration.ParallelLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
            }
        }
        #endregion 
    }
}
