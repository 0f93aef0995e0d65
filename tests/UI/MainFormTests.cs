using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.UI
{
    public class MainFormTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "obsaro-ui-" + Guid.NewGuid().ToString("N"));

        public MainFormTests()
        {
            Directory.CreateDirectory(m_sFolder);
            File.WriteAllText(Path.Combine(m_sFolder, "relay-a.txt"), "a");
            File.WriteAllText(Path.Combine(m_sFolder, "relay-b.txt"), "b");
            File.WriteAllText(Path.Combine(m_sFolder, "notes.doc"), "c");
        }

        public void Dispose()
        {
            Directory.Delete(m_sFolder, true);
        }

        private static T FindControl<T>(Control oParent) where T : Control
        {
            foreach (Control c in oParent.Controls)
            {
                if (c is T && c.Visible)
                    return (T)c;
                T oFound = FindControl<T>(c);
                if (oFound != null)
                    return oFound;
            }
            return null;
        }

        [Fact]
        public void StartUIShowsOuterTabsHintButtonsAndProgress()
        {
            TextFileHost oHost = new TextFileHost(m_sFolder);
            using (TestMainForm oForm = new TestMainForm(oHost))
            {
                oForm.StartUI();
                UiHost.Pump(300);

                Assert.True(oForm.Visible);
                Assert.True(oForm.OuterTabs.Visible);
                Assert.Equal(2, oForm.OuterTabs.TabCount);
                Assert.Same(oForm.Files, oForm.OuterTabPanel);
                Assert.Equal(1, ((TestDispatcher)oForm.Dispatcher).UIStarted);
                // The current leaf (the file browser) puts its New and Open buttons in the hint panel.
                HintPanelButton oOpen = FindControl<HintPanelButton>(oForm.Files);
                Assert.NotNull(oOpen);
                object[] aoTags = oOpen.Parent.Controls.OfType<HintPanelButton>().Select(b => b.Tag).ToArray();
                Assert.Contains(Obsaro.UI.EHint.New, aoTags);
                Assert.Contains(Obsaro.UI.EHint.Open, aoTags);

                oForm.ShowProgressPanel("Running", "State 1 of 3");
                UiHost.Pump(200);
                Assert.True(oForm.ProgressVisible);
                Assert.False(oForm.IsUIEnabled);
                Assert.Equal("State 1 of 3", oForm.Progress.Status);
                UiHost.Shot("mainform-progress");
                oForm.HideProgressPanel();
                Assert.False(oForm.ProgressVisible);
                Assert.True(oForm.IsUIEnabled);
            }
        }

        [Fact]
        public void FilesTabBrowsesAFolderOpensAFileAndListsItAsRecent()
        {
            TextFileHost oHost = new TextFileHost(m_sFolder);
            using (TestMainForm oForm = new TestMainForm(oHost))
            {
                oForm.StartUI();
                FileBrowser oBrowser = (FileBrowser)oForm.Files.FileBrowser;
                Assert.True(UiHost.PumpUntil(() => oBrowser.List.Items.Count == 2, 30000));
                UiHost.Shot("files-browse");
                string[] asListed = oBrowser.List.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray();
                Assert.Equal(new[] { "relay-a.txt", "relay-b.txt" }, asListed);

                oBrowser.List.Items[0].Selected = true;
                oBrowser.OpenSelectedFiles();
                Assert.Equal(1, oHost.Opened.Count);

                // The host reports the opened file back, as the applications do after opening it.
                oForm.Files.UpdateMRU(oBrowser.SelectedFileDescriptors[0]);
                oForm.SelectInnerTabPanelBySelectors(Obsaro.UI.ECysaRoMainTabs.Files, Obsaro.UI.EFilePanelTab.Recent);
                UiHost.Pump(200);
                UiHost.Shot("files-recent");
                Assert.Equal(oHost.Opened[0], oForm.Files.MruPanel.List.Items[0].Text);
            }
        }

        [Fact]
        public void HelpTabShowsTheAboutPanel()
        {
            using (TestMainForm oForm = new TestMainForm(new TextFileHost(m_sFolder)))
            {
                oForm.StartUI();
                Assert.True(oForm.SelectOuterTabPageBySelector(Obsaro.UI.ECysaRoMainTabs.Help));
                UiHost.Pump(300);
                UiHost.Shot("help-about");
                AboutPanel oAbout = oForm.CurrentLeaf as AboutPanel;
                Assert.NotNull(oAbout);
                Assert.True(oAbout.IsShowing);
                Assert.NotEqual(string.Empty, oAbout.Controls.OfType<Label>().First().Text);
                ListView oAssemblies = oAbout.Controls.OfType<ListView>().Single();
                Assert.Contains("CysaRo", oAssemblies.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }
}
