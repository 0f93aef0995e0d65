// Stand-in for Syncfusion.Windows.Forms.BannerTextProvider (Essential Studio): a component that gives controls a
// greyed hint text; the form here gives it none, so it holds nothing.
using System.ComponentModel;

namespace Syncfusion.Windows.Forms
{
	public class BannerTextProvider : Component
	{
		public BannerTextProvider(IContainer oContainer)
		{
			if(oContainer != null)
				oContainer.Add(this);
		}
	}
}
