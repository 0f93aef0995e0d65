using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The grid of a spreadsheet step: a plain sheet of cells with numbered rows and lettered
    /// columns, as a new step starts with it.
    /// </summary>
    public class SpreadsheetGrid : GridControl
    {
        private const int s_icDefaultRows = 20;
        private const int s_icDefaultCols = 8;
        private const int s_iDefaultColWidth = 80;

        /// <summary>A new sheet of the default size, put in oParent when one is given.</summary>
        public static SpreadsheetGrid CreateDefaultSpreadsheet(Control oParent)
        {
            SpreadsheetGrid oGrid = new SpreadsheetGrid();
            oGrid.RowCount = s_icDefaultRows;
            oGrid.ColCount = s_icDefaultCols;
            oGrid.DefaultColWidth = s_iDefaultColWidth;
            for (int ixCol = 1; ixCol <= s_icDefaultCols; ixCol++)
                oGrid[0, ixCol].Text = ((char)('A' + ixCol - 1)).ToString();
            for (int ixRow = 1; ixRow <= s_icDefaultRows; ixRow++)
                oGrid[ixRow, 0].Text = ixRow.ToString();
            if (oParent != null)
                oParent.Controls.Add(oGrid);
            return oGrid;
        }

        /// <summary>The cells' values, as the step stores them.</summary>
        public GridData Data
        {
            get { return Model.Data; }
        }
    }
}
