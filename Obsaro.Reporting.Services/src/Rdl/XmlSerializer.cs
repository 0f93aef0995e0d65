using System.IO;
using System.Xml;

namespace Obsaro.Reporting.Services.Rdl
{
    /// <summary>
    /// A simple wrapper for an XML serializer.
    /// </summary>
    /// <typeparam name="T">The type to serialize/deserialize.</typeparam>
    public class XmlSerializer<T>
    {
        /// <summary>
        /// Serializes the object into a string.
        /// </summary>
        /// <param name="source">Object instance to serialize.</param>
        /// <returns>String representation of XML for object.</returns>
        public string Serialize(T source)
        {
            // A new XmlSerializer is built for each call, so this class holds no state between
            // calls.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (StringWriter sw = new StringWriter())
            {
                // Serializing through a StringWriter gives an XML declaration marked as UTF-16,
                // whatever encoding the text is later saved in.
                serializer.Serialize(sw, source);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Serializes the object into a file.
        /// </summary>
        /// <param name="source">Object instance to serialize.</param>
        /// <param name="filename">Filename to serialize XML to.</param>
        /// <returns>String representation of XML for object.</returns>
        public string Serialize(T source, string filename)
        {
            string result = string.Empty;
            // FileMode.Create overwrites an existing file, so a failed serialization can leave a
            // truncated file behind.
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                using (StringWriter sw = new StringWriter())
                {
                    // The object is serialized twice, once to the file and once to the string that
                    // is returned, so both outputs come from separate passes over the object.
                    serializer.Serialize(fs, source);
                    fs.Flush();
                    fs.Close();

                    serializer.Serialize(sw, source);
                    result = sw.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Deserializes an object from XML string.
        /// </summary>
        /// <param name="source">String representation of XML for object.</param>
        /// <returns>Object built from XML read.</returns>
        public T Deserialize(string source)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            // Reading through XmlReader.Create uses its default settings rather than those of the
            // serializer's own string overload.
            using (XmlReader reader = XmlReader.Create(new StringReader(source)))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Deserializes an object from file.
        /// </summary>
        /// <param name="filename">Name of file to deserialize object from.</param>
        /// <param name="fromFile">Method parameter forcing facade method signature to be different for this alternative usage.</param>
        /// <returns>Object built from XML read.</returns>
        public T Deserialize(string filename, bool fromFile)
        {
            // The fromFile argument is never read; it only gives this overload a different
            // signature from Deserialize(string).
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                T result = (T)serializer.Deserialize(fs);
                fs.Close();
                return result;
            }
        }
    }
}
