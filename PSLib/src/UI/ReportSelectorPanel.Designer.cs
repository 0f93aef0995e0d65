using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Obsaro.PSLib.UI
{
    partial class ReportSelectorPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlNorth;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlSouth;
        private System.Windows.Forms.Panel pnlCenter;
        private Obsaro.UI.Shared.TestSelectionControl ctrlTestSelection;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutReportTitle;
        private System.Windows.Forms.GroupBox grpDrilldown;
        private System.Windows.Forms.CheckBox chkFilterWarning;
        private System.Windows.Forms.CheckBox chkFilterFailed;
        private System.Windows.Forms.CheckBox chkFilterPassed;
        private System.Windows.Forms.CheckBox chkFilterLatestRun;
        private System.Windows.Forms.RadioButton rbFilterBy;
        private System.Windows.Forms.RadioButton rbFilterShowAll;
        private System.Windows.Forms.CheckBox chkNercFercIncludeResults;
        private System.Windows.Forms.CheckBox chkNercFercIncludeInstrument;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtReportTitle;
        private System.Windows.Forms.Panel pnlType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.RadioButton rbTestDetails;
        private System.Windows.Forms.RadioButton rbPassFailSummary;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutReportType;
        private System.Windows.Forms.CheckBox chkNercFercIncludeDocSteps;
        private Obsaro.UI.Shared.HintPanelButton btnSortColumns;
        private Obsaro.UI.Shared.HintPanelButton btnContent;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutSouth;
        private System.Windows.Forms.CheckBox chkNercFercSortBy;
        private System.Windows.Forms.CheckBox chkSuppressStatusRollup;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutReportTitle = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtReportTitle = new System.Windows.Forms.TextBox();
            this.flowLayoutReportType = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlType = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.rbPassFailSummary = new System.Windows.Forms.RadioButton();
            this.rbTestDetails = new System.Windows.Forms.RadioButton();
            this.btnContent = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.flowLayoutSouth = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.chkNercFercIncludeResults = new System.Windows.Forms.CheckBox();
            this.chkNercFercIncludeInstrument = new System.Windows.Forms.CheckBox();
            this.chkNercFercIncludeDocSteps = new System.Windows.Forms.CheckBox();
            this.chkNercFercSortBy = new System.Windows.Forms.CheckBox();
            this.btnSortColumns = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.grpDrilldown = new System.Windows.Forms.GroupBox();
            this.chkFilterWarning = new System.Windows.Forms.CheckBox();
            this.chkFilterFailed = new System.Windows.Forms.CheckBox();
            this.chkFilterPassed = new System.Windows.Forms.CheckBox();
            this.chkFilterLatestRun = new System.Windows.Forms.CheckBox();
            this.rbFilterBy = new System.Windows.Forms.RadioButton();
            this.rbFilterShowAll = new System.Windows.Forms.RadioButton();
            this.ctrlTestSelection = new Obsaro.UI.Shared.TestSelectionControl();
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.chkSuppressStatusRollup = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutReportTitle)).BeginInit();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutReportType)).BeginInit();
            this.pnlType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutSouth)).BeginInit();
            this.pnlSouth.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.grpDrilldown.SuspendLayout();
            this.pnlNorth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutReportTitle
            // 
            this.flowLayoutReportTitle.ContainerControl = this.pnlTitle;
            this.flowLayoutReportTitle.TopMargin = 2;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.txtReportTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTitle.Location = new System.Drawing.Point(0, 32);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(931, 35);
            this.pnlTitle.TabIndex = 37;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(94, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(127, 27);
            this.lblTitle.TabIndex = 37;
            this.lblTitle.Text = "$Report Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtReportTitle
            // 
            this.txtReportTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReportTitle.Location = new System.Drawing.Point(226, 2);
            this.txtReportTitle.Name = "txtReportTitle";
            this.txtReportTitle.Size = new System.Drawing.Size(610, 27);
            this.txtReportTitle.TabIndex = 38;
            // 
            // flowLayoutReportType
            // 
            this.flowLayoutReportType.ContainerControl = this.pnlType;
            this.flowLayoutReportType.HGap = 35;
            this.flowLayoutReportType.TopMargin = 1;
            // 
            // pnlType
            // 
            this.pnlType.Controls.Add(this.lblType);
            this.pnlType.Controls.Add(this.rbPassFailSummary);
            this.pnlType.Controls.Add(this.rbTestDetails);
            this.pnlType.Controls.Add(this.btnContent);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlType.Location = new System.Drawing.Point(0, 0);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(931, 32);
            this.pnlType.TabIndex = 38;
            // 
            // lblType
            // 
            this.lblType.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(81, 2);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(127, 27);
            this.lblType.TabIndex = 41;
            this.lblType.Text = "$Report Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbPassFailSummary
            // 
            this.rbPassFailSummary.AutoSize = true;
            this.rbPassFailSummary.Location = new System.Drawing.Point(243, 5);
            this.rbPassFailSummary.Name = "rbPassFailSummary";
            this.rbPassFailSummary.Size = new System.Drawing.Size(156, 20);
            this.rbPassFailSummary.TabIndex = 42;
            this.rbPassFailSummary.TabStop = true;
            this.rbPassFailSummary.Text = "$Pass/Fail Summary";
            this.rbPassFailSummary.UseVisualStyleBackColor = true;
            // 
            // rbTestDetails
            // 
            this.rbTestDetails.AutoSize = true;
            this.rbTestDetails.Location = new System.Drawing.Point(434, 5);
            this.rbTestDetails.Name = "rbTestDetails";
            this.rbTestDetails.Size = new System.Drawing.Size(237, 20);
            this.rbTestDetails.TabIndex = 43;
            this.rbTestDetails.TabStop = true;
            this.rbTestDetails.Text = "$Test Details (Selected content)";
            this.rbTestDetails.UseVisualStyleBackColor = true;
            // 
            // btnContent
            // 
            this.btnContent.AutoSize = true;
            this.btnContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnContent.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContent.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContent.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnContent.Location = new System.Drawing.Point(706, 1);
            this.btnContent.Name = "btnContent";
            this.btnContent.Size = new System.Drawing.Size(143, 29);
            this.btnContent.TabIndex = 44;
            this.btnContent.Text = "$Select Content";
            this.btnContent.UseVisualStyleBackColor = true;
            // 
            // flowLayoutSouth
            // 
            this.flowLayoutSouth.ContainerControl = this.pnlSouth;
            this.flowLayoutSouth.HGap = 15;
            this.flowLayoutSouth.TopMargin = 4;
            // 
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add(this.chkNercFercIncludeResults);
            this.pnlSouth.Controls.Add(this.chkNercFercIncludeInstrument);
            this.pnlSouth.Controls.Add(this.chkNercFercIncludeDocSteps);
            this.pnlSouth.Controls.Add(this.chkSuppressStatusRollup);
            this.pnlSouth.Controls.Add(this.chkNercFercSortBy);
            this.pnlSouth.Controls.Add(this.btnSortColumns);
            this.borderLayout1.SetMinimumSize(this.pnlSouth, new System.Drawing.Size(801, 58));
            this.pnlSouth.Location = new System.Drawing.Point(0, 576);
            this.pnlSouth.Name = "pnlSouth";
            this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom);
            this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(776, 72));
            this.pnlSouth.Size = new System.Drawing.Size(931, 72);
            this.pnlSouth.TabIndex = 39;
            // 
            // chkNercFercIncludeResults
            // 
            this.chkNercFercIncludeResults.AutoSize = true;
            this.chkNercFercIncludeResults.Checked = true;
            this.chkNercFercIncludeResults.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNercFercIncludeResults.Location = new System.Drawing.Point(72, 4);
            this.chkNercFercIncludeResults.Name = "chkNercFercIncludeResults";
            this.chkNercFercIncludeResults.Size = new System.Drawing.Size(142, 18);
            this.chkNercFercIncludeResults.TabIndex = 35;
            this.chkNercFercIncludeResults.Text = "$Include test results ";
            this.chkNercFercIncludeResults.UseVisualStyleBackColor = true;
            // 
            // chkNercFercIncludeInstrument
            // 
            this.chkNercFercIncludeInstrument.AutoSize = true;
            this.chkNercFercIncludeInstrument.Checked = true;
            this.chkNercFercIncludeInstrument.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNercFercIncludeInstrument.Location = new System.Drawing.Point(229, 4);
            this.chkNercFercIncludeInstrument.Name = "chkNercFercIncludeInstrument";
            this.chkNercFercIncludeInstrument.Size = new System.Drawing.Size(174, 18);
            this.chkNercFercIncludeInstrument.TabIndex = 36;
            this.chkNercFercIncludeInstrument.Text = "$Include instrument details";
            this.chkNercFercIncludeInstrument.UseVisualStyleBackColor = true;
            // 
            // chkNercFercIncludeDocSteps
            // 
            this.chkNercFercIncludeDocSteps.AutoSize = true;
            this.chkNercFercIncludeDocSteps.Checked = true;
            this.chkNercFercIncludeDocSteps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNercFercIncludeDocSteps.Location = new System.Drawing.Point(418, 4);
            this.chkNercFercIncludeDocSteps.Name = "chkNercFercIncludeDocSteps";
            this.chkNercFercIncludeDocSteps.Size = new System.Drawing.Size(241, 18);
            this.chkNercFercIncludeDocSteps.TabIndex = 37;
            this.chkNercFercIncludeDocSteps.Text = "$Include documentation step contents";
            this.chkNercFercIncludeDocSteps.UseVisualStyleBackColor = true;
            // 
            // chkNercFercSortBy
            // 
            this.chkNercFercSortBy.AutoSize = true;
            this.chkNercFercSortBy.Location = new System.Drawing.Point(294, 32);
            this.chkNercFercSortBy.Name = "chkNercFercSortBy";
            this.chkNercFercSortBy.Size = new System.Drawing.Size(184, 18);
            this.chkNercFercSortBy.TabIndex = 39;
            this.chkNercFercSortBy.Text = "$Sort by Substation + Circuit";
            this.chkNercFercSortBy.UseVisualStyleBackColor = true;
            // 
            // btnSortColumns
            // 
            this.btnSortColumns.AutoSize = true;
            this.btnSortColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnSortColumns.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSortColumns.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSortColumns.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSortColumns.Location = new System.Drawing.Point(493, 27);
            this.btnSortColumns.Name = "btnSortColumns";
            this.btnSortColumns.Size = new System.Drawing.Size(143, 29);
            this.btnSortColumns.TabIndex = 38;
            this.btnSortColumns.Text = "$Sort Order...";
            this.btnSortColumns.UseVisualStyleBackColor = true;
            // 
            // pnlCenter
            // 
            this.pnlCenter.AutoSize = true;
            this.pnlCenter.Controls.Add(this.grpDrilldown);
            this.pnlCenter.Controls.Add(this.ctrlTestSelection);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(801, 518));
            this.pnlCenter.Location = new System.Drawing.Point(0, 72);
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(800, 372));
            this.pnlCenter.Size = new System.Drawing.Size(931, 504);
            this.pnlCenter.TabIndex = 38;
            // 
            // grpDrilldown
            // 
            this.grpDrilldown.BackColor = System.Drawing.Color.Transparent;
            this.grpDrilldown.Controls.Add(this.chkFilterWarning);
            this.grpDrilldown.Controls.Add(this.chkFilterFailed);
            this.grpDrilldown.Controls.Add(this.chkFilterPassed);
            this.grpDrilldown.Controls.Add(this.chkFilterLatestRun);
            this.grpDrilldown.Controls.Add(this.rbFilterBy);
            this.grpDrilldown.Controls.Add(this.rbFilterShowAll);
            this.grpDrilldown.Location = new System.Drawing.Point(398, 8);
            this.grpDrilldown.Name = "grpDrilldown";
            this.grpDrilldown.Size = new System.Drawing.Size(380, 106);
            this.grpDrilldown.TabIndex = 39;
            this.grpDrilldown.TabStop = false;
            this.grpDrilldown.Text = "$Test Run Filtering";
            // 
            // chkFilterWarning
            // 
            this.chkFilterWarning.AutoSize = true;
            this.chkFilterWarning.Location = new System.Drawing.Point(197, 57);
            this.chkFilterWarning.Name = "chkFilterWarning";
            this.chkFilterWarning.Size = new System.Drawing.Size(78, 18);
            this.chkFilterWarning.TabIndex = 36;
            this.chkFilterWarning.Text = "$Warning";
            this.chkFilterWarning.UseVisualStyleBackColor = true;
            // 
            // chkFilterFailed
            // 
            this.chkFilterFailed.AutoSize = true;
            this.chkFilterFailed.Location = new System.Drawing.Point(121, 57);
            this.chkFilterFailed.Name = "chkFilterFailed";
            this.chkFilterFailed.Size = new System.Drawing.Size(63, 18);
            this.chkFilterFailed.TabIndex = 35;
            this.chkFilterFailed.Text = "$Failed";
            this.chkFilterFailed.UseVisualStyleBackColor = true;
            // 
            // chkFilterPassed
            // 
            this.chkFilterPassed.AutoSize = true;
            this.chkFilterPassed.Location = new System.Drawing.Point(39, 57);
            this.chkFilterPassed.Name = "chkFilterPassed";
            this.chkFilterPassed.Size = new System.Drawing.Size(70, 18);
            this.chkFilterPassed.TabIndex = 34;
            this.chkFilterPassed.Text = "$Passed";
            this.chkFilterPassed.UseVisualStyleBackColor = true;
            // 
            // chkFilterLatestRun
            // 
            this.chkFilterLatestRun.AutoSize = true;
            this.chkFilterLatestRun.Checked = true;
            this.chkFilterLatestRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterLatestRun.Location = new System.Drawing.Point(19, 81);
            this.chkFilterLatestRun.Name = "chkFilterLatestRun";
            this.chkFilterLatestRun.Size = new System.Drawing.Size(177, 18);
            this.chkFilterLatestRun.TabIndex = 33;
            this.chkFilterLatestRun.Text = "$Show only latest test runs";
            this.chkFilterLatestRun.UseVisualStyleBackColor = true;
            // 
            // rbFilterBy
            // 
            this.rbFilterBy.AutoSize = true;
            this.rbFilterBy.Location = new System.Drawing.Point(19, 37);
            this.rbFilterBy.Name = "rbFilterBy";
            this.rbFilterBy.Size = new System.Drawing.Size(181, 18);
            this.rbFilterBy.TabIndex = 31;
            this.rbFilterBy.Text = "$Show only test runs that...";
            this.rbFilterBy.UseVisualStyleBackColor = true;
            // 
            // rbFilterShowAll
            // 
            this.rbFilterShowAll.AutoSize = true;
            this.rbFilterShowAll.Checked = true;
            this.rbFilterShowAll.Location = new System.Drawing.Point(19, 18);
            this.rbFilterShowAll.Name = "rbFilterShowAll";
            this.rbFilterShowAll.Size = new System.Drawing.Size(77, 18);
            this.rbFilterShowAll.TabIndex = 30;
            this.rbFilterShowAll.TabStop = true;
            this.rbFilterShowAll.Text = "$Show all";
            this.rbFilterShowAll.UseVisualStyleBackColor = true;
            // 
            // ctrlTestSelection
            // 
            this.ctrlTestSelection.AllAvailableOption = true;
            this.ctrlTestSelection.DateRangeOption = false;
            this.ctrlTestSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlTestSelection.ForeColor = System.Drawing.Color.Navy;
            this.ctrlTestSelection.FromDate = new System.DateTime(2009, 7, 8, 7, 19, 29, 62);
            this.ctrlTestSelection.IgnoreCollectionChanged = false;
            this.ctrlTestSelection.Location = new System.Drawing.Point(12, 0);
            this.ctrlTestSelection.Name = "ctrlTestSelection";
            this.ctrlTestSelection.RecentMonths = 12;
            this.ctrlTestSelection.IsRecentDates = false;
            this.ctrlTestSelection.Size = new System.Drawing.Size(775, 122);
            this.ctrlTestSelection.TabIndex = 37;
            this.ctrlTestSelection.TestCountText = "Tests Selected";
            this.ctrlTestSelection.ToDate = new System.DateTime(2009, 7, 7, 17, 14, 17, 46);
            this.ctrlTestSelection.TestGroupTitle = "Select Tests to Report";
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.pnlType);
            this.pnlNorth.Controls.Add(this.pnlTitle);
            this.pnlNorth.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlNorth.Location = new System.Drawing.Point(0, 5);
            this.borderLayout1.SetMinimumSize(this.pnlNorth, new System.Drawing.Size(801, 67));
            this.pnlNorth.Name = "pnlNorth";
            this.borderLayout1.SetPosition(this.pnlNorth, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout1.SetPreferredSize(this.pnlNorth, new System.Drawing.Size(799, 67));
            this.pnlNorth.Size = new System.Drawing.Size(931, 67);
            this.pnlNorth.TabIndex = 37;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.TopMargin = 5;
            this.borderLayout1.VGap = 0;
            // 
            // chkSuppressStatusRollup
            // 
            this.chkSuppressStatusRollup.AutoSize = true;
            this.chkSuppressStatusRollup.Location = new System.Drawing.Point(674, 4);
            this.chkSuppressStatusRollup.Name = "chkSuppressStatusRollup";
            this.chkSuppressStatusRollup.Size = new System.Drawing.Size(154, 18);
            this.chkSuppressStatusRollup.TabIndex = 40;
            this.chkSuppressStatusRollup.Text = "$Suppress Status rollup";
            this.chkSuppressStatusRollup.UseVisualStyleBackColor = true;
            // 
            // ReportSelectorPanel
            // 
            this.Controls.Add(this.pnlSouth);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlNorth);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "ReportSelectorPanel";
            this.Size = new System.Drawing.Size(931, 648);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutReportTitle)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutReportType)).EndInit();
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutSouth)).EndInit();
            this.pnlSouth.ResumeLayout(false);
            this.pnlSouth.PerformLayout();
            this.pnlCenter.ResumeLayout(false);
            this.grpDrilldown.ResumeLayout(false);
            this.grpDrilldown.PerformLayout();
            this.pnlNorth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
