using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Model.Comtrade;
using Obsaro.FormulaEngine;
using Syncfusion.Calculate;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A channel computed as: baseline formula, then the harmonic part of each state, then
	/// aperiodic pulses, all summed into Data.
	/// </summary>
	public class GeneratedSignal : SignalChannel, IFormulaOwner
	{
		private string m_sBaseLineFormula;

		private FormulaOwnerCollection<GenStateInfo> m_cHarmonicComponents =
			new FormulaOwnerCollection<GenStateInfo>();
		private FormulaOwnerCollection<AperiodicInfo> m_cAperiodicComponents =
			new FormulaOwnerCollection<AperiodicInfo>();

		[XmlAttribute("baseline-formula")]
		public string InvariantBaselineFormula
		{
			get
			{
				// The invariant form is for XML, so saved formulas do not depend on the culture's
				// number format.
				return FormatHelper.MakeInvariantFormula(m_sBaseLineFormula, true);
			}
			set
			{
				m_sBaseLineFormula = FormatHelper.MakeInvariantFormula(value, false);
			}
		}

		[XmlIgnore]
		public SignalGeneratorModel ParentModel
		{
			get { return (SignalGeneratorModel)_Parent; }
			set { _Parent = value; }
		}

		[XmlIgnore]
		public string BaselineFormula
		{
			get
			{
				return m_sBaseLineFormula;
			}
			set
			{
				m_sBaseLineFormula = value;
			}
		}

		[XmlArray("harmonic-components")]
		[XmlArrayItem("harmonic-components")]
		public FormulaOwnerCollection<GenStateInfo> HarmonicComponents
		{
			get
			{
				return m_cHarmonicComponents;
			}
		}

		[XmlArray("aperiodic-components")]
		[XmlArrayItem("aperiodic-component")]
		public FormulaOwnerCollection<AperiodicInfo> AperiodicComponents
		{
			get
			{
				return m_cAperiodicComponents;
			}
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_cHarmonicComponents, m_cAperiodicComponents);
		}

		[XmlIgnore]
		public override object[] Children
		{
			get
			{
				// Only aperiodic components are added as children, so harmonic components are not
				// re-parented or given new guids here.
				return AddChildren(base.Children, m_cAperiodicComponents);
			}
		}

		/// <summary>
		/// Check if the formula of a generated signal is a valid mathematical expression
		/// </summary>
		/// <param name="cChannels">Bunch of valid channels that may be part of the formula</param>
		/// <param name="cSwingChannels">swing list</param>
		/// <param name="cGenChannels">Bunch of valid generated channels that may be part of the formula</param>
		/// <param name="icPreviousGenSignals">Previously computed generated signals</param>
		/// <returns>true if the expression is valid</returns>
		public bool IsValidFormula(List<AnalogChannel> cChannels,
			List<SwingChannel> cSwingChannels,
			FormulaOwnerCollection<GeneratedSignal> cGenChannels, int icPreviousGenSignals)
		{
			string sFormula = BaselineFormula;

			if (!string.IsNullOrEmpty(sFormula))
			{
				// Every symbol is set to "0" only to check the syntax; evaluation errors that
				// depend on the value can still show up during generation.
				CalcQuickBase oCalcEngine = new CalcQuickBase();

				// Initialize all state variables using their first value
				foreach (WorksheetEntry oVar in ((WorksheetTestBase)ParentModel.ParentTest).Worksheet)
				{
					if (oVar.HasSymbol)
						oCalcEngine[oVar.Symbol] = "0";
				}

				// Initialize all predefined channels (for convenience, uses the first value)
				foreach (AnalogChannel oChan in cChannels)
					oCalcEngine[oChan.ChannelID] = "0";

				// Initialize all swing channels (for convenience, uses the first value)
				if (cSwingChannels != null)
				{
					foreach (SwingChannel oChan in cSwingChannels)
						oCalcEngine[oChan.ChannelID] = "0";
				}

				// Initialize all previously computed channels (for convenience, uses the first value)
				for (int i = 0; i < icPreviousGenSignals; i++)
				{
					// Only generated signals before this one may be referenced, which keeps out
					// circular dependencies.
					GeneratedSignal oChan = (GeneratedSignal)cGenChannels[i];
					oCalcEngine[oChan.ChannelID] = "0";
				}

				// Initialize time (for convenience, uses the first value)
				oCalcEngine["T"] = "0";

				// Now parse the formula
				try
				{
					sFormula = AdjustFormula(sFormula);
					oCalcEngine.ParseAndCompute(sFormula);
				}
				catch (Exception)
				{
					return false;
				}
			}
			return true;
		}

		private string AdjustFormula(string sFormula)
		{
			sFormula.ToUpper();
			// Spaces are removed and PI() is replaced by a numeric literal before the engine
			// parses the formula.
			sFormula = sFormula.Replace(" ", "");
			sFormula = sFormula.Replace("PI()", "3.14159265359");
			return sFormula;
		}


		/// <summary>
		/// Generate the evaluation of the channel's formula and the harmonic and aperiodic components
		/// </summary>
		/// <param name="dSampleRate">sample rate = works with Data arrary</param>
		/// <param name="cChannels">available channels to use with the formula</param>
		/// <param name="cSwingChannels">swing list</param>
		/// <param name="cGenChannels">available generated channels to use with the formula</param>
		/// <param name="icPreviousGenSignals">number of generated channels preceeding this one for formula</param>
		/// <param name="aiEndSamples">The array of end samples for each state</param>
		public void GenerateSignal(double dSampleRate, List<AnalogChannel> cChannels,
			List<SwingChannel> cSwingChannels,
			FormulaOwnerCollection<GeneratedSignal> cGenChannels,
			int icPreviousGenSignals, int[] aiEndSamples)
		{
			// Get the number of states
			int iStates = aiEndSamples.Length;

			// Get the total number of samples (and allocate data)
			int iTotalSamples = aiEndSamples[iStates - 1];
			// Data is allocated before the formula runs, so the stacking steps below start from
			// the formula values, or zeros when there is no formula.
			AllocateData(iTotalSamples);

			// Get the formula
			string sFormula = BaselineFormula;
			if (!string.IsNullOrEmpty(sFormula))
			{
				CalcQuickBase oCalcEngine = new CalcQuickBase();

				// Initialize all state variables using their first value
				foreach (WorksheetEntry oVar in ((WorksheetTestBase)ParentModel.ParentTest).Worksheet)
				{
					if (oVar.HasSymbol)
						oCalcEngine[oVar.Symbol] = oVar.CurrentValue;
				}

				sFormula = AdjustFormula(sFormula);

				// Build 'dynamic' equation by iterating over the sample points;
				// For each sample point (iPt)...
				// a. determine corresponding points from each channel (compute iDp
				//        by applying a ratio from the maximum possible source point
				// b. Update the expression engine so that each referenced channel
				//      is replaced by its data point at that location
				// c. Use the expression engine to parse the equation, resulting
				//      in a number representing the the data point at index iPt
				bool bFormulaValid = true;
				for (int iPt = 0; iPt < iTotalSamples; iPt++)
				{
					// Update the parameter values
					foreach (AnalogChannel oChan in cChannels)
					{
						// Get the index into the sample points of the current channel
						double dRatio = (double)oChan.ResampledData.Length / iTotalSamples;
						int iDp = Math.Min((int)Math.Round(iPt * dRatio), oChan.ResampledData.Length - 1);

						// Get value of channel and update formula
						double value = oChan.GetRawValue(iDp);
						oCalcEngine[oChan.ChannelID] = value.ToString();
					}

					// Swings if not null
					if (cSwingChannels != null)
					{
						foreach (SwingChannel oChan in cSwingChannels)
						{
							// Swing channels and earlier generated signals are indexed directly,
							// so they must have at least iTotalSamples points.
							oCalcEngine[oChan.ChannelID] = oChan.Data[iPt].ToString();
						}
					}

					// Update the parameter values from any previously computed generated signals
					for (int i = 0; i < icPreviousGenSignals; i++)
					{
						GeneratedSignal oGenChannel = (GeneratedSignal)cGenChannels[i];
						oCalcEngine[oGenChannel.ChannelID] = oGenChannel.Data[iPt].ToString();
					}

					// Special case: update the time. The time is set to the sample time,
					// so get Delta time
					oCalcEngine["T"] = (iPt / dSampleRate).ToString();

					// After the first failed evaluation the formula is skipped; the remaining
					// samples keep their allocated values while the variables are still updated.
					if (bFormulaValid)
					{
						try
						{
							// Compute this sample's point (store it into the sole data array)
							// for whatever time that may be
							this.Data[iPt] = Double.Parse(oCalcEngine.ParseAndCompute(sFormula));
						}
						catch (Exception)
						{
							bFormulaValid = false;
						}
					}
				}
			}

			// Apply the harmonic component for each state using the starting sample
			// and ending sample of the state.
			int oLastState = 0;
			for (int ixState = 0; ixState < iStates; ixState++)
			{
				// There must be one harmonic component per state, in state order; each one fills
				// the range from the previous end to its own end.
				GenStateInfo oState = HarmonicComponents[ixState];
				int iEndState = aiEndSamples[ixState];
				int iSamples = iEndState - oLastState;
				oState.GenerateSignal(Data, oLastState, dSampleRate, iSamples);
				oLastState = iEndState;
			}

			// Finally, apply aperiodic components
			foreach (AperiodicInfo oInfo in AperiodicComponents)
				oInfo.GenerateSignal(Data, dSampleRate, aiEndSamples);

			// We're done
			ComputeMinMax();
		}

		public override string Type
		{
			get
			{
				return "Generated Signal";
			}
		}
	} // End GeneratedSignal Class
} // End Obsaro.F6.Model namespace
