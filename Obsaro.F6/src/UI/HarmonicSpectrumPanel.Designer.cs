namespace Obsaro.F6.UI
{
    partial class HarmonicSpectrumPanel
    {
        private System.ComponentModel.IContainer components = null;
        private Iocomp.Instrumentation.Plotting.Plot plot1;
        private System.Windows.Forms.TextBox txtSignals;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Iocomp.Classes.PlotChannelBar plotChannelBar1 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar2 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar3 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar4 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar5 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar6 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar7 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar8 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar9 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotChannelBar plotChannelBar10 = new Iocomp.Classes.PlotChannelBar();
            Iocomp.Classes.PlotDataCursorXY plotDataCursorXY1 = new Iocomp.Classes.PlotDataCursorXY();
            Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
            Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
            Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
            this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
            this.txtSignals = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // plot1
            // 
            this.plot1.LoadingBegin();
            this.plot1.BackColor = System.Drawing.Color.WhiteSmoke;
            plotChannelBar1.CanFocus = false;
            plotChannelBar1.ClippingStyle = Iocomp.Types.PlotClippingStyle.Soft;
            plotChannelBar1.Color = System.Drawing.Color.YellowGreen;
            plotChannelBar1.ContextMenuEnabled = false;
            plotChannelBar1.Enabled = false;
            plotChannelBar1.Name = "Channel 1";
            plotChannelBar1.SendXAxisTrackingData = false;
            plotChannelBar1.SendYAxisTrackingData = false;
            plotChannelBar1.TitleText = "Channel 1";
            plotChannelBar1.UserCanEdit = false;
            plotChannelBar1.VisibleInLegend = false;
            plotChannelBar2.CanFocus = false;
            plotChannelBar2.ClippingStyle = Iocomp.Types.PlotClippingStyle.Soft;
            plotChannelBar2.Color = System.Drawing.Color.Red;
            plotChannelBar2.ContextMenuEnabled = false;
            plotChannelBar2.Enabled = false;
            plotChannelBar2.Name = "Channel 2";
            plotChannelBar2.SendXAxisTrackingData = false;
            plotChannelBar2.SendYAxisTrackingData = false;
            plotChannelBar2.TitleText = "Channel 2";
            plotChannelBar2.UserCanEdit = false;
            plotChannelBar2.VisibleInLegend = false;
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
            this.plot1.Channels.Add(plotChannelBar1);
            this.plot1.Channels.Add(plotChannelBar2);
            this.plot1.Channels.Add(plotChannelBar3);
            this.plot1.Channels.Add(plotChannelBar4);
            this.plot1.Channels.Add(plotChannelBar5);
            this.plot1.Channels.Add(plotChannelBar6);
            this.plot1.Channels.Add(plotChannelBar7);
            this.plot1.Channels.Add(plotChannelBar8);
            this.plot1.Channels.Add(plotChannelBar9);
            this.plot1.Channels.Add(plotChannelBar10);
            plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            plotDataCursorXY1.Name = "Data-Cursor 1";
            plotDataCursorXY1.TitleText = "Data-Cursor 1";
            this.plot1.DataCursors.Add(plotDataCursorXY1);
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
            this.plot1.Size = new System.Drawing.Size(480, 286);
            this.plot1.TabIndex = 0;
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
            // txtSignals
            // 
            this.txtSignals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtSignals.Location = new System.Drawing.Point(0, 286);
            this.txtSignals.Multiline = true;
            this.txtSignals.Name = "txtSignals";
            this.txtSignals.Size = new System.Drawing.Size(480, 102);
            this.txtSignals.TabIndex = 2;
            // 
            // HarmonicSpectrumPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(480, 388);
            this.Controls.Add(this.plot1);
            this.Controls.Add(this.txtSignals);
            this.Font = new System.Drawing.Font("Tahoma", 7.813954f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HarmonicSpectrumPanel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Harmonics Panel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
