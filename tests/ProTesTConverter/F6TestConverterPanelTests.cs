using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Obsaro.Converter.Library;
using Obsaro.ProTesTConverter;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// A bulk conversion of a folder of F6Test databases through the F6Test converter panel, in
    /// a main window with a file tab.
    /// </summary>
    public class F6TestConverterPanelTests
    {
        private class FolderPanel : F6TestConverterPanel
        {
            public FolderPanel(Obsaro.F6.Preferences.SessionF6Preferences oPreferences, string sFolder)
                : base(oPreferences)
            {
                m_eConversionType = EConversionType.Recurse;
                m_oSourceSelection = sFolder;
            }
        }

        private static object Field(object oPanel, string sName)
        {
            return typeof(F6TestConverterPanel).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel);
        }

        [Fact]
        public void AFolderIsConvertedAndEachDatabasesMessageGoesToTheErrorFile()
        {
            // The folder's F6Test databases are of a schema older than the converter reads (3.11):
            // every one of them gets its message, the run goes on to the next.
            LegacyOdbcDrivers.Register();
            // the worker's progress and its end reach the window in order, as under the program's
            // window thread
            Obsaro.Tests.PSLib.SuiteHost.ReportsToWindowThread();
            string sRoot = Path.Combine(Path.GetTempPath(), "bulk-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            Directory.CreateDirectory(Path.Combine(sRoot, "in", "sub"));
            Directory.CreateDirectory(sDest);
            foreach (string sDb in new[] { Path.Combine(sRoot, "in", "a.mdb"), Path.Combine(sRoot, "in", "sub", "b.mdb") })
            {
                var oDb = new Obsaro.ProTesT.Common.OdbcDb("Driver={SQLite3};Database=" + sDb);
                oDb.OpenDbConnection();
                oDb.ExecuteScalar("create table Version_Master (Version_No text)");
                oDb.ExecuteScalar("insert into Version_Master values ('3.11.77')");
                oDb.CloseDbConnection();
            }
            try
            {
                using (var oScope = new F6PreferencesScope())
                using (var oHost = new TestMainForm(new TextFileHost(sRoot)))
                {
                    var oPanel = new FolderPanel(oScope.Preferences, Path.Combine(sRoot, "in"));
                    oHost.Controls.Add(oPanel);
                    oPanel.BringToFront();
                    oHost.Show();
                    Application.DoEvents();
                    ((TextBox)Field(oPanel, "txtDestFolder")).Text = sDest;

                    ((Control)Field(oPanel, "btnConvertDB")).GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Field(oPanel, "btnConvertDB"), new object[] { EventArgs.Empty });
                    Control oViewErrors = (Control)Field(oPanel, "btnViewError");
                    Stopwatch oWatch = Stopwatch.StartNew();
                    while (!oViewErrors.Visible && oWatch.Elapsed.TotalSeconds < 60)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    Assert.True(oViewErrors.Visible);
                    Assert.Equal(Obsaro.ProTesTConverter.LocalizedStrings.SR.MsgConversionCompletedWithErrors, ((Control)Field(oPanel, "rtxtProgress")).Text);
                    // The run ends by rescanning the file tab's folder: the scan's result reaches
                    // the window before it closes.
                    object oScanner = typeof(Obsaro.UI.LeafPanels.FileBrowser).GetField("m_oScanner", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(oHost.FindInnerTabPanelBySelectors(Obsaro.UI.ECysaRoMainTabs.Files, Obsaro.UI.EFilePanelTab.Browser));
                    ((System.Threading.Thread)typeof(Obsaro.IO.DefaultFileScanner).GetField("m_oThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oScanner)).Join();
                    Application.DoEvents();
                }

                XDocument oDoc = XDocument.Load(Path.Combine(sDest, "ErrorMessages.xml"));
                string[] asDatabases = oDoc.Root.Elements().Select(e => Path.GetFileName((string)e.Attributes().First())).ToArray();
                Assert.Equal(new[] { "a.mdb", "b.mdb" }, asDatabases);
                Assert.All(oDoc.Root.Elements(), e => Assert.NotEmpty(e.Elements()));
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }
    }
}
