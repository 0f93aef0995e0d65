using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The tools that work on relay files as a whole: the source configuration tool, which
	/// updates the sources of the tests in the files chosen; the relay file update tool, which
	/// saves files of an older version anew (with a backup); the extern ref tool, which changes
	/// the program and folder paths of the files' external program steps.
	/// </summary>
	public class PsxFileToolsPanel : PSLeafPanelBase
	{
		private Button btnSourceConfigTool;
		private Button btnRelayFileUpdateTool;
		private Button btnExternRefTool;
		private ToolTip toolTip1;

		public PsxFileToolsPanel()
		{
			btnSourceConfigTool = new Button { Location = new Point(24, 24), Size = new Size(320, 36), Text = SR.PsxFileTools_LaunchSourceConfigTool };
			btnRelayFileUpdateTool = new Button { Location = new Point(24, 72), Size = new Size(320, 36), Text = SR.PsxFileTools_LaunchRelayFileUpdateTool };
			btnExternRefTool = new Button { Location = new Point(24, 120), Size = new Size(320, 36), Text = SR.PsxFileTools_LaunchExternRefTool };
			toolTip1 = new ToolTip { ShowAlways = true };
			toolTip1.SetToolTip(btnRelayFileUpdateTool, SR.PsxFileTools_RelayFileUpdateToolTip(ApplicationAttributesHelper.Version.ToString(3)));
			BackColor = Color.AliceBlue;
			Controls.Add(btnSourceConfigTool);
			Controls.Add(btnRelayFileUpdateTool);
			Controls.Add(btnExternRefTool);
			Name = "PsxFileToolsPanel";
			Size = new Size(480, 180);
			btnSourceConfigTool.Click += new EventHandler(btnSourceConfigTool_Click);
			btnRelayFileUpdateTool.Click += new EventHandler(btnRelayFileUpdateTool_Click);
			btnExternRefTool.Click += new EventHandler(btnExternRefTool_Click);
		}

		private void btnSourceConfigTool_Click(object sender, EventArgs e)
		{
			using (SourcesUpdateDialog oDialog = new SourcesUpdateDialog())
			{
				oDialog.ShowDialog(TopLevelControl);
			}
		}

		private void btnRelayFileUpdateTool_Click(object sender, EventArgs e)
		{
			using (BackupRelayFileDialog oDialog = new BackupRelayFileDialog(PSDispatcher))
			{
				oDialog.ShowDialog(TopLevelControl);
			}
		}

		private void btnExternRefTool_Click(object sender, EventArgs e)
		{
			using (ExternTestPathUpdateDialog oDialog = new ExternTestPathUpdateDialog())
			{
				oDialog.ShowDialog(TopLevelControl);
			}
		}
	}
}
