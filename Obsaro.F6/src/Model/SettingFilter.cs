/*
 * Abstract base for setting filters; subclasses decide which setting names match and supply demo
 * data.
 */
namespace Obsaro.F6.Model
{
	public abstract class SettingFilter
	{
		protected SettingFilter()
		{
		}

		[System.Xml.Serialization.XmlAttribute("filter-type")]
		public ESettingFilterType FilterType { get; set; }

		public abstract bool IsMatchFound(string sName);

		public abstract void CreateDemoData();
	}
}
