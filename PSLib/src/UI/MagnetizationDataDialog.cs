/*
 * Lets the user edit a magnetizing branch's sampled magnetization curve, held as parallel Rm,
 * Voltage and Current arrays plus a sample count. The constructor copies each sample into a
 * private row object, and the grid binds its decimal cells directly to those objects, so edits
 * change only this copy. ADD and DROP button clicks come back through CellChanged, which changes
 * the list and then rebuilds every data row. Pressing OK writes the list back into newly allocated
 * arrays on the branch, while Cancel leaves the branch as it was.
 */
namespace Obsaro.PSLib.UI
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using Obsaro.ETAModel;
   using Obsaro.PSLib.UI;
   using Obsaro.UI.Grid;
   using Syncfusion.Windows.Forms.Grid;

   /// <summary>
   /// User interacts with this form to edit the magnetization data of a magnetizing branch.
   /// </summary>
   public class MagnetizationDataDialog : Form, ICellChangeListener
   {
      #region Private Variables
      /// <summary>
      /// Row indices: 1 is the banner, 2 is the column header and data starts at 3. Column indices:
      /// 1 holds the ADD/DROP-less insert column, 2 the row number, 3 to 5 Rm, V and I, and 6 the
      /// DROP button; CBANR and CBANR2 are the two banner cells.
      /// </summary>
      protected const int RBANR  = 1;
      protected const int RHDR1  = 2;
      protected const int RFIRSTDATA = 3;
      protected const int CBANR  = 2;
      protected const int CBANR2  = 5;
      protected const int CINS   = 1;
      protected const int CROWNUM   = 2;
      protected const int CRM    = 3;
      protected const int CVOLTAGE    = 4;
      protected const int CCURRENT    = 5;
      protected const int CDEL   = 6;

      /// <summary>
      /// internal list that will hold all of the magnetization data
      /// </summary>
      private List<MagnetizationData> m_cMagData = new List<MagnetizationData>();

      /// <summary>
      /// The magnetizing compoenent that is being updated in this dialogue
      /// </summary>
      private PowerModelMagBranch m_oMagneticBranch;
      #endregion
      #region Inner Classes

      /// <summary>
      /// One sample of the curve. PopulateMagneticDataGrid binds cells by the property names "Rm",
      /// "Voltage" and "Current" passed as strings, so those strings must match these properties.
      /// </summary>
      private class MagnetizationData
      {
         public double Rm { get; set; }
         public double Voltage { get; set; }
         public double Current { get; set; }
      }
      #endregion
      #region Constructor

      public MagnetizationDataDialog(PowerModelMagBranch oMagBranch)
      {
         InitializeComponent();

         // Store the magnetizing branch
         m_oMagneticBranch = oMagBranch;

         // Initialize Grid
         InitializeGrid();

         // Populate Literals that remain constant
         InitializeGridLiterals();

         // create the magnetization data
         this.m_cMagData.Clear();
         // Reads index 0 to Samples-1 of all three arrays, so each array must hold at least
         // Samples entries; with Samples of 0 nothing is read, and null arrays are accepted.
         for (int i = 0; i < m_oMagneticBranch.Samples; i++)
         {
            MagnetizationData oData = new MagnetizationData();
            oData.Rm = m_oMagneticBranch.Rm[i];
            oData.Voltage = m_oMagneticBranch.Voltage[i];
            oData.Current = m_oMagneticBranch.Current[i];
            this.m_cMagData.Add(oData);
         }
         PopulateMagneticDataGrid(this.gridMagData);

         // Runs after InitializeComponent, so these texts replace the ones the designer set.
         doneButton.Text = "$OK";
         cancelButton.Text = "$Cancel";

         AcceptButton = doneButton;
         // With DialogResult set, the click closes the modal form as OK after DoneButton_Click has
         // copied the rows back.
         doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         doneButton.Click += new EventHandler(DoneButton_Click);
         cancelButton.Click += new EventHandler(CancelButton_Click);
      }

      #endregion

      #region Initialization

      /// <summary>
      /// Hides the grid's own row 0 and column 0 headers and freezes the banner and header rows so
      /// they stay visible while data scrolls.
      /// </summary>
      private void InitializeGrid()
      {
         gridMagData.BeginUpdate();

         // Hide Row and Cols
         gridMagData.HideRows[0] = true;
         gridMagData.HideCols[0] = true;

         // Anchor the table
         gridMagData.ForceVerticalFitToParent = true;
         gridMagData.ExpandTableBanners();

         // freeze rows
         gridMagData.Rows.FrozenCount = 2;

         // ADD button
         gridMagData.SetButtonBinding(RFIRSTDATA - 1, CINS, this, null, ECustomCellModel.Add, "ADD");

         // use the old layout approach
         gridMagData.UseNewLayoutApproach = false;

         // set the column widths
         gridMagData.ColWidths[CINS] = gridMagData.ColWidths[CDEL] = 
            Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
         gridMagData.EndUpdate();
      }

      /// <summary>
      /// initialize the first rows of the grid before injecting data
      /// </summary>
      private void InitializeGridLiterals()
      {
         // Only rows 1 and 2 are written here; PopulateMagneticDataGrid keeps those rows and
         // rebuilds from RFIRSTDATA on, so this runs once.
         this.gridMagData[RBANR, CBANR].Text = "Magnetization Data";
         this.gridMagData[RBANR, CBANR2].Text = "(All units in pu)";

         this.gridMagData[RHDR1, CRM].Text = "Rm\n(pu)";
         this.gridMagData[RHDR1, CVOLTAGE].Text = "V\n(pu)";
         this.gridMagData[RHDR1, CCURRENT].Text = "I\n(pu)";
      }

      /// <summary>
      /// Rebuilds every data row from m_cMagData. RowCount is first cut back to the two fixed rows
      /// and then grown by the list size; for 3 samples it becomes 5, with data in rows 3 to 5. An
      /// empty list leaves only the banner and header.
      /// </summary>
      private void PopulateMagneticDataGrid(BoundGrid oGrid)
      {
         oGrid.BeginUpdate();

         // set the total number of rows
         oGrid.RowCount = RFIRSTDATA - 1;
         oGrid.RowCount += this.m_cMagData.Count;

         // row number column
         oGrid.SetBaseStyle(EGridBaseStyle.Literal, GridRangeInfo.Cells(RFIRSTDATA, CBANR, oGrid.RowCount, CBANR));

         // the first column on all data rows is not used
         oGrid.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Invisible, GridRangeInfo.Cells(3, 1, oGrid.RowCount, 1));

         // Row labels are 1-based and independent of the grid row, so row 3 shows 1.
         int ixCount = 1;    // just a counter to help us with the row label
         int ixCur = RFIRSTDATA; // the current row count to load

         foreach (MagnetizationData oData in this.m_cMagData)
         {
            oGrid.SetCellValue(ixCur, CROWNUM, ixCount++);
            oGrid.SetDecimalBinding(ixCur, CRM, this, null, oData, "Rm", "0.0000");
            oGrid.SetDecimalBinding(ixCur, CVOLTAGE, this, null, oData, "Voltage", "0.0000");
            oGrid.SetDecimalBinding(ixCur, CCURRENT, this, null, oData, "Current", "0.0000");
            // The DROP button carries its row object as the tag, so CellChanged removes by object
            // rather than by grid row.
            oGrid.SetButtonBinding(ixCur, CDEL, this, oData, ECustomCellModel.Delete, "DROP");

            ixCur++;
         }

         oGrid.EndUpdate();
      }
      #endregion

      #region Grid Events
      /// <summary>
      /// This is a callback member specified by ICellChangeListener. This function is really
      /// only useful for capturing events like clicking on the ADD/DROP buttons.
      /// </summary>
      /// <param name="oSrcGrid">grid that is calling us</param>
      /// <param name="ixRow">source row</param>
      /// <param name="ixCol">source col</param>
      /// <param name="oDataSource">data source</param>
      /// <param name="sDataMember">datamember that the cell is bound to</param>
      /// <param name="oTag">tag</param>
      /// <param name="oNewValue">new value</param>
      /// <param name="oOldValue">old value</param>
      public void CellChanged(BoundGrid oSrcGrid,
                              int ixRow, int ixCol,
                              object oDataSource, string sDataMember, object oTag,
                              object oNewValue, object oOldValue)
      {
         // ADD or DROP
         switch (sDataMember)
         {
            // The row clicked is passed on but AddMagnetizationData appends regardless of
            // position.
            case "ADD":
               // which row was it on?
               AddMagnetizationData(ixRow);
               break;
            case "DROP":
               // The tag is the MagnetizationData given to SetButtonBinding for that row. Any
               // other member, such as an edited Rm cell, matches no case and only triggers the
               // rebuild below.
               this.RemoveMagnetizationData((MagnetizationData)oTag);
               break;
         }

         // refresh the whole grid
         PopulateMagneticDataGrid(oSrcGrid);
      }

      /// <summary>
      /// remove a magnetization data
      /// </summary>
      /// <param name="oData">the data to remove</param>
      private void RemoveMagnetizationData(MagnetizationData oData)
      {
         // The class does not override Equals, so this removes that exact object; it does nothing
         // if the object is no longer in the list.
         this.m_cMagData.Remove(oData);
      }

      /// <summary>
      /// Add in a new magnetization data object at the end of the list
      /// </summary>
      /// <param name="iInsertPosition">the grid row that was clicked</param>
      private void AddMagnetizationData(int iInsertPosition)
      {
         // The new row has Rm, Voltage and Current all 0 until the user edits it.
         this.m_cMagData.Add(new MagnetizationData());
      }

      #endregion

      #region Done/Cancel dialogue

      private void CancelButton_Click(object sender, EventArgs e)
      {
         // The branch is untouched because all edits were made only on m_cMagData.
         DialogResult = System.Windows.Forms.DialogResult.Cancel;
      }

      /// <summary>
      /// Samples is set first and the loop below reads it back. An empty list sets the three arrays
      /// to null instead of zero-length arrays; otherwise, with 2 rows for example, each array gets
      /// length 2 filled in list order.
      /// </summary>
      private void DoneButton_Click(object sender, EventArgs e)
      {
         this.m_oMagneticBranch.Samples = this.m_cMagData.Count;
         if (this.m_cMagData.Count == 0)
         {
            // Flush them and return
            this.m_oMagneticBranch.Rm = null;
            this.m_oMagneticBranch.Current = null;
            this.m_oMagneticBranch.Voltage = null;

            return;
         }

         int count = this.m_oMagneticBranch.Samples;
         this.m_oMagneticBranch.Rm = new double[count];
         this.m_oMagneticBranch.Current = new double[count];
         this.m_oMagneticBranch.Voltage = new double[count];

         for (int i = 0; i < count; i++)
         {
            this.m_oMagneticBranch.Rm[i] = this.m_cMagData[i].Rm;
            this.m_oMagneticBranch.Current[i] = this.m_cMagData[i].Current;
            this.m_oMagneticBranch.Voltage[i] = this.m_cMagData[i].Voltage;
         }
      }
      #endregion
      #region Overrides

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Keeps the grid area the same colour as the form behind it.
         this.gridMagData.Properties.BackgroundColor = this.BackColor;
      }

      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);

         // Places the grid with a 5-pixel margin and sizes it to its exact content width, then
         // widens the form if needed. With ExactWidth 400, Right is 405 and the required width
         // 410; a client width of 390 sets Width to 410.
         this.gridMagData.Top = 5;
         this.gridMagData.Left = 5;
         this.gridMagData.Width = this.gridMagData.ExactWidth;
         int requiredWidth = this.gridMagData.Right + 5;
         if (ClientRectangle.Width < requiredWidth)
            Width = requiredWidth;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion
      #region Component Designer generated code

      private Obsaro.UI.Grid.BoundGrid gridMagData;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Designer layout for the buttons, panels and grid; row 1 columns 2 to 4 are merged into one
      /// banner cell by CoveredRanges. Header texts and button captions set here are overwritten by
      /// InitializeGridLiterals and the constructor.
      /// </summary>
      private void InitializeComponent()
      {
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MagnetizationDataDialog));
          this.doneButton = new System.Windows.Forms.Button();
          this.cancelButton = new System.Windows.Forms.Button();
          this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
          this.pnlGrids = new System.Windows.Forms.Panel();
          this.gridMagData = new Obsaro.UI.Grid.BoundGrid();
          this.pnlBtns = new System.Windows.Forms.Panel();
          ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
          this.gradientPanel1.SuspendLayout();
          this.pnlGrids.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.gridMagData)).BeginInit();
          this.pnlBtns.SuspendLayout();
          this.SuspendLayout();
          // 
          // doneButton
          // 
          this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.doneButton.Location = new System.Drawing.Point(229, 3);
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
          this.cancelButton.Location = new System.Drawing.Point(326, 3);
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
          this.gradientPanel1.Size = new System.Drawing.Size(418, 389);
          this.gradientPanel1.TabIndex = 3;
          // 
          // pnlGrids
          // 
          this.pnlGrids.Controls.Add(this.gridMagData);
          this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
          this.pnlGrids.Location = new System.Drawing.Point(0, 0);
          this.pnlGrids.Name = "pnlGrids";
          this.pnlGrids.Size = new System.Drawing.Size(414, 349);
          this.pnlGrids.TabIndex = 4;
          // 
          // gridMagData
          // 
          this.gridMagData.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
          this.gridMagData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)));
          this.gridMagData.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
          this.gridMagData.ColCount = 6;
          this.gridMagData.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 97),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 26)});
          this.gridMagData.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 4)});
          this.gridMagData.DefaultColWidth = 100;
          this.gridMagData.DefaultRowHeight = 23;
          this.gridMagData.ForceGridToExactSize = false;
          this.gridMagData.ForceVerticalFitToParent = false;
          this.gridMagData.ForeColor = System.Drawing.SystemColors.ControlText;
          this.gridMagData.HighlightFrozenLine = false;
          this.gridMagData.HMargin = 10;
          this.gridMagData.HorizontalThumbTrack = true;
          this.gridMagData.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
          this.gridMagData.HScrollPixel = true;
          this.gridMagData.Location = new System.Drawing.Point(0, 0);
          this.gridMagData.MaxRows = -1;
          this.gridMagData.Name = "gridMagData";
          this.gridMagData.Properties.MarkColHeader = false;
          this.gridMagData.Properties.MarkRowHeader = false;
          gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
          gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
          gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
          gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
          gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
          gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
          gridRangeStyle2.StyleInfo.Text = "$Magnetization Data";
          gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
          gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
          gridRangeStyle3.StyleInfo.Font.Size = 7F;
          gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
          gridRangeStyle3.StyleInfo.Text = "($All units in pu)";
          gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 4, 6);
          gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
          gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1);
          gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
          gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
          gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
          gridRangeStyle6.StyleInfo.Text = "#";
          gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
          gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
          gridRangeStyle7.StyleInfo.Text = "$Rm\\n[pu]";
          gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
          gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
          gridRangeStyle8.StyleInfo.Text = "V\\n[pu]";
          gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
          gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
          gridRangeStyle9.StyleInfo.Text = "$I\\n[%]";
          gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
          gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
          gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
          gridRangeStyle10.StyleInfo.Text = "";
          gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
          gridRangeStyle11.StyleInfo.BaseStyle = "ReadOnly";
          this.gridMagData.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11});
          this.gridMagData.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSyncGridAndExcel |
          Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCoveredRanges;
          this.gridMagData.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.gridMagData.RowCount = 4;
          this.gridMagData.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
          this.gridMagData.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeTrailingSpaces;
          this.gridMagData.Size = new System.Drawing.Size(414, 346);
          this.gridMagData.SizingParent = this.pnlGrids;
          this.gridMagData.SmartSizeBox = false;
          this.gridMagData.TabIndex = 3;
          this.gridMagData.ThemesEnabled = true;
          this.gridMagData.UseNewLayoutApproach = false;
          this.gridMagData.UseRightToLeftCompatibleTextBox = true;
          this.gridMagData.VerticalThumbTrack = true;
          this.gridMagData.VMargin = 10;
          this.gridMagData.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.AddRemove;
          this.gridMagData.VScrollPixel = true;
          this.gridMagData.WatermarkString = null;
          this.gridMagData.WrapByColumns = false;
          // 
          // pnlBtns
          // 
          this.pnlBtns.Controls.Add(this.cancelButton);
          this.pnlBtns.Controls.Add(this.doneButton);
          this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.pnlBtns.Location = new System.Drawing.Point(0, 349);
          this.pnlBtns.Name = "pnlBtns";
          this.pnlBtns.Size = new System.Drawing.Size(414, 36);
          this.pnlBtns.TabIndex = 5;
          // 
          // MagnetizationDataDialog
          // 
          this.AcceptButton = this.doneButton;
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor = System.Drawing.Color.AliceBlue;
          this.CancelButton = this.cancelButton;
          this.ClientSize = new System.Drawing.Size(418, 389);
          this.Controls.Add(this.gradientPanel1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "MagnetizationDataDialog";
          this.Text = "$Magnetizing Component";
          ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
          this.gradientPanel1.ResumeLayout(false);
          this.pnlGrids.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.gridMagData)).EndInit();
          this.pnlBtns.ResumeLayout(false);
          this.ResumeLayout(false);
      }

      private Button doneButton;
      private Button cancelButton;
      private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
      private Panel pnlGrids;
      private Panel pnlBtns;

      #endregion
   }
}
