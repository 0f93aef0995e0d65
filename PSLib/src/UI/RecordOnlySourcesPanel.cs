using Syncfusion.Windows.Forms;

using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The Sources tab of a record-only step: the sources grid of a recording, whose source menu
    /// only names and moves the sources (a recording inserts and removes none).
    /// </summary>
    public class RecordOnlySourcesPanel : SourcesPanel
    {
        public RecordOnlySourcesPanel()
            : base(ETestContext.Recording)
        {
        }

        protected override void GridMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
        {
            // The row of the current cell gives the source, as in the base class.
            var oSource = m_oTest.Sources[SourcesGrid.CurrentCell.RowIndex - GridRow1stSource];
            m_oGridSourcesMenu.ParentBarItem.Tag = oSource;

            AdjustRecordOnlyGridMenuItems(m_oGridSourcesMenu, oSource, GridMenuItem_Click);
        }
    }
}
