using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// What a click on a disabled grid cell does; the values are the grid's own
	/// GridClickedOnDisabledCellBehavior, which the designers cast these to.
	/// </summary>
	public enum EGridCellDisabledBehavior
	{
		/// <summary>
		/// The click selects the whole row the disabled cell is in.
		/// </summary>
		SelectEntireRow = (int)GridClickedOnDisabledCellBehavior.SelectRows
	}
}
