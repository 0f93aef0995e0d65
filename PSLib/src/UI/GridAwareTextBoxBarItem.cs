using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A tool bar text box tied to a grid through a grid-aware text box: it shows the current
    /// cell's name (as A1, B2, ...) or its text, and text typed into it goes to the current cell
    /// when Enter is pressed.
    /// </summary>
    public class GridAwareTextBoxBarItem : TextBoxBarItem
    {
        private GridAwareTextBox m_oGridAwareTextBox;
        private GridControlBase m_oGrid;
        private bool m_bCellName;

        /// <summary>
        /// Ties the item to the grid: with bCellName it names the current cell, otherwise it shows
        /// and edits the current cell's text through oTextBox.
        /// </summary>
        public void WireGridAwareTextBox(GridAwareTextBox oTextBox, GridControlBase oGrid, bool bCellName)
        {
            m_oGridAwareTextBox = oTextBox;
            m_oGrid = oGrid;
            m_bCellName = bCellName;
            m_oGrid.CurrentCellMoved += new GridCurrentCellMovedEventHandler(grid_CurrentCellMoved);
            m_oGridAwareTextBox.TextChanged += new EventHandler(gridAwareTextBox_TextChanged);
            TextBoxItemBound += new TextBoxItemBoundEventHandler(item_TextBoxItemBound);
            ShowCurrentCell();
        }

        private void grid_CurrentCellMoved(object sender, GridCurrentCellMovedEventArgs e)
        {
            ShowCurrentCell();
        }

        private void gridAwareTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_bCellName)
                TextBoxValue = m_oGridAwareTextBox.Text;
        }

        private void item_TextBoxItemBound(object sender, TextBoxItemBoundEventArgs args)
        {
            args.TextBox.ReadOnly = m_bCellName;
            args.TextBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_bCellName || e.KeyCode != Keys.Enter)
                return;
            m_oGridAwareTextBox.Text = ((TextBox)sender).Text;
            m_oGridAwareTextBox.Modified = true;
            m_oGridAwareTextBox.SaveToCurrentCell();
            e.Handled = e.SuppressKeyPress = true;
        }

        private void ShowCurrentCell()
        {
            GridCurrentCell oCC = m_oGrid.CurrentCell;
            if (m_bCellName)
                TextBoxValue = oCC.RowIndex > 0 && oCC.ColIndex > 0 ? ColumnName(oCC.ColIndex) + oCC.RowIndex : string.Empty;
            else
                TextBoxValue = m_oGridAwareTextBox.Text;
        }

        /// <summary>
        /// A column's letters: 1 is A, 26 is Z, 27 is AA.
        /// </summary>
        private static string ColumnName(int ixCol)
        {
            string sName = string.Empty;
            for (int i = ixCol; i > 0; i = (i - 1) / 26)
                sName = (char)('A' + (i - 1) % 26) + sName;
            return sName;
        }
    }
}
