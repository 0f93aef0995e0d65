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
}
