/*
 * Performs complex matrix arithmetic on two-dimensional Vector arrays whose two fields hold either
 * real and imaginary parts or magnitude and angle. Addition and subtraction work field by field,
 * which suits Cartesian entries. Multiplication, scaling, division and inversion treat entries as
 * polar, multiplying magnitudes and adding angles. Wherever polar values must be summed, the
 * shared Conversion object turns them Cartesian, adds them, and turns the sum back to polar.
 * DivideMatrix chains Inverse and MulMatrix. Inverse drives rowdiv, rowsub and interrow over the
 * input and an identity matrix in lockstep, then restores the input.
 */
using System;
using System.Linq;

namespace Obsaro.FControl.PowerSystemModelControls
{
    public class Matrix
    {
        /// <summary>
        /// Shared converter used by every method here that switches entries between polar and
        /// Cartesian form; it is created once in the constructor.
        /// </summary>
        private Conversion _conversionObject;
        public Matrix()
        {
            _conversionObject = new Conversion();
        }

/// <summary>
/// Adding two matrices
/// </summary>
/// <param name="firstMatrix">first matrix is complex</param>
/// <param name="secondMatrix">second matrix is complex</param>
/// <returns></returns>

        internal Vector[,] AddMatrix(Vector[,] firstMatrix, Vector[,] secondMatrix)

        {
            int rows = firstMatrix.GetLength(0);
            int rowsoffSecondMatix = secondMatrix.GetLength(0);
            int column = firstMatrix.GetLength(1);
            int columnSecondMatrix = secondMatrix.GetLength(1);
            var addedmatrix = new Vector[rows, column];
            // Both matrices must have the same row and column counts, so adding a 2x3 to a 3x2
            // throws before any entry is written.
            if (rows != rowsoffSecondMatix || column != columnSecondMatrix)
            {
                throw new System.Exception("Matrix dimensions donot agree");
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < column; j++)
                {
                    // Real parts add to real parts and imaginary to imaginary, which is a complex
                    // sum only when both entries are Cartesian; for example (1,2) plus (3,-1)
                    // gives (4,1).
                    addedmatrix[i, j]._realOrMag = firstMatrix[i, j]._realOrMag + secondMatrix[i, j]._realOrMag;
                    addedmatrix[i, j]._imagOrAngle = firstMatrix[i, j]._imagOrAngle + secondMatrix[i, j]._imagOrAngle;
                }
            }
            return addedmatrix;
        }

    /// <summary>
    /// Calculating subtraction of two matrices 
    /// </summary>
    /// <param name="firstMatrix">first matrix</param>
    /// <param name="secondMatrix">second matrix</param>
    /// <returns></returns>

       internal Vector[,] SubstracMatrix(Vector[,] firstMatrix, Vector[,] secondMatrix)
        {
            int rows = firstMatrix.GetLength(0);
            int rowsoffSecondMatix = secondMatrix.GetLength(0);
            int column = firstMatrix.GetLength(1);
            int columnSecondMatrix = secondMatrix.GetLength(1);

            var substractedMatrix = new Vector[rows, column];
            // Same shape rule as AddMatrix; the result is a new array and neither input is
            // changed.
            if (rows != rowsoffSecondMatix || column != columnSecondMatrix)
            {
                throw new System.Exception("Matrix dimensions donot agree");
            }
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < column; j++)
                {
                    // Field-wise difference, so (5,2) minus (1,3) gives (4,-1) for Cartesian
                    // entries.
                    substractedMatrix[i, j]._realOrMag = firstMatrix[i, j]._realOrMag - secondMatrix[i, j]._realOrMag;
                    substractedMatrix[i, j]._imagOrAngle = firstMatrix[i, j]._imagOrAngle - secondMatrix[i, j]._imagOrAngle;
                }
            }
            return substractedMatrix;
        }
        /// <summary>
        /// Multiplying the two matrices
        /// </summary>
        /// <param name="firstMatrix"></param>
        /// <param name="secondMatrix"></param>
        /// <returns></returns>

       internal Vector[,] MulMatrix(Vector[,] firstMatrix, Vector[,] secondMatrix)
        {
            int rows = firstMatrix.GetLength(0);
            int rowsoffSecondMatix = secondMatrix.GetLength(0);
            int column = firstMatrix.GetLength(1);
            int columnSecondMatrix = secondMatrix.GetLength(1);
            // Inner dimensions must match; the result has the first matrix's rows and the second's
            // columns, so 2x3 times 3x4 gives 2x4.
            if (column != rowsoffSecondMatix)
            {
                throw new System.Exception("Matrix dimensions donot agree");
            }
            var mulMatrix = new Vector[rows, columnSecondMatrix];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columnSecondMatrix; j++)
                {
                    for (int k = 0; k < rowsoffSecondMatix; k++)
                    {
                        Vector tempVector = new Vector(0, 0);

                        // Each term is a polar product where magnitudes multiply and angles add,
                        // so 2 at angle a times 3 at angle b gives 6 at angle a+b.
                        tempVector._realOrMag = firstMatrix[i, k]._realOrMag * secondMatrix[k, j]._realOrMag;
                        tempVector._imagOrAngle = firstMatrix[i, k]._imagOrAngle + secondMatrix[k, j]._imagOrAngle;
                        // Polar values cannot be summed field by field, so the term is turned
                        // Cartesian before adding. The running total is kept in polar form between
                        // terms, so it is also converted before each addition and converted back
                        // after it.
                        _conversionObject.PolarToCartesian(tempVector, ref tempVector);
                        _conversionObject.PolarToCartesian(mulMatrix[i, j], ref mulMatrix[i, j]);
                        mulMatrix[i, j]._realOrMag = mulMatrix[i, j]._realOrMag + tempVector._realOrMag;
                        mulMatrix[i, j]._imagOrAngle = mulMatrix[i, j]._imagOrAngle + tempVector._imagOrAngle;
                        _conversionObject.CartesianToPolar(mulMatrix[i, j], ref mulMatrix[i, j]);
                    }
                }
            }
            return mulMatrix;
        }
        internal Vector[,] MulMatrix(double number, Vector[,] matrix)
        {
            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    // Scaling only the magnitude multiplies a polar entry by a real factor; the
                    // caller's array is changed in place and the same array is returned.
                    matrix[i, j]._realOrMag = matrix[i, j]._realOrMag * number;
                }
            }
            return matrix;
        }

        /// <summary>
        ///  Multiplying scalar and a matrix
        /// </summary>
        /// <param name="vector">scalar</param>
        /// <param name="matrix">matrix</param>
        /// <returns></returns>

        internal Vector[,] MulMatrix(Vector vector, Vector[,] matrix)
        {
            // The polar scalar is wrapped in a 1x1 array because MatrixScalerMul reads its
            // multiplier from element [0,0]; the result is a new array, not the argument.
            Vector[,] tempMatrix = new Vector[1, 1];
            tempMatrix[0, 0] = vector;
            matrix = MatrixScalerMul(tempMatrix, matrix);
            return matrix;
        }
        /// <summary>
        /// Multiplying matrix1 with inverse of matrix 2
        /// </summary>
        /// <param name="firstMatrix"></param>
        /// <param name="secondMatrix"></param>
        /// <returns></returns>
        internal Vector[,] DivideMatrix(Vector[,] firstMatrix, Vector[,] secondMatrix)
        {
            // Computes firstMatrix times the inverse of secondMatrix; Inverse uses secondMatrix as
            // working storage and copies it back only when it returns normally.
            Vector[,] secondMatrixinverse = Inverse(secondMatrix);
            return MulMatrix(firstMatrix, secondMatrixinverse);

        }
        /// <summary>
        /// Divinding a matrix by a constant
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        internal Vector[,] DivideMatrix(Vector[,] matrix, double number)
        {
            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    // Divides only magnitudes, in place; a zero divisor gives infinite or NaN
                    // magnitudes from double division rather than an exception.
                    matrix[i, j]._realOrMag = matrix[i, j]._realOrMag / number;
                }
            }
            return matrix;

        }

        /// <summary>
        /// transpose of a matrix
        /// </summary>
        /// <param name="firstMatrix">Matrix to be transposed</param>
        /// <returns></returns>
        internal Vector[,] Transpose(Vector[,] firstMatrix)   //transposing the matrix
        {
            int rows = firstMatrix.GetLength(0);
            int column = firstMatrix.GetLength(1);
            // The result swaps the dimensions, so a 2x3 input gives a 3x2 output and entry [0,2]
            // moves to [2,0].
            Vector[,] transposeMatrix = new Vector[column, rows];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < column; j++)
                {
                    transposeMatrix[j, i] = firstMatrix[i, j];
                }
            }
            return transposeMatrix;
        }
        /// <summary>
        /// calculating inverse of a matrix
        /// </summary>
        /// <param name="firstMatrix">matrix to calculated inverse</param>
        /// <returns></returns>
        internal Vector[,] Inverse(Vector[,] firstMatrix)          // calculating the inverse of a matrix
        {
            int rowFirstMatrix = firstMatrix.GetLength(0);
            int columnFirstMatrix = firstMatrix.GetLength(1);

            try
            {
                // Only square matrices are processed; a non-square input throws
                // IndexOutOfRangeException out of this method.
                if (rowFirstMatrix != columnFirstMatrix)                      //Exception for non square matrix
                {
                    throw new IndexOutOfRangeException();
                }
            }

            catch (ArithmeticException)
            {
                Console.WriteLine("Cannot find inverse for an non square matrix");
            }

            int j;
            // Snapshot of the input, needed because the reduction below overwrites firstMatrix and
            // the final loop copies this snapshot back.
            Vector[,] originalMatrix = new Vector[rowFirstMatrix, columnFirstMatrix];
            // Starts as the identity, and every row operation applied to firstMatrix is applied
            // here too, so once firstMatrix reaches the identity this array holds the inverse.
            Vector[,] inverseMatrix = eyes(rowFirstMatrix);
            for (int i = 0; i < rowFirstMatrix; i++)
            {
                for (j = 0; j < columnFirstMatrix; j++)
                {
                    originalMatrix[i, j] = firstMatrix[i, j];
                }
            }
            // The first pivot is checked for zero here; rows are swapped in both the working
            // matrix and the inverse so the two stay in step.
            if (firstMatrix[0, 0]._realOrMag == 0)
            {
                for (int i = 1; i < rowFirstMatrix; i++)
                {
                    if (firstMatrix[i, 0]._realOrMag != 0)
                    {
                        interrow(firstMatrix, 0, i);
                        interrow(inverseMatrix, 0, i);
                        break;
                    }
                }
            }


            // The inverse row is divided first because the pivot argument is read at each call;
            // dividing firstMatrix first would turn its [0,0] into 1 and leave the inverse row
            // unscaled.
            rowdiv(inverseMatrix, 0, firstMatrix[0, 0]);
            rowdiv(firstMatrix, 0, firstMatrix[0, 0]);
            for (int i = 1; i < rowFirstMatrix; i++)
            {
                for (j = 0; j < i; j++)
                {
                    // Clears entry [i,j] by subtracting row j, whose pivot is already 1, scaled by
                    // that entry. The inverse goes first for the same reason as with rowdiv, since
                    // the entry becomes zero after the second call.
                    rowsub(inverseMatrix, i, j, firstMatrix[i, j]);
                    rowsub(firstMatrix, i, j, firstMatrix[i, j]);
                }
                // If elimination leaves a zero pivot, rows below are swapped in one at a time and
                // reduced against the rows above, until a nonzero pivot appears or the rows run
                // out.
                for (int k = i + 1; k < rowFirstMatrix && firstMatrix[i, i]._realOrMag == 0; k++)
                {
                    interrow(firstMatrix, i, k);
                    interrow(inverseMatrix, i, k);
                    for (j = 0; j < i; j++)
                    {
                        rowsub(inverseMatrix, i, j, firstMatrix[i, j]);
                        rowsub(firstMatrix, i, j, firstMatrix[i, j]);
                    }
                }
                if (firstMatrix[i, i]._realOrMag != 0)
                {
                    rowdiv(inverseMatrix, i, firstMatrix[i, i]);
                    rowdiv(firstMatrix, i, firstMatrix[i, i]);
                }
                // A zero pivot with a nonzero entry to its right makes the method throw, leaving
                // firstMatrix partly reduced; a row that is entirely zero passes this check.
                if (firstMatrix[i, i]._realOrMag == 0)
                {
                    for (j = i + 1; j < columnFirstMatrix; j++)
                    {
                        if (firstMatrix[i, j]._realOrMag != 0)
                        {
                            throw new System.Exception("Impendence can't be Zero");
                        }
                    }
                }
            }
            // In the backward pass, each normalized row, from the last up, is subtracted from
            // every row above it, scaled by that row's entry in its column. In a 3x3, row 2 clears
            // [1,2] and [0,2], then row 1 clears [0,1].
            for (int i = rowFirstMatrix - 1; i > 0; i--)
            {
                for (j = i - 1; j >= 0; j--)
                {

                    rowsub(inverseMatrix, j, i, firstMatrix[j, i]);
                    rowsub(firstMatrix, j, i, firstMatrix[j, i]);

                }
            }
            // Copies the snapshot back so the caller's matrix holds its original values after a
            // normal return.
            for (int i = 0; i < rowFirstMatrix; i++)
            {
                for (j = 0; j < columnFirstMatrix; j++)
                {
                    firstMatrix[i, j] = originalMatrix[i, j];
                }
            }
            return inverseMatrix;
        }

        /// <summary>
        /// Divides row r by the polar value s in place, dividing magnitudes and subtracting angles,
        /// so 6 at 30 divided by 2 at 10 gives 3 at 20.
        /// </summary>
        private void rowdiv(Vector[,] TempMatrix, int r, Vector s)
        {
            int row = TempMatrix.GetLength(0);                                // row divided by
            int column = TempMatrix.GetLength(1);
            for (int j = 0; j < column; j++)
            {
                TempMatrix[r, j]._realOrMag = TempMatrix[r, j]._realOrMag / s._realOrMag;
                TempMatrix[r, j]._imagOrAngle = TempMatrix[r, j]._imagOrAngle - s._imagOrAngle;
            }
        }
        /// <summary>
        /// Replaces row i with row i minus s times row j for polar entries. Each product is formed
        /// in polar form, then both sides go Cartesian for the subtraction, and the difference is
        /// stored back as polar. Only row i of the two scratch arrays is used.
        /// </summary>
        private void rowsub(Vector[,] TempMatrix, int i, int j, Vector s)
        {
            int row = TempMatrix.GetLength(0);           //    row subtraction
            int column = TempMatrix.GetLength(1);
            Vector[,] tempmatrix = new Vector[row, column];
            Vector[,] tempmatrix2 = new Vector[row, column];
            for (int k = 0; k < column; k++)
            {
                tempmatrix2[i, k] = _conversionObject.PolarToCartesian(TempMatrix[i, k]);
                tempmatrix[i, k]._realOrMag = (s._realOrMag) * (TempMatrix[j, k]._realOrMag);
                tempmatrix[i, k]._imagOrAngle = (s._imagOrAngle) + (TempMatrix[j, k]._imagOrAngle);
                tempmatrix[i, k] = _conversionObject.PolarToCartesian(tempmatrix[i, k]);
                // s was read once as the argument, so replacing TempMatrix[i, j] at this step does
                // not change the multiplier used for later columns.
                TempMatrix[i, k] = Substract(tempmatrix2[i, k], tempmatrix[i, k]);
                TempMatrix[i, k] = _conversionObject.CartesianToPolar(TempMatrix[i, k]);
            }
        }
        /// <summary>
        /// Swaps rows i and j in place, field by field, staging row i in a scratch array; the
        /// returned array is the argument itself, and Inverse ignores the return value.
        /// </summary>
        private Vector[,] interrow(Vector[,] TempMatrix, int i, int j)
        {
            int row = TempMatrix.GetLength(0);                  // swapping two rows
            int column = TempMatrix.GetLength(1);
            Vector[,] temp = new Vector[row, column];
            for (int k = 0; k < column; k++)
            {
                temp[i, k]._realOrMag = TempMatrix[i, k]._realOrMag;
                temp[i, k]._imagOrAngle = TempMatrix[i, k]._imagOrAngle;
                TempMatrix[i, k]._realOrMag = TempMatrix[j, k]._realOrMag;
                TempMatrix[i, k]._imagOrAngle = TempMatrix[j, k]._imagOrAngle;
                TempMatrix[j, k]._realOrMag = temp[i, k]._realOrMag;
                TempMatrix[j, k]._imagOrAngle = temp[i, k]._imagOrAngle;
            }
            return TempMatrix;
        }
        /// <summary>
        /// Builds the n-by-n identity. The entry (1,0) means one and (0,0) means zero in both polar
        /// and Cartesian readings, so the result fits either form.
        /// </summary>
        private Vector[,] eyes(int rowFirstMatrix)
        {
            Vector[,] temp = new Vector[rowFirstMatrix, rowFirstMatrix];
            for (int i = 0; i < rowFirstMatrix; i++)
            {
                for (int j = 0; j < rowFirstMatrix; j++)
                {

                    if (i == j)
                    {
                        temp[i, j]._realOrMag = 1;
                        temp[i, j]._imagOrAngle = 0;

                    }
                    else
                    {
                        temp[i, j]._realOrMag = 0;
                        temp[i, j]._imagOrAngle = 0;
                    }
                }
            }
            return temp;
        }
        /// <summary>
        /// Field-wise difference, which is complex subtraction for Cartesian values, the form
        /// rowsub passes in.
        /// </summary>
        private Vector Substract(Vector v1, Vector v2)
        {
            Vector v3 = new Vector();
            v3._realOrMag = v1._realOrMag - v2._realOrMag;                      // subtraction in vector form
            v3._imagOrAngle = v1._imagOrAngle - v2._imagOrAngle;
            return v3;
        }
        /// <summary>
        /// Multiplies every entry by the polar scalar element[0,0], multiplying magnitudes and
        /// adding angles. Other entries of element are ignored, the outer loop runs once, and the
        /// result is a new array.
        /// </summary>
        internal Vector[,] MatrixScalerMul(Vector[,] element, Vector[,] firstMatrix)   //Multiplying a matrix by a scalar
        {
            int row = firstMatrix.GetLength(0);
            int column = firstMatrix.GetLength(1);
            Vector[,] tempMatrix = new Vector[row, column];
            for (int j = 0; j < 1; j++)
            {
                for (int i = 0; i < column; i++)
                {
                    for (int k = 0; k < row; k++)
                    {
                        tempMatrix[k, i]._realOrMag = element[0, 0]._realOrMag * firstMatrix[k, i]._realOrMag;
                        tempMatrix[k, i]._imagOrAngle = element[0, 0]._imagOrAngle + firstMatrix[k, i]._imagOrAngle;
                    }
                }
            }
            return tempMatrix;
        }

        /// <summary>
        /// Convertion of polar matrix to cartesian
        /// </summary>
        /// <param name="polarMatrix"></param>
        internal Vector[,] PolarToCartesian(Vector[,] polarMatrix)       //Converting matrix from polar to cartesian form
        {
            // Converts each entry through the ref overload into a new array, leaving the input
            // untouched.
            int rows = polarMatrix.GetLength(0);
            int columns = polarMatrix.GetLength(1);
            Vector[,] cartesianMatrix = new Vector[rows, columns];
            for (int i = 0; i < polarMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < polarMatrix.GetLength(1); j++)
                {
                    _conversionObject.PolarToCartesian(polarMatrix[i, j], ref cartesianMatrix[i, j]);
                }
            }
            return cartesianMatrix;
        }

        /// <summary>
        /// converting matrix from cartesian form to polar form
        /// </summary>
        /// <param name="cartesianMatrix">input matrix</param>
        internal Vector[,] CartesianToPolar(Vector[,] cartesianMatrix)
        {
            // Mirror of PolarToCartesian, writing polar entries into a new array and leaving the
            // input untouched.
            int rows = cartesianMatrix.GetLength(0);
            int columns = cartesianMatrix.GetLength(1);
            Vector[,] polarMatrix = new Vector[rows, columns];
            for (int i = 0; i < cartesianMatrix.GetLength(0); i++)
            {
                for (int j = 0; j < cartesianMatrix.GetLength(1); j++)
                {
                    _conversionObject.CartesianToPolar(cartesianMatrix[i, j], ref polarMatrix[i, j]);
                }
            }
            return polarMatrix;
        }
        /// <summary>
        /// adding scalar and matric
        /// </summary>
        /// <param name="element">scalar</param>
        /// <param name="secondMatrix">matrix</param>
        internal Vector[,] AddScalarMatrix(Vector element, Vector[,] secondMatrix)
        {
            // Adds the same value field by field to every entry of a new array, a complex addition
            // when both are Cartesian; for example (1,1) added to (2,0) gives (3,1).
            int rows = secondMatrix.GetLength(0);
            int columns = secondMatrix.GetLength(1);
            Vector[,] tempMatrix = new Vector[rows, columns];
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    tempMatrix[i, j]._realOrMag = element._realOrMag + secondMatrix[i, j]._realOrMag;
                    tempMatrix[i, j]._imagOrAngle = element._imagOrAngle + secondMatrix[i, j]._imagOrAngle;
                }
            }
            return tempMatrix;
        }

   
    }
}
