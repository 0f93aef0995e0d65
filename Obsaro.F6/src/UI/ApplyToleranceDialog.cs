using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Asks for a tolerance type and minus/plus values to apply to all points of a test; each one
    /// is applied only when its box is ticked.
    /// </summary>
    public class ApplyToleranceDialog : Form
    {
        private bool m_bIsTransducer;
        private CheckBox chkType;
        private CheckBox chkMinus;
        private CheckBox chkPlus;
        private ComboBox cmbType;
        private NumericUpDown numMinus;
        private NumericUpDown numPlus;
        private Button btnOK;
        private Button btnCancel;

        public ApplyToleranceDialog(bool bIsTransducer)
        {
            m_bIsTransducer = bIsTransducer;
            InitializeComponent();
            if (m_bIsTransducer)
                F6Shared.Localizer.FillFromEnum(cmbType, typeof(ETransducerToleranceType));
            else
                F6Shared.Localizer.FillFromEnum(cmbType, typeof(ETolerance), ETolerance.Undefined);
            if (cmbType.Items.Count > 0)
                cmbType.SelectedIndex = 0;
        }

        /// <summary>The choices made, read after the dialog closed with OK.</summary>
        public ToleranceSelectionInfo ToleranceSelectInfo
        {
            get
            {
                ToleranceSelectionInfo oInfo = new ToleranceSelectionInfo();
                oInfo.IsTransducer = m_bIsTransducer;
                oInfo.ApplyToleranceType = chkType.Checked;
                oInfo.ApplyMinValue = chkMinus.Checked;
                oInfo.ApplyMaxValue = chkPlus.Checked;
                oInfo.MinValue = (double)numMinus.Value;
                oInfo.MaxValue = (double)numPlus.Value;
                object oType = cmbType.SelectedValue;
                if (m_bIsTransducer)
                    oInfo.TransducerToleranceType = (ETransducerToleranceType)oType;
                else
                    oInfo.ToleranceType = (ETolerance)oType;
                return oInfo;
            }
        }

        private void InitializeComponent()
        {
            chkType = new CheckBox();
            chkMinus = new CheckBox();
            chkPlus = new CheckBox();
            cmbType = new ComboBox();
            numMinus = new NumericUpDown();
            numPlus = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            chkType.Text = m_bIsTransducer ? SR.TransdPt_ToleranceType : SR.TestPointsGrid_Tolerance;
            chkType.SetBounds(12, 12, 120, 22);
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.SetBounds(140, 12, 150, 22);
            chkMinus.Text = SR.Minus;
            chkMinus.SetBounds(12, 44, 120, 22);
            chkPlus.Text = SR.Plus;
            chkPlus.SetBounds(12, 76, 120, 22);
            foreach (NumericUpDown oNum in new NumericUpDown[] { numMinus, numPlus })
            {
                oNum.DecimalPlaces = 3;
                oNum.Minimum = 0;
                oNum.Maximum = 1000000;
            }
            numMinus.SetBounds(140, 44, 150, 22);
            numPlus.SetBounds(140, 76, 150, 22);
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(134, 112, 75, 25);
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(215, 112, 75, 25);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(304, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = SR.TestPointsGrid_Tolerance;
            Controls.AddRange(new Control[] { chkType, cmbType, chkMinus, numMinus, chkPlus, numPlus, btnOK, btnCancel });
            ResumeLayout(false);
        }
    }
}
