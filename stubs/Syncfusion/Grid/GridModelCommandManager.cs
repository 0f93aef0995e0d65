// Stand-in for Syncfusion's GridModelCommandManager (Essential Grid): the grid model's undo and redo of cell
// changes. Each change of a cell's style (its value, font, alignment, borders...) is recorded with the cell's
// style as it was; the changes made between the model's BeginUpdate and EndUpdate (a range changed at once, a
// paste) form one step; the last 100 steps are kept. A model records once its CommandStack was asked for.
// Undo puts the cells of the last step back as they were, Redo does the step again.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridModelCommandManager
	{
		private class CellChange
		{
			public int m_ixRow, m_ixCol;
			public Dictionary<string, object> m_cStyle;
		}

		// the steps kept for undo; the oldest is dropped past this many
		private const int s_icMaxSteps = 100;

		private readonly GridModel m_oModel;
		private readonly LinkedList<List<CellChange>> m_cUndo = new LinkedList<List<CellChange>>();
		private readonly LinkedList<List<CellChange>> m_cRedo = new LinkedList<List<CellChange>>();
		private List<CellChange> m_cOpen;
		private readonly HashSet<long> m_cOpenCells = new HashSet<long>();
		private int m_iTransDepth;
		private bool m_bReplaying;
		internal int m_iPaused;

		internal GridModelCommandManager(GridModel oModel)
		{
			m_oModel = oModel;
			Enabled = true;
		}

		/// <summary>While false, changes are not recorded.</summary>
		public bool Enabled { get; set; }

		/// <summary>True while a step is being gathered (between the model's BeginUpdate and EndUpdate).</summary>
		public bool InTransaction
		{
			get { return m_iTransDepth > 0; }
		}

		public void Undo()
		{
			Replay(m_cUndo, m_cRedo);
		}

		public void Redo()
		{
			Replay(m_cRedo, m_cUndo);
		}

		/// <summary>Forgets every step recorded, also those being gathered.</summary>
		public void Clear()
		{
			m_cUndo.Clear();
			m_cRedo.Clear();
			if(m_cOpen != null)
				m_cOpen.Clear();
			m_cOpenCells.Clear();
		}

		internal void BeginTrans()
		{
			if(m_iTransDepth++ == 0)
			{
				m_cOpen = new List<CellChange>();
				m_cOpenCells.Clear();
			}
		}

		internal void CommitTrans()
		{
			if(m_iTransDepth == 0 || --m_iTransDepth > 0)
				return;
			if(m_cOpen.Count > 0)
				Push(m_cOpen);
			m_cOpen = null;
		}

		/// <summary>Called before a cell's style changes.</summary>
		internal void Record(GridStyleInfo oSI)
		{
			if(!Enabled || m_bReplaying || m_iPaused > 0 || oSI.CellIdentity == null)
				return;
			CellChange oChange = new CellChange { m_ixRow = oSI.CellIdentity.RowIndex, m_ixCol = oSI.CellIdentity.ColIndex, m_cStyle = oSI.Snapshot() };
			if(m_cOpen == null)
			{
				Push(new List<CellChange> { oChange });
				return;
			}
			// within a step only the cell's first state counts
			if(m_cOpenCells.Add(((long)oChange.m_ixRow << 32) | (uint)oChange.m_ixCol))
				m_cOpen.Add(oChange);
		}

		private void Push(List<CellChange> cStep)
		{
			Push(m_cUndo, cStep);
			m_cRedo.Clear();
		}

		private static void Push(LinkedList<List<CellChange>> cSteps, List<CellChange> cStep)
		{
			cSteps.AddLast(cStep);
			if(cSteps.Count > s_icMaxSteps)
				cSteps.RemoveFirst();
		}

		private void Replay(LinkedList<List<CellChange>> cFrom, LinkedList<List<CellChange>> cTo)
		{
			if(cFrom.Count == 0)
				return;
			List<CellChange> cStep = cFrom.Last.Value;
			cFrom.RemoveLast();
			List<CellChange> cBack = new List<CellChange>();
			m_bReplaying = true;
			try
			{
				for(int i = cStep.Count - 1; i >= 0; i--)
				{
					CellChange o = cStep[i];
					GridStyleInfo oSI = m_oModel[o.m_ixRow, o.m_ixCol];
					cBack.Add(new CellChange { m_ixRow = o.m_ixRow, m_ixCol = o.m_ixCol, m_cStyle = oSI.Snapshot() });
					oSI.Restore(o.m_cStyle);
				}
			}
			finally
			{
				m_bReplaying = false;
			}
			Push(cTo, cBack);
		}
	}
}
