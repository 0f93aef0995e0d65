// Stand-in for Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions: how ResizeToFit treats sizes.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	[Flags]
	public enum GridResizeToFitOptions
	{
		NoShrinkSize = 1
	}
}
