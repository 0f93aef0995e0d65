using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Status-bar control for the instrument battery: a voltage choice and an on/off box. It
    /// follows the dispatcher of the main form it sits on (see WireEvents); ticking the box
    /// switches the instrument battery through that dispatcher. The battery is the one test set's:
    /// a status reported to any window's widget is shown by all, and a widget of a window opened
    /// later starts from it.
    /// </summary>
    public class BatteryWidget : UserControl
    {
        private Label m_lblBattery;
        private ComboBox m_cmbVoltage;
        private CheckBox m_chkOn;
        private F6Dispatcher m_oDispatcher;
        private bool m_bIsBatteryOn;
        private bool m_bIgnoreEvents;
        private static readonly List<BatteryWidget> s_cWidgets = new List<BatteryWidget>();
        private static BatteryEventArgs? s_oLastStatus;

        public BatteryWidget()
        {
            m_lblBattery = new Label();
            m_cmbVoltage = new ComboBox();
            m_chkOn = new CheckBox();

            m_lblBattery.Text = Obsaro.F6.LocalizedStrings.SR.Cal_Battery;
            m_lblBattery.AutoSize = false;
            m_lblBattery.TextAlign = ContentAlignment.MiddleLeft;
            m_lblBattery.SetBounds(2, 2, 70, 22);

            m_cmbVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbVoltage.SetBounds(74, 2, 80, 22);
            foreach (EBatteryAmplitude eAmplitude in new EBatteryAmplitude[] { EBatteryAmplitude.Volts48, EBatteryAmplitude.Volts125, EBatteryAmplitude.Volts250 })
            {
                m_cmbVoltage.Items.Add(FInstrument6000.BatteryEnumToVoltage(eAmplitude));
            }
            m_cmbVoltage.SelectedIndex = 0;

            m_chkOn.Text = "On";
            m_chkOn.SetBounds(160, 2, 70, 22);

            Controls.Add(m_lblBattery);
            Controls.Add(m_cmbVoltage);
            Controls.Add(m_chkOn);
            Size = new Size(238, 26);

            s_cWidgets.Add(this);
            if (s_oLastStatus != null)
                ShowStatus(s_oLastStatus.Value);
        }

        protected override void Dispose(bool disposing)
        {
            s_cWidgets.Remove(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Voltage chosen in the widget.
        /// </summary>
        public double Voltage
        {
            get { return (m_cmbVoltage.SelectedItem == null) ? 0 : (double)m_cmbVoltage.SelectedItem; }
        }

        public bool IsBatteryOn
        {
            get { return m_bIsBatteryOn; }
        }

        /// <summary>
        /// The voltage shown when nothing else chose one; a value not in the list is added to it.
        /// </summary>
        public double DefaultBatteryVoltage
        {
            get { return Voltage; }
            set
            {
                if (value <= 0) return;
                m_bIgnoreEvents = true;
                if (!m_cmbVoltage.Items.Contains(value))
                    m_cmbVoltage.Items.Add(value);
                m_cmbVoltage.SelectedItem = value;
                m_bIgnoreEvents = false;
            }
        }

        /// <summary>
        /// Ties the widget to the dispatcher of the main form holding it; call once the widget is
        /// on the form.
        /// </summary>
        public void WireEvents()
        {
            MainFormBase oForm = FindForm() as MainFormBase;
            if (oForm == null || !(oForm.Dispatcher is F6Dispatcher)) return;

            m_oDispatcher = (F6Dispatcher)oForm.Dispatcher;
            m_oDispatcher.BatteryStatusChanged += new F6Dispatcher.BatteryStatusChangedHandler(dispatcher_BatteryStatusChanged);
            m_chkOn.CheckedChanged += new EventHandler(chkOn_CheckedChanged);
            m_cmbVoltage.SelectedIndexChanged += new EventHandler(cmbVoltage_SelectedIndexChanged);
        }

        private void cmbVoltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents || m_oDispatcher == null) return;
            m_oDispatcher.DefaultBatteryVoltage = Voltage;
        }

        private void dispatcher_BatteryStatusChanged(object sender, BatteryEventArgs e)
        {
            s_oLastStatus = e;
            foreach (BatteryWidget oWidget in s_cWidgets.ToArray())
                oWidget.ShowStatus(e);
        }

        private void ShowStatus(BatteryEventArgs e)
        {
            m_bIgnoreEvents = true;
            m_bIsBatteryOn = e.BatteryOn;
            m_chkOn.Checked = e.BatteryOn;
            m_bIgnoreEvents = false;
            if (e.Voltage > 0)
                DefaultBatteryVoltage = e.Voltage;
        }

        private void chkOn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents || m_oDispatcher == null) return;

            // The instrument is opened for the switch only; without one the box falls back.
            double dfVoltage = m_chkOn.Checked ? Voltage : 0;
            if (m_oDispatcher.InitializeInstrument(false))
            {
                m_oDispatcher.SetBatteryVoltage(dfVoltage);
                m_oDispatcher.StopInstrument();
            }
            else
            {
                m_bIgnoreEvents = true;
                m_chkOn.Checked = m_bIsBatteryOn;
                m_bIgnoreEvents = false;
            }
        }
    }
}
