using System.Xml.Serialization;

namespace Obsaro.Licensing
{
    /// <summary>
    /// One named value of the user data sent to the licence service.
    /// </summary>
    public class DataFields
    {
        public DataFields()
        {
        }

        public DataFields(string sFieldName, string sFieldValue)
        {
            FieldName = sFieldName;
            FieldValue = sFieldValue;
        }

        [XmlAttribute]
        public string FieldName { get; set; }

        [XmlAttribute]
        public string FieldValue { get; set; }
    }
}
