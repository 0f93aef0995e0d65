namespace Obsaro.F6.Model
{
	using System.Xml.Serialization;

	/// <summary>Stores the values relative to an Impedance when an Impedance comparison is done</summary>
	public class ResultImpedanceInfo : ResultPointInfo
	{
		/// <summary>
		/// Adds the end-of-test amplitude to the point values; serialized as the "amplitude"
		/// attribute.
		/// </summary>
		private double m_dAmplitude;

		/// <summary>The amplitude at the end of the test</summary>
		/// <remarks>Used when comparing Distance elements</remarks>
		[XmlAttribute("amplitude")]
		public double Amplitude { get { return m_dAmplitude; } set { m_dAmplitude = value; } }
	}
}
