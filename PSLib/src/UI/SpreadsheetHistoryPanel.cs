using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	public class SpreadsheetHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new SpreadsheetHistoryBrowser(); }
	}
}
