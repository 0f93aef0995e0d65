namespace Obsaro.F6.UI
{
    partial class TestPointsPlot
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY1 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY2 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY3 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY4 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY5 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY6 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY7 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY8 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY9 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotDataCursorXY plotDataCursorXY1 = new Iocomp.Classes.PlotDataCursorXY();
            Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
            Iocomp.Classes.PlotLabelBasic plotLabelBasic1 = new Iocomp.Classes.PlotLabelBasic();
            Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
            Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
            this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.plot1.LoadingBegin();
            // 
            // plot1
            // 
            this.plot1.BackColor = System.Drawing.Color.Transparent;
            this.plot1.Border.Margin = 0;
            this.plot1.Border.Style = Iocomp.Types.BorderStyleControl.None;
            this.plot1.Border.ThicknessDesired = 5;
            // 
            // Pass
            // 
            plotChannelTraceXY1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY1.ContextMenuEnabled = false;
            plotChannelTraceXY1.LegendName = "Pass Point(s)";
            plotChannelTraceXY1.Name = "Pass";
            plotChannelTraceXY1.TitleText = "Pass";
            plotChannelTraceXY1.UserCanEdit = false;
            // 
            // Fail
            // 
            plotChannelTraceXY2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            plotChannelTraceXY2.ContextMenuEnabled = false;
            plotChannelTraceXY2.LegendName = "Fail Point(s)";
            plotChannelTraceXY2.Name = "Fail";
            plotChannelTraceXY2.TitleText = "Fail";
            plotChannelTraceXY2.UserCanEdit = false;
            // 
            // Expected
            // 
            plotChannelTraceXY3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY3.ContextMenuEnabled = false;
            plotChannelTraceXY3.Markers.Size = 1;
            plotChannelTraceXY3.Name = "Expected";
            plotChannelTraceXY3.TitleText = "Expected";
            plotChannelTraceXY3.Trace.Color = System.Drawing.Color.Blue;
            plotChannelTraceXY3.UserCanEdit = false;
            // 
            // NoOpPass
            // 
            plotChannelTraceXY4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY4.ContextMenuEnabled = false;
            plotChannelTraceXY4.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY4.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY4.Markers.Style = Iocomp.Types.PlotMarkerStyle.Star;
            plotChannelTraceXY4.Name = "NoOpPass";
            plotChannelTraceXY4.TitleText = "NoOpPass";
            plotChannelTraceXY4.UserCanEdit = false;
            // 
            // NoOpFail
            // 
            plotChannelTraceXY5.Color = System.Drawing.Color.Red;
            plotChannelTraceXY5.ContextMenuEnabled = false;
            plotChannelTraceXY5.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY5.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            plotChannelTraceXY5.Markers.Style = Iocomp.Types.PlotMarkerStyle.Star;
            plotChannelTraceXY5.Name = "NoOpFail";
            plotChannelTraceXY5.TitleText = "NoOpFail";
            plotChannelTraceXY5.UserCanEdit = false;
            // 
            // NoOpExpected
            // 
            plotChannelTraceXY6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            plotChannelTraceXY6.ContextMenuEnabled = false;
            plotChannelTraceXY6.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY6.Markers.ForeColor = System.Drawing.Color.Blue;
            plotChannelTraceXY6.Markers.Style = Iocomp.Types.PlotMarkerStyle.Star;
            plotChannelTraceXY6.Name = "NoOpExpected";
            plotChannelTraceXY6.TitleText = "NoOpExpected";
            plotChannelTraceXY6.UserCanEdit = false;
            plotChannelTraceXY6.VisibleInLegend = false;
            // 
            // ExpectedLine
            // 
            plotChannelTraceXY7.Color = System.Drawing.Color.Green;
            plotChannelTraceXY7.ContextMenuEnabled = false;
            plotChannelTraceXY7.Enabled = false;
            plotChannelTraceXY7.LegendName = "Characteristic/Zone 1";
            plotChannelTraceXY7.Markers.Visible = false;
            plotChannelTraceXY7.Name = "ExpectedLine";
            plotChannelTraceXY7.TitleText = "ExpectedLine";
            plotChannelTraceXY7.Trace.Visible = true;
            plotChannelTraceXY7.UserCanEdit = false;
            plotChannelTraceXY7.VisibleInLegend = false;
            // 
            // ExtendedLine
            // 
            plotChannelTraceXY8.Color = System.Drawing.Color.LimeGreen;
            plotChannelTraceXY8.ContextMenuEnabled = false;
            plotChannelTraceXY8.Enabled = false;
            plotChannelTraceXY8.Markers.Visible = false;
            plotChannelTraceXY8.Name = "ExtendedLine";
            plotChannelTraceXY8.TitleText = "ExtendedLine";
            plotChannelTraceXY8.Trace.Visible = true;
            plotChannelTraceXY8.UserCanEdit = false;
            plotChannelTraceXY8.VisibleInLegend = false;
            // 
            // ActualLine
            // 
            plotChannelTraceXY9.Color = System.Drawing.Color.Lime;
            plotChannelTraceXY9.ContextMenuEnabled = false;
            plotChannelTraceXY9.Enabled = false;
            plotChannelTraceXY9.Markers.Visible = false;
            plotChannelTraceXY9.Name = "ActualLine";
            plotChannelTraceXY9.TitleText = "ActualLine";
            plotChannelTraceXY9.Trace.Color = System.Drawing.Color.Blue;
            plotChannelTraceXY9.Trace.Visible = true;
            plotChannelTraceXY9.UserCanEdit = false;
            plotChannelTraceXY9.VisibleInLegend = false;
            this.plot1.Channels.Add(plotChannelTraceXY1);
            this.plot1.Channels.Add(plotChannelTraceXY2);
            this.plot1.Channels.Add(plotChannelTraceXY3);
            this.plot1.Channels.Add(plotChannelTraceXY4);
            this.plot1.Channels.Add(plotChannelTraceXY5);
            this.plot1.Channels.Add(plotChannelTraceXY6);
            this.plot1.Channels.Add(plotChannelTraceXY7);
            this.plot1.Channels.Add(plotChannelTraceXY8);
            this.plot1.Channels.Add(plotChannelTraceXY9);
            // 
            // plotDataCursorXY1
            // 
            plotDataCursorXY1.CanFocus = false;
            plotDataCursorXY1.Color = System.Drawing.Color.DarkOrchid;
            plotDataCursorXY1.ContextMenuEnabled = false;
            plotDataCursorXY1.Enabled = false;
            plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            plotDataCursorXY1.Hint.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            plotDataCursorXY1.Name = "Data-Cursor 1";
            plotDataCursorXY1.StyleMenuItems.ShowDeltaX = false;
            plotDataCursorXY1.StyleMenuItems.ShowDeltaY = false;
            plotDataCursorXY1.StyleMenuItems.ShowInverseDeltaX = false;
            plotDataCursorXY1.TitleText = "Data-Cursor 1";
            plotDataCursorXY1.UserCanEdit = false;
            plotDataCursorXY1.Visible = true;
            this.plot1.DataCursors.Add(plotDataCursorXY1);
            // 
            // Data-View 1
            // 
            plotDataView1.AxesControlEnabled = false;
            plotDataView1.ContextMenuEnabled = false;
            plotDataView1.FillInside.Brush.SolidColor = System.Drawing.Color.WhiteSmoke;
            plotDataView1.FillInside.Brush.Visible = true;
            plotDataView1.FillInside.Pen.Color = System.Drawing.Color.Black;
            plotDataView1.FillOutside.Brush.GradientStartColor = System.Drawing.Color.Azure;
            plotDataView1.FillOutside.Brush.GradientStopColor = System.Drawing.Color.AliceBlue;
            plotDataView1.Name = "Data-View 1";
            plotDataView1.TitleText = "Data-View 1";
            plotDataView1.UserCanEdit = false;
            this.plot1.DataViews.Add(plotDataView1);
            this.plot1.DefaultGridLineColor = System.Drawing.Color.PaleGoldenrod;
            this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot1.ForeColor = System.Drawing.Color.Black;
            // 
            // PlotLabel
            // 
            plotLabelBasic1.DockMargin = 1;
            plotLabelBasic1.DockOrder = 0;
            plotLabelBasic1.DockStyle = Iocomp.Types.PlotDockStyleAll.Top;
            plotLabelBasic1.Name = "PlotLabel";
            plotLabelBasic1.Text = "$Plot Label";
            plotLabelBasic1.TitleText = "Label 1";
            this.plot1.Labels.Add(plotLabelBasic1);
            this.plot1.Location = new System.Drawing.Point(0, 0);
            this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(645, 505);
            this.plot1.TabIndex = 14;
            // 
            // X-Axis 1
            // 
            plotXAxis1.CanFocus = false;
            plotXAxis1.ContextMenuEnabled = false;
            plotXAxis1.DockOrder = 0;
            plotXAxis1.Name = "X-Axis 1";
            plotXAxis1.ScaleDisplay.Margin = 0;
            plotXAxis1.Title.MarginSpacing = 0D;
            plotXAxis1.Title.Text = "$X-Axis 1";
            plotXAxis1.Title.Visible = true;
            plotXAxis1.Tracking.Enabled = false;
            plotXAxis1.UserCanEdit = false;
            this.plot1.XAxes.Add(plotXAxis1);
            // 
            // Y-Axis 1
            // 
            plotYAxis1.CanFocus = false;
            plotYAxis1.ContextMenuEnabled = false;
            plotYAxis1.DockOrder = 0;
            plotYAxis1.Name = "Y-Axis 1";
            plotYAxis1.ScaleDisplay.Margin = 0;
            plotYAxis1.ScaleDisplay.TextWidthMinValue = 3D;
            plotYAxis1.Title.MarginSpacing = 0D;
            plotYAxis1.Title.Text = "$Y-Axis 1";
            plotYAxis1.Title.TextLayout.AlignmentHorizontal.Margin = 0D;
            plotYAxis1.Title.TextLayout.AlignmentVertical.Margin = 0D;
            plotYAxis1.Title.Visible = true;
            plotYAxis1.Tracking.Enabled = false;
            plotYAxis1.UserCanEdit = false;
            this.plot1.YAxes.Add(plotYAxis1);
            this.plot1.LoadingEnd();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // TestPointsPlot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.plot1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TestPointsPlot";
            this.Size = new System.Drawing.Size(645, 505);
            this.ResumeLayout(false);

        }

        #endregion

        private Iocomp.Instrumentation.Plotting.Plot plot1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
