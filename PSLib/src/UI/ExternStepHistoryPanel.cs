using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	public class ExternStepHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new ExternStepHistoryBrowser(); }
	}
}
