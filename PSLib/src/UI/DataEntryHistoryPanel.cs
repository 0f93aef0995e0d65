using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	public class DataEntryHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new DataEntryHistoryBrowser(false); }
	}
}
