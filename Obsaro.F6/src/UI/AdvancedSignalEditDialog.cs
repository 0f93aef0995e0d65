/*
 * A modal dialog that collects a copy-or-move choice, a repeat count and an insertion point for a
 * playback test. The two-argument constructor builds the controls, localizes their text and fills
 * the insertion list from the test's states. Once the dialog closes, the caller reads IsCopy,
 * Count, InsertAt and Description straight from the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    public class AdvancedSignalEditDialog : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor, and InsertAt reads it, so an instance built
        /// with the parameterless constructor cannot answer InsertAt.
        /// </summary>
        private IPlaybackTest m_oTest;
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Label lblCount;
        private NumericUpDown spinRepeat;
        private RadioButton rbMove;
        private RadioButton rbCopy;
        private ComboBox cmbInsertAt;
        private Label lblInsert;
        private Obsaro.UI.Shared.HintPanelButton btnOK;

        public AdvancedSignalEditDialog()
        {
            InitializeComponent();
        }

        public AdvancedSignalEditDialog(IPlaybackTest oTest, System.Drawing.Point oLocation)
            :this()
        {
            // Runs after this(), so the controls already exist when their text and items are set.
            InitializeLiterals();

            this.m_oTest = oTest;
            this.Location = oLocation;

            int iStates = oTest.States.Count;

            for (int iX = 0; iX < iStates; iX++)
            {
                this.cmbInsertAt.Items.Add(SR.AdvEdit_InsertAt(iX + 1, iStates, oTest.States[iX].Label));
            }

            // The extra last entry stands for the end: with 3 states the list has 4 entries, and
            // index 3 is the end.
            this.cmbInsertAt.Items.Add(SR.AdvEdit_InsertAtEnd);

            this.cmbInsertAt.SelectedIndex = 0;
        }

        public bool IsCopy
        {
            get
            {
                return this.rbCopy.Checked;
            }
        }

        public int Count
        {
            get
            {
                // The spinner allows 1 through 10000, so the result stays in that range.
                return (int)this.spinRepeat.Value;
            }
        }

        public int InsertAt
        {
            get
            {
                return this.GetInsertIndex();
            }
        }

        public string Description
        {
            get
            {
                return SR.AdvEdit_Description(this.rbCopy.Checked ? SR.AdvEdit_Copy : SR.AdvEdit_Move, this.cmbInsertAt.Text, this.spinRepeat.Value);
            }
        }

        private int GetInsertIndex()
        {
            int iIndex = this.cmbInsertAt.SelectedIndex;

            // An index below the state count maps to that state's StartSample, and the end entry
            // maps to the total sample count.
            if (iIndex < this.m_oTest.States.Count)
            {
                return ((PlaybackState)this.m_oTest.States[iIndex]).StartSample;
            }
            else
            {
                return m_oTest.Comtrade.ComtradeHeader.SampleCount;
            }
        }

        private void InitializeLiterals()
        {
            rbCopy.Text = SR.AdvEdit_Copy;
            rbMove.Text = SR.AdvEdit_Move;
            lblCount.Text = SR.AdvEdit_Count;
            lblInsert.Text = SR.AdvEdit_Insert;
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual, so the Location passed to the constructor is used.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.lblCount = new System.Windows.Forms.Label();
            this.spinRepeat = new System.Windows.Forms.NumericUpDown();
            this.rbMove = new System.Windows.Forms.RadioButton();
            this.rbCopy = new System.Windows.Forms.RadioButton();
            this.cmbInsertAt = new System.Windows.Forms.ComboBox();
            this.lblInsert = new System.Windows.Forms.Label();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spinRepeat)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(269, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 26);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(7, 132);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(117, 18);
            this.lblCount.TabIndex = 20;
            this.lblCount.Text = "$Count";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // spinRepeat
            // 
            this.spinRepeat.Location = new System.Drawing.Point(136, 128);
            this.spinRepeat.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.spinRepeat.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinRepeat.Name = "spinRepeat";
            this.spinRepeat.Size = new System.Drawing.Size(61, 26);
            this.spinRepeat.TabIndex = 19;
            this.spinRepeat.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // rbMove
            // 
            this.rbMove.AutoSize = true;
            this.rbMove.Location = new System.Drawing.Point(136, 23);
            this.rbMove.Name = "rbMove";
            this.rbMove.Size = new System.Drawing.Size(73, 22);
            this.rbMove.TabIndex = 18;
            this.rbMove.Text = "$Move";
            this.rbMove.UseVisualStyleBackColor = true;
            // 
            // rbCopy
            // 
            this.rbCopy.AutoSize = true;
            this.rbCopy.Checked = true;
            this.rbCopy.Location = new System.Drawing.Point(135, 51);
            this.rbCopy.Name = "rbCopy";
            this.rbCopy.Size = new System.Drawing.Size(70, 22);
            this.rbCopy.TabIndex = 17;
            this.rbCopy.TabStop = true;
            this.rbCopy.Text = "$Copy";
            this.rbCopy.UseVisualStyleBackColor = true;
            // 
            // cmbInsertAt
            // 
            this.cmbInsertAt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInsertAt.FormattingEnabled = true;
            this.cmbInsertAt.Location = new System.Drawing.Point(136, 86);
            this.cmbInsertAt.Name = "cmbInsertAt";
            this.cmbInsertAt.Size = new System.Drawing.Size(251, 26);
            this.cmbInsertAt.TabIndex = 16;
            // 
            // lblInsert
            // 
            this.lblInsert.Location = new System.Drawing.Point(7, 90);
            this.lblInsert.Name = "lblInsert";
            this.lblInsert.Size = new System.Drawing.Size(117, 19);
            this.lblInsert.TabIndex = 15;
            this.lblInsert.Text = "$Insert";
            this.lblInsert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(136, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(118, 26);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AdvancedSignalEditDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 214);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.spinRepeat);
            this.Controls.Add(this.rbMove);
            this.Controls.Add(this.rbCopy);
            this.Controls.Add(this.cmbInsertAt);
            this.Controls.Add(this.lblInsert);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedSignalEditDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Advanced Move/Copy";
            ((System.ComponentModel.ISupportInitialize)(this.spinRepeat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
