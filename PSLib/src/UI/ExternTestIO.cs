/*
 * A panel that shows and edits one redirected stream of an external test, chosen at construction
 * as input, output or error. It holds a one-row bound grid with the enabled flag, the handling
 * mode, the path, a browse button, the encoding and the append flag, plus a multiline text box for
 * raw data. ResyncToModel picks the matching ExternFileIO from ExternTest and then rebinds the
 * grid, so m_oIO must be set before ResyncGridToModel runs. Edits flow back through CellChanged
 * and txtData_Validated, which notify the model of the change. Browse clicks arrive as cell
 * changes tagged with a fixed member name, and CellChanged sends them to a file dialog instead.
 */
namespace Obsaro.PSLib.UI
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using Obsaro.Util;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Preferences;
using Obsaro.PSLib.LocalizedStrings;

public class ExternTestIO : PSLeafPanelBase, ICellChangeListener
{
	const int IOROW = 3;
	const int FILN = 4;
	/// <summary>
	/// Fixed data-member names bound to the browse button. CellChanged matches them to tell a
	/// browse click from an ordinary cell edit.
	/// </summary>
	const string BROWSE_IN = "BROWSE_IN";
	const string BROWSE_OUT = "BROWSE_OUT";
	const string BROWSE_ERR = "BROWSE_ERR";

	#region Data Members
	private EExternIO m_eExternIOType;
	/// <summary>
	/// Set by ResyncToModel to ExternTest.Input, Output or Error according to m_eExternIOType.
	/// Every grid binding and the text box read and write through this object.
	/// </summary>
	private ExternFileIO m_oIO;

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.GroupBox grpOuter;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.TextBox txtData;
	private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
	private System.Windows.Forms.GroupBox groupBox1;
	private Obsaro.UI.Grid.BoundGrid grid1;

	#endregion

	public ExternTestIO(EExternIO eExternIOType)
	{
		m_eExternIOType = eExternIOType;
		// InitializeComponent must run first, because it creates grid1 and the labels that
		// InitializeGrid and InitializeLiterals change.
		InitializeComponent();
		InitializeGrid();
		InitializeLiterals();

		this.txtData.Validated += new System.EventHandler(this.txtData_Validated);

		this.Dock = DockStyle.Fill;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		ExpandTableBanners(new StyledGrid[] { grid1 });
	}

	private void txtData_Validated(object sender, System.EventArgs e)
	{
		// Runs once the text box loses focus and passes validation. The text is written straight
		// into the model and no undo action is recorded.
		m_oIO.RawText = this.txtData.Text;
		NotifyModelChanged(false);
	}

	protected override void ResyncToModel()
	{
		// Clear undo/redo stacks if switching to another test
		if (m_oTest != PSDispatcher.Test)
		{
			// The undo/redo stacks are compared against the previous m_oTest before it is
			// replaced, so they are cleared only when the test changes.
			ResetActionStacks();
		}

		// Extract all the information needed to display the Panel.
		m_oTest = PSDispatcher.Test;
		// Input maps to Input and Output maps to Output. Any other value falls through to Error.
		m_oIO = (m_eExternIOType == EExternIO.Input) ? ExternTest.Input :
					((m_eExternIOType == EExternIO.Output) ? ExternTest.Output : ExternTest.Error);

		// A null RawText is shown as an empty box.
		txtData.Text = (m_oIO.RawText) ?? string.Empty;

		ResyncSingleGridToModel(grid1, true);
	}

	protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
	{
		string sSR = (m_eExternIOType == EExternIO.Input) ? "IN" :
						((m_eExternIOType == EExternIO.Output) ? "OUT" : "ERR");

		string sBrowseMember = (m_eExternIOType == EExternIO.Input) ? BROWSE_IN :
								((m_eExternIOType == EExternIO.Output) ? BROWSE_OUT : BROWSE_ERR);

		// FileAppendData is hidden from the handling drop-down for Input and Error and offered
		// only for Output.
		object[] aSuppressedDetails = (m_eExternIOType == EExternIO.Output) ?
										new object[0] : new object[1] { EIOHandling.FileAppendData };

		// Row 3 is the single data row. Columns 2 to 7 line up with the header cells that
		// InitializeLiterals writes in row 2.
		grid1.SetCheckBoxBinding(3, 2, this, null, m_oIO, "Enabled");
		grid1.SetEnumBinding(3, 3, this, null, m_oIO, "IOHandling", F6Shared.Localizer,
								typeof(EIOHandling), sSR, aSuppressedDetails);
		grid1.SetTextBinding(3, 4, this, null, m_oIO, "Path");
		grid1.SetButtonBinding(3, 5, this, -1, ECustomCellModel.ImageButton, new string[] { sBrowseMember });
		grid1.SetEnumBinding(3, 6, this, null, m_oIO, "TxtEncoding", F6Shared.Localizer, typeof(EExternEncoding));

		if (m_eExternIOType != EExternIO.Input)
		{
			// The append checkbox is bound only for Output and Error; InitializeGrid hides column
			// 7 for Input.
			grid1.SetCheckBoxBinding(3, 7, this, null, m_oIO, "IsAppend");
		}

		// Write Data can only be changed for Input, though for now we can view it for all three file types.
		if (m_eExternIOType == EExternIO.Input)
		{
			txtData.ReadOnly = false;
			
			// Hide the Input Text if we're Writing data to the Program - this removes "gg" leftover in Background
			txtData.Visible = (m_oIO.IOHandling != EIOHandling.ProgramWritesData);
		}
		else
		{
			txtData.ReadOnly = true;
			txtData.Visible = true;
		}
	}

	public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource,
							string sDataMember, object oTag, object oNewValue, object oOldValue)
	{
		bool bUpdateToggleButtons = false;
		UndoRedoAction oAct = null;

		// Handle the custom logic to browse for a new file.
		// Generally it's easiest to negate any unnecessary cell notifications now rather than later.
		string sWindowTitle = String.Empty;

		// For each browse case and for IOHandling, oAct stays null. The browse cases push their
		// own undo action inside HandleBrowseIOFile.
		switch (sDataMember)
		{
			case BROWSE_IN:
				sWindowTitle = SR.ExternOverview_stdin;
				HandleBrowseIOFile(sWindowTitle, sDataMember);
				break;
			case BROWSE_OUT:
				sWindowTitle = SR.ExternOverview_stdout;
				HandleBrowseIOFile(sWindowTitle, sDataMember);
				break;
			case BROWSE_ERR:
				sWindowTitle = SR.ExternOverview_stderr;
				HandleBrowseIOFile(sWindowTitle, sDataMember);
				break;
			// A change of handling mode only toggles the text box visibility here, so that the
			// text box is hidden when the program writes the input data.
			case "IOHandling":
				// Show/Hide Test Input text - this removes "gg" leftover in Background
				if(m_eExternIOType == EExternIO.Input)
					txtData.Visible = (m_oIO.IOHandling != EIOHandling.ProgramWritesData);

				break;
			default:
				// The old value is kept so that the edit can be undone. The detail-tab stacks of
				// other panels are cleared because a new action is being added.
				oAct = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
				ClearDetailStacks();
				break;
		}

		DoAction(oAct);
		NotifyModelChanged(bUpdateToggleButtons);
	}

	#region Overrides of PSLeafPanelBase

	protected override bool SupportsUndoRedo
	{
		get { return true; }
	}

	#endregion

	#region Private Helper Functions

	private void InitializeGrid()
	{
		grid1.BeginUpdate();
		grid1.Location = new System.Drawing.Point(6, 25);
		
		// Hides the grid's own header row 0 and column 0; the panel draws its headers in rows 1
		// and 2 and column 1.
		grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;
		grid1.ColWidths[5] = StylePreferences.GridButtonCellWidth;
		grid1.SetBaseStyle(3, 2, EGridBaseStyle.BoundCheckboxReadWrite);
		grid1.SetBaseStyle(3, 3, EGridBaseStyle.BoundDropDownReadWrite);
		grid1.SetBaseStyle(EGridBaseStyle.ImageButton, GridRangeInfo.Col(5));
		grid1.SetBaseStyle(3, 6, EGridBaseStyle.BoundDropDownReadWrite);

		if(m_eExternIOType == EExternIO.Input)
		{
			// Input has no append option, so its column is hidden rather than styled.
			grid1.Cols.Hidden[7] = true;
		}
		else
		{
			grid1.SetBaseStyle(3, 7, EGridBaseStyle.BoundCheckboxReadWrite);
		}
		
		// Set after the styles are applied, before EndUpdate redraws the grid.
		grid1.ForceGridToExactSize = true;
		grid1.EndUpdate();
	}

	private void InitializeLiterals()
	{
		string sPanelText = SR.ExternIOPanel_InputTitle;
		string sRowHeader = SR.ExternIOGrid_InputTitle;
		string sDataRowHeader = SR.ExternOverview_Input;
		if (m_eExternIOType == EExternIO.Output)
		{
			sPanelText = SR.ExternIOPanel_OutputTitle;
			sRowHeader = SR.ExternIOGrid_OutputTitle;
			sDataRowHeader = SR.ExternOverview_Output;
		}
		else if (m_eExternIOType == EExternIO.Error)
		{
			sPanelText = SR.ExternIOPanel_ErrorTitle;
			sRowHeader = SR.ExternIOGrid_ErrorTitle;
			sDataRowHeader = SR.ExternOverview_Error;
		}

		grpOuter.Text = sPanelText;

		// Row 1 is a banner that the designer's covered range stretches across columns 1 to 7.
		// Cell (3,1) labels the data row.
		grid1[1, 1].Text = sRowHeader;
		grid1[3, 1].Text = sDataRowHeader;
		grid1[2, 2].Text = SR.ExternOverview_Enabled;
		grid1[2, 3].Text = SR.ExternOverview_Type;
		grid1[2, 4].Text = SR.ExternOverview_Filename;
		grid1[2, 6].Text = SR.ExternOverview_Encoding;
		grid1[2, 7].Text = SR.ExternOverview_Append;
	}

	/// <summary>
	/// The dialog does not require the file to exist, so a new output path can be picked.
	/// </summary>
	private void HandleBrowseIOFile(string sTitle, string sDataMember)
	{
		// Open the file dialog box to browse the file.
		OpenFileDialog dlgOpen = new OpenFileDialog();
		dlgOpen.Title = sTitle;
		dlgOpen.Filter = SR.ExternTestUpdate_AllFilesBrowseFilter;
		dlgOpen.FilterIndex = 0;
		dlgOpen.CheckFileExists = false;
		dlgOpen.RestoreDirectory = false;
		DialogResult eRes = dlgOpen.ShowDialog(this.TopLevelControl);
		dlgOpen.Dispose();

		// On cancel the path and the undo stacks stay untouched.
		if (eRes == DialogResult.OK)
		{
			// Collect all information necessary.
			string sOldPath = (string)grid1[3, 4].CellValue;

			// Do not connect the grid to the model, as we need to handle the Undo/Redo stack differently.
			grid1.RefreshBinding(3, 4, dlgOpen.FileName);
			grid1.SetCellTipText(3, 4, dlgOpen.FileName);

			// Perform the Undo/Redo Add here.
			ClearDetailStacks();
			// The action receives the old path so that undo can restore it. The cell was refreshed
			// directly rather than through the model binding.
			UndoRedoAction oAct = new HandleBrowseAction(grid1, 3, 4, null, sDataMember, sOldPath, "$IO change");
			DoAction(oAct);
		}
	}

	private void ClearDetailStacks()
	{
		// Clears the undo stacks of the other panels on the Details tab, so that no older action
		// from those panels is replayed after this edit.
		Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, EExternTestTabs.Details);
	}

	#endregion	

	#region Visual-Studio-IDE-Built Code

	/// <summary>
	/// Cleans up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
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
		this.grpOuter = new System.Windows.Forms.GroupBox();
		this.panel1 = new System.Windows.Forms.Panel();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.grid1 = new Obsaro.UI.Grid.BoundGrid();
		this.txtData = new System.Windows.Forms.TextBox();
		this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
		this.grpOuter.SuspendLayout();
		this.panel1.SuspendLayout();
		this.groupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
		this.SuspendLayout();
		// 
		// grpOuter
		// 
		this.grpOuter.Controls.Add(this.panel1);
		this.grpOuter.Dock = System.Windows.Forms.DockStyle.Fill;
		this.grpOuter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.grpOuter.Location = new System.Drawing.Point(0, 0);
		this.grpOuter.Margin = new System.Windows.Forms.Padding(5);
		this.grpOuter.Name = "grpOuter";
		this.grpOuter.Padding = new System.Windows.Forms.Padding(10);
		this.grpOuter.Size = new System.Drawing.Size(939, 545);
		this.grpOuter.TabIndex = 2;
		this.grpOuter.TabStop = false;
		this.grpOuter.Text = "$Text - to/from External Program";
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.groupBox1);
		this.panel1.Controls.Add(this.txtData);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(10, 25);
		this.panel1.Margin = new System.Windows.Forms.Padding(0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(919, 510);
		this.panel1.TabIndex = 1;
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.grid1);
		this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.groupBox1.Location = new System.Drawing.Point(10, 5);
		this.groupBox1.Name = "groupBox1";
		this.borderLayout1.SetPosition(((System.Windows.Forms.Control)(this.groupBox1)), ((Syncfusion.Windows.Forms.Tools.BorderPosition)(1)));
		this.borderLayout1.SetPreferredSize(((System.Windows.Forms.Control)(this.groupBox1)), new System.Drawing.Size(880, 151));
		this.groupBox1.Size = new System.Drawing.Size(899, 151);
		this.groupBox1.TabIndex = 2;
		this.groupBox1.TabStop = false;
		// 
		// grid1
		// 
		this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
		this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
		this.grid1.ColCount = 7;
		this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 165),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 251),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 173),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 70)});
		this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
		this.grid1.DefaultColWidth = 100;
		this.grid1.DefaultRowHeight = 23;
		this.grid1.ForceGridToExactSize = false;
		this.grid1.ForceVerticalFitToParent = false;
		this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.grid1.HighlightFrozenLine = false;
		this.grid1.HMargin = 10;
		this.grid1.HorizontalThumbTrack = true;
		this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
		this.grid1.HScrollPixel = true;
		this.grid1.Location = new System.Drawing.Point(6, 25);
		this.grid1.MaxRows = -1;
		this.grid1.Name = "grid1";
		gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
		gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle1.StyleInfo.Text = "$Input, Output and Error Handling";
		gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3);
		gridRangeStyle2.StyleInfo.BaseStyle = "";
		gridRangeStyle2.StyleInfo.Text = "";
		gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
		gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle3.StyleInfo.Text = "";
		gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
		gridRangeStyle4.StyleInfo.BaseStyle = "DeadCell";
		gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
		gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle5.StyleInfo.Text = "$Enabled";
		gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
		gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle6.StyleInfo.Text = "$Type";
		gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
		gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle7.StyleInfo.Text = "$Filename";
		gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
		gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle8.StyleInfo.Text = "Encoding";
		gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
		gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle9.StyleInfo.Text = "$Append";
		gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
		gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
		gridRangeStyle10.StyleInfo.Text = "$Input";
		gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
		gridRangeStyle11.StyleInfo.Text = "";
		this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
		this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
		this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.grid1.RowCount = 3;
		this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 40)});
		this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
		this.grid1.Size = new System.Drawing.Size(879, 112);
		this.grid1.SizingParent = this.groupBox1;
		this.grid1.SmartSizeBox = false;
		this.grid1.TabIndex = 2;
		this.grid1.ThemesEnabled = true;
		this.grid1.UseNewLayoutApproach = false;
		this.grid1.UseRightToLeftCompatibleTextBox = true;
		this.grid1.VerticalThumbTrack = true;
		this.grid1.VMargin = 10;
		this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
		this.grid1.VScrollPixel = true;
		this.grid1.WatermarkString = null;
		this.grid1.WrapByColumns = false;
		// 
		// txtData
		// 
		this.txtData.Font = new System.Drawing.Font("Lucida Console", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.txtData.Location = new System.Drawing.Point(10, 166);
		this.txtData.MaxLength = 0;
		this.txtData.Multiline = true;
		this.txtData.Name = "txtData";
		this.borderLayout1.SetPosition(((System.Windows.Forms.Control)(this.txtData)), Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
		this.borderLayout1.SetPreferredSize(((System.Windows.Forms.Control)(this.txtData)), new System.Drawing.Size(888, 259));
		this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		this.txtData.Size = new System.Drawing.Size(899, 334);
		this.txtData.TabIndex = 1;
		this.txtData.Text = "text goes here";
		// 
		// borderLayout1
		// 
		this.borderLayout1.ContainerControl = this.panel1;
		this.borderLayout1.HGap = 0;
		this.borderLayout1.HorzFarMargin = 10;
		this.borderLayout1.HorzNearMargin = 10;
		this.borderLayout1.TopMargin = 5;
		this.borderLayout1.VGap = 10;
		// 
		// ExternTestIO
		// 
		this.BackColor = System.Drawing.Color.AliceBlue;
		this.Controls.Add(this.grpOuter);
		this.Name = "ExternTestIO";
		this.Size = new System.Drawing.Size(939, 545);
		this.grpOuter.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	#endregion
}
}
