/*
 * Edits a transformer model in a dialog. Parameters are shown as a grid of named numeric values,
 * each bound by property name to the model object. A CT also gets an editable VI excitation curve.
 * The constructor picks the model kind from the object's runtime type, sets up both grids and
 * writes their labels. It then binds the parameter rows and, for a CT only, copies the curve
 * arrays into a list of row objects. ADD and DROP button clicks come back through CellChanged,
 * which edits that list and rebuilds the curve grid. The CT Samples count and arrays are only
 * rewritten from the list when OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.ETAModel;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI {
	/// <summary>
	/// Summary description for NonLinearDialog.
	/// </summary>
	public class NonLinearDialog : System.Windows.Forms.Form, ICellChangeListener {
		/// <summary>
		/// One row of the CT excitation curve. The grid binds to these properties by name, so
		/// renaming one means changing the matching "Rm", "Vrms" or "Irms" string in
		/// PopulateVIGrid.
		/// </summary>
		private class VICharacteristics {
			/// <summary>
			/// Each instance holds the values at one index of the model's Rm, Voltage and Current
			/// arrays.
			/// </summary>
			public double Rm { get; set; }
			public double Vrms { get; set; }
			public double Irms { get; set; }
		}

		// Row and Col constants
		protected const int RBANR = 1, RHDR1 = 2, RFIRSTDATA = 3;
		/// <summary>
		/// The banner and the parameter names share grid column 2.
		/// </summary>
		protected const int CBANR = 2, CPARAM = 2, CVALUE = 3;
		/// <summary>
		/// VI grid columns: column 1 holds the ADD button in the header row, 2 the row number, 3 to
		/// 5 the curve values and 6 a DROP button on each data row.
		/// </summary>
		protected const int CINS = 1, CROWNUM = 2, CRM = 3, CVOLTAGE = 4, CCURRENT = 5, CDEL = 6;
		// Constants
		private const string In_Ohms = "Ohm", In_Volts = "Volt", In_Henry = "Henry", In_Farad = "Farad";
		// The Transformer Data
		private object			m_oTransformer;

		// List of non-linearity data
		private List<VICharacteristics>	m_cVICharacteristics = new List<VICharacteristics>();

		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button doneButton;
		/// <summary>
		/// gridData lists the parameters. gridVI lists the curve and is hidden unless the model is
		/// a CT.
		/// </summary>
		private Obsaro.UI.Grid.BoundGrid gridData;
		private Obsaro.UI.Grid.BoundGrid gridVI;
    private System.Windows.Forms.Panel pnlGrids;
    private System.Windows.Forms.Panel pnlBtns;
    private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Typesafe version of m_oTransformer
		/// </summary>
		public PowerModelCT PowerModelCT { get { return (PowerModelCT) m_oTransformer; } }
		/// <summary>
		/// Each getter casts the held object, so it throws InvalidCastException unless the model is
		/// that type. Use the one matching m_eCtVtType.
		/// </summary>
		public PowerModelVT PowerModelVT { get { return (PowerModelVT) m_oTransformer; } }
		public PowerModelCVT PowerModelCVT { get { return (PowerModelCVT) m_oTransformer; } }

		/// <summary>
		/// Set once in the constructor, then read by every method that branches on the model kind.
		/// </summary>
		private ECtVt
			m_eCtVtType;

		/// <summary>
		/// Each row is {display label, model property name, number format}. The property name must
		/// exist on the model type for the binding to work.
		/// </summary>
		protected string[,] PowerModelCT_DisplayAttributes = {
															 {"Burden Resistance (Ω)", "BrRes", "0.000#"},
															 {"Burden Reactance (Ω)", "BrReac", "0.000#"},
															 {"Secondary Resistance (Ω)", "SecRes", "0.000#"},
															 {"Secondary Reactance (Ω)", "SecReac", "0.000#"}
														 };
		/// <summary>
		/// Eight rows, shown in gridData rows 3 to 10.
		/// </summary>
		protected string[,] PowerModelVT_DisplayAttributes = {
                      {"Primary Resistance (Ω)", "R1_ohm", "0.000#"},
													{"Primary Inductance (H)", "L1_henry", "0.000#"},
													{"Secondary Resistance (Ω)", "R2_ohm", "0.000#"},
													{"Secondary Inductance (H)", "L2_henry", "0.000#"},
													{"Magnetizing Inductance (H)", "Lmag_ohm", "0.000#"},
													{"Burden Resistance (Ω)", "Rbs_ohm", "0.000#"},
													{"Burden Inductance (H)", "Lbs_henry", "0.000#"},
													{"Damping Resistance (Ω)", "Rbp_ohm", "0.000#"}
				};
		/// <summary>
		/// Twenty rows, shown in gridData rows 3 to 22.
		/// </summary>
		protected string[,] PowerModelCVT_DisplayAttributes = {
														 {"R1 (Ω)", "CapDiv_R1_ohm", "0.000#"},
														 {"C1 (f)", "CapDiv_C1_farad", "0.000#"},
														 {"R2 (Ω)", "CapDiv_R2_ohm", "0.000#"},
														 {"C2 (f)", "CapDiv_C2_farad", "0.000#"},
														 {"RLE (Ω)", "Tune_Rle_ohm", "0.000#"},
														 {"LLE (H)", "Tune_Lle_henry", "0.000#"},
														 {"RPE (Ω)", "Rp_ohm", "0.000#"},
														 {"LPE (H)", "Lp_henry", "0.000#"},
														 {"RSE (Ω)", "Rs_ohm", "0.000#"},
														 {"LSE (H)", "Ls_henry", "0.000#"},
														 {"RM (Ω)", "Rmag_ohm", "0.000#"},
														 {"LM (H)", "Lmag_ohm", "0.000#"},
														 {"RLF (Ω)", "Filter_Rlf_ohm", "0.000#"},
														 {"LF (H)", "Filter_Lf_henry", "0.000#"},
														 {"RCF (Ω)", "Filter_Rcf_ohm", "0.000#"},
														 {"CF (f)", "Filter_Cf_farad", "0.000#"},
														 {"RF (Ω)", "Filter_Rf_ohm", "0.000#"},
														 {"RLO (Ω)", "Load_Rlo_ohm", "0.000#"},
														 {"LO (H)", "Load_Lo_henry", "0.000#"},
														 {"RO (Ω)", "Load_Ro_ohm", "0.000#"}
														 };

		public NonLinearDialog(object oTransformer)	{
			// Must run first, because every later step touches the grids and buttons it creates.
			InitializeComponent();

			m_oTransformer = oTransformer;
			// The tests run in order CT, CVT, VT, and the first match wins.
			if(oTransformer is PowerModelCT)
				m_eCtVtType = ECtVt.Ct;
			else if(oTransformer is PowerModelCVT)
				m_eCtVtType = ECtVt.CCVt;
			else if(oTransformer is PowerModelVT)
				m_eCtVtType = ECtVt.Vt;

			// InitializeGrid hides gridVI and InitializeLiterals builds the banner from
			// m_eCtVtType, so the type must be set before these calls.
			this.InitializeGrid();
			this.InitializeLiterals();
			// Runs for every model kind, while the curve steps below run only for a CT.
			this.PopulateDataGrid(gridData);
			if (m_eCtVtType == ECtVt.Ct) {
				// Create the CT data
				m_cVICharacteristics.Clear();
				// The curve is copied into a list, and the model arrays are only rebuilt in
				// DoneButton_Click. Rm, Voltage and Current must each hold at least Samples
				// entries.
				for(int i=0; i<this.PowerModelCT.Samples; i++) {
					// Index i of the three model arrays becomes one row object, so row i of the
					// grid maps back to index i on OK.
					VICharacteristics oVI = new VICharacteristics {
						Rm = this.PowerModelCT.Rm[i],
						Vrms = this.PowerModelCT.Voltage[i],
						Irms = this.PowerModelCT.Current[i]
					};
					m_cVICharacteristics.Add(oVI);
				}
				// For a VT or CVT the curve grid is never populated and stays hidden.
				this.PopulateVIGrid(gridVI);
			}

			// These texts replace the "$" texts set in InitializeComponent.
			this.doneButton.Text = ".OK";
			this.cancelButton.Text = ".Cancel";
			this.Text = ".Non-Linear Data";
			this.AcceptButton = doneButton;
			// The Click handler still runs before a modal dialog closes with OK.
			this.doneButton.DialogResult = DialogResult.OK;
			this.doneButton.Click += new EventHandler(this.DoneButton_Click);
			// Cancel leaves the CT arrays as they were, because only DoneButton_Click writes them.
			this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
		}

		/// <summary>
		/// Both grids are changed inside BeginUpdate/EndUpdate, so they repaint once at the end
		/// rather than on each setting.
		/// </summary>
		private void InitializeGrid() {
			// Initialize the data grid
			this.gridData.BeginUpdate();
			// Row 0 and column 0 are the grid's own headers. In gridData column 1 is hidden too;
			// in gridVI it holds the ADD button.
			this.gridData.HideRows[0] = true;
			this.gridData.HideCols[0] = this.gridData.HideCols[1] = true;
			this.gridData.ForceVerticalFitToParent	=	true;
			this.gridData.ExpandTableBanners();
			// Freezes the banner row and the header row (rows 1 and 2) while the data scrolls.
			this.gridData.Rows.FrozenCount = RFIRSTDATA-1;
      this.gridData.UseNewLayoutApproach = false;
			this.gridData.EndUpdate(false);

			// Initialize the VI grid
			this.gridVI.BeginUpdate();
			this.gridVI.HideRows[0] = true;
			this.gridVI.HideCols[0] = true;
			this.gridVI.ForceVerticalFitToParent = true;
			this.gridVI.ExpandTableBanners();
			this.gridVI.Rows.FrozenCount = RFIRSTDATA - 1;
			// The ADD button sits in the header row, so it stays available even when the curve has
			// no rows.
			this.gridVI.SetButtonBinding(RHDR1, CINS, this, null, ECustomCellModel.BUTTON_PLUS, new string[]{"ADD"});
      this.gridVI.UseNewLayoutApproach = false;
			// Both button columns take the same width from the style preferences.
			this.gridVI.ColWidths[CINS] = this.gridVI.ColWidths[CDEL] = Preferences.StylePreferences.GridButtonCellWidth;
			// With gridVI hidden, OnLayout skips placing it and sizes the form to gridData alone.
			if (m_eCtVtType != ECtVt.Ct)
				this.gridVI.Hide();
			this.gridVI.EndUpdate();
		}
		private void InitializeLiterals() {
			// For a CT the banner reads the localized name of ECtVt.Ct followed by " Transformer
			// Data".
			this.gridData[RBANR, CBANR].Text = string.Format("{0} Transformer Data", ETA.Localizer.EnumString(typeof(ECtVt), m_eCtVtType));
			this.gridVI[RBANR, CBANR].Text = "VI Characteristic Data";

			// These headers overwrite the texts set on the same cells in InitializeComponent.
			this.gridVI[RHDR1, CRM].Text = "Rm (ohms)";
			this.gridVI[RHDR1, CVOLTAGE].Text = "V (rms)";
			this.gridVI[RHDR1, CCURRENT].Text = "I (rms)";
		}
		private void PopulateDataGrid(BoundGrid oGrid) {
			// Trims back to the banner and header rows (2). For a CT, 2 + 4 = 6 rows, with data in
			// rows 3 to 6.
			oGrid.RowCount = RFIRSTDATA - 1;

			string[,] apOHMs = null;
			if (m_eCtVtType == ECtVt.Ct)
				apOHMs = this.PowerModelCT_DisplayAttributes;
			else if (m_eCtVtType == ECtVt.Vt)
				apOHMs = this.PowerModelVT_DisplayAttributes;
			else if (m_eCtVtType == ECtVt.CCVt)
				apOHMs = this.PowerModelCVT_DisplayAttributes;

			// Three strings per attribute row: the CT table has 12 elements, giving 4 rows.
			int	iMaxRows = apOHMs.Length / 3;
			oGrid.RowCount = oGrid.RowCount + iMaxRows;
			// Marks the parameter-name column of the data rows with the DATA_TEXT style.
			oGrid.SetBaseStyle(EGridBaseStyle.DATA_TEXT, GridRangeInfo.Cells(RFIRSTDATA, CPARAM, oGrid.RowCount, CPARAM));	// Sets the range as DATA_TEXT

			int	iRow = RFIRSTDATA;
			for(int i=0; i<iMaxRows; i++) {
				string	sDispName = apOHMs[i,0];
				string	sDataMember = apOHMs[i,1];
				string	sFormat = apOHMs[i,2];

				// The label goes in column 2 and the bound value in column 3. With "0.000#", 1.5
				// shows as 1.500 and 1.23456 as 1.2346.
				oGrid.SetCellValue(iRow+i, CPARAM, sDispName);
				oGrid.SetDecimalBinding(iRow+i, CVALUE, this, null, m_oTransformer, sDataMember, sFormat);
			}

			// Puts the cursor on the first value cell, so editing starts there.
			oGrid.CurrentCell.MoveTo(RFIRSTDATA, CVALUE);
		}

		/// <summary>
		/// Rebuilds every curve row from m_cVICharacteristics. It runs at start-up and after each
		/// ADD or DROP, so the grid always mirrors the list order.
		/// </summary>
		private void PopulateVIGrid(BoundGrid oGrid) {
			// Same reset as PopulateDataGrid. Three samples give RowCount 5, with curve rows 3 to
			// 5.
			oGrid.RowCount = RFIRSTDATA - 1;
			oGrid.RowCount = oGrid.RowCount + m_cVICharacteristics.Count;
			oGrid.SetBaseStyle(EGridBaseStyle.DATA_TEXT, GridRangeInfo.Cells(RFIRSTDATA, CPARAM, oGrid.RowCount, CPARAM));	// Sets the range as DATA_TEXT
			// Marks column 1 of the data rows with the DATA_NUMBER style.
			oGrid.SetBaseStyle(EGridBaseStyle.DATA_NUMBER, GridRangeInfo.Cells(RFIRSTDATA, CINS, oGrid.RowCount, CINS));

			// iRowNumber is the 1-based number shown to the user, while iRow is the grid row,
			// starting at RFIRSTDATA.
			int iRowNumber = 1;
			int	iRow = RFIRSTDATA;
			foreach(VICharacteristics oVI in m_cVICharacteristics) {
				// Numbers are reassigned on each rebuild. Dropping row 2 of 3 leaves rows numbered
				// 1 and 2.
				oGrid.SetCellValue(iRow, CPARAM, iRowNumber++);
				oGrid.SetDecimalBinding(iRow, CRM, this, null, oVI, "Rm", "0.0000");
				oGrid.SetDecimalBinding(iRow, CVOLTAGE, this, null, oVI, "Vrms", "0.0000");
				oGrid.SetDecimalBinding(iRow, CCURRENT, this, null, oVI, "Irms", "0.0000");

				// The row's object travels as the tag so that CellChanged can tell which entry a
				// DROP click refers to.
				oGrid.SetButtonBinding(iRow, CDEL, this, oVI, ECustomCellModel.BUTTON_ARROW, new string[]{"DROP"});
				iRow++;
			}
		}

		/// <summary>
		/// Only the button bindings are acted on here. The "ADD" and "DROP" strings must match
		/// those given to SetButtonBinding.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
			// Value edits in bound cells arrive with a property name such as "Rm" and match no
			// case, so nothing happens here for them.
			switch(sDataMember) {
				case "ADD":
					AddVIMeasurement(ixRow);
					break;
				case "DROP":
					// The tag is the row object bound in PopulateVIGrid, so the cast matches it.
					RemoveVIMeasurement((VICharacteristics)oTag);
					break;
			}
		}

		private void RemoveVIMeasurement(VICharacteristics oVI) {
			// Removes by reference. Each row is its own object, so only the clicked entry goes. An
			// entry not in the list leaves the list unchanged.
			m_cVICharacteristics.Remove(oVI);
			this.PopulateVIGrid(gridVI);
		}

		/// <summary>
		/// The new sample starts with Rm, Vrms and Irms all 0 and is appended at the end of the
		/// list.
		/// </summary>
		private void AddVIMeasurement(int iInsertPosition) {
			m_cVICharacteristics.Add(new VICharacteristics());
			this.PopulateVIGrid(gridVI);
		}

		private void CancelButton_Click(object sender, EventArgs e) {
			// Setting DialogResult on a form shown modally closes it.
			DialogResult = DialogResult.Cancel;
		}

		private void DoneButton_Click(object sender, EventArgs e) {
			// For a VT or CVT nothing is written here.
			if (m_eCtVtType == ECtVt.Ct) {
				// Samples, Rm, Current and Voltage are kept in step: three index-aligned arrays of
				// length Samples, or all null with Samples 0 when the list is empty.
				this.PowerModelCT.Samples = m_cVICharacteristics.Count;
				if(m_cVICharacteristics.Count == 0){
					this.PowerModelCT.Rm = null;
					this.PowerModelCT.Current = null;
					this.PowerModelCT.Voltage = null;
				}
				else{
					// Fresh arrays sized from the list replace the old ones, so rows added or
					// removed in the grid change the array length.
					this.PowerModelCT.Rm = new double[this.PowerModelCT.Samples];
					this.PowerModelCT.Current = new double[this.PowerModelCT.Samples];
					this.PowerModelCT.Voltage = new double[this.PowerModelCT.Samples];

					// The list order is the grid order. With two rows, index 0 takes the first
					// grid row and index 1 the second.
					for (int i = 0; i < this.PowerModelCT.Samples; i++) {
						this.PowerModelCT.Rm[i] = m_cVICharacteristics[i].Rm;
						// Irms goes to Current and Vrms to Voltage, the reverse of the copy in the
						// constructor.
						this.PowerModelCT.Current[i] = m_cVICharacteristics[i].Irms;
						this.PowerModelCT.Voltage[i] = m_cVICharacteristics[i].Vrms;
					}
				}
			}
		}

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      // Both grids are painted with the form's back colour, which InitializeComponent sets to
      // AliceBlue.
      this.gridData.Properties.BackgroundColor = this.BackColor;
      this.gridVI.Properties.BackgroundColor = this.BackColor;
    }

    /// <summary>
    /// Example: a gridData ExactWidth of 330 gives Right 335 and width 340. A visible gridVI then
    /// starts at Left 340.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout(e);
			// 5 px margin around the grids. When the VI grid is shown it sits 5 px to the right of
			// the data grid.
			gridData.Top = 5;
			gridData.Left = 5;
			gridData.Width = gridData.ExactWidth;
			gridVI.Width = gridVI.ExactWidth;

			int width = gridData.Right + 5;
			if (gridVI.Visible) {
				gridVI.Top = gridData.Top;
				gridVI.Left = gridData.Right + 5;
				// Math.Min caps width at the current client width, so when gridVI is visible the
				// check below never widens the form. Only the gridData-alone case can widen it.
				width = Math.Min(gridVI.Right + 5, ClientRectangle.Width);
			}
			// The form is only ever widened here, never narrowed.
			if (ClientRectangle.Width < width)
				Width = width;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container. base.Dispose handles the
			// form's own controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonLinearDialog));
      this.doneButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
      this.pnlGrids = new System.Windows.Forms.Panel();
      this.gridVI = new Obsaro.UI.Grid.BoundGrid();
      this.gridData = new Obsaro.UI.Grid.BoundGrid();
      this.pnlBtns = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
      this.gradientPanel1.SuspendLayout();
      this.pnlGrids.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridVI)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
      this.pnlBtns.SuspendLayout();
      this.SuspendLayout();
      // 
      // doneButton
      // 
      this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.doneButton.Location = new System.Drawing.Point(580, 3);
      this.doneButton.Name = "doneButton";
      this.doneButton.Size = new System.Drawing.Size(76, 28);
      this.doneButton.TabIndex = 1;
      this.doneButton.Text = "$Ok";
      this.doneButton.UseVisualStyleBackColor = true;
      this.doneButton.Click += new System.EventHandler(this.DoneButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(677, 3);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(76, 28);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "$Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // gradientPanel1
      // 
      this.gradientPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.gradientPanel1.BackColor = System.Drawing.Color.Transparent;
      this.gradientPanel1.Controls.Add(this.pnlGrids);
      this.gradientPanel1.Controls.Add(this.pnlBtns);
      this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
      this.gradientPanel1.Name = "gradientPanel1";
      this.gradientPanel1.Size = new System.Drawing.Size(769, 389);
      this.gradientPanel1.TabIndex = 3;
      // 
      // pnlGrids
      // 
      this.pnlGrids.Controls.Add(this.gridVI);
      this.pnlGrids.Controls.Add(this.gridData);
      this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlGrids.Location = new System.Drawing.Point(0, 0);
      this.pnlGrids.Name = "pnlGrids";
      this.pnlGrids.Size = new System.Drawing.Size(765, 349);
      this.pnlGrids.TabIndex = 4;
      // 
      // gridVI
      // 
      this.gridVI.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellOrDoubleClickOnCell;
      this.gridVI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.gridVI.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PerformCustomDisabledActionAndRaiseClickCell;
      this.gridVI.ColCount = 6;
      this.gridVI.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 26)});
      this.gridVI.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5)});
      this.gridVI.DefaultColWidth = 100;
      this.gridVI.DefaultRowHeight = 23;
      this.gridVI.ForceGridToExactSize = false;
      this.gridVI.ForceVerticalFitToParent = false;
      this.gridVI.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridVI.HighlightFrozenLine = false;
      this.gridVI.HMargin = 10;
      this.gridVI.HorizontalThumbTrack = true;
      this.gridVI.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridVI.HScrollPixel = true;
      this.gridVI.Location = new System.Drawing.Point(363, -3);
      this.gridVI.MaxRows = -1;
      this.gridVI.Name = "gridVI";
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle2.StyleInfo.Text = "$VI Characteristic Data";
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 4, 6);
      gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1);
      gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "#";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Rm\\n[Ohms]";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.StyleInfo.Text = "V\\n[rms]";
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle9.StyleInfo.Text = "$I\\n[rms]";
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
      gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle13.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
      gridRangeStyle13.StyleInfo.Text = "";
      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
      gridRangeStyle14.StyleInfo.BaseStyle = "ReadOnly";
      this.gridVI.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle9,
            gridRangeStyle13,
            gridRangeStyle14});
      this.gridVI.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
      this.gridVI.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridVI.RowCount = 4;
      this.gridVI.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
      this.gridVI.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
      this.gridVI.Size = new System.Drawing.Size(414, 346);
      this.gridVI.SizingParent = this.pnlGrids;
      this.gridVI.SmartSizeBox = false;
      this.gridVI.TabIndex = 3;
      this.gridVI.ThemesEnabled = true;
      this.gridVI.UseNewLayoutApproach = false;
      this.gridVI.UseRightToLeftCompatibleTextBox = true;
      this.gridVI.VerticalThumbTrack = true;
      this.gridVI.VMargin = 10;
      this.gridVI.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
      this.gridVI.VScrollPixel = true;
      this.gridVI.WatermarkString = null;
      this.gridVI.WrapByColumns = false;
      // 
      // gridData
      // 
      this.gridData.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellOrDoubleClickOnCell;
      this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.gridData.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PerformCustomDisabledActionAndRaiseClickCell;
      this.gridData.ColCount = 3;
      this.gridData.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 31),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 147),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 117)});
      this.gridData.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3)});
      this.gridData.DefaultColWidth = 100;
      this.gridData.DefaultRowHeight = 23;
      this.gridData.ForceGridToExactSize = false;
      this.gridData.ForceVerticalFitToParent = false;
      this.gridData.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridData.HighlightFrozenLine = false;
      this.gridData.HMargin = 10;
      this.gridData.HorizontalThumbTrack = true;
      this.gridData.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridData.HScrollPixel = true;
      this.gridData.Location = new System.Drawing.Point(0, 0);
      this.gridData.MaxRows = -1;
      this.gridData.Name = "gridData";
      this.gridData.Properties.MarkColHeader = false;
      this.gridData.Properties.MarkRowHeader = false;
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 6, 1);
      gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle10.StyleInfo.Text = "${0} Transformer Data";
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle11.StyleInfo.Text = "$Name";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle12.StyleInfo.Text = "$Value";
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 6, 2);
      gridRangeStyle15.StyleInfo.BaseStyle = "ReadOnly";
      this.gridData.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle8,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle15});
      this.gridData.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
      this.gridData.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridData.RowCount = 6;
      this.gridData.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 25)});
      this.gridData.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
      this.gridData.Size = new System.Drawing.Size(360, 343);
      this.gridData.SizingParent = this.pnlGrids;
      this.gridData.SmartSizeBox = false;
      this.gridData.TabIndex = 0;
      this.gridData.ThemesEnabled = true;
      this.gridData.UseNewLayoutApproach = false;
      this.gridData.UseRightToLeftCompatibleTextBox = true;
      this.gridData.VerticalThumbTrack = true;
      this.gridData.VMargin = 10;
      this.gridData.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
      this.gridData.VScrollPixel = true;
      this.gridData.WatermarkString = null;
      this.gridData.WrapByColumns = false;
      // 
      // pnlBtns
      // 
      this.pnlBtns.Controls.Add(this.cancelButton);
      this.pnlBtns.Controls.Add(this.doneButton);
      this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBtns.Location = new System.Drawing.Point(0, 349);
      this.pnlBtns.Name = "pnlBtns";
      this.pnlBtns.Size = new System.Drawing.Size(765, 36);
      this.pnlBtns.TabIndex = 5;
      // 
      // NonLinearDialog
      // 
      this.AcceptButton = this.doneButton;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(769, 389);
      this.Controls.Add(this.gradientPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NonLinearDialog";
      this.Text = "$Non-Linear Data";
      ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
      this.gradientPanel1.ResumeLayout(false);
      this.pnlGrids.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridVI)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
      this.pnlBtns.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion
	}
}
