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

		[XmlIgnore]
		public double Min
		{
			get
			{
				double dMin = 0;
				foreach (double d in m_adData)
					dMin = Math.Min(dMin, d);
				return dMin;
			}
		}

		[XmlIgnore]
		public double Max
		{
			get
			{
				double dMax = 0;
				foreach (double d in m_adData)
					dMax = Math.Max(dMax, d);
				return dMax;
			}
		}

		#region IWaveformProvider

		[XmlIgnore]
		public double TestMaximum
		{
			get { return Math.Max(Math.Abs(Min), Math.Abs(Max)); }
		}

		[XmlIgnore]
		public virtual string UnitsLabel
		{
			get { return string.Empty; }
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
