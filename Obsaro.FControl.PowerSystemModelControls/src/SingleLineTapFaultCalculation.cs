/*
 * Runs a fault study on a single line with a tap. It first solves a two-loop load flow from the
 * source and line sequence impedances, then finds the bus load voltages and the pre-fault voltage
 * at the selected fault element. From those it computes the sequence node voltages and the relay
 * currents and voltages for the chosen fault type, and writes the results into the model data. The
 * steps share state through fields, so CalculateFault fixes their order: each method reads what
 * the one before it wrote. Results for buses C, D and E are reported under indices 0, 1 and 2 on
 * both the load-flow and relay tabs.
 */
using System;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// This class will take Load Flow, Generator  Fault Type,Relay Element, 
    /// Fault result, source impedance,line impedance as input and using mathematical 
    /// calculation it will find the result in term of Relay current,relay voltage.
    /// </summary>   
    public class SingleLineTapFaultCalculation : SingleLineMatrix
    {
        /// <summary>
        /// Sequence and phase results for bus E. RelayCurrent and RelayVoltage fill these from
        /// column 2 of the relay sequence matrices, and DisplayOnRelayTab reports them under index
        /// 2.
        /// </summary>
        private Vector[,] relayESeqCurrent;
        private Vector[,] relayESeqVoltage;
        private Vector[,] relayESrcCurrent;
        private Vector[,] relayESrcVoltage;
        /// <summary>
        /// Load voltage at bus E, taken from the third source voltage, loadCurrent[1] and
        /// sourceSeqImp[2, 0]. It feeds load-flow index 2 and Load2 faults.
        /// </summary>
        private Vector busLoadVoltageE;
        /// <summary>
        /// Current of the branch shared by both loops. It is the combined loop currents multiplied
        /// by -1, and ends up as loadCurrent[2].
        /// </summary>
        private Vector loadCurrentDT;
        /// <summary>
        /// Writes load-flow and relay results into the model data passed with each call.
        /// </summary>
        FaultCalculationResult _faultCalcResult;

        /// <summary>
        /// Creates the fault calculation for the given power system model data.
        /// </summary>
        /// <param name="psmDataObj">Power system model data.</param>
        public SingleLineTapFaultCalculation(PSMDataObject psmDataObj)
            : base(psmDataObj)
        {
            // These helpers are created here because every calculation step below calls them, and
            // none of the steps creates its own.
            conversion = new Conversion();
            vizCal = new VizCalculation();
            _faultCalcResult = new FaultCalculationResult();
        }

        /// <summary>
        /// It calculates Load Flow and the selected fault type and fills the results into the model data.
        /// </summary>     
        public PSMDataObject CalculateFault()
        {
            // The order is required. InitializeMember reads IncidenceMatrix and the sequence
            // impedance matrices. CalculateCurrent produces loadCurrent, which CalculateVoltage
            // needs for the bus voltages and loadFaultV. SequenceFault reads all of these.
            InitializePrimitiveMatrices();
            InitializeMember();
            CalculateCurrent();
            CalculateVoltage();
            DisplyOnLoadFlowTab();
            // The stored integer is cast to FaultType. A value with no matching case in
            // SequenceFault leaves the relay fields as they were, and DisplayOnRelayTab still
            // reports them.
            SequenceFault((FaultType)_psmDataObj.faultPS.selectedFaultType);
            DisplayOnRelayTab();
            return _psmDataObj;
        }

        /// <summary>
        /// Prepares the per-run values. It sets the node count, picks the faulted matrix index,
        /// reads the self impedances at that index and builds the two-loop bus voltage matrix.
        /// sourceVoltage must hold at least three polar voltages.
        /// </summary>
        private void InitializeMember()
        {
            // Dimension 1 of the incidence matrix is its column count, used as the node array size
            // for SeqVoltage.
            nodeFVArraySize = (int)IncidenceMatrix.GetLongLength(1); 
            // This must come before the next two lines, because they index with matrixElement. For
            // elements SetColsOrRows does not handle, the previous matrixElement is kept.
            SetColsOrRows();
            // The diagonal entry at the faulted index is the self impedance seen at the fault
            // point; the positive sequence value on the next line is taken the same way.
            zeroSeqImpedance = zeroSeqImpMatrix[matrixElement, matrixElement];
            posSeqImpedance = posSeqImpMatrix[matrixElement, matrixElement];

            //Both the source voltage natural and Symmetrical Component of Voltage are equal. 
            //No change in Symmetrical Component of Voltage, they remain same.
            busVoltage = new Vector[2, 2];

            //converting source voltage from polar to cartesian
            sourceVoltage = conversion.PolarToCartesian(sourceVoltage);

            //creating the bus voltage matrix from source voltage 
            busVoltage[0, 0] = sourceVoltage[0];
            // Row 0 pairs source 0 with source 1, and row 1 pairs source 2 with source 1.
            // CalculateCurrent subtracts column 1 from column 0, so each loop is driven by an
            // outer source minus the middle source. For example, real voltages 1.0, 0.9 and 1.05
            // give loop drives of 0.1 and 0.15.
            busVoltage[0, 1] = sourceVoltage[1];
            busVoltage[1, 0] = sourceVoltage[2];
            // busVoltage keeps the Cartesian values. sourceVoltage is converted back to polar
            // right after, so later methods see it in polar form.
            busVoltage[1, 1] = sourceVoltage[1];

            //converting source voltage from cartesian to polar 
            sourceVoltage = conversion.CartesianToPolar(sourceVoltage);
        }

        /// <summary>
        /// Calculates Current-Load Flow and Fault condition.
        /// Uses Series connected bus voltage theoram on a two bus system.
        /// </summary>
        private void CalculateCurrent()
        {
            //To calculate the load flow, check the node count greater than 3. 
            //If node count is greater than 3, it means there are more than two bus, i.e. load flow exists.
            //If load flow does not exists, initialize loadcurrent[0], loadcurrent[1], loadcurrent[2] with 0.
            isLoadFlow = IsLoadFlowExists();
            if (isLoadFlow)
            {
                //Based on incidence matrix calculate the impedance.
                //For example in two bus system, impedance will be equal to zGeneratorsequenceImpedanceCartesian[0, 0] 
                //+ zGeneratorsequenceImpedanceCartesian[1, 0] + zLineSequenceImpedanceCartesian[0, 0]
                lineSeqImp = _matrixObj.PolarToCartesian(lineSeqImp);
                // Both impedance sets are made Cartesian so that VectorCalculation.Add can sum
                // them. They are converted back to polar further down, so these fields stay polar
                // for CalculateVoltage and SequenceFault.
                sourceSeqImp = _matrixObj.PolarToCartesian(sourceSeqImp);

                // Self impedance of loop 1: source 0, the middle source and line element [0, 0].
                Vector one = VectorCalculation.Add(sourceSeqImp[0, 0], sourceSeqImp[1, 0], lineSeqImp[0, 0]);
                // Mutual impedance of the two loops: the middle source plus lineSeqImp[0, 8]. This
                // is why it fills both off-diagonal cells and is also added into loop 2's self
                // impedance.
                Vector two = VectorCalculation.Add(sourceSeqImp[1, 0], lineSeqImp[0, 8]);
                // Self impedance of loop 2: the middle source, source 2 and line element [1, 0].
                // The next line adds the shared element [0, 8].
                Vector three = VectorCalculation.Add(sourceSeqImp[1, 0], sourceSeqImp[2, 0], lineSeqImp[1, 0]);
                three = VectorCalculation.Add(three, lineSeqImp[0, 8]);

                // Converting back here keeps lineSeqImp and sourceSeqImp polar for later methods,
                // which index the same arrays.
                lineSeqImp = _matrixObj.CartesianToPolar(lineSeqImp);
                sourceSeqImp = _matrixObj.CartesianToPolar(sourceSeqImp);

                Vector[] loadCurrentTemp; //Temporary stores the first two load flow current

                // Symmetric 2x2 mesh impedance matrix, with the loop self impedances on the
                // diagonal and the shared impedance off it.
                Vector[,] impedanceMatrix = new Vector[2, 2];
                impedanceMatrix[0, 0] = one;
                impedanceMatrix[0, 1] = two;
                impedanceMatrix[1, 0] = two;
                impedanceMatrix[1, 1] = three;

                // Converted to polar before Inverse and MulMatrix, matching the polar voltage
                // differences it is multiplied with.
                impedanceMatrix = _matrixObj.CartesianToPolar(impedanceMatrix);

                //inverse of the impedance matrix
                impedanceMatrix = _matrixObj.Inverse(impedanceMatrix);

                //multiplication of impedance matrix inverse and busVoltage to get the load current
                Vector[] busVoltageDiff = new Vector[2]; //Difference of bus voltages
                // MulMatrix takes a column matrix, so the two voltage differences are copied into
                // a 2x1 array.
                Vector[,] busVoltageDiffMatrix = new Vector[2, 1];

                int rowCount;

                //subtraction of each element of busOneLoadVoltage,busTwoLoadVoltage,busThreeLoadVoltage to
                //get difference of bus voltages
                for (rowCount = 0; rowCount < 2; rowCount++)
                    busVoltageDiff[rowCount] = VectorCalculation.Substract(busVoltage[rowCount, 0], busVoltage[rowCount, 1]);

                //converting bus voltage from cartesian to polar
                busVoltageDiff = conversion.CartesianToPolar(busVoltageDiff);

                // The bound is the row count of the inverted matrix, which is 2 and matches the
                // length of busVoltageDiff.
                for (rowCount = 0; rowCount < impedanceMatrix.GetLength(0); rowCount++)
                    busVoltageDiffMatrix[rowCount, 0] = busVoltageDiff[rowCount];

                // Loop currents are the inverse impedance times the voltage differences. If the
                // inverse were diagonal with 0.5 and 0.333 and the differences were 0.1 and 0.15,
                // both currents would be 0.05.
                Vector[,] loadCurrentTemp2 = _matrixObj.MulMatrix(impedanceMatrix, busVoltageDiffMatrix);

                loadCurrent = new Vector[2];
                for (int r = 0; r < 2; r++)
                {
                    loadCurrent[r] = loadCurrentTemp2[r, 0];
                }
                // loadCurrentTemp keeps a reference to the two-element array. Reassigning
                // loadCurrent to a new three-element array does not affect it, so both loop
                // currents can be copied across.
                loadCurrentTemp = loadCurrent;
                // Combines the two loop currents with factor 1, then multiplies by -1. The result
                // is the current CalculateVoltage pairs with the middle source impedance.
                loadCurrentDT = vizCal.TotalCurrent(loadCurrent[0], loadCurrent[1], 1);
                loadCurrentDT = VectorCalculation.Multiply(-1, loadCurrentDT);
                // Final layout: [0] is loop 1 (bus C), [1] is loop 2 (bus E), [2] is the middle
                // branch (bus D). Later methods rely on this 0, 2, 1 mapping for C, D and E.
                loadCurrent = new Vector[3];
                for (int a = 0; a < 2; a++)
                {
                    loadCurrent[a] = loadCurrentTemp[a];
                }
                loadCurrent[2] = loadCurrentDT;
            }

            else
            {
                // All three entries are still created, because CalculateVoltage,
                // DisplyOnLoadFlowTab and the fault current methods index 0 to 2 without checking.
                loadCurrent = new Vector[3];
                loadCurrent[0] = new Vector(0, 0);
                loadCurrent[1] = new Vector(0, 0);
                loadCurrent[2] = new Vector(0, 0);
            }
        }

        /// <summary>
        /// <para>it calculates the BusLoadVoltage,Fault Bus LoadVoltage /Fault Bus Voltage/system voltage and 
        /// Fault line LoadVoltage based on different condition.</para>
        /// </summary>

        private void CalculateVoltage()
        {

            //BusloadVoltage at bus A
            busLoadVoltageC = vizCal.BusloadVoltage(sourceVoltage[0], loadCurrent[0], sourceSeqImp[0, 0]);   //Passing source voltage in cartisian      
            //BusloadVoltage at bus B
            busLoadVoltageD = vizCal.BusloadVoltage(sourceVoltage[1], loadCurrent[2], sourceSeqImp[1, 0]);
            // BusloadVoltage at bus 3
            busLoadVoltageE = vizCal.BusloadVoltage(sourceVoltage[2], loadCurrent[1], sourceSeqImp[2, 0]);

            //To calculate the load flow, check the node count greater than 3. 
            //If node count is greater than 3, it means there are more than two bus, i.e. load flow exists.
            //If load flow does not exists, loadFaultV will be equal to sourceVoltage. 
            isLoadFlow = IsLoadFlowExists();
            // With load flow, the pre-fault voltage depends on the element. InLine, Source1, Load
            // and InThreeWinding leave loadFaultV as it was before this call.
            if (isLoadFlow)
            {
                switch (SelectedFaultElement)
                {
                    case FaultElement.InLine:
                    case FaultElement.Source1:
                    case FaultElement.Load:
                        break;
                    //1.calculate the voltage of one end of the line,its load voltage is taken to calculate the other end of line 
                    case FaultElement.Line1LeftTwoWindingTransformer:
                        // Voltage at the line node is reached from the bus C load voltage, using
                        // the current through that bus and the line element. The pairs are C with
                        // loadCurrent[0], D with loadCurrent[2], and E with loadCurrent[1].
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[0], lineSeqImp[0, 2]);
                        break;
                    case FaultElement.Line1RightTwoWindingTransformer:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageD, loadCurrent[2], lineSeqImp[0, 4]);
                        break;
                    case FaultElement.Line2:
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageE, loadCurrent[1], lineSeqImp[1, 2]);
                        break;

                    //2. Voltage at each node of the bus bar is equal to bus bar fault location voltage.
                    case FaultElement.Bus1:
                        // A bus fault takes the bus load voltage directly. The ref overload then
                        // converts loadFaultV to polar in place, while the VoltageAtNode results
                        // above are stored as returned.
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Bus2:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Load2:
                        loadFaultV = busLoadVoltageE;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;

                    //3. calculate the voltage of one end of the line, its load voltage is taken to calculate the other end of line
                    case FaultElement.Generator1:
                        // Generator1 is reached from bus C, like Line1LeftTwoWindingTransformer,
                        // but through line element [0, 6].
                        loadFaultV = vizCal.VoltageAtNode(busLoadVoltageC, loadCurrent[0], lineSeqImp[0, 6]);
                        break;

                    //4.voltage at each node of the bus bar is equal to bus bar fault location voltage
                    case FaultElement.OutofThreeWinding:
                        // OutofThreeWinding shares bus C's voltage with Bus1, and Generator2 below
                        // shares bus D's voltage with Bus2. SetColsOrRows gives each pair the same
                        // matrix index.
                        loadFaultV = busLoadVoltageC;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.Generator2:
                        loadFaultV = busLoadVoltageD;
                        conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
                        break;
                    case FaultElement.InThreeWinding:
                        break;
                }
            }

            else
            {
                // Without load flow, the pre-fault voltage is the system voltage, converted to
                // polar in place like the bus cases.
                loadFaultV = systemVoltage;
                conversion.CartesianToPolar(loadFaultV, ref loadFaultV);
            }
        }


        /// <summary>
        /// To calculate the LoadCurrent and LoadVoltage
        /// </summary>
        private void DisplyOnLoadFlowTab()
        {
            // Each bus is converted from sequence to phase quantities with SeqToPhaseMatrix. Index
            // 0 is C with loadCurrent[0], index 1 is D with loadCurrent[2], and index 2 is E with
            // loadCurrent[1]. relayLoadCurrent and relayLoadVoltage are reused, so each fill call
            // must run before the next overwrite.
            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[0], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageC, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 0, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[2], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageD, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 1, _psmDataObj);

            relayLoadCurrent = vizCal.LoadCurrent(loadCurrent[1], SeqToPhaseMatrix, 1);
            relayLoadVoltage = vizCal.LoadVoltage(busLoadVoltageE, SeqToPhaseMatrix);
            _faultCalcResult.FillLoadFlowData(relayLoadCurrent, relayLoadVoltage, 2, _psmDataObj);
        }

        /// <summary>
        /// Reports the C, D and E relay matrices under indices 0, 1 and 2. These hold the current
        /// fault only after SequenceFault has run RelayCurrent and RelayVoltage.
        /// </summary>
        private void DisplayOnRelayTab()
        {
            _faultCalcResult.FillRelayData(relayCSeqCurrent, relayCSeqVoltage, relayCSrcCurrent, relayCSrcVoltage, 0, _psmDataObj);
            _faultCalcResult.FillRelayData(relayDSeqCurrent, relayDSeqVoltage, relayDSrcCurrent, relayDSrcVoltage, 1, _psmDataObj);
            _faultCalcResult.FillRelayData(relayESeqCurrent, relayESeqVoltage, relayESrcCurrent, relayESrcVoltage, 2, _psmDataObj);
        }


        /// <summary>
        /// Splits the 3x3 sequence current into one matrix per bus, by column 0, 1 or 2. It then
        /// turns each into phase currents as SeqToPhaseMatrix times the sequence matrix.
        /// </summary>
        private void RelayCurrent(Vector[,] seq3PhCurrent)
        {
            //creating different seqence current matrix for three buses 
            relayCSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 0);
            // Bus D is taken with sign -1, the same factor the fault current methods use when
            // adding load current at D.
            relayDSeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, -1, 1);
            relayESeqCurrent = vizMatrix.RelayMatrix(seq3PhCurrent, 1, 2);
            //multiplying each seq current matrix with seqtophase matrix to generate source current for different buses
            relayCSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqCurrent);
            relayDSrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqCurrent);
            relayESrcCurrent = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayESeqCurrent);
        }

        /// <summary>
        /// Same split and phase conversion as RelayCurrent, but every bus, D included, is taken
        /// with sign 1.
        /// </summary>
        private void RelayVoltage(Vector[,] seq3PhVoltage)
        {
            relayCSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 0);
            relayDSeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 1);
            relayESeqVoltage = vizMatrix.RelayMatrix(seq3PhVoltage, 1, 2);
            relayCSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayCSeqVoltage);
            relayDSrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayDSeqVoltage);
            relayESrcVoltage = _matrixObj.MulMatrix(SeqToPhaseMatrix, relayESeqVoltage);

        }
        /// <summary>
        /// <para> calculate the sequence fault current through line for different fault.The sequence
        /// fault current is sum of loadcurrent and fault current throuh line </para>
        /// </summary>
        /// <returns>sequence faultCurrent</returns>
        private Vector[,] LineSeqFaultCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage,
            Vector[] loadCurrent, float faultLocation, FaultType fltType, FaultElement fltElement)
        {
            // Rows follow the sequence column of seqNodeVoltage (0, 1, 2), and columns are relay
            // buses C, D and E. Each entry comes from FaultSeqCurrent on two node voltages and one
            // branch impedance. Node rows 0 to 2 are the bus side; rows 3 and 4 are the fault-side
            // nodes.
            Vector[,] relaySeqCurrent = new Vector[3, 3];

            // Row 0 is set only for Line1LeftTwoWindingTransformer,
            // Line1RightTwoWindingTransformer and Line2. Any other element leaves row 0 unset.
            if (fltElement == FaultElement.Line1LeftTwoWindingTransformer)
            {
                relaySeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0],
               seqNodeVoltage[3, 0], lineSeqImp[0, 3]);

                relaySeqCurrent[0, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 0],
                seqNodeVoltage[1, 0], lineSeqImp[0, 9]);

                relaySeqCurrent[0, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 0],
                seqNodeVoltage[4, 0], lineSeqImp[1, 1]);
            }

            else if (fltElement == FaultElement.Line1RightTwoWindingTransformer)
            {
                relaySeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0],
                seqNodeVoltage[3, 0], lineSeqImp[0, 7]);

                relaySeqCurrent[0, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 0],
                seqNodeVoltage[1, 0], lineSeqImp[0, 5]);

                relaySeqCurrent[0, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 0],
                seqNodeVoltage[3, 0], lineSeqImp[1, 1]);
            }

            else if (fltElement == FaultElement.Line2)
            {
                relaySeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0],
               seqNodeVoltage[3, 0], lineSeqImp[0, 7]);

                relaySeqCurrent[0, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 0],
                seqNodeVoltage[1, 0], lineSeqImp[0, 9]);

                relaySeqCurrent[0, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 0],
                seqNodeVoltage[4, 0], lineSeqImp[1, 3]);
            }

            // Rows 1 and 2 have only three branches: Line1LeftTwoWindingTransformer, Line2, and a
            // final else. Line1RightTwoWindingTransformer and every other element take the else
            // branch.
            if (fltElement == FaultElement.Line1LeftTwoWindingTransformer)
            {
                relaySeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1],
                seqNodeVoltage[3, 1], lineSeqImp[0, 2]);

                relaySeqCurrent[1, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 1],
                seqNodeVoltage[1, 1], lineSeqImp[0, 8]);

                relaySeqCurrent[1, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 1],
                seqNodeVoltage[4, 1], lineSeqImp[1, 0]);

                relaySeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2],
                seqNodeVoltage[3, 2], lineSeqImp[0, 2]);

                relaySeqCurrent[2, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 2],
                seqNodeVoltage[1, 2], lineSeqImp[0, 8]);

                relaySeqCurrent[2, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 2],
                seqNodeVoltage[4, 2], lineSeqImp[1, 0]);
            }

            else if (fltElement == FaultElement.Line2)
            {
                relaySeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1],
                seqNodeVoltage[3, 1], lineSeqImp[0, 6]);

                relaySeqCurrent[1, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 1],
                seqNodeVoltage[1, 1], lineSeqImp[0, 8]);

                relaySeqCurrent[1, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 1],
                seqNodeVoltage[4, 1], lineSeqImp[1, 2]);

                relaySeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2],
                seqNodeVoltage[3, 2], lineSeqImp[0, 6]);

                relaySeqCurrent[2, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 2],
                seqNodeVoltage[1, 2], lineSeqImp[0, 8]);

                relaySeqCurrent[2, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 2],
                seqNodeVoltage[4, 2], lineSeqImp[1, 2]);
            }

            else
            {

                // Here bus E's current uses node 3 as the fault side, while D uses node 4 with
                // line element [0, 4].
                relaySeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1],
                seqNodeVoltage[3, 1], lineSeqImp[0, 6]);

                relaySeqCurrent[1, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 1],
                seqNodeVoltage[1, 1], lineSeqImp[0, 4]);

                relaySeqCurrent[1, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 1],
                seqNodeVoltage[3, 1], lineSeqImp[1, 0]);

                relaySeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2],
                seqNodeVoltage[3, 2], lineSeqImp[0, 6]);

                relaySeqCurrent[2, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[4, 2],
                seqNodeVoltage[1, 2], lineSeqImp[0, 4]);

                relaySeqCurrent[2, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 2],
                seqNodeVoltage[3, 2], lineSeqImp[1, 0]);
            }

            //Add the load current to the sequence fault current.      
            relaySeqCurrent[1, 0] = vizCal.TotalCurrent(relaySeqCurrent[1, 0],
                loadCurrent[0], 1);   //At C
            // Load current is added to row 1 only, with loadCurrent indexed 0, 2, 1 for C, D and
            // E. D takes factor -1, which RelayCurrent later matches with its own -1 for D.
            relaySeqCurrent[1, 1] = vizCal.TotalCurrent(relaySeqCurrent[1, 1],
               loadCurrent[2], -1);   //At D
            relaySeqCurrent[1, 2] = vizCal.TotalCurrent(relaySeqCurrent[1, 2],
                loadCurrent[1], 1);  //At E

            return relaySeqCurrent;
        }

        /// <summary>
        /// Bus-type faults use one fixed branch set whatever the element. Node 3 is the fault side
        /// for all three buses and every sequence row. Load current is added to row 1 in the same
        /// way as LineSeqFaultCurrent.
        /// </summary>
        private Vector[,] BusFaultSeqCurrent(Vector[,] lineSeqImp, Vector[,] seqNodeVoltage, 
            Vector[] loadCurrent, float tapPostion, FaultType fltType)
        {
            Vector[,] relaySeqCurrent = new Vector[3, 3];

            // Row 0 uses the element [0, 7], [0, 9], [1, 1] impedances. Rows 1 and 2 use [0, 6],
            // [0, 8], [1, 0].
            relaySeqCurrent[0, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 0],
             seqNodeVoltage[3, 0], lineSeqImp[0, 7]);

            relaySeqCurrent[0, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 0],
            seqNodeVoltage[1, 0], lineSeqImp[0, 9]);

            relaySeqCurrent[0, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 0],
            seqNodeVoltage[3, 0], lineSeqImp[1, 1]);

            relaySeqCurrent[1, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 1],
            seqNodeVoltage[3, 1], lineSeqImp[0, 6]);

            relaySeqCurrent[1, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 1],
            seqNodeVoltage[1, 1], lineSeqImp[0, 8]);

            relaySeqCurrent[1, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 1],
            seqNodeVoltage[3, 1], lineSeqImp[1, 0]);

            relaySeqCurrent[2, 0] = vizCal.FaultSeqCurrent(seqNodeVoltage[0, 2],
            seqNodeVoltage[3, 2], lineSeqImp[0, 6]);

            relaySeqCurrent[2, 1] = vizCal.FaultSeqCurrent(seqNodeVoltage[3, 2],
            seqNodeVoltage[1, 2], lineSeqImp[0, 8]);

            relaySeqCurrent[2, 2] = vizCal.FaultSeqCurrent(seqNodeVoltage[2, 2],
            seqNodeVoltage[3, 2], lineSeqImp[1, 0]);

            //Add the load current to the sequence fault current.      
            relaySeqCurrent[1, 0] = vizCal.TotalCurrent(relaySeqCurrent[1, 0],
                loadCurrent[0], 1);   //At C
            relaySeqCurrent[1, 1] = vizCal.TotalCurrent(relaySeqCurrent[1, 1],
               loadCurrent[2], -1);   //At D
            relaySeqCurrent[1, 2] = vizCal.TotalCurrent(relaySeqCurrent[1, 2],
                loadCurrent[1], 1);  //At E

            return relaySeqCurrent;
        }

        /// <summary>
        ///set the value of row and column size as per fault element.
        /// </summary>
        private void SetColsOrRows()
        {
            // matrixElement is the row and column of the faulted node in the sequence impedance
            // matrices, and all three seqMatrixCols entries get the same value. For example, Line2
            // gives 4, so InitializeMember reads the [4, 4] self impedances. InLine, Source1, Load
            // and InThreeWinding keep the earlier values.
            switch (SelectedFaultElement)
            {
                case FaultElement.InLine:
                case FaultElement.Source1:
                case FaultElement.Load:
                    break;
                case FaultElement.Line1LeftTwoWindingTransformer:
                    matrixElement = 3;
                    seqMatrixCols[0] = 3;
                    seqMatrixCols[1] = 3;
                    seqMatrixCols[2] = 3;
                    break;
                case FaultElement.Line1RightTwoWindingTransformer:
                    matrixElement = 4;
                    seqMatrixCols[0] = 4;
                    seqMatrixCols[1] = 4;
                    seqMatrixCols[2] = 4;
                    break;
                case FaultElement.Line2:
                    matrixElement = 4;
                    seqMatrixCols[0] = 4;
                    seqMatrixCols[1] = 4;
                    seqMatrixCols[2] = 4;
                    break;
                case FaultElement.Bus1:
                case FaultElement.OutofThreeWinding:
                    matrixElement = 0;
                    seqMatrixCols[0] = 0;
                    seqMatrixCols[1] = 0;
                    seqMatrixCols[2] = 0;
                    break;

                case FaultElement.Bus2:
                case FaultElement.Generator2:
                    matrixElement = 1;
                    seqMatrixCols[0] = 1;
                    seqMatrixCols[1] = 1;
                    seqMatrixCols[2] = 1;
                    break;

                case FaultElement.Load2:
                    matrixElement = 2;
                    seqMatrixCols[0] = 2;
                    seqMatrixCols[1] = 2;
                    seqMatrixCols[2] = 2;
                    break;

                case FaultElement.Generator1:
                    matrixElement = 3;
                    seqMatrixCols[0] = 3;
                    seqMatrixCols[1] = 3;
                    seqMatrixCols[2] = 3;
                    break;
            }
        }

        /// <summary>
        /// For every handled combination the steps are the same. The fault type picks the
        /// TotalSeqFaultImpedance overload. The element picks LineSeqFaultCurrent or
        /// BusFaultSeqCurrent. Then come SeqVoltage, RelayCurrent, SeqThreePHVoltage and
        /// RelayVoltage, in that order. InThreeWinding is listed under no fault type, so it updates
        /// nothing.
        /// </summary>
        private void SequenceFault(FaultType faultType)
        {
            switch (faultType)
            {
                case FaultType.PhaseToNeutral:
                    // For PhaseToNeutral, Load does nothing, while the other three fault types
                    // treat Load as a bus fault.
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.InLine:
                        case FaultElement.Source1:
                        case FaultElement.Load:

                            break;
                        case FaultElement.Line1LeftTwoWindingTransformer:
                        case FaultElement.Line1RightTwoWindingTransformer:
                        case FaultElement.Line2:
                            // The phase-to-neutral total combines the zero and positive sequence
                            // self impedances with gfaultImpedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            // SeqVoltage needs loadFaultV from CalculateVoltage, plus
                            // nodeFVArraySize and seqMatrixCols from InitializeMember. It must run
                            // before the current and voltage steps that read seqNodeVoltage.
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToNeutral, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            // The three-phase sequence voltage uses this run's node voltages and
                            // load currents, together with tapPosition, a fixed factor of 1.0 and
                            // the single-line-with-tap configuration.
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;

                        case FaultElement.Bus1:
                        case FaultElement.Bus2:
                        case FaultElement.Load2:
                        case FaultElement.OutofThreeWinding:
                        case FaultElement.Generator1:
                        case FaultElement.Generator2:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            // Bus-type elements pass tapPosition where the line path passes
                            // faultLocation.
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToNeutral);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;

                    }
                    break;

                case FaultType.PhaseToPhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.InLine:
                        case FaultElement.Source1:
                            break;
                        case FaultElement.Line1LeftTwoWindingTransformer:
                        case FaultElement.Line1RightTwoWindingTransformer:
                        case FaultElement.Line2:

                            // The phase-to-phase total uses the positive sequence impedance and
                            // faultImpedance with the constant 2. No zero sequence or ground
                            // impedance enters it.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);

                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhase, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;

                        case FaultElement.Bus1:
                        case FaultElement.Bus2:
                        case FaultElement.Load2:
                        case FaultElement.OutofThreeWinding:
                        case FaultElement.Generator1:
                        case FaultElement.Generator2:
                        // Load is handled as a bus fault for phase-to-phase and for the two fault
                        // types below.
                        case FaultElement.Load:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance, 2);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToPhase);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;

                case FaultType.PhaseToPhaseToNeutral:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.InLine:
                        case FaultElement.Source1:
                            break;
                        case FaultElement.Line1LeftTwoWindingTransformer:
                        case FaultElement.Line1RightTwoWindingTransformer:
                        case FaultElement.Line2:

                            // Phase-to-phase-to-neutral uses the overload that takes zero and
                            // positive sequence impedance, faultImpedance and gfaultImpedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.PhaseToPhaseToNeutral, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;

                        case FaultElement.Bus1:
                        case FaultElement.Bus2:
                        case FaultElement.Load2:
                        case FaultElement.OutofThreeWinding:
                        case FaultElement.Generator1:
                        case FaultElement.Generator2:
                        case FaultElement.Load:
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(zeroSeqImpedance, posSeqImpedance, faultImpedance, gfaultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.PhaseToPhaseToNeutral);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;

                case FaultType.ThreePhase:
                    switch (SelectedFaultElement)
                    {
                        case FaultElement.InLine:
                        case FaultElement.Source1:

                            break;

                        case FaultElement.Line1LeftTwoWindingTransformer:
                        case FaultElement.Line1RightTwoWindingTransformer:
                        case FaultElement.Line2:
                            // The three-phase total uses only the positive sequence impedance and
                            // faultImpedance.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = LineSeqFaultCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, faultLocation, FaultType.ThreePhase, SelectedFaultElement);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;

                        case FaultElement.Bus1:
                        case FaultElement.Bus2:
                        case FaultElement.Load2:
                        case FaultElement.OutofThreeWinding:
                        case FaultElement.Generator1:
                        case FaultElement.Generator2:
                        case FaultElement.Load:

                            // Same two-argument total as the line branch; only the fault current
                            // method differs.
                            totalSeqImpedance = vizCal.TotalSeqFaultImpedance(posSeqImpedance, faultImpedance);
                            seqNodeVoltage = vizCal.SeqVoltage(zeroSeqImpMatrix, posSeqImpMatrix, loadFaultV, totalSeqImpedance, nodeFVArraySize, seqMatrixCols, faultType);
                            relaySeqCurrent = BusFaultSeqCurrent(lineSeqImp, seqNodeVoltage, loadCurrent, tapPosition, FaultType.ThreePhase);
                            RelayCurrent(relaySeqCurrent);
                            seqThreePhVoltage = vizCal.SeqThreePHVoltage(seqNodeVoltage, loadCurrent, lineSeqImp, SelectedFaultElement, tapPosition, 1.0f, Configuration.SingleLineWithTap);
                            RelayVoltage(seqThreePhVoltage);
                            break;
                    }
                    break;
            }
        }
    }
}
