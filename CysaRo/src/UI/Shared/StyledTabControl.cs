using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Base of the suite's own tab controls; a subclass sets its look.
	/// </summary>
	public class StyledTabControl : TabControlAdv
	{
	}
}
