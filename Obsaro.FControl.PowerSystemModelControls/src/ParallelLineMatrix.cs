/*
 * Builds the element-to-node incidence matrix and the zero- and positive-sequence primitive
 * impedance matrices for two parallel lines fed by two sources, or by three when a tap line is
 * added. The layout depends on the configuration and on the selected fault element.
 * InitializePrimitiveMatrices is the one non-private method: it sizes the source and line
 * impedance arrays, lets FillArray populate them, builds the matrices from them and then calls
 * SequenceImpedance. In sourceSeqImp, column 0 feeds PositiveSeqMatrix and column 1 feeds
 * ZeroSeqMatrix. In lineSeqImp, each even column feeds the positive matrix and the odd column
 * after it feeds the zero matrix; rows 0 and 1 hold the two lines, row 2 their zero-sequence
 * mutual value and row 3 the tap line. In every incidence matrix built here, the source rows come
 * first with a single +1, and every other row has one +1 and one -1 joining two nodes.
 */
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Writes its results into the IncidenceMatrix, ZeroSeqMatrix and PositiveSeqMatrix fields,
    /// which are inherited from FaultCalculation. It reads the inherited sourceSeqImp, lineSeqImp,
    /// faultLocation, tapPosition and SelectedFaultElement.
    /// </summary>
    public class ParallelLineMatrix : FaultCalculation
    {
        protected Vector[,] relayASeqCurrent;
        protected Vector[,] relayBSeqCurrent;
        protected Vector[,] relayASeqVoltage;
        protected Vector[,] relayBSeqVoltage;
        protected Vector[,] relayASrcCurrent;
        protected Vector[,] relayBSrcCurrent;
        protected Vector[,] relayASrcVoltage;
        protected Vector[,] relayBSrcVoltage;

        protected const int ZERO = 0;
        protected const int ONE = 1;
        protected const int TWO = 2;
        protected const int THREE = 3;
        protected const int FOUR = 4;
        protected const int PHASETHREE = 3;
      

        /// <summary>
        /// Only forwards the data object to FaultCalculation. No array or matrix exists until
        /// InitializePrimitiveMatrices runs.
        /// </summary>
        public ParallelLineMatrix(PSMDataObject psmDataObj)
            : base(psmDataObj)
        {
            

        }

        /// <summary>
        /// The order of the steps matters. The arrays are allocated first so FillArray has storage
        /// to fill. The primitive builders read sourceSeqImp and lineSeqImp, so they must follow
        /// FillArray. SequenceImpedance comes last so it sees the finished matrices. A
        /// configuration value outside the two cases below leaves every field as it was.
        /// </summary>
        protected void InitializePrimitiveMatrices()
        {
            switch ((Configuration)_psmDataObj.selectedConfiguration)
            {

                case Configuration.ParallelLine:
                   // The two-source layout uses a 3x6 line table: rows 0 and 1 for the two lines
                   // and row 2 for their mutual value. Column pair 0/1 holds a whole line, and
                   // pairs 2/3 and 4/5 hold the two sections that meet at an interior node in the
                   // phase-fault layout.
                   sourceVoltage= new Vector[2];
                   sourceSeqImp = new Vector[2, 2];
                    lineSeqImp = new Vector[3, 6];
                    // These counts equal the row count of sourceSeqImp, the row count of
                    // lineSeqImp and the length of sourceVoltage. If an allocation above changes,
                    // these values must change with it.
                    srcImpArraySize = 2;
                    lineImpArraySize = 3;
                    srcVArraySize = 2;
                    FillArray(Configuration.ParallelLine, SelectedFaultElement);
                    ParallelLinePrimitiveMatrix();
                    SequenceImpedance();
                    break;
                case Configuration.ParallelLineWithTap:
                    // The tap layout adds a third source and row 3 for the tap line. It widens the
                    // table to five column pairs; pairs 6/7 and 8/9 appear only in the tap
                    // builders.
                    sourceVoltage = new Vector[3];
                    sourceSeqImp = new Vector[3, 2];
                    lineSeqImp = new Vector[4, 10];
                    srcImpArraySize = 3;
                    lineImpArraySize = 4;
                    srcVArraySize = 3;
                    FillArray(Configuration.ParallelLineWithTap, SelectedFaultElement);
                    ParallelLineTapPrimitiveMatrix();
                    SequenceImpedance();
                    break;
            }
        }

        /// <summary>
        /// Ground-type elements get a 4-element by 2-node layout and phase-type elements a 6-by-4
        /// layout. Any other fault element builds nothing, so the three matrices keep their
        /// previous contents.
        /// </summary>
        private void ParallelLinePrimitiveMatrix()
        {
            int frows = 0;
            int fcols = 0;
            switch (SelectedFaultElement)
            {
                case FaultElement.AGround:
                case FaultElement.BGround:
                case FaultElement.CGround:
                case FaultElement.ABG:
                    frows = 4; fcols = 2;
                    ParallelLineBusFaultIncidenceMatrix(frows, fcols);
                    // The element count is passed for both dimensions because the primitive matrix
                    // is square, element by element, while the incidence matrix is elements by
                    // nodes.
                    ParallelLineBusFaultPrimImpedance(frows, frows);
                    break;
                case FaultElement.AB:
                case FaultElement.BC:
                case FaultElement.CA:
                case FaultElement.ABC:
                    frows = 6; fcols = 4;
                    ParallelLineFaultIncidenceMatrix(frows, fcols);
                    ParallelLineFaultPrimImpedance(frows, frows);
                    break;
            }
        }

        /// <summary>
        /// Source elements 0 and 1 sit on nodes 0 and 1. Elements 2 and 3 both run from node 0 to
        /// node 1, which makes rows 2 and 3 identical [1, -1] rows. Only real parts are written;
        /// each imaginary part keeps the value ResetMatrix gave it.
        /// </summary>
        private void ParallelLineBusFaultIncidenceMatrix(int rows, int cols)
        {
            IncidenceMatrix = new Vector[rows, cols];
            ResetMatrix(IncidenceMatrix);
            IncidenceMatrix[0, 0]._realOrMag = 1; IncidenceMatrix[0, 1]._realOrMag = 0;
            IncidenceMatrix[1, 0]._realOrMag = 0; IncidenceMatrix[1, 1]._realOrMag = 1;
            IncidenceMatrix[2, 0]._realOrMag = 1; IncidenceMatrix[2, 1]._realOrMag = -1;
            IncidenceMatrix[3, 0]._realOrMag = 1; IncidenceMatrix[3, 1]._realOrMag = -1;
        }

        /// <summary>
        /// Diagonal entry i is the impedance of incidence row i, so element order must match the
        /// incidence matrix exactly. Entries not written keep their reset value.
        /// </summary>
        private void ParallelLineBusFaultPrimImpedance(int rows, int cols)
        {
            ZeroSeqMatrix = new Vector[rows, cols];
            ResetMatrix(ZeroSeqMatrix);
            //source zero primitive Impedance
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            //first transmission line
            ZeroSeqMatrix[2, 2]._realOrMag = lineSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = lineSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[1, 1]._realOrMag;// second transmission line
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[1, 1]._imagOrAngle;
            //mutual components between the lines
            ZeroSeqMatrix[2, 3]._realOrMag = lineSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 3]._imagOrAngle = lineSeqImp[2, 1]._imagOrAngle;
            ZeroSeqMatrix[3, 2]._realOrMag = lineSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[3, 2]._imagOrAngle = lineSeqImp[2, 1]._imagOrAngle;
           
            // The positive matrix is allocated and reset separately. It holds only the four self
            // impedances, taken from column 0 of each line row.
            PositiveSeqMatrix = new Vector[rows, cols];
            ResetMatrix(PositiveSeqMatrix);
            //Source positive values
            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;

            //line positive sequence values
            PositiveSeqMatrix[2, 2]._realOrMag = lineSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = lineSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[1, 0]._imagOrAngle;
        }

        /// <summary>
        /// The layout has six elements over four nodes. Rows 0 and 1 are the sources on nodes 0 and
        /// 1. Rows 2 and 3 run from nodes 0 and 1 into node 2, and rows 4 and 5 run from nodes 0
        /// and 1 into node 3. Each line is therefore split into two elements at its own interior
        /// node.
        /// </summary>
        private void ParallelLineFaultIncidenceMatrix(int rows, int cols)
        {
            IncidenceMatrix = new Vector[rows, cols];
            ResetMatrix(IncidenceMatrix);
            IncidenceMatrix[0, 0]._realOrMag = 1;
            IncidenceMatrix[1, 1]._realOrMag = 1;
            IncidenceMatrix[2, 0]._realOrMag = 1;
            IncidenceMatrix[2, 2]._realOrMag = -1;
            IncidenceMatrix[3, 1]._realOrMag = 1; IncidenceMatrix[3, 2]._realOrMag = -1;
            IncidenceMatrix[4, 0]._realOrMag = 1;
            IncidenceMatrix[4, 3]._realOrMag = -1;
            IncidenceMatrix[5, 1]._realOrMag = 1;
            IncidenceMatrix[5, 3]._realOrMag = -1;
        }

        /// <summary>
        /// Elements 2 and 3 take line row 0, and elements 4 and 5 take line row 1. Column pair 2/3
        /// goes to elements 2 and 4, which both leave node 0. Pair 4/5 goes to elements 3 and 5,
        /// which both leave node 1. The zero-sequence mutual value therefore couples 2 with 4 and 3
        /// with 5: for example, [2,4] and [4,2] both get lineSeqImp[2,3].
        /// </summary>
        private void ParallelLineFaultPrimImpedance(int rows, int cols)
        {
            ZeroSeqMatrix = new Vector[rows, cols];
            ResetMatrix(ZeroSeqMatrix);

            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;//source zero sequence value
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;//source zero sequence value
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;

            //coefficients for line one, fault location to relay A and between lines
            ZeroSeqMatrix[2, 2]._realOrMag = lineSeqImp[0, 3]._realOrMag;//zero
            ZeroSeqMatrix[2, 2]._imagOrAngle = lineSeqImp[0, 3]._imagOrAngle;
            // Element 2's mutual partner is element 4, not element 3: by the incidence rows, both
            // 2 and 4 leave node 0.
            ZeroSeqMatrix[2, 4]._realOrMag = lineSeqImp[2, 3]._realOrMag;//zero, mutual
            ZeroSeqMatrix[2, 4]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            //coefficients for line two, fault location to relay A and between lines
            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 5]._realOrMag;//zero
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 5]._imagOrAngle;
            ZeroSeqMatrix[3, 5]._realOrMag = lineSeqImp[2, 5]._realOrMag;//zero, mutual
            ZeroSeqMatrix[3, 5]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;

            //coefficients for line one, relay B to fault location and between lines
            ZeroSeqMatrix[4, 2]._realOrMag = lineSeqImp[2, 3]._realOrMag;//zero mutual
            ZeroSeqMatrix[4, 2]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[1, 3]._realOrMag;//zero
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[1, 3]._imagOrAngle;
            //coefficients for line two, relay B to fault location and between lines
            ZeroSeqMatrix[5, 3]._realOrMag = lineSeqImp[2, 5]._realOrMag;//zero mutual
            ZeroSeqMatrix[5, 3]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;
            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 5]._realOrMag;//zero
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 5]._imagOrAngle;


            // Positive sequence uses the even column of each pair (2 and 4) from the same line
            // rows, with no mutual entries.
            PositiveSeqMatrix = new Vector[rows, cols];
            ResetMatrix(PositiveSeqMatrix);
            //source positives
            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;

            PositiveSeqMatrix[2, 2]._realOrMag = lineSeqImp[0, 2]._realOrMag;//positive sequence line one
            PositiveSeqMatrix[2, 2]._imagOrAngle = lineSeqImp[0, 2]._imagOrAngle;
            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 4]._realOrMag;//positive sequence line two
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 4]._imagOrAngle;

            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[1, 2]._realOrMag;//positive sequence line one
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[1, 2]._imagOrAngle;
            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 4]._realOrMag;//positive sequence line two
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 4]._imagOrAngle;
        }

        /// <summary>
        /// With a tap, the size of the layout depends on the fault. Bus-type ground faults use 8x5.
        /// For AB, the layout is 8x5 only when the fault sits at the tap and 10x7 otherwise. TBC
        /// and TCA use 10x7, and at the tap they are taken as the fault at bus T. SingleToGround
        /// uses 9x6. Fault elements that are not listed leave the matrices untouched.
        /// </summary>
        private void ParallelLineTapPrimitiveMatrix()
        {
            // Here the row count chosen must match the indices the chosen builder writes. A 10x7
            // builder writing into an 8x5 array would throw IndexOutOfRangeException.
            int frows = 0;
            int fcols = 0;
            switch (SelectedFaultElement)
            {
                case FaultElement.AGround:
                case FaultElement.BGround:
                case FaultElement.CGround:
                case FaultElement.ABG:
                // These two elements share the bus-fault tap layout with the ground-type elements.
                // TBC and TCA also land here at the tap, through the goto below.
                case FaultElement.C_SingleLineToGround:
                case FaultElement.TAETapG:
                    frows = 8; fcols = 5;
                    ParallelLineTapBusFaultIncidenceMatrix(frows, fcols);
                    ParallelLineTapBusFaultPrimImpedance(frows, frows);
                    break;
                case FaultElement.AB:
                    // This is an exact equality test. Only a fault location equal to the tap
                    // position selects the smaller layout.
                    if (faultLocation == tapPosition)
                    {
                        frows = 8; fcols = 5;
                    }
                    else
                    {
                        frows = 10; fcols = 7;
                    }
                    // AB at the tap uses the fault-type builders with the 8x5 size. Their
                    // incidence matches the bus case, but the impedances come from column pairs
                    // 2/3 and 4/5 rather than 6/7 and 8/9.
                    ParallelLineTapFaultIncidenceMatrix(frows, fcols);
                    ParallelLineTapFaultPrimImpedance(frows, frows);
                    break;
                case FaultElement.TBC:
                case FaultElement.TCA:
                    if (faultLocation == tapPosition)
                    {
                        // The overwrite persists in the field, so SequenceImpedance and any later
                        // call see TAETapG rather than TBC or TCA. A second call then goes
                        // straight to the bus case.
                        SelectedFaultElement = FaultElement.TAETapG;
                        // Jumps to the shared label, so this case is built by the
                        // ParallelLineTapBusFault builders with 8 elements and 5 nodes.
                        goto case FaultElement.TAETapG;
                    }
                    frows = 10; fcols = 7;
                    ParallelLineTapFaultIncidenceMatrix(frows, fcols);
                    ParallelLineTapFaultPrimImpedance(frows, frows);
                    break;
                case FaultElement.SingleToGround:
                    // This layout has nine elements over six nodes because the tap line itself is
                    // split into two elements.
                    frows = 9; fcols = 6;
                    ParallelLineTapFaultETIncidenceMatrix(frows, fcols);
                    ParallelLineTapFaultETPrimImpedance(frows, frows);
                    break;

            }
        }

        /// <summary>
        /// Sources 0, 1 and 2 sit on nodes 0, 1 and 2. Rows 3 and 4 join nodes 0 and 1 through node
        /// 3. Rows 5 and 6 join nodes 0 and 1 through node 4, and row 7 brings the third source's
        /// node 2 into node 4. Node 4 is thus where the tap meets the second line.
        /// </summary>
        private void ParallelLineTapBusFaultIncidenceMatrix(int rows, int cols)
        {
            IncidenceMatrix = new Vector[rows, cols];
            ResetMatrix(IncidenceMatrix);
            IncidenceMatrix[0, 0]._realOrMag = 1;
            IncidenceMatrix[1, 1]._realOrMag = 1;

            IncidenceMatrix[2, 2]._realOrMag = 1;

            IncidenceMatrix[3, 0]._realOrMag = 1;
            IncidenceMatrix[3, 3]._realOrMag = -1;

            IncidenceMatrix[4, 1]._realOrMag = 1;
            IncidenceMatrix[4, 3]._realOrMag = -1;

            IncidenceMatrix[5, 0]._realOrMag = 1;
            IncidenceMatrix[5, 4]._realOrMag = -1;

            IncidenceMatrix[6, 1]._realOrMag = 1;
            IncidenceMatrix[6, 4]._realOrMag = -1;

            IncidenceMatrix[7, 2]._realOrMag = 1;
            IncidenceMatrix[7, 4]._realOrMag = -1;
        }

        /// <summary>
        /// Elements 3 and 4 take line row 0, and elements 5 and 6 take line row 1. Column pair 6/7
        /// goes to the elements leaving node 0 (3 and 5) and pair 8/9 to those leaving node 1 (4
        /// and 6). The mutual value couples each such pair. Element 7 is the tap line, with no
        /// mutual term.
        /// </summary>
        private void ParallelLineTapBusFaultPrimImpedance(int rows, int cols)
        {
            ZeroSeqMatrix = new Vector[rows, cols];
            ResetMatrix(ZeroSeqMatrix);
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            ZeroSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 1]._imagOrAngle;

            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 7]._realOrMag;//line1
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 7]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 9]._realOrMag;//line2
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 9]._imagOrAngle;

            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 7]._realOrMag;
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 7]._imagOrAngle;
            ZeroSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 9]._realOrMag;//line2
            ZeroSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 9]._imagOrAngle;

            // Each mutual value is written at both [i,j] and [j,i]: for example, [3,5] and [5,3]
            // both get lineSeqImp[2,7].
            ZeroSeqMatrix[3, 5]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[3, 5]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[4, 6]._realOrMag = lineSeqImp[2, 9]._realOrMag;//line2
            ZeroSeqMatrix[4, 6]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;

            ZeroSeqMatrix[5, 3]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[5, 3]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[6, 4]._realOrMag = lineSeqImp[2, 9]._realOrMag;//line2
            ZeroSeqMatrix[6, 4]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;

            // The tap element uses column pair 0/1 of row 3 and has no mutual value.
            ZeroSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 1]._realOrMag;// tap faulted line
            ZeroSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 1]._imagOrAngle;

            // The positive layout uses the even columns of the same pairs (6, 8 and 0) and holds
            // only diagonal entries.
            PositiveSeqMatrix = new Vector[rows, cols];
            ResetMatrix(PositiveSeqMatrix);
            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;
            PositiveSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 0]._imagOrAngle;

            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 6]._realOrMag;// line 1
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 6]._imagOrAngle;
            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 8]._realOrMag;// line 2
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 8]._imagOrAngle;

            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 6]._realOrMag;// line 1
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 6]._imagOrAngle;
            PositiveSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 8]._realOrMag;// line 2
            PositiveSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 8]._imagOrAngle;
            PositiveSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 0]._realOrMag;// tap faulted line
            PositiveSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 0]._imagOrAngle;
        }

        private void ParallelLineTapFaultIncidenceMatrix(int rows, int cols)
        {
            // Rows 0 and 1 and the +1 at [3,0] are shared by all three branches, so they are set
            // before the branching. The branches are mutually exclusive, so at most one runs. The
            // equal branch stays within 8x5, while the other two write up to row 9 and column 6
            // and so need the 10x7 size.
            IncidenceMatrix = new Vector[rows, cols];
            ResetMatrix(IncidenceMatrix);
            IncidenceMatrix[0, 0]._realOrMag = 1;
            IncidenceMatrix[1, 1]._realOrMag = 1;
            IncidenceMatrix[3, 0]._realOrMag = 1;

            if (faultLocation == tapPosition)
            {
                // At the tap, this gives exactly the same incidence as
                // ParallelLineTapBusFaultIncidenceMatrix: rows 3 to 7 join nodes 0/1 to 3 and
                // nodes 0/1/2 to 4.
                IncidenceMatrix[2, 2]._realOrMag = 1;
                IncidenceMatrix[3, 3]._realOrMag = -1;
                IncidenceMatrix[4, 1]._realOrMag = 1; IncidenceMatrix[4, 3]._realOrMag = -1;
                IncidenceMatrix[5, 0]._realOrMag = 1; IncidenceMatrix[5, 4]._realOrMag = -1;
                IncidenceMatrix[6, 1]._realOrMag = 1; IncidenceMatrix[6, 4]._realOrMag = -1;
                IncidenceMatrix[7, 2]._realOrMag = 1; IncidenceMatrix[7, 4]._realOrMag = -1;
            }
            if (faultLocation < tapPosition)
            {
                // The third source sits on node 6 here. Line row 0 runs node 0 to 2 to 3 to 1
                // through rows 3 to 5. Line row 1 runs node 0 to 4 to 5 to 1 through rows 6 to 8.
                // Row 9 links node 5 to the tap source's node 6.
                IncidenceMatrix[2, 6]._realOrMag = 1;
                IncidenceMatrix[3, 2]._realOrMag = -1;
                IncidenceMatrix[4, 2]._realOrMag = 1; IncidenceMatrix[4, 3]._realOrMag = -1;
                IncidenceMatrix[5, 1]._realOrMag = 1; IncidenceMatrix[5, 3]._realOrMag = -1;
                IncidenceMatrix[6, 0]._realOrMag = 1; IncidenceMatrix[6, 4]._realOrMag = -1;
                IncidenceMatrix[7, 4]._realOrMag = 1; IncidenceMatrix[7, 5]._realOrMag = -1;
                IncidenceMatrix[8, 1]._realOrMag = 1; IncidenceMatrix[8, 5]._realOrMag = -1;
                IncidenceMatrix[9, 5]._realOrMag = 1; IncidenceMatrix[9, 6]._realOrMag = -1;
            }
            // This branch differs from the one above only in row 9, where the tap link leaves node
            // 4 instead of node 5.
            if (faultLocation > tapPosition)
            {
                IncidenceMatrix[2, 6]._realOrMag = 1;
                IncidenceMatrix[3, 2]._realOrMag = -1;
                IncidenceMatrix[4, 2]._realOrMag = 1; IncidenceMatrix[4, 3]._realOrMag = -1;
                IncidenceMatrix[5, 1]._realOrMag = 1; IncidenceMatrix[5, 3]._realOrMag = -1;
                IncidenceMatrix[6, 0]._realOrMag = 1; IncidenceMatrix[6, 4]._realOrMag = -1;
                IncidenceMatrix[7, 4]._realOrMag = 1; IncidenceMatrix[7, 5]._realOrMag = -1;
                IncidenceMatrix[8, 1]._realOrMag = 1; IncidenceMatrix[8, 5]._realOrMag = -1;
                IncidenceMatrix[9, 4]._realOrMag = 1; IncidenceMatrix[9, 6]._realOrMag = -1;
            }
        }

        private void ParallelLineTapFaultPrimImpedance(int rows, int cols)
        {
            // Both matrices are allocated and reset here, once, because none of the three settings
            // methods allocates them.
            ZeroSeqMatrix = new Vector[rows, cols];
            ResetMatrix(ZeroSeqMatrix);
            PositiveSeqMatrix = new Vector[rows, cols];
            ResetMatrix(PositiveSeqMatrix);
            if (faultLocation == tapPosition)
            {

                TapFaultSettings();
            }
            else
            {
                if (faultLocation < tapPosition)
                {
                    //tap transformer is to the right, fault location left
                    TapRightFaultLeftSettings();
                }
                else
                {
                    //tap transformer is to the left, fault location right
                    TapLeftFaultRightSettings();
                }
            }
        }

        /// <summary>
        /// This uses the same element layout as the bus-fault tap builder, but the two lines take
        /// column pairs 2/3 and 4/5. Elements 3 and 5 are coupled through lineSeqImp[2,3], elements
        /// 4 and 6 through lineSeqImp[2,5], and element 7 is the tap.
        /// </summary>
        private void TapFaultSettings()
        {
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            ZeroSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 1]._imagOrAngle;
            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 3]._realOrMag;//line1
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 3]._imagOrAngle;
            ZeroSeqMatrix[3, 5]._realOrMag = lineSeqImp[2, 3]._realOrMag;
            ZeroSeqMatrix[3, 5]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 5]._realOrMag;//line2
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 5]._imagOrAngle;
            ZeroSeqMatrix[4, 6]._realOrMag = lineSeqImp[2, 5]._realOrMag;
            ZeroSeqMatrix[4, 6]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;

            ZeroSeqMatrix[5, 3]._realOrMag = lineSeqImp[2, 3]._realOrMag;
            ZeroSeqMatrix[5, 3]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 3]._realOrMag;//line1
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 3]._imagOrAngle;
            ZeroSeqMatrix[6, 4]._realOrMag = lineSeqImp[2, 5]._realOrMag;//line2
            ZeroSeqMatrix[6, 4]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;
            ZeroSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 5]._realOrMag;//line2
            ZeroSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 5]._imagOrAngle;

            ZeroSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 1]._realOrMag;// tap faulted line
            ZeroSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 1]._imagOrAngle;

            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;
            PositiveSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 0]._imagOrAngle;
            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 2]._realOrMag;// line 1
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 2]._imagOrAngle;
            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 4]._realOrMag;// line 2
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 4]._imagOrAngle;

            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 2]._realOrMag;// line 1
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 2]._imagOrAngle;
            PositiveSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 4]._realOrMag;// line 2
            PositiveSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 4]._imagOrAngle;
            PositiveSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 0]._realOrMag;// tap faulted line
            PositiveSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 0]._imagOrAngle;
        }

        /// <summary>
        /// Elements 3, 4 and 5 are line row 0 and elements 6, 7 and 8 are line row 1, with column
        /// pairs 2/3, 4/5 and 8/9 in path order. They follow the incidence paths 0 to 2 to 3 to 1
        /// and 0 to 4 to 5 to 1. The mutual value couples 3 with 6, 4 with 7 and 5 with 8.
        /// </summary>
        private void TapRightFaultLeftSettings()
        {
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            ZeroSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 1]._imagOrAngle;

            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 3]._realOrMag;//line1
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 3]._imagOrAngle;
            ZeroSeqMatrix[3, 6]._realOrMag = lineSeqImp[2, 3]._realOrMag;
            ZeroSeqMatrix[3, 6]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 5]._realOrMag;//line2
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 5]._imagOrAngle;
            ZeroSeqMatrix[4, 7]._realOrMag = lineSeqImp[2, 5]._realOrMag;
            ZeroSeqMatrix[4, 7]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;
            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[0, 9]._realOrMag;//line2
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[0, 9]._imagOrAngle;
            // [5,8] and [8,5] both get lineSeqImp[2,9], coupling the two final sections that end
            // on node 1.
            ZeroSeqMatrix[5, 8]._realOrMag = lineSeqImp[2, 9]._realOrMag;
            ZeroSeqMatrix[5, 8]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;

            ZeroSeqMatrix[6, 3]._realOrMag = lineSeqImp[2, 3]._realOrMag;
            ZeroSeqMatrix[6, 3]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 3]._realOrMag;//line1
            ZeroSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 3]._imagOrAngle;
            ZeroSeqMatrix[7, 4]._realOrMag = lineSeqImp[2, 5]._realOrMag;//line2
            ZeroSeqMatrix[7, 4]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;
            ZeroSeqMatrix[7, 7]._realOrMag = lineSeqImp[1, 5]._realOrMag;//line2
            ZeroSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[1, 5]._imagOrAngle;
            ZeroSeqMatrix[8, 5]._realOrMag = lineSeqImp[2, 9]._realOrMag;
            ZeroSeqMatrix[8, 5]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;
            ZeroSeqMatrix[8, 8]._realOrMag = lineSeqImp[1, 9]._realOrMag;
            ZeroSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[1, 9]._imagOrAngle;

            // Element 9 is the tap link from node 5 to node 6, using row 3 pair 0/1 with no mutual
            // value.
            ZeroSeqMatrix[9, 9]._realOrMag = lineSeqImp[3, 1]._realOrMag;// tap faulted line
            ZeroSeqMatrix[9, 9]._imagOrAngle = lineSeqImp[3, 1]._imagOrAngle;

            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;
            PositiveSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 0]._imagOrAngle;

            // The positive diagonal follows the same element order, using the even columns 2, 4
            // and 8 of rows 0 and 1, then column 0 of row 3.
            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 2]._realOrMag;// line 1
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 2]._imagOrAngle;
            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 4]._realOrMag;// line 2
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 4]._imagOrAngle;
            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[0, 8]._realOrMag;// line 1
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[0, 8]._imagOrAngle;

            PositiveSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 2]._realOrMag;// line 2
            PositiveSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 2]._imagOrAngle;
            PositiveSeqMatrix[7, 7]._realOrMag = lineSeqImp[1, 4]._realOrMag;// line 1
            PositiveSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[1, 4]._imagOrAngle;

            PositiveSeqMatrix[8, 8]._realOrMag = lineSeqImp[1, 8]._realOrMag;// line 2
            PositiveSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[1, 8]._imagOrAngle;
            PositiveSeqMatrix[9, 9]._realOrMag = lineSeqImp[3, 0]._realOrMag;// tap faulted line
            PositiveSeqMatrix[9, 9]._imagOrAngle = lineSeqImp[3, 0]._imagOrAngle;

        }

        /// <summary>
        /// The node paths are the same as in the case above, but the pair order along each line is
        /// 6/7, 2/3, 4/5. Pair 6/7 is the first section from node 0 (elements 3 and 6). In this
        /// layout the tap leaves node 4, which sits right after element 6.
        /// </summary>
        private void TapLeftFaultRightSettings()
        {
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            ZeroSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 1]._imagOrAngle;

            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 7]._realOrMag;//line1
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 7]._imagOrAngle;
            // The mutual value for the first sections comes from lineSeqImp[2,7] here, whereas
            // TapRightFaultLeftSettings uses lineSeqImp[2,3].
            ZeroSeqMatrix[3, 6]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[3, 6]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 3]._realOrMag;//line2
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 3]._imagOrAngle;
            ZeroSeqMatrix[4, 7]._realOrMag = lineSeqImp[2, 3]._realOrMag;
            ZeroSeqMatrix[4, 7]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[0, 5]._realOrMag;//line2
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[0, 5]._imagOrAngle;
            ZeroSeqMatrix[5, 8]._realOrMag = lineSeqImp[2, 5]._realOrMag;
            ZeroSeqMatrix[5, 8]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;

            ZeroSeqMatrix[6, 3]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[6, 3]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 7]._realOrMag;//line1
            ZeroSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 7]._imagOrAngle;
            ZeroSeqMatrix[7, 4]._realOrMag = lineSeqImp[2, 3]._realOrMag;//line2
            ZeroSeqMatrix[7, 4]._imagOrAngle = lineSeqImp[2, 3]._imagOrAngle;
            ZeroSeqMatrix[7, 7]._realOrMag = lineSeqImp[1, 3]._realOrMag;//line2
            ZeroSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[1, 3]._imagOrAngle;
            ZeroSeqMatrix[8, 5]._realOrMag = lineSeqImp[2, 5]._realOrMag;
            ZeroSeqMatrix[8, 5]._imagOrAngle = lineSeqImp[2, 5]._imagOrAngle;
            ZeroSeqMatrix[8, 8]._realOrMag = lineSeqImp[1, 5]._realOrMag;//line2
            ZeroSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[1, 5]._imagOrAngle;

            // The tap element is again row 3 pair 0/1 on the diagonal only.
            ZeroSeqMatrix[9, 9]._realOrMag = lineSeqImp[3, 1]._realOrMag;// tap faulted line
            ZeroSeqMatrix[9, 9]._imagOrAngle = lineSeqImp[3, 1]._imagOrAngle;

            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;
            PositiveSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 0]._imagOrAngle;

            // The positive entries mirror the zero ones using columns 6, 2 and 4 of rows 0 and 1,
            // then column 0 of row 3.
            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 6]._realOrMag;// line 1
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 6]._imagOrAngle;
            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 2]._realOrMag;// line 1
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 2]._imagOrAngle;
            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[0, 4]._realOrMag;// line 2
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[0, 4]._imagOrAngle;

            PositiveSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 6]._realOrMag;// line 1
            PositiveSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 6]._imagOrAngle;
            PositiveSeqMatrix[7, 7]._realOrMag = lineSeqImp[1, 2]._realOrMag;// line 2
            PositiveSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[1, 2]._imagOrAngle;
            PositiveSeqMatrix[8, 8]._realOrMag = lineSeqImp[1, 4]._realOrMag;// line 1
            PositiveSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[1, 4]._imagOrAngle;

            PositiveSeqMatrix[9, 9]._realOrMag = lineSeqImp[3, 0]._realOrMag;// tap faulted line
            PositiveSeqMatrix[9, 9]._imagOrAngle = lineSeqImp[3, 0]._imagOrAngle;
        }

        private void ParallelLineTapFaultETIncidenceMatrix(int rows, int cols)
        {
            // The third source sits on node 2. Rows 3 to 6 match the bus-fault tap layout. The tap
            // line is split: row 7 runs from node 2 to node 5 and row 8 from node 4 to node 5, so
            // node 5 is an interior point of the tap.
            IncidenceMatrix = new Vector[rows, cols];
            ResetMatrix(IncidenceMatrix);
            IncidenceMatrix[0, 0]._realOrMag = 1;

            IncidenceMatrix[1, 1]._realOrMag = 1;

            IncidenceMatrix[2, 2]._realOrMag = 1;

            IncidenceMatrix[3, 0]._realOrMag = 1;
            IncidenceMatrix[3, 3]._realOrMag = -1;

            IncidenceMatrix[4, 1]._realOrMag = 1;
            IncidenceMatrix[4, 3]._realOrMag = -1;

            IncidenceMatrix[5, 0]._realOrMag = 1;
            IncidenceMatrix[5, 4]._realOrMag = -1;

            IncidenceMatrix[6, 1]._realOrMag = 1;
            IncidenceMatrix[6, 4]._realOrMag = -1;

            IncidenceMatrix[7, 2]._realOrMag = 1;
            IncidenceMatrix[7, 5]._realOrMag = -1;

            IncidenceMatrix[8, 4]._realOrMag = 1; IncidenceMatrix[8, 5]._realOrMag = -1;
        }

        private void ParallelLineTapFaultETPrimImpedance(int rows, int cols)
        {
            // The line elements 3 to 6 and their mutual couplings are identical to the bus-fault
            // tap builder, using pairs 6/7 and 8/9. Only the tap differs, being two elements here
            // instead of one.
            ZeroSeqMatrix = new Vector[rows, cols];
            ResetMatrix(ZeroSeqMatrix);
            ZeroSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 1]._realOrMag;
            ZeroSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 1]._imagOrAngle;
            ZeroSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 1]._realOrMag;
            ZeroSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 1]._imagOrAngle;
            ZeroSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 1]._realOrMag;
            ZeroSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 1]._imagOrAngle;

            ZeroSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 7]._realOrMag;//zO transformation line 1
            ZeroSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 7]._imagOrAngle;
            ZeroSeqMatrix[3, 5]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[3, 5]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 9]._realOrMag;//zO transformation line 2
            ZeroSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 9]._imagOrAngle;
            ZeroSeqMatrix[4, 6]._realOrMag = lineSeqImp[2, 9]._realOrMag;
            ZeroSeqMatrix[4, 6]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;

            ZeroSeqMatrix[5, 3]._realOrMag = lineSeqImp[2, 7]._realOrMag;
            ZeroSeqMatrix[5, 3]._imagOrAngle = lineSeqImp[2, 7]._imagOrAngle;
            ZeroSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 7]._realOrMag;
            ZeroSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 7]._imagOrAngle;

            ZeroSeqMatrix[6, 4]._realOrMag = lineSeqImp[2, 9]._realOrMag;
            ZeroSeqMatrix[6, 4]._imagOrAngle = lineSeqImp[2, 9]._imagOrAngle;
            ZeroSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 9]._realOrMag;
            ZeroSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 9]._imagOrAngle;

            // The two tap sections take row 3 column pairs 2/3 and 4/5. Neither gets a mutual
            // term, so rows and columns 7 and 8 stay diagonal.
            ZeroSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 3]._realOrMag;
            ZeroSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 3]._imagOrAngle;
            ZeroSeqMatrix[8, 8]._realOrMag = lineSeqImp[3, 5]._realOrMag;
            ZeroSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[3, 5]._imagOrAngle;

            PositiveSeqMatrix = new Vector[rows, cols];
            ResetMatrix(PositiveSeqMatrix);
            PositiveSeqMatrix[0, 0]._realOrMag = sourceSeqImp[0, 0]._realOrMag;
            PositiveSeqMatrix[0, 0]._imagOrAngle = sourceSeqImp[0, 0]._imagOrAngle;
            PositiveSeqMatrix[1, 1]._realOrMag = sourceSeqImp[1, 0]._realOrMag;
            PositiveSeqMatrix[1, 1]._imagOrAngle = sourceSeqImp[1, 0]._imagOrAngle;
            PositiveSeqMatrix[2, 2]._realOrMag = sourceSeqImp[2, 0]._realOrMag;
            PositiveSeqMatrix[2, 2]._imagOrAngle = sourceSeqImp[2, 0]._imagOrAngle;

            PositiveSeqMatrix[3, 3]._realOrMag = lineSeqImp[0, 6]._realOrMag;// line 1
            PositiveSeqMatrix[3, 3]._imagOrAngle = lineSeqImp[0, 6]._imagOrAngle;
            PositiveSeqMatrix[4, 4]._realOrMag = lineSeqImp[0, 8]._realOrMag;// line 2
            PositiveSeqMatrix[4, 4]._imagOrAngle = lineSeqImp[0, 8]._imagOrAngle;
            PositiveSeqMatrix[5, 5]._realOrMag = lineSeqImp[1, 6]._realOrMag;// line 1
            PositiveSeqMatrix[5, 5]._imagOrAngle = lineSeqImp[1, 6]._imagOrAngle;

            PositiveSeqMatrix[6, 6]._realOrMag = lineSeqImp[1, 8]._realOrMag;// line 2
            PositiveSeqMatrix[6, 6]._imagOrAngle = lineSeqImp[1, 8]._imagOrAngle;
            // These are the positive values for the same two tap sections, from columns 2 and 4 of
            // row 3.
            PositiveSeqMatrix[7, 7]._realOrMag = lineSeqImp[3, 2]._realOrMag;
            PositiveSeqMatrix[7, 7]._imagOrAngle = lineSeqImp[3, 2]._imagOrAngle;

            PositiveSeqMatrix[8, 8]._realOrMag = lineSeqImp[3, 4]._realOrMag;
            PositiveSeqMatrix[8, 8]._imagOrAngle = lineSeqImp[3, 4]._imagOrAngle;

        }
    }
}
