/*
 * Gathers the inputs for a fault calculation on a sequence-network model from a PSMDataObject and
 * puts them into the vectors and matrices that the calculation works on. The constructor reads the
 * fault settings, builds the phase matrix and fault impedances, and then turns the selected fault
 * element into a matrix index. FillArray loads line and source sequence impedances and source
 * voltages into arrays that must already exist. SequenceImpedance reduces the primitive zero- and
 * positive-sequence matrices through the incidence matrix. Impedances and voltages are kept as
 * magnitude and angle, and a shared CT/PT ratio field scales magnitudes when inputs are given as
 * primary values.
 */
using System;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Holds the model data and the prepared matrices as protected state, so derived code can read
    /// the inputs once and then run fault cases against them.
    /// </summary>
    public class FaultCalculation
    {
        private Calculation calculation;

        private Coordinate coordinate;
        protected float tapPosition;

        protected int srcImpArraySize;  // Number of Sources
        protected int lineImpArraySize;  // Number of Lines

        protected int srcVArraySize; // Number of Source Voltages
        protected int matrixElement; // row and/or Cols Number Set to an Element to select fault type.

        /// <summary>
        /// Three column indices. SetColsOrRows always sets all three to the same value as
        /// matrixElement.
        /// </summary>
        protected int[] seqMatrixCols;

        public Obsaro.Data.PowerSystemModelData.FaultElement SelectedFaultElement;
        protected Matrix _matrixObj;

        protected Vector[,] zeroSeqImpMatrix;
        protected Vector[,] posSeqImpMatrix;
        protected Vector[,] SeqToPhaseMatrix;
        protected Vector[,] IncidenceMatrix;
        protected Vector[,] ZeroSeqMatrix;
        protected Vector[,] PositiveSeqMatrix;

        protected Vector[,] seqImpMatrix;

        protected Boolean IncludeLoadFlow;

        protected float faultLocation;

        protected Obsaro.Data.PowerSystemModelData.PSMDataObject _psmDataObj;
        protected Conversion conversion;

        /// <summary>
        /// Shared scale factor for magnitudes. GetDataObjectValues sets it from the fault settings
        /// and GetSrcVoltage resets it from the load-flow settings, so its value depends on which
        /// of these ran last.
        /// </summary>
        protected double ctrPtrRatio;
        protected VizCalculation vizCal;
        protected VizMatrix vizMatrix;

        protected Vector[] loadCurrent;
        protected Vector[,] seqNodeVoltage;
        protected Vector[,] relaySeqCurrent;
        protected Vector[,] seqThreePhVoltage;
        protected Vector[,] busVoltage;

        protected Vector[,] relayCSeqCurrent;
        protected Vector[,] relayDSeqCurrent;

        protected Vector[,] relayCSeqVoltage;
        protected Vector[,] relayDSeqVoltage;

        protected Vector[,] relayCSrcCurrent;
        protected Vector[,] relayDSrcCurrent;
        protected Vector[,] relayCSrcVoltage;
        protected Vector[,] relayDSrcVoltage;

        protected Vector[] zeroSeqLineImp;       // zero seq  bus (A,B,C) to transmission line
        protected Vector[] posSeqLineImp;       // pos seq   bus (A,B,C) to transmission line
        protected Vector[] zeroSeqSourceImp;      // zero seq  source to bus (A,B,C)
        protected Vector[] posSeqSourceImp;      // pos seq   source to bus (A,B,C)

        protected Vector zeroSeqImpedance;
        protected Vector posSeqImpedance;
        protected Vector[] totalSeqImpedance;  // Total impedance of each line (A,B,C)      

        /// <summary>
        /// Rows are lines. Columns come in pairs, even for positive and odd for zero sequence: 0/1
        /// whole line, 2/3 fault-location share, 4/5 remaining share, and, for tapped
        /// configurations, 6/7 tap share and 8/9 share beyond the tap.
        /// </summary>
        protected Vector[,] lineSeqImp;           // line internal sequence impedance

        /// <summary>
        /// Rows are sources. Column 0 holds positive sequence and column 1 holds zero sequence, as
        /// FillArray writes them.
        /// </summary>
        protected Vector[,] sourceSeqImp;                         // source internal sequence impedance
        protected Vector gfaultImpedance;
        protected Vector faultImpedance;

        protected Vector systemVoltage;
        protected Vector[] sourceVoltage;               // Source Voltage
        protected Vector busLoadVoltageC;

        protected Vector busLoadVoltageD;
        protected Vector loadFaultV;

        protected Boolean isLoadFlow;
        protected Boolean isBusCOrBusD;
        protected Vector[,] relayLoadCurrent;
        protected Vector[,] relayLoadVoltage;

        protected int nodeFVArraySize;

        /// <summary>
        /// The order of the two calls matters: SetColsOrRows writes into seqMatrixCols and reads
        /// SelectedFaultElement, and GetDataObjectValues creates the one and sets the other.
        /// </summary>
        public FaultCalculation(PSMDataObject psmDataObj)
        {
            this._psmDataObj = psmDataObj;
            this._matrixObj = new Matrix();
            this.vizMatrix = new VizMatrix();

            this.GetDataObjectValues();

            this.SetColsOrRows();
        }

        /// <summary>
        /// The ratio must be set before the two GetFaultImpedence calls at the end, because those
        /// calls scale the fault impedance magnitudes by whatever ctrPtrRatio holds at that moment.
        /// </summary>
        private void GetDataObjectValues()
        {
            this.conversion = new Conversion();
            this.calculation = new Calculation();

            this.SelectedFaultElement = _psmDataObj.faultPS.SelectedFaultElement;
            // Stored as the input divided by 100. FillArray uses this value and one minus it as
            // the shares of each line on either side of the fault.
            this.faultLocation = _psmDataObj.faultPS.faultLocation / 100;           

            coordinate = _psmDataObj.secondary.coordinateType;
            tapPosition = _psmDataObj.tapPosition / 100;

            this.SeqToPhase();

            this.seqMatrixCols = new int[3];

            this.systemVoltage = this.GetSystemVoltage();                       

            if (_psmDataObj.faultPS.valuesIn == ValuesIn.Primary)
            {
                // With primary values, the ratio comes from the PT and CT numerators and
                // denominators. Otherwise 1.0 leaves the magnitudes unchanged.
                calculation.CalculateCTRPTRRatio(_psmDataObj.PTNumerator, _psmDataObj.PTDenominator, _psmDataObj.CTNumerator, _psmDataObj.CTDenominator, false);

                this.ctrPtrRatio = calculation.CTRPTR;
            }
            else
            {
                this.ctrPtrRatio = 1.0;
            }

            this.gfaultImpedance = this.GetFaultImpedence(true); 
            this.faultImpedance = this.GetFaultImpedence(false);            
        }

        /// <summary>
        /// Builds the symmetrical-components transform in polar form with unit magnitudes. Row 0
        /// and column 0 have angle 0, cells (1,1) and (2,2) have 240, and cells (1,2) and (2,1)
        /// have 120. That gives rows [1,1,1], [1,a²,a] and [1,a,a²] with a = 1∠120. Together the
        /// three tests assign an angle to every cell of the 3x3 array.
        /// </summary>
        private void SeqToPhase()
        {
            this.SeqToPhaseMatrix = new Vector[3, 3];

            for (int i = 0; i < this.SeqToPhaseMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < this.SeqToPhaseMatrix.GetLength(1); j++)
                {
                    this.SeqToPhaseMatrix[i, j]._realOrMag = 1.0;

                    // This test runs first and covers the whole first row and column. The two
                    // later tests only ever touch cells with both indices at 1 or 2.
                    if (i == 0 || j == 0)
                    {
                        this.SeqToPhaseMatrix[i, j]._imagOrAngle = 0;
                    }

                    if (i == j && i != 0 && j != 0)
                    {
                        this.SeqToPhaseMatrix[i, j]._imagOrAngle = 240.0;
                    }

                    if (i > 0 && j > 0)
                    {
                        if (i == j - 1 || j == i - 1)
                        {
                            this.SeqToPhaseMatrix[i, j]._imagOrAngle = 120.0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fault elements that are not listed here leave matrixElement and seqMatrixCols at their
        /// zero defaults, the same result as the single-phase cases. ABGround and ThreePhase both
        /// map to index 2.
        /// </summary>
        private void SetColsOrRows()
        {
            switch (this.SelectedFaultElement)
            {
                case FaultElement.ABGround:
                    this.matrixElement = 2;

                    this.seqMatrixCols[0] = 2;
                    this.seqMatrixCols[1] = 2;
                    this.seqMatrixCols[2] = 2;

                    break;
                case FaultElement.ThreePhaseGround:
                    this.matrixElement = 3;

                    this.seqMatrixCols[0] = 3;
                    this.seqMatrixCols[1] = 3;
                    this.seqMatrixCols[2] = 3;

                    break;
                case FaultElement.SinglePhaseSracktoGround:
                case FaultElement.SinglePhaseLoadside:
                    this.matrixElement = 0;

                    this.seqMatrixCols[0] = 0;
                    this.seqMatrixCols[1] = 0;
                    this.seqMatrixCols[2] = 0;

                    break;
                case FaultElement.DoublePhaseSracktoGround:
                case FaultElement.DoublePhaseLoadside:
                    this.matrixElement = 1;

                    this.seqMatrixCols[0] = 1;
                    this.seqMatrixCols[1] = 1;
                    this.seqMatrixCols[2] = 1;
                    break;
                case FaultElement.ThreePhase:
                    this.matrixElement = 2;

                    this.seqMatrixCols[0] = 2;
                    this.seqMatrixCols[1] = 2;
                    this.seqMatrixCols[2] = 2;
                    break;
                case FaultElement.Unsymetrical:
                    this.matrixElement = 4;

                    this.seqMatrixCols[0] = 4;
                    this.seqMatrixCols[1] = 4;
                    this.seqMatrixCols[2] = 4;
                    break;

            }

        }


        /// <summary>
        /// ZeroSeqMatrix, PositiveSeqMatrix and IncidenceMatrix must already hold data, because
        /// this method reads them and nothing here assigns them. Each primitive matrix must be
        /// square and match the row count of the incidence matrix. The result is square, sized by
        /// the incidence matrix's column count.
        /// </summary>
        protected void SequenceImpedance()
        {
            Vector[,] tempIncTranspose;

            //1.  zeroSeqImpMatrix =  inv(transpose(Inc) * inv(zeroSeqMat) * Inc )

            Vector[,] tempMatrix = _matrixObj.Inverse(ZeroSeqMatrix);
            tempIncTranspose = _matrixObj.Transpose(IncidenceMatrix);
            tempMatrix = _matrixObj.MulMatrix(tempIncTranspose, tempMatrix);
            tempMatrix = _matrixObj.MulMatrix(tempMatrix, IncidenceMatrix);

            zeroSeqImpMatrix = _matrixObj.Inverse(tempMatrix);

            //2.  posSeqImpMatrix =   inv(transpose(Inc) * inv(PosSeqMat) * Inc )

            tempMatrix = _matrixObj.Inverse(PositiveSeqMatrix);
            tempIncTranspose = _matrixObj.Transpose(IncidenceMatrix);
            tempMatrix = _matrixObj.MulMatrix(tempIncTranspose, tempMatrix);
            tempMatrix = _matrixObj.MulMatrix(tempMatrix, IncidenceMatrix);

            posSeqImpMatrix = _matrixObj.Inverse(tempMatrix);
        }

        /// <summary>
        /// lineNumber indexes the source impedance list, and an index past its end throws. The
        /// coordinate type comes from the secondary settings, and the result is always magnitude
        /// and angle.
        /// </summary>
        protected Vector GetSrcZeroSeqImpedance(int lineNumber)
        {
            Vector tempVector = new Vector(0.0, 0.0);

            tempVector._realOrMag = _psmDataObj.srcSeqImpedanceList[lineNumber].zeroSequence1;
            tempVector._imagOrAngle = _psmDataObj.srcSeqImpedanceList[lineNumber].zeroSequence2;

            if (_psmDataObj.secondary.coordinateType == Coordinate.Cartesian)
            {
                // Converts in place, so the two stored numbers are read as real and imaginary
                // parts and come back as magnitude and angle.
                conversion.CartesianToPolar(tempVector, ref tempVector);
            }

            return tempVector;
        }

        protected Vector GetSrcPosSeqImpedance(int lineNumber)
        {
            Vector tempVector = new Vector(0.0, 0.0);

            tempVector._realOrMag = _psmDataObj.srcSeqImpedanceList[lineNumber].positiveSequence1;
            tempVector._imagOrAngle = _psmDataObj.srcSeqImpedanceList[lineNumber].positiveSequence2;

            if (_psmDataObj.secondary.coordinateType == Coordinate.Cartesian)
            {
                conversion.CartesianToPolar(tempVector, ref tempVector);
            }

            return tempVector;
        }

        /// <summary>
        /// Same as the source getters, but reads the line sequence impedance list. The result is in
        /// polar form, so FillArray can scale it by a fraction.
        /// </summary>
        protected Vector GetLineZeroSeqImpedance(int lineNumber)
        {
            Vector tempVector = new Vector(0.0, 0.0);

            tempVector._realOrMag = _psmDataObj.secondary.sequenceImpedenceList[lineNumber].zeroSequence1;
            tempVector._imagOrAngle = _psmDataObj.secondary.sequenceImpedenceList[lineNumber].zeroSequence2;

            if (_psmDataObj.secondary.coordinateType == Coordinate.Cartesian)
            {
                conversion.CartesianToPolar(tempVector, ref tempVector);
            }

            return tempVector;
        }

        protected Vector GetLinePosSeqImpedance(int lineNumber)
        {
            Vector tempVector = new Vector(0.0, 0.0);

            tempVector._realOrMag = _psmDataObj.secondary.sequenceImpedenceList[lineNumber].positiveSequence1;
            tempVector._imagOrAngle = _psmDataObj.secondary.sequenceImpedenceList[lineNumber].positiveSequence2;

            if (_psmDataObj.secondary.coordinateType == Coordinate.Cartesian)
            {
                conversion.CartesianToPolar(tempVector, ref tempVector);
            }

            return tempVector;
        }

        /// <summary>
        /// Each call recomputes the ratio from the load-flow settings, using the voltage parameter
        /// type, and overwrites the shared ctrPtrRatio. Only the magnitude is scaled: 10∠30 with a
        /// ratio of 2 becomes 20∠30.
        /// </summary>
        protected Vector GetSrcVoltage(int lineNumber)
        {
            Vector tempVector = new Vector();                      // In Polar Coordinates

            if (_psmDataObj.loadFlow.loadFlowParameters.valuesIn == ValuesIn.Primary)
            {
                calculation.CalculateCTRPTRRatio(_psmDataObj.PTNumerator, _psmDataObj.PTDenominator, _psmDataObj.CTNumerator,_psmDataObj.CTDenominator, false, Convert.ToByte(ParmeterType.Voltage));

                ctrPtrRatio = calculation.CTRPTR;
            }
            else
            {
                this.ctrPtrRatio = 1.0;
            }

            if (_psmDataObj.loadFlow.loadFlowParameters.coordinateType == Coordinate.Cartesian)
            {
                // In Cartesian mode the magnitude and angle fields hold real and imaginary parts.
                // They are converted into the result's own fields first and scaled afterward.
                conversion.CartesianToPolar(_psmDataObj.loadFlow.loadFlowParameters.loadFlowElementsList[lineNumber].magnitude,
                    _psmDataObj.loadFlow.loadFlowParameters.loadFlowElementsList[lineNumber].angle, 
                    ref tempVector._realOrMag, ref tempVector._imagOrAngle);

                tempVector._realOrMag = tempVector._realOrMag * ctrPtrRatio;
            }
            else
            {
                tempVector._realOrMag = _psmDataObj.loadFlow.loadFlowParameters.loadFlowElementsList[lineNumber].magnitude * ctrPtrRatio;

                tempVector._imagOrAngle = _psmDataObj.loadFlow.loadFlowParameters.loadFlowElementsList[lineNumber].angle;
            }

            return tempVector;
        }


        /// <summary>
        /// Unlike the other getters, this one does not call CartesianToPolar, so callers must treat
        /// systemVoltage as a real and imaginary pair.
        /// </summary>
        protected Vector GetSystemVoltage()
        {
            Vector tempVector;                       // In rectangular Coordinates

            tempVector = new Vector() { _realOrMag = this._psmDataObj.systemVoltageRealPart, _imagOrAngle = this._psmDataObj.systemVoltageImaginaryPart };

            return tempVector;
        }


        /// <summary>
        /// Chooses the ground-fault or phase-fault pair, converts it using the fault settings'
        /// coordinate type, and scales only the magnitude by the current ctrPtrRatio. This works
        /// because the vector is polar at that point.
        /// </summary>
        protected Vector GetFaultImpedence(bool isGroundFault)
        {
            Vector tempVector = new Vector();

            if (!isGroundFault)
            {
                tempVector._realOrMag = _psmDataObj.faultPS.faultImpOrR;

                tempVector._imagOrAngle = _psmDataObj.faultPS.faultAngOrX;

                if (_psmDataObj.faultPS.coordinateType == Coordinate.Cartesian)
                {
                    conversion.CartesianToPolar(tempVector, ref tempVector);
                }
            }
            else
            {
                tempVector._realOrMag = _psmDataObj.faultPS.gFaultImpOrR;

                tempVector._imagOrAngle = _psmDataObj.faultPS.gFaultAngOrX;

                if (_psmDataObj.faultPS.coordinateType == Coordinate.Cartesian)
                {
                    conversion.CartesianToPolar(tempVector, ref tempVector);
                }
            }

            tempVector._realOrMag = tempVector._realOrMag * ctrPtrRatio;

            return tempVector;
        }

        /// <summary>
        /// Zeroes every element of the given array in place without allocating, so every reference
        /// to that array sees the cleared values.
        /// </summary>
        protected void ResetMatrix(Vector[,] referenceMatrix)
        {
            for (int i = 0; i < referenceMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < referenceMatrix.GetLength(1); j++)
                {
                    referenceMatrix[i, j]._realOrMag = 0.0;
                    referenceMatrix[i, j]._imagOrAngle = 0.0;
                }
            }
        }

        /// <summary>
        /// Writes into lineSeqImp, sourceSeqImp and sourceVoltage without creating them, so they
        /// must already be sized. lineSeqImp needs lineImpArraySize rows and 6 columns, or 10 for
        /// tapped configurations. sourceSeqImp needs srcImpArraySize rows and 2 columns, and
        /// sourceVoltage needs srcVArraySize entries.
        /// </summary>
        protected void FillArray(Configuration selectedConfig, Obsaro.Data.PowerSystemModelData.FaultElement fltElement)
        {
            for (int index = 0; index < 2; index++)
            {
                for (int lineCtr = 0; lineCtr < lineImpArraySize; lineCtr++)
                {
                    if (index == 0)      // PosSeq
                    {
                        this.lineSeqImp[lineCtr, index] = this.GetLinePosSeqImpedance(lineCtr);

                        // Example: with faultLocation 0.3, column 2 gets 0.3 of the line impedance
                        // and column 4 gets 0.7.
                        this.lineSeqImp[lineCtr, index + 2] = VectorCalculation.Multiply(faultLocation, this.GetLinePosSeqImpedance(lineCtr));

                        this.lineSeqImp[lineCtr, index + 4] = VectorCalculation.Multiply((1 - faultLocation), this.GetLinePosSeqImpedance(lineCtr));

                        // Only tapped configurations fill columns 6 to 9. Other configurations
                        // leave those columns as they were.
                        if (selectedConfig == Configuration.ParallelLineWithTap || selectedConfig == Configuration.SingleLineWithTap)
                        {
                            this.lineSeqImp[lineCtr, index + 6] = VectorCalculation.Multiply(tapPosition, this.GetLinePosSeqImpedance(lineCtr));

                            this.lineSeqImp[lineCtr, index + 8] = VectorCalculation.Multiply((1 - tapPosition), this.GetLinePosSeqImpedance(lineCtr));

                            // For LTtoL fault elements with the fault before the tap, the
                            // remaining share becomes the stretch from fault to tap. Example:
                            // fault 0.3 and tap 0.6 give 0.3 in column 4 instead of 0.7. Rows 2
                            // and 3 are excluded and keep the plain shares.
                            if (faultLocation < this.tapPosition && (lineCtr != 2 && lineCtr != 3))
                            {
                                if (fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLLoadside || fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLSrcside)
                                {
                                    this.lineSeqImp[lineCtr, index + 4] = VectorCalculation.Multiply((tapPosition - faultLocation), this.GetLinePosSeqImpedance(lineCtr));
                                }
                            }

                            // With the fault past the tap, the fault-location share becomes the
                            // stretch from tap to fault. A fault exactly at the tap matches
                            // neither test and keeps the plain shares.
                            if (faultLocation > this.tapPosition && (lineCtr != 2 && lineCtr != 3))
                            {
                                if (fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLLoadside || fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLSrcside)
                                {
                                    this.lineSeqImp[lineCtr, index + 2] = VectorCalculation.Multiply((faultLocation - tapPosition), this.GetLinePosSeqImpedance(lineCtr));
                                }
                            }
                        }
                    }
                    else                // ZeroSeq
                    {
                        this.lineSeqImp[lineCtr, index] = this.GetLineZeroSeqImpedance(lineCtr);

                        this.lineSeqImp[lineCtr, index + 2] = VectorCalculation.Multiply(faultLocation, this.GetLineZeroSeqImpedance(lineCtr));

                        this.lineSeqImp[lineCtr, index + 4] = VectorCalculation.Multiply((1 - faultLocation), this.GetLineZeroSeqImpedance(lineCtr));

                        if (selectedConfig == Configuration.ParallelLineWithTap || selectedConfig == Configuration.SingleLineWithTap)
                        {
                            this.lineSeqImp[lineCtr, index + 6] = VectorCalculation.Multiply(tapPosition, this.GetLineZeroSeqImpedance(lineCtr));

                            this.lineSeqImp[lineCtr, index + 8] = VectorCalculation.Multiply((1 - tapPosition), this.GetLineZeroSeqImpedance(lineCtr));

                            // Mirrors the positive-sequence adjustments in the odd columns, using
                            // the same shares, fault elements and excluded rows.
                            if (faultLocation < this.tapPosition && (lineCtr != 2 && lineCtr != 3))
                            {
                                if (fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLLoadside || fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLSrcside)
                                {
                                    this.lineSeqImp[lineCtr, index + 4] = VectorCalculation.Multiply((tapPosition - faultLocation), this.GetLineZeroSeqImpedance(lineCtr));
                                }
                            }

                            if (faultLocation > this.tapPosition && (lineCtr != 2 && lineCtr != 3))
                            {
                                if (fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLLoadside || fltElement == Obsaro.Data.PowerSystemModelData.FaultElement.LTtoLSrcside)
                                {
                                    this.lineSeqImp[lineCtr, index + 2] = VectorCalculation.Multiply((faultLocation - tapPosition), this.GetLineZeroSeqImpedance(lineCtr));
                                }
                            }
                        }
                    }
                }
            }

            for (int index = 0; index < 2; index++)
            {
                for (int srcCtr = 0; srcCtr < srcImpArraySize; srcCtr++)
                {
                    if (index == 0)      // PosSeq
                    {
                        this.sourceSeqImp[srcCtr, index] = this.GetSrcPosSeqImpedance(srcCtr);
                    }
                    else                // ZeroSeq
                    {
                        this.sourceSeqImp[srcCtr, index] = this.GetSrcZeroSeqImpedance(srcCtr);
                    }
                }
            }

            // Each GetSrcVoltage call overwrites ctrPtrRatio. When srcVArraySize is above zero,
            // the field holds the load-flow ratio after this loop, which any later
            // GetFaultImpedence call would use.
            for (int volCtr = 0; volCtr < srcVArraySize; volCtr++)
            {
                this.sourceVoltage[volCtr] = this.GetSrcVoltage(volCtr);
            }
        }

        /// <summary>
        /// Reads the flag directly from the data object on each call, rather than from the
        /// IncludeLoadFlow or isLoadFlow fields.
        /// </summary>
        protected bool IsLoadFlowExists()
        {
            return this._psmDataObj.includeLoadFlow;
        }
    }
}
