// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): a list of nodes, found by position or by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Diagram
{
	public class NodeCollection : IEnumerable
	{
		private readonly List<Node> m_cNodes = new List<Node>();

		public int Count
		{
			get { return m_cNodes.Count; }
		}

		public Node this[int ix]
		{
			get { return m_cNodes[ix]; }
		}

		/// <summary>The first node of that name (ignoring case), or null.</summary>
		public Node this[string sName]
		{
			get { return m_cNodes.Find(x => string.Equals(x.Name, sName, StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>The nodes as a plain list.</summary>
		public IEnumerable Members
		{
			get { return m_cNodes; }
		}

		internal void Add(Node oNode)
		{
			m_cNodes.Add(oNode);
		}

		internal bool Remove(Node oNode)
		{
			return m_cNodes.Remove(oNode);
		}

		internal void Clear()
		{
			m_cNodes.Clear();
		}

		internal List<Node> ToList()
		{
			return new List<Node>(m_cNodes);
		}

		public IEnumerator GetEnumerator()
		{
			return m_cNodes.GetEnumerator();
		}
	}
}
