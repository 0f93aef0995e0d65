using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A channel whose samples are computed by the suite (generated or swing signals), held in real
	/// units in Data and played through a source as a waveform provider.
	/// </summary>
	public abstract class SignalChannel : ChannelBase, IWaveformProvider
	{
		private double[] m_adData = new double[0];

		[XmlIgnore]
		public double[] Data
		{
			get { return m_adData; }
		}

		protected void AllocateData(int icSamples)
		{
			m_adData = new double[icSamples];
		}

		private double m_dMin;
		private double m_dMax;

		/// <summary>
		/// Min and Max include zero, so a signal that is positive throughout has Min 0.
		/// </summary>
		protected void ComputeMinMax()
		{
			m_dMin = 0;
			m_dMax = 0;
			foreach (double d in m_adData)
			{
				m_dMin = Math.Min(m_dMin, d);
				m_dMax = Math.Max(m_dMax, d);
			}
		}

		[XmlIgnore]
		public double Min
		{
			get { return m_dMin; }
		}

		[XmlIgnore]
		public double Max
		{
			get { return m_dMax; }
		}

		#region IWaveformProvider

		[XmlIgnore]
		public double TestMaximum
		{
			get { return Math.Max(Math.Abs(Min), Math.Abs(Max)); }
		}

		private bool m_bIsVoltage;

		/// <summary>
		/// A swing channel says this itself; a generated signal is a current until the signal
		/// generator screen sets its units to V.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsVoltage
		{
			get { return m_bIsVoltage; }
			set { m_bIsVoltage = value; }
		}

		[XmlIgnore]
		public virtual string UnitsLabel
		{
			get { return IsVoltage ? "V" : "A"; }
		}

		[XmlIgnore]
		public virtual string Type
		{
			get { return "GENERATED"; }
		}

		[XmlIgnore]
		public ChannelBase AsChannelBase
		{
			get { return this; }
		}

		public Int16 GetTestValue(int ixSample)
		{
			double dMaximum = TestMaximum;
			if (dMaximum == 0)
				return 0;
			return (Int16)Math.Round(Int16.MaxValue / dMaximum * m_adData[ixSample]);
		}

		#endregion
	}
}
