using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.IO;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Xunit;

namespace Obsaro.Tests.UI
{
    /// <summary>
    /// A file browser that builds its list with BasicBuildListView (as the ProtectionWeb browser
    /// does): the handler opens the file selected, and a click on a column sorts by it.
    /// </summary>
    public class FileListViewTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "obsaro-list-" + Guid.NewGuid().ToString("N"));

        private class ListBrowser : FileLeafPanelBase
        {
            public ListBrowser(IFileHandler oHandler)
            {
                m_oFileHandler = oHandler;
                BasicBuildListView(this, DefaultFileDescriptor.ColumnInfo, EFileList.Files, true);
            }
        }

        public FileListViewTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_sFolder, true);
        }

        private IFileDescriptor[] MakeFiles(params string[] asNames)
        {
            IFileDescriptor[] aoFiles = new IFileDescriptor[asNames.Length];
            for (int ix = 0; ix < asNames.Length; ix++)
            {
                string sPath = Path.Combine(m_sFolder, asNames[ix]);
                File.WriteAllText(sPath, asNames[ix]);
                aoFiles[ix] = new DefaultFileDescriptor { FullPath = sPath };
            }
            return aoFiles;
        }

        [Fact]
        public void TheSelectedFileOpensThroughTheHandler()
        {
            TextFileHost oHost = new TextFileHost(m_sFolder);
            using (Form oForm = new Form())
            {
                ListBrowser oBrowser = new ListBrowser(oHost) { Dock = DockStyle.Fill };
                oForm.Controls.Add(oBrowser);
                oForm.Show();
                oBrowser.ListView.AddItems(m_sFolder, MakeFiles("relay-a.txt", "relay-b.txt"), true);
                UiHost.Pump(100);
                Assert.True(oBrowser.ListView.ValidSelectedCountEmpty);
                Assert.False(oBrowser.HintControls[1].Enabled);

                oBrowser.ListView.List.Items[1].Selected = true;
                UiHost.Pump(100);
                Assert.True(oBrowser.ListView.ValidSelectedCountExactly1);
                Assert.True(oBrowser.HintControls[1].Enabled);
                ((Button) oBrowser.HintControls[1]).PerformClick();
                Assert.Equal(new[] { "relay-b.txt" }, oHost.Opened.ToArray());
            }
        }

        [Fact]
        public void AColumnClickSortsByItAndASecondOneTurnsTheOrderRound()
        {
            using (Form oForm = new Form())
            {
                ListBrowser oBrowser = new ListBrowser(new TextFileHost(m_sFolder)) { Dock = DockStyle.Fill };
                oForm.Controls.Add(oBrowser);
                oForm.Show();
                oBrowser.ListView.AddItems(m_sFolder, MakeFiles("b.txt", "c.txt", "a.txt"), true);
                ListView oList = oBrowser.ListView.List;
                MethodInfo oClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);

                oClick.Invoke(oList, new object[] { new ColumnClickEventArgs(0) });
                UiHost.Pump(100);
                Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Texts(oList));

                oClick.Invoke(oList, new object[] { new ColumnClickEventArgs(0) });
                UiHost.Pump(100);
                Assert.Equal(new[] { "c.txt", "b.txt", "a.txt" }, Texts(oList));
            }
        }

        private static string[] Texts(ListView oList)
        {
            string[] asTexts = new string[oList.Items.Count];
            for (int ix = 0; ix < asTexts.Length; ix++)
                asTexts[ix] = oList.Items[ix].Text;
            return asTexts;
        }
    }
}
