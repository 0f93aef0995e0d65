using System.Reflection;
using Obsaro.UI.Grid;

namespace Obsaro.Util
{
	/// <summary>
	/// The change of one bound grid cell: the member of the data source the cell is bound to and
	/// its value before the change. Undo and redo swap the held value with the member's value.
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
			// The binding's own data source is used when it has one: for formula members that is the
			// formula holder, whose DisplayValue the cell shows.
			GridCellBinding oBinding = m_oGrid[m_ixRow, m_ixCol].Tag as GridCellBinding;
			object oTarget = m_oDataSource;
			PropertyInfo oProperty = null;
			if(oBinding != null && oBinding.FormulaHolder != null)
			{
				oTarget = oBinding.FormulaHolder;
				oProperty = oTarget.GetType().GetProperty("DisplayValue");
			}
			else if(oTarget != null && m_sDataMember != null)
			{
				oProperty = oTarget.GetType().GetProperty(m_sDataMember);
			}
			if(oProperty == null)
				return;
			object oCurrent = oProperty.GetValue(oTarget, null);
			oProperty.SetValue(oTarget, m_oOldValue, null);
			m_oOldValue = oCurrent;
			m_oGrid.RefreshBinding(m_ixRow, m_ixCol);
		}
	}
}
