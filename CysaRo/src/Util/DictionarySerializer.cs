using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.Util
{
    /// <summary>
    /// This takes the keys and values from a dictionary and serializes
    /// them in lists that can be serialized / deserialized.
    /// </summary>
    public class DictionarySerializer<K, V>
    {
        /// <summary>
        /// Property that shows how the keys and values collections will be serialized / deserialized.
        /// </summary>
        [XmlElement("key")]
        public List<K> Keys
        {
            get { return m_oKeys; }
            set { m_oKeys = value; }
        }

        [XmlElement("value")]
        public List<V> Values
        {
            get { return m_oValues; }
            set { m_oValues = value; }
        }

        /// <summary>
        /// The dictionary being serialized / deserialized.  This is ignored by
        /// xml serialization.
        /// </summary>
        [XmlIgnore]
        public Dictionary<K, V> Dictionary
        {
            get { return m_oDictionary;}
        }

        /// <summary>
        /// Gets the dictionary as serialiable key and value lists.
        /// </summary>
        /// <returns></returns>
        public DictionarySerializer<K, V> GetDictionary()
        {
            m_oKeys.Clear();
            foreach (var kvp in m_oDictionary)
            {
                m_oKeys.Add(kvp.Key);
            }
            m_oValues.Clear();
            foreach (var kvp in m_oDictionary)
            {
                m_oValues.Add(kvp.Value);
            }

            return this;
        }

        /// <summary>
        /// Set the dictionary from serialiable key and value lists.
        /// </summary>
        /// <returns></returns>
        public DictionarySerializer<K, V> SetDictionary()
        {
            m_oDictionary.Clear();
            if (m_oKeys.Count == m_oValues.Count)
            {
                for (int i = 0; i < m_oKeys.Count; i++)
                {
                    m_oDictionary[m_oKeys[i]] = m_oValues[i];
                }
            }

            return this;
        }

        /// <summary>
        /// The dictionary being serialized.  This is ignored by
        /// xml serialization.
        /// </summary>
        private readonly Dictionary<K, V> m_oDictionary = new Dictionary<K, V>();
        
        private List<K> m_oKeys = new List<K>();
        private List<V> m_oValues = new List<V>();
    }
}
