using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Obsaro.Licensing
{
    public static class UserDataHelper
    {
        public static string ToXMLString(UserData oUserData)
        {
            XmlSerializerNamespaces oNamespaces = new XmlSerializerNamespaces();
            oNamespaces.Add(string.Empty, string.Empty);
            XmlWriterSettings oSettings = new XmlWriterSettings();
            oSettings.OmitXmlDeclaration = true;

            using (StringWriter oStringWriter = new StringWriter())
            {
                using (XmlWriter oXmlWriter = XmlWriter.Create(oStringWriter, oSettings))
                {
                    new XmlSerializer(typeof(UserData)).Serialize(oXmlWriter, oUserData, oNamespaces);
                }
                return oStringWriter.ToString();
            }
        }

        public static UserData FromXMLString(string sXml)
        {
            using (StringReader oReader = new StringReader(sXml))
            {
                return (UserData)new XmlSerializer(typeof(UserData)).Deserialize(oReader);
            }
        }
    }
}
