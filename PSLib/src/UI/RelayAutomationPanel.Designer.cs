using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.MultiColumnTreeView;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
	public partial class RelayAutomationPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvStyleInfo();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo treeNodeAdvSubItemStyleInfo4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItemStyleInfo();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo treeColumnAdvStyleInfo4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdvStyleInfo();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv treeColumnAdv4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv1 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem1 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv2 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem2 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem6 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv3 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem3, treeNodeAdvSubItem4, treeNodeAdvSubItem5, treeNodeAdvSubItem6 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem7 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv4 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem7 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem8 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv5 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem8 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem9 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv6 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem9 });
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem treeNodeAdvSubItem10 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem();
			Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv treeNodeAdv7 = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdvSubItem[] { treeNodeAdvSubItem10 });
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.pnlSouth = new System.Windows.Forms.Panel();
			this.lblProgress = new System.Windows.Forms.Label();
			this.ctrlTreeView = new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView();
			this.gridRceComms = new Obsaro.UI.Grid.BoundGrid();
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			this.pnlSouth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctrlTreeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridRceComms)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSouth
			// 
			this.pnlSouth.Controls.Add(this.lblProgress);
			this.pnlSouth.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSouth.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlSouth.Location = new System.Drawing.Point(0, 621);
			this.pnlSouth.Name = "pnlSouth";
			this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.South);
			this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(1240, 34));
			this.pnlSouth.Size = new System.Drawing.Size(1245, 34);
			this.pnlSouth.TabIndex = 32;
			// 
			// lblProgress
			// 
			this.lblProgress.BackColor = System.Drawing.Color.AliceBlue;
			this.lblProgress.Location = new System.Drawing.Point(23, 4);
			this.lblProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(1008, 22);
			this.lblProgress.TabIndex = 9;
			this.lblProgress.Text = "$<progress>";
			// 
			// ctrlTreeView
			// 
			this.ctrlTreeView.AutoAdjustMultiLineHeight = true;
			treeNodeAdvStyleInfo3.InteractiveCheckBox = true;
			treeNodeAdvStyleInfo3.ShowCheckBox = true;
			this.ctrlTreeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard", treeNodeAdvStyleInfo3),
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - SubItem", treeNodeAdvSubItemStyleInfo4),
            new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.StyleNamePair("Standard - Column", treeColumnAdvStyleInfo4)});
			treeColumnAdv1.Highlighted = false;
			treeColumnAdv1.Text = "$Name";
			treeColumnAdv1.Width = 275;
			treeColumnAdv2.Highlighted = false;
			treeColumnAdv2.Text = "$Value";
			treeColumnAdv2.Width = 125;
			treeColumnAdv3.Highlighted = false;
			treeColumnAdv3.Text = "$Comment";
			treeColumnAdv3.Width = 300;
			treeColumnAdv4.Highlighted = false;
			treeColumnAdv4.Text = "...";
			treeColumnAdv4.Width = 35;
			this.ctrlTreeView.Columns.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeColumnAdv[] {
            treeColumnAdv1,
            treeColumnAdv2,
            treeColumnAdv3,
            treeColumnAdv4});
			this.ctrlTreeView.ColumnsHeaderBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
			this.ctrlTreeView.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// 
			// 
			// 
			this.ctrlTreeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctrlTreeView.HelpTextControl.Location = new System.Drawing.Point(0, 0);
			this.ctrlTreeView.HelpTextControl.Name = "m_helpText";
			this.ctrlTreeView.HelpTextControl.Size = new System.Drawing.Size(63, 19);
			this.ctrlTreeView.HelpTextControl.TabIndex = 0;
			this.ctrlTreeView.HelpTextControl.Text = "help text";
			this.ctrlTreeView.InteractiveCheckBoxes = true;
			this.ctrlTreeView.Location = new System.Drawing.Point(2, 125);
			this.ctrlTreeView.Name = "ctrlTreeView";
			treeNodeAdvSubItem1.Text = "Node0";
			treeNodeAdv1.Expanded = true;
			treeNodeAdv1.InteractiveCheckBox = true;
			treeNodeAdvSubItem2.Text = "Node1";
			treeNodeAdv2.Expanded = true;
			treeNodeAdvSubItem3.Text = "Node3";
			treeNodeAdvSubItem4.Text = "SSim";
			treeNodeAdvSubItem5.Text = "2009/12/19";
			treeNodeAdvSubItem6.Text = "p/f";
			treeNodeAdv3.ShowCheckBox = true;
			treeNodeAdv3.ShowPlusMinus = false;
			treeNodeAdv3.Text = "Test 1";
			treeNodeAdvSubItem7.Text = "Node4";
			treeNodeAdv4.Expanded = true;
			treeNodeAdv4.ShowCheckBox = true;
			treeNodeAdv4.Text = "Test 2";
			treeNodeAdvSubItem8.Text = "Node6";
			treeNodeAdv5.ShowCheckBox = true;
			treeNodeAdv5.Text = "Test 3";
			treeNodeAdvSubItem9.Text = "Node7";
			treeNodeAdv6.ShowCheckBox = true;
			treeNodeAdv6.Text = "Test 4";
			treeNodeAdv2.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv3,
            treeNodeAdv4,
            treeNodeAdv5,
            treeNodeAdv6});
			treeNodeAdv2.ShowCheckBox = true;
			treeNodeAdv2.Text = "Test Plan 1";
			treeNodeAdvSubItem10.Text = "Node2";
			treeNodeAdv7.ShowCheckBox = true;
			treeNodeAdv7.Text = "TestPlan 2";
			treeNodeAdv1.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv2,
            treeNodeAdv7});
			treeNodeAdv1.ShowCheckBox = true;
			treeNodeAdv1.ShowOptionButton = false;
			treeNodeAdv1.Text = "Relay";
			this.ctrlTreeView.Nodes.AddRange(new Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.TreeNodeAdv[] {
            treeNodeAdv1});
			this.borderLayout1.SetPosition(this.ctrlTreeView, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
			this.borderLayout1.SetPreferredSize(this.ctrlTreeView, new System.Drawing.Size(1240, 655));
			this.ctrlTreeView.ShowCheckBoxes = true;
			this.ctrlTreeView.ShowLines = false;
			this.ctrlTreeView.Size = new System.Drawing.Size(1241, 491);
			this.ctrlTreeView.TabIndex = 31;
			this.ctrlTreeView.Text = "multiColumnTreeView1";
			// 
			// 
			// 
			this.ctrlTreeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.ctrlTreeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ctrlTreeView.ToolTipControl.Location = new System.Drawing.Point(0, 0);
			this.ctrlTreeView.ToolTipControl.Name = "m_toolTip";
			this.ctrlTreeView.ToolTipControl.Size = new System.Drawing.Size(53, 19);
			this.ctrlTreeView.ToolTipControl.TabIndex = 1;
			this.ctrlTreeView.ToolTipControl.Text = "toolTip";
			this.ctrlTreeView.TransparentControls = true;
			// 
			// gridRceComms
			// 
			this.gridRceComms.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridRceComms.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
			this.gridRceComms.ColCount = 2;
			this.gridRceComms.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 141)});
			this.gridRceComms.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
			this.gridRceComms.DefaultColWidth = 100;
			this.gridRceComms.DefaultRowHeight = 23;
			this.gridRceComms.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridRceComms.ForceGridToExactSize = false;
			this.gridRceComms.ForceVerticalFitToParent = false;
			this.gridRceComms.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridRceComms.GridOfficeScrollBars = Syncfusion.Windows.Forms.OfficeScrollBars.Office2007;
			this.gridRceComms.HighlightFrozenLine = false;
			this.gridRceComms.HMargin = 10;
			this.gridRceComms.HorizontalThumbTrack = true;
			this.gridRceComms.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridRceComms.HScrollPixel = true;
			this.gridRceComms.Location = new System.Drawing.Point(0, 0);
			this.gridRceComms.MaxRows = -1;
			this.gridRceComms.Name = "gridGrpRce";
			this.gridRceComms.Office2010ScrollBarsColorScheme = Syncfusion.Windows.Forms.Office2010ColorScheme.Black;
			this.borderLayout1.SetPosition(this.gridRceComms, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
			this.borderLayout1.SetPreferredSize(this.gridRceComms, new System.Drawing.Size(1240, 120));
			this.gridRceComms.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gridRceComms.Properties.MarkColHeader = false;
			this.gridRceComms.Properties.MarkRowHeader = false;
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle8.StyleInfo.Text = "$RCE Communications";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle9.StyleInfo.Text = "Type";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle10.StyleInfo.Format = "##0.##0.##0.##0";
			gridRangeStyle10.StyleInfo.Text = "Serial";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle11.StyleInfo.Text = "1";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
			gridRangeStyle12.StyleInfo.Text = "COM4";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle13.StyleInfo.Text = "2";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle14.StyleInfo.Text = "19200";
			this.gridRceComms.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14});
			this.gridRceComms.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeaders;
			this.gridRceComms.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridRceComms.RowCount = 4;
			this.gridRceComms.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridRceComms.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.gridRceComms.Size = new System.Drawing.Size(1245, 120);
			this.gridRceComms.SizingParent = this;
			this.gridRceComms.SmartSizeBox = false;
			this.gridRceComms.TabIndex = 33;
			this.gridRceComms.ThemesEnabled = true;
			this.gridRceComms.UseNewLayoutApproach = false;
			this.gridRceComms.UseRightToLeftCompatibleTextBox = true;
			this.gridRceComms.VerticalThumbTrack = true;
			this.gridRceComms.VMargin = 10;
			this.gridRceComms.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridRceComms.VScrollPixel = true;
			this.gridRceComms.WatermarkString = null;
			this.gridRceComms.WrapByColumns = false;
			// 
			// borderLayout1
			// 
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 2;
			this.borderLayout1.VGap = 5;
			// 
			// RelayAutomationPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.gridRceComms);
			this.Controls.Add(this.pnlSouth);
			this.Controls.Add(this.ctrlTreeView);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "RelayAutomationPanel";
			this.Size = new System.Drawing.Size(1245, 655);
			this.pnlSouth.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctrlTreeView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridRceComms)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Panel pnlSouth;
		private Label lblProgress;
		private MultiColumnTreeView ctrlTreeView;
		private BorderLayout borderLayout1;
		private BoundGrid gridRceComms;
	}
}
