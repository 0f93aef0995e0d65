/*
 * Computes fault and load quantities for the sequence networks of a power system model: sequence
 * currents at a fault, total sequence fault impedances, bus and node voltages, and node currents
 * from an inverted bus impedance matrix. Vectors hold complex values. Before VectorCalculation
 * adds or subtracts them the code converts them to Cartesian form, before it multiplies or divides
 * them it uses polar form, and it converts back when a polar result is returned.
 * TotalSeqFaultImpedance returns the impedance array that SeqVoltage indexes. SeqVoltage returns a
 * Cartesian node-by-sequence grid, the layout the SeqThreePHVoltage overloads read, correct and
 * transpose. Several methods write into the arrays they are given.
 */
using System;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;


namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Sequence slots follow one order throughout: index 0 is zero, 1 is positive and 2 is negative
    /// sequence. SeqVoltage fills its columns in this order, and LoadCurrent and LoadVoltage put
    /// their single value in slot 1.
    /// </summary>
    public class VizCalculation
    {
        #region Variables

        /// <summary>
        /// The instance's only state: helper objects created once in the constructor and used by
        /// the instance methods, while the static VectorCalculation does the single-value complex
        /// arithmetic.
        /// </summary>
        Conversion conversion;
        Matrix matrixOperations;
        VizMatrix vizMatrix;
        #endregion

        #region Constructor

        /// <summary>
        /// Creates the three helpers; nothing else has to be set before any calculation is called.
        /// </summary>
        public VizCalculation()
        {
            this.conversion = new Conversion();
            this.matrixOperations = new Matrix();
            this.vizMatrix = new VizMatrix();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets Load Current
        /// </summary>
        /// <param name="lineLoadCurrent">Line Load Current</param>
        /// <param name="seqToPhaseMatrix">Sequence to Phase Matrix</param>
        /// <param name="factor">Factor</param>
        /// <returns>Line Load Current</returns>
        public Vector[,] LoadCurrent(Vector lineLoadCurrent, Vector[,] seqToPhaseMatrix, double factor)
        {
            Vector[,] currentMatrix;
            Vector lineLoadCurrentConversion;

            // A three-row column with only the middle, positive sequence entry set; the other two
            // entries stay null when the column goes to MulMatrix.
            Vector[,] resultLineLoadCurrent = new Vector[3, 1];

            // The load current is scaled before it is placed, so factor 2, for example, doubles
            // the entry fed into the sequence-to-phase product.
            lineLoadCurrentConversion = VectorCalculation.Multiply(factor, lineLoadCurrent);
            resultLineLoadCurrent[1, 0] = lineLoadCurrentConversion;

            currentMatrix = this.matrixOperations.MulMatrix(seqToPhaseMatrix, resultLineLoadCurrent);

            return currentMatrix;
        }

        /// <summary>
        /// Gets Load Voltage
        /// </summary>
        /// <param name="busloadVoltage">Bus Load Voltage</param>
        /// <param name="seqToPhaseMatrix">Sequence to Phase Matrix</param>
        /// <returns>Load Bus Voltage</returns>
        public Vector[,] LoadVoltage(Vector busloadVoltage, Vector[,] seqToPhaseMatrix)
        {
            Vector potentialTemp = busloadVoltage;
            Vector[,] voltageMatrix;
            Vector[,] potential = new Vector[3, 1];

            // Unlike LoadCurrent, the voltage is converted from Cartesian to polar first and is
            // not scaled, so callers pass it in Cartesian form.
            this.conversion.CartesianToPolar(potentialTemp, ref potentialTemp);
            potential[1, 0] = potentialTemp;

            voltageMatrix = this.matrixOperations.MulMatrix(seqToPhaseMatrix, potential);

            return voltageMatrix;
        }

        /// <summary>
        /// Returns current1 plus factor times current2 in polar form. Both inputs are taken as
        /// polar, the scaling is done in polar, and the addition is done after both are converted
        /// to Cartesian. Factor 1 gives the sum, which the three-current BusloadVoltage overload
        /// uses, and -1 gives the difference.
        /// </summary>
        public Vector TotalCurrent(Vector current1, Vector current2, int factor)
        {
            Vector current1Temp = current1;
            Vector current2Temp = current2;

            current2Temp = VectorCalculation.Multiply(Convert.ToDouble(factor), current2Temp);

            this.conversion.PolarToCartesian(current1Temp, ref current1Temp);
            this.conversion.PolarToCartesian(current2Temp, ref current2Temp);

            Vector totalCurrent = VectorCalculation.Add(current1Temp, current2Temp);
            this.conversion.CartesianToPolar(totalCurrent, ref totalCurrent);

            return totalCurrent;
        }

        /// <summary>
        /// Divides the Cartesian difference of two node voltages, turned polar, by the fraction
        /// fltLocation of a polar line impedance. For fltLocation 0.25 the impedance becomes a
        /// quarter, so the result is four times (V1 - V2)/Z. A value of 0 passes a zero impedance
        /// to Divide.
        /// </summary>
        public Vector FaultSeqCurrent(Vector nodeVoltage1, Vector nodeVoltage2, float fltLocation, Vector lineImpedance)
        {
            Vector voltage = VectorCalculation.Substract(nodeVoltage1, nodeVoltage2);
            this.conversion.CartesianToPolar(voltage, ref voltage);
            Vector tmpImp = VectorCalculation.Multiply(fltLocation, lineImpedance);

            Vector seqCurrent = VectorCalculation.Divide(voltage, tmpImp);

            return seqCurrent;
        }

        /// <summary>
        /// Same steps with the full line impedance: the node voltages must be Cartesian and
        /// lineImpedance polar, and the current is returned in polar form.
        /// </summary>
        public Vector FaultSeqCurrent(Vector nodeVoltage1, Vector nodeVoltage2, Vector lineImpedance)
        {
            Vector voltage = VectorCalculation.Substract(nodeVoltage1, nodeVoltage2);
            this.conversion.CartesianToPolar(voltage, ref voltage);

            Vector seqCurrent = VectorCalculation.Divide(voltage, lineImpedance);

            return seqCurrent;
        }

        /// <summary>
        /// Equivalent to the two-voltage overload with a zero second voltage: nodeVoltage alone,
        /// converted from Cartesian to polar, is divided by fltLocation times lineImpedance.
        /// </summary>
        public Vector FaultSeqCurrent(Vector nodeVoltage, float fltLocation, Vector lineImpedance)
        {
            Vector voltage = nodeVoltage;
            this.conversion.CartesianToPolar(voltage, ref voltage);
            Vector tmpImp = VectorCalculation.Multiply(fltLocation, lineImpedance);

            Vector seqCurrent = VectorCalculation.Divide(voltage, tmpImp);

            return seqCurrent;
        }

        /// <summary>
        /// The product of a polar current and a polar impedance, returned in Cartesian form so it
        /// can be added to or subtracted from a Cartesian voltage.
        /// </summary>
        public Vector LineVoltageDrop(Vector lineCurrent, Vector lineImpedance)
        {
            Vector voltageDrop = VectorCalculation.Multiply(lineCurrent, lineImpedance);
            this.conversion.PolarToCartesian(voltageDrop, ref voltageDrop);

            return voltageDrop;
        }

        /// <summary>
        /// Returns busVoltage plus factor times current times impedance, all in Cartesian form.
        /// busVoltage must already be Cartesian and the result is not converted back. Factor 1 adds
        /// the drop and -1 removes it. Input and output share one form, so the SeqThreePHVoltage
        /// overloads can chain these calls along a path of segments.
        /// </summary>
        public Vector VoltageAtNode(Vector busVoltage, Vector lineCurrent, Vector lineImpedance, int factor)
        {
            Vector voltageDrop = VectorCalculation.Multiply(lineCurrent, lineImpedance);
            voltageDrop = VectorCalculation.Multiply(Convert.ToDouble(factor), voltageDrop);
            this.conversion.PolarToCartesian(voltageDrop, ref voltageDrop);

            Vector seqVoltage = VectorCalculation.Add(busVoltage, voltageDrop);

            return seqVoltage;
        }

        /// <summary>
        /// Unlike the factor overload, this one subtracts the drop and converts the result to
        /// polar, so its output cannot feed straight into another Cartesian addition.
        /// </summary>
        public Vector VoltageAtNode(Vector busVoltage, Vector lineCurrent, Vector lineImpedance)
        {
            Vector voltageDrop = VectorCalculation.Multiply(lineCurrent, lineImpedance);
            this.conversion.PolarToCartesian(voltageDrop, ref voltageDrop);

            Vector seqVoltage = VectorCalculation.Substract(busVoltage, voltageDrop);
            this.conversion.CartesianToPolar(seqVoltage, ref seqVoltage);

            return seqVoltage;
        }

        /// <summary>
        /// The voltage is taken as polar and converted; current times impedance is formed in polar
        /// and converted. The Cartesian difference is returned without converting back.
        /// </summary>
        public Vector BusloadVoltage(Vector voltage, Vector current, Vector impedance)
        {
            Vector voltageTemp = voltage;
            Vector impedanceTemp = VectorCalculation.Multiply(current, impedance);

            this.conversion.PolarToCartesian(impedanceTemp, ref impedanceTemp);
            this.conversion.PolarToCartesian(voltageTemp, ref voltageTemp);

            Vector busloadVoltage = VectorCalculation.Substract(voltageTemp, impedanceTemp);

            return busloadVoltage;
        }

        /// <summary>
        /// As the three-argument form with the drop scaled by factor before conversion; factor -1
        /// turns the subtraction into an addition.
        /// </summary>
        public Vector BusloadVoltage(Vector voltage, Vector current, Vector impedance, int factor)
        {
            Vector voltageTemp = voltage;
            Vector impedanceTemp = VectorCalculation.Multiply(current, impedance);
            impedanceTemp = VectorCalculation.Multiply(Convert.ToDouble(factor), impedanceTemp);

            this.conversion.PolarToCartesian(impedanceTemp, ref impedanceTemp);
            this.conversion.PolarToCartesian(voltageTemp, ref voltageTemp);

            Vector busloadVoltage = VectorCalculation.Substract(voltageTemp, impedanceTemp);

            return busloadVoltage;
        }

        /// <summary>
        /// Sums current1 and current2 through TotalCurrent, multiplies by impedance and by factor,
        /// and subtracts that drop from voltage, returning a Cartesian result. With factor 0.5,
        /// half of the combined drop is removed.
        /// </summary>
        public Vector BusloadVoltage(Vector voltage, Vector current1, Vector current2, Vector impedance, double factor)
        {
            Vector voltageTemp = voltage;
            Vector current = this.TotalCurrent(current1, current2, 1);
            Vector impedanceTemp = VectorCalculation.Multiply(current, impedance);
            impedanceTemp = VectorCalculation.Multiply(factor, impedanceTemp);

            this.conversion.PolarToCartesian(impedanceTemp, ref impedanceTemp);
            this.conversion.PolarToCartesian(voltageTemp, ref voltageTemp);

            Vector busloadVoltage = VectorCalculation.Substract(voltageTemp, impedanceTemp);

            return busloadVoltage;
        }

        /// <summary>
        /// The total Z1 + Zf from two polar inputs, returned in polar form. The one-element array
        /// matches the shape of the other overloads' results, which SeqVoltage reads at index 0.
        /// </summary>
        public Vector[] TotalSeqFaultImpedance(Vector posSeqImp, Vector faultImp)
        {
            Vector faultImpTemp = faultImp;
            Vector[] totalSeqImp = new Vector[1];

            this.conversion.PolarToCartesian(faultImpTemp, ref faultImpTemp);
            this.conversion.PolarToCartesian(posSeqImp, ref posSeqImp);
            totalSeqImp[0] = VectorCalculation.Add(posSeqImp, faultImpTemp);
            this.conversion.CartesianToPolar(totalSeqImp[0], ref totalSeqImp[0]);

            return totalSeqImp;
        }

        /// <summary>
        /// factor times Z1 plus Zf. For factor 2, Z1 = 1+j2 and Zf = 0.5, the Cartesian sum is
        /// 2.5+j4 before it is converted back to polar.
        /// </summary>
        public Vector[] TotalSeqFaultImpedance(Vector posSeqImp, Vector faultImp, int factor)
        {
            Vector faultImpTemp = faultImp;
            Vector posSeqImpTemp = posSeqImp;

            Vector[] totalSeqImp = new Vector[1];

            posSeqImpTemp = VectorCalculation.Multiply(Convert.ToDouble(factor), posSeqImpTemp);
            this.conversion.PolarToCartesian(faultImpTemp, ref faultImpTemp);
            this.conversion.PolarToCartesian(posSeqImpTemp, ref posSeqImpTemp);

            totalSeqImp[0] = VectorCalculation.Add(posSeqImpTemp, faultImpTemp);
            this.conversion.CartesianToPolar(totalSeqImp[0], ref totalSeqImp[0]);

            return totalSeqImp;
        }

        /// <summary>
        /// Z0 + 2·Z1 + 3·Zg. The positive sequence impedance is doubled and the ground impedance
        /// tripled in polar form, then all three are added in Cartesian form. With Z0 = 3, Z1 = 1
        /// and Zg = 0.5, all real, the total is 3 + 2 + 1.5 = 6.5.
        /// </summary>
        public Vector[] TotalSeqFaultImpedance(Vector zeroSeqImp, Vector posSeqImp, Vector groundFaultImp)
        {
            Vector groundFaultImpTemp = groundFaultImp;
            Vector zeroSeqImpTemp = zeroSeqImp;
            Vector posSeqImpTemp = posSeqImp;

            Vector[] totalSeqImp = new Vector[1];

            posSeqImpTemp = VectorCalculation.Multiply(2, posSeqImpTemp);
            groundFaultImpTemp = VectorCalculation.Multiply(3, groundFaultImpTemp);

            this.conversion.PolarToCartesian(zeroSeqImpTemp, ref zeroSeqImpTemp);
            this.conversion.PolarToCartesian(posSeqImpTemp, ref posSeqImpTemp);
            this.conversion.PolarToCartesian(groundFaultImpTemp, ref groundFaultImpTemp);

            totalSeqImp[0] = VectorCalculation.Add(zeroSeqImpTemp, posSeqImpTemp, groundFaultImpTemp);

            this.conversion.CartesianToPolar(totalSeqImp[0], ref totalSeqImp[0]);

            return totalSeqImp;
        }

        /// <summary>
        /// With A = Z1 + Zf/2 and B = Z0 + Zf/2 + 3·Zg, element 0 is A plus A in parallel with B,
        /// element 1 is B/(A+B) and element 2 is A/(A+B). SeqVoltage multiplies the positive
        /// sequence current by elements 1 and 2 to get the negative and zero sequence currents. For
        /// A = B = 2 the results are 3, 0.5 and 0.5.
        /// </summary>
        public Vector[] TotalSeqFaultImpedance(Vector zeroSeqImp, Vector posSeqImp, Vector faultImp, Vector groundFaultImp)
        {
            Vector faultImpTemp = faultImp;
            Vector groundFaultImpTemp = groundFaultImp;
            Vector zeroSeqImpTemp = zeroSeqImp;
            Vector posSeqImpTemp = posSeqImp;

            Vector posFltImp;
            Vector negFltImp;
            Vector zero = new Vector(0, 0);
            Vector totalImp1;
            Vector totalImp2;

            Vector[] totalSeqImp = new Vector[3];

            // The same Zf/2 goes into both A and B.
            faultImpTemp = VectorCalculation.Divide(faultImpTemp, 2);

            this.conversion.PolarToCartesian(faultImpTemp, ref faultImpTemp);
            this.conversion.PolarToCartesian(posSeqImpTemp, ref posSeqImpTemp);

            posFltImp = VectorCalculation.Add(posSeqImpTemp, faultImpTemp);

            groundFaultImpTemp = VectorCalculation.Multiply(3, groundFaultImpTemp);

            this.conversion.PolarToCartesian(groundFaultImpTemp, ref groundFaultImpTemp);
            this.conversion.PolarToCartesian(zeroSeqImpTemp, ref zeroSeqImpTemp);

            // B is accumulated in Cartesian form, so both additions work on converted values.
            negFltImp = VectorCalculation.Add(zeroSeqImpTemp, faultImpTemp);
            negFltImp = VectorCalculation.Add(negFltImp, groundFaultImpTemp);

            totalImp1 = VectorCalculation.Add(posFltImp, negFltImp);

            // A + B is turned polar because it is only used as a divisor below.
            this.conversion.CartesianToPolar(totalImp1, ref totalImp1);
            // A is converted into zero rather than in place. posFltImp stays Cartesian for the
            // addition that forms element 0, while zero holds the polar copy used in the product
            // and in element 2.
            this.conversion.CartesianToPolar(posFltImp, ref zero);
            this.conversion.CartesianToPolar(negFltImp, ref negFltImp);

            // A·B/(A+B), the parallel combination, is formed in polar form and then converted to
            // Cartesian so it can be added to A.
            totalImp2 = VectorCalculation.Multiply(zero, negFltImp);
            totalImp2 = VectorCalculation.Divide(totalImp2, totalImp1);

            this.conversion.PolarToCartesian(totalImp2, ref totalImp2);
            totalImp2 = VectorCalculation.Add(posFltImp, totalImp2);
            this.conversion.CartesianToPolar(totalImp2, ref totalImp2);

            totalSeqImp[0] = totalImp2;
            totalSeqImp[1] = VectorCalculation.Divide(negFltImp, totalImp1);
            totalSeqImp[2] = VectorCalculation.Divide(zero, totalImp1);

            return totalSeqImp;
        }

        /// <summary>
        /// Node voltages of one sequence network for a single sequence current. voltageMatrix is
        /// handed to CopyMatrixToMatrix with colsOrRow and replaced by its return value. That
        /// rows-by-one column is multiplied by the polar seqCurrent, converted to Cartesian, and
        /// flattened into an array of length matrixRows.
        /// </summary>
        public Vector[] SeqNodeVoltage(Vector seqCurrent, Vector[,] seqMatrix, int matrixRows, int colsOrRow)
        {
            Vector[,] voltageMatrix = new Vector[matrixRows, 1];
            Vector[,] seqVoltage = new Vector[matrixRows, 1];
            Vector[] newSeqVoltage = new Vector[matrixRows];

            voltageMatrix = this.vizMatrix.CopyMatrixToMatrix(voltageMatrix, seqMatrix, matrixRows, colsOrRow);

            seqVoltage = this.matrixOperations.MulMatrix(seqCurrent, voltageMatrix);
            seqVoltage = this.matrixOperations.PolarToCartesian(seqVoltage);

            for (int i = 0; i < matrixRows; i++)
                newSeqVoltage[i] = seqVoltage[i, 0];

            return newSeqVoltage;
        }

        /// <summary>
        /// As the other overload, plus faultVoltage. It is spread over a rows-by-one matrix by
        /// CopySingleValueToMatrix, converted to Cartesian and added to the product, so each node
        /// voltage is that entry plus current times impedance. SeqVoltage uses this form only for
        /// the positive sequence.
        /// </summary>
        public Vector[] SeqNodeVoltage(Vector seqCurrent, Vector faultVoltage, Vector[,] seqMatrix, int matrixRows, int colsOrRow)
        {
            Vector[,] voltageMatrix = new Vector[matrixRows, 1];
            Vector[,] seqVoltage = new Vector[matrixRows, 1];
            Vector[,] faultNodeVoltage = new Vector[matrixRows, 1];
            Vector[] newSeqVoltage = new Vector[matrixRows];

            faultNodeVoltage = this.vizMatrix.CopySingleValueToMatrix(faultVoltage, faultNodeVoltage);
            voltageMatrix = this.vizMatrix.CopyMatrixToMatrix(voltageMatrix, seqMatrix, matrixRows, colsOrRow);

            seqVoltage = this.matrixOperations.MulMatrix(seqCurrent, voltageMatrix);

            faultNodeVoltage = this.matrixOperations.PolarToCartesian(faultNodeVoltage);
            seqVoltage = this.matrixOperations.PolarToCartesian(seqVoltage);
            seqVoltage = this.matrixOperations.AddMatrix(faultNodeVoltage, seqVoltage);

            for (int i = 0; i < matrixRows; i++)
                newSeqVoltage[i] = seqVoltage[i, 0];

            return newSeqVoltage;
        }

        /// <summary>
        /// Node currents from source voltages. A bus impedance matrix is built from the line and
        /// source impedances and tapPosition, then inverted. It is multiplied by a voltage column
        /// built from the first two source voltages, so sourceVoltage needs at least two entries.
        /// Column 0 of the product gives rows currents.
        /// </summary>
        public Vector[] Current(Vector[,] lineSeqImp, Vector[,] sourceSeqImp, Vector[] sourceVoltage, float tapPosition, int rows, int cols)
        {
            Vector[,] impedanceMatrix = new Vector[rows, cols];
            Vector[,] voltageMatrix = new Vector[rows, 1];
            Vector[,] currentMatrix = new Vector[rows, 1];

            Vector[] busVoltage = sourceVoltage;
            Vector[] seqNodeCurrent = new Vector[rows];

            // This is the only current method that converts its voltages; the fault-location
            // overload and CalculateCurrent pass theirs to BusVoltageMatrix as given.
            busVoltage = this.conversion.PolarToCartesian(busVoltage);

            impedanceMatrix = this.vizMatrix.BusImpedanceMatrix(impedanceMatrix, lineSeqImp, sourceSeqImp, tapPosition);
            // After inversion the matrix maps voltages to currents, so the product below is I =
            // Z^-1 V.
            impedanceMatrix = this.matrixOperations.Inverse(impedanceMatrix);

            voltageMatrix = this.vizMatrix.BusVoltageMatrix(voltageMatrix, busVoltage[0], busVoltage[1]);
            currentMatrix = this.matrixOperations.MulMatrix(impedanceMatrix, voltageMatrix);

            for (int i = 0; i < rows; i++)
                seqNodeCurrent[i] = currentMatrix[i, 0];

            return seqNodeCurrent;
        }

        /// <summary>
        /// Node currents on a faulted line. The impedance matrix is built from lineSeqImp and
        /// fltLocation, inverted, and multiplied by the matrix BusVoltageMatrix builds from
        /// seqNodeVoltage. Column 0 of the product gives one current per row. Only the matrix
        /// returned by BusVoltageMatrix is used, not the rows-by-cols allocation.
        /// </summary>
        public Vector[] Current(Vector[,] lineSeqImp, Vector[] seqNodeVoltage, float fltLocation, int rows, int cols)
        {
            Vector[,] impedanceMatrix = new Vector[rows, cols];
            Vector[,] voltageMatrix = new Vector[rows, cols];
            Vector[,] currentMatrix = new Vector[rows, 1];

            Vector[] seqNodeCurrent = new Vector[rows];

            impedanceMatrix = this.vizMatrix.BusImpedanceMatrix(impedanceMatrix, lineSeqImp, fltLocation);
            impedanceMatrix = this.matrixOperations.Inverse(impedanceMatrix);

            voltageMatrix = this.vizMatrix.BusVoltageMatrix(voltageMatrix, seqNodeVoltage);

            currentMatrix = this.matrixOperations.MulMatrix(impedanceMatrix, voltageMatrix);

            for (int i = 0; i < rows; i++)
                seqNodeCurrent[i] = currentMatrix[i, 0];

            return seqNodeCurrent;
        }

        /// <summary>
        /// Sequence node voltages for a fault of type fltType. The switch turns fltNodeVoltage and
        /// the totalImp array into zero, positive and negative sequence currents. SeqNodeVoltage
        /// then spreads each current over the nodes, and the positive sequence also adds
        /// fltNodeVoltage. The result is rows by 3 and Cartesian. cols needs three entries, and
        /// totalImp needs three for PhaseToPhaseToNeutral.
        /// </summary>
        public Vector[,] SeqVoltage(Vector[,] zeroSeqMatrix, Vector[,] posSeqMatrix, Vector fltNodeVoltage, Vector[] totalImp, int rows, int[] cols, FaultType fltType)
        {
            // Currents start at 0,0. A sequence that a case leaves unset, or every sequence for a
            // fault type without a case, carries no current into SeqNodeVoltage.
            Vector zeroSeq = new Vector(0, 0);
            Vector posSeq = new Vector(0, 0);
            Vector negSeq = new Vector(0, 0);

            Vector[] zeroNodeVoltage;
            Vector[] posNodeVoltage;
            Vector[] negNodeVoltage;

            Vector[,] seqVoltage = new Vector[rows, 3];

            int row;
            int col;

            switch (fltType)
            {
                case FaultType.PhaseToNeutral:
                    // All three sequence currents get the same value, -V/totalImp[0]; for V = 1
                    // and a total of 5, both real, each is -0.2.
                    zeroSeq = VectorCalculation.Divide(fltNodeVoltage, totalImp[0]);
                    zeroSeq = VectorCalculation.Multiply(-1, zeroSeq);
                    posSeq = negSeq = zeroSeq;
                    break;

                case FaultType.PhaseToPhase:
                    // The negative sequence current keeps +V/Z because it is copied before the
                    // positive one is negated, and the zero sequence current stays at zero.
                    // Swapping the copy and the negation would give both currents the same sign.
                    posSeq = VectorCalculation.Divide(fltNodeVoltage, totalImp[0]);
                    negSeq = posSeq;
                    posSeq = VectorCalculation.Multiply(-1, posSeq);
                    break;

                case FaultType.PhaseToPhaseToNeutral:
                    // The ratios from totalImp[1] and totalImp[2] are applied before posSeq is
                    // negated, so the negative and zero sequence currents have the opposite sign
                    // to the final positive one. For V/Z = 1 and both ratios 0.5, the currents are
                    // -1, 0.5 and 0.5.
                    posSeq = VectorCalculation.Divide(fltNodeVoltage, totalImp[0]);
                    negSeq = VectorCalculation.Multiply(posSeq, totalImp[1]);
                    zeroSeq = VectorCalculation.Multiply(posSeq, totalImp[2]);
                    posSeq = VectorCalculation.Multiply(-1, posSeq);
                    break;

                case FaultType.ThreePhase:
                    // Only the positive sequence carries current here; zero and negative stay at
                    // 0,0.
                    posSeq = VectorCalculation.Divide(fltNodeVoltage, totalImp[0]);
                    posSeq = VectorCalculation.Multiply(-1, posSeq);
                    break;
            }

            zeroNodeVoltage = this.SeqNodeVoltage(zeroSeq, zeroSeqMatrix, rows, cols[0]);
            posNodeVoltage = this.SeqNodeVoltage(posSeq, fltNodeVoltage, posSeqMatrix, rows, cols[1]);
            // The negative sequence reuses posSeqMatrix, read at cols[2], and adds no fault
            // voltage.
            negNodeVoltage = this.SeqNodeVoltage(negSeq, posSeqMatrix, rows, cols[2]);

            // row walks the three sequences and col walks the nodes, so seqVoltage ends up indexed
            // [node, sequence].
            for (row = 0; row < 3; row++)
            {
                for (col = 0; col < rows; col++)
                {
                    if (row == 0)
                        seqVoltage[col, row] = zeroNodeVoltage[col];
                    else if (row == 1)
                        seqVoltage[col, row] = posNodeVoltage[col];
                    else
                        seqVoltage[col, row] = negNodeVoltage[col];
                }
            }

            return seqVoltage;
        }

        /// <summary>
        /// Corrects the positive sequence voltages of nodes 0 and 1 for the segments on either side
        /// of fraction fltLocation of the line. Node 0 gains the current times fltLocation·Z and
        /// node 1 loses the current times (1 - fltLocation)·Z; for 0.3 these are 0.3 and 0.7 of the
        /// full drop. seqNodeVoltage must be Cartesian, as SeqVoltage returns it, and is changed in
        /// place.
        /// </summary>
        public Vector[,] SeqThreePHVoltage(Vector[,] seqNodeVoltage, Vector lineCurrent, Vector lineImpedance, float fltLocation)
        {
            // col counts the sequence columns of the input and becomes the row count of the
            // transposed, polar result.
            int col = seqNodeVoltage.GetLength(1);
            int row = 2;
            Vector tmpVector;

            Vector[,] threePHVoltage = new Vector[col, row];

            tmpVector = VectorCalculation.Multiply(fltLocation, lineImpedance);
            seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent, tmpVector, 1);

            tmpVector = VectorCalculation.Multiply(1 - fltLocation, lineImpedance);
            seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent, tmpVector, -1);

            // Only the first two node rows are copied; further rows of seqNodeVoltage do not reach
            // the result.
            for (int i = 0; i < row; i++)
                for (int j = 0; j < col; j++)
                    threePHVoltage[j, i] = seqNodeVoltage[i, j];

            return threePHVoltage = this.matrixOperations.CartesianToPolar(threePHVoltage);
        }

        /// <summary>
        /// One correction is chosen by fltElement. Bus subtracts current times impedance from node
        /// 1's positive sequence voltage, ESource adds it to node 0's, and any other element leaves
        /// both unchanged. The Cartesian input is modified in place, then rows 0 and 1 are
        /// transposed and returned in polar form.
        /// </summary>
        public Vector[,] SeqThreePHVoltage(Vector[,] seqNodeVoltage, Vector lineCurrent, Vector lineImpedance, FaultElement fltElement)
        {
            int col = seqNodeVoltage.GetLength(1);
            Vector[,] threePHVoltage = new Vector[col, 2];
            int row;
            int j;

            switch (fltElement)
            {
                case FaultElement.Bus:
                    seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent, lineImpedance, -1);
                    break;
                case FaultElement.ESource:
                    seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent, lineImpedance, 1);
                    break;
            }

            for (row = 0; row < 2; row++)
                for (j = 0; j < col; j++)
                    threePHVoltage[j, row] = seqNodeVoltage[row, j];

            return threePHVoltage = this.matrixOperations.CartesianToPolar(threePHVoltage);
        }

        /// <summary>
        /// Transposes rows 0 and 1 of a Cartesian node-by-sequence grid and converts them to polar,
        /// with no line drop correction.
        /// </summary>
        public Vector[,] SeqThreePHVoltage(Vector[,] seqNodeVoltage)
        {
            int col = seqNodeVoltage.GetLength(1);
            Vector[,] threePHVoltage = new Vector[col, 2];

            for (int i = 0; i < 2; i++)
                for (int j = 0; j < col; j++)
                    threePHVoltage[j, i] = seqNodeVoltage[i, j];

            return threePHVoltage = this.matrixOperations.CartesianToPolar(threePHVoltage);
        }

        /// <summary>
        /// For each fltElement, walks the positive sequence voltages of nodes 0 to 2 through chains
        /// of VoltageAtNode calls. Each call adds (factor 1) or subtracts (factor -1) a current
        /// times an impedance in Cartesian form, so later calls build on earlier ones.
        /// lineImpedance is read up to [3, 8], lineCurrent up to index 3 with ParallelLineWithTap,
        /// and several branches read node row 6. Elements with no case leave the voltages as given.
        /// </summary>
        public Vector[,] SeqThreePHVoltage(Vector[,] seqNodeVoltage, Vector[] lineCurrent, Vector[,] lineImpedance, FaultElement fltElement,
            float tapPosition, float fltLocation, Configuration selectedConfig)
        {
            int col = seqNodeVoltage.GetLength(1);
            int row = 3;
            Vector[,] threePHVoltage = new Vector[col, row];
            Vector lineImpedanceTemp;

            int j;
            int i;

            switch (fltElement)
            {
                case FaultElement.ISource:
                    // This is an exact float comparison, so this branch runs only on equal values;
                    // otherwise the sign of the difference picks one of the two branches below.
                    if (fltLocation == tapPosition)
                    {
                        // Node 0 gains the drop over lineImpedance[0, 6] and node 1 loses the drop
                        // over [0, 8]; node 2 then takes three steps, each applied to the result
                        // of the one before.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedance[0, 8], -1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 6], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);
                    }
                    else if (fltLocation < tapPosition)
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 2], 1);

                        // Node 1 loses (1 - fltLocation) of the drop over lineImpedance[0, 0] and
                        // node 2 gains fltLocation of it; for 0.4 the drop splits 0.6 and 0.4.
                        lineImpedanceTemp = VectorCalculation.Multiply(1 - fltLocation, lineImpedance[0, 0]);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedanceTemp, -1);

                        lineImpedanceTemp = VectorCalculation.Multiply(fltLocation, lineImpedance[0, 0]);
                        // Node 2's positive voltage is rebuilt from node 6's rather than from its
                        // own.
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[6, 1], lineCurrent[0], lineImpedanceTemp, 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 6], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);

                        // Node 2's zero and negative sequence entries are replaced by node 6's,
                        // matching the positive entry that started from node 6.
                        seqNodeVoltage[2, 0] = seqNodeVoltage[6, 0];
                        seqNodeVoltage[2, 2] = seqNodeVoltage[6, 2];
                    }
                    else
                    {
                        // Past the tap, node 0 gains the fltLocation share of lineImpedance[0, 0]
                        // while node 1 uses the fixed lineImpedance[0, 4]; the same product is
                        // formed again for node 2.
                        lineImpedanceTemp = VectorCalculation.Multiply(fltLocation, lineImpedance[0, 0]);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedanceTemp, 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedance[0, 4], -1);

                        lineImpedanceTemp = VectorCalculation.Multiply(fltLocation, lineImpedance[0, 0]);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[6, 1], lineCurrent[0], lineImpedanceTemp, 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 6], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);

                        seqNodeVoltage[2, 0] = seqNodeVoltage[6, 0];
                        seqNodeVoltage[2, 2] = seqNodeVoltage[6, 2];
                    }
                    break;

                case FaultElement.Line3:
                    // The ParallelLineWithTap branch uses lineCurrent[3] and impedance rows 1 and
                    // 3 and takes node 2 from node 6. The other branch uses currents 0 to 2 and
                    // rows 0 and 1 and keeps node 2's own value.
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 2], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[1], lineImpedance[1, 4], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[3], lineImpedance[1, 8], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[6, 1], lineCurrent[1], lineImpedance[1, 4], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);

                        seqNodeVoltage[2, 0] = seqNodeVoltage[6, 0];
                        seqNodeVoltage[2, 2] = seqNodeVoltage[6, 2];
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 2], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedance[0, 4], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 8], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[0], lineImpedance[0, 4], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 0], 1);
                    }
                    break;

                case FaultElement.Line3Tap:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Node 0 takes two steps with opposite signs, so it moves by the
                        // difference of two drops; if the products were real 0.3 and 0.1, it would
                        // rise by 0.2.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 6], 1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[3], lineImpedance[1, 2], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[3], lineImpedance[1, 4], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[6, 1], lineCurrent[3], lineImpedance[1, 2], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);

                        seqNodeVoltage[2, 0] = seqNodeVoltage[6, 0];
                        seqNodeVoltage[2, 2] = seqNodeVoltage[6, 2];
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[2], lineImpedance[0, 2], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 4], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[0, 2], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 0], 1);
                    }
                    break;

                case FaultElement.Line2:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Each node is corrected from its own value here. Nodes 0 and 1 first lose
                        // the same current-times-impedance product and then each gains a different
                        // one.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[2], lineImpedance[3, 4], -1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 6], 1);

                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[3, 4], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[3], lineImpedance[1, 8], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 2], 1);
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 4], -1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);

                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[1], lineImpedance[1, 4], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 8], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 2], 1);
                    }
                    break;

                case FaultElement.Bus:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Node 0 is left as given; only nodes 1 and 2 are corrected.
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedance[0, 0], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 6], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);
                    }
                    else
                    {
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[0], lineImpedance[0, 6], -1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 8], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[0], lineImpedance[0, 6], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 0], 1);
                    }
                    break;

                case FaultElement.ESource:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Node 1 is left as given; only nodes 0 and 2 are corrected.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 0], 1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[3], lineImpedance[1, 8], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[2], lineImpedance[0, 8], -1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);

                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[0, 8], -1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 0], 1);
                    }
                    break;

                case FaultElement.ESourceTap:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Only nodes 0 and 1 change, each by a gain and a loss; node 2 keeps its
                        // input value.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[2], lineImpedance[3, 0], -1);

                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[3], lineImpedance[1, 8], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[3, 0], -1);
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 0], -1);

                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 8], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[1], lineImpedance[1, 0], -1);
                    }
                    break;

                case FaultElement.ESourceLineTap:
                    if (selectedConfig == Configuration.ParallelLineWithTap)
                    {
                        // Every step here adds a drop, one per node.
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[1], lineImpedance[1, 6], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[3], lineImpedance[1, 8], 1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[2], lineImpedance[3, 0], 1);
                    }
                    else
                    {
                        seqNodeVoltage[0, 1] = this.VoltageAtNode(seqNodeVoltage[0, 1], lineCurrent[0], lineImpedance[0, 6], 1);
                        seqNodeVoltage[1, 1] = this.VoltageAtNode(seqNodeVoltage[1, 1], lineCurrent[2], lineImpedance[0, 8], 1);
                        seqNodeVoltage[2, 1] = this.VoltageAtNode(seqNodeVoltage[2, 1], lineCurrent[1], lineImpedance[1, 0], 1);
                    }
                    break;
            }

            // row is 3 here, so nodes 0 to 2 become the three columns of the polar result.
            for (i = 0; i < row; i++)
                for (j = 0; j < col; j++)
                    threePHVoltage[j, i] = seqNodeVoltage[i, j];

            return threePHVoltage = this.matrixOperations.CartesianToPolar(threePHVoltage);
        }

        /// <summary>
        /// The same steps as the source-voltage Current overload, but the voltages arrive as a
        /// matrix and go straight to BusVoltageMatrix with no polar-to-Cartesian conversion. Column
        /// 0 of the product is returned as one current per row.
        /// </summary>
        public Vector[] CalculateCurrent(Vector[,] lineSeqImp, Vector[,] sourceSeqImp, Vector[,] busVoltage, float tapPosition, int rows, int cols)
        {
            Vector[,] impedanceMatrix = new Vector[rows, cols];
            Vector[,] voltageMatrix = new Vector[rows, 1];
            Vector[,] currentMatrix = new Vector[rows, 1];
            Vector[] seqNodeCurrent = new Vector[rows];

            impedanceMatrix = this.vizMatrix.BusImpedanceMatrix(impedanceMatrix, lineSeqImp, sourceSeqImp, tapPosition);
            impedanceMatrix = this.matrixOperations.Inverse(impedanceMatrix);

            voltageMatrix = this.vizMatrix.BusVoltageMatrix(voltageMatrix, busVoltage);
            currentMatrix = this.matrixOperations.MulMatrix(impedanceMatrix, voltageMatrix);

            for (int i = 0; i < rows; i++)
                seqNodeCurrent[i] = currentMatrix[i, 0];

            return seqNodeCurrent;
        }     

        #endregion
    }
}
