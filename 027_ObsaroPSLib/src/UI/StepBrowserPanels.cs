using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Details of a spreadsheet step: its spreadsheet with the command bars.
	/// </summary>
	public class SpreadsheetDetailsPanel : TestDetailsOuterPanelBase
	{
		protected override void BuildUI()
		{
			AddInnerTabPanel(new SpreadsheetPanel(), SR.CommonTab_Spreadsheet, ECommonInnerTabs.Overview);

			base.BuildUI();

			HintText = string.Empty;
		}
	}

	/// <summary>
	/// Results of a step kind whose history is one browser, held as DocumentStepHistoryPanel holds
	/// DocumentHistoryBrowser.
	/// </summary>
	public abstract class StepBrowserHistoryPanel : TestDetailsOuterPanelBase
	{
		protected abstract Control CreateBrowser();

		protected override void BuildUI()
		{
			this.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);
			base.BuildUI();

			this.HintText = SR.Hint_GRTHistory;

			AddInnerTabPanel(CreateBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
		}
	}

	public class SpreadsheetHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new SpreadsheetHistoryBrowser(); }
	}

	public class HarmonicsHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new HarmonicsHistoryBrowser(); }
	}

	public class ExternStepHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new ExternStepHistoryBrowser(); }
	}

	public class DataEntryHistoryPanel : StepBrowserHistoryPanel
	{
		protected override Control CreateBrowser() { return new DataEntryHistoryBrowser(false); }
	}
}
