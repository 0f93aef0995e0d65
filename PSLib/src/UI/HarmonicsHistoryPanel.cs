using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	public class HarmonicsHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new HarmonicsHistoryBrowser(); }
	}
}
