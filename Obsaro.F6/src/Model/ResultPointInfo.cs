namespace Obsaro.F6.Model
{
	using System.Xml.Serialization;

	/// <summary>Stores the values relative to a Point when a Point comparison is done</summary>
	public class ResultPointInfo : ResultValueInfo
	{
		/// <summary>
		/// Serialized as the "test-value" attribute, kept separately from the measured actual and
		/// the expected values.
		/// </summary>
		private double m_dValue;

		/// <summary>The intended test value for the point</summary>
		[XmlAttribute("test-value")]
		public double Value { get { return m_dValue; } set { m_dValue = value; } }
	}
}
