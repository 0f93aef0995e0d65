// Stand-in for Syncfusion.Windows.Forms.Grid.GridResizeToFitOptions: how ResizeToFit treats sizes (NoShrinkSize keeps larger sizes, IncludeHeaders measures the header cells too).
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	[Flags]
	public enum GridResizeToFitOptions
	{
		NoShrinkSize = 1,
		IncludeHeaders = 2
	}
}
