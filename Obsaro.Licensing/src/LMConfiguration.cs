using System.IO;
using System.Xml.Serialization;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Settings of Obsaro.LM.Client.config, the optional file beside the executable.
    /// </summary>
    public class LMConfiguration
    {
        private string m_sAlternateServerURL = string.Empty;

        /// <summary>
        /// The licence service address to use instead of the built-in one; empty keeps that.
        /// </summary>
        public string AlternateServerURL
        {
            get { return m_sAlternateServerURL; }
            set { m_sAlternateServerURL = value ?? string.Empty; }
        }

        public LMConfiguration Deserialize(string sFilePath)
        {
            using (FileStream oStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
            {
                return (LMConfiguration)new XmlSerializer(typeof(LMConfiguration)).Deserialize(oStream);
            }
        }
    }
}
