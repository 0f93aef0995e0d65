using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.Interfaces;
using Obsaro.Plotting.LocalizedStrings;
using Obsaro.Plotting.Model;
using Obsaro.Preferences;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// A small window beside the plot with the time of each data cursor and every visible
    /// signal's value there; with DeltasEnabled also the differences between neighbouring
    /// cursors, with ShowStateReadout the state each cursor lies in.
    /// </summary>
    public class CursorReadoutsForm : Form
    {
        #region Fields

        private SignalControl m_oSignalControl;
        private ToolStrip m_oToolStrip;
        private ToolStripLabel m_oTitle;
        private CheckBox m_chkSnap;
        private ListView m_lvReadouts;
        private IColorizable m_oSelectedSource;
        private bool m_bShowStateReadout = true;
        private bool m_bDeltasEnabled = false;

        #endregion

        public CursorReadoutsForm(Form oOwner, SignalControl oSignalControl)
        {
            m_oSignalControl = oSignalControl;
            Owner = oOwner;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_oToolStrip = new ToolStrip();
            m_oTitle = new ToolStripLabel();
            m_chkSnap = new CheckBox();
            m_lvReadouts = new ListView();
            SuspendLayout();

            m_oToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_oToolStrip.Items.Add(m_oTitle);

            m_chkSnap.Text = SR.Readouts_SnapToStates;
            m_chkSnap.AutoSize = true;
            m_chkSnap.Visible = false;
            m_chkSnap.CheckedChanged += new EventHandler(m_chkSnap_CheckedChanged);
            m_oToolStrip.Items.Add(new ToolStripControlHost(m_chkSnap));

            m_lvReadouts.Dock = DockStyle.Fill;
            m_lvReadouts.View = View.Details;
            m_lvReadouts.FullRowSelect = true;
            m_lvReadouts.HideSelection = false;
            m_lvReadouts.MultiSelect = false;
            m_lvReadouts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            m_lvReadouts.Font = new Font("Tahoma", 8F);

            Controls.Add(m_lvReadouts);
            Controls.Add(m_oToolStrip);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(360, 200);
            Text = SR.Readouts_Title;
            ResumeLayout(false);
        }

        #region Properties

        public bool ShowStateReadout
        {
            get { return m_bShowStateReadout; }
            set { m_bShowStateReadout = value; Rebuild(); }
        }

        public bool DeltasEnabled
        {
            get { return m_bDeltasEnabled; }
            set { m_bDeltasEnabled = value; Rebuild(); }
        }

        /// <summary>
        /// Offers the choice to snap dragged cursors to the start of a state.
        /// </summary>
        public bool EnableSnapToStateBoundaries
        {
            get { return m_chkSnap.Visible; }
            set { m_chkSnap.Visible = value; }
        }

        public bool SpecialEditMode { get; private set; }

        #endregion

        #region Methods

        public void AddControlToToolbar(Control oControl)
        {
            m_oToolStrip.Items.Add(new ToolStripControlHost(oControl));
        }

        /// <summary>
        /// Titles the window for an editing job done with the cursors, such as moving state
        /// boundaries; oTarget is the control that ends it.
        /// </summary>
        public void BeginSpecialEditingMode(string sTitle, Control oTarget)
        {
            SpecialEditMode = true;
            m_oTitle.Text = sTitle;
            m_oTitle.Font = new Font(m_oToolStrip.Font, FontStyle.Bold);
        }

        public void EndSpecialEditingMode()
        {
            SpecialEditMode = false;
            m_oTitle.Text = string.Empty;
        }

        /// <summary>
        /// Marks the row of the signal that stands for the source; null marks none.
        /// </summary>
        public void SelectSignal(IColorizable oSource)
        {
            m_oSelectedSource = oSource;
            foreach (ListViewItem oItem in m_lvReadouts.Items)
            {
                SignalInfo oInfo = oItem.Tag as SignalInfo;
                oItem.Selected = oSource != null && oInfo != null && oInfo.ColorizableSource == oSource;
            }
        }

        /// <summary>
        /// Reads every value again at the cursors' current places.
        /// </summary>
        public void Rebuild()
        {
            PlotModel oModel = m_oSignalControl.PlotModel;
            DataCursorMgr oMgr = m_oSignalControl.DataCursorMgr;
            List<DataCursor> cCursors = oMgr == null ? new List<DataCursor>() : oMgr.DataCursors;

            m_lvReadouts.BeginUpdate();
            m_lvReadouts.Columns.Clear();
            m_lvReadouts.Items.Clear();
            m_lvReadouts.Columns.Add(SR.Readouts_Signal, 130);
            foreach (DataCursor oCursor in cCursors)
                m_lvReadouts.Columns.Add(oCursor.Label, 70, HorizontalAlignment.Right);
            bool bDeltas = m_bDeltasEnabled && cCursors.Count > 1;
            if (bDeltas)
            {
                for (int i = 1; i < cCursors.Count; i++)
                    m_lvReadouts.Columns.Add(cCursors[i].Label + "-" + cCursors[i - 1].Label, 70, HorizontalAlignment.Right);
            }

            if (oModel != null && oModel.XAxesInfos.Count > 0 && oMgr.CursorsVisible)
            {
                XAxisInfo oXInfo = oModel.XAxesInfos[0];
                string sTime = string.IsNullOrEmpty(oXInfo.CursorReadoutsLabel) ? SR.Readouts_Time(SessionPreferences.GetUnitSymbol(typeof(EDisplayUnitsTime), PlotModel.PlotPreferences.UnitsTime)) : oXInfo.CursorReadoutsLabel;
                double[] adfTimes = new double[cCursors.Count];
                for (int i = 0; i < cCursors.Count; i++)
                    adfTimes[i] = oXInfo.GetXValueFromDataCursor(cCursors[i]);
                AddRow(sTime, null, adfTimes, "0.####", string.Empty, bDeltas);

                foreach (SignalInfo oInfo in oModel.Signals)
                {
                    SignalInfoState oStates = oInfo as SignalInfoState;
                    if (oStates != null)
                    {
                        if (m_bShowStateReadout)
                            AddStateRow(oStates, cCursors);
                        continue;
                    }
                    if (!oInfo.TraceVisible)
                        continue;

                    double[] adfValues = new double[cCursors.Count];
                    for (int i = 0; i < cCursors.Count; i++)
                    {
                        int ixSample = oInfo.XAxisInfo.GetSampleIndexFromDataCursor(cCursors[i]);
                        adfValues[i] = ixSample >= 0 && ixSample < oInfo.DataLength ? oInfo.GetY(ixSample) : double.NaN;
                    }
                    PlotRegionAnalog oAnalog = oInfo.PlotRegion as PlotRegionAnalog;
                    AddRow(oInfo.SignalName, oInfo, adfValues, oAnalog != null ? oAnalog.FormatString : "0", oInfo.PlotRegion.UnitsSymbol, bDeltas);
                }
            }
            m_lvReadouts.EndUpdate();
            SelectSignal(m_oSelectedSource);
        }

        private void AddRow(string sName, SignalInfo oInfo, double[] adfValues, string sFormat, string sUnits, bool bDeltas)
        {
            ListViewItem oItem = new ListViewItem(sName);
            oItem.Tag = oInfo;
            if (oInfo != null && oInfo.PlotChannel != null)
                oItem.ForeColor = oInfo.PlotChannel.Color;
            foreach (double dfValue in adfValues)
                oItem.SubItems.Add(FormatValue(dfValue, sFormat, sUnits));
            if (bDeltas)
            {
                for (int i = 1; i < adfValues.Length; i++)
                    oItem.SubItems.Add(FormatValue(adfValues[i] - adfValues[i - 1], sFormat, sUnits));
            }
            m_lvReadouts.Items.Add(oItem);
        }

        private void AddStateRow(SignalInfoState oStates, List<DataCursor> cCursors)
        {
            ListViewItem oItem = new ListViewItem(SR.Readouts_State);
            foreach (DataCursor oCursor in cCursors)
                oItem.SubItems.Add(oStates.GetStateLabel(oStates.XAxisInfo.GetSampleIndexFromDataCursor(oCursor)));
            m_lvReadouts.Items.Add(oItem);
        }

        private static string FormatValue(double dfValue, string sFormat, string sUnits)
        {
            if (double.IsNaN(dfValue))
                return "*";
            string sText = dfValue.ToString(sFormat);
            return string.IsNullOrEmpty(sUnits) ? sText : sText + " " + sUnits;
        }

        private void m_chkSnap_CheckedChanged(object sender, EventArgs e)
        {
            m_oSignalControl.DataCursorMgr.SnapToStateBoundaries = m_chkSnap.Checked;
        }

        /// <summary>
        /// Closing the window only hides it; the signal control keeps it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        #endregion
    }
}
