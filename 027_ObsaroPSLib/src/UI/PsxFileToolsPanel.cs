using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The tools that work on relay files as a whole: the source configuration tool, which
	/// updates the sources of the tests in the files chosen.
	/// </summary>
	public class PsxFileToolsPanel : PSLeafPanelBase
	{
		private Button btnSourceConfigTool;

		public PsxFileToolsPanel()
		{
			btnSourceConfigTool = new Button { Location = new Point(24, 24), Size = new Size(320, 36), Text = SR.PsxFileTools_LaunchSourceConfigTool };
			BackColor = Color.AliceBlue;
			Controls.Add(btnSourceConfigTool);
			Name = "PsxFileToolsPanel";
			Size = new Size(480, 120);
			btnSourceConfigTool.Click += new EventHandler(btnSourceConfigTool_Click);
		}

		private void btnSourceConfigTool_Click(object sender, EventArgs e)
		{
			using (SourcesUpdateDialog oDialog = new SourcesUpdateDialog())
			{
				oDialog.ShowDialog(TopLevelControl);
			}
		}
	}
}
