using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Obsaro.Util
{
	/// <summary>
	/// Reads and writes a model object of type T as XML: to and from a file, a stream or a string.
	/// </summary>
	public class XMLModelSerializer<T>
	{
		private readonly XmlSerializer m_oSerializer = new XmlSerializer(typeof(T));

		/// <summary>
		/// Writes the object to the file, replacing it; true once written.
		/// </summary>
		public bool Serialize(T oModel, string sFilePath)
		{
			XmlWriterSettings oSettings = new XmlWriterSettings();
			oSettings.Indent = true;
			oSettings.Encoding = new UTF8Encoding(false);
			using (XmlWriter oWriter = XmlWriter.Create(sFilePath, oSettings))
			{
				m_oSerializer.Serialize(oWriter, oModel);
			}
			return true;
		}

		public T Deserialize(string sFilePath)
		{
			using (FileStream oStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return Deserialize(oStream);
			}
		}

		public T Deserialize(Stream oStream)
		{
			return (T)m_oSerializer.Deserialize(oStream);
		}

		/// <summary>
		/// The object's XML without the XML declaration.
		/// </summary>
		public string SerializeToRawString(T oModel)
		{
			XmlWriterSettings oSettings = new XmlWriterSettings();
			oSettings.OmitXmlDeclaration = true;
			StringBuilder oBuilder = new StringBuilder();
			using (XmlWriter oWriter = XmlWriter.Create(oBuilder, oSettings))
			{
				m_oSerializer.Serialize(oWriter, oModel);
			}
			return oBuilder.ToString();
		}

		public T DeserializeFromString(string sXml)
		{
			using (StringReader oReader = new StringReader(sXml))
			{
				return (T)m_oSerializer.Deserialize(oReader);
			}
		}
	}
}
