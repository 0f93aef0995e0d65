/*
 * Describes a pulse-output transducer: the relay's sense inputs count pulses, and the pulse rate
 * is read as counts per hour. Configure first sets the logic input threshold, then the meter type,
 * masks and skip and capture counts. ProcessResults extends each batch of 32-bit timestamps into
 * 64-bit ones and measures the rate from the previous batch's last timestamp, so m_iLastTimeStamp
 * and m_dLastCPH carry over between calls; InitializeDataCollection resets them. Both translation
 * directions scale by CPH / MaximumInput.
 */
using System;
using System.Collections.Generic;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	public class DigitalMeteringInfo : MeteringInfoBase
	{
		public DigitalMeteringInfo() : this(ETransducerFunction.WattHour) { }
		public DigitalMeteringInfo(ETransducerFunction eFunction) : base(eFunction) {
			// The converter reads its ratio through this object each time it is used, so it
			// follows whatever DigitalScaleUnits holds at that moment.
			m_oDigitalScaleFactor.PSConverter = new PriSecConverter(new DigitalScaleFactorRatioProvider(this));
		}

		internal DigitalMeteringInfo(MeteringInfoBase oBase) : this(oBase.TransducerFunction)
		{
			ResponseTime_ms = oBase.ResponseTime_ms;
			SettleTime_ms = oBase.SettleTime_ms;
			InputRange = oBase.InputRange;
		}

		[XmlAttribute("digital-type")]
		public EDigitalTransducerType DigitalType { get; set; } = EDigitalTransducerType.Bipolar;

		private readonly FormulaHolder<int> m_oPulsesToSkip = new FormulaHolder<int>();
		[XmlElement("skip-samples")]
		public FormulaHolder<int> PulsesToSkip
		{
			get { return m_oPulsesToSkip; }
			set { m_oPulsesToSkip.CopyFrom(value); }
		}

		private readonly FormulaHolder<int> m_oPulsesToTest = new FormulaHolder<int>();
		[XmlElement("minimum-digital-samples")]
		public FormulaHolder<int> PulsesToTest
		{
			get { return m_oPulsesToTest; }
			set { m_oPulsesToTest.CopyFrom(value); }
		}

		private readonly FormulaHolderPriSec m_oDigitalScaleFactor = new FormulaHolderPriSec();
		[XmlElement("digital-scale-factor")]
		public FormulaHolderPriSec DigitalScaleFactor
		{
			get { return m_oDigitalScaleFactor; }
			set { m_oDigitalScaleFactor.CopyFrom(value); }
		}

		[XmlAttribute("digital-scale-units")]
		public EDigitalTransducerScaleUnits DigitalScaleUnits { get; set; }

		[XmlElement("sense-input-channel-1")]
		public SenseInput SenseInput1 { get; set; } = new SenseInput();

		[XmlElement("sense-input-channel-2")]
		public SenseInput SenseInput2 { get; set; } = new SenseInput();

		public override bool IsDigital
		{
			get { return true; }
		}

		public override string OutputRangeUnits
		{
			get { return SR.TransducerOutput_CPH; }
		}

		public override object[] Children
		{
			get
			{
				return AddChildren(base.Children,
					SenseInput1,
					SenseInput2
					);
			}
		}

		public override double MaximumInput
		{
			get
			{
				double dMin = InputRange.Minimum.CurrentValue;
				double dMax = InputRange.Maximum.CurrentValue;
				// Keeps the sign of the limit with the larger magnitude; for example, −500 to 300
				// gives −500.
				return (Math.Abs(dMin) > Math.Abs(dMax)) ? dMin : dMax;
			}
		}

		public double CPH
		{
			get
			{
				double dValue = DigitalScaleFactor.CurrentValue;
				double dMaximumInput = MaximumInput;
				// Example: a maximum input of 1000 with 2 pulses per watt-hour gives 2000 CPH,
				// while 0.5 watt-hours per pulse gives 1000 / 0.5 = 2000 too; an unknown unit
				// gives 0.
				switch (DigitalScaleUnits)
				{
					case EDigitalTransducerScaleUnits.CountsPerHour:
						return dValue;
					case EDigitalTransducerScaleUnits.PulsesPerWattHour:
						return dMaximumInput * dValue;
					case EDigitalTransducerScaleUnits.WattHoursPerPulse:
						return dMaximumInput / dValue;
				}
				return 0.0;
			}
		}

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_oPulsesToSkip, m_oPulsesToTest, m_oDigitalScaleFactor);
		}

		public override void Initialize(Relay oRelay)
		{
			base.Initialize(oRelay);
			TransducerInfo oTrans = oRelay.Transducer;
			DigitalType = oTrans.DigitalType;
			// With the scale factor in counts per hour equal to the input maximum, CPH equals that
			// maximum, so whenever the maximum is the limit of larger magnitude, input and output
			// start out 1:1.
			DigitalScaleFactor.CurrentValue = InputRange.Maximum.CurrentValue;
			DigitalScaleUnits = EDigitalTransducerScaleUnits.CountsPerHour;
		}

		internal override void InitializeSenseInputs(IList<WiredInput> cInputs)
		{
			// At least two wired inputs are needed; the second is kept even when the transducer is
			// not bipolar.
			SenseInput1.Trigger = cInputs[0];
			SenseInput2.Trigger = cInputs[1];
		}

		/// <summary>
		/// Configures the relay so that it can use the transducer
		/// </summary>
		/// <param name="oChannel">The communication channel to use</param>
		/// <param name="iPulsesToSkip">The number of pulses to skip when capturing results</param>
		/// <param name="iPulsesToCapture">The number of pulses to capture when capturing results</param>
		public void Configure(FChannel oChannel, List<WiredOutput> cWiredOutputs, int iPulsesToSkip, int iPulsesToCapture)
		{
			{
				ConfigureLogicInput oCLI = new ConfigureLogicInput();
				// Contact inputs and any unknown type share the default branch.
				switch(SenseInput1.Trigger.InputType)
				{
					case EWiredInput.Contact:
					default: oCLI.Data = 0xffff; break; // ITB *should* see a short for a contact
					case EWiredInput.Potential1dot5: oCLI.Data = 0xff00; break;
					case EWiredInput.Potential15: oCLI.Data = 0x0000; break;
				}
				oCLI.Execute(oChannel);
			}

			SetMeterType oSetType = new SetMeterType();
			oSetType.MeterID = 1;
			// One bit is set for each hardware channel index; for example, channels 0 and 2 give a
			// mask of 5. Only bipolar transducers add the second sense input.
			int iInputs = 1 << SenseInput1.Trigger.HardwareChannelIndex;
			if (DigitalType == EDigitalTransducerType.Bipolar)
				iInputs |= 1 << SenseInput2.Trigger.HardwareChannelIndex;
			oSetType.LogicInputMask = (short)iInputs;
			SetOutputMask(oSetType, cWiredOutputs);
			oSetType.MeterMode = (DigitalType == EDigitalTransducerType.Bipolar) ? EMeterMode.ActivePhase : EMeterMode.CounterDirect;
			oSetType.Skip = iPulsesToSkip;
			oSetType.Capture = iPulsesToCapture;
			// For CounterDirect and ActivePhase, FReplayGain is the RateMultiplier
			// For BipolarSinglePair, FReplayGain is the number of counter pulses per input state
			oSetType.RateMultiplier = 1;
			oSetType.StopsTestWhenDone = false;
			oSetType.Execute(oChannel);
		}

		ulong m_iLastTimeStamp = 0;
		double m_dLastCPH = 0.0;

		public override void InitializeDataCollection()
		{
			m_iLastTimeStamp = 0;
			m_dLastCPH = 0.0;
		}

		readonly List<ulong> m_cTimestamps = new List<ulong>();

		public override double ProcessResults(GetMeterResult oCmd)
		{
			m_cTimestamps.Clear();
			int iCount = oCmd.NumberOfResults;
			// With no new pulses the previous rate is returned unchanged, so the reading holds.
			if (iCount == 0)
				return m_dLastCPH;
			// The high word is carried over from the previous batch and gains 2³² each time a raw
			// value falls below the one before it. Example: a last timestamp of 0x1_FFFFFFF0
			// followed by a raw 0x10 gives 0x2_00000010.
			uint iLowTimestamp = (uint)(m_iLastTimeStamp & 0xffffffff);
			ulong iHighTimestamp = m_iLastTimeStamp & 0xffffffff00000000;
			ulong iTimestamp = 0;
			for (int i = 0; i < iCount; i++)
			{
				uint iResultTimeStamp = oCmd.IntResults[i];
				if (iResultTimeStamp < iLowTimestamp)
					iHighTimestamp += 0x100000000ul;
				iTimestamp = iResultTimeStamp + iHighTimestamp;
				m_cTimestamps.Add(iTimestamp);
				iLowTimestamp = iResultTimeStamp;
			}
			// The rate is computed before m_iLastTimeStamp is updated, because it is measured from
			// the previous batch's last pulse.
			double dLastCPH = Math.Round(GetCPH(), m_iRoundValue);
			m_iLastTimeStamp = iTimestamp;
			m_dLastCPH = dLastCPH;
			return dLastCPH;
		}

		double GetCPH()
		{
			int iCount = m_cTimestamps.Count;
			// The first batch after a reset, or timestamps that did not move forward, give 0,
			// since there is no earlier pulse to measure from. ProcessResults calls this only for
			// batches with at least one timestamp, so the last index is always valid.
			if ((m_iLastTimeStamp == 0) || (m_iLastTimeStamp >= m_cTimestamps[iCount - 1]))
				return 0;
			// Example: 10 pulses spread over 36,000,000 timestamp units give 3.6E9 × 10 /
			// 36,000,000 = 1000.
			return Math.Round(3.6E9 * (double)iCount / (m_cTimestamps[iCount - 1] - m_iLastTimeStamp), m_iRoundValue);
		}

		public override double TranslateOutputToInput(double dOutput, double dExpectedInput)
		{
			// Divides by the same ratio that TranslateInputToOutput multiplies by. Example: a CPH
			// of 2000 and a maximum input of 1000 give a ratio of 2, so an output of 500 maps to
			// an input of 250.
			return Math.Round(dOutput / (CPH / MaximumInput), m_iRoundValue);
		}

		public override double TranslateInputToOutput(double dInput)
		{
			// The magnitude is taken, so a negative input gives a positive count rate.
			return Math.Abs(dInput * (CPH / MaximumInput));
		}

		private class DigitalScaleFactorRatioProvider : IRatioProvider
		{
			private readonly DigitalMeteringInfo m_oInfo;

			internal DigitalScaleFactorRatioProvider(DigitalMeteringInfo oInfo)
			{
				m_oInfo = oInfo;
			}

			public double RatioValue
			{
				get
				{
					// The conversion ratio is 1 for counts per hour, the reciprocal of the owner's
					// ratio for pulses per watt-hour, and the owner's ratio itself for watt-hours
					// per pulse.
					double dMaximumTransducer = m_oInfo.RatioValue;

					switch (m_oInfo.DigitalScaleUnits)
					{
						case EDigitalTransducerScaleUnits.CountsPerHour:
							return 1.0;

						case EDigitalTransducerScaleUnits.PulsesPerWattHour:
							return 1.0 / dMaximumTransducer;

						case EDigitalTransducerScaleUnits.WattHoursPerPulse:
							return dMaximumTransducer;

						default:
							return 1.0;
					}
				}
			}

			public string Units { get { return string.Empty; } }

			public string PrimaryPrefix { get { return string.Empty; } }
		}
	}
}
