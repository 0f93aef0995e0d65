using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Obsaro.Tests.Licensing;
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

        [Fact]
        public void ImpedanceTypedInThePrimaryGridReachesTheSecondary()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                {
                    window.Show();
                    Application.DoEvents();
                    FpSpread primary = (FpSpread)window.MdiChildren[0].Controls.Find("fpsPrimary", true)[0];
                    FpSpread secondary = (FpSpread)window.MdiChildren[0].Controls.Find("fpsSecondary", true)[0];
                    // Line AB, positive-sequence magnitude, typed and committed as Enter does.
                    primary.Focus();
                    primary.CurrentCell = primary.Rows[0].Cells[1];
                    primary.BeginEdit(true);
                    primary.EditingControl.Text = "5";
                    primary.NotifyCurrentCellDirty(true);
                    Assert.True(primary.EndEdit());
                    Assert.Equal(5.0, double.Parse(primary.ActiveSheet.Cells[0, 1].Text));
                    Assert.Equal(5.0, double.Parse(secondary.ActiveSheet.Cells[0, 1].Text));
                    Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                    Assert.True(parameters.ValueChanged);
                    // Closing would ask whether to save the changed model.
                    parameters.ValueChanged = false;
                    window.Close();
                }
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }

        [Fact]
        public void EnterAfterASourceAngleInTheLoadFlowGridMovesToTheNextRow()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                {
                    window.Show();
                    Application.DoEvents();
                    TabControl tabs = (TabControl)window.MdiChildren[0].Controls.Find("tabPsmParameters", true)[0];
                    tabs.SelectedTab = (TabPage)window.MdiChildren[0].Controls.Find("tabLoadFlow", true)[0];
                    Application.DoEvents();
                    FpSpread loadFlow = (FpSpread)window.MdiChildren[0].Controls.Find("fpsLoadFlowParameter", true)[0];
                    // S2's angle typed, then Enter as the grid's key handling takes it.
                    loadFlow.Focus();
                    loadFlow.CurrentCell = loadFlow.Rows[1].Cells[2];
                    loadFlow.BeginEdit(true);
                    loadFlow.EditingControl.Text = "0";
                    loadFlow.NotifyCurrentCellDirty(true);
                    typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loadFlow, new object[] { Keys.Enter });
                    Assert.Equal("0", loadFlow.ActiveSheet.Cells[1, 2].Text);
                    Assert.Equal(2, loadFlow.CurrentCell.RowIndex);
                    Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                    parameters.ValueChanged = false;
                    window.Close();
                }
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }

        [Fact]
        public void EnterOnTheNameOfASavedConfigurationAsksBeforeOverwritingIt()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                DialogDriver driver = new DialogDriver()
                    .On("SaveOpenDialog", f => { DialogDriver.SetText(f, "cboSysConfigNames", "Line study"); DialogDriver.Click(f, "cmdOk"); })
                    .On("SaveOpenDialog", f =>
                    {
                        // The same name typed again, then Enter in the name box (posted, so that the
                        // question it raises is answered by the next step).
                        Control names = f.Controls.Find("cboSysConfigNames", true)[0];
                        names.Text = "Line study";
                        f.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(names, new object[] { new KeyPressEventArgs('\r') })));
                    })
                    .On("MessageBoxForm", f => f.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick());
                driver.Run(() =>
                {
                    using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                    {
                        window.Show();
                        Application.DoEvents();
                        Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                        // Save As "Line study", then Save As again under that name.
                        parameters.Save(true);
                        parameters.Save(true);
                        parameters.ValueChanged = false;
                        window.Close();
                        return 0;
                    }
                });
                Assert.Equal("MessageBoxForm:Warning!", driver.Seen[2]);
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }

        [Fact]
        public void TheControlPanelGetsTheSixSourceNamesOfTheSetupScheme()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            string settings = Path.Combine(Application.CommonAppDataPath, "PSMSettings.xml");
            bool existed = File.Exists(store), settingsExisted = File.Exists(settings);
            try
            {
                string arguments = new DialogDriver().On("Setup", f => DialogDriver.Click(f, "cmdOk")).Run(() =>
                {
                    using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                    {
                        window.Show();
                        Application.DoEvents();
                        Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                        // Setup > OK with the scheme "VA, VB, VC, IA, IB, IC", then relay A's control-panel line
                        parameters.SetPath();
                        string line = typeof(Obsaro.Forms.PsmParameters).GetMethod("ConstructF6CPParameters", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(parameters, new object[] { 0 }).ToString();
                        parameters.ValueChanged = false;
                        window.Close();
                        return line;
                    }
                });
                string[] tokens = arguments.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(45, tokens.Length);
                Assert.Equal(new[] { "VA", "VB", "VC" }, tokens.Skip(3).Take(3));
                Assert.Equal(new[] { "IA", "IB", "IC" }, tokens.Skip(12).Take(3));
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
                if (!settingsExisted)
                    File.Delete(settings);
            }
        }

        [Fact]
        public void ASourceSchemeChosenInSetupAndCancelledIsNotTaken()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            bool existed = File.Exists(store);
            try
            {
                string name = new DialogDriver().On("Setup", f => { ((ComboBox)f.Controls.Find("cboSourceNames", true)[0]).SelectedIndex = 2; DialogDriver.Click(f, "cmdCancel"); }).Run(() =>
                {
                    using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                    {
                        window.Show();
                        Application.DoEvents();
                        Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                        // Setup with "V1, V2, V3, I1, I2, I3" chosen, then Cancel; then the layout
                        // chosen again (Model > Parallel line), which rebuilds the load-flow grids
                        parameters.SetPath();
                        parameters.SystemConfiguration = parameters.SystemConfiguration;
                        SheetView relayA = (SheetView)typeof(Obsaro.Forms.PsmParameters).GetField("fpsRelayA_Sheet1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parameters);
                        parameters.ValueChanged = false;
                        window.Close();
                        return relayA.Cells[0, 0].Text;
                    }
                });
                Assert.Equal("VA", name);
            }
            finally
            {
                if (!existed)
                    File.Delete(store);
            }
        }

        [Fact]
        public void AControlPanelRefusedForItsVersionLeavesTheRunningOneOpen()
        {
            string store = Path.Combine(Application.CommonAppDataPath, "PSMDB.xml");
            string settings = Path.Combine(Application.CommonAppDataPath, "PSMSettings.xml");
            bool existed = File.Exists(store), settingsExisted = File.Exists(settings);
            // An older control program (file version 2.9.3), and a copy of it already running: under
            // Mono a managed program runs as mono-sgen, so sleep under the program's name stands in.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xunit.console.exe"), Path.Combine(folder, "F6ControlPanel.exe"));
            File.Copy("/bin/sleep", Path.Combine(folder, "F6ControlPanel"));
            System.Diagnostics.Process running = System.Diagnostics.Process.Start(Path.Combine(folder, "F6ControlPanel"), "60");
            try
            {
                DialogDriver driver = new DialogDriver()
                    .On("Setup", f => { DialogDriver.SetText(f, "txtFilePath", Path.Combine(folder, "F6ControlPanel.exe")); DialogDriver.Click(f, "cmdOk"); })
                    .On("MessageBoxForm", f => f.Controls.OfType<Button>().First().PerformClick());
                driver.Run(() =>
                {
                    using (PowerSystemModelMDI window = new PowerSystemModelMDI(new[] { "-selectedLangauge", "en-US" }))
                    {
                        window.Show();
                        Application.DoEvents();
                        Obsaro.Forms.PsmParameters parameters = (Obsaro.Forms.PsmParameters)window.MdiChildren[0].Controls.Find("psmParameters1", true)[0];
                        // Setup > OK with the older program, then relay A's F6CP button
                        parameters.SetPath();
                        typeof(Obsaro.Forms.PsmParameters).GetMethod("InvokeF6CP", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(parameters, new object[] { 0 });
                        parameters.ValueChanged = false;
                        window.Close();
                        return 0;
                    }
                });
                Assert.Equal("MessageBoxForm:Information", driver.Seen[1]);
                Assert.False(running.HasExited);
            }
            finally
            {
                if (!running.HasExited)
                    running.Kill();
                Directory.Delete(folder, true);
                if (!existed)
                    File.Delete(store);
                if (!settingsExisted)
                    File.Delete(settings);
            }
        }
    }
}
