using System.IO;
using System.Windows.Forms;
using PowerSystemModelExample;
using Xunit;

namespace Obsaro.Tests.PowerSystemModel
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsWithAParallelLineModel()
        {
            // The model window keeps its configurations in PSMDB.xml in the common data folder.
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                {
                    window.Show();
                    Application.DoEvents();
                    Assert.True(window.PsmExport);
                    Assert.Single(window.MdiChildren);
                    Assert.Contains("Parallel", window.MdiChildren[0].Text);
                    window.Close();
                }
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }
    }
}
