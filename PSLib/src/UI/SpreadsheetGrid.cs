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

        private BorderStyle m_eBorderStyle = BorderStyle.None;

        public SpreadsheetGrid()
        {
            Model.QueryCellInfo += new GridQueryCellInfoEventHandler(Model_QueryCellInfo);
        }

        /// <summary>
        /// Rows and columns added after the sheet was made (a larger count, an imported sheet) are
        /// numbered and lettered as the first ones: a header without text shows its number or
        /// letters (A..Z, AA..).
        /// </summary>
        private void Model_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
        {
            if ((e.RowIndex == 0) == (e.ColIndex == 0) || !string.IsNullOrEmpty(e.Style.Text))
                return;
            if (e.RowIndex == 0)
            {
                string sLetters = string.Empty;
                for (int ix = e.ColIndex; ix > 0; ix = (ix - 1) / 26)
                    sLetters = (char)('A' + (ix - 1) % 26) + sLetters;
                e.Style.Text = sLetters;
            }
            else
                e.Style.Text = e.RowIndex.ToString();
        }

        /// <summary>Whether the row numbers (column 0) show.</summary>
        public bool ShowRowHeaders
        {
            get { return !HideCols[0]; }
            set { HideCols[0] = !value; Invalidate(); }
        }

        /// <summary>Whether the column letters (row 0) show.</summary>
        public bool ShowColumnHeaders
        {
            get { return !HideRows[0]; }
            set { HideRows[0] = !value; Invalidate(); }
        }

        /// <summary>The frame drawn around the grid.</summary>
        public BorderStyle BorderStyle
        {
            get { return m_eBorderStyle; }
            set
            {
                if (m_eBorderStyle == value)
                    return;
                m_eBorderStyle = value;
                if (IsHandleCreated)
                    RecreateHandle();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_BORDER = 0x00800000;
                const int WS_EX_CLIENTEDGE = 0x00000200;
                CreateParams oParams = base.CreateParams;
                if (m_eBorderStyle == BorderStyle.FixedSingle)
                    oParams.Style |= WS_BORDER;
                else if (m_eBorderStyle == BorderStyle.Fixed3D)
                    oParams.ExStyle |= WS_EX_CLIENTEDGE;
                return oParams;
            }
        }

        /// <summary>The formula context of the step whose sheet the grid shows.</summary>
        public Obsaro.FormulaEngine.FormulaContext FormulaContext { get; set; }

        /// <summary>The cells' values, as the step stores them.</summary>
        public GridData Data
        {
            get { return Model.Data; }
        }
    }
}
