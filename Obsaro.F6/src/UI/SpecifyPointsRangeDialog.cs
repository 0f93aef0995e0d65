/*
 * Shows a fixed dialog with two numeric boxes that start at the axis limits and use the caller's
 * decimal digit count, under labels built from localized strings and the axis title. Both boxes
 * share one change handler. A flag set during construction keeps the handler quiet until the user
 * edits. OK and Cancel close the form through their DialogResult settings, with Enter and Escape
 * mapped to them. The caller then reads StartAt and FinishAt.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Properties;
using CysaRo;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Lets the user pick a start and end value on a test curve's axis. The limits only raise a
    /// warning; they never block OK.
    /// </summary>
    public class SpecifyPointsRangeDialog : Form
    {
        private Panel pnlSpecifyRange;
        private System.ComponentModel.IContainer components;
        private HintPanelButton btnOK;
        private HintPanelButton btnCancel;
        private Label lblFinishAt;
        private Label lblSpecifyRange;
        private Label lblStartAt;
        private DoubleTextBox txtStartAt;
        private DoubleTextBox txtFinishAt;
        private double m_dMin;
        private double m_dMax;
        private bool m_bIgnoreEvents;
        private string m_sUnit;
        private EPSTestStepType m_eTestType;

        /// <summary>
        /// Reads the box directly, so a value that raised the warning is still what the caller
        /// gets.
        /// </summary>
        public double StartAt
        {
            get { return txtStartAt.DoubleValue; }
        }

        /// <summary>
        /// Returns the finish box's current value as it stands; nothing here compares it with
        /// StartAt.
        /// </summary>
        public double FinishAt
        {
            get { return txtFinishAt.DoubleValue; }
        }

        public SpecifyPointsRangeDialog(EPSTestStepType eTestType, double dMin, double dMax, string sAxisXTitle, int iDecimalDigits, string sUnit)
        {
            InitializeComponent();
            m_eTestType = eTestType;
            // Must follow InitializeComponent, because it overwrites the placeholder texts on
            // controls created there.
            InitializeLiterals(sAxisXTitle);            
            txtStartAt.DoubleValueChanged += txtValueChanged_DoubleValueChanged;
            txtFinishAt.DoubleValueChanged += txtValueChanged_DoubleValueChanged;
            m_dMin = dMin;
            m_dMax = dMax;
            m_sUnit = sUnit;
            // The handlers are already attached, so this flag keeps the seeding and digit changes
            // below from showing the limit warning.
            m_bIgnoreEvents = true;
            txtStartAt.DoubleValue = dMin;
            txtFinishAt.DoubleValue = dMax;
            this.txtStartAt.NumberDecimalDigits = iDecimalDigits;
            this.txtFinishAt.NumberDecimalDigits = iDecimalDigits;
            m_bIgnoreEvents = false;
        }
        
        /// <summary>
        /// The components container owns both HintPanelButtons, which were built with it, so
        /// disposing it also releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSpecifyRange = new System.Windows.Forms.Panel();
            this.txtFinishAt = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblFinishAt = new System.Windows.Forms.Label();
            this.txtStartAt = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblStartAt = new System.Windows.Forms.Label();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.lblSpecifyRange = new System.Windows.Forms.Label();
            this.pnlSpecifyRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinishAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartAt)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSpecifyRange
            // 
            this.pnlSpecifyRange.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.pnlSpecifyRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSpecifyRange.Controls.Add(this.lblSpecifyRange);
            this.pnlSpecifyRange.Controls.Add(this.txtFinishAt);
            this.pnlSpecifyRange.Controls.Add(this.lblFinishAt);
            this.pnlSpecifyRange.Controls.Add(this.txtStartAt);
            this.pnlSpecifyRange.Controls.Add(this.lblStartAt);
            this.pnlSpecifyRange.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.pnlSpecifyRange.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlSpecifyRange.Location = new System.Drawing.Point(21, 28);
            this.pnlSpecifyRange.Name = "pnlSpecifyRange";
            this.pnlSpecifyRange.Size = new System.Drawing.Size(357, 132);
            this.pnlSpecifyRange.TabIndex = 1;
            // 
            // txtFinishAt
            // 
            this.txtFinishAt.BackGroundColor = System.Drawing.Color.White;
            this.txtFinishAt.BeforeTouchSize = new System.Drawing.Size(121, 26);
            this.txtFinishAt.BorderColor = System.Drawing.Color.Empty;
            this.txtFinishAt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFinishAt.CornerRadius = 5;
            this.txtFinishAt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtFinishAt.DoubleValue = 0D;
            this.txtFinishAt.Location = new System.Drawing.Point(213, 93);
            this.txtFinishAt.Metrocolor = System.Drawing.Color.Empty;
            this.txtFinishAt.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtFinishAt.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.SelectOnValidation;
            this.txtFinishAt.Name = "txtFinishAt";
            this.txtFinishAt.NullString = "";
            this.txtFinishAt.NumberDecimalDigits = 3;
            this.txtFinishAt.OnValidationFailed = Syncfusion.Windows.Forms.Tools.OnValidationFailed.RestorePreviousValue;
            this.txtFinishAt.Size = new System.Drawing.Size(125, 26);
            this.txtFinishAt.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtFinishAt.TabIndex = 11;
            this.txtFinishAt.Text = "0.000";
            this.txtFinishAt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtFinishAt.ThemesEnabled = false;
            // 
            // lblFinishAt
            // 
            this.lblFinishAt.Location = new System.Drawing.Point(6, 93);
            this.lblFinishAt.Name = "lblFinishAt";
            this.lblFinishAt.Size = new System.Drawing.Size(201, 23);
            this.lblFinishAt.TabIndex = 8;
            this.lblFinishAt.Text = "$ Finish At";
            this.lblFinishAt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStartAt
            // 
            this.txtStartAt.BackGroundColor = System.Drawing.Color.White;
            this.txtStartAt.BeforeTouchSize = new System.Drawing.Size(121, 26);
            this.txtStartAt.BorderColor = System.Drawing.Color.Empty;
            this.txtStartAt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStartAt.CornerRadius = 5;
            this.txtStartAt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStartAt.DoubleValue = 0D;
            this.txtStartAt.Location = new System.Drawing.Point(217, 56);
            this.txtStartAt.Metrocolor = System.Drawing.Color.Empty;
            this.txtStartAt.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtStartAt.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.SelectOnValidation;
            this.txtStartAt.Name = "txtStartAt";
            this.txtStartAt.NullString = "";
            this.txtStartAt.NumberDecimalDigits = 3;
            this.txtStartAt.OnValidationFailed = Syncfusion.Windows.Forms.Tools.OnValidationFailed.RestorePreviousValue;
            this.txtStartAt.Size = new System.Drawing.Size(121, 26);
            this.txtStartAt.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            this.txtStartAt.TabIndex = 1;
            this.txtStartAt.Text = "0.000";
            this.txtStartAt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStartAt.ThemesEnabled = false;
            // 
            // lblStartAt
            // 
            this.lblStartAt.Location = new System.Drawing.Point(3, 59);
            this.lblStartAt.Name = "lblStartAt";
            this.lblStartAt.Size = new System.Drawing.Size(204, 23);
            this.lblStartAt.TabIndex = 7;
            this.lblStartAt.Text = "$Start At";
            this.lblStartAt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(131, 166);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 35);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(261, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblSpecifyRange
            // 
            this.lblSpecifyRange.Location = new System.Drawing.Point(6, 11);
            this.lblSpecifyRange.Name = "lblSpecifyRange";
            this.lblSpecifyRange.Size = new System.Drawing.Size(332, 23);
            this.lblSpecifyRange.TabIndex = 12;
            this.lblSpecifyRange.Text = "$ Specify Range";
            this.lblSpecifyRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SpecifyPointsRangeDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 213);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlSpecifyRange);
            this.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSinglePointDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlSpecifyRange.ResumeLayout(false);
            this.pnlSpecifyRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinishAt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartAt)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The heading takes the axis title as an argument, while the other labels and both buttons
        /// use fixed localized strings.
        /// </summary>
        private void InitializeLiterals(string sAxisXTitle)
        {
            lblSpecifyRange.Text = SR.PointRange_Spec(sAxisXTitle);
            lblStartAt.Text = SR.PointRange_Start;
            lblFinishAt.Text = SR.PointRange_Fin;
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }

        private void txtValueChanged_DoubleValueChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents)
            {
                return;
            }

            // The cast holds because the constructor attaches this handler only to the two
            // DoubleTextBox controls.
            DoubleTextBox oSource = (DoubleTextBox)sender;

            // Start is compared only with the lower limit and finish only with the upper one. With
            // limits 0 and 10, a start of -1 warns but a start of 12 does not.
            if((oSource == txtStartAt && oSource.DoubleValue < m_dMin) ||
                (oSource == txtFinishAt && oSource.DoubleValue > m_dMax))
            {
                // The limits use default number formatting rather than the boxes' decimal digits,
                // so limits 0 and 10 appear as "0 and 10". Closing the message leaves the entered
                // value in place.
                MessageBox.Show("$ Specify points range within " + m_dMin + " and " + m_dMax + " " + m_sUnit, CysaRo.LocalizedStrings.SR.Information,
                MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
    }
}
