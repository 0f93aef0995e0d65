/*
 * Positions the panel's grids, selector group and diagram panel in two centred columns and reacts
 * to fault-location and tap-position changes coming from the diagram. Each change handler writes a
 * rounded value into the model input, refreshes the affected location-grid cells and then calls
 * RecalculateResults, so the grids show the new value before the results are rebuilt.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;

namespace Obsaro.F6.UI
{
    public partial class PSMPanel : F6LeafPanelBase, ICellChangeListener, IPowerModelDiagramListener
    {
        private enum EGridAction
        {
            NA,
            Config,
            Polar,
            SourceType,
            Primary,
            FaultType,
            FaultElement,
            FaultPosition,
            PT,
            CT,
            TapPosition,
            HSymmetrics,
            HPrePost,
            Relay,
            Impedance,
            FaultImpedance,
            SrcVoltage,
            ShowFaultImage
        }

        #region "layout"
        private void LayoutThisPanel()
        {
            // Layout is skipped completely while this flag is set, so any positions set elsewhere
            // stay as they are.
            if (m_bIgnoreLayoutEvent)
                return;

            this.SuspendLayout();
            // The left-hand width is the row of three grids under the diagram plus two IS3 gaps.
            int wLeft = gridLocations.Width + gridDisplay.Width + gridFault.Width + 2 * IS3;
            int wRight = Math.Max(gridImpedance.Width, gridVoltages.Width);
            // The diagram column is as wide as whichever is wider: the diagram panel or that row
            // of grids.
            int wDiagram = Math.Max(m_oPnlDiagram.Width, wLeft);
            int wTotal = IS3 + wRight + wDiagram;
            // This centres both columns: a Width of 1000 and a wTotal of 800 give left = 100. A
            // narrower panel makes left negative.
            int left = (this.Width - wTotal) / 2;
            int center_right = IS3 + left + wRight;
            // Clamping at 0 keeps the impedance grid visible when left goes negative.
            gridImpedance.Left = Math.Max(0, left + (wRight - gridImpedance.Width)/2);
            gridVoltages.Left = gridImpedance.Left;
            gridVoltages.Top = 15 + gridImpedance.Bottom;

            grpPsmControl.Left = gridVoltages.Right + IS3;
            grpPsmControl.Top  = gridVoltages.Top - IS3;

            grpSelectors.Left = center_right + (wDiagram - grpSelectors.Width) / 2;
            grpSelectors.Top = -3;                
            m_oPnlDiagram.Left = center_right + (wDiagram - m_oPnlDiagram.Width) / 2;
            m_oPnlDiagram.Top = 5 + grpSelectors.Bottom;

            // The grid row is centred under the diagram, and each next grid sits 5 px to the right
            // of the one before.
            gridDisplay.Left = center_right + (wDiagram - wLeft) / 2;
            gridDisplay.Top = IS3 + m_oPnlDiagram.Bottom;

            gridFault.Left = 5 + gridDisplay.Right;
            gridFault.Top = gridDisplay.Top;

            gridLocations.Left = 5 + gridFault.Right;
            gridLocations.Top = gridDisplay.Top;

            gridCover.Left = 5;
            gridCover.Top = 5;
            gridResults.Left = gridCover.Left;
            gridResults.Top = gridCover.Bottom;

            // Column 1 takes whatever panel width is left after the GetTotal(2, ColCount) columns
            // and a 15 px margin.
            gridCover.ColWidths[1] = this.Width - 15 - gridCover.ColWidths.GetTotal(2, gridCover.ColCount);
            this.ResumeLayout(false);
        }
        #endregion

        private void UpdateLiveSyncCheckboxColor()
        {
            chkLiveSync.BackColor = chkLiveSync.Enabled && chkLiveSync.Checked ? Color.LightYellow : Color.AliceBlue;
        }

        public void FaultLocationChanged(EFaultElement eElement, double dfPosition, bool bRecalculate)
        {
            m_oPsmIn.FaultInfo.FaultElement = eElement;

            bool bBus = IsBusFault (eElement);
            // Bus faults always store position 0. Other faults convert the fraction and round it
            // to 2 decimals.
            m_oPsmIn.FaultInfo.FaultPosition.CurrentValue = bBus ? 0.0 : Math.Round(FaultFractionToValue(dfPosition), 2);

            gridLocations.RefreshBinding(2, 1);
            gridLocations.RefreshBinding(3, 1);
            // The position cell can't be edited while the fault is on a bus.
            gridLocations.SetCellDisabled(3, 1, bBus);
            RecalculateResults (true);
        }

        public void TapPositionChanged(double dfPosition)
        {
            m_oPsmIn.TapPosition.CurrentValue = Math.Round(TapFractionToValue(dfPosition), 1);
            gridLocations.RefreshBinding(5, 1);
            RecalculateResults(true);
        }
    }
}
