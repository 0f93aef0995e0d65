using System;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Base of the cell types whose cells show one or more bitmap buttons (add, remove, ellipsis...).
	/// A click on a button raises the grid's CellButtonClicked with the button's index.
	/// </summary>
	[Serializable]
	public abstract class BitmapCellModelBase : GridCellModelBase
	{
		private int m_icButtons;

		protected BitmapCellModelBase(GridModel grid) : base(grid)
		{
		}

		protected BitmapCellModelBase(SerializationInfo info, StreamingContext context, int icButtons) : base(info, context)
		{
			m_icButtons = icButtons;
		}

		public int ButtonCount
		{
			get { return m_icButtons; }
		}
	}
}
