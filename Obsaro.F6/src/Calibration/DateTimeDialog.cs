using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Asks for the date and time to set in the unit; it starts at the computer's time.
    /// </summary>
    public class DateTimeDialog : Form
    {
        private DateTimePicker m_dtpDate = new DateTimePicker();
        private DateTimePicker m_dtpTime = new DateTimePicker();

        public DateTimeDialog()
        {
            Text = "Set Date/Time";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            DateTime dtNow = DateTime.Now;
            m_dtpDate.Format = DateTimePickerFormat.Short;
            m_dtpDate.Value = dtNow;
            m_dtpDate.SetBounds(12, 14, 130, 24);
            m_dtpTime.Format = DateTimePickerFormat.Time;
            m_dtpTime.ShowUpDown = true;
            m_dtpTime.Value = dtNow;
            m_dtpTime.SetBounds(156, 14, 130, 24);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(130, 72, 75, 26);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(211, 72, 75, 26);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { m_dtpDate, m_dtpTime, btnOK, btnCancel });
        }

        /// <summary>The date chosen with the time of day chosen, to the second.</summary>
        public DateTime UnitDateTime
        {
            get
            {
                DateTime dtTime = m_dtpTime.Value;
                return m_dtpDate.Value.Date.Add(new TimeSpan(dtTime.Hour, dtTime.Minute, dtTime.Second));
            }
        }
    }
}
