using System.Reflection;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.Util
{
	/// <summary>
	/// The change of one bound grid cell: the member of the data source the cell is bound to and
	/// its value before the change, as the cell showed it. Undo and redo swap the held value with
	/// the member's value.
	/// </summary>
	public class GridCellChangeAction : UndoRedoAction
	{
		protected BoundGrid m_oGrid;
		protected int m_ixRow;
		protected int m_ixCol;
		protected object m_oDataSource;
		protected string m_sDataMember;
		protected object m_oOldValue;

		public GridCellChangeAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue)
		{
			m_oGrid = oGrid;
			m_ixRow = ixRow;
			m_ixCol = ixCol;
			m_oDataSource = oDataSource;
			m_sDataMember = sDataMember;
			m_oOldValue = oOldValue;
		}

		/// <summary>
		/// The name of the changed member; actions of particular cells override it.
		/// </summary>
		public override string Description
		{
			get { return m_sDataMember; }
		}

		public override void Act(EUndoRedoAction eAction)
		{
			if(eAction == EUndoRedoAction.Initial)
				return;
			// The value goes back through the cell's binding, which knows the member's units and
			// whether a formula holder stands for it; without a binding the member is set directly.
			GridStyleInfo oSI = m_oGrid[m_ixRow, m_ixCol];
			GridCellBinding oBinding = oSI.Tag as GridCellBinding;
			object oCurrent;
			if(oBinding != null && oBinding.IsBound)
			{
				oCurrent = oBinding.Pull();
				oBinding.Push(oSI, m_oOldValue);
			}
			else
			{
				PropertyInfo oProperty = m_oDataSource == null || m_sDataMember == null ? null : m_oDataSource.GetType().GetProperty(m_sDataMember);
				if(oProperty == null)
					return;
				oCurrent = oProperty.GetValue(m_oDataSource, null);
				oProperty.SetValue(m_oDataSource, m_oOldValue, null);
			}
			m_oOldValue = oCurrent;
			m_oGrid.RefreshBinding(m_ixRow, m_ixCol);
		}
	}
}
