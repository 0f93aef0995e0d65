/*
 * Defines a ramp test that an operator steps by hand. MakeAction scales the offset, limit and step
 * by 1e6 and the norm factor into integer fields of a manual-ramp action. HandleCreepAction either
 * forwards each button action to a subscribed handler, or sends it to the channel and scales the
 * returned value back. On the built-in path the last action sent is stored, and ProcessResults
 * uses it to decide whether a result is produced and whether the sense is cleared first.
 */
using System;
using System.Collections.Generic;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampManual : ResponseTestRampBase
    {
        /// <summary>
        /// Signature for handlers that take over button actions; HandleCreepAction passes their
        /// return value straight back.
        /// </summary>
        public delegate double CreepActionDelegate(ECreepAction eAction, FChannel oChannel);

        /// <summary>
        /// Set only on the built-in path of HandleCreepAction, never when a handler is subscribed.
        /// </summary>
        private ECreepAction m_eCreepAction;

        public override ERampMode RampMode
        {
            get { return ERampMode.Manual; }
        }

        public ResponseTestRampManual()
        {
            AddActionParameter(m_oLimitValue, "LimitValue");
            AddActionParameter(m_oDeltaValue, "DeltaValue");
        }

        public override bool AllowsSenseType(ESenseType eType)
        {
            // Every sense type except Delta is allowed.
            return eType != ESenseType.Delta;
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();
            string szActionType = ActionTypeName;
            m_oDeltaValue.Name = LocalizedStrings.SR.Action_DeltaValue(szActionType, string.Empty);
        }

        internal override void ValidateParameters(Validation.ValidationResult oResult)
        {
            base.ValidateParameters(oResult);
            ValidateParameterGTZero(oResult, m_oDeltaValue.CurrentValue, m_oDeltaValue.Name);
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            // Multipliers take precedence over the action type, so phase and frequency tests with
            // multipliers still get the scaled amplitude type.
            EPtActionType eType;
            if (cMultipliers != null)
                eType = EPtActionType.ScaleAmplitudeManualRamp;
            else if (this.ActionType == EActionType.Phase)
                eType = EPtActionType.PhaseManualRamp;
            else if (this.ActionType == EActionType.Freq)
                eType = EPtActionType.FrequencyManualRamp;
            else
                eType = EPtActionType.AmplitudeManualRamp;
            PtAction oAction = new PtAction(eType);
            if (cMultipliers != null)
            {
                ((PtScaledManualRamp)oAction.Action).AmplitudeScales = cMultipliers;
            }

            // The operator's presses move the output from the offset toward the limit by one delta.
            PtManualRamp oRamp = (PtManualRamp)oAction.Action;
            // Values become integer counts: offset 1.5 with norm factor 2 gives Math.Round(1e6 ×
            // 1.5 × 2) = 3,000,000.
            oRamp.Offset = (int)Math.Round(1e6 * GetOffsetAmplitude(ixPoint) * m_dNormFactor);
            oRamp.Limit = (int)Math.Round(1e6 * m_oLimitValue.CurrentValue * m_dNormFactor);
            oRamp.Step = (int)Math.Round(1e6 * GetDeltaValue(ixPoint) * m_dNormFactor);
            return oAction;
        }

        #region phase angle support

        public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngleIfPresent)
        {
            // Returns the offset value for every point, whether or not the delta flag is set.
            return m_oOffsetValue.CurrentValue;
        }

        #endregion phase angle support

        #region manual ramp

        public event CreepActionDelegate HandleCreepActionEvent;

        public double HandleCreepAction(ECreepAction eAction, FChannel oChannel)
        {
            double dValue;
            try
            {
                if (HandleCreepActionEvent != null)
                {
                    dValue = HandleCreepActionEvent(eAction, oChannel);
                }
                else
                {
                    var protestManualRampControl = new ProtestManualRampControl();
                    m_eCreepAction = eAction;
                    // Down and Up set the button direction; Noop, Sense and Undefined record a
                    // press instead; any other value leaves the control as constructed.
                    switch (eAction)
                    {
                        case ECreepAction.Down:
                            protestManualRampControl.UpButton = false;
                            break;
                        case ECreepAction.Up:
                            protestManualRampControl.UpButton = true;
                            break;
                        case ECreepAction.Noop:
                        case ECreepAction.Sense:
                        case ECreepAction.Undefined:
                            protestManualRampControl.RecordPress = true;
                            break;
                    }

                    protestManualRampControl.Execute(oChannel);
                    // Undoes MakeAction's scaling: 3,000,000 with norm factor 2 gives 1.5.
                    dValue = (protestManualRampControl.Value) / 1e6 / (double)m_dNormFactor;
                }
            }
            catch (Exception)
            {
                // Any exception from the handler or the channel is turned into a double.MinValue
                // return instead of propagating.
                dValue = double.MinValue;
            }


            return dValue;
        }

        #endregion manual ramp

        public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, 
            ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, 
            short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
        {
            // A None action produces no result.
            if (m_eCreepAction == ECreepAction.None)
            {
                return null;
            }

            // After a Noop, the first action result loses its sense flag and final value before
            // the base processing reads it.
            if (m_eCreepAction == ECreepAction.Noop)
            {
                if (oMeas.ActionResults.Length > 0)
                {
                    oMeas.ActionResults[0].SenseOccured = false;
                    oMeas.ActionResults[0].FinalValue = 0;
                }
            }

            return base.ProcessResults(ixPoint, oResult, oTimers, oMeas, iFinalState, bHasSourceError, dAbsMinTolerance);
        }
    }
}
