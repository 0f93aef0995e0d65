using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// One of the six fixed swing signals (three voltages, three currents), summed state by state
	/// from the swing models of the states that have swinging on.
	/// </summary>
	public class SwingChannel : SignalChannel
	{
		private int m_ixChannel;
		private bool m_bIsVoltage;
		private double m_dPhase;

		public SwingChannel()
		{
		}

		public SwingChannel(int ixChannel, bool bIsVoltage, double dPhase)
		{
			m_ixChannel = ixChannel;
			m_bIsVoltage = bIsVoltage;
			m_dPhase = dPhase;
		}

		[XmlIgnore]
		public override bool IsVoltage
		{
			get { return m_bIsVoltage; }
		}

		[XmlIgnore]
		public override string UnitsLabel
		{
			get { return m_bIsVoltage ? "V" : "A"; }
		}

		[XmlIgnore]
		public override string Type
		{
			get { return "SWING"; }
		}

		/// <summary>
		/// aiEndSamples holds the end sample of each state; SwingModels is indexed by state.
		/// </summary>
		public void GenerateSignal(double dSampleRate, FormulaOwnerCollection<SwingModel> cSwingModels, int[] aiEndSamples)
		{
			int iStates = aiEndSamples.Length;
			AllocateData(iStates > 0 ? aiEndSamples[iStates - 1] : 0);
			int ixStart = 0;
			for (int i = 0; i < iStates; i++)
			{
				int icSamples = aiEndSamples[i] - ixStart;
				if (i < cSwingModels.Count && cSwingModels[i].EnableInState)
					cSwingModels[i].GenerateSignal(Data, ixStart, dSampleRate, icSamples, m_bIsVoltage, m_dPhase);
				ixStart = aiEndSamples[i];
			}
			ComputeMinMax();
		}
	}
}
