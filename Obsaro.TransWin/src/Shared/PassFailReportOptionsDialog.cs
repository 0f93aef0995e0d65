/*
 * Shows a modal options dialog for a pass/fail test summary report. The user picks a time window,
 * either a number of recent months or a from/to date range, and sets the header, footer, logo and
 * first-page options through an embedded styling control. The caller reads the window through the
 * public properties and calls ApplyReportSyling to copy the styling into ReportParameters. A false
 * return from that call means the user cancelled at the logo warning. The constructor builds the
 * controls, swaps in localized captions and sets the end date to now, and OnLoad then shrinks the
 * form to fit its content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Obsaro.Reporting.Services.Data;
using CysaRo.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.TransWin.Shared
{
    public class PassFailReportOptionsDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private GroupBox grpDrilldown;
        private Obsaro.F6.UI.ReportStylingControl ctrlStyling;
        private GroupBox grpWindow;
        private RadioButton rbFailed;
        private RadioButton rbAllDetails;
        /// <summary>
        /// rbRecent and rbDates are the only radios in grpWindow, so exactly one window mode is
        /// chosen, and rbRecent is checked by default.
        /// </summary>
        private RadioButton rbRecent;
        private NumericUpDown spinMonths;
        private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dtpTo;
        private CheckBox chkSkipWarnings;
        private Syncfusion.Windows.Forms.Tools.DateTimePickerAdv dtpFrom;
        private Label lblTo;
        private Label lblFrom;
        private RadioButton rbDates;
        private GroupBox grpInclude;
        private TextBox txtLocationMatch;
        private RadioButton rbContaining;
        private RadioButton rbAll;

        /// <summary>
        /// The components container owns the OK and Cancel buttons, which were created with it, so
        /// disposing it releases them before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.grpInclude = new System.Windows.Forms.GroupBox();
            this.txtLocationMatch = new System.Windows.Forms.TextBox();
            this.rbContaining = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.grpDrilldown = new System.Windows.Forms.GroupBox();
            this.chkSkipWarnings = new System.Windows.Forms.CheckBox();
            this.rbFailed = new System.Windows.Forms.RadioButton();
            this.rbAllDetails = new System.Windows.Forms.RadioButton();
            this.grpWindow = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.rbDates = new System.Windows.Forms.RadioButton();
            this.dtpTo = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
            this.dtpFrom = new Syncfusion.Windows.Forms.Tools.DateTimePickerAdv();
            this.spinMonths = new System.Windows.Forms.NumericUpDown();
            this.rbRecent = new System.Windows.Forms.RadioButton();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.ctrlStyling = new Obsaro.F6.UI.ReportStylingControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            this.grpInclude.SuspendLayout();
            this.grpDrilldown.SuspendLayout();
            this.grpWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Calendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Calendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMonths)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGradient
            // 
            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(232)))), ((int)(((byte)(239))))), System.Drawing.Color.AliceBlue);
            this.pnlGradient.BorderColor = System.Drawing.Color.Black;
            this.pnlGradient.Controls.Add(this.ctrlStyling);
            this.pnlGradient.Controls.Add(this.grpInclude);
            this.pnlGradient.Controls.Add(this.grpDrilldown);
            this.pnlGradient.Controls.Add(this.grpWindow);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnOK);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(654, 807);
            this.pnlGradient.TabIndex = 0;
            // 
            // grpInclude
            // 
            this.grpInclude.BackColor = System.Drawing.Color.Transparent;
            this.grpInclude.Controls.Add(this.txtLocationMatch);
            this.grpInclude.Controls.Add(this.rbContaining);
            this.grpInclude.Controls.Add(this.rbAll);
            this.grpInclude.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.grpInclude.Location = new System.Drawing.Point(30, 740);
            this.grpInclude.Name = "grpInclude";
            this.grpInclude.Size = new System.Drawing.Size(433, 83);
            this.grpInclude.TabIndex = 32;
            this.grpInclude.TabStop = false;
            this.grpInclude.Text = "$Include Locations (tbd)";
            this.grpInclude.Visible = false;
            // 
            // txtLocationMatch
            // 
            this.txtLocationMatch.Location = new System.Drawing.Point(191, 50);
            this.txtLocationMatch.Name = "txtLocationMatch";
            this.txtLocationMatch.Size = new System.Drawing.Size(186, 26);
            this.txtLocationMatch.TabIndex = 30;
            // 
            // rbContaining
            // 
            this.rbContaining.AutoSize = true;
            this.rbContaining.Location = new System.Drawing.Point(24, 51);
            this.rbContaining.Name = "rbContaining";
            this.rbContaining.Size = new System.Drawing.Size(163, 22);
            this.rbContaining.TabIndex = 29;
            this.rbContaining.TabStop = true;
            this.rbContaining.Text = "Locations containing:";
            this.rbContaining.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(24, 25);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(42, 22);
            this.rbAll.TabIndex = 27;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "All";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // grpDrilldown
            // 
            this.grpDrilldown.BackColor = System.Drawing.Color.Transparent;
            this.grpDrilldown.Controls.Add(this.chkSkipWarnings);
            this.grpDrilldown.Controls.Add(this.rbFailed);
            this.grpDrilldown.Controls.Add(this.rbAllDetails);
            this.grpDrilldown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.grpDrilldown.Location = new System.Drawing.Point(30, 606);
            this.grpDrilldown.Name = "grpDrilldown";
            this.grpDrilldown.Size = new System.Drawing.Size(433, 128);
            this.grpDrilldown.TabIndex = 30;
            this.grpDrilldown.TabStop = false;
            this.grpDrilldown.Text = "Drill-down Details (tbd)";
            this.grpDrilldown.Visible = false;
            // 
            // chkSkipWarnings
            // 
            this.chkSkipWarnings.AutoSize = true;
            this.chkSkipWarnings.Checked = true;
            this.chkSkipWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipWarnings.Location = new System.Drawing.Point(19, 91);
            this.chkSkipWarnings.Name = "chkSkipWarnings";
            this.chkSkipWarnings.Size = new System.Drawing.Size(158, 22);
            this.chkSkipWarnings.TabIndex = 32;
            this.chkSkipWarnings.Text = "$Ignore \"Warnings\"";
            this.chkSkipWarnings.UseVisualStyleBackColor = true;
            // 
            // rbFailed
            // 
            this.rbFailed.AutoSize = true;
            this.rbFailed.Location = new System.Drawing.Point(19, 57);
            this.rbFailed.Name = "rbFailed";
            this.rbFailed.Size = new System.Drawing.Size(133, 22);
            this.rbFailed.TabIndex = 31;
            this.rbFailed.Text = "Failed tests only";
            this.rbFailed.UseVisualStyleBackColor = true;
            // 
            // rbAllDetails
            // 
            this.rbAllDetails.AutoSize = true;
            this.rbAllDetails.Checked = true;
            this.rbAllDetails.Location = new System.Drawing.Point(19, 30);
            this.rbAllDetails.Name = "rbAllDetails";
            this.rbAllDetails.Size = new System.Drawing.Size(212, 22);
            this.rbAllDetails.TabIndex = 30;
            this.rbAllDetails.TabStop = true;
            this.rbAllDetails.Text = "All Test plan and test details";
            this.rbAllDetails.UseVisualStyleBackColor = true;
            // 
            // grpWindow
            // 
            this.grpWindow.BackColor = System.Drawing.Color.Transparent;
            this.grpWindow.Controls.Add(this.lblTo);
            this.grpWindow.Controls.Add(this.lblFrom);
            this.grpWindow.Controls.Add(this.rbDates);
            this.grpWindow.Controls.Add(this.dtpTo);
            this.grpWindow.Controls.Add(this.dtpFrom);
            this.grpWindow.Controls.Add(this.spinMonths);
            this.grpWindow.Controls.Add(this.rbRecent);
            this.grpWindow.Location = new System.Drawing.Point(30, 15);
            this.grpWindow.Name = "grpWindow";
            this.grpWindow.Size = new System.Drawing.Size(575, 155);
            this.grpWindow.TabIndex = 0;
            this.grpWindow.TabStop = false;
            this.grpWindow.Text = "$Report Window";
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(64, 117);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(101, 24);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "$To";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(64, 88);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(101, 24);
            this.lblFrom.TabIndex = 3;
            this.lblFrom.Text = "$From";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbDates
            // 
            this.rbDates.AutoSize = true;
            this.rbDates.Location = new System.Drawing.Point(24, 60);
            this.rbDates.Name = "rbDates";
            this.rbDates.Size = new System.Drawing.Size(114, 22);
            this.rbDates.TabIndex = 2;
            this.rbDates.Text = "$Date Range";
            this.rbDates.UseVisualStyleBackColor = true;
            // 
            // dtpTo
            // 
            this.dtpTo.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.dtpTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtpTo.Calendar.AllowMultipleSelection = false;
            this.dtpTo.Calendar.Culture = new System.Globalization.CultureInfo("en-US");
            this.dtpTo.Calendar.DaysFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTo.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTo.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTo.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtpTo.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
            this.dtpTo.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpTo.Calendar.HeaderHeight = 20;
            this.dtpTo.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
            this.dtpTo.Calendar.Location = new System.Drawing.Point(0, 0);
            this.dtpTo.Calendar.Name = "monthCalendar";
            this.dtpTo.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
            this.dtpTo.Calendar.SelectedDates = new System.DateTime[0];
            this.dtpTo.Calendar.Size = new System.Drawing.Size(206, 174);
            this.dtpTo.Calendar.SizeToFit = true;
            this.dtpTo.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.dtpTo.Calendar.TabIndex = 0;
            this.dtpTo.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
            this.dtpTo.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
            this.dtpTo.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.dtpTo.Calendar.NoneButton.BackColor = System.Drawing.Color.AliceBlue;
            this.dtpTo.Calendar.NoneButton.Location = new System.Drawing.Point(134, 0);
            this.dtpTo.Calendar.NoneButton.Size = new System.Drawing.Size(72, 20);
            this.dtpTo.Calendar.NoneButton.Text = "None";
            this.dtpTo.Calendar.NoneButton.UseVisualStyle = true;
            this.dtpTo.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.dtpTo.Calendar.TodayButton.BackColor = System.Drawing.Color.AliceBlue;
            this.dtpTo.Calendar.TodayButton.Location = new System.Drawing.Point(0, 0);
            this.dtpTo.Calendar.TodayButton.Size = new System.Drawing.Size(134, 20);
            this.dtpTo.Calendar.TodayButton.Text = "Today";
            this.dtpTo.Calendar.TodayButton.UseVisualStyle = true;
            this.dtpTo.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTo.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
            this.dtpTo.Culture = new System.Globalization.CultureInfo("en-US");
            this.dtpTo.CustomFormat = "MMM dd, yyyy";
            this.dtpTo.DropDownImage = null;
            this.dtpTo.DropDownNormalColor = System.Drawing.Color.LightSteelBlue;
            this.dtpTo.DropDownPressedColor = System.Drawing.Color.Blue;
            this.dtpTo.DropDownSelectedColor = System.Drawing.Color.LightSteelBlue;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(175, 118);
            this.dtpTo.MinValue = new System.DateTime(((long)(0)));
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.ShowCheckBox = false;
            this.dtpTo.Size = new System.Drawing.Size(161, 22);
            this.dtpTo.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.dtpTo.TabIndex = 6;
            this.dtpTo.UseCurrentCulture = true;
            this.dtpTo.Value = new System.DateTime(2009, 7, 7, 17, 14, 17, 46);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.dtpFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtpFrom.Calendar.AllowMultipleSelection = false;
            this.dtpFrom.Calendar.Culture = new System.Globalization.CultureInfo("en-US");
            this.dtpFrom.Calendar.DaysFont = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFrom.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpFrom.Calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFrom.Calendar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtpFrom.Calendar.GridLines = Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid;
            this.dtpFrom.Calendar.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpFrom.Calendar.HeaderHeight = 20;
            this.dtpFrom.Calendar.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
            this.dtpFrom.Calendar.Location = new System.Drawing.Point(0, 0);
            this.dtpFrom.Calendar.Name = "monthCalendar";
            this.dtpFrom.Calendar.ScrollButtonSize = new System.Drawing.Size(24, 24);
            this.dtpFrom.Calendar.SelectedDates = new System.DateTime[0];
            this.dtpFrom.Calendar.Size = new System.Drawing.Size(206, 174);
            this.dtpFrom.Calendar.SizeToFit = true;
            this.dtpFrom.Calendar.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.dtpFrom.Calendar.TabIndex = 0;
            this.dtpFrom.Calendar.ThemedEnabledScrollButtons = false;
            this.dtpFrom.Calendar.WeekFont = new System.Drawing.Font("Verdana", 8F);
            this.dtpFrom.Calendar.WeekInterior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.PeachPuff, System.Drawing.Color.AntiqueWhite);
            this.dtpFrom.Calendar.NoneButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.dtpFrom.Calendar.NoneButton.BackColor = System.Drawing.Color.AliceBlue;
            this.dtpFrom.Calendar.NoneButton.Location = new System.Drawing.Point(134, 0);
            this.dtpFrom.Calendar.NoneButton.Size = new System.Drawing.Size(72, 20);
            this.dtpFrom.Calendar.NoneButton.Text = "None";
            this.dtpFrom.Calendar.NoneButton.UseVisualStyle = true;
            this.dtpFrom.Calendar.TodayButton.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2007;
            this.dtpFrom.Calendar.TodayButton.BackColor = System.Drawing.Color.AliceBlue;
            this.dtpFrom.Calendar.TodayButton.Location = new System.Drawing.Point(0, 0);
            this.dtpFrom.Calendar.TodayButton.Size = new System.Drawing.Size(134, 20);
            this.dtpFrom.Calendar.TodayButton.Text = "Today";
            this.dtpFrom.Calendar.TodayButton.UseVisualStyle = true;
            this.dtpFrom.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFrom.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(146)))), ((int)(((byte)(181)))));
            this.dtpFrom.Culture = new System.Globalization.CultureInfo("en-US");
            this.dtpFrom.CustomFormat = "MMM dd, yyyy";
            this.dtpFrom.DropDownImage = null;
            this.dtpFrom.DropDownNormalColor = System.Drawing.Color.LightSteelBlue;
            this.dtpFrom.DropDownPressedColor = System.Drawing.Color.Blue;
            this.dtpFrom.DropDownSelectedColor = System.Drawing.Color.LightSteelBlue;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.IsNullDate = true;
            this.dtpFrom.Location = new System.Drawing.Point(175, 89);
            this.dtpFrom.MinValue = new System.DateTime(((long)(0)));
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.NullString = "";
            this.dtpFrom.ShowCheckBox = false;
            this.dtpFrom.Size = new System.Drawing.Size(161, 22);
            this.dtpFrom.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007;
            this.dtpFrom.TabIndex = 4;
            this.dtpFrom.UseCurrentCulture = true;
            this.dtpFrom.Value = new System.DateTime(2009, 7, 8, 7, 19, 29, 62);
            // 
            // spinMonths
            // 
            this.spinMonths.Location = new System.Drawing.Point(267, 31);
            this.spinMonths.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.spinMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMonths.Name = "spinMonths";
            this.spinMonths.Size = new System.Drawing.Size(69, 26);
            this.spinMonths.TabIndex = 1;
            this.spinMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinMonths.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // rbRecent
            // 
            this.rbRecent.AutoSize = true;
            this.rbRecent.Checked = true;
            this.rbRecent.Location = new System.Drawing.Point(24, 31);
            this.rbRecent.Name = "rbRecent";
            this.rbRecent.Size = new System.Drawing.Size(190, 22);
            this.rbRecent.TabIndex = 0;
            this.rbRecent.TabStop = true;
            this.rbRecent.Text = "$Recent Tests (months)";
            this.rbRecent.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(471, 553);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(361, 553);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 33);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ctrlStyling
            // 
            this.ctrlStyling.BackColor = System.Drawing.Color.Transparent;
            this.ctrlStyling.Footer = "";
            this.ctrlStyling.Header = "";
            this.ctrlStyling.IconFile = "<default Obsaro logo>";
            this.ctrlStyling.Location = new System.Drawing.Point(30, 185);
            this.ctrlStyling.Name = "ctrlStyling";
            this.ctrlStyling.Size = new System.Drawing.Size(575, 362);
            this.ctrlStyling.SkipPg1Footer = false;
            this.ctrlStyling.SkipPg1Header = true;
            this.ctrlStyling.TabIndex = 33;
            // 
            // PassFailReportOptionsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(654, 807);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PassFailReportOptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Regulatory Report - Pass/Fail Test Summary";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            this.grpInclude.ResumeLayout(false);
            this.grpInclude.PerformLayout();
            this.grpDrilldown.ResumeLayout(false);
            this.grpDrilldown.PerformLayout();
            this.grpWindow.ResumeLayout(false);
            this.grpWindow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Calendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Calendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMonths)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Returns the live styling control rather than a copy, so callers can preset or read its
        /// header, footer and logo before ApplyReportSyling copies them.
        /// </summary>
        public Obsaro.F6.UI.ReportStylingControl ReportStyleControl { get { return this.ctrlStyling; } }
        /// <summary>
        /// Reads Value directly and ignores the picker's null-date state, which the designer sets
        /// on dtpFrom but not on dtpTo.
        /// </summary>
        public DateTime DateFrom { get { return this.dtpFrom.Value; } }
        public DateTime DateTo { get { return this.dtpTo.Value; } }
        /// <summary>
        /// False means rbDates is selected, so DateFrom and DateTo define the window instead of
        /// RecentMonths.
        /// </summary>
        public bool IncludeRecent { get { return (rbRecent.Checked); } }
        /// <summary>
        /// The spinner limits this to 1 through 64, default 12.
        /// </summary>
        public int RecentMonths { get { return (int)spinMonths.Value; } }


        public PassFailReportOptionsDialog()
        {
            // Must run first, because IntializeLiterals and the date reset below write to controls
            // that it creates.
            InitializeComponent();
            IntializeLiterals();
            // Resets the designer's fixed end date so the range ends now by default.
            this.dtpTo.Value = DateTime.Now;
        }

        /// <summary>
        /// Takes UI items from the control and applies them to the actual report
        /// parameters object.
        /// </summary>
        public bool ApplyReportSyling(ReportParameters oParams)
        {
            // An empty header or footer leaves the existing parameter text unchanged rather than
            // clearing it.
            if (!string.IsNullOrEmpty(this.ctrlStyling.Header))
            {
                oParams.Layout.HeaderText = this.ctrlStyling.Header;
            }
            if (!string.IsNullOrEmpty(this.ctrlStyling.Footer))
            {
                oParams.Layout.FooterText = this.ctrlStyling.Footer;
            }
            // When the styling control still names the built-in logo, only the MIME type is set;
            // the logo filename on the parameters is left as it was.
            if (this.ctrlStyling.IconFile == SR.Report_ObsaroIconName)
            {
                oParams.Layout.Logo.MIMEType = "image/gif";
            }
            else
            { 
                if (GeneralImagesHelper.IsValidLogoFile(this.ctrlStyling.IconFile))
                {
                    oParams.Layout.Logo.Filename = this.ctrlStyling.IconFile;
                    // The MIME type comes from the extension including its dot, for example ".png"
                    // for a file ending in .png.
                    oParams.Layout.Logo.MIMEType = GeneralImagesHelper.GetMimeType(Path.GetExtension(this.ctrlStyling.IconFile));
                }
                // This check runs after the validity test, so an invalid file leaves the MIME type
                // empty (unless it was already set) and falls through to the warning.
                if (string.IsNullOrEmpty(this.ctrlStyling.IconFile)
                    || string.IsNullOrEmpty(oParams.Layout.Logo.MIMEType))
                {
                    // The OK/Cancel warning is parented to the dialog's top-level control, so it
                    // stays in front of the dialog.
                    DialogResult dr = MessageBox.Show(this.TopLevelControl, SR.Report_BadLogo, SR.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    // Any answer other than OK cancels the whole apply and returns false, so the
                    // caller should not run the report.
                    if (dr != DialogResult.OK)
                    {
                        return false;
                    }
                    else
                    {
                        // Choosing OK replaces the unusable logo with the blank logo instead of
                        // dropping the logo.
                        oParams.Layout.Logo.Filename = this.ctrlStyling.BlankReportLogoPath;
                        oParams.Layout.Logo.MIMEType = "image/gif";
                    }
                }
            }
            // The control stores "skip on page 1" flags, while the layout wants "print on page 1",
            // hence the negation.
            oParams.Layout.PrintHeaderOnFirstPage = !this.ctrlStyling.SkipPg1Header;
            oParams.Layout.PrintFooterOnFirstPage = !this.ctrlStyling.SkipPg1Footer;

            return true;

        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises Load before the resize. With the designer positions, the width
            // becomes 30 + 605 = 635. The client height becomes the OK button bottom 586 + 20 =
            // 606, which leaves the hidden groups at y 606 and 740 outside the visible area.
            base.OnLoad(e);
            // Sizes the form so the right margin matches the styling control's left margin.
            this.Width = ctrlStyling.Right + ctrlStyling.Left;
            // The outer height is the client content height (OK button bottom plus 20 pixels of
            // padding) plus the border and caption height.
            this.Height = btnOK.Bottom + 20 + (this.Height - this.ClientRectangle.Height);
        }

        /// <summary>
        /// Overwrites the designer captions of the time-window group, its radios and labels, and
        /// one drilldown radio with strings from SR. Other captions, such as the form title and the
        /// warnings checkbox, keep their designer text.
        /// </summary>
        private void IntializeLiterals()
        {
            this.grpWindow.Text = SR.Report_TimeWindow;
            this.rbRecent.Text = SR.Report_RecentMonths;
            this.rbDates.Text = SR.Report_DateRange;
            this.lblFrom.Text = SR.Report_From;
            this.lblTo.Text = SR.Report_To;

            // This string comes from a different, fully qualified SR class than the other
            // captions.
            this.rbAllDetails.Text = Obsaro.F6.LocalizedStrings.SR.Report_AllDetails;
        }

    }
}
