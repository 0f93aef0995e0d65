namespace Obsaro.PSLib.UI
{
	partial class WorkOrderViewDetailsDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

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
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.pnlDataEntry = new System.Windows.Forms.Panel();
			this.cmbReason = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
			this.dtDue = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
			this.txtAssign = new System.Windows.Forms.TextBox();
			this.lblComments = new System.Windows.Forms.Label();
			this.txtComments = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblOrderNumber = new System.Windows.Forms.Label();
			this.lblAssign = new System.Windows.Forms.Label();
			this.lblDue = new System.Windows.Forms.Label();
			this.lblReason = new System.Windows.Forms.Label();
			this.txtOrderNum = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblTitle = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.pnlDataEntry.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbReason)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtDue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtComments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOrderNum)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
			this.grid1.AlphaBlendSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothingAndResetTableCurrentCell;
			this.grid1.ColCount = 5;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 175),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 32)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 0, 0, 4)});
			this.grid1.DefaultColWidth = 150;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(43, 298);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(0, 0);
			gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle2.StyleInfo.Text = "$Compliance/Retest Categories and Intervals";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(0, 4, 1, 4);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 0);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle4.StyleInfo.Text = "$category";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle5.StyleInfo.Text = "$Compliance Interval";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle6.StyleInfo.Text = "$Warning Interval";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle7.StyleInfo.Text = "$Planning Interval";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle8.StyleInfo.Text = "Column 4";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 2;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(674, 161);
			this.grid1.SizingParent = this.pnlDataEntry;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 0;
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
			// pnlDataEntry
			// 
			this.pnlDataEntry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.pnlDataEntry.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDataEntry.Controls.Add(this.cmbReason);
			this.pnlDataEntry.Controls.Add(this.dtDue);
			this.pnlDataEntry.Controls.Add(this.txtAssign);
			this.pnlDataEntry.Controls.Add(this.lblComments);
			this.pnlDataEntry.Controls.Add(this.txtComments);
			this.pnlDataEntry.Controls.Add(this.lblDescription);
			this.pnlDataEntry.Controls.Add(this.txtDescription);
			this.pnlDataEntry.Controls.Add(this.lblOrderNumber);
			this.pnlDataEntry.Controls.Add(this.lblAssign);
			this.pnlDataEntry.Controls.Add(this.lblDue);
			this.pnlDataEntry.Controls.Add(this.lblReason);
			this.pnlDataEntry.Controls.Add(this.txtOrderNum);
			this.pnlDataEntry.Controls.Add(this.grid1);
			this.pnlDataEntry.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.pnlDataEntry.ForeColor = System.Drawing.Color.DarkRed;
			this.pnlDataEntry.Location = new System.Drawing.Point(36, 21);
			this.pnlDataEntry.Name = "pnlDataEntry";
			this.pnlDataEntry.Size = new System.Drawing.Size(759, 464);
			this.pnlDataEntry.TabIndex = 1;
			// 
			// cmbReason
			// 
			this.cmbReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbReason.Location = new System.Drawing.Point(269, 132);
			this.cmbReason.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.cmbReason.Name = "cmbReason";
			this.cmbReason.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
			this.cmbReason.Size = new System.Drawing.Size(258, 26);
			this.cmbReason.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.cmbReason.TabIndex = 10;
			this.cmbReason.UseBackColor = true;
			this.cmbReason.UseMetroColorsInActiveMode = true;
			this.cmbReason.UseOffice2007ColorsInActiveMode = true;
			// 
			// dtDue
			// 
			this.dtDue.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.dtDue.BorderColor = System.Drawing.Color.Empty;
			this.dtDue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dtDue.Calendar.AllowMultipleSelection = false;
			this.dtDue.Calendar.BottomHeight = 30;
			this.dtDue.Calendar.Culture = new System.Globalization.CultureInfo("en-US");
			this.dtDue.Calendar.DaysFont = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtDue.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtDue.Calendar.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtDue.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dtDue.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
			this.dtDue.Calendar.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
			this.dtDue.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dtDue.Calendar.HeaderHeight = 20;
			this.dtDue.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
			this.dtDue.Calendar.HeadForeColor = System.Drawing.SystemColors.ControlText;
			this.dtDue.Calendar.HeadGradient = true;
			this.dtDue.Calendar.Location = new System.Drawing.Point(0, 0);
			this.dtDue.Calendar.MetroColor = System.Drawing.Color.Empty;
			this.dtDue.Calendar.Name = "monthCalendar";
			this.dtDue.Calendar.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
			this.dtDue.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
			this.dtDue.Calendar.SelectedDates = new System.DateTime[0];
			this.dtDue.Calendar.Size = new System.Drawing.Size(296, 223);
			this.dtDue.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.dtDue.Calendar.TabIndex = 0;
			this.dtDue.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
			this.dtDue.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
			this.dtDue.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.dtDue.Calendar.NoneButton.Location = new System.Drawing.Point(220, 0);
			this.dtDue.Calendar.NoneButton.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
			this.dtDue.Calendar.NoneButton.Size = new System.Drawing.Size(72, 30);
			this.dtDue.Calendar.NoneButton.Text = "None";
			this.dtDue.Calendar.NoneButton.UseVisualStyle = true;
			this.dtDue.Calendar.NoneButton.Visible = false;
			this.dtDue.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.dtDue.Calendar.TodayButton.Location = new System.Drawing.Point(0, 0);
			this.dtDue.Calendar.TodayButton.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
			this.dtDue.Calendar.TodayButton.Size = new System.Drawing.Size(296, 30);
			this.dtDue.Calendar.TodayButton.Text = "Today";
			this.dtDue.Calendar.TodayButton.UseVisualStyle = true;
			this.dtDue.CalendarFont = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtDue.CalendarForeColor = System.Drawing.SystemColors.ControlText;
			this.dtDue.CalendarSize = new System.Drawing.Size(300, 225);
			this.dtDue.CalendarSizeToFit = false;
			this.dtDue.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
			this.dtDue.CalendarTitleForeColor = System.Drawing.SystemColors.ControlText;
			this.dtDue.DropDownImage = null;
			this.dtDue.EnableNullDate = false;
			this.dtDue.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtDue.ForeColor = System.Drawing.Color.Black;
			this.dtDue.Location = new System.Drawing.Point(269, 94);
			this.dtDue.MetroColor = System.Drawing.Color.Empty;
			this.dtDue.MinValue = new System.DateTime(((long)(0)));
			this.dtDue.Name = "dtDue";
			this.dtDue.NoneButtonVisible = false;
			this.dtDue.Office2007Theme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
			this.dtDue.ShowCheckBox = false;
			this.dtDue.ShowUpDown = true;
			this.dtDue.ShowUpDownOnFocus = true;
			this.dtDue.Size = new System.Drawing.Size(260, 24);
			this.dtDue.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
			this.dtDue.TabIndex = 7;
			this.dtDue.Value = new System.DateTime(2012, 10, 28, 0, 0, 0, 0);
			this.dtDue.VSLikeUpDown = true;
			// 
			// txtAssign
			// 
			this.txtAssign.Location = new System.Drawing.Point(269, 53);
			this.txtAssign.Name = "txtAssign";
			this.txtAssign.Size = new System.Drawing.Size(448, 26);
			this.txtAssign.TabIndex = 4;
			// 
			// lblComments
			// 
			this.lblComments.Location = new System.Drawing.Point(25, 254);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(225, 23);
			this.lblComments.TabIndex = 15;
			this.lblComments.Text = "$Additional Comments";
			this.lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtComments
			// 
			this.txtComments.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtComments.Location = new System.Drawing.Point(269, 254);
			this.txtComments.Metrocolor = System.Drawing.Color.Empty;
			this.txtComments.MinimumSize = new System.Drawing.Size(14, 10);
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(448, 26);
			this.txtComments.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.txtComments.TabIndex = 16;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(42, 173);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(208, 23);
			this.lblDescription.TabIndex = 12;
			this.lblDescription.Text = "$Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = true;
			this.txtDescription.AcceptsTab = true;
			this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtDescription.Location = new System.Drawing.Point(269, 173);
			this.txtDescription.Metrocolor = System.Drawing.Color.Empty;
			this.txtDescription.MinimumSize = new System.Drawing.Size(14, 10);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(448, 73);
			this.txtDescription.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.txtDescription.TabIndex = 13;
			// 
			// lblOrderNumber
			// 
			this.lblOrderNumber.Location = new System.Drawing.Point(46, 20);
			this.lblOrderNumber.Name = "lblOrderNumber";
			this.lblOrderNumber.Size = new System.Drawing.Size(204, 23);
			this.lblOrderNumber.TabIndex = 0;
			this.lblOrderNumber.Text = "$Work Order Number";
			this.lblOrderNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAssign
			// 
			this.lblAssign.Location = new System.Drawing.Point(42, 54);
			this.lblAssign.Name = "lblAssign";
			this.lblAssign.Size = new System.Drawing.Size(208, 23);
			this.lblAssign.TabIndex = 3;
			this.lblAssign.Text = "$Assign to";
			this.lblAssign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDue
			// 
			this.lblDue.Location = new System.Drawing.Point(50, 95);
			this.lblDue.Name = "lblDue";
			this.lblDue.Size = new System.Drawing.Size(200, 23);
			this.lblDue.TabIndex = 6;
			this.lblDue.Text = "$Due by";
			this.lblDue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblReason
			// 
			this.lblReason.Location = new System.Drawing.Point(25, 134);
			this.lblReason.Name = "lblReason";
			this.lblReason.Size = new System.Drawing.Size(225, 23);
			this.lblReason.TabIndex = 9;
			this.lblReason.Text = "$Reason";
			this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtOrderNum
			// 
			this.txtOrderNum.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtOrderNum.Location = new System.Drawing.Point(269, 18);
			this.txtOrderNum.Metrocolor = System.Drawing.Color.Empty;
			this.txtOrderNum.MinimumSize = new System.Drawing.Size(14, 10);
			this.txtOrderNum.Name = "txtOrderNum";
			this.txtOrderNum.Size = new System.Drawing.Size(448, 26);
			this.txtOrderNum.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.txtOrderNum.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.ForeColor = System.Drawing.Color.DarkRed;
			this.lblTitle.Location = new System.Drawing.Point(30, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(0, 14);
			this.lblTitle.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Location = new System.Drawing.Point(337, 491);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(457, 59);
			this.panel2.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnOK.Location = new System.Drawing.Point(340, 10);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(117, 35);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "$OK";
			this.btnOK.UseVisualStyleBackColor = false;
			// 
			// flowLayout1
			// 
			this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
			this.flowLayout1.ContainerControl = this.panel2;
			this.flowLayout1.HGap = 15;
			this.flowLayout1.TopMargin = 10;
			// 
			// WorkOrderViewDetailsDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(830, 554);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlDataEntry);
			this.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WorkOrderViewDetailsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<title>";
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.pnlDataEntry.ResumeLayout(false);
			this.pnlDataEntry.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbReason)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtDue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtComments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOrderNum)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblOrderNumber;
		private System.Windows.Forms.Label lblDue;
		private System.Windows.Forms.Label lblAssign;
		private System.Windows.Forms.Label lblReason;
		private System.Windows.Forms.Panel pnlDataEntry;
		private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOrderNum;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDescription;
		private Syncfusion.Windows.Forms.Tools.TextBoxExt txtDescription;
		private Syncfusion.Windows.Forms.Tools.TextBoxExt txtComments;
		private System.Windows.Forms.Label lblComments;
		private System.Windows.Forms.TextBox txtAssign;
		private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbReason;
		private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dtDue;
		private System.Windows.Forms.Panel panel2;
		private Obsaro.UI.Shared.HintPanelButton btnOK;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
		private Obsaro.UI.Grid.BoundGrid grid1;
	}
}
