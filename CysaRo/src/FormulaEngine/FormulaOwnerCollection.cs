/*
 * A list of formula owners that is itself a formula owner and keeps each member's context in step
 * with its own. Each way of putting an item in (Add, Insert, the indexer setter and AddRange)
 * hands the item the collection's current context. Removal clears the item's context unless
 * another copy of it is still in the list. SetContext stores the new context and pushes it to
 * every current item, while MoveItemAtTo reorders without touching contexts.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.FormulaEngine
{
    //------------------------------------------------------------------------
    public class FormulaOwnerCollection<T> : IList<T>, IFormulaOwner where T : IFormulaOwner
    {
        /// <summary>
        /// The context handed to each item added; it is null until SetContext runs, so items added
        /// before that are given null.
        /// </summary>
        private FormulaContext m_oContext;

        #region IFormulaOwner Members

        //------------------------------------------------------------------------
        public void SetContext(FormulaContext oContext)
        {
            // Stored before the loop so AddToContext passes the new context to every current item;
            // an item listed twice is simply set twice.
            m_oContext = oContext;

            foreach (T oItem in m_cItems)
            {
                AddToContext(oItem);
            }
        }

        //------------------------------------------------------------------------
        public FormulaContext GetContext()
        {
            return m_oContext;
        }

        #endregion

        //------------------------------------------------------------------------
        public void AddRange(IEnumerable<T> collection)
        {
            foreach (T oItem in collection)
            {
                Add(oItem);
            }
        }

        #region IList<T> Members

        //------------------------------------------------------------------------
        public int IndexOf(T item)
        {
            return m_cItems.IndexOf(item);
        }

        //------------------------------------------------------------------------
        public void Insert(int index, T item)
        {
            // Attaching before inserting means an item whose SetContext throws is not added.
            AddToContext(item);
            m_cItems.Insert(index, item);
        }

        //------------------------------------------------------------------------
        public void RemoveAt(int index)
        {
            T oItem = m_cItems[index];

            m_cItems.RemoveAt(index);

            // Runs after the removal so the Contains check in RemoveFromContext sees the list
            // without this entry.
            RemoveFromContext(oItem);
        }

        //------------------------------------------------------------------------
        // Move one item from one index to another in an ordered list
        public void MoveItemAtTo(int ixSrc, int ixDest)
        {
            T oItem = m_cItems[ixSrc];

            // Context is left alone because the item stays in the list; ixDest counts positions
            // after the removal, so moving index 0 to 2 in [a, b, c] gives [b, c, a].
            m_cItems.RemoveAt(ixSrc);
            m_cItems.Insert(ixDest, oItem);
        }

        //------------------------------------------------------------------------
        public T this[int index]
        {
            get { return m_cItems[index]; }
            set
            {
                T oItem = m_cItems[index];

                // The slot is blanked first so the old item loses its context only if no copy
                // remains elsewhere; assigning the same item back still ends with it attached.
                m_cItems[index] = default(T);
                RemoveFromContext(oItem);

                m_cItems[index] = value;
                AddToContext(value);
            }
        }

        #endregion

        #region ICollection<T> Members

        //------------------------------------------------------------------------
        public void Add(T item)
        {
            AddToContext(item);
            m_cItems.Add(item);
        }

        //------------------------------------------------------------------------
        public void Clear()
        {
            while (Count > 0)
            {
                // Removing one at a time sends every item through RemoveFromContext, so each
                // item's context is cleared once its last copy is gone.
                RemoveAt(0);
            }
        }

        //------------------------------------------------------------------------
        public bool Contains(T item)
        {
            return m_cItems.Contains(item);
        }

        //------------------------------------------------------------------------
        public void CopyTo(T[] array, int arrayIndex)
        {
            m_cItems.CopyTo(array, arrayIndex);
        }

        //------------------------------------------------------------------------
        public int Count
        {
            get { return m_cItems.Count; }
        }

        //------------------------------------------------------------------------
        public bool IsReadOnly
        {
            get { return false; }
        }

        //------------------------------------------------------------------------
        public bool Remove(T item)
        {
            bool bRemove = m_cItems.Remove(item);

            // Runs whether or not an entry was found, so a non-member item passed in also has its
            // context cleared, while a duplicate still in the list keeps its context.
            RemoveFromContext(item);

            return bRemove;
        }

        #endregion

        #region IEnumerable<T> Members

        //------------------------------------------------------------------------
        public IEnumerator<T> GetEnumerator()
        {
            // Hands out the inner list's enumerator, so changing the collection while enumerating
            // throws as List<T> does.
            return m_cItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        //------------------------------------------------------------------------
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_cItems.GetEnumerator();
        }

        #endregion

        //========================================================================
        private List<T> m_cItems = new List<T>();

        //------------------------------------------------------------------------
        private void RemoveFromContext(T item)
        {
            if (item != null && !m_cItems.Contains(item))
            {
                item.SetContext(null);
            }
        }

        //------------------------------------------------------------------------
        private void AddToContext(T item)
        {
            if (item != null)
            {
                item.SetContext(m_oContext);
            }
        }
    }
}
