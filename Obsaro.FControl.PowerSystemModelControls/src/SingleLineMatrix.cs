/*
 * Builds the network matrices for fault studies on a single line, with or without a tap. The
 * selected configuration and fault element decide how large the source and line arrays are, and
 * FillArray is handed both before any matrix is built. Each builder then writes an incidence
 * matrix and diagonal zero and positive sequence primitive matrices into base class fields, and
 * SequenceImpedance runs last. Each incidence row is one network element and each column one node,
 * and the element in row i always takes its impedances at [i,i] of both primitive matrices. Source
 * values come from sourceSeqImp rows (column 0 positive, column 1 zero) and line values from
 * lineSeqImp, where each even column is positive sequence and the next odd column zero sequence.
 */
using Obsaro.Data.PowerSystemModelData;


namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Declares no fields of its own; every array it allocates or fills is an inherited
    /// FaultCalculation field, so the matrices built here replace whatever the base held from an
    /// earlier call.
    /// </summary>
    public class SingleLineMatrix : FaultCalculation
    {
        public SingleLineMatrix(PSMDataObject psmDataObject) : base(psmDataObject)
        {
        }

        /// <summary>
        /// SelectedFaultElement and the data object's selectedConfiguration must be set before this
        /// runs, since both the array sizes and the builder chosen depend on them. Inside each case
        /// the order is fixed: allocate, record sizes, FillArray, build the matrices from the
        /// filled arrays, then SequenceImpedance on the finished matrices.
        /// </summary>
        protected void InitializePrimitiveMatrices()
        {
            // The stored value is cast straight to the enum, so a number matching neither case
            // reaches default.
            switch ((Configuration)_psmDataObj.selectedConfiguration)
            {
                case Configuration.SingleLine:
                    // Two sources, one voltage each, and one impedance row per source. lineSeqImp
                    // is one row of six entries, that is three positive/zero pairs: pair 0-1 is
                    // the whole line in a bus fault, and pairs 2-3 and 4-5 are the two pieces
                    // either side of a line fault.
                    sourceVoltage = new Vector[2];
                    sourceSeqImp = new Vector[2, 2];
                    lineSeqImp = new Vector[1, 6];
                    
                    //Set array sizes so we can reference from base class.
                    srcVArraySize = 2;
                    // These counts must agree with the first dimension of the arrays just
                    // allocated: 2 voltages, 2 impedance rows, 1 line row.
                    srcImpArraySize = 2;
                    lineImpArraySize = 1;
                    // The builders below read sourceSeqImp and lineSeqImp entry by entry, so
                    // whatever FillArray places there has to be in place before they run.
                    FillArray(Configuration.SingleLine, this.SelectedFaultElement);
                    SingleLinePrimitiveMatrix();
                    // Runs even when the builder's switch hit its default case, and then works on
                    // whatever matrices the base already held.
                    SequenceImpedance();
                    break;

                case Configuration.SingleLineWithTap:
                    // Three sources. lineSeqImp becomes two rows of ten; the tap builders read row
                    // 0 columns 2 to 9 and row 1 columns 0 to 5, choosing which pairs by the fault
                    // element and position.
                    sourceVoltage = new Vector[3];
                    sourceSeqImp = new Vector[3, 2];
                    lineSeqImp = new Vector[2, 10];

                    //Set array sizes so we can reference from base class.
                    srcVArraySize = 3;
                    // Again these match the allocations above: 3 voltages, 3 impedance rows, 2
                    // line rows.
                    srcImpArraySize = 3;
                    lineImpArraySize = 2;                
                    FillArray(Configuration.SingleLineWithTap, this.SelectedFaultElement);
                    SingleLineTapPrimitiveMatrix();
                    SequenceImpedance();
                    break;

                // Any other configuration allocates nothing, skips FillArray and
                // SequenceImpedance, and leaves all earlier arrays as they were.
                default:
                    break;
            }
        }
        
        //**********************************************************
        //Purpose: To Define Incidence Matrix and Primitive Matrix for
        //         FaultElements - BusAbc and LineAbc for unbalanced faults
        //**********************************************************
        private void SingleLinePrimitiveMatrix()
        {
            int rows = 0;
            int cols = 0;
            // rows counts elements and cols counts nodes. A bus fault needs 3 elements on 2 nodes,
            // while a line fault needs 4 elements on 3 nodes because the fault point becomes an
            // extra node splitting the line in two. Tap fault elements and any others reach
            // default here and leave the matrices unchanged.
            switch (this.SelectedFaultElement)
            {
                case FaultElement.BusAbc:
                case FaultElement.BusAtoGround:                
                    rows = 3;
                    cols = 2;
                    this.SingleLineBusFaultIncidenceMatrix(rows, cols);
                    // The primitive matrices are square, one row and column per element, so rows
                    // is passed for both sizes; the node count applies only to the incidence
                    // matrix.
                    this.SingleLineBusFaultPrimImpedance(rows, rows);
                    break;

                case FaultElement.LineAbc:
                    rows = 4;
                    cols = 3;
                    this.SingleLineFaultIncidenceMatrix(rows, cols);
                    this.SingleLineFaultPrimImpedance(rows, rows);
                    
                    break;

                default:
                    break;
            }
        }

        //**********************************************************
        //Purpose: To Define Incidence Matrix for
        //         FaultElements - BusAbc for unbalanced faults                                       
        //**********************************************************
        private void SingleLineBusFaultIncidenceMatrix( int rows, int cols)
        {
            // Element 0 ties node 0 to the reference, element 1 ties node 1, and element 2 is the
            // line from node 0 (+1) to node 1 (-1). A row with a single +1 connects that node to
            // the reference, and a row with +1 and -1 joins two nodes with the signs giving its
            // direction.
            this.IncidenceMatrix = new Vector[rows, cols];
            // ResetMatrix runs on the fresh array before any entry is written, so every entry not
            // set below keeps what ResetMatrix leaves, including every _imagOrAngle, since only
            // _realOrMag is written here.
            this.ResetMatrix(this.IncidenceMatrix);
            this.IncidenceMatrix[0,0]._realOrMag = 1.0;           
            this.IncidenceMatrix[1,1]._realOrMag = 1.0;
            this.IncidenceMatrix[2,0]._realOrMag = 1.0;
            this.IncidenceMatrix[2,1]._realOrMag = -1.0;
        }
        //**********************************************************
        //Purpose: To Define Primitive Matrix for
        //         FaultElements - BusAbc for unbalanced faults
        //********************************************************
        private void SingleLineBusFaultPrimImpedance(int rows, int cols)
        {
            // Only the diagonal is written, so no coupling between elements enters the matrix.
            // Both parts of each Vector are copied as they stand, so whatever form FillArray
            // stores them in carries through unchanged.
            this.ZeroSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.ZeroSeqMatrix);
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.lineSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.lineSeqImp[0, 1]._imagOrAngle;

            // The positive sequence block mirrors the zero sequence one, taking column 0 of each
            // source row and line column 0 instead of column 1.
            this.PositiveSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.PositiveSeqMatrix);
            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.lineSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.lineSeqImp[0, 0]._imagOrAngle;
        }
        //**********************************************************
        //Purpose: To Define Incidence Matrix for
        //         FaultElements - LineAbc for unbalanced faults                                     
        //**********************************************************
        private void SingleLineFaultIncidenceMatrix(int rows, int cols)
        {
            // Node 2 is the extra node: element 2 runs node 0 to node 2 and element 3 node 1 to
            // node 2, so the line becomes two branches meeting there.
            this.IncidenceMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.IncidenceMatrix);
            this.IncidenceMatrix[0, 0]._realOrMag = 1.0;           
            this.IncidenceMatrix[1, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[2, 0]._realOrMag = 1.0;
            this.IncidenceMatrix[2, 2]._realOrMag = -1.0;
           this.IncidenceMatrix[3, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[3, 2]._realOrMag = -1.0;
        }
        //**********************************************************
        //Purpose: To Define Primitive Matrix for
        //         FaultElements - LineAbc for unbalanced faults
        //********************************************************
        private void SingleLineFaultPrimImpedance(int rows, int cols)
        {
            this.ZeroSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.ZeroSeqMatrix);
            // The source terms match the bus fault case; the two line pieces at [2,2] and [3,3]
            // take the zero sequence parts of pairs 2-3 and 4-5, and pair 0-1 is not read here.
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.lineSeqImp[0, 3]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.lineSeqImp[0, 3]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 5]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 5]._imagOrAngle;

            this.PositiveSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.PositiveSeqMatrix);
            // Positive sequence uses the even column of the same pairs, so [2,2] and [3,3]
            // describe the same pieces in both matrices.
            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.lineSeqImp[0, 2]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.lineSeqImp[0, 2]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 4]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 4]._imagOrAngle;
        }

        private void SingleLineTapPrimitiveMatrix()
        {
            int rows = 0;
            int cols = 0;
            // Bus and tap faults share one 6-element, 4-node network. Faults on the left section
            // and LineAtoGround both use 7 elements on 5 nodes but wire them differently, so they
            // get separate builders; any other element reaches default and leaves the matrices as
            // they were.
            switch (this.SelectedFaultElement)
            {
                case FaultElement.BusAbc:
                case FaultElement.BusAtoGround:
                case FaultElement.TapAtoGround:
                case FaultElement.TapAbc:
                    rows = 6;
                    cols = 4;
                    this.SingleLineTapBusFaultIncidenceMatrix(rows,cols);
                    this.SingleLineTapBusFaultPrimImpedance(rows, rows);
                    break;

                // Both left-section faults share builders, and inside them faultLocation compared
                // with tapPosition decides the wiring.
                case FaultElement.LineLeftToTapAtoGround:
                case FaultElement.LineLeftToTapAbc:
                    rows = 7;
                    cols = 5;
                    this.SingleLineTapFaultIncidenceMatrix(rows, cols);
                    this.SingleLineTapFaultPrimImpedance(rows, rows);
                    break;

                // Its builders never read faultLocation; the split point is always placed on the
                // branch toward the third source.
                case FaultElement.LineAtoGround:
                    rows = 7;
                    cols = 5;
                    this.SingleLineTapFaultETIncidenceMatrix(rows, cols);
                    this.SinglelLineTapFaultETPrimImpedance(rows, rows);                  
                    break;

                default:
                    break;
            }
        }
        //*************************************************************
        //Purpose: To Define Incidence Matrix for FaultElement - BusAbc
        //         and TapAbc for Unbalanced Faults
        //*************************************************************
        private void SingleLineTapBusFaultIncidenceMatrix( int rows, int cols)
        {
            // Elements 0 to 2 tie nodes 0 to 2 to the reference, and elements 3 to 5 join nodes 0,
            // 1 and 2 each to node 3, the common junction, which takes -1 in every branch row.
            this.IncidenceMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.IncidenceMatrix);
            this.IncidenceMatrix[0, 0]._realOrMag = 1.0;            
            this.IncidenceMatrix[1, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[2, 2]._realOrMag = 1.0;
            this.IncidenceMatrix[3, 0]._realOrMag = 1.0;
            this.IncidenceMatrix[3, 3]._realOrMag = -1.0;
            this.IncidenceMatrix[4, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[4, 3]._realOrMag = -1.0;
            this.IncidenceMatrix[5, 2]._realOrMag = 1.0;
            this.IncidenceMatrix[5, 3]._realOrMag = -1.0;
        }
        //*************************************************************
        //Purpose: To Define Primitive Matrix for FaultElement - BusAbc
        //         and TapAbc for Unbalanced Faults
        //*************************************************************
        private void SingleLineTapBusFaultPrimImpedance(int rows, int cols)
        {
            // Branches 3 and 4 take row 0 pairs 6-7 and 8-9, and branch 5 takes row 1 pair 0-1;
            // row 0 pairs 2-3 and 4-5 are not read in this case.
            this.ZeroSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.ZeroSeqMatrix);
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 1]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 7]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 7]._imagOrAngle;
            this.ZeroSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 9]._realOrMag;
            this.ZeroSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 9]._imagOrAngle;
            this.ZeroSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 1]._imagOrAngle;

            this.PositiveSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.PositiveSeqMatrix);
            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 0]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 6]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 6]._imagOrAngle;
            this.PositiveSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 8]._realOrMag;
            this.PositiveSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 8]._imagOrAngle;
            this.PositiveSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 0]._imagOrAngle;
        }
        //**********************************************************
        //Purpose: To Define Incidence Matrix for FaultElement -
        //           LineLeftToTapAbc and LineLeftToTapAtoGround
        //**********************************************************
        private void SingleLineTapFaultIncidenceMatrix(int rows, int cols)
        {
            // Rows 0 and 1 are the same for every fault position. Whichever position block matches
            // writes all nonzero entries of rows 2 and up, so the reset before it leaves no values
            // from another layout.
            this.IncidenceMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.IncidenceMatrix);
            this.IncidenceMatrix[0, 0]._realOrMag = 1.0;           
            this.IncidenceMatrix[1, 1]._realOrMag = 1.0;

            // Fault at the tap: the network is the same 6-element star around node 3 as a bus
            // fault, and row 6 and column 4 stay at their reset values.
            if (faultLocation == tapPosition)
            {
                this.IncidenceMatrix[2, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 0]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 3]._realOrMag = -1.0;
                this.IncidenceMatrix[4, 1]._realOrMag = 1.0;
                this.IncidenceMatrix[4, 3]._realOrMag = -1.0;
                this.IncidenceMatrix[5, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[5, 3]._realOrMag = -1.0;
            }
            // Fault left of the tap: node 3 splits the left section, reached from node 0 by
            // element 3, and element 4 runs node 3 to node 4, the junction where elements 5 and 6
            // bring in nodes 1 and 2.
            if (faultLocation < tapPosition)
            {
                this.IncidenceMatrix[2, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 0]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 3]._realOrMag = -1.0;
                this.IncidenceMatrix[4, 3]._realOrMag = 1.0;
                this.IncidenceMatrix[4, 4]._realOrMag = -1.0;
                this.IncidenceMatrix[5, 1]._realOrMag = 1.0;
                this.IncidenceMatrix[5, 4]._realOrMag = -1.0;
                this.IncidenceMatrix[6, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[6, 4]._realOrMag = -1.0;                
            }
            // Fault right of the tap: node 3 is now the junction, joined to node 0 by element 3
            // and node 2 by element 6, while node 4 splits the path to node 1, between element 4
            // from the junction and element 5 from node 1.
            if (faultLocation > tapPosition)
            {
                this.IncidenceMatrix[2, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 0]._realOrMag = 1.0;
                this.IncidenceMatrix[3, 3]._realOrMag = -1.0;
                this.IncidenceMatrix[4, 3]._realOrMag = 1.0;
                this.IncidenceMatrix[4, 4]._realOrMag = -1.0;
                this.IncidenceMatrix[5, 1]._realOrMag = 1.0;
                this.IncidenceMatrix[5, 4]._realOrMag = -1.0;
                this.IncidenceMatrix[6, 2]._realOrMag = 1.0;
                this.IncidenceMatrix[6, 3]._realOrMag = -1.0;
            }
        }
        //************************************************************
        //Purpose: To Define Primitive Matrix for FaultElement -
        //           LineLeftToTapAbc and LineLeftToTapAtoGround
        //************************************************************
        private void SingleLineTapFaultPrimImpedance(int rows, int cols)
        {
            // Both matrices are allocated and reset once here, then one of three fillers writes
            // the diagonal. The choice uses the same faultLocation and tapPosition comparison as
            // the incidence matrix, so element numbering lines up in both.
            this.ZeroSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.ZeroSeqMatrix);            
            this.PositiveSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.PositiveSeqMatrix);
            
            if (faultLocation == tapPosition)
            {
                 this.TapFaultSettings();
            }
            else if (faultLocation < tapPosition)
            {
                 this.TapRightFaultLeftSettings();
            }
            else
            {
                 this.TapLeftFaultRightSettings();
            }
        }
        //Set matrix values
        private void TapFaultSettings()
        {
            // Same values as the tap bus fault case, filling [0,0] to [5,5]; [6,6] keeps its reset
            // value, matching incidence row 6, which is left unset for this position.
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 1]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 7]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 7]._imagOrAngle;
            this.ZeroSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 9]._realOrMag;
            this.ZeroSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 9]._imagOrAngle;
            this.ZeroSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 1]._imagOrAngle;

            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 0]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 6]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 6]._imagOrAngle;
            this.PositiveSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 8]._realOrMag;
            this.PositiveSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 8]._imagOrAngle;
            this.PositiveSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 0]._imagOrAngle;
        }
        //Set matrix values
        private void TapRightFaultLeftSettings()
        {
            // Element 3 (node 0 to the split point) takes pair 2-3 and element 4 (split point to
            // the junction) pair 4-5. Branches 5 and 6 from nodes 1 and 2 take row 0 pair 8-9 and
            // row 1 pair 0-1, and pair 6-7 is not read.
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 1]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 3]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 3]._imagOrAngle;
            this.ZeroSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 5]._realOrMag;
            this.ZeroSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 5]._imagOrAngle;
            this.ZeroSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[0, 9]._realOrMag;
            this.ZeroSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[0, 9]._imagOrAngle;
            this.ZeroSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 1]._imagOrAngle;

            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 0]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 2]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 2]._imagOrAngle;
            this.PositiveSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 4]._realOrMag;
            this.PositiveSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 4]._imagOrAngle;
            this.PositiveSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[0, 8]._realOrMag;
            this.PositiveSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[0, 8]._imagOrAngle;
            this.PositiveSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 0]._imagOrAngle;
        }
        //Set matrix values
        private void TapLeftFaultRightSettings()
        {
            // Element 3 (node 0 to the junction) takes pair 6-7, and elements 4 and 5 either side
            // of the split point take pairs 2-3 and 4-5. Element 6 (node 2 to the junction) takes
            // row 1 pair 0-1, and pair 8-9 is not read in this case.
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 1]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 7]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 7]._imagOrAngle;
            this.ZeroSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 3]._realOrMag;
            this.ZeroSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 3]._imagOrAngle;
            this.ZeroSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[0, 5]._realOrMag;
            this.ZeroSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[0, 5]._imagOrAngle;           
            this.ZeroSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 1]._imagOrAngle;

            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 0]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 6]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 6]._imagOrAngle;
            this.PositiveSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 2]._realOrMag;
            this.PositiveSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 2]._imagOrAngle;
            this.PositiveSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[0, 4]._realOrMag;
            this.PositiveSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[0, 4]._imagOrAngle;
            this.PositiveSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 0]._imagOrAngle;
        }

        //**********************************************************
        //Purpose: To Define Incidence Matrix for FaultElement -
        //         LineAtoGround
        //**********************************************************
        private void SingleLineTapFaultETIncidenceMatrix(int rows, int cols)
        {
            // Node 3 is the junction, joined to nodes 0 and 1 by elements 3 and 4. Node 4 splits
            // the third branch, joined to node 2 by element 5 and to the junction by element 6.
            this.IncidenceMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.IncidenceMatrix);
            this.IncidenceMatrix[0, 0]._realOrMag = 1.0;            
            this.IncidenceMatrix[1, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[2, 2]._realOrMag = 1.0;
            this.IncidenceMatrix[3, 0]._realOrMag = 1.0;
            this.IncidenceMatrix[3, 3]._realOrMag = -1.0;
            this.IncidenceMatrix[4, 1]._realOrMag = 1.0;
            this.IncidenceMatrix[4, 3]._realOrMag = -1.0;
            this.IncidenceMatrix[5, 2]._realOrMag = 1.0;
            this.IncidenceMatrix[5, 4]._realOrMag = -1.0;
            this.IncidenceMatrix[6, 3]._realOrMag = 1.0;
            this.IncidenceMatrix[6, 4]._realOrMag = -1.0;
        }
        //************************************************************
        //Purpose: To Define Primitive Matrix for FaultElement -
        //          LineAtoGround
        //************************************************************
        private void SinglelLineTapFaultETPrimImpedance(int rows, int cols)
        {
            // Elements 3 and 4 keep pairs 6-7 and 8-9 as in the other tap cases. The split third
            // branch takes row 1 pairs 2-3 for element 5 and 4-5 for element 6, instead of the
            // single row 1 pair 0-1 those cases use.
            this.ZeroSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.ZeroSeqMatrix);
            this.ZeroSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 1]._realOrMag;
            this.ZeroSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 1]._imagOrAngle;
            this.ZeroSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 1]._realOrMag;
            this.ZeroSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 1]._imagOrAngle;
            this.ZeroSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 1]._realOrMag;
            this.ZeroSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 1]._imagOrAngle;
            this.ZeroSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 7]._realOrMag;
            this.ZeroSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 7]._imagOrAngle;
            this.ZeroSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 9]._realOrMag;
            this.ZeroSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 9]._imagOrAngle;
            this.ZeroSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 3]._realOrMag;
            this.ZeroSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 3]._imagOrAngle;
            this.ZeroSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 5]._realOrMag;
            this.ZeroSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 5]._imagOrAngle;

            this.PositiveSeqMatrix = new Vector[rows, cols];
            this.ResetMatrix(this.PositiveSeqMatrix);
            // Each positive entry uses the even column of the same pair as its zero sequence
            // entry, so [i,i] in both matrices describes the same element, as the incidence rows
            // number them.
            this.PositiveSeqMatrix[0, 0]._realOrMag = this.sourceSeqImp[0, 0]._realOrMag;
            this.PositiveSeqMatrix[0, 0]._imagOrAngle = this.sourceSeqImp[0, 0]._imagOrAngle;
            this.PositiveSeqMatrix[1, 1]._realOrMag = this.sourceSeqImp[1, 0]._realOrMag;
            this.PositiveSeqMatrix[1, 1]._imagOrAngle = this.sourceSeqImp[1, 0]._imagOrAngle;
            this.PositiveSeqMatrix[2, 2]._realOrMag = this.sourceSeqImp[2, 0]._realOrMag;
            this.PositiveSeqMatrix[2, 2]._imagOrAngle = this.sourceSeqImp[2, 0]._imagOrAngle;
            this.PositiveSeqMatrix[3, 3]._realOrMag = this.lineSeqImp[0, 6]._realOrMag;
            this.PositiveSeqMatrix[3, 3]._imagOrAngle = this.lineSeqImp[0, 6]._imagOrAngle;
            this.PositiveSeqMatrix[4, 4]._realOrMag = this.lineSeqImp[0, 8]._realOrMag;
            this.PositiveSeqMatrix[4, 4]._imagOrAngle = this.lineSeqImp[0, 8]._imagOrAngle;
            this.PositiveSeqMatrix[5, 5]._realOrMag = this.lineSeqImp[1, 2]._realOrMag;
            this.PositiveSeqMatrix[5, 5]._imagOrAngle = this.lineSeqImp[1, 2]._imagOrAngle;
            this.PositiveSeqMatrix[6, 6]._realOrMag = this.lineSeqImp[1, 4]._realOrMag;
            this.PositiveSeqMatrix[6, 6]._imagOrAngle = this.lineSeqImp[1, 4]._imagOrAngle;
        }
    }
}
