using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obsaro.Infrastructure;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class ResponseTestRateOfChange.
    /// </summary>
    public class ResponseTestRateOfChange : ResponseTestRampStepped
	{
		#region Public OBSOLETE Properties

        /// <summary>
        /// Gets or sets the initial rate.
        /// </summary>
        /// <value>The initial rate.</value>
		[XmlElement("initial-rate")]
		public FormulaHolderPriSec InitialRate
		{
            get { return m_oInitialRate; }
			// Copies into the existing holder so the registration made with InsertActionParameter
			// stays valid.
			set { m_oInitialRate.CopyFrom(value); }
		}


        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
		[XmlElement("maximum-value")]
		public FormulaHolder<double> MaxValue
		{
			get { return m_oMaxValue; }
			set { m_oMaxValue.CopyFrom(value); }
		}
		#endregion

		// Stored value
		private readonly FormulaHolderPriSec m_oInitialRate = new FormulaHolderPriSec();
		private readonly FormulaHolderPriSec m_oMaxValue = new FormulaHolderPriSec();

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseTestRateOfChange"/> class.
        /// </summary>
		public ResponseTestRateOfChange()
		{
			// Inserted at position 2 so the initial rate appears at a fixed place among the base
			// action parameters.
			InsertActionParameter(2, m_oInitialRate, "InitialRate");
			AddActionParameter(m_oMaxValue, "MaxValue");
            // The delta time is the maximum duration of the ramp in this test.
            this.m_oDeltaTime.SetFixedSymbol("MaxDuration");
		}

        /// <summary>
        /// Gets or sets the converters.
        /// </summary>
        /// <value>The converters.</value>
        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;

                // Rate values take the converter for the rate-of-change type, while MaxValue and
                // OffsetValue take the one for the base quantity.
                m_oInitialRate.PSConverter = value.TypeConverter(this.ValueType);
                m_oDeltaValue.PSConverter = value.TypeConverter(this.ValueType);
                m_oLimitValue.PSConverter = value.TypeConverter(this.ValueType);
                m_oMaxValue.PSConverter = value.TypeConverter(base.ValueType);
                m_oOffsetValue.PSConverter = value.TypeConverter(base.ValueType);
            }
        }

        /// <summary>
        /// Gets the ramp mode.
        /// </summary>
        /// <value>The ramp mode.</value>
		public override ERampMode RampMode
		{
			get
			{
				return ERampMode.RateOfChange;
			}
		}

        /// <summary>
        /// Gets the num protocol points.
        /// </summary>
        /// <value>The num protocol points.</value>
		public override Int32 NumProtocolPoints
		{
			get
			{
                // One point per step from the initial rate to the limit, truncated; for example 1
                // to 3 in steps of 0.5 gives 5. A zero delta divides by zero.
                return 1 + (Int32)((m_oLimitValue.CurrentValue - m_oInitialRate.CurrentValue) / m_oDeltaValue.CurrentValue);
			}
		}

        /// <summary>
        /// Gets the num result points.
        /// </summary>
        /// <value>The num result points.</value>
        public override Int32 NumResultPoints
		{
			get { return 1; }
		}

        /// <summary>
        /// No mores the points needed.
        /// </summary>
        /// <param name="ixPoint">The ix point.</param>
        /// <returns><c>true</c> if a result has been found, <c>false</c> otherwise.</returns>
        public override Boolean NoMorePointsNeeded(Int32 ixPoint)
        {
            // Point 0 begins a new run, so the flag from the previous run is cleared.
            if (ixPoint == 0) m_bResultFound = false;
            return m_bResultFound;
        }

		private Boolean m_bResultFound;

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
		public override ETestPointType ValueType
		{
			get
			{
				switch (ActionType)
				{
					case EActionType.Freq:
						return ETestPointType.ROCOF;
					case EActionType.Voltage:
						return ETestPointType.ROCOV;
					case EActionType.Current:
						return ETestPointType.ROCOC;
					default:
						// Only frequency, voltage and current have a rate-of-change type.
						throw new Exception("Unexpected ActionType");
				}
			}
		}


        /// <summary>
        /// Gets the type of the result.
        /// </summary>
        /// <value>The type of the result.</value>
		public override ETestPointType ResultType
		{
			get
			{
				return this.ValueType;
			}
		}

        /// <summary>
        /// Updates the type of the action.
        /// </summary>
		protected override void UpdateActionType()
		{
			base.UpdateActionType();

			string sAction = SR.Action_RampRate("");
			string sUnits = LocalizedStrings.SR.Units_PerSec(this.ActionTypeUnits);

			this.m_oDeltaTime.Name = SR.Action_MaxRampDuration;
			this.m_oDeltaValue.Name = SR.Action_DeltaValuePlusMinus(sAction);
			this.m_oDeltaValue.Units = sUnits;
			this.m_oInitialRate.Name = SR.Action_InitialValue(sAction);
			this.m_oInitialRate.Units = sUnits;
            this.m_oLimitValue.Name = LocalizedStrings.SR.Action_LimitValue(sAction);
            this.m_oLimitValue.Units = sUnits;

            this.m_oExpectedValue.Name = sAction;
            this.m_oExpectedValue.Units = sUnits;

            this.m_oMaxValue.Name = SR.Action_LimitValue(this.ActionTypeName);
            this.m_oMaxValue.Units = this.ActionTypeUnits;
		}


        /// <summary>
        /// Setups the last state.
        /// This is where we stop the instruments after the last action state has
        /// done it's pulse and is ready to trip
        /// </summary>
        /// <param name="oStateMsg">The O state MSG.</param>
        /// <param name="eState">State of the e.</param>
        /// <param name="bLastPoint">if set to <c>true</c> [b last point].</param>
        public override void SetupLastState(ProtestInputReportState oStateMsg, EResponseTestState eState, Boolean bLastPoint)
		{
			base.SetupLastState(oStateMsg, eState, bLastPoint);

            if (eState == EResponseTestState.Action)
            {
                oStateMsg.TransitionState = (Int16)EResponsePointState.TestComplete;
            }
		}
		/// <summary>
		/// Validates the parameters.
		/// </summary>
		/// <param name="oResult">The o result.</param>
		internal override void ValidateParameters(Obsaro.F6.Validation.ValidationResult oResult)
		{
			ValidateParameterGEZero(oResult, this.m_oOffsetDuration);
            // A duration and a maximum value that are both zero would leave the ramp with no end.
            if (this.m_oDeltaTime.CurrentValueInSeconds == 0 && this.m_oMaxValue.CurrentValue == 0)
            {
                oResult.AddError(Validation.Messages.EValidationMessages.ROCLimit);
            }

            Obsaro.F6.Validation.Validations.ValidateTestParameters.ValidateRampParameters(oResult, this.m_oInitialRate.CurrentValue, this.m_oLimitValue.CurrentValue, this.m_oDeltaValue.CurrentValue, this.m_oDeltaValue.Name);
		}


        /// <summary>
        /// Makes the action.
        /// </summary>
        /// <param name="ixPoint">The ix point.</param>
        /// <param name="cMultipliers">The c multipliers.</param>
        /// <returns>PtAction.</returns>
		protected override PtAction MakeAction(Int32 ixPoint, List<Int32> cMultipliers)
		{
			PtAction oAction;

			// The rate for this point grows linearly; for example initial 1, delta 0.5 and point 2
			// give 2.
			double dValue = m_oInitialRate.CurrentValue + m_oDeltaValue.CurrentValue * ixPoint;
			double dStep = m_oDeltaTime.CurrentValueInSeconds;
			// The final value is the offset plus rate times duration; for example offset 50, rate
			// 2 and 3 s give 56.
			double dFinal = m_oOffsetValue.CurrentValue + dStep * dValue;
			double dMax = m_oMaxValue.CurrentValue;

			// With no duration, or when the ramp would pass a positive max, the ramp ends at the
			// max value.
			if (dStep == 0 || (dMax > 0 && dMax < dFinal))
				dFinal = dMax;

			if (ActionType == EActionType.Freq)
			{
				oAction = MakeSmoothRamp(cMultipliers);
				PtSmoothRamp oSmoothRamp = (PtSmoothRamp)oAction.Action;
				// Delta = Frequency / second = Frequency / sample
				// dStep = sample / second
				SetSmoothRampParameters(oSmoothRamp, dFinal, dValue);
			}
				// IF it's VOLT/CURRENT
			else
			{
				oAction = MakePulsedRamp(cMultipliers);
				PtPulsedRamp oPulsedRamp = (PtPulsedRamp)oAction.Action;
				// We need to compute a step and interval, aiming for
				// - the step is less than a fraction of the desired result
				// - the step is integral, but does not fall in TOO short of an interval.
				// - 248 is the maximum value for these parameters
				// We're aiming at a range: 
				// - 4.2ms update interval for the ramp test (1/3 of smooth time resolution, for arbitrary timing)
				// - 1 Amps per ms
				// - 30Hz per sec

				double dStepInterval = 0.0042;

                SetPulsedRampParameters(oPulsedRamp, 
                                        dFinal, 
                                        dStepInterval * dValue,
                                        dStepInterval,
                                        m_oOffsetValue.CurrentValue,
                                        0.0,
                                        m_oOffsetValue.CurrentValue);
			}

			return oAction;
		}

        /// <summary>
        /// Processes the results.
        /// </summary>
        /// <param name="ixPoint">The ix point.</param>
        /// <param name="oResult">The o result.</param>
        /// <param name="oTimers">The o timers.</param>
        /// <param name="oMeas">The o meas.</param>
        /// <param name="iFinalState">Final state of the i.</param>
        /// <param name="bHasSourceError">if set to <c>true</c> [b has source error].</param>
        /// <param name="dAbsMinTolerance">The d abs min tolerance.</param>
        /// <returns>ResultInfoBase.</returns>
        public override ResultInfoBase ProcessResults(Int32 ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, Int16 iFinalState, Boolean bHasSourceError, double dAbsMinTolerance)
		{
			EResultOperation oOperationResult = EResultOperation.Undefined;
			Double dExpectedValue = 0;

			if (bHasSourceError)
			{
				oOperationResult = EResultOperation.SourceError;
			}
			else if (oMeas.ActionResults.Length > 0)
			{
				PtActionResult oActionRes = oMeas.ActionResults[0];
				oOperationResult = ActionResult(oActionRes, iFinalState);

				if (oOperationResult != EResultOperation.NoOperation)
				{
					// Any outcome other than no operation ends the run at the next
					// NoMorePointsNeeded check.
					m_bResultFound = true;

					if (oOperationResult == EResultOperation.Operation)
					{
						// The expected value is the rate of the point that operated; the others
						// report 0.
						dExpectedValue = m_oInitialRate.CurrentValue + ixPoint * m_oDeltaValue.CurrentValue;
					}
				}
			}
			return CreatePrimaryResultForPoint(0, dExpectedValue, oOperationResult, dAbsMinTolerance);
		}
    }
}
