/*
 * Extension and static helpers that convert objects to and from JSON with Newtonsoft.Json default
 * settings, to and from XML with XmlSerializer, and between strings and byte arrays, Guids,
 * DateTimes and longs. The string-input conversions treat null or empty text as absent and return
 * null or Guid.Empty, while malformed JSON, XML, Base64 or Guid text raises the library's
 * exception.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Protection.Web.Interface.Extensions
{
    #region Json

    public static class JsonHelper
    {
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// The non-generic overload returns object, so the caller must cast to targetType.
        /// </summary>
        public static object FromJson(string input, Type targetType)
        {
            return JsonConvert.DeserializeObject(input, targetType);
        }

        public static T FromJson<T>(string input)
        {
            return JsonConvert.DeserializeObject<T>(input);
        }
    }

    #endregion

    #region Guid

    public static class StringExtensions
    {

        /// <summary>
        /// Decodes Base64, e.g. "AQID" gives bytes 1, 2, 3; null or empty gives null, and invalid
        /// Base64 throws FormatException.
        /// </summary>
        public static byte[] AsBytes(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;

            return Convert.FromBase64String(s);
        }

        /// <summary>
        /// Inverse of AsBytes: bytes 1, 2, 3 give "AQID", and a null or zero-length array gives
        /// null rather than an empty string.
        /// </summary>
        public static string AsString(this byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;

            return Convert.ToBase64String(bytes);
        }

        public static Guid AsGuid(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return Guid.Empty;//return a null guid

            // Guid.Parse throws FormatException for text that is not a Guid; only null or empty
            // map to Guid.Empty.
            return Guid.Parse(s);
        }

        public static string AsString(this Guid g)
        {
            // Uses the default hyphenated, lowercase Guid format.
            return g.ToString();
        }

        public static string AsString(this DateTime d)
        {
            // DateTime.ToString formats with the current culture, so the text differs between
            // machines.
            return d.ToString();
        }

        public static long? AsLong(this string s)
        {
            long d;

            // Returns null for null, non-numeric or out-of-range text: "42" gives 42, "4.2" gives
            // null, and "99999999999999999999" gives null.
            return long.TryParse(s, out d) ? d : (long?)null;
        }
    }  

    #endregion

    #region Xml

    public static class XmlExtension
    {
        /// <summary>
        /// Serializes with the static type T, producing indented XML; because it writes to a
        /// StringWriter, the declaration states utf-16.
        /// </summary>
        public static string ToXml<T>(this T obj)
        {
            var sb = string.Empty;

            var ser = new XmlSerializer(typeof(T));
            using (var sw = new StringWriter())
            {
                var writer = new System.Xml.XmlTextWriter(sw);
                writer.Formatting = System.Xml.Formatting.Indented;
                ser.Serialize(writer, obj);
                sb = sw.ToString();
            }

            return sb;
        }
        
        /// <summary>
        /// Returns default(T) when the result is not a T, for example null; malformed XML throws
        /// InvalidOperationException, and a null string throws ArgumentNullException.
        /// </summary>
        public static T FromXml<T>(this string xmlString)
        {
            T result = default(T);
            var ser = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xmlString))
            {

                var obj = ser.Deserialize(reader);
                if (obj is T)
                    result = (T)obj;
            }
            return result;
        }
    }

    #endregion
}
