using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A named group of setting values.
	/// </summary>
	public class SettingsGroup
	{
		private string m_sName;
		/// <summary>
		/// The list is created once and has no setter; serialization and callers fill it in place.
		/// </summary>
		private List<string> m_cValues = new List<string>();

		/// <summary>
		/// Name of this setting group.
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		/// <summary>
		/// Values of the setting group.
		/// </summary>
		[XmlArray("values")]
		[XmlArrayItem("value")]
		public List<string> Values
		{
			get { return m_cValues; }
		}
	}
}
