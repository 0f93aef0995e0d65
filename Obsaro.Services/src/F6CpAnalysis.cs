using System.IO;
using System.Xml;

namespace Obsaro.Services
{
	public class F6CpAnalysis
	{
		public F6CpAnalysis()
		{
		}

		/// <summary>
		/// Overwrites the settings file with a single F6CPPath element holding the path as its
		/// text.
		/// </summary>
		public static void WriteF6CPPath(string f6CPpath, string commonAppDataPath)
		{
			XmlTextWriter xmlWriter = new XmlTextWriter(commonAppDataPath + "\\PSMSettings.xml",null);

			xmlWriter.WriteStartDocument();

			xmlWriter.WriteStartElement("F6CPPath","");

			xmlWriter.WriteString(f6CPpath);

			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();
			xmlWriter.Close();
		}
		
		/// <summary>
		/// Gets the F6 cp path.
		/// If the file doesn't exist, return the empty string.
		/// </summary>
		/// <param name="commonAppDataPath">The common app data path.</param>
		/// <returns></returns>
		public static string GetF6CPPath(string commonAppDataPath)
		{
			string f6CPpath = string.Empty;
			if(File.Exists(commonAppDataPath + "\\PSMSettings.xml"))
			{
				// The XmlResolver is set to null so that no external resources are resolved while
				// reading.
				XmlTextReader reader = new XmlTextReader(commonAppDataPath + "\\PSMSettings.xml");
				reader.XmlResolver = null;
				while(reader.Read())
				{
					XmlNodeType nodeType = reader.NodeType;
					if(nodeType == XmlNodeType.Element)
					{
						// ReadElementString moves past the element, and the last element read
						// wins; the file written above has only one.
						f6CPpath = reader.ReadElementString();
					}
				}
				reader.Close();
			}
			return f6CPpath;
		}
	}
}
