using System;
using System.IO;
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
    public class ElementParam {
        
        private string _name;

        private string _iecname;

        private string _obsaro_spec_name;
        
        private string _description;

        private string _comments;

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
        public string iecname {
            get {
                return _iecname;
            }
            set {
                _iecname = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string obsaro_spec_name {
            get {
                return _obsaro_spec_name;
            }
            set {
                _obsaro_spec_name = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string comments {
            get {
                return _comments;
            }
            set {
                _comments = value;
            }
        }

        #region Serialize/Deserialize
        static XmlSerializer serializer;
        private static XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new XmlSerializerFactory().CreateSerializer(typeof(ElementParam));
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
        
        public static bool Deserialize(string input, out ElementParam obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out ElementParam obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static ElementParam Deserialize(string input) {
            StringReader objStringReader = null;
            try {
                objStringReader = new StringReader(input);
                return ((ElementParam)(ElementParam.Serializer.Deserialize(System.Xml.XmlReader.Create(objStringReader))));
            }
            finally {
                if ((objStringReader != null)) {
                    objStringReader.Dispose();
                }
            }
        }
        
        public static ElementParam Deserialize(System.IO.Stream s) {
            return (ElementParam)(ElementParam.Serializer.Deserialize(System.Xml.XmlReader.Create(s)));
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
        
        public static bool LoadFromFile(string fileName, out ElementParam obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out ElementParam obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ElementParam LoadFromFile(string fileName) {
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
