/*
 * XML-serializable per-fault record that stores the fault type, plot and spiral flags and a
 * division count as attributes, with local plot settings as a child element.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// TestFaultInfoImpedanceTime
	/// </summary>
	public class TestFaultInfoImpedanceTime
	{
		#region private fields
		/// <summary>
		/// The field initializer means a fresh instance never returns null from
		/// LocalPlotSettingsZTPlane unless null is assigned.
		/// </summary>
		private LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings();
		#endregion

		#region public properties
		[XmlAttribute("fault-type")]
		public EFaultType FaultType
		{
			get;
			set;
		}

		[XmlAttribute("zone-plot")]
		public bool IsZTPlane
		{
			get;
			set;
		}

		[XmlAttribute("spiral-test")]
		public bool SpiralTest
		{
			get;
			set;
		}

		[XmlElement("local-plot-settings-zt-plane")]
		public LocalPlotSettings LocalPlotSettingsZTPlane
		{
			get { return m_oLocalPlotSettings; }
			set { m_oLocalPlotSettings = value; }
		}

		/// <summary>
		/// The initializer runs on construction, so a file with no divisions attribute deserializes
		/// with 25.
		/// </summary>
		[XmlAttribute("divisions")]
		public int Divisions
		{
			get;
			set;
		} = 25;
		#endregion
	}
}
