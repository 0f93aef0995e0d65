using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Edits an instrument record of the ProtectionWeb instrument query; InstrumentData is the
    /// edited copy, the record passed in stays as it was.
    /// </summary>
    public class ModifyInstrumentDialog : Form
    {
        private readonly InstrumentInfo m_oInfo;
        private readonly TextBox[] m_aoBoxes;
        private static readonly string[] s_asLabels = { "Serial number", "CPU ID", "Model", "Calibration date", "Firmware", "Feature ID" };

        public ModifyInstrumentDialog(InstrumentInfo oInfo)
        {
            m_oInfo = oInfo;
            Text = "Modify Instrument";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 40 + s_asLabels.Length * 28);

            string[] asValues = { oInfo.SerialNumber, oInfo.CpuId, oInfo.ModelType, oInfo.CalibrationDate, oInfo.FirmwareBuild, oInfo.MarketingId };
            m_aoBoxes = new TextBox[s_asLabels.Length];
            for (int ix = 0; ix < s_asLabels.Length; ix++)
            {
                Controls.Add(new Label { Text = s_asLabels[ix], Location = new Point(10, 13 + ix * 28), AutoSize = true });
                m_aoBoxes[ix] = new TextBox { Text = asValues[ix] ?? string.Empty, Location = new Point(120, 10 + ix * 28), Width = 210 };
                Controls.Add(m_aoBoxes[ix]);
            }

            Button btnOK = new Button { Text = CysaRo.LocalizedStrings.SR.BtnOK, DialogResult = DialogResult.OK, Location = new Point(170, ClientSize.Height - 32) };
            Button btnCancel = new Button { Text = CysaRo.LocalizedStrings.SR.BtnCancel, DialogResult = DialogResult.Cancel, Location = new Point(255, ClientSize.Height - 32) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The record with the values typed in.
        /// </summary>
        public InstrumentInfo InstrumentData
        {
            get
            {
                return new InstrumentInfo
                {
                    InstrumentIdList = m_oInfo.InstrumentIdList,
                    SerialNumber = m_aoBoxes[0].Text,
                    CpuId = m_aoBoxes[1].Text,
                    ModelType = m_aoBoxes[2].Text,
                    CalibrationDate = m_aoBoxes[3].Text,
                    FirmwareBuild = m_aoBoxes[4].Text,
                    MarketingId = m_aoBoxes[5].Text,
                    Options = m_oInfo.Options,
                    SVCapability = m_oInfo.SVCapability,
                    Boards = m_oInfo.Boards,
                    LastOperator = m_oInfo.LastOperator,
                    LastUsedDate = m_oInfo.LastUsedDate
                };
            }
        }
    }
}
