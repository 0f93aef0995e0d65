using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.F6.IO;
using Obsaro.F6.Interfaces;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// A small main window with the F6 dispatcher and one leaf panel, as the suite's test editors
    /// hold the points grids and plots.
    /// </summary>
    internal class PointsHost : MainFormBase
    {
        public readonly LeafPanelBase Leaf = new LeafPanelBase();

        public PointsHost(string sTitle, Size oSize)
        {
            m_oDispatcher = new HostDispatcher(this);
            Text = sTitle;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            Size = oSize;
            AddOuterTabPanel(Leaf, sTitle, "POINTS");
        }

        /// <summary>The dispatcher of a test editor with no instrument and no plan open.</summary>
        private class HostDispatcher : F6Dispatcher
        {
            public HostDispatcher(MainFormBase oMainForm) : base(oMainForm) { }
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return null; } }
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return false; } }
            public override TestBase Test { get { return null; } }
        }

        /// <summary>Clicks a button cell the way the grid does: its binding is told which button.</summary>
        public static void ClickButton(BoundGrid oGrid, int ixRow, int ixCol)
        {
            ((GridCellBinding)oGrid[ixRow, ixCol].Tag).Clicked(oGrid[ixRow, ixCol], 0);
        }

        /// <summary>Edits a cell as a user does: select it, type, leave it. False when the grid refused the text.</summary>
        public static bool Type(BoundGrid oGrid, int ixRow, int ixCol, string sText)
        {
            if (!oGrid.CurrentCell.MoveTo(ixRow, ixCol))
                return false;
            oGrid.CurrentCell.BeginEdit();
            TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
            oEditor.Text = sText;
            return oGrid.CurrentCell.Deactivate(false);
        }

        /// <summary>Runs fnAct and closes the message it shows, if any; gives the message's text or null.</summary>
        public static string DismissMessage(Func<bool> fnAct, out bool bResult)
        {
            string sMessage = null;
            Form[] aoBefore = Application.OpenForms.OfType<Form>().ToArray();
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += (s, e) =>
            {
                Form oBox = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && !aoBefore.Contains(f));
                if (oBox == null)
                    return;
                oTimer.Stop();
                // Mono's message box paints its text (kept in msgbox_text) instead of showing it in a control
                sMessage = string.Join(" ", oBox.Controls.OfType<Control>().Select(c => c.Text)) + " " + oBox.Text + " " + oBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(oBox);
                UiHost.Shot("refused-edit");
                oBox.Close();
            };
            oTimer.Start();
            try
            {
                bResult = fnAct();
            }
            finally
            {
                oTimer.Stop();
                oTimer.Dispose();
            }
            return sMessage;
        }

        /// <summary>Runs fnAct, which opens a modal dialog of type T, and handles the dialog with fnOnDialog.</summary>
        public static void WithDialog<T>(Action fnAct, Action<T> fnOnDialog) where T : Form
        {
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += (s, e) =>
            {
                T oDialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (oDialog == null)
                    return;
                oTimer.Stop();
                UiHost.Shot(typeof(T).Name);
                fnOnDialog(oDialog);
            };
            oTimer.Start();
            try
            {
                fnAct();
            }
            finally
            {
                oTimer.Stop();
                oTimer.Dispose();
            }
        }
    }
}
