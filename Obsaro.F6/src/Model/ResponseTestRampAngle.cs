using System;
using System.Xml;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.Infrastructure;
using Obsaro.F6.Validation;
using Obsaro.Units;
using Obsaro.F6.Validation.Validations;
using Obsaro.FormulaEngine;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Used for ramps with angle error tests.
	/// </summary>
	public class ResponseTestRampAngle : ResponseTestRampStepped
	{
		#region Fields

		/// <summary>
		/// Offset and close angle combine into the lead and lag expected values; a missing operand
		/// (double.MinValue) leaves both unset.
		/// </summary>
		private readonly FormulaHolder<double> m_oCloseAngle = new FormulaHolder<double>();
		private ExpectedValue m_oExpectedValueLead = new ExpectedValue(false);
		private ExpectedValue m_oExpectedValueLag = new ExpectedValue(false);

		#endregion

		#region Properties

		/// <summary>
		/// The angle at which to expect handoff from phase A to phase B, or vice versa
		/// (e.g., 270 degrees for an autotransformer protective device).
		/// </summary>
		[XmlElement("close-angle")]
		public FormulaHolder<double> CloseAngle
		{
			get { return m_oCloseAngle; }
			// Copies into the existing holder rather than replacing it, so the formula context
			// given in SetContext stays attached after deserialization.
			set { CloseAngle.CopyFrom(value); }
		}

		/// <summary>
		/// The expected leading line-to-line voltage value.
		/// </summary>
		[XmlElement("expected-value-lead")]
		public ExpectedValue ExpectedValueLead
		{
			get { return m_oExpectedValueLead; }
			set { m_oExpectedValueLead = value; }
		}

		/// <summary>
		/// The expected lagging line-to-line voltage value.
		/// </summary>
		[XmlElement("expected-value-lag")]
		public ExpectedValue ExpectedValueLag
		{
			get { return m_oExpectedValueLag; }
			set { m_oExpectedValueLag = value; }
		}

		/// <summary>
		/// True to suppress the derived third (torque angle) result.
		/// </summary>
		[XmlAttribute("suppress-torque-angle")]
		public bool SuppressMTA
		{
			// Read-only and derived from CanVarySource, so when Any is set the third result is
			// neither counted nor produced.
			get { return this.CanVarySource == ECanVarySource.Any; }
		}

		public override ERampMode RampMode
		{
			get { return ERampMode.Angle; }
		}

		public override int NumProtocolPoints
		{
			get { return 2; }
		}

		public override int NumResultPoints
		{
			// The test set returns two points; the third is derived here from the lead and lag
			// results unless suppressed.
			get  { return this.SuppressMTA ? 2 : 3; }
		}

		#endregion

		#region Construction

		public ResponseTestRampAngle()
		{
			m_oOffsetDuration.Name = SR.Action_DurationOfLineAngle;
		}

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			// The close angle and both expected values own formulas, so they need the context as
			// well as the base holders.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oExpectedValueLead, m_oExpectedValueLag, m_oCloseAngle });
		}

		public override CombinedConverters Converters
		{
			set 
			{
				base.Converters = value;
				// Both expected values convert by ResultType, so they track the same
				// primary/secondary setting as the base expected value.
				m_oExpectedValueLag.PSConverter = value.TypeConverter(this.ResultType);
				m_oExpectedValueLead.PSConverter = value.TypeConverter(this.ResultType);
			}
		}

		#endregion

		#region Context Services

		internal override bool EqualTestConditions(ResponseTestBase oOther)
		{
			if (!base.EqualTestConditions(oOther))
			{
				return false;
			}
			ResponseTestRampAngle oAngle = (ResponseTestRampAngle)oOther;

			// Only the close angle is compared beyond the base conditions; the cast assumes the
			// base check already ruled out a different test type.
			if (this.CloseAngle.CurrentValue != oAngle.CloseAngle.CurrentValue)
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Implementation
		
		protected override void UpdateActionType()
		{
			base.UpdateActionType();
			string sAngle = this.ActionTypeName;

			m_oDeltaValue.Name = LocalizedStrings.SR.Action_DeltaValue(sAngle, string.Empty);
			m_oCloseAngle.Units = ActionTypeUnits;
			m_oOffsetValue.Name = SR.Action_LineAngle;
		}

		public override string ActionTypeName { get { return LocalizedStrings.SR.Angle; } }
		public override string ActionTypeUnits { get { return LocalizedStrings.SR.EActionType_Phase_Units_SYMBOL; } }

		public override ETestPointType ResultType { get { return ETestPointType.Angle; } }
		public override ETestPointType ValueType { get { return ETestPointType.Angle; } }

		public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
		{
			switch (ixPoint)
			{
				case 0: return ExpectedValueLead;
				case 1: return ExpectedValueLag;
				// Index 2 is the derived torque-angle result, whose expected value is the offset
				// itself.
				case 2: return ExpectedValue;
				default: throw new ArgumentException("point index must be 0, 1 or 2 for ramp angle tests");
			}
		}

		#endregion

		#region F6Calculator Implementation

		internal override void PerformAllCalculations()
		{
			UpdateExpectedValues();
		}

		public void UpdateExpectedValues()
		{
			double dOffset = m_oOffsetValue.CurrentValue;
			double dCloseAngle = m_oCloseAngle.CurrentValue;
			// The neutral angle is the offset, so it is always copied, even when unset.
			ExpectedValue.Value.CurrentValue = dOffset;

			// double.MinValue marks an unset value; arithmetic on it would give a meaningless
			// angle. With offset 30 and close angle 45, lead expects 75 and lag expects -15.
			if ((dOffset != double.MinValue) && (dCloseAngle != double.MinValue))
			{
				ExpectedValueLead.Value.CurrentValue = dOffset + dCloseAngle;
				ExpectedValueLag.Value.CurrentValue = dOffset - dCloseAngle;
			}
			else
			{
				ExpectedValueLead.Value.CurrentValue = double.MinValue;
				ExpectedValueLag.Value.CurrentValue = double.MinValue;
			}
		}

		/// <summary>
		/// Asks the test for the phase angle of the test point with the specified index. 
		/// Derived classes of ResponseTestRamp override this to return (index == 0) ? (offset + limit) : (offset - limit).
		/// </summary>
		/// <param name="ixPoint">The test point index.</param>
		/// <param name="bIncludeDeltaAngleIfPresent">True to return the ramping angle, false to return the offset angle.</param>
		/// <returns>The specified angle.</returns>
		public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngleIfPresent)
		{
			// Point 0 ramps toward the leading side (+), every other index toward the lagging side
			// (-).
			int ixDir = (ixPoint == 0 ? +1 : -1);
			double dInitial = m_oOffsetValue.CurrentValue;
			if (bIncludeDeltaAngleIfPresent)
			{
				dInitial += ixDir * m_oDeltaValue.CurrentValue;
			}
			return dInitial;
		}

		protected override PtAction MakeAction(int ixPoint, System.Collections.Generic.List<int> cMultipliers)
		{
			if (cMultipliers != null)
			{
				throw new ArgumentException("multipliers only valid on amplitude actions");
			}
			PtAction oAction = new PtAction(EPtActionType.PhasePulseRamp);
			PtPulsedRamp oRamp = (PtPulsedRamp)oAction.Action;
			// Sign ixDir flips limit, step and initial together, so point 1 mirrors point 0 about
			// the offset. With offset 30, limit 90, delta 2: point 0 goes from 32 toward 120 in +2
			// steps; point 1 goes from 28 toward -60 in -2 steps.
			int ixDir = (ixPoint == 0 ? +1 : -1);
			SetPulsedRampParameters(oRamp,
									// limit, delta, delta time, offset, offset time, initial:
									m_oOffsetValue.CurrentValue + (ixDir * m_oLimitValue.CurrentValue),
									ixDir * m_oDeltaValue.CurrentValue,
									m_oDeltaTime.CurrentValueInSeconds,
									m_oOffsetValue.CurrentValue,
									0.0,
									m_oOffsetValue.CurrentValue + (ixDir * m_oDeltaValue.CurrentValue));
			return oAction;
		}

		protected override void ValidateRamp(ValidationResult oResult)
		{
			// Only the leading direction is checked; the lagging ramp mirrors it with the same
			// step size.
			ValidateTestParameters.ValidateRampParameters(oResult, m_oOffsetValue.CurrentValue,
						m_oOffsetValue.CurrentValue + m_oLimitValue.CurrentValue, 
						m_oDeltaValue.CurrentValue,
						m_oDeltaValue.Name);
		}

		protected override  ResultInfoBase CreatePrimaryResultForPoint(int ixPoint, double dfFinalValue, EResultOperation eResultOp, double dAbsMinTolerance)
		{
			ResultInfoValue oValue = (ResultInfoValue) base.CreatePrimaryResultForPoint(ixPoint, dfFinalValue, eResultOp, dAbsMinTolerance);
			// The lead result for point 0 is already stored by the time point 1 is processed, so
			// the third result can only be built here.
			if (ixPoint == 1)
			{
				ResultInfoValue oFirstValue = (ResultInfoValue) m_oTest.GetCurrentResultForPoint(0).PrimaryResult;
				if (!this.SuppressMTA)
				{
					DeriveThirdResult(oFirstValue,oValue,dAbsMinTolerance);
				}
			}
			return oValue;
	
		}

		private void DeriveThirdResult(ResultInfoValue oLead, ResultInfoValue oLag, double dAbsMinTolerance)
		{
			// The derived result is added straight to the current run, after the lag result is
			// returned to the caller.
			TestPointResult oResult = new TestPointResult();
			ResultInfoValue oValue = new ResultInfoValue();
			oResult.PrimaryResult = oValue;

			// They're all phase angles, so the results are always +/-180 instead of 0--360;
			// we therefore don't need to do any angle-shifting.
			double dResult = 0.0;
			EResultOperation eState;
			// A source error on either side outranks everything; any other mix that is not two
			// operations counts as no operation.
			if (oLead.Operation == EResultOperation.SourceError || oLag.Operation == EResultOperation.SourceError)
			{
				eState = EResultOperation.SourceError;
			}
			else if ((oLead.Operation == EResultOperation.Operation)
					&& (oLag.Operation == EResultOperation.Operation))
			{
				eState = EResultOperation.Operation;
				// They're both in the range [-180, +180], and they should be symmetric
				// about the neutral angle, so we can just average them:
				dResult = (oLead.Actual + oLag.Actual) / 2;
			}
			else
			{
				eState = EResultOperation.NoOperation;
			}
			// The derived result checks against the base ExpectedValue, which holds the offset
			// (the neutral angle).
			oValue.Set(eState, dResult, this.ExpectedValue, dAbsMinTolerance, 0.0, true);
			// oLead and oLag were allocated by the base class - we do the allocation of the third one.
			m_oTest.CurrentTestRun.TestPointResults.Add(oResult);
		}

		#endregion
	}
}
