using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.RelayModels
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ElementCategory {
        
        private List<ElementParam> _elementParam;

        private string _type;

        private string _name;

        private string _identifier;

        private string _description;

        #region Serialize/Deserialize
        /// <summary>
        /// Initializes a new instance of the <see cref="ElementCategory"/> class.
        /// </summary>
        public ElementCategory()
        {
            _elementParam = new List<ElementParam>();
        }

        [XmlElement("ElementParam")]
        public List<ElementParam> ElementParam {
            get {
                return _elementParam;
            }
            set {
                _elementParam = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string identifier {
            get {
                return _identifier;
            }
            set {
                _identifier = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return _description;
            }
            set {
                _description = value;
            }
        }


        static XmlSerializer serializer;
        private static XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new XmlSerializerFactory().CreateSerializer(typeof(ElementCategory));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            StreamReader objStreamReader = null;
            MemoryStream objMemoryStream = null;
            try {
                objMemoryStream = new MemoryStream();
                System.Xml.XmlWriterSettings s = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(objMemoryStream, s);
                Serializer.Serialize(xw, this);
                objMemoryStream.Seek(0, SeekOrigin.Begin);
                
                // Read the result as Unicode text string
                objStreamReader = new StreamReader(objMemoryStream);
                return objStreamReader.ReadToEnd();
            }
            finally {
                if ((objStreamReader != null)) {
                    objStreamReader.Dispose();
                }
                if ((objMemoryStream != null)) {
                    objMemoryStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out ElementCategory obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out ElementCategory obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static ElementCategory Deserialize(string input) {
            StringReader objStringReader = null;
            try {
                objStringReader = new StringReader(input);
                return ((ElementCategory)(ElementCategory.Serializer.Deserialize(System.Xml.XmlReader.Create(objStringReader))));
            }
            finally {
                if ((objStringReader != null)) {
                    objStringReader.Dispose();
                }
            }
        }
        
        public static ElementCategory Deserialize(System.IO.Stream s) {
            return (ElementCategory)(ElementCategory.Serializer.Deserialize(System.Xml.XmlReader.Create(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            StreamWriter objStreamWriter = null;
            try {
                string xmlString = Serialize();
                FileInfo objFileInfo = new FileInfo(fileName);
                objStreamWriter = objFileInfo.CreateText();
                objStreamWriter.WriteLine(xmlString);
                objStreamWriter.Close();
            }
            finally {
                if ((objStreamWriter != null)) {
                    objStreamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out ElementCategory obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out ElementCategory obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ElementCategory LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        #endregion

    }
}
