using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using LocStrings = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The Relay tab's functions: the open relay's functions, one row each (number, name, type);
    /// the selected one is what the edit menu cuts, copies and replaces, and Add/modify opens the
    /// functions editor.
    /// </summary>
    public class DeviceFunctionPanel : PSLeafPanelBase
    {
        private const int NUM = 1;
        private const int NAM = 2;
        private const int TYP = 3;
        private const int s_ixRow1stFunction = 2;

        private BoundGrid m_oGrid;
        private Button m_btnAddModify;

        /// <summary>
        /// Initializes a new instance of the DeviceFunctionPanel.
        /// </summary>
        public DeviceFunctionPanel()
        {
            m_btnAddModify = new Button();
            m_btnAddModify.Text = LocStrings.DeviceFunc_Btn_AddModify;
            m_btnAddModify.AutoSize = true;
            m_btnAddModify.Location = new Point(5, 5);
            m_btnAddModify.Click += new EventHandler(btnAddModify_Click);

            m_oGrid = new BoundGrid();
            m_oGrid.Location = new Point(5, 40);
            m_oGrid.Size = new Size(500, 400);
            m_oGrid.ColCount = TYP;
            m_oGrid.RowCount = s_ixRow1stFunction - 1;
            m_oGrid.HideCols[0] = m_oGrid.HideRows[0] = true;
            m_oGrid.RowSelectionMode = EGridRowSelectionMode.Single;
            m_oGrid.ColWidths[NUM] = 30;
            m_oGrid.ColWidths[NAM] = 250;
            m_oGrid.ColWidths[TYP] = 200;
            m_oGrid.SetCellValue(1, NAM, LocStrings.DeviceFuncEditor_Name);
            m_oGrid.SetCellValue(1, TYP, LocStrings.DeviceFuncEditor_Type);

            Controls.Add(m_btnAddModify);
            Controls.Add(m_oGrid);
        }

        /// <summary>
        /// The function of the selected row; null when no row is selected.
        /// </summary>
        public DeviceFunctionBase SelectedRelayFunction
        {
            get
            {
                int ix = m_oGrid.SelectedRow - s_ixRow1stFunction;
                if (m_oRelay == null || ix < 0 || ix >= m_oRelay.Functions.Count)
                    return null;
                return m_oRelay.Functions[ix];
            }
        }

        /// <summary>
        /// The pasted function's label when no function of the relay has it, else its first
        /// numbered copy name that none has.
        /// </summary>
        public string GetUniqueLabelForPastedFunction(DeviceFunctionBase oFunction)
        {
            string sLabel = oFunction.Label;
            if (m_oRelay == null || !LabelInUse(sLabel))
                return sLabel;
            int ix = sLabel.IndexOf(CysaRo.LocalizedStrings.SR.Name_Copy(string.Empty));
            string sBase = ix >= 0 ? sLabel.Substring(0, ix) : sLabel;
            int ixNumber = 1;
            do
            {
                sLabel = CysaRo.LocalizedStrings.SR.Name_Copy_N(sBase, ixNumber++);
            }
            while (LabelInUse(sLabel));
            return sLabel;
        }

        private bool LabelInUse(string sLabel)
        {
            foreach (DeviceFunctionBase oFunction in m_oRelay.Functions)
                if (string.Equals(oFunction.Label, sLabel, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Shows the relay's functions anew with the given one selected.
        /// </summary>
        public void SelectFunction(DeviceFunctionBase oFunction)
        {
            ResyncToModel();
            int ix = m_oRelay == null ? -1 : m_oRelay.Functions.IndexOf(oFunction);
            m_oGrid.SelectRow(ix < 0 ? -1 : ix + s_ixRow1stFunction);
        }

        protected override void ResyncToModel()
        {
            m_oRelay = PSDispatcher.Relay;
            m_oGrid.SelectRow(-1);
            // the update's end sizes the grid to its rows
            m_oGrid.BeginUpdate();
            m_oGrid.RowCount = s_ixRow1stFunction - 1;
            if (m_oRelay != null)
                FillRows();
            m_oGrid.EndUpdate(true);
        }

        private void FillRows()
        {
            m_oGrid.RowCount = s_ixRow1stFunction - 1 + m_oRelay.Functions.Count;
            for (int i = 0; i < m_oRelay.Functions.Count; i++)
            {
                DeviceFunctionBase oFunction = m_oRelay.Functions[i];
                int ixRow = i + s_ixRow1stFunction;
                m_oGrid.SetCellValue(ixRow, NUM, (i + 1).ToString());
                m_oGrid.SetCellValue(ixRow, NAM, oFunction.Label);
                m_oGrid.SetCellValue(ixRow, TYP, F6Shared.Localizer.EnumString(typeof(EFunctionType), oFunction.FunctionType));
                m_oGrid.SetCellReadOnly(GridRangeInfoOfRow(ixRow), true);
            }
        }

        private string FunctionLabels()
        {
            string sLabels = string.Empty;
            foreach (DeviceFunctionBase oFunction in m_oRelay.Functions)
                sLabels += oFunction.Label + "\n";
            return sLabels;
        }

        private static Syncfusion.Windows.Forms.Grid.GridRangeInfo GridRangeInfoOfRow(int ixRow)
        {
            return Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(ixRow, NUM, ixRow, TYP);
        }

        private void btnAddModify_Click(object sender, EventArgs e)
        {
            if (m_oRelay == null)
                return;
            // the editor's IsChanged tells of functions and faults added or deleted, not of a
            // function renamed in its grid
            string sLabels = FunctionLabels();
            using (DeviceFunctionsEditDialog oDialog = new DeviceFunctionsEditDialog(m_oRelay))
            {
                oDialog.ShowDialog(TopLevelControl);
                if (oDialog.IsChanged || FunctionLabels() != sLabels)
                {
                    NotifyModelChanged(false);
                    ResyncToModel();
                }
            }
        }
    }
}
