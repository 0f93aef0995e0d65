/*
 * Shows the system-wide settings of the current power model as a small grid: a banner row, a
 * two-row header, and one data row with editable cells for base MVA, simulation duration and
 * simulation time step. The constructor sets up the grid and its header text. ResyncToModel takes
 * the test from the dispatcher before rebuilding the data row, so m_oTest is set before it is
 * read. Each binding receives this control, so an edit comes back through CellChanged, which flags
 * the model as changed. Whenever layout runs, the control resizes to the grid's exact size plus a
 * fixed margin.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.UI.LeafPanels;
using Obsaro.Infrastructure;
using Obsaro.ETAModel;

namespace Obsaro.PSLib.UI
{
    public partial class SystemControl : LeafControlBase, ICellChangeListener
    {
        #region Private Data

        /// <summary>
        /// The data row is row 4; ResyncGridToModel reaches the same row by adding one to the three
        /// header rows.
        /// </summary>
        private const int s_ixRow1stData = 4;

        //	Columns

        private const int CBNR = 1;
        /// <summary>
        /// MVA shares column 1 with CBNR: the banner spans columns 1 to 3 of row 1, while each data
        /// column has its header in rows 2 and 3.
        /// </summary>
        private const int MVA  = 1;
        private const int SIMTIME = 2;
        private const int SIMSTEP = 3;

        // Rows

        private const int RBNR = 1;
        /// <summary>
        /// RHDR3 also serves as the header row count: setting RowCount to it drops every data row
        /// and keeps the headers.
        /// </summary>
        private const int RHDR2 = 2;
        private const int RHDR3 = 3;

        /// <summary>
        /// Casting to PowerModelPlaybackTest throws InvalidCastException if the dispatcher's test
        /// is of another type.
        /// </summary>
        protected TestBase m_oTest;
		        		
		#endregion Private Data

		#region Constructors

		public SystemControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Runs after InitializeComponent so its settings replace the designer's, for example
			// ForceGridToExactSize changes from false to true.
			InitializeGrid();
			InitializeLiterals();
		}

        #endregion

        #region Protected Methods

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            //--------------------------------------------------------------------
            //	Make the grid's background color that of the active Windows theme
            //	(otherwise, we always get white)
            //--------------------------------------------------------------------

            grid1.Properties.BackgroundColor = BackColor;
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            base.OnLayout(e);
            DoLayout();
        }


        #endregion Protected Methods

		#region Protected Properties

        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            get
            {
                return (PowerModelPlaybackTest) m_oTest;
            }
        }

        /// <summary>
        /// If m_oTest is null, reading PowerModelInput throws NullReferenceException.
        /// </summary>
        protected PowerSystemModelBase TransmissionLineModel
        {
            get
            {
                return (PowerSystemModelBase) TransientPowerModelTest.PowerModelInput;
            }
        }

        #endregion Protected Properties

        #region Public Methods

        protected override void ResyncToModel()
        {
            m_oTest = ((F6Dispatcher)Dispatcher).Test;
            ResyncSingleGridToModel(grid1, true);
            DoLayout();
        }
	
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
            // This reset comes before the null check, so when there is no model the grid shows
            // only its headers.
            grid1.RowCount = RHDR3;  //  Remove the previous data info.  Includes header rows.

            PowerSystemModelBase oTransientPowerModel = TransmissionLineModel;

            if (oTransientPowerModel == null)
            {
                return;
            }

            PowerModelSystem oModelSystem = oTransientPowerModel.System;

            // With three header rows, ixRow becomes 4.
            int ixRow = grid1.RowCount + 1;
            grid1.RowCount = ixRow;

            double dNomFreq = m_oTest.RelayNominalFrequency;

            grid1.SetDecimalBinding(ixRow, MVA,
                                this,
                                null,
                                oModelSystem,
                                "BaseMVA",
                                "0.000 ");

            // Both time bindings get the same nominal frequency, units mode and session
            // preferences, and differ only in the bound property and column.
            grid1.SetTimeUnitsBinding(
                ixRow, SIMTIME,
                this,
                null,
                oModelSystem,
                "MaxSimTime",
                ETimeBindingUnits.Full,
                TabPanelBase.SessionPreferences,
                dNomFreq);

            grid1.SetTimeUnitsBinding(
                ixRow, SIMSTEP,
                this,
                null,
                oModelSystem,
                "SimStep",
                ETimeBindingUnits.Full,
                TabPanelBase.SessionPreferences,
                dNomFreq);
	
		}

		#endregion Public Methods

        #region ICellChangeListener Members

        /// <summary>
        /// All arguments are ignored: any edit marks the model as changed.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid,
                            int ixRow,
                            int ixCol,
                            object oDataSource,
                            string sDataMember,
                            object oTag,
                            object oNewValue,
                            object oOldValue)
        {
            NotifyModelChanged(true);
        }

        #endregion

        #region Private Methods

        private void InitializeGrid()
        {
            grid1.RowSelectionMode = EGridRowSelectionMode.NoSelection; 

            grid1.ForceGridToExactSize = true;

            grid1.HeaderRowCount = 3;
            grid1.BeginUpdate();

            // Hides the grid's own row and column headers, so only rows and columns 1 to 3 are
            // visible.
            grid1.HideCols[0] = grid1.HideRows[0] = true;

            // Freezes the banner and both header rows.
            grid1.Rows.FrozenCount = 3;
            grid1.HeaderRowCount = 3;
            
            grid1.EndUpdate();

            grid1.Location = new System.Drawing.Point(1, 1);
        }

        private void InitializeLiterals()
        {
            grid1[RBNR, CBNR].Text  = "System";
            grid1[RHDR2, CBNR].Text = "Base MVA";
            grid1[RHDR2, SIMTIME].Text = "Simulation Duration";
            grid1[RHDR2, SIMSTEP].Text = "Simulation Timestep";
        }

        /// <summary>
        /// Adds a 20-pixel margin; for example, an exact grid size of 246 by 115 gives 266 by 135,
        /// the designer size.
        /// </summary>
        private void DoLayout()
        {
            Size = new System.Drawing.Size
                (GridExactSize.Width + 20, GridExactSize.Height + 20);
        }

        #endregion

        #region Private Properties

        public System.Drawing.Size GridExactSize
        {
            get 
            {
                return new System.Drawing.Size(grid1.ExactWidth,
                                               grid1.ExactHeight);
            }
        }

        #endregion
    }
}
