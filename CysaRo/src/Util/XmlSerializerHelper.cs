using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Obsaro.Util
{
	/// <summary>
	/// XML serialization of model objects to and from strings and files. Serializers are made
	/// once per type and root name and then reused.
	/// </summary>
	public static class XmlSerializerHelper
	{
		private static readonly Dictionary<string, XmlSerializer> s_cSerializers = new Dictionary<string, XmlSerializer>();

		public static XmlSerializer GetXmlSerializer(Type oType)
		{
			return GetXmlSerializer(oType, null);
		}

		/// <summary>
		/// A serializer for oType whose root element is sRootName; null keeps the type's own root.
		/// </summary>
		public static XmlSerializer GetXmlSerializer(Type oType, string sRootName)
		{
			string sKey = oType.AssemblyQualifiedName + "|" + sRootName;
			lock (s_cSerializers)
			{
				XmlSerializer oSerializer;
				if (!s_cSerializers.TryGetValue(sKey, out oSerializer))
				{
					XmlAttributeOverrides oOverrides = GetReadOnlyPropertyOverrides(oType);
					if (oOverrides == null)
						oSerializer = (sRootName == null) ? new XmlSerializer(oType) : new XmlSerializer(oType, new XmlRootAttribute(sRootName));
					else
						oSerializer = new XmlSerializer(oType, oOverrides, new Type[0], (sRootName == null) ? null : new XmlRootAttribute(sRootName), null);
					s_cSerializers.Add(sKey, oSerializer);
				}
				return oSerializer;
			}
		}

		/// <summary>
		/// Leaves out the properties with a non-public setter whose type cannot be serialized,
		/// throughout the types oRoot reaches: the .NET serializer never writes properties with a
		/// non-public setter, but Mono's tries to and refuses the whole type. Null when there are
		/// none.
		/// </summary>
		private static XmlAttributeOverrides GetReadOnlyPropertyOverrides(Type oRoot)
		{
			XmlAttributeOverrides oOverrides = null;
			HashSet<Type> cSeen = new HashSet<Type>();
			Stack<Type> cTodo = new Stack<Type>();
			cTodo.Push(oRoot);
			while (cTodo.Count > 0)
			{
				Type oType = cTodo.Pop();
				if (oType == null || !cSeen.Add(oType) || oType.IsPrimitive || oType.IsEnum || oType == typeof(string))
					continue;
				if (oType.IsArray)
				{
					cTodo.Push(oType.GetElementType());
					continue;
				}
				if (oType.IsGenericType)
				{
					foreach (Type oArgument in oType.GetGenericArguments())
						cTodo.Push(oArgument);
				}
				if (oType.Assembly == typeof(object).Assembly)
					continue;
				cTodo.Push(oType.BaseType);
				foreach (XmlIncludeAttribute oInclude in oType.GetCustomAttributes(typeof(XmlIncludeAttribute), false))
					cTodo.Push(oInclude.Type);
				foreach (FieldInfo oField in oType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					PushMemberTypes(cTodo, oField, oField.FieldType);
				foreach (PropertyInfo oProperty in oType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (oProperty.GetIndexParameters().Length > 0 || oProperty.IsDefined(typeof(XmlIgnoreAttribute), true))
						continue;
					PushMemberTypes(cTodo, oProperty, oProperty.PropertyType);
					MethodInfo oSetter = oProperty.GetSetMethod(true);
					if (oSetter != null && !oSetter.IsPublic && IsUnserializable(oProperty.PropertyType))
					{
						if (oOverrides == null)
							oOverrides = new XmlAttributeOverrides();
						oOverrides.Add(oType, oProperty.Name, new XmlAttributes { XmlIgnore = true });
					}
				}
			}
			return oOverrides;
		}

		/// <summary>
		/// An interface, or a class with no public parameterless constructor (collections aside).
		/// </summary>
		private static bool IsUnserializable(Type oType)
		{
			if (oType.IsInterface)
				return true;
			if (!oType.IsClass || oType.IsAbstract || oType == typeof(string) || typeof(IEnumerable).IsAssignableFrom(oType))
				return false;
			return oType.GetConstructor(Type.EmptyTypes) == null;
		}

		private static void PushMemberTypes(Stack<Type> cTodo, MemberInfo oMember, Type oMemberType)
		{
			cTodo.Push(oMemberType);
			foreach (XmlElementAttribute oElement in oMember.GetCustomAttributes(typeof(XmlElementAttribute), true))
				cTodo.Push(oElement.Type);
			foreach (XmlArrayItemAttribute oItem in oMember.GetCustomAttributes(typeof(XmlArrayItemAttribute), true))
				cTodo.Push(oItem.Type);
		}

		public static XmlReader GetXmlReader(TextReader oReader)
		{
			XmlReaderSettings oSettings = new XmlReaderSettings();
			oSettings.IgnoreWhitespace = true;
			return XmlReader.Create(oReader, oSettings);
		}

		public static object BasicDeserialize(TextReader oReader, XmlSerializer oSerializer)
		{
			using (XmlReader oXmlReader = GetXmlReader(oReader))
			{
				return oSerializer.Deserialize(oXmlReader);
			}
		}

		/// <summary>
		/// The object's XML, declaration included.
		/// </summary>
		public static string SerializeToString(object o)
		{
			return Serialize(o, false);
		}

		/// <summary>
		/// The object's XML without the XML declaration.
		/// </summary>
		public static string SerializeToRawString(object o)
		{
			return Serialize(o, true);
		}

		public static T DeserializeFromString<T>(string sXml)
		{
			return (T)DeserializeFromString(typeof(T), sXml);
		}

		public static object DeserializeFromString(Type oType, string sXml)
		{
			using (StringReader oReader = new StringReader(sXml))
			{
				return BasicDeserialize(oReader, GetXmlSerializer(oType));
			}
		}

		public static void SerializeToFile(object o, string sPath)
		{
			XmlWriterSettings oSettings = new XmlWriterSettings();
			oSettings.Indent = true;
			using (XmlWriter oWriter = XmlWriter.Create(sPath, oSettings))
			{
				GetXmlSerializer(o.GetType()).Serialize(oWriter, o);
			}
		}

		public static T DeserializeFromFile<T>(string sPath)
		{
			return DeserializeFromFile<T>(sPath, null);
		}

		/// <summary>
		/// Reads the file in oEncoding; null detects it from the byte order mark (UTF-8 without one).
		/// </summary>
		public static T DeserializeFromFile<T>(string sPath, Encoding oEncoding)
		{
			using (StreamReader oReader = (oEncoding == null) ? new StreamReader(sPath, true) : new StreamReader(sPath, oEncoding))
			{
				return (T)BasicDeserialize(oReader, GetXmlSerializer(typeof(T)));
			}
		}

		private static string Serialize(object o, bool bOmitDeclaration)
		{
			XmlWriterSettings oSettings = new XmlWriterSettings();
			oSettings.OmitXmlDeclaration = bOmitDeclaration;
			StringBuilder oBuilder = new StringBuilder();
			using (XmlWriter oWriter = XmlWriter.Create(oBuilder, oSettings))
			{
				GetXmlSerializer(o.GetType()).Serialize(oWriter, o);
			}
			return oBuilder.ToString();
		}
	}
}
