using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Licensing
{
    /// <summary>
    /// The registration and machine data of an activation, as XML.
    /// </summary>
    public class UserData
    {
        private List<DataFields> m_cDataFields = new List<DataFields>();

        [XmlElement("DataFields")]
        public List<DataFields> DataFields
        {
            get { return m_cDataFields; }
            set { m_cDataFields = value; }
        }
    }
}
