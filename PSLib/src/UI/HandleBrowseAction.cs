using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// A path picked through a browse button and written into its bound grid cell: undo and redo
	/// swap the path like any cell change; the description names what was browsed for.
	/// </summary>
	public class HandleBrowseAction : GridCellChangeAction
	{
		private string m_sDescription;

		public HandleBrowseAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, string sDescription)
			: base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
		{
			m_sDescription = sDescription;
		}

		public override string Description
		{
			get { return m_sDescription; }
		}
	}
}
