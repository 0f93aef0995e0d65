using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests.UI
{
    /// <summary>
    /// A state cell with a drop and an insert button, as 027's and 013's state grids bind it
    /// (DeleteInsertButtons, names the drop action first): each button reaches the listener by its name.
    /// </summary>
    public class RemoveAddCellTests : ICellChangeListener
    {
        private readonly List<string> m_cClicked = new List<string>();

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            m_cClicked.Add(sDataMember + "@" + oTag);
        }

        [Fact]
        public void TheFirstButtonDropsAndTheSecondInserts()
        {
            BoundGrid oGrid = new BoundGrid { RowCount = 3, ColCount = 2, Dock = DockStyle.Fill };
            oGrid.ColWidths[2] = 120;
            oGrid.SetButtonBinding(3, 2, this, 7, ECustomCellModel.DeleteInsertButtons, "DropState", "InsertState");
            using (Form oForm = UiHost.Host(oGrid, "Remove/add cell", new Size(300, 150)))
            {
                oForm.Show();
                UiHost.Pump(200);
                Rectangle r = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(3, 2));
                int iButton = System.Math.Min(Obsaro.Preferences.StylePreferences.GridButtonCellWidth, r.Width / 2);
                MethodInfo oMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
                oMouseDown.Invoke(oGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Right - 2 * iButton + 2, r.Top + r.Height / 2, 0) });
                oMouseDown.Invoke(oGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Right - 2, r.Top + r.Height / 2, 0) });
                UiHost.Shot("remove-add-cell");
                Assert.Equal(new[] { "DropState@7", "InsertState@7" }, m_cClicked);
            }
        }
    }
}
