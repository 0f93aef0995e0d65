using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Obsaro.Converter.Library;
using Obsaro.ProTesT.Common;
using Obsaro.ProTesTConverter;
using Obsaro.Tests.F6Model;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// The converter panels' source selection: a folder gives the databases in it, a recursive
    /// selection also those below it, each with its folder relative to the root.
    /// </summary>
    public class ConverterPanelTests
    {
        private class TestPanel : ConverterPanel
        {
            public TestPanel(Obsaro.F6.Preferences.SessionF6Preferences oPreferences, EConversionType eType, object oSelection)
                : base(oPreferences)
            {
                m_eLegacyDb = ELegacyDb.ProtestDb;
                m_eConversionType = eType;
                m_oSourceSelection = oSelection;
            }

            public bool WriteErrors(XElement oErrors, string sFolder)
            {
                _converterErrorElement = oErrors;
                if (!HasErrors())
                    return false;
                WriteErrorsToFile(sFolder);
                return true;
            }

            public string[] Sources()
            {
                VerifySources();
                return m_FileList.Select(f => f.SubFolderName + "|" + Path.GetFileName(f.FileName)).ToArray();
            }
        }

        [Theory]
        [InlineData(EConversionType.Folder, new[] { "|a.db" })]
        [InlineData(EConversionType.Recurse, new[] { "|a.db", "sub|b.db", "sub" + "/deep|c.db" })]
        public void AFolderSelectionListsItsDatabases(EConversionType eType, string[] asExpected)
        {
            string sRoot = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(sRoot, "sub", "deep"));
            File.WriteAllText(Path.Combine(sRoot, "a.db"), "");
            File.WriteAllText(Path.Combine(sRoot, "notes.txt"), "");
            File.WriteAllText(Path.Combine(sRoot, "sub", "b.db"), "");
            File.WriteAllText(Path.Combine(sRoot, "sub", "deep", "c.db"), "");
            try
            {
                using (var oScope = new F6PreferencesScope())
                using (var oPanel = new TestPanel(oScope.Preferences, eType, sRoot))
                {
                    Assert.Equal(asExpected.Select(s => s.Replace('/', Path.DirectorySeparatorChar)), oPanel.Sources());
                }
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }
    
        [Fact]
        public void ConverterMessagesAreWrittenToAnErrorFileThatTheViewerShows()
        {
            // The destination does not exist yet: a run whose databases all failed wrote no relay there.
            string sFolder = Path.Combine(Path.GetTempPath(), "err-" + Guid.NewGuid().ToString("N"));
            var oNoErrors = new XElement("converter", new XElement("database", new XAttribute("name", "a.db")));
            var oErrors = new XElement("converter", new XElement("database", new XAttribute("name", "b.db"),
                new XElement("message", "Relay R1: unknown test type"),
                new XElement("message", new XAttribute("msg", "Odbc error occured during processing.\n[unixODBC]Can't open lib"))));
            try
            {
                using (var oScope = new F6PreferencesScope())
                using (var oPanel = new TestPanel(oScope.Preferences, EConversionType.File, null))
                {
                    Assert.False(oPanel.WriteErrors(oNoErrors, sFolder));
                    Assert.True(oPanel.WriteErrors(oErrors, sFolder));
                }

                string sFile = Path.Combine(sFolder, "ErrorMessages.xml");
                XDocument oDoc = XDocument.Load(sFile);
                Assert.Equal("xml-stylesheet", oDoc.Nodes().OfType<XProcessingInstruction>().Single().Target);
                using (var oViewer = new ViewMessagesForm(sFile))
                {
                    TreeNode oDb = oViewer.Controls.OfType<TreeView>().Single().Nodes[0].Nodes[0];
                    Assert.Equal("database (name=b.db)", oDb.Text);
                    Assert.Equal("message: Relay R1: unknown test type", oDb.Nodes[0].Text);
                    // A message of several lines: a node per line.
                    TreeNode oLines = oDb.Nodes[1].Nodes[0];
                    Assert.Equal("msg: Odbc error occured during processing.", oLines.Text);
                    Assert.Equal("[unixODBC]Can't open lib", oLines.Nodes[0].Text);
                }
            }
            finally
            {
                Directory.Delete(sFolder, true);
            }
        }
    }
}
