using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// A source renamed from the source menu of a sources grid keeps the new name, and the source
    /// that had it takes the old one (the rename recorded for undo is not replayed at once).
    /// </summary>
    public class SourceEditorRenameTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        /// <summary> The least sources grid: one row per source, its ID with the source menu. </summary>
        private class SourcesGridPanel : SourceEditorLeafPanelBase, ICellChangeListener
        {
            public readonly BoundGrid Grid = new BoundGrid();

            public SourcesGridPanel()
            {
                Grid.ColCount = 1;
                Grid.Dock = DockStyle.Fill;
                Controls.Add(Grid);
            }

            protected override BoundGrid SourcesGrid { get { return Grid; } }
            protected override int GridRow1stSource { get { return 1; } }
            protected override bool SupportsUndoRedo { get { return true; } }
            public PopupMenu Menu { get { return m_oGridSourcesMenu; } }

            protected override void ResyncToModel()
            {
                AdjustTest(F6Dispatcher.Test);
                BuildGridSourceMenu();
                Grid.RowCount = m_oTest.Sources.Count;
                for (int i = 0; i < m_oTest.Sources.Count; i++)
                    Grid.SetPopupMenuBinding(1 + i, 1, this, i, m_oTest.Sources[i], "ChannelID", m_oGridSourcesMenu);
            }

            public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
            {
            }
        }

        [Fact]
        public void RenamingASourceFromTheGridMenuSwapsTheNames()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState());
            oTest.InitializeNewTest(null, null);
            var oPanel = new SourcesGridPanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                Assert.Equal("VB", oTest.Sources[1].ChannelID);

                Assert.True(oPanel.Grid.CurrentCell.MoveTo(2, 1));
                oPanel.Menu.Show(oPanel.Grid, new Point(10, 10));
                Assert.Same(oTest.Sources[1], oPanel.Menu.ParentBarItem.Tag);
                oPanel.Menu.ShownMenu.Close();
                var oVoltage = (ParentBarItem)oPanel.Menu.ParentBarItem.Items[0];
                oVoltage.Items.Cast<BarItem>().First(oItem => oItem.Text == "VC").PerformClick();
                UiHost.Pump(200);

                Assert.Equal("VC", oTest.Sources[1].ChannelID);
                Assert.Equal("VB", oTest.Sources[2].ChannelID);
            }
        }

        [Fact]
        public void UndoingARenameFromTheGridMenuGivesBothSourcesTheirOldNames()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState());
            oTest.InitializeNewTest(null, null);
            var oPanel = new SourcesGridPanel();
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                Assert.True(oPanel.Grid.CurrentCell.MoveTo(2, 1));
                oPanel.Menu.Show(oPanel.Grid, new Point(10, 10));
                oPanel.Menu.ShownMenu.Close();
                var oVoltage = (ParentBarItem)oPanel.Menu.ParentBarItem.Items[0];
                oVoltage.Items.Cast<BarItem>().First(oItem => oItem.Text == "VC").PerformClick();
                UiHost.Pump(200);

                oPanel.Undo();

                Assert.Equal("VB", oTest.Sources[1].ChannelID);
                Assert.Equal("VC", oTest.Sources[2].ChannelID);
                Assert.Equal(new[] { "VA", "VB", "VC" }, oVoltage.Items.Cast<BarItem>().Select(oItem => oItem.Text).Take(3));
            }
        }
    }
}
