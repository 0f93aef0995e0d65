// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the arguments of a change of the grid's top row.
using System;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridRowColIndexChangedEventArgs : EventArgs
	{
		public GridRowColIndexChangedEventArgs(int iOldIndex, int iNewIndex)
		{
			OldIndex = iOldIndex;
			NewIndex = iNewIndex;
		}

		public int OldIndex { get; private set; }
		public int NewIndex { get; private set; }
	}

	public delegate void GridRowColIndexChangedEventHandler(object sender, GridRowColIndexChangedEventArgs e);
}
