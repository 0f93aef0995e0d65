// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the grid's events for columns added or taken away.

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		public event GridRangeInsertedEventHandler ColsInserted;
		public event GridRangeRemovedEventHandler ColsRemoved;

		private void RaiseColCountChanged(int icOld, int icNew)
		{
			if(icNew > icOld && ColsInserted != null)
				ColsInserted(this, new GridRangeInsertedEventArgs());
			else if(icNew < icOld && ColsRemoved != null)
				ColsRemoved(this, new GridRangeRemovedEventArgs());
		}
	}
}
