/*
 * Copies objects in one of three ways: a shallow field copy made by calling the protected
 * MemberwiseClone through reflection, a type's own ICloneable.Clone, or an XML round trip that
 * rebuilds the object from text. The XML path writes to a temp file and then reads it back, so the
 * serializer must handle the runtime type of the object.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Obsaro.Util
{
  public static class CloneHelper
  {
    public static T CloneObject<T>(this T obj) where T : class
    {
      if (obj == null)
        return null;

      // MemberwiseClone is protected on Object, so it is reached through reflection with NonPublic
      // and Instance flags. The result shares every reference-typed field with the source.
      MethodInfo method = obj.GetType().GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
      if (method != null)
      {
        return (T) method.Invoke(obj, null);
      }
      else
      {
        return null;
      }
    }

    public static T CloneType<T>(this T obj) where T : ICloneable
    {
      return (T)obj.Clone();
    }

    /// <summary>
    /// The copy holds only what XmlSerializer writes and reads back, so fields it does not
    /// serialize keep their defaults.
    /// </summary>
    public static object CloneBySerialization(this object o)
    {
      XmlSerializer xmlSerializer = XmlSerializerHelper.GetXmlSerializer(o.GetType());

      string tempFileName = Path.GetTempFileName();

      using (FileStream writingFileStream = new FileStream(tempFileName, FileMode.Create, FileAccess.Write, FileShare.None, 4096))
      {
        using (StreamWriter streamWriter = new StreamWriter(writingFileStream))
        {
          xmlSerializer.Serialize(streamWriter, o);
        }
      }

      // DeleteOnClose removes the temp file once this reading stream closes, after Deserialize has
      // run.
      using (FileStream readingFileStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.DeleteOnClose))
      {
        using (StreamReader streamReader = new StreamReader(readingFileStream))
        using (XmlReader xmlReader = XmlSerializerHelper.GetXmlReader(streamReader))
        {
          return xmlSerializer.Deserialize(xmlReader);
        }
      }
    }
  }
}
