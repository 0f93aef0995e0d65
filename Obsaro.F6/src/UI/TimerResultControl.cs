using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// The timer results of a run, one row a timer: its label, start and stop, the expected and
    /// measured times and the pass/fail status. In history it shows the run selected there,
    /// otherwise the test's latest run.
    /// </summary>
    public class TimerResultControl : F6LeafControlBase
    {
        private const int HDR = 1;
        private const int LBL = 1;
        private const int STA = 2;
        private const int STP = 3;
        private const int EXP = 4;
        private const int ACT = 5;
        private const int PF = 6;

        private BoundGrid m_oGrid;

        public TimerResultControl()
        {
            m_oGrid = new BoundGrid();
            m_oGrid.Dock = DockStyle.Fill;
            m_oGrid.ColCount = PF;
            m_oGrid.RowCount = HDR;
            m_oGrid.HideRows[0] = m_oGrid.HideCols[0] = true;
            m_oGrid.ColWidths[LBL] = 140;
            m_oGrid.ColWidths[STA] = m_oGrid.ColWidths[STP] = 160;
            m_oGrid.ColWidths[EXP] = m_oGrid.ColWidths[ACT] = 100;
            m_oGrid.ColWidths[PF] = 40;
            Controls.Add(m_oGrid);
        }

        /// <summary>The kind of test whose timers are shown.</summary>
        public ETestContext TestContext { get; set; }

        /// <summary>Shows the timers of the run anew.</summary>
        public void ResyncGrid()
        {
            TestRun oRun = null;
            if (F6Dispatcher != null)
                oRun = IsHistory ? F6Dispatcher.SelectedTestRun : F6Dispatcher.Test?.LatestTestRun;
            List<ResultInfoTimer> cTimers = new List<ResultInfoTimer>();
            if (oRun != null && oRun.TestPointResults != null)
            {
                foreach (TestPointResult oPoint in oRun.TestPointResults)
                    if (oPoint.TimerResults != null)
                        cTimers.AddRange(oPoint.TimerResults);
            }

            m_oGrid.BeginUpdate();
            m_oGrid.RowCount = HDR + cTimers.Count;
            m_oGrid.SetBaseStyle(EGridBaseStyle.ColumnHeader, GridRangeInfo.Row(HDR));
            m_oGrid.SetCellValue(HDR, LBL, SR.Timers_Label);
            m_oGrid.SetCellValue(HDR, STA, SR.Timers_StartState);
            m_oGrid.SetCellValue(HDR, STP, SR.Timers_StopEvent);
            m_oGrid.SetCellValue(HDR, EXP, SR.Timers_ExpectedResult);
            m_oGrid.SetCellValue(HDR, ACT, SR.Timers_Time);
            if (cTimers.Count > 0)
            {
                m_oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(HDR + 1, LBL, HDR + cTimers.Count, ACT));
                m_oGrid.MakeImageCells(GridRangeInfo.Cells(HDR + 1, PF, HDR + cTimers.Count, PF), GeneralImagesHelper.PassFailImageList);
            }
            double dFrequency = F6Dispatcher == null ? 60 : F6Dispatcher.RelayNominalFrequency;
            for (int ix = 0; ix < cTimers.Count; ix++)
            {
                ResultInfoTimer oTimer = cTimers[ix];
                int ixRow = HDR + 1 + ix;
                m_oGrid.SetCellValue(ixRow, LBL, oTimer.Label);
                m_oGrid.SetCellValue(ixRow, STA, oTimer.Start);
                m_oGrid.SetCellValue(ixRow, STP, oTimer.Stop);
                m_oGrid.SetTimeUnitsBinding(ixRow, EXP, null, null, oTimer, "Expected", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, dFrequency);
                if (oTimer.Operation == EResultOperation.Operation)
                    m_oGrid.SetTimeUnitsBinding(ixRow, ACT, null, null, oTimer, "Actual", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, dFrequency);
                else
                    m_oGrid.SetCellValue(ixRow, ACT, F6Shared.Localizer.EnumString(typeof(EResultOperation), oTimer.Operation, "SYMB"));
                m_oGrid.SetImageIndex(ixRow, PF, (int)oTimer.PassFail);
            }
            m_oGrid.EndUpdate();
        }
    }
}
