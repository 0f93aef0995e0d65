using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Catalog.
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlRootAttribute(ElementName = "relay-template-catalog", Namespace = "", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "RelayTemplateCatalog")]
    public class RelayTemplateCatalog
    {
        #region Local Members
        /// <summary>
        /// Catalog file name
        /// </summary>
        [XmlIgnore]
        public const string CatalogName = "/catalog.xml";
        /// <summary>
        /// Gets or sets the path where the catalog file is stored to or loaded from.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }
        private List<RelayEntry> m_relayentry;
        #endregion

        #region Private Methods and Constructors

        private static void LogException(System.Exception e, bool bError)
        {
            return;
        }

        public RelayTemplateCatalog()
        {
            this.m_relayentry = new List<RelayEntry>();
        }
        #endregion

        #region Public Properties

        [XmlElementAttribute(ElementName = "relay-entry")]
        public List<RelayEntry> RelayEntry
        {
            get
            {
                return this.m_relayentry;
            }
            set
            {
                this.m_relayentry = value;
            }
        }

        #endregion

        #region Serialization Framework
        private static System.Xml.Serialization.XmlSerializer s_oSerializer;
        private static XmlSerializer Serializer
        {
            get
            {
                if (s_oSerializer == null)
                {
                    XmlSerializerFactory oFac = new XmlSerializerFactory();
                    s_oSerializer = oFac.CreateSerializer(typeof(RelayTemplateCatalog));
                }
                return s_oSerializer;
            }
        }

        public virtual string Serialize()
        {
            StreamReader reader = null;
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("  ");

                XmlWriter writer = XmlWriter.Create(stream, settings);

                Serializer.Serialize(writer, this);
                stream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

        public static bool Deserialize(string input, out RelayTemplateCatalog obj, out System.Exception exception)
        {
            exception = null;
            obj = null;

            try
            {
                obj = RelayTemplateCatalog.Deserialize(input);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out RelayTemplateCatalog obj)
        {
            return RelayTemplateCatalog.Deserialize(input, out obj, out var _);
        }
        public static RelayTemplateCatalog Deserialize(string input)
        {
            StringReader reader = null;
            try
            {
                reader = new StringReader(input);
                return ((RelayTemplateCatalog)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
            }
        }

        public static RelayTemplateCatalog Deserialize(System.IO.Stream s)
        {
            return ((RelayTemplateCatalog)(Serializer.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;

            try
            {
                this.SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter writer = null;
            try
            {
                string sXML = this.Serialize();
                FileInfo oInfo = new FileInfo(fileName);
                writer = oInfo.CreateText();
                writer.WriteLine(sXML);
                writer.Close();
            }
            finally
            {
                if ((writer != null))
                {
                    writer.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out RelayTemplateCatalog obj, out System.Exception exception)
        {
            exception = null;
            obj = null;

            try
            {
                obj = RelayTemplateCatalog.LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out RelayTemplateCatalog obj)
        {
            return RelayTemplateCatalog.LoadFromFile(fileName, out obj, out var _);
        }

        public static RelayTemplateCatalog LoadFromFile(string fileName)
        {
            FileStream fs = null;
            StreamReader reader = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                reader = new StreamReader(fs);
                String input = reader.ReadToEnd();
                reader.Close();
                fs.Close();
                return Deserialize(input);
            }
            finally
            {
                if ((fs != null))
                {
                    fs.Dispose();
                }
                if ((reader != null))
                {
                    reader.Dispose();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Catalog Entry
    /// </summary>
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlRootAttribute(ElementName = "relay-entry", Namespace = "", IsNullable = false)]
    [XmlTypeAttribute(AnonymousType = true, TypeName = "RelayEntry")]
    public class RelayEntry
    {
        #region Local Members
        private string m_manufacturer;
        private string m_model;
        private string m_relayType;
        private string m_version;
        private string m_submodelnumber;
        private string m_deviceidentification;
        private string m_name;
        private string m_uri;
        private System.DateTime m_lastmodified;
        private static XmlSerializer serializer;
        /// <summary>
        /// Used for non-serialized data.  Primarily for UI
        /// </summary>
        [XmlIgnore]
        public int UIIndex { get; set; }

        public override string ToString()
        {
            return "$Manufacturer:  " + Manufacturer + ",    Model:  " + Model;
        }
        #endregion

        #region Properties
        [XmlAttributeAttribute(AttributeName = "manufacturer")]
        public string Manufacturer
        {
            get
            {
                return this.m_manufacturer;
            }
            set
            {
                this.m_manufacturer = value;
            }
        }

        [XmlAttributeAttribute(AttributeName = "model")]
        public string Model
        {
            get
            {
                return this.m_model;
            }
            set
            {
                this.m_model = value;
            }
        }

        [XmlAttributeAttribute(AttributeName = "relay-type")]
        public string RelayType
        {
            get
            {
                return this.m_relayType;
            }
            set
            {
                this.m_relayType = value;
            }
        }

        [XmlAttributeAttribute(AttributeName = "version")]
        public string Version
        {
            get
            {
                return this.m_version;
            }
            set
            {
                this.m_version = value;
            }
        }

        [XmlAttributeAttribute("sub-model-number", AttributeName = "sub-model-number")]
        public string SubModelNumber
        {
            get
            {
                return this.m_submodelnumber;
            }
            set
            {
                this.m_submodelnumber = value;
            }
        }

        [XmlAttributeAttribute("device-identification", AttributeName = "device-identification")]
        public string DeviceIdentification
        {
            get
            {
                return this.m_deviceidentification;
            }
            set
            {
                this.m_deviceidentification = value;
            }
        }

        [XmlAttributeAttribute(AttributeName = "name")]
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        [XmlAttributeAttribute(AttributeName = "uri")]
        public string Uri
        {
            get
            {
                return this.m_uri;
            }
            set
            {
                this.m_uri = value;
            }
        }

        [XmlAttributeAttribute("last-modified", AttributeName = "last-modified")]
        public System.DateTime LastModified
        {
            get
            {
                return this.m_lastmodified;
            }
            set
            {
                this.m_lastmodified = value;
            }
        }
        #endregion

        #region Serialization Framework
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    XmlSerializerFactory oFac = new XmlSerializerFactory();
                    serializer = oFac.CreateSerializer(typeof(RelayEntry));
                }
                return serializer;
            }
        }

        public virtual string Serialize()
        {
            StreamReader reader = null;
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("  ");

                XmlWriter writer = XmlWriter.Create(stream, settings);

                Serializer.Serialize(writer, this);
                stream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

        public static bool Deserialize(string input, out RelayEntry obj, out System.Exception exception)
        {
            exception = null;
            obj = null;

            try
            {
                obj = RelayEntry.Deserialize(input);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out RelayEntry obj)
        {
            return RelayEntry.Deserialize(input, out obj, out var _);
        }

        public static RelayEntry Deserialize(string input)
        {
            StringReader reader = null;
            try
            {
                reader = new StringReader(input);
                return ((RelayEntry)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
            }
        }

        public static RelayEntry Deserialize(System.IO.Stream s)
        {
            return ((RelayEntry)(Serializer.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;

            try
            {
                this.SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter writer = null;
            try
            {
                String sXML = this.Serialize();
                FileInfo oInfo = new FileInfo(fileName);
                writer = oInfo.CreateText();
                writer.WriteLine(sXML);
                writer.Close();
            }
            finally
            {
                if ((writer != null))
                {
                    writer.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out RelayEntry obj, out System.Exception exception)
        {
            exception = null;
            obj = null;

            try
            {
                obj = RelayEntry.LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out RelayEntry obj)
        {
            return RelayEntry.LoadFromFile(fileName, out obj, out var _);
        }

        public static RelayEntry LoadFromFile(string fileName)
        {
            FileStream fs = null;
            StreamReader reader = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                reader = new StreamReader(fs);
                string input = reader.ReadToEnd();
                reader.Close();
                fs.Close();
                return Deserialize(input);
            }
            finally
            {
                if ((fs != null))
                {
                    fs.Dispose();
                }
                if ((reader != null))
                {
                    reader.Dispose();
                }
            }
        }
        #endregion
    }
}
