namespace Obsaro.F6.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Obsaro.F6.Model;
    using Obsaro.F6.Services;
    using Obsaro.F6.LocalizedStrings;

    /// <summary>
    /// Asks for the time of day at which a go-at or preset-until run starts, showing the
    /// instrument's clock as read when the dialog opens.
    /// </summary>
    public class GoAtDialog : Form
    {
        private readonly TimeSpan m_oInstrumentTime;
        private DateTimePicker m_oTimePicker;
        private Label m_oMessage;

        public GoAtDialog(SatelliteSyncTestBase oTest, FInstrument oInstrument)
            : this(oTest.IsPresetUntil ? ERunMode.PresetUntil : ERunMode.GoAt, oInstrument)
        {
        }

        public GoAtDialog(ERunMode eRunMode, FInstrument oInstrument)
        {
            m_oInstrumentTime = oInstrument.InstrumentTime;

            Text = F6Shared.Localizer.EnumString(typeof(ERunMode), eRunMode);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);

            m_oTimePicker = new DateTimePicker();
            m_oTimePicker.Format = DateTimePickerFormat.Time;
            m_oTimePicker.ShowUpDown = true;
            m_oTimePicker.Bounds = new Rectangle(12, 12, 120, 20);
            m_oTimePicker.Value = DateTime.Today.Add(m_oInstrumentTime);
            m_oTimePicker.ValueChanged += delegate { UpdateMessage(); };

            m_oMessage = new Label();
            m_oMessage.Bounds = new Rectangle(12, 42, 276, 20);

            Button oOK = new Button();
            oOK.Text = "OK";
            oOK.DialogResult = DialogResult.OK;
            oOK.Bounds = new Rectangle(132, 74, 75, 25);

            Button oCancel = new Button();
            oCancel.Text = "Cancel";
            oCancel.DialogResult = DialogResult.Cancel;
            oCancel.Bounds = new Rectangle(213, 74, 75, 25);

            Controls.AddRange(new Control[] { m_oTimePicker, m_oMessage, oOK, oCancel });
            AcceptButton = oOK;
            CancelButton = oCancel;
            UpdateMessage();
        }

        /// <summary>
        /// The instrument's time of day when the dialog was opened.
        /// </summary>
        public TimeSpan InstrumentTime
        {
            get { return m_oInstrumentTime; }
        }

        /// <summary>
        /// The time of day chosen for the run.
        /// </summary>
        public TimeSpan GoAtTime
        {
            get { return m_oTimePicker.Value.TimeOfDay; }
        }

        private void UpdateMessage()
        {
            m_oMessage.Text = SR.GoAtTimeMessage(m_oInstrumentTime, GoAtTime);
        }
    }
}
