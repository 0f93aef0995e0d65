using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A tool tip shown as a balloon.
	/// </summary>
	public class BalloonToolTip : ToolTip
	{
		public BalloonToolTip(IContainer oContainer) : base(oContainer)
		{
			IsBalloon = true;
		}
	}
}
