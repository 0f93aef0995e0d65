using System;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;

using Obsaro.F6.UI;

using Iocomp.Classes;

using Iocomp.Instrumentation.Plotting;

using Syncfusion.Drawing;


namespace Obsaro.PSLib.UI
{
	public partial class HarmonicsHistoryBrowser
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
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
			this.splitContainerLeftRight = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
			this.ctrlHarmonicsPointGrid = new HarmonicsPointGrid();
			this.chkShowSpectrum = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.plot1 = new Plot();
			this.pnlCharacteristic = new System.Windows.Forms.Panel();
			this.lblCharacteristic = new System.Windows.Forms.Label();
			this.cmbCharacteristic = new System.Windows.Forms.ComboBox();
			this.txtHarmonics = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).BeginInit();
			this.splitContainerLeftRight.Panel1.SuspendLayout();
			this.splitContainerLeftRight.Panel2.SuspendLayout();
			this.splitContainerLeftRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkShowSpectrum)).BeginInit();
			this.pnlCharacteristic.SuspendLayout();
			this.SuspendLayout();
			// 
			// ctrlTestRunHistory
			// 
			this.ctrlTestRunHistory.Size = new System.Drawing.Size(1020, 243);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainerLeftRight);
			this.splitContainer1.Size = new System.Drawing.Size(1020, 730);
			this.splitContainer1.SplitterDistance = 243;
			// 
			// splitContainerLeftRight.BackgroundColor
			// 
			this.splitContainerLeftRight.BackgroundColor = new BrushInfo(System.Drawing.Color.LightSteelBlue);
			this.splitContainerLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerLeftRight.HotBackgroundColor = new BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
			this.splitContainerLeftRight.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
			this.splitContainerLeftRight.Location = new System.Drawing.Point(0, 0);
			this.splitContainerLeftRight.Name = "splitContainerLeftRight";
			// 
			// splitContainerLeftRight.Panel1
			// 
			this.splitContainerLeftRight.Panel1.BackgroundColor = new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
			this.splitContainerLeftRight.Panel1.Controls.Add(this.txtHarmonics);
			this.splitContainerLeftRight.Panel1.Controls.Add(this.ctrlHarmonicsPointGrid);
			this.splitContainerLeftRight.Panel1.Controls.Add(this.chkShowSpectrum);
			// 
			// splitContainerLeftRight.Panel2
			// 
			this.splitContainerLeftRight.Panel2.BackgroundColor = new BrushInfo(GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
			this.splitContainerLeftRight.Panel2.Controls.Add(this.plot1);
			this.splitContainerLeftRight.Panel2.Controls.Add(this.pnlCharacteristic);
			this.splitContainerLeftRight.Size = new System.Drawing.Size(1020, 480);
			this.splitContainerLeftRight.SplitterDistance = 609;
			this.splitContainerLeftRight.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2016Colorful;
			this.splitContainerLeftRight.TabIndex = 27;
			this.splitContainerLeftRight.Text = "splitContainerAdv1";
			// 
			// ctrlHarmonicsPointGrid
			// 
			this.ctrlHarmonicsPointGrid.BackColor = System.Drawing.Color.AliceBlue;
			this.ctrlHarmonicsPointGrid.IsHistory = false;
			this.ctrlHarmonicsPointGrid.Location = new System.Drawing.Point(3, 10);
			this.ctrlHarmonicsPointGrid.Name = "ctrlHarmonicsPointGrid";
			this.ctrlHarmonicsPointGrid.ReadOnly = false;
			this.ctrlHarmonicsPointGrid.ShowResults = false;
			this.ctrlHarmonicsPointGrid.Size = new System.Drawing.Size(602, 158);
			this.ctrlHarmonicsPointGrid.TabIndex = 24;
			// 
			// chkShowSpectrum
			// 
			this.chkShowSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkShowSpectrum.Location = new System.Drawing.Point(4, 456);
			this.chkShowSpectrum.MetroColor = System.Drawing.Color.Empty;
			this.chkShowSpectrum.Name = "chkShowSpectrum";
			this.chkShowSpectrum.Size = new System.Drawing.Size(202, 21);
			this.chkShowSpectrum.TabIndex = 23;
			this.chkShowSpectrum.Text = "$Show spectrum plot";
			this.chkShowSpectrum.ThemesEnabled = false;
			// 
			// plot1
			// 
			this.plot1.LoadingBegin();
			this.plot1.BackColor = System.Drawing.Color.WhiteSmoke;
			PlotChannelBar plotChannelBar1 = new PlotChannelBar();
			plotChannelBar1.CanFocus = false;
			plotChannelBar1.ClippingStyle = Iocomp.Types.PlotClippingStyle.Scale;
			plotChannelBar1.Color = System.Drawing.Color.YellowGreen;
			plotChannelBar1.ContextMenuEnabled = false;
			plotChannelBar1.Enabled = false;
			plotChannelBar1.Name = "Channel 1";
			plotChannelBar1.SendXAxisTrackingData = false;
			plotChannelBar1.SendYAxisTrackingData = false;
			plotChannelBar1.TitleText = "Channel 1";
			plotChannelBar1.UserCanEdit = false;
			plotChannelBar1.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar1);
			PlotChannelBar plotChannelBar2 = new PlotChannelBar();
			plotChannelBar2.CanFocus = false;
			plotChannelBar2.ClippingStyle = Iocomp.Types.PlotClippingStyle.Scale;
			plotChannelBar2.Color = System.Drawing.Color.Red;
			plotChannelBar2.ContextMenuEnabled = false;
			plotChannelBar2.Enabled = false;
			plotChannelBar2.Name = "Channel 2";
			plotChannelBar2.SendXAxisTrackingData = false;
			plotChannelBar2.SendYAxisTrackingData = false;
			plotChannelBar2.TitleText = "Channel 2";
			plotChannelBar2.UserCanEdit = false;
			plotChannelBar2.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar2);
			PlotChannelBar plotChannelBar3 = new PlotChannelBar();
			plotChannelBar3.CanFocus = false;
			plotChannelBar3.Color = System.Drawing.Color.Blue;
			plotChannelBar3.ContextMenuEnabled = false;
			plotChannelBar3.Enabled = false;
			plotChannelBar3.Name = "Channel 3";
			plotChannelBar3.SendXAxisTrackingData = false;
			plotChannelBar3.SendYAxisTrackingData = false;
			plotChannelBar3.TitleText = "Channel 3";
			plotChannelBar3.UserCanEdit = false;
			plotChannelBar3.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar3);
			PlotChannelBar plotChannelBar4 = new PlotChannelBar();
			plotChannelBar4.CanFocus = false;
			plotChannelBar4.Color = System.Drawing.Color.Lime;
			plotChannelBar4.ContextMenuEnabled = false;
			plotChannelBar4.Enabled = false;
			plotChannelBar4.Name = "Channel 4";
			plotChannelBar4.SendXAxisTrackingData = false;
			plotChannelBar4.SendYAxisTrackingData = false;
			plotChannelBar4.TitleText = "Channel 4";
			plotChannelBar4.UserCanEdit = false;
			plotChannelBar4.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar4);
			PlotChannelBar plotChannelBar5 = new PlotChannelBar();
			plotChannelBar5.CanFocus = false;
			plotChannelBar5.Color = System.Drawing.Color.Yellow;
			plotChannelBar5.ContextMenuEnabled = false;
			plotChannelBar5.Enabled = false;
			plotChannelBar5.Name = "Channel 5";
			plotChannelBar5.SendXAxisTrackingData = false;
			plotChannelBar5.SendYAxisTrackingData = false;
			plotChannelBar5.TitleText = "Channel 5";
			plotChannelBar5.UserCanEdit = false;
			plotChannelBar5.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar5);
			PlotChannelBar plotChannelBar6 = new PlotChannelBar();
			plotChannelBar6.CanFocus = false;
			plotChannelBar6.Color = System.Drawing.Color.Aqua;
			plotChannelBar6.ContextMenuEnabled = false;
			plotChannelBar6.Enabled = false;
			plotChannelBar6.Name = "Channel 6";
			plotChannelBar6.SendXAxisTrackingData = false;
			plotChannelBar6.SendYAxisTrackingData = false;
			plotChannelBar6.TitleText = "Channel 6";
			plotChannelBar6.UserCanEdit = false;
			plotChannelBar6.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar6);
			PlotChannelBar plotChannelBar7 = new PlotChannelBar();
			plotChannelBar7.CanFocus = false;
			plotChannelBar7.Color = System.Drawing.Color.White;
			plotChannelBar7.ContextMenuEnabled = false;
			plotChannelBar7.Enabled = false;
			plotChannelBar7.Name = "Channel 7";
			plotChannelBar7.SendXAxisTrackingData = false;
			plotChannelBar7.SendYAxisTrackingData = false;
			plotChannelBar7.TitleText = "Channel 7";
			plotChannelBar7.UserCanEdit = false;
			plotChannelBar7.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar7);
			PlotChannelBar plotChannelBar8 = new PlotChannelBar();
			plotChannelBar8.CanFocus = false;
			plotChannelBar8.Color = System.Drawing.Color.Red;
			plotChannelBar8.ContextMenuEnabled = false;
			plotChannelBar8.Enabled = false;
			plotChannelBar8.Name = "Channel 8";
			plotChannelBar8.SendXAxisTrackingData = false;
			plotChannelBar8.SendYAxisTrackingData = false;
			plotChannelBar8.TitleText = "Channel 8";
			plotChannelBar8.UserCanEdit = false;
			plotChannelBar8.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar8);
			PlotChannelBar plotChannelBar9 = new PlotChannelBar();
			plotChannelBar9.CanFocus = false;
			plotChannelBar9.Color = System.Drawing.Color.Blue;
			plotChannelBar9.ContextMenuEnabled = false;
			plotChannelBar9.Enabled = false;
			plotChannelBar9.Name = "Channel 9";
			plotChannelBar9.SendXAxisTrackingData = false;
			plotChannelBar9.SendYAxisTrackingData = false;
			plotChannelBar9.TitleText = "Channel 9";
			plotChannelBar9.UserCanEdit = false;
			plotChannelBar9.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar9);
			PlotChannelBar plotChannelBar10 = new PlotChannelBar();
			plotChannelBar10.CanFocus = false;
			plotChannelBar10.Color = System.Drawing.Color.Lime;
			plotChannelBar10.ContextMenuEnabled = false;
			plotChannelBar10.Enabled = false;
			plotChannelBar10.Name = "Channel 10";
			plotChannelBar10.SendXAxisTrackingData = false;
			plotChannelBar10.SendYAxisTrackingData = false;
			plotChannelBar10.TitleText = "Channel 10";
			plotChannelBar10.UserCanEdit = false;
			plotChannelBar10.VisibleInLegend = false;
			this.plot1.Channels.Add(plotChannelBar10);
			PlotDataCursorXY plotDataCursorXY1 = new PlotDataCursorXY();
			plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
			plotDataCursorXY1.Name = "Data-Cursor 1";
			plotDataCursorXY1.TitleText = "Data-Cursor 1";
			this.plot1.DataCursors.Add(plotDataCursorXY1);
			PlotDataView plotDataView1 = new PlotDataView();
			plotDataView1.Name = "Data-View 1";
			plotDataView1.TitleText = "Data-View 1";
			this.plot1.DataViews.Add(plotDataView1);
			this.plot1.DefaultGridLineColor = System.Drawing.Color.Khaki;
			this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plot1.Enabled = false;
			this.plot1.ForeColor = System.Drawing.Color.Black;
			this.plot1.Location = new System.Drawing.Point(0, 0);
			this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.plot1.Name = "plot1";
			this.plot1.Size = new System.Drawing.Size(404, 480);
			this.plot1.TabIndex = 25;
			PlotXAxis plotXAxis1 = new PlotXAxis();
			plotXAxis1.CanFocus = false;
			plotXAxis1.ContextMenuEnabled = false;
			plotXAxis1.ControlKeyToggleEnabled = false;
			plotXAxis1.DockOrder = 0;
			plotXAxis1.Enabled = false;
			plotXAxis1.Name = "X-Axis 1";
			plotXAxis1.ScaleDisplay.GeneratorAuto.DesiredIncrement = 1;
			plotXAxis1.ScaleDisplay.GeneratorAuto.MinorCount = 0;
			plotXAxis1.ScaleDisplay.GeneratorFixed.MajorCount = 12;
			plotXAxis1.ScaleDisplay.GeneratorFixed.MinorCount = 0;
			plotXAxis1.ScaleDisplay.GeneratorStyle = Iocomp.Types.ScaleGeneratorStyle.Fixed;
			plotXAxis1.ScaleDisplay.TextFormatting.Precision = 0;
			plotXAxis1.ScaleRange.Span = 11;
			plotXAxis1.Title.Text = "X-Axis 1";
			plotXAxis1.Tracking.Enabled = false;
			plotXAxis1.UserCanEdit = false;
			this.plot1.XAxes.Add(plotXAxis1);
			PlotYAxis plotYAxis1 = new PlotYAxis();
			plotYAxis1.CanFocus = false;
			plotYAxis1.ContextMenuEnabled = false;
			plotYAxis1.ControlKeyToggleEnabled = false;
			plotYAxis1.DockOrder = 0;
			plotYAxis1.Enabled = false;
			plotYAxis1.Name = "Y-Axis 1";
			plotYAxis1.ScaleDisplay.TextFormatting.Precision = 0;
			plotYAxis1.ScaleDisplay.TextFormatting.UnitsText = "%";
			plotYAxis1.Title.Text = "Y-Axis 1";
			plotYAxis1.Tracking.Style = Iocomp.Types.PlotTrackingStyle.ExpandCollapse;
			plotYAxis1.UserCanEdit = false;
			this.plot1.YAxes.Add(plotYAxis1);
			this.plot1.LoadingEnd();
			// 
			// pnlCharacteristic
			// 
			this.pnlCharacteristic.Controls.Add(this.lblCharacteristic);
			this.pnlCharacteristic.Controls.Add(this.cmbCharacteristic);
			this.pnlCharacteristic.Location = new System.Drawing.Point(0, 640);
			this.pnlCharacteristic.Name = "pnlCharacteristic";
			this.pnlCharacteristic.Size = new System.Drawing.Size(455, 40);
			this.pnlCharacteristic.TabIndex = 24;
			// 
			// lblCharacteristic
			// 
			this.lblCharacteristic.AutoSize = true;
			this.lblCharacteristic.Location = new System.Drawing.Point(81, 5);
			this.lblCharacteristic.Name = "lblCharacteristic";
			this.lblCharacteristic.Size = new System.Drawing.Size(88, 15);
			this.lblCharacteristic.TabIndex = 26;
			this.lblCharacteristic.Text = "$Characteristic";
			this.lblCharacteristic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbCharacteristic
			// 
			this.cmbCharacteristic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCharacteristic.FormattingEnabled = true;
			this.cmbCharacteristic.Location = new System.Drawing.Point(244, 1);
			this.cmbCharacteristic.Name = "cmbCharacteristic";
			this.cmbCharacteristic.Size = new System.Drawing.Size(229, 21);
			this.cmbCharacteristic.TabIndex = 25;
			// 
			// txtHarmonics
			// 
			this.txtHarmonics.Location = new System.Drawing.Point(64, 187);
			this.txtHarmonics.Multiline = true;
			this.txtHarmonics.Name = "txtHarmonics";
			this.txtHarmonics.Size = new System.Drawing.Size(480, 190);
			this.txtHarmonics.TabIndex = 25;
			// 
			// HarmonicsHistoryBrowser
			// 
			this.Name = "HarmonicsHistoryBrowser";
			this.Size = new System.Drawing.Size(1020, 730);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainerLeftRight.Panel1.ResumeLayout(false);
			this.splitContainerLeftRight.Panel1.PerformLayout();
			this.splitContainerLeftRight.Panel2.ResumeLayout(false);
			this.splitContainerLeftRight.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).EndInit();
			this.splitContainerLeftRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkShowSpectrum)).EndInit();
			this.pnlCharacteristic.ResumeLayout(false);
			this.pnlCharacteristic.PerformLayout();
			this.ResumeLayout(false);

		}
		private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerLeftRight;
		private HarmonicsPointGrid ctrlHarmonicsPointGrid;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkShowSpectrum;
		private System.Windows.Forms.Panel pnlCharacteristic;
		private System.Windows.Forms.Label lblCharacteristic;
		private System.Windows.Forms.ComboBox cmbCharacteristic;
		private Plot plot1;
		private TextBox txtHarmonics;
	}
	#endregion /region Windows Form Designer generated code
}
