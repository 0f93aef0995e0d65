using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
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
}
