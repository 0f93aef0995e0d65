using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
    public partial class VectorCalcToolsPanel : PSLeafPanelBase
    {
        #region Constructor

        public VectorCalcToolsPanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates btnLaunch and sets its placeholder
            // text.
            InitializeLiterals();
            this.btnLaunch.Click += btnLaunch_Click;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Launch the Vector Calculator.
        /// </summary>
        public static void LaunchVectorCalculator()
        {
            string exePath = System.IO.Path.Combine(
                System.Windows.Forms.Application.StartupPath, "addins");

            // Vectors.exe sits in the addins folder; named by its full path, since a shell start
            // under Mono looks for a bare file name in the current folder, not in WorkingDirectory.
            ProcessStartInfo processStart = new ProcessStartInfo(Path.Combine(exePath, "Vectors.exe"));
            processStart.WorkingDirectory = exePath;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = processStart;
            // Start failures only reach the console; callers never see an exception.
            try
            {
                process.Start();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
        }

        #endregion

        #region Event Handlers

        private void btnLaunch_Click(object sender, EventArgs e)
        {
            LaunchVectorCalculator();
        }

        #endregion

        #region Private Methods

        private void InitializeLiterals()
        {
            this.btnLaunch.Text = Obsaro.PSLib.LocalizedStrings.SR.ToolsTab_LaunchVector;
        }
        #endregion
    }
}
