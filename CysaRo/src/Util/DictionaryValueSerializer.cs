using System.Collections.Generic;

namespace Obsaro.Util
{
    /// <summary>
    /// This interface is used by the DictionaryValueSerializer
    /// to get the key out of the values.
    /// </summary>
    /// <typeparam name="K"></typeparam>
    public interface IKeyHolder<K>
    {
        K Key { get; }
    }

    /// <summary>
    /// This utility class serializes a dictionary as a 
    /// simple list.  The dictionary can then be rebuilt
    /// out of this using the Dictionary or List property.
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class DictionaryValueSerializer<K, V> where V : IKeyHolder<K>
    {
        private readonly List<V> m_cList = new List<V>();
        
        /// <summary>
        /// Note that when serializing, the list is used
        /// for the serialization first, then the dictionary.
        /// When de-serializing, the dictionary is used first,
        /// and the list is cleared.
        /// </summary>
        public Dictionary<K,V> Dictionary
        {
            get 
            {
                // It is built lazily, so items added to the list after the first access are not
                // seen. A duplicate key keeps the last item.
                if (m_cDictionary == null)
                {
                    m_cDictionary = new Dictionary<K, V>();
                    foreach (V oItem in m_cList)
                    {
                        m_cDictionary[oItem.Key] = oItem;
                    }
                }
                return m_cDictionary;
            }
            set
            {
                m_cDictionary = value;
            }
        }
        private Dictionary<K, V> m_cDictionary;

        /// <summary>
        /// # see Dictionary.
        /// </summary>
        public List<V> List
        {
            get 
            {
                // Once a dictionary exists, a new list copy is returned, and adding to that copy
                // changes nothing.
                if (m_cDictionary == null)
                {
                    return m_cList;
                }
                return new List<V>(m_cDictionary.Values);
            }
        }
    }
}
