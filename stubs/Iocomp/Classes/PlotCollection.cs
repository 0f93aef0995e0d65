// Stand-in for the Iocomp plot library's item collections (Channels, XAxes, YAxes, Limits, Labels ...), indexed by position or name.
using System.Collections;
using System.Collections.Generic;
using Iocomp.Instrumentation.Plotting;

namespace Iocomp.Classes
{
    public class PlotObjectCollection<T> : IEnumerable<T> where T : PlotObject
    {
        private readonly List<T> m_cItems = new List<T>();
        private readonly Plot m_oPlot;

        internal PlotObjectCollection(Plot oPlot)
        {
            m_oPlot = oPlot;
        }

        public int Count { get { return m_cItems.Count; } }

        public T this[int ix] { get { return m_cItems[ix]; } }

        /// <summary>The item of that name, or null.</summary>
        public T this[string sName]
        {
            get { return m_cItems.Find(o => o.Name == sName); }
        }

        public int Add(T oItem)
        {
            oItem.Plot = m_oPlot;
            m_cItems.Add(oItem);
            m_oPlot.Invalidate();
            return m_cItems.Count - 1;
        }

        public void Remove(T oItem)
        {
            if (m_cItems.Remove(oItem))
                oItem.Plot = null;
            m_oPlot.Invalidate();
        }

        public void RemoveAt(int ix)
        {
            Remove(m_cItems[ix]);
        }

        public void Clear()
        {
            foreach (T oItem in m_cItems)
                oItem.Plot = null;
            m_cItems.Clear();
            m_oPlot.Invalidate();
        }

        public bool Contains(T oItem)
        {
            return m_cItems.Contains(oItem);
        }

        public int IndexOf(T oItem)
        {
            return m_cItems.IndexOf(oItem);
        }

        /// <summary>The item of that name; the first item when the name is empty or unknown.</summary>
        internal T Find(string sName)
        {
            T oItem = string.IsNullOrEmpty(sName) ? null : this[sName];
            return oItem ?? (m_cItems.Count > 0 ? m_cItems[0] : null);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_cItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_cItems.GetEnumerator();
        }
    }
}
