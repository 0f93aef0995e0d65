/*
 * Describes a transducer that produces an analog current or voltage, and turns raw meter samples
 * into output values and output values back into input quantities. Initialize, or
 * InitializeManualEntry, copies the ranges and rebuilds a two-point characteristic from the input
 * and output ranges. Configure then sends the meter type, range and sample rate commands and keeps
 * the range and rate it reads back in ActualRange and ActualSampleRate. ProcessResults scales by
 * ActualRange, so Configure must run first. Both translation directions read CharacteristicPoints:
 * as a piecewise-linear curve, or from their first two points only when the characteristic is
 * quadratic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	public class AnalogMeteringInfo : MeteringInfoBase, ITransducerOutputRangeProvider
	{
		public AnalogMeteringInfo() : base(ETransducerFunction.Watt) { }
		public AnalogMeteringInfo(ETransducerFunction eFunction) : base(eFunction) { }

 		[XmlAttribute("output-range-type")]
		public ETransducerOutputRange TransducerRange { get; set; }

		[XmlAttribute("output-units")]
		public ETransducerOutputUnits OutputUnits { get; set; }

		Range m_oOutputRange = new Range();
		[XmlElement("output-range")]
		public Range OutputRange
		{
			get { return m_oOutputRange; }
			set { FormulaContextSupport.UpdateProperty(ref m_oOutputRange, value, m_oContext); }
		}

		private readonly FormulaHolder<double> m_oReadoutMultiplier = new FormulaHolder<double>();
		/// <summary>
		/// Readout Multiplier
		/// </summary>
		[XmlElement("manual-readout-multiplier")]
		public FormulaHolder<double> ReadoutMultiplier
		{
			get { return m_oReadoutMultiplier; }
			set
			{
				// The existing holder is filled in place rather than replaced, so the instance
				// that SetContext registers stays the one in use; a zero value is then turned into
				// 1.
				m_oReadoutMultiplier.CopyFrom(value);
				SetDefaultMultiplier();
			}
		}

		[XmlAttribute("sampling")]
		public ETransducerSampling Sampling { get; set; } = ETransducerSampling.Hz30;

		[XmlAttribute("characteristic-type")]
		public ETransducerCharacteristic CharacteristicType { get; set; }

		[XmlArray("characteristic-points"), XmlArrayItem("p")]
		public FormulaOwnerCollection<TransducerCharacteristicPoint> CharacteristicPoints { get; } = new FormulaOwnerCollection<TransducerCharacteristicPoint>();

		public int SampleRate
		{
			// For example, a Sampling value whose integer is 2 gives 20000.
			get { return 10000 * (int)Sampling; }
		}

		public override bool IsAnalog
		{
			get { return true; }
		}

		public override string OutputRangeUnits
		{
			get
			{
				// With manual entry there is no separate output unit, so readings are shown in the
				// input's units.
				if (TransducerRange == ETransducerOutputRange.ManualEntry)
					return InputRangeUnits;
				else
					return F6Shared.Localizer.EnumString(typeof(ETransducerOutputUnits), OutputUnits);
			}
		}

		public override double MaximumInput
		{
			// Analog metering has no maximum input of its own and always reports 0.
			get { return 0d; }
		}

		public override void InitializeManualEntry()
		{
			// The output range mirrors the input range, so the default characteristic built next
			// maps each input onto the same value.
			m_oOutputRange.Minimum.CurrentValue = InputRange.Minimum.CurrentValue;
			m_oOutputRange.Maximum.CurrentValue = InputRange.Maximum.CurrentValue;
			SetupDefaultCharacteristic();
			SetDefaultMultiplier();
		}

		public override double AdjustedManualReading(double dRawReading)
		{
			// SetDefaultMultiplier keeps the multiplier from being 0, so an unset multiplier
			// leaves the reading unchanged instead of zeroing it.
			return dRawReading * ReadoutMultiplier.CurrentValue;
		}

		public double FirstInput
		{
			// Reads index 0, so at least one characteristic point must exist; Last* read the final
			// point the same way.
			get { return CharacteristicPoints[0].Input.CurrentValue; }
		}

		public double FirstOutput
		{
			get { return CharacteristicPoints[0].Output.CurrentValue; }
		}

		public double LastInput
		{
			get { return CharacteristicPoints[CharacteristicPoints.Count - 1].Input.CurrentValue; }
		}

		public double LastOutput
		{
			get { return CharacteristicPoints[CharacteristicPoints.Count - 1].Output.CurrentValue; }
		}

		private double TranslateQuadratic(double dValue, bool bInputToOutput)
		{
			// Only the first two points are used; the curve is a parabola with its vertex at the
			// first point that passes through the second.
			double dInput1 = CharacteristicPoints[0].Input.CurrentValue;
			double dInput2 = CharacteristicPoints[1].Input.CurrentValue;
			double dOutput1 = CharacteristicPoints[0].Output.CurrentValue;
			double dOutput2 = CharacteristicPoints[1].Output.CurrentValue;

			double dDifference = dInput2 - dInput1;
			// Example: points (0, 0) and (10, 100) give a ratio of 100 / 10² = 1, so input 5 maps
			// to 25, and output 25 maps back to 0 + √(25 / 1) = 5.
			double dRatio = (dOutput2 - dOutput1) / (dDifference * dDifference);

			if (bInputToOutput)
			{
				double A = dValue - dInput1;
				return dRatio * A * A + dOutput1;
			}
			else
			{
				// Takes the positive square root, so the result is never below the first point's
				// input.
				return dInput1 + Math.Sqrt((dValue - dOutput1) / dRatio);
			}
		}

		public override void SetContext(FormulaContext oContext)
		{
			// The base context is set first, then the output range, the characteristic points and
			// the multiplier are given the same context, so formulas in them can resolve.
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_oOutputRange, CharacteristicPoints, m_oReadoutMultiplier);
		}

		public override void Initialize(Relay oRelay)
		{
			base.Initialize(oRelay);

			TransducerInfo oTrans = oRelay.Transducer;
			// The output range must be copied before SetupDefaultCharacteristic, which reads it to
			// place the second point's output.
			OutputRange.Minimum.CurrentValue = oTrans.OutputRange.Minimum.CurrentValue;
			OutputRange.Maximum.CurrentValue = oTrans.OutputRange.Maximum.CurrentValue;
			TransducerRange = oTrans.TransducerRange;
			OutputUnits = oTrans.OutputUnits;
			Sampling = oTrans.Sampling;
			SetupDefaultCharacteristic();
			SetDefaultMultiplier();
		}

		internal override void EndTest(FChannel oChannel)
		{
			SetMeterType oSetType = new SetMeterType();
			oSetType.MeterID = 1;
			oSetType.MeterMode = OutputMeterMode;
			// Re-sends the type for meter 1 with all 16 bits of the logic output mask set.
			oSetType.LogicOutputMask = 0xffff;
			oSetType.Execute(oChannel);
		}
		/// <summary>
		/// Sets the Multiplier to 1 if it is zero.
		/// </summary>
		public void SetDefaultMultiplier()
		{
			// Only an exact 0 is replaced; negative or fractional multipliers are kept.
			if (m_oReadoutMultiplier.CurrentValue == 0)
				m_oReadoutMultiplier.CurrentValue = 1.0;
		}
		/// <summary>
		/// Sets up the default characteristic
		/// </summary>
		void SetupDefaultCharacteristic()
		{
			// The type is forced to Linear before the switch, so the Linear branch always runs and
			// exactly two points are written: minimum input to minimum output and maximum input to
			// maximum output.
			CharacteristicType = ETransducerCharacteristic.Linear;
			CharacteristicPoints.Clear();
			CharacteristicPoints.Add(new TransducerCharacteristicPoint());
			CharacteristicPoints.Add(new TransducerCharacteristicPoint());
			switch (CharacteristicType)
			{
				case ETransducerCharacteristic.Linear:
				case ETransducerCharacteristic.Quadratic:
					CharacteristicPoints[0].Output.CurrentValue = OutputRange.Minimum.CurrentValue;
					CharacteristicPoints[1].Output.CurrentValue = OutputRange.Maximum.CurrentValue;
					CharacteristicPoints[0].Input.CurrentValue = InputRange.Minimum.CurrentValue;
					CharacteristicPoints[1].Input.CurrentValue = InputRange.Maximum.CurrentValue;
					break;
			}
		}
		/// <summary>
		/// Configures the relay so that it can use the transducer.
		/// </summary>
		/// <param name="oChannel">The communication channel to use.</param>
		/// <param name="cWiredOutputs">The wired outputs used by the meter.</param>
		public void Configure(FChannel oChannel, List<WiredOutput> cWiredOutputs)
		{
			// Manual entry needs no hardware meter, so no commands are sent and ActualRange and
			// ActualSampleRate keep their previous values.
			if (TransducerRange == ETransducerOutputRange.ManualEntry)
				return;

			SetMeterType oSetType = new SetMeterType();
			oSetType.MeterID = 1;
			oSetType.MeterMode = OutputMeterMode;
			oSetType.StopsTestWhenDone = false;
			SetOutputMask(oSetType, cWiredOutputs);
			oSetType.Execute(oChannel);

			SetMeterRange oSetRange = new SetMeterRange();
			oSetRange.MeterID = 1;
			// The range is set from the larger magnitude of the two limits, converted to base
			// units. Example: −20 to 10 mA gives 20 / 1000 = 0.02, sent as round(1,000,000 × 0.02)
			// = 20000.
			double dMaximum = Math.Max(Math.Abs(OutputRange.Minimum.CurrentValue), Math.Abs(OutputRange.Maximum.CurrentValue)) / OutputUnitsFactor;
			oSetRange.SampleRange = (int)Math.Round(1000000.0 * dMaximum);
			oSetRange.Execute(oChannel);
			// Read back from the command after Execute, then converted to base units;
			// ProcessResults scales samples by this value.
			ActualRange = (double)oSetRange.SampleRange / 1000000.0;

			SetMeterSampleRate oSetRate = new SetMeterSampleRate();
			oSetRate.MeterID = 1;
			oSetRate.SampleRate = SampleRate;
			oSetRate.Execute(oChannel);
			// Stored divided by 1,000,000, the same scale used for the range.
			ActualSampleRate = oSetRate.SampleRate / 1000000.0;
		}

		[XmlIgnore]
		public double ActualRange { get; private set; }

		[XmlIgnore]
		public double ActualSampleRate { get; private set; }

		public EMeterMode OutputMeterMode
		{
			get
			{
				// mA and A select current mode; every other unit, including mV, selects voltage
				// mode.
				if ((OutputUnits == ETransducerOutputUnits.mA) || (OutputUnits == ETransducerOutputUnits.A))
					return EMeterMode.Current;
				else
					return EMeterMode.Voltage;
			}
		}

		public double OutputUnitsFactor
		{
			get
			{
				// Converts between base units and milli-units: 1000 for mA and mV, 1 for A and V.
				if ((OutputUnits == ETransducerOutputUnits.mA) || (OutputUnits == ETransducerOutputUnits.mV))
					return 1000.0;
				else
					return 1.0;
			}
		}

		public override double ProcessResults(GetMeterResult oCmd)
		{
			int iCount = oCmd.NumberOfResults;
			if (iCount == 0)
				return 0.0;

			double dTotal = 0.0;
			// Each sample is scaled so that 32768 counts equal ActualRange, then converted to
			// output units. Example: ActualRange 0.02 in mA mode gives 0.02 / 32768 × 1000 per
			// count, so a sample of 16384 reads 10 mA.
			double dScaling = ActualRange / 32768;
			dScaling *= OutputUnitsFactor;
			for (int i = 0; i < iCount; i++)
				dTotal += (dScaling * oCmd.ShortResults[i]);
			dTotal = dTotal / iCount;
			// The samples are averaged and rounded to m_iRoundValue decimals; an empty result set
			// returns 0 above.
			return Math.Round(dTotal, m_iRoundValue);
		}

		public override double TranslateOutputToInput(double dOutput, double dExpectedInput)
		{
			// Quadratic characteristics ignore dExpectedInput and use only the first two points.
			if (CharacteristicType == ETransducerCharacteristic.Quadratic)
				return TranslateQuadratic(dOutput, false);
			
			double dStartOutput = FirstOutput;
			double dStartInput = FirstInput;
			// dLowest holds the distance from dExpectedInput of the best match so far; infinity
			// means no segment has contained the output.
			double dLowest = double.PositiveInfinity;
			double dAnswer = 0.0;
			double dLowestX = double.MaxValue;
			double dHighestX = double.MinValue;
			foreach (TransducerCharacteristicPoint oTCE in CharacteristicPoints)
			{
				double dEndOutput = oTCE.Output.CurrentValue;
				double dEndInput = oTCE.Input.CurrentValue;
				if (dEndInput < dLowestX)
					dLowestX = dEndInput;
				if (dEndInput > dHighestX)
					dHighestX = dEndInput;
				// The first pass pairs the first point with itself; later passes test the segment
				// from the previous point to this one. When several segments contain the output,
				// as on a curve that rises then falls, the one whose interpolated input is closest
				// to dExpectedInput wins. Example: points (0, 4) and (100, 20) map output 12 to
				// input 50.
				if (IsBetween(dOutput, dStartOutput, dEndOutput))
				{
					double dTest = Interpolate(dOutput, dStartOutput, dEndOutput, dStartInput, dEndInput);
					double dDifference = Math.Abs(dTest - dExpectedInput);
					if (dDifference < dLowest)
					{
						dAnswer = dTest;
						dLowest = dDifference;
					}
				}
				dStartOutput = dEndOutput;
				dStartInput = dEndInput;
			}
			// After the loop dStartOutput holds the last point's output, so an output below it
			// returns the lowest input seen and any other returns the highest.
			if (dLowest == double.PositiveInfinity)
			{
				// Specified output is out of range.  Return the highest (or lowest) input value.
				if (dOutput < dStartOutput)
					dAnswer = dLowestX;
				else
					dAnswer = dHighestX;
			}
			return Math.Round(dAnswer, m_iRoundValue);
		}

		public override double TranslateInputToOutput(double dInput)
		{
			if (CharacteristicType == ETransducerCharacteristic.Quadratic)
				return TranslateQuadratic(dInput, true);

			int iCount = CharacteristicPoints.Count;
			if (iCount == 0)
				return 0.0;
			// bAscending is true when the last point's input is below the first's, and it flips
			// every comparison below so the walk works in either direction.
			bool bAscending = CharacteristicPoints[iCount - 1].Input.CurrentValue < CharacteristicPoints[0].Input.CurrentValue;
			double dOutput = FirstOutput;
			double dPrevInput = FirstInput;
			double dNewOutput = 0.0;
			double dNewInput = 0.0;
			// An input beyond the first point, on the side away from the other points, is clamped
			// to the first output.
			if (bAscending ? (dInput > dPrevInput) : (dInput < dPrevInput))
				return dOutput;
			bool bIsBetween = false;
			foreach (TransducerCharacteristicPoint p in CharacteristicPoints)
			{
				dNewInput = p.Input.CurrentValue;
				dNewOutput = p.Output.CurrentValue;
				if (bAscending ? (dInput > dNewInput) : (dInput < dNewInput))
				{
					bIsBetween = true;
					break;
				}
				else
				{
					dOutput = dNewOutput;
					dPrevInput = dNewInput;
				}
			}
			// Having passed every point, an input beyond the last point is clamped to the last
			// output; an input equal to it interpolates across a zero-width segment, which
			// Interpolate turns into the average of two equal outputs. Example: points (0, 4) and
			// (100, 20) map input 25 to 4 + 16 × 25 / 100 = 8.
			if (!bIsBetween)
			{
				dNewOutput = LastOutput;
				dNewInput = LastInput;
				if ((bAscending) ? (dInput < dNewInput) : (dInput > dNewInput))
					return dNewOutput;
			}
			return Interpolate(dInput, dPrevInput, dNewInput, dOutput, dNewOutput);
		}

		bool IsBetween(double dValue, double dX1, double dX2)
		{
			// Both ends are inclusive, and the bounds may come in either order.
			if (dX1 < dX2)
				return ((dValue >= dX1) && (dValue <= dX2));
			else
				return ((dValue >= dX2) && (dValue <= dX1));
		}

		double Interpolate(double dValue, double dX1, double dX2, double dY1, double dY2)
		{
			// A zero-width segment cannot be divided over, so the midpoint of the two results is
			// returned.
			if (dX2 == dX1)
				return (dY1 + dY2) / 2.0;
			return dY1 + ((dY2 - dY1) * (dValue - dX1)) / (dX2 - dX1);
		}

		public void AdjustCharacteristic()
		{
			switch (CharacteristicType)
			{
				case ETransducerCharacteristic.Linear:
				case ETransducerCharacteristic.Quadratic:
					// Indexes points 0 and 1, so at least two points must exist; the points are
					// reset to the current ranges in the same way SetupDefaultCharacteristic does.
					CharacteristicPoints[0].Output.CurrentValue = OutputRange.Minimum.CurrentValue;
					CharacteristicPoints[1].Output.CurrentValue = OutputRange.Maximum.CurrentValue;
					CharacteristicPoints[0].Input.CurrentValue = InputRange.Minimum.CurrentValue;
					CharacteristicPoints[1].Input.CurrentValue = InputRange.Maximum.CurrentValue;
					break;
			}
		}
	}
}
