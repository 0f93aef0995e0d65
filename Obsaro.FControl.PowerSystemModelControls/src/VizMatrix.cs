/*
 * Builds and fills small Vector matrices for the sequence calculations: copying a column, filling
 * with one value, pulling out one end's column with a sign, assembling bus impedance matrices and
 * building columns of voltage differences. The tap-position BusImpedanceMatrix reads its
 * impedances as polar, sums them in Cartesian form and returns them in polar form. The
 * BusVoltageMatrix overloads subtract in Cartesian form and store polar results. Every method
 * except RelayMatrix writes into the matrix it is given and returns that same matrix.
 */
namespace Obsaro.FControl.PowerSystemModelControls
{
    public class VizMatrix
    {
        Conversion conversion;
        Matrix _matrixOperations;

        public VizMatrix()
        {
            conversion = new Conversion();
            _matrixOperations = new Matrix();
        }
        /// <summary>
        /// columns is a single source column index. With rows 3 and columns 2, firstMatrix[0..2, 0]
        /// receives secondMatrix[0..2, 2]. A row count beyond either matrix's height throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Vector[,] CopyMatrixToMatrix(Vector[,] firstMatrix, Vector[,] secondMatrix, int rows, int columns)
        {
            for (int i = 0; i < rows; i++)
                firstMatrix[i, 0] = secondMatrix[i, columns];
            return firstMatrix;
        }

        /// <summary>
        /// Sets both fields of every element to the given value's fields, in place.
        /// </summary>
        public Vector[,] CopySingleValueToMatrix(Vector element, Vector[,] matrix)
        {
            int rows = matrix.GetLength(0);
            int columns = matrix.GetLength(1);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    matrix[i, j]._realOrMag = element._realOrMag;
                    matrix[i, j]._imagOrAngle = element._imagOrAngle;
                }
            }
            return matrix;
        }

        /// <summary>
        /// Produces a rows×1 column from column node, scaling each entry by multiplicationFactor.
        /// The fault code uses node 0 for end C, node 1 for end D, and factor -1 to reverse end D's
        /// currents.
        /// </summary>
        public Vector[,] RelayMatrix(Vector[,] seqThreephVOrI, int multiplicationFactor, int node)
        {
            int rows = seqThreephVOrI.GetLength(0);
            Vector[,] ph3RelayMatrix = new Vector[rows, 1];
            for (int i = 0; i < rows; i++)
                ph3RelayMatrix[i, 0] = VectorCalculation.Multiply(multiplicationFactor, seqThreephVOrI[i, node]);
            return ph3RelayMatrix;
        }

        /// <summary>
        /// Builds a symmetric sequence impedance matrix. The 2×2 block is [src0 + line0 + src1,
        /// src0 + src1; src0 + src1, src0 + line1 + src1], where srcN is srcSepImp[N, 0] and lineN
        /// is lineSeqimp[N, 0].
        /// </summary>
        public Vector[,] BusImpedanceMatrix(Vector[,] matrix, Vector[,] lineSeqimp, Vector[,] srcSepImp, float tapPosition)
        {
            Vector[,] seqImpMat = lineSeqimp;
            Vector[,] seqImp;
            // seqImpMat still refers to the polar input at this point. The entry is scaled by 1 -
            // tapPosition (0.7 for a tap of 0.3) and only then converted to Cartesian.
            Vector lineSeqImpP = VectorCalculation.Multiply(1 - tapPosition, seqImpMat[1, 0]);
            conversion.PolarToCartesian(lineSeqImpP, ref lineSeqImpP);
            seqImpMat = _matrixOperations.PolarToCartesian(lineSeqimp);
            seqImp = _matrixOperations.PolarToCartesian(srcSepImp);
            Vector X00 = VectorCalculation.Add(seqImp[0, 0], seqImpMat[0, 0], seqImp[1, 0]);
            Vector X10 = VectorCalculation.Add(seqImp[0, 0], seqImp[1, 0]);
            Vector X11 = VectorCalculation.Add(seqImp[0, 0], seqImpMat[1, 0], seqImp[1, 0]);
            matrix[0, 0] = X00;
            matrix[0, 1] = X10;
            matrix[1, 0] = X10;
            matrix[1, 1] = X11;
            // With a negative tapPosition, the third row and column are not written and keep
            // whatever the passed matrix held.
            if (tapPosition >= 0)
            {
                Vector X02 = seqImp[1, 0];
                Vector X12 = VectorCalculation.Add(seqImp[1, 0], lineSeqImpP);
                // lineSeqImpP is reused as an accumulator, so X12 must be computed before this
                // line. X22 then becomes lineSeqimp[3, 0] + src1 + src2 + the scaled line entry.
                lineSeqImpP = VectorCalculation.Add(seqImp[1, 0], seqImp[2, 0], lineSeqImpP);
                Vector X22 = VectorCalculation.Add(seqImpMat[3, 0], lineSeqImpP);
                matrix[0, 2] = X02;
                matrix[1, 2] = X12;
                matrix[2, 0] = X02;
                matrix[2, 1] = X12;
                matrix[2, 2] = X22;
            }
            matrix = _matrixOperations.CartesianToPolar(matrix);
            return matrix;
        }

        /// <summary>
        /// Scales column 1 of rows 0 to 2 by fltLocation and fills only the top-left 2×2 block: the
        /// diagonals come from rows 0 and 1, and both off-diagonals from row 2. No form conversion
        /// happens here.
        /// </summary>
        public Vector[,] BusImpedanceMatrix(Vector[,] matrix, Vector[,] lineSeqImp, float fltLocation)
        {
            Vector feederSeqImp00 = VectorCalculation.Multiply(fltLocation, lineSeqImp[0, 1]);
            Vector feederSeqImp11 = VectorCalculation.Multiply(fltLocation, lineSeqImp[1, 1]);
            Vector feederSeqImp22 = VectorCalculation.Multiply(fltLocation, lineSeqImp[2, 1]); ;
            matrix[0, 0] = feederSeqImp00;
            matrix[0, 1] = feederSeqImp22;
            matrix[1, 0] = feederSeqImp22;
            matrix[1, 1] = feederSeqImp11;
            return matrix;
        }

        /// <summary>
        /// The difference voltage1 - voltage2 is converted to polar once and written to column 0 of
        /// every row.
        /// </summary>
        public Vector[,] BusVoltageMatrix(Vector[,] matrix, Vector voltage1, Vector voltage2)
        {
            int rows = matrix.GetLength(0);
            Vector voltage = VectorCalculation.Substract(voltage1, voltage2);
            conversion.CartesianToPolar(voltage, ref voltage);
            for (int i = 0; i < rows; i++)
                matrix[i, 0] = voltage;
            return matrix;
        }

        /// <summary>
        /// Needs at least four voltages and two rows. Row 0 gets voltage[0] - voltage[1] and row 1
        /// gets voltage[2] - voltage[3], both in polar form.
        /// </summary>
        public Vector[,] BusVoltageMatrix(Vector[,] matrix, Vector[] voltage)
        {
            Vector v00 = VectorCalculation.Substract(voltage[0], voltage[1]);
            Vector v11 = VectorCalculation.Substract(voltage[2], voltage[3]);
            conversion.CartesianToPolar(v00, ref v00);
            conversion.CartesianToPolar(v11, ref v11);
            matrix[0, 0] = v00;
            matrix[1, 0] = v11;
            return matrix;
        }

        /// <summary>
        /// Row i of column 0 becomes voltage[i, 0] - voltage[i, 1] in polar form. matrix must not
        /// have more rows than voltage, or the copy reads past the end of values.
        /// </summary>
        public Vector[,] BusVoltageMatrix(Vector[,] matrix, Vector[,] voltage)
        {
            Vector[] values = new Vector[voltage.GetLength(0)];
            for (int i = 0; i < voltage.GetLength(0); i++)
                values[i] = VectorCalculation.Substract(voltage[i, 0], voltage[i, 1]);
            values = conversion.CartesianToPolar(values);
            for (int i = 0; i < matrix.GetLength(0); i++)
                matrix[i, 0] = values[i];
            return matrix;
        }
    }
}
