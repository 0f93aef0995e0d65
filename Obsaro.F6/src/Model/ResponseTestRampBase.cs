/*
 * Shared behaviour for ramp-mode tests: each one reports the Ramp test mode and a localized
 * description taken from its own RampMode, and passes the result-type converter on to the expected
 * value. When F6Dispatcher.IncludeF6TesTFeatures is set, it also keeps an "EXP1" synonym tied to
 * ExpectedValue.Value. The protected helpers choose a pulsed or smooth ramp action type from the
 * action type and from whether multipliers are given. They then store physical values in the
 * integer protocol fields as value × 1e6 × m_dNormFactor, rounded. ProcessDoubleRamp reverses that
 * scaling to turn one measurement into two results: it returns the first and appends the second to
 * the current test run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.Units;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.F6.Validation;
using Obsaro.FormulaEngine;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Used for ramps with static errors (ramp amplitude, ramp frequency and ramp angle without end-of-ramp force)
	/// </summary>
	public abstract class ResponseTestRampBase : ResponseTestSearchBase
	{
		#region Fields

		/// <summary>
		/// Created only when F6Dispatcher.IncludeF6TesTFeatures is set and otherwise stays null, so
		/// each use below is guarded by the same flag.
		/// </summary>
		private SynonymFormulaHolder<double> m_oEXP1;

		#endregion

		#region Properties

		public override ETestMode TestMode
		{
			get { return ETestMode.Ramp; }
		}
		public override string Description
		{
			// Each subclass gets its description just by overriding RampMode; the enum value is
			// turned into localized text.
			get { return F6Shared.Localizer.EnumString(typeof(ERampMode), RampMode); }
		}
		public abstract ERampMode RampMode { get; }

		#endregion

		#region Construction

		protected ResponseTestRampBase()
		{
			if (F6Dispatcher.IncludeF6TesTFeatures)
				m_oEXP1 = new SynonymFormulaHolder<double>("EXP1", ExpectedValue.Value);
		}

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			if (F6Dispatcher.IncludeF6TesTFeatures)
				m_oEXP1.SetContext(oContext);
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			// After the base has deserialized, the EXP1 synonym is rebuilt and set up with the
			// current context through UpdateProperty. It then refers to the ExpectedValue.Value
			// that exists once deserialization has run.
			base.PostProcessDeserialization(oRoot, oParent);

			if (F6Dispatcher.IncludeF6TesTFeatures)
				FormulaContextSupport.UpdateProperty(ref m_oEXP1, new SynonymFormulaHolder<double>("EXP1", ExpectedValue.Value), m_oContext);
		}

		public override CombinedConverters Converters
		{
			set
			{
				base.Converters = value;
				// The expected value holds a measured result, so it gets the converter for
				// ResultType rather than the one for the action value type.
				m_oExpectedValue.PSConverter = value.TypeConverter(this.ResultType);
			}
		}

		#endregion

		#region Validation

		/// <summary>
		/// Checks the ramp of each test point against its limit and delta.
		/// </summary>
		internal void ValidateRampParameters(Obsaro.F6.Validation.ValidationResult oResult)
		{
			ValidateMultipointRamp(oResult);
		}

		#endregion

		#region F6Calculator Implementation

		public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngleIfPresent)
		{
			double dInitial = base.GetActionPhaseAngle(ixPoint, bIncludeDeltaAngleIfPresent);
			// For phase actions the delta is added whatever bIncludeDeltaAngleIfPresent says. For
			// example, a base angle of 30 with a delta of 5 gives 35.
			if (this.ActionType == EActionType.Phase)
			{
				// Kinda a hack... for phase ramps, delta is an offset instead of a ramping angle.
				dInitial += m_oDeltaValue.CurrentValue;
			}
			return dInitial;
		}

		protected PtAction MakePulsedRamp(List<int> cMultipliers)
		{
			EPtActionType eType;
			// Without multipliers, any action type that is not listed falls back to the amplitude
			// ramp. With multipliers, only amplitude or unlisted types are accepted, and phase or
			// frequency throws ArgumentException.
			if (cMultipliers == null)
			{
				switch (this.ActionType)
				{
					case EActionType.Amplitude: eType = EPtActionType.AmplitudePulseRamp; break;
					case EActionType.Phase: eType = EPtActionType.PhasePulseRamp; break;
					case EActionType.Freq: eType = EPtActionType.FrequencyPulseRamp; break;
					default: eType = EPtActionType.AmplitudePulseRamp; break;
				}
			}
			else
			{
				switch (this.ActionType)
				{
					case EActionType.Amplitude: eType = EPtActionType.ScaleAmplitudePulseRamp; break;
					case EActionType.Phase: throw new ArgumentException("multipliers only valid on amplitude actions");
					case EActionType.Freq: throw new ArgumentException("multipliers only valid on amplitude actions");
					default: eType = EPtActionType.ScaleAmplitudePulseRamp; break;
				}
			}
			PtAction oAction = new PtAction(eType);
			// The multiplier list is handed to the scaled ramp as given, and the cast relies on
			// the scaled action type producing a PtScaledPulsedRamp.
			if (cMultipliers != null)
			{
				((PtScaledPulsedRamp)oAction.Action).AmplitudeScales = cMultipliers;
			}
			return oAction;
		}

		protected void SetPulsedRampParameters(PtPulsedRamp oRamp, double dLimit, double dDeltaValue, double dDeltaTime, double dOffsetValue, double dOffsetTime, double dInitial)
		{
			// Values are scaled by 1e6 and m_dNormFactor, while durations in seconds are scaled by
			// 1e6 only. For example, a limit of 2.5 with a norm factor of 1 becomes 2500000, and a
			// 0.1 s step becomes 100000.
			oRamp.Limit = (int)Math.Round(1e6 * dLimit * m_dNormFactor);
			oRamp.Step = (int)Math.Round(1e6 * dDeltaValue * m_dNormFactor);
			oRamp.StepDuration = (int)Math.Round(1e6 * dDeltaTime);
			oRamp.Offset = (int)Math.Round(1e6 * dOffsetValue * m_dNormFactor);
			oRamp.OffsetDuration = (int)Math.Round(1e6 * dOffsetTime);
			oRamp.Initial = (int)Math.Round(1e6 * dInitial * m_dNormFactor);
		}

		protected PtAction MakeSmoothRamp(List<int> cMultipliers)
		{
			EPtActionType eType;
			if (cMultipliers == null)
			{
				switch (this.ActionType)
				{
					case EActionType.Amplitude: eType = EPtActionType.AmplitudeSmoothRamp; break;
					case EActionType.Phase: eType = EPtActionType.PhaseSmoothRamp; break;
					case EActionType.Freq: eType = EPtActionType.FrequencySmoothRamp; break;
					default: eType = EPtActionType.AmplitudeSmoothRamp; break;
				}
			}
			else
			{
				switch (this.ActionType)
				{
					case EActionType.Amplitude: eType = EPtActionType.ScaleAmplitudeSmoothRamp; break;
					case EActionType.Phase: throw new ArgumentException("multipliers only valid on amplitude actions");
					case EActionType.Freq: throw new ArgumentException("multipliers only valid on amplitude actions");
					default: eType = EPtActionType.ScaleAmplitudeSmoothRamp; break;
				}
			}
			PtAction oAction = new PtAction(eType);
			if (cMultipliers != null)
			{
				((PtScaledSmoothRamp)oAction.Action).AmplitudeScales = cMultipliers;
			}
			return oAction;
		}

		protected void SetSmoothRampParameters(PtSmoothRamp oRamp, double dLimit, double dDelta)
		{
			// Rate uses the same 1e6 × m_dNormFactor scaling as Limit, so ProcessDoubleRamp can
			// divide measured values back the same way.
			oRamp.Limit = (int)Math.Round(1e6 * dLimit * m_dNormFactor);
			oRamp.Rate = (int)Math.Round(1e6 * dDelta * m_dNormFactor);
		}

		#endregion
		#region Results Processing

		/// <summary>
		/// A source error marks both results SourceError. With no action results, both stay
		/// Undefined, and if the first result is not Operation the second also stays Undefined.
		/// Otherwise the initial value, unscaled, becomes the first start. A final value of zero,
		/// or one equal to the scaled dLimit2, makes the second result NoOperation. For example,
		/// with a norm factor of 1, FinalValue 51000000 and dLimit2 51.0, the second result is
		/// NoOperation; any other non-zero final value becomes its start.
		/// </summary>
		protected ResultInfoBase ProcessDoubleRamp(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance, double dLimit2)
		{
			EResultOperation eOp1 = EResultOperation.Undefined;
			EResultOperation eOp2 = EResultOperation.Undefined;

			double dStart1 = 0.0;
			double dStart2 = 0.0;
			if (bHasSourceError)
			{
				eOp1 = EResultOperation.SourceError;
				eOp2 = EResultOperation.SourceError;
			}
			else
			{
				if (oMeas.ActionResults.Length != 0)
				{
					PtActionResult oRes1 = oMeas.ActionResults[0];
					eOp1 = this.ActionResult(oRes1, iFinalState);
					if (eOp1 == EResultOperation.Operation)
					{
						dStart1 = oRes1.InitialValue / 1e6 / m_dNormFactor;
						double dResult = oRes1.FinalValue / 1e6 / m_dNormFactor;
						if (dResult == 0.0 || oRes1.FinalValue == (int)Math.Round(1e6 * dLimit2 * m_dNormFactor)) // basically validation failed.
						{
							eOp2 = EResultOperation.NoOperation;
						}
						else
						{
							eOp2 = EResultOperation.Operation;
							dStart2 = dResult;
						}
						eOp2 = ParentTest.BasicOperation(eOp2, iFinalState);
					}
				}
			}
			// Point 0 is created first and returned to the caller, and point 1 is built and
			// appended to the current run's results here.
			ResultInfoBase r0 = CreatePrimaryResultForPoint(0, dStart1, eOp1, dAbsMinTolerance);
			TestPointResult oResult2 = new TestPointResult();
			oResult2.PrimaryResult = CreatePrimaryResultForPoint(1, dStart2, eOp2, dAbsMinTolerance);
			m_oTest.CurrentTestRun.TestPointResults.Add(oResult2);
			return r0;
		}
		#endregion
	}
}
