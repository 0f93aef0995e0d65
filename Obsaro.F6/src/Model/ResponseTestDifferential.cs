/*
 * Models a differential binary-search response test in which each test point holds a preset
 * amplitude, and the action amplitude is that preset scaled by the offset value as a percentage.
 * ConfigureAction turns a point into integer source amplitudes for the offset and action states,
 * and ProcessResults turns the instrument's final value back into a result for that point. A
 * private "Differential" formula context holds the Ip/Ia (or Vp/Va) and Tp/Ta symbols that the X
 * and Y axis formulas read. CalculateX and CalculateY load those symbols before each evaluation,
 * and FindPoint inverts the pair numerically to get preset and action values from an X/Y point.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	public class ResponseTestDifferential : ResponseTestBinarySearch
	{
		/// <summary>
		/// Not serialized; the ParentTest setter rebuilds it from the parent's reset duration.
		/// </summary>
		[XmlIgnore]
		public FormulaHolderTime ResetTime
		{
			get
			{
				return m_oResetTime;
			}
		}

		[XmlElement("preset-tap")]
		public FormulaHolder<double> PresetTap
		{
			get
			{
				return m_oPresetTap;
			}
			// Copies into the existing holder instead of replacing it, so the holder keeps the
			// context that SetContext gave it; CalculateFormula publishes its value as the Tp
			// symbol.
			set
			{
				m_oPresetTap.CopyFrom(value);
			}
		}

		[XmlElement("action-tap")]
		public FormulaHolder<double> ActionTap
		{
			get
			{
				return m_oActionTap;
			}
			// Copied in like PresetTap; CalculateFormula publishes this value as the Ta symbol.
			set
			{
				m_oActionTap.CopyFrom(value);
			}
		}

		[XmlAttribute("x-axis-formula")]
		public string XAxisFormula
		{
			get
			{
				return m_oXAxisHolder.Formula;
			}
			// Setting ActionType later overwrites this with the default "Ip" or "Vp", so the order
			// of the two assignments decides which formula survives.
			set
			{
				m_oXAxisHolder.Formula = value;
			}
		}

		[XmlAttribute("y-axis-formula")]
		public string YAxisFormula
		{
			get
			{
				return m_oYAxisHolder.Formula;
			}
			// Like XAxisFormula, this is replaced by "Ia" or "Va" whenever ActionType is set.
			set
			{
				m_oYAxisHolder.Formula = value;
			}
		}

		private string m_sFormulaLabel = string.Empty;
		[XmlAttribute("formula-description")]
		public string FormulaLabel
		{
			get
			{
				return m_sFormulaLabel;
			}
			set
			{
				m_sFormulaLabel = value;
			}
		}

	
		/// <summary>
		/// The same collection is exposed as TestPoints and MultipleTestPoints, and its count is
		/// NumProtocolPoints; every method taking ixPoint indexes it directly.
		/// </summary>
		protected FormulaOwnerCollection<TestPoint> m_cTestPoints = new FormulaOwnerCollection<TestPoint>();
		[XmlArray("test-points"), XmlArrayItem("test-point")]
		public FormulaOwnerCollection<TestPoint> TestPoints
		{
			get
			{
				return m_cTestPoints;
			}
		}

		protected FormulaHolderTime m_oResetTime = new FormulaHolderTime(LocalizedStrings.SR.Action_ResetTime, EDisplayUnitsTime.Cycles);
		protected FormulaHolder<double> m_oPresetTap = new FormulaHolder<double>();
		protected FormulaHolder<double> m_oActionTap = new FormulaHolder<double>();

		/// <summary>
		/// The six private holders below are bound to this context in the constructor, and
		/// SetContext does not move them, so the axis formulas keep reading the symbols that
		/// CalculateFormula sets here.
		/// </summary>
		private FormulaContext m_oDifferentialContext = new FormulaContext("Differential");
		private FormulaHolder<double> m_oIpHolder = new FormulaHolder<double>();
		private FormulaHolder<double> m_oIaHolder = new FormulaHolder<double>();
		private FormulaHolder<double> m_oTpHolder = new FormulaHolder<double>();
		private FormulaHolder<double> m_oTaHolder = new FormulaHolder<double>();
		private FormulaHolder<double> m_oXAxisHolder = new FormulaHolder<double>();
		private FormulaHolder<double> m_oYAxisHolder = new FormulaHolder<double>();

		public ResponseTestDifferential()
		{
			// ResetTime is appended last, which the ParentTest setter relies on when it overwrites
			// the final action-parameter slot.
			AddActionParameter(m_oResetTime, "ResetTime");
			m_oOffsetDuration.Name = LocalizedStrings.SR.Action_OffsetDuration;

			m_sFormulaLabel = "Preset Action";
			m_oTpHolder.Symbol = "Tp";
			m_oTaHolder.Symbol = "Ta";

			#region Formula Holder Init
			// The four input symbols hold zero until CalculateFormula loads a point.
			m_oIpHolder.CurrentValue = 0;
			m_oIaHolder.CurrentValue = 0;
			m_oTpHolder.CurrentValue = 0;
			m_oTaHolder.CurrentValue = 0;
			m_oIpHolder.SetContext(m_oDifferentialContext);
			m_oIaHolder.SetContext(m_oDifferentialContext);
			m_oTpHolder.SetContext(m_oDifferentialContext);
			m_oTaHolder.SetContext(m_oDifferentialContext);
			m_oXAxisHolder.SetContext(m_oDifferentialContext);
			m_oYAxisHolder.SetContext(m_oDifferentialContext);
			#endregion
		}

		#region Formula Stuff

		public override GenericResponseTest ParentTest
		{
			set
			{
				base.ParentTest = value;

				#region Formula Stuff

				// UpdateProperty takes the holder by ref and may replace it, so the last
				// action-parameter slot, filled with the reset time by the constructor, is then
				// pointed at the current holder; this holds only while ResetTime is the last
				// parameter added.
				FormulaContextSupport.UpdateProperty(ref m_oResetTime, ParentTest.ResetDuration, m_oContext);
                
				m_oResetTime.SetTransientSymbol("ResetTime");
				m_cActionParameters[m_cActionParameters.Count - 1] = m_oResetTime;

				#endregion
			}
		}

		public override EActionType ActionType
		{
			set
			{
				base.ActionType = value;

				m_oLimitValue.Name = LocalizedStrings.SR.Action_LimitValue(LocalizedStrings.SR.Action);
				m_oOffsetValue.Name = LocalizedStrings.SR.Action_ActionOffset;
				m_oOffsetValue.Units = LocalizedStrings.SR.Units_PercentPreset_SYMBOL;

				// Any type other than Current takes the voltage names, so X defaults to Vp and Y
				// to Va.
				bool bTypeIsI = (value ==  EActionType.Current);
				m_oXAxisHolder.Formula = bTypeIsI ? "Ip" : "Vp";
				m_oYAxisHolder.Formula = bTypeIsI ? "Ia" : "Va";

				#region Formula Stuff
				// These symbol names match the default formulas just set, so the defaults read the
				// preset (X) and action (Y) inputs loaded by CalculateFormula.
				m_oIpHolder.Symbol = bTypeIsI ? "Ip" : "Vp";
				m_oIaHolder.Symbol = bTypeIsI ? "Ia" : "Va";
				#endregion
			}
		}
		#endregion

		public override ETestPointType ValueType
		{
			get
			{
				return ActionTypeToTestPointType(m_eActionType);
			}
		}

		[XmlIgnore]
		public override EFunctionType CharacteristicType
		{
			get
			{
				return EFunctionType.Differential;
			}
		}
		
		public override int NumProtocolPoints
		{
			get
			{
				return m_cTestPoints.Count;
			}
		}
        
		[XmlIgnore]
		public override FormulaOwnerCollection<TestPoint> MultipleTestPoints
		{
			get
			{
				return m_cTestPoints;
			}
		}

		[XmlIgnore]
		public FormulaHolder<double> XAxisHolder
		{
			get
			{
				return m_oXAxisHolder;
			}
		}

		[XmlIgnore]
		public FormulaHolder<double> YAxisHolder
		{
			get
			{
				return m_oYAxisHolder;
			}
		}

		public override ETestMode TestMode
		{
			get
			{
				return ETestMode.BinarySearch;
			}
		}

		public override EBinarySearchMode BinarySearchMode
		{
			get
			{
				return EBinarySearchMode.Differential;
			}
		}

		public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
		{
			return m_cTestPoints[ixPoint].Expected;
		}

		public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
		{
			// Starts from the source's fixed maximum and only ever raises it, by the preset value
			// for preset-driven sources or by the larger of the limit and the action amplitude for
			// the others.
			double dRetVal = MaxFixedAmplitudeForSource(ixSource);

			if (IsAmplitudeVaryingSource(ixSource))
			{
				double dMax;

				// Example: a preset source on a point of 5 returns max(fixed, 5); an action source
				// with limit 8 and action amplitude 6 returns max(fixed, 8).
				if (m_oTest.SourceInfo[ixSource].AmplitudeAction == EAmplitudeAction.Preset)
					dMax = m_cTestPoints[ixPoint].Value.CurrentValue;
				else
					dMax = Math.Max(m_oLimitValue.CurrentValue, GetActionAmplitude(ixPoint));

				if (dMax > dRetVal)
					dRetVal = dMax;
			}

			return dRetVal;
		}

		public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
		{
			ResultInfoTestPointValue oInfo = new ResultInfoTestPointValue();
			EResultOperation eBadFunctionTest = EResultOperation.Undefined;
			double dReportedValue = 0;

			// A source error takes precedence over any action result; with neither, the operation
			// stays Undefined and the reported value stays 0.
			if (bHasSourceError)
			{
				eBadFunctionTest = EResultOperation.SourceError;
			}
			else if (oMeas.ActionResults.Length > 0)
			{
				PtActionResult oMsg = oMeas.ActionResults[0];
				// Instrument values are integers scaled by one million, so 6,000,000 reports as
				// 6.0; only the first action result is read.
				dReportedValue = oMsg.FinalValue / 1000000.0;

				eBadFunctionTest = ActionResult(oMsg, iFinalState);
			}

			oInfo.Set(eBadFunctionTest, dReportedValue, m_cTestPoints[ixPoint].Expected, dAbsMinTolerance, 0, false);
			// Value reports the point's preset amplitude, not the measured value.
			oInfo.Value = m_cTestPoints[ixPoint].Value.CurrentValue;

			return oInfo;
		}

		protected void SetDifferentialAmplitude(ProtestInputReportState oStateMsg, bool bInherit, int iActionAmplitude, int iPresetAmplitude)
		{
			// Counts entries of the state message separately from test sources, because inherited
			// states carry entries only for action sources.
			int ixMsgSource = 0;
			for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
			{
				// When inheriting, non-action sources get no message entry, so they neither
				// consume a slot nor change amplitude.
				if (bInherit && !IsActionSource(ixSource))
					continue;

				PtSrcState oSrcState = oStateMsg.SourceStates[ixMsgSource++];

				SourceInfo oSourceInfo = m_oTest.SourceInfo[ixSource];
				SourceStateInfo oStateInfo = GetSourceState(oSourceInfo, EResponseTestState.Action);

				double dAmplitude = 0;
				switch (oSourceInfo.AmplitudeAction)
				{
					case EAmplitudeAction.Action:
						dAmplitude = iActionAmplitude;
						break;
					case EAmplitudeAction.ActionMultiplier:
						// Multipliers come from the source's Action-state amplitude: an action
						// amplitude of 6,000,000 with multiplier 0.5 gives 3,000,000.
						dAmplitude = iActionAmplitude * oStateInfo.Amplitude.CurrentValue;
						break;
					case EAmplitudeAction.Preset:
						dAmplitude = iPresetAmplitude;
						break;
					case EAmplitudeAction.PresetMultiplier:
						dAmplitude = iPresetAmplitude * oStateInfo.Amplitude.CurrentValue;
						break;
					default:
						// Other amplitude modes leave this entry's amplitude untouched, but the
						// entry has already been consumed.
						continue;
				}

				oSrcState.Amplitude.Set((int)Math.Round(dAmplitude));
			}
		}

		protected override void ConfigureAction(ProtestInputReportState oStateMsg, EResponseTestState eState, bool bInherit, int ixPoint)
		{
			// Both amplitudes are scaled by one million and rounded, matching the scaling
			// ProcessResults undoes; a preset of 5 with offset 120 gives 5,000,000 and 6,000,000.
			int iActionAmplitude = (int)Math.Round(1000000.0 * GetActionAmplitude(ixPoint));
			int iPresetAmplitude = (int)Math.Round(1000000.0 * m_cTestPoints[ixPoint].Value.CurrentValue);

			// Cleared for every state, so only the action state ends with an action definition.
			oStateMsg.ActionDefinitions.Clear();

			switch (eState)
			{
				case EResponseTestState.Offset:
					SetDifferentialAmplitude(oStateMsg, false, iActionAmplitude, iPresetAmplitude);
					break;
				case EResponseTestState.Action:
					SetDifferentialAmplitude(oStateMsg, bInherit, iActionAmplitude, iPresetAmplitude);
					// The offset state sets every source, while the action state may inherit and
					// only rewrites action sources before adding the action for this point.
					oStateMsg.Duration = 1;
					AddAction(oStateMsg, ixPoint);
					break;
			}

			// Runs for every state, including those the switch leaves alone.
			SetupAdvancedBinarySearch(oStateMsg, eState);
		}
		
		public override void ConfigureSource(PtDetailedSrcCfg oCfg, int ixSource)
		{
			base.ConfigureSource(oCfg, ixSource);

			// Preset is switched off after the base configuration, so any value the base set is
			// overridden.
			oCfg.Preset = false;
		}

		#region TestStrategy

		public override double GetActionAmplitude(int ixPoint)
		{
			// Example: a preset of 5 with an offset value of 120 gives an action amplitude of 6.
			return m_cTestPoints[ixPoint].Value.CurrentValue * m_oOffsetValue.CurrentValue / 100;
		}
        
		public double CalculateX(double dP, double dA)
		{
			return CalculateFormula(m_oXAxisHolder, dP, dA);
		}

		public double CalculateY(double dP, double dA)
		{
			return CalculateFormula(m_oYAxisHolder, dP, dA);;
		}

		// Uses Newton's Method to calculate dP, dA input from x and y
		public bool FindPoint(double dX, double dY, out double dP, out double dA)
		{
			// Starts from fixed guesses and allows at most 100 iterations; on exhaustion it
			// returns false with dP and dA at the last estimate.
			int iLoopCount = 0;
			dP = 1.1;
			dA = 1.2;

			while (iLoopCount++ < 100)
			{
				double dX1 = CalculateX(dP, dA);
				double dY1 = CalculateY(dP, dA);

				double dX2 = CalculateX(dP + 0.01, dA + 0.01);
				double dY2 = CalculateY(dP + 0.01, dA + 0.01);

				// Calculate partial derivatives by simple defferences...
				double dDxDp = (CalculateX(dP + 0.01, dA) - dX1) / 0.01; // dX/dP
				double dDxDa = (CalculateX(dP, dA + 0.01) - dX1) / 0.01; // dX/dA
				double dDyDp = (CalculateY(dP + 0.01, dA) - dY1) / 0.01; // dY/dP
				double dDyDa = (CalculateY(dP, dA + 0.01) - dY1) / 0.01; // dY/dA
                                                                           
				// The transform matrix
				//       | dX/dP dX/dA |
				// Jy = | dDyDp dY/dA |
				double dJympDet = dDxDp * dDyDa - dDxDa * dDyDp;

				double dXerr = dX - dX1;
				double dYerr = dY - dY1;

				#region Short Newton's method

				// Solves the 2x2 linear system by Cramer's rule; with the default formulas X = Ip
				// and Y = Ia the determinant is 1 and the step equals the error, so the second
				// pass returns true.
				double dFdPa = (dDyDa * dXerr - dDxDa * dYerr) / dJympDet;
				double dFdPp = (dDxDp * dYerr - dDyDp * dXerr) / dJympDet;

				// Converged when both corrections are at most 0.001; dP and dA are returned
				// without that final correction applied.
				if (Math.Abs(dFdPa) <= 0.001 &&  Math.Abs(dFdPp) <= 0.001)
					return true;

				dP = dP + dFdPa;  // New Preset Current
				dA = dA + dFdPp;  // New Action Current
				#endregion
			}

			return false;
		}
        
		#region Helper Methods

		private double CalculateFormula(FormulaHolder<double> oHolder, double dP, double dA)
		{
			// Loads the shared symbols before reading the holder, so the axis formula, which
			// shares the Differential context, is evaluated for the values being tried.
			m_oIpHolder.CurrentValue = dP;
			m_oIaHolder.CurrentValue = dA;

			m_oTpHolder.CurrentValue = m_oPresetTap.CurrentValue;
			m_oTaHolder.CurrentValue = m_oActionTap.CurrentValue;

			return oHolder.CurrentValue;
		}
        
		#endregion

		#endregion

		public override void SetContext(FormulaContext oContext)
		{
			base.SetContext (oContext);

			// Only the tap holders and test points join the outer context; the axis and input
			// holders stay on the private context.
			FormulaContextSupport.SetContexts(oContext, m_oPresetTap, m_oActionTap, m_cTestPoints);
		}

		public double GetPresetAmplitudeForTestPoint(int ixPoint)
		{
			// Unscaled, unlike the integer amplitude that ConfigureAction sends.
			return m_cTestPoints[ixPoint].Value.CurrentValue;
		}
	}
}
