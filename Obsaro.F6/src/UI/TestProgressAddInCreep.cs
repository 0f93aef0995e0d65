using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Creep add-in to the test progress bar control that can be used to manually issue UP/DOWN/SENSE 
    /// commands. Generalized to handle various ranges and units.
    /// </summary>
    public partial class TestProgressAddInCreep : UserControl, IKeyDownHandler
    {
        private string m_sUnits;
        private double m_dfValue;
        private double m_dfMax;

        public TestProgressAddInCreep()
        {
            InitializeComponent();

            btnSense.Text = LocalizedStrings.SR.CreepAddin_Sense;
            btnNoOp.Text = LocalizedStrings.SR.CreepAddin_Noop;
        }

        public TestProgressAddInCreep(EventHandler evtClickHandler,
                                      double dfValue, double dfMax, string sUnits) :
            this()
        {
            m_sUnits = sUnits;
            m_dfValue = dfValue;
            m_dfMax = dfMax;

            // These replace the designer's string tags, and one handler serves all four buttons,
            // so the sender's tag tells it which action was chosen.
            btnUp.Tag = ECreepAction.Up;
            btnDn.Tag = ECreepAction.Down;
            btnSense.Tag = ECreepAction.Sense;
            btnNoOp.Tag = ECreepAction.Noop;

            btnUp.Click += evtClickHandler;
            btnDn.Click += evtClickHandler;
            btnSense.Click += evtClickHandler;
            btnNoOp.Click += evtClickHandler;

            btnEdit1.TextBox.TextAlign = HorizontalAlignment.Center;
            // Read-only, so this class changes the text only through UpdateDisplay.
            btnEdit1.TextBox.ReadOnly = true;
            btnEdit1.TextBox.BackColor = SystemColors.ControlLight;

            UpdateDisplay();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Required by IKeyDownHandler
        /// </summary>
        public void HandleKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Return maps to Sense; any other key is left unhandled.
            if (e.KeyCode == Keys.Up)
            {
                btnUp.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                btnDn.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                btnSense.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Set the new value and update the control
        /// </summary>
        public double Value
        {
            get { return m_dfValue; }
            set 
            {
                m_dfValue = value;
                // Any new value re-enables stepping, which undoes an earlier DisableUpDown.
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Update reset the textbox display to the new value.
        /// </summary>
        void UpdateDisplay()
        {
            // Shows at least three and at most four decimals: 1.5 with "mm" gives "1.500 mm", and
            // 1.23456 gives "1.2346 mm".
            btnEdit1.TextBox.Text = String.Format("{0:0.000#} {1}", m_dfValue, m_sUnits);
            EnableUpDown();
        }

        /// <summary>
        /// Disable up/down (used after user issues SENSE command).
        /// </summary>
        public void DisableUpDown()
        {

            btnUp.Enabled = false;
            btnDn.Enabled = false;
        }

        /// <summary>
        /// Enable up/down, but disable the up/down buttons as needed based on the value.
        /// </summary>
        public void EnableUpDown()
        {
            // The comparisons are strict: at exactly the maximum Up is off, and at zero or below
            // Down is off.
            btnUp.Enabled = (m_dfValue < m_dfMax);
            btnDn.Enabled = (m_dfValue > 0);
        }
    }
}
