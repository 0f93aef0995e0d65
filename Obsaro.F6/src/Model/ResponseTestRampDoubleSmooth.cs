/*
 * A frequency test made of two smooth ramps: first to LimitValue at rate DeltaValue, then, after
 * Wait, to LimitValue2 at rate DeltaValue2, each ramp with its own expected value. The constructor
 * registers the extra holders as action parameters, UpdateActionType names them and gives them the
 * units of the first ramp, and setting Converters hands them converters. MakeAction packs the wait
 * and both ramps into one FrequencySmoothDoubleRamp action. ProcessResults turns the measurement
 * into two results through ProcessDoubleRamp, and AddFirstResult and AddSecondResult append
 * results that were calculated elsewhere.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.Infrastructure;
using Obsaro.F6.Validation;
using Obsaro.Units;
using Obsaro.F6.Validation.Validations;
using Obsaro.FormulaEngine;
using Obsaro.F6.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Used for ramps with loading
	/// </summary>
	public class ResponseTestRampDoubleSmooth : ResponseTestRampSmooth
	{
		#region Fields

		protected readonly FormulaHolderTime m_oWait = new FormulaHolderTime(LocalizedStrings.SR.Action_Wait, EDisplayUnitsTime.Seconds);
		protected readonly FormulaHolderPriSec m_oDeltaValue2 = new FormulaHolderPriSec();
		protected readonly FormulaHolderPriSec m_oLimitValue2 = new FormulaHolderPriSec();
		private ExpectedValue m_oExpectedValue2 = new ExpectedValue(false);

		/// <summary>
		/// Created only when F6Dispatcher.IncludeF6TesTFeatures is set, as a synonym for
		/// ExpectedValue2.Value, and null otherwise.
		/// </summary>
		private SynonymFormulaHolder<double> m_oEXP2;

		#endregion

		#region Properties

		public override ERampMode RampMode
		{
			get { return ERampMode.DoubleSmooth; }
		}

		/// <summary>
		/// Time to wait before starting the second ramp.
		/// </summary>
		[XmlElement("wait")]
		public FormulaHolderTime Wait
		{
			get { return m_oWait; }
			set { m_oWait.CopyFrom(value); }
		}

		/// <summary>
		/// Additional variable for units which ramp more than one effect independently.
		/// </summary>
		[XmlElement("delta-value-2")]
		public FormulaHolderPriSec DeltaValue2
		{
			get { return m_oDeltaValue2; }
			// CopyFrom keeps the readonly instance, so the holder registered by AddActionParameter
			// in the constructor is still the one that gets used.
			set { DeltaValue2.CopyFrom(value); }
		}

		/// <summary>
		/// Ending value for second ramp.
		/// </summary>
		[XmlElement("limit-value-2")]
		public FormulaHolderPriSec LimitValue2
		{
			get { return m_oLimitValue2; }
			set { LimitValue2.CopyFrom(value); }
		}

		/// <summary>
		/// The expected value at which the device should operate when performing the second ramp.
		/// </summary>
		[XmlElement("expected-value-2")]
		public ExpectedValue ExpectedValue2
		{
			get { return m_oExpectedValue2; }
			set { m_oExpectedValue2 = value; }
		}

		public override int NumResultPoints
		{
			// Always two results, one per ramp, matching indices 0 and 1 of
			// GetExpectedResultForPoint.
			get { return 2; }
		}

		#endregion

		#region Construction

		public ResponseTestRampDoubleSmooth()
		{
			AddActionParameter(m_oWait, "Wait");
			AddActionParameter(m_oDeltaValue2, "DeltaValue2");
			AddActionParameter(m_oLimitValue2, "LimitValue2");
			if (F6Dispatcher.IncludeF6TesTFeatures)
				m_oEXP2 = new SynonymFormulaHolder<double>("EXP2", m_oExpectedValue2.Value);
		}

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			// Gives ExpectedValue2, and EXP2 when the feature flag is set, the same formula
			// context the base passes to its own holders.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oExpectedValue2 });
			if (F6Dispatcher.IncludeF6TesTFeatures)
				FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oEXP2 });
		}

		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);

			if (F6Dispatcher.IncludeF6TesTFeatures)
				FormulaContextSupport.UpdateProperty(ref m_oEXP2, new SynonymFormulaHolder<double>("EXP2", m_oExpectedValue2.Value), m_oContext);
		}

		protected override void UpdateActionType()
		{
			base.UpdateActionType();
			m_oDeltaValue.Name = LocalizedStrings.SR.Action_RampRate(" 1");
			m_oDeltaValue2.Name = LocalizedStrings.SR.Action_RampRate(" 2");
			// These units are read after base.UpdateActionType has run, so both ramps show the
			// same delta and limit units.
			m_oDeltaValue2.Units = m_oDeltaValue.Units;
			m_oLimitValue.Name = LocalizedStrings.SR.Action_LimitValue(LocalizedStrings.SR.Ramp + " 1");
			m_oLimitValue2.Name = LocalizedStrings.SR.Action_LimitValue(LocalizedStrings.SR.Ramp + " 2");
			m_oLimitValue2.Units = m_oLimitValue.Units;
		}

		#endregion
		#region Override PermissibleTest

		public override CombinedConverters Converters
		{
			set
			{
				base.Converters = value;
				// Ramp rates and limits use the action value type's converter, and the expected
				// result uses the result type's converter.
				m_oDeltaValue2.PSConverter = value.TypeConverter(this.ActionValueType);
				m_oLimitValue2.PSConverter = value.TypeConverter(this.ActionValueType);
				m_oExpectedValue2.PSConverter = value.TypeConverter(this.ResultType);
			}
		}

		public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
		{
			switch (ixPoint)
			{
				case 0: return ExpectedValue;
				case 1: return ExpectedValue2;
				default: throw new ArgumentException("point index must be 0 or 1 for double ramp tests");
			}
		}
		#endregion

		#region F6Calculator Implementation

		protected override PtAction MakeAction(int ixPoint, System.Collections.Generic.List<int> cMultipliers)
		{
			if (cMultipliers != null)
			{
				throw new ArgumentException("multipliers only valid on amplitude actions");
			}
			// Always a frequency double ramp, whatever the action type; multipliers are rejected
			// above. The wait is rounded from CurrentValue directly, without the 1e6 scaling that
			// SetSmoothRampParameters applies to the ramp values.
			PtAction oAction = new PtAction(EPtActionType.FrequencySmoothDoubleRamp);
			PtSmoothDoubleRamp oDouble = (PtSmoothDoubleRamp)oAction.Action;
			
			// wait time
			oDouble.Wait = (int) Math.Round(m_oWait.CurrentValue);

			// ramp 1
			SetSmoothRampParameters(oDouble.Ramp1, m_oLimitValue.CurrentValue, m_oDeltaValue.CurrentValue);

			// ramp 2
			SetSmoothRampParameters(oDouble.Ramp2, m_oLimitValue2.CurrentValue, m_oDeltaValue2.CurrentValue);
			return oAction;
		}

		internal override void ValidateParameters(ValidationResult oResult)
		{
			base.ValidateParameters(oResult);
			// The second ramp is checked as running from the first ramp's limit to LimitValue2 at
			// rate DeltaValue2.
			ValidateTestParameters.ValidateRampParameters(oResult, m_oLimitValue.CurrentValue, m_oLimitValue2.CurrentValue, 
							m_oDeltaValue2.CurrentValue, m_oDeltaValue2.Name);
		}

		public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
		{
			// LimitValue2 is the final value that ProcessDoubleRamp treats as the second ramp
			// ending without operating.
			return ProcessDoubleRamp(ixPoint, oResult, oTimers, oMeas, iFinalState, bHasSourceError, dAbsMinTolerance, m_oLimitValue2.CurrentValue);
		}

		// Used for F6 Response, where the result is calculated here.	
		public void AddFirstResult(double dActionResult, EResultOperation eResult)
		{
			// Each result is appended to the current run before it is filled in. The last argument
			// to Set is true only for phase actions, and calling AddFirstResult before
			// AddSecondResult keeps the list order matching points 0 and 1.
			TestRun run = ParentTest.CurrentTestRun;
			TestPointResult oResult = new TestPointResult();
			run.TestPointResults.Add(oResult);
			oResult.PrimaryResult = new ResultInfoValue();
			((ResultInfoValue)oResult.PrimaryResult).Set(eResult, dActionResult, ExpectedValue, run.AbsMinTolerance, 0.0, this.ActionType == EActionType.Phase);

		}

		// Used for F6 Response, where the result is calculated here.
		public void AddSecondResult(double dActionResult, EResultOperation eResult)
		{
			TestRun run = ParentTest.CurrentTestRun;
			TestPointResult oResult = new TestPointResult();
			run.TestPointResults.Add(oResult);
			oResult.PrimaryResult = new ResultInfoValue();
			((ResultInfoValue)oResult.PrimaryResult).Set(eResult, dActionResult, ExpectedValue2, run.AbsMinTolerance, 0.0, this.ActionType == EActionType.Phase);
		}

		#endregion
	}
}
