using System;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The Metering tab of a control panel step: the transducer whose output the control panel
    /// meters (its function, input range, analog output range or digital pulse setup, and its
    /// response and settle times). An energy function makes the meter a digital one, any other
    /// function an analog one.
    /// </summary>
    public class ControlPanelMeterSetupPanel : PSLeafPanelBase, ICellChangeListener
    {
        #region Fields

        private const int TITLE = 1;
        private const int LABEL = 1;
        private const int VALUE = 2;
        private const int UNITS = 3;

        private const int s_ixRowFunction = 2;
        private const int s_ixRowMinimum  = 3;
        private const int s_ixRowMaximum  = 4;

        /// <summary>
        /// The energy functions, which a digital (pulse counting) meter measures.
        /// </summary>
        private static readonly ETransducerFunction[] s_aeDigitalFunctions = new[]
        {
            ETransducerFunction.WattHour, ETransducerFunction.VarHour, ETransducerFunction.VoltAmpHour
        };

        private BoundGrid grid1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        private ControlPanelStep CPTest
        {
            get { return (ControlPanelStep)m_oTest; }
        }

        #endregion

        #region Construction and Initialization

        public ControlPanelMeterSetupPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            InitializeGrid();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ColCount = 3;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 160),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 60)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, TITLE, 1, UNITS)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.RowCount = 4;
            this.grid1.Size = new System.Drawing.Size(400, 230);
            this.grid1.TabIndex = 0;
            this.grid1.VMargin = 10;
            // 
            // ControlPanelMeterSetupPanel
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "ControlPanelMeterSetupPanel";
            this.Size = new System.Drawing.Size(420, 250);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        private void InitializeGrid()
        {
            grid1.HideRows[0] = true;
            grid1.HideCols[0] = true;

            grid1.SetBaseStyle(EGridBaseStyle.TableBanner, GridRangeInfo.Cell(1, TITLE));
            grid1.SetCellValue(1, TITLE, LocalizedStrings.SR.TransdTest_XdGrid_Title);
        }

        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.grid1.SizingParent = this.Parent;
        }

        #endregion

        #region Other Update Methods

        protected override void ResyncToModel()
        {
            // A different test gets empty undo and redo stacks so no action applies to the wrong
            // test.
            if (m_oTest != F6Dispatcher.Test)
            {
                ResetActionStacks();
            }
            m_oTest = F6Dispatcher.Test;
            if (!(m_oTest is ControlPanelStep))
            {
                return;
            }

            ResyncSingleGridToModel(grid1, false);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            MeteringInfoBase oInfo = CPTest.MeteringInfo;
            EDisplayUnitsTime eTimeUnits = TabPanelBase.SessionPreferences.UnitsTime;
            EDisplayUnitsPriSec ePriSec = ProtSuite.SessionF6Preferences.PriSecMode;

            // The digital rows (type, scale factor, scale units) replace the analog output row.
            int ixRowTimes = oInfo.IsDigital ? 8 : 6;
            grid1.RowCount = ixRowTimes + 1;
            grid1.SetBaseStyle(EGridBaseStyle.Label, GridRangeInfo.Cells(s_ixRowFunction, LABEL, grid1.RowCount, LABEL));

            grid1.SetCellValue(s_ixRowFunction, LABEL, F6.LocalizedStrings.SR.TransducerMenu_Transducer);
            grid1.SetEnumBinding(s_ixRowFunction, VALUE, this, null, oInfo, "TransducerFunction", F6Shared.Localizer,
                typeof(ETransducerFunction), null, new object[] { ETransducerFunction.Undefined });
            grid1.SetCellValue(s_ixRowFunction, UNITS, oInfo.IsDigital ? F6.LocalizedStrings.SR.TransducerMenu_Digital : F6.LocalizedStrings.SR.TransducerMenu_Analog);

            // The input range in the units of the function (A, V, W ...).
            grid1.SetCellValue(s_ixRowMinimum, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_Irange + " " + LocalizedStrings.SR.TransdTest_XdGrid_Min);
            grid1.SetFormulaPriSecBinding(s_ixRowMinimum, VALUE, this, null, oInfo.InputRange, "Minimum", ePriSec, true, "0.0###");
            grid1.SetCellValue(s_ixRowMinimum, UNITS, oInfo.InputRangeUnits);
            grid1.SetCellValue(s_ixRowMaximum, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_Irange + " " + LocalizedStrings.SR.TransdTest_XdGrid_Max);
            grid1.SetFormulaPriSecBinding(s_ixRowMaximum, VALUE, this, null, oInfo.InputRange, "Maximum", ePriSec, true, "0.0###");
            grid1.SetCellValue(s_ixRowMaximum, UNITS, oInfo.InputRangeUnits);

            if (oInfo.IsDigital)
            {
                DigitalMeteringInfo oDigital = (DigitalMeteringInfo)oInfo;
                grid1.SetCellValue(5, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_DigType);
                grid1.SetEnumBinding(5, VALUE, this, null, oDigital, "DigitalType", F6Shared.Localizer, typeof(EDigitalTransducerType));
                grid1.SetCellValue(6, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_ScaleF);
                grid1.SetFormulaPriSecBinding(6, VALUE, this, null, oDigital, "DigitalScaleFactor", ePriSec, true, "0.0###");
                grid1.SetCellValue(7, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_ScUnits);
                grid1.SetEnumBinding(7, VALUE, this, null, oDigital, "DigitalScaleUnits", F6Shared.Localizer, typeof(EDigitalTransducerScaleUnits));
            }
            else
            {
                grid1.SetCellValue(5, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_AnalogOut);
                grid1.SetEnumBinding(5, VALUE, this, null, oInfo, "TransducerRange", F6Shared.Localizer, typeof(ETransducerOutputRange));
                grid1.SetCellValue(5, UNITS, oInfo.OutputRangeUnits);
            }

            grid1.SetCellValue(ixRowTimes, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_RespTime);
            grid1.SetFormulaTimeBinding(ixRowTimes, VALUE, this, null, oInfo, "ResponseTime_ms", eTimeUnits);
            grid1.SetCellValue(ixRowTimes + 1, LABEL, LocalizedStrings.SR.TransdTest_XdGrid_Settle);
            grid1.SetFormulaTimeBinding(ixRowTimes + 1, VALUE, this, null, oInfo, "SettleTime_ms", eTimeUnits);
            grid1.SetCellReadOnly(GridRangeInfo.Cells(s_ixRowFunction, UNITS, grid1.RowCount, UNITS), true);
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            if (sDataMember == "TransducerFunction")
            {
                ChangeFunction((ETransducerFunction)oOldValue, (ETransducerFunction)oNewValue);
                return;
            }

            UndoRedoAction oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
            DoAction(oAction);
            NotifyModelChanged(false);
        }

        /// <summary>
        /// A change between an energy and an instantaneous function puts a meter of the other kind
        /// in the step; any other change sets up the same meter for the new function. The meter
        /// the earlier actions refer to may be gone, so the undo stacks are emptied.
        /// </summary>
        private void ChangeFunction(ETransducerFunction eOld, ETransducerFunction eNew)
        {
            MeteringInfoBase oInfo = CPTest.MeteringInfo;
            bool bDigital = Array.IndexOf(s_aeDigitalFunctions, eNew) >= 0;

            if (bDigital != oInfo.IsDigital)
            {
                MeteringInfoBase oNewInfo = bDigital ? (MeteringInfoBase)new DigitalMeteringInfo(eNew) : new AnalogMeteringInfo(eNew);
                CPTest.MeteringInfo = oNewInfo;
                oNewInfo.Initialize(CPTest.Relay);
            }
            else
            {
                // The binding has already set the new function; UpdateFunction sees the change
                // only from the old one.
                oInfo.TransducerFunction = eOld;
                oInfo.UpdateFunction(eNew, CPTest.Relay);
            }

            ResetActionStacks();
            NotifyModelChanged(true);
        }

        #endregion
    }
}
