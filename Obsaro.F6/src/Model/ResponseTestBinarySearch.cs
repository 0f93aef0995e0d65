/*
 * Configures an amplitude binary-search response test. The constructor registers the time and
 * amplitude holders as action parameters, and MakeAction turns their current values into a
 * PtBinarySearch action in integer millionths and microseconds. When AdvancedBinarySearch is set,
 * the Offset state is switched off, and SetupAdvancedBinarySearch, called after the base
 * ConfigureAction, sets an LR time on the Action state and lifts its duration limit. The special
 * constructor builds a test of this kind from a ResponseTestDifferential_OBS by moving its taps,
 * axis formulas and points into DifferentialInfo. Validation and equality add pulse duration,
 * delta time, the advanced flag and LR time to the base checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.F6.Validation;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestBinarySearch : ResponseTestSearchBase
    {
        /// <summary>
        /// Each holder is created once and kept for the object's lifetime. The property setters
        /// below copy into it with CopyFrom instead of replacing it, so the references passed to
        /// AddActionParameter and SetContext stay the ones in use.
        /// </summary>
        protected FormulaHolderTime m_oPulseDuration =
                    new FormulaHolderTime(SR.Action_PulseDuration, EDisplayUnitsTime.Seconds);

        protected FormulaHolderTime m_oWait = new FormulaHolderTime(SR.Action_Wait, EDisplayUnitsTime.Seconds);
        protected FormulaHolderTime m_oDeltaTime = new FormulaHolderTime(SR.Action_DeltaValue(SR.Time, ""), EDisplayUnitsTime.Seconds);
        /// <summary>
        /// LR time is shown in milliseconds but read in seconds through CurrentValueInSeconds. It
        /// is not registered as an action parameter; it gets a formula context only in SetContext.
        /// </summary>
        protected FormulaHolderTime m_oLRTime = new FormulaHolderTime(String.Empty, EDisplayUnitsTime.Milliseconds);
        /// <summary>
        /// Advanced mode disables the Offset state, sets LR on the Action state, and makes HasLR
        /// depend on LRTime.
        /// </summary>
        protected bool m_bAdvancedBinarySearch = false;

        public override ETestMode TestMode
        {
            get { return ETestMode.BinarySearch; }
        }

        [XmlElement("pulse-duration")]
        public FormulaHolderTime PulseDuration
        {
            get { return m_oPulseDuration; }
            set { m_oPulseDuration.CopyFrom(value); }
        }

        [XmlElement("wait")]
        public FormulaHolderTime Wait
        {
            get { return m_oWait; }
            set { m_oWait.CopyFrom(value); }
        }

        [XmlElement("delta-time")]
        public FormulaHolderTime DeltaTime
        {
            get { return m_oDeltaTime; }
            set { m_oDeltaTime.CopyFrom(value); }
        }

        [XmlAttribute("advanced-binary-search")]
        public bool AdvancedBinarySearch
        {
            get { return m_bAdvancedBinarySearch; }
            set { m_bAdvancedBinarySearch = value; }
        }

        [XmlElement("LR-time")]
        public FormulaHolderTime LRTime
        {
            get { return m_oLRTime; }
            set { m_oLRTime.CopyFrom(value); }
        }


        public override bool HasLR
        {
            // This is false whenever advanced mode is off, even if an LR time is stored. An LR
            // time of exactly zero also counts as no LR.
            get { return m_bAdvancedBinarySearch && m_oLRTime.CurrentValueInSeconds != 0; }
        }

        public ResponseTestBinarySearch()
        {
            // Registration order fixes each holder's slot in the action parameter lists. A derived
            // class adds its own holders after these, and ResponseTestDifferential_OBS relies on
            // its reset duration being the last slot.
            AddActionParameter(m_oLimitValue, "LimitValue");
            AddActionParameter(m_oPulseDuration, "PulseDuration");
            AddActionParameter(m_oWait, "Wait");
            AddActionParameter(m_oDeltaValue, "DeltaValue");
            AddActionParameter(m_oDeltaTime, "DeltaTime");
        }

        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;
                // This runs after the base setter so that the expected value uses the ResultType
                // converter from the newly supplied set.
                m_oExpectedValue.PSConverter = value.TypeConverter(ResultType);
            }
        }

        #region special constructor

        /// <summary>
        /// Converts a differential test into a binary-search test with DifferentialInfo attached.
        /// this() runs first, so the holders are registered as action parameters before values are
        /// copied into them with CopyFrom.
        /// </summary>
        public ResponseTestBinarySearch(ResponseTestDifferential_OBS oObsTest)
            : this()
        {
            ActionType = oObsTest.ActionType;

            LimitValue.CopyFrom(oObsTest.LimitValue);
            PulseDuration.CopyFrom(oObsTest.PulseDuration);
            Wait.CopyFrom(oObsTest.Wait);
            DeltaValue.CopyFrom(oObsTest.DeltaValue);
            DeltaTime.CopyFrom(oObsTest.DeltaTime);
            AdvancedBinarySearch = oObsTest.AdvancedBinarySearch;
            LRTime.CopyFrom(oObsTest.LRTime);

            HasExpectedValues = oObsTest.HasExpectedValues;
            OffsetValue.CopyFrom(oObsTest.OffsetValue);
            OffsetDuration.CopyFrom(oObsTest.OffsetDuration);

            // don't copy fault duration

            CanVarySource = oObsTest.CanVarySource;
            EnableTimer = oObsTest.EnableTimer;
            FaultPhases = oObsTest.FaultPhases;
            SelectedPointIndex = oObsTest.SelectedPointIndex;

            // don't copy post fault

            GenerateFaultSources = oObsTest.GenerateFaultSources;

            //don't copy equipment
            //don't copy first action
            //don't copy param info

            HasDifferentialInfo = true;
            // The taps, axis formulas and formula label move from the source's top-level
            // properties into DifferentialInfo.
            DifferentialInfo.PresetTap.CopyFrom(oObsTest.PresetTap);
            DifferentialInfo.ActionTap.CopyFrom(oObsTest.ActionTap);
            DifferentialInfo.XAxisFormula = oObsTest.XAxisFormula;
            DifferentialInfo.YAxisFormula = oObsTest.YAxisFormula;
            // This runs after both axis formulas are assigned, so it works on the copied formulas
            // and not on defaults.
            DifferentialInfo.FixupOldFormulas(); // for converted old point files
            DifferentialInfo.FormulaLabel = oObsTest.FormulaLabel;

            // Points are appended in the source's order, so a point index refers to the same point
            // in both tests.
            foreach (TestPoint oPoint in oObsTest.TestPoints)
                DifferentialInfo.TestPoints.Add(oPoint);
        }

        #endregion

        // ResponseBase overrides

        public override bool IsStateActive(EResponseTestState eState)
        {
            // In advanced mode the Offset state is reported inactive whatever the base would
            // decide. Every other state falls through to the base.
            if (eState == EResponseTestState.Offset && m_bAdvancedBinarySearch)
                return false;
            return base.IsStateActive(eState);
        }

        protected override void ConfigureAction(ProtestInputReportState oStateMsg, EResponseTestState eState,
                                                bool bInherit, int ixPoint)
        {
            // The base builds the state message first. The advanced settings are applied
            // afterwards, so their Duration override is the last write.
            base.ConfigureAction(oStateMsg, eState, bInherit, ixPoint);
            SetupAdvancedBinarySearch(oStateMsg, eState);
        }

        protected void SetupAdvancedBinarySearch(ProtestInputReportState oStateMsg, EResponseTestState eState)
        {
            // Only the Action state in advanced mode is changed; for any other state, or with
            // advanced mode off, the message is left as built. ResponseTestDifferential_OBS calls
            // this directly at the end of its own ConfigureAction.
            if (eState == EResponseTestState.Action && m_bAdvancedBinarySearch)
            {
                m_oTest.SetLR(oStateMsg, LRTime.CurrentValueInSeconds);
                // ulong.MaxValue gives the Action state no finite duration limit and replaces any
                // duration set earlier.
                oStateMsg.Duration = ulong.MaxValue;
            }
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            // A null multiplier list selects the plain amplitude search. Any list, even an empty
            // one, selects the scaled search and is stored as AmplitudeScales.
            PtAction oAction = new PtAction(cMultipliers == null ? EPtActionType.AmplitudeBinarySearch : EPtActionType.ScaleAmplitudeBinarySearch);
            if (cMultipliers != null)
            {
                ((PtScaledBinarySearch)oAction.Action).AmplitudeScales = cMultipliers;
            }
            // Both action kinds are read through PtBinarySearch, so the fields below are filled
            // the same way for either.
            PtBinarySearch oSearch = (PtBinarySearch)oAction.Action;

            // Values in millionths of the normalized unit, times in microseconds, as the ramps
            // send them. The search converges within three steps and ends two steps back.
            int iDelta = (int)Math.Round(1e6 * GetDeltaValue(ixPoint) * m_dNormFactor);
            oSearch.Limit = (int)Math.Round(1e6 * m_oLimitValue.CurrentValue * m_dNormFactor);
            oSearch.StepDuration = (long)Math.Round(1e6 * m_oPulseDuration.CurrentValueInSeconds);
            oSearch.Offset = (int)Math.Round(1e6 * GetOffsetAmplitude(ixPoint) * m_dNormFactor);
            oSearch.OffsetDuration = (long)Math.Round(1e6 * m_oWait.CurrentValueInSeconds);
            oSearch.Convergence = Math.Abs(iDelta * 3);
            oSearch.Resolution = Math.Abs(iDelta);
            oSearch.DeltaAtEnd = iDelta * -2;
            oSearch.RampDeltaValue = iDelta;
            oSearch.RampDeltaTime = (long)Math.Round(1e6 * m_oDeltaTime.CurrentValueInSeconds);
            return oAction;
        }

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // LRTime is given the same context as the formula owners set up by the base.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { LRTime });
        }

        internal override bool EqualTestConditions(ResponseTestBase oOther)
        {
            if (!base.EqualTestConditions(oOther))
                return false;
            // The cast throws InvalidCastException unless oOther is a ResponseTestBinarySearch or
            // a subclass of it, so callers must compare tests of matching kind.
            ResponseTestBinarySearch oSearch = (ResponseTestBinarySearch)oOther;
            if (AdvancedBinarySearch != oSearch.AdvancedBinarySearch)
                return false;
            // LR time is compared by its current value, not by its formula text.
            if (LRTime.CurrentValue != oSearch.LRTime.CurrentValue)
                return false;
            return true;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);
            // Pulse duration must be greater than zero, because MakeAction's StepDuration is taken
            // from it.
            ValidateParameterGTZero(oResult, m_oPulseDuration.CurrentValue, m_oPulseDuration.Name);
        }


        internal override void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
            base.ValidateSenseParams(oResult, dTotalSense);
            // pulse duration
            ValidateSenseParam(oResult, dTotalSense, this.PulseDuration);

            // Check required delta time only if varying
            if (DeltaTime.CurrentValueInSeconds > 0)
                ValidateSenseParam(oResult, dTotalSense, this.DeltaTime);

            // This runs after the per-parameter sense checks. A zero delta time skips its own
            // sense check but still reaches this ramp check.
            ValidateMultipointRamp(oResult);
        }
    }
}
