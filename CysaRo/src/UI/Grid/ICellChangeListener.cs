/*
 * Receives a changed grid cell's position, binding, tag, and new and old values.
 */
namespace Obsaro.UI.Grid
{
	public interface ICellChangeListener
	{
		void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue);
	}
}
