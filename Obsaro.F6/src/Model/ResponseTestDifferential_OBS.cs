/*
 * Holds a differential test run by binary search. Each test point carries a preset amplitude, and
 * the action amplitude is that preset times the offset percentage. The X and Y axis formulas are
 * read in a private Differential formula context, and CalculateFormula loads that context's
 * preset, action and tap holders before each read. FindPoint uses this to solve for the preset and
 * action pair that lands on a given X and Y. UpdateActionType resets the axis formulas and symbols
 * to current or voltage naming. ConfigureAction builds the state message without calling the base,
 * then applies the inherited advanced search settings.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.F6.Validation;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class ResponseTestDifferential_OBS : ResponseTestBinarySearch
    {
        public override GenericResponseTest ParentTest
        {
            set
            {
                // The base setter runs first so that ParentTest is available. UpdateProperty then
                // swaps the reset duration holder for the parent's one.
                base.ParentTest = value;
                FormulaContextSupport.UpdateProperty<FormulaHolderTime>(ref m_oResetDuration,
                               this.ParentTest.ResetDuration, m_oContext);
                // Count - 1 is the slot this class's constructor filled last with
                // m_oResetDuration. Both parallel lists are pointed at the new holder, and the
                // null name registered there is replaced with the property name.
                m_cActionParameters[m_cActionParameters.Count - 1] = m_oResetDuration;
                m_cActionParameterPropertyNames[m_cActionParameters.Count - 1] = "ResetDuration";
            }
        }

        protected override void UpdateActionType()
        {
            // This runs after the base, so these names and formulas win over anything the base
            // set.
            base.UpdateActionType();
            m_oLimitValue.Name = SR.Action_LimitValue(SR.Action);
            m_oOffsetValue.Name = SR.Action_ActionOffset;
            m_oOffsetValue.Units = SR.Units_PercentPreset_SYMBOL;
            bool bCurrent = m_eActionType == EActionType.Current;
            // This overwrites XAxisFormula and YAxisFormula with the defaults for the action type,
            // so any change of action type discards custom axis formulas. Current uses Ip and Ia,
            // any other type Vp and Va, and the preset and action holder symbols are renamed to
            // match so that the default formulas name those holders.
            m_oXAxisHolder.Formula = bCurrent ? "Ip" : "Vp";
            m_oYAxisHolder.Formula = bCurrent ? "Ia" : "Va";
            m_oIpHolder.Symbol = bCurrent ? "Ip" : "Vp";
            m_oIaHolder.Symbol = bCurrent ? "Ia" : "Va";
        }

        [XmlIgnore]
        public override EFunctionType CharacteristicType
        {
            // Fixed to Differential whatever the action type. XmlIgnore keeps it out of the XML.
            get { return EFunctionType.Differential; }
        }


        #region fields

        private String m_sFormulaLabel = String.Empty;
        protected FormulaOwnerCollection<TestPoint> m_cTestPoints = new FormulaOwnerCollection<TestPoint>();
        protected FormulaHolder<double> m_oPresetTap = new FormulaHolder<double>();
        protected FormulaHolder<double> m_oActionTap = new FormulaHolder<double>();
        /// <summary>
        /// This private context is shared by the six holders below and is separate from the test's
        /// context set in SetContext.
        /// </summary>
        private FormulaContext m_oDifferentialContext = new FormulaContext("Differential");
        /// <summary>
        /// The Ip and Ia holders take the preset and action inputs, and Tp and Ta take the taps.
        /// Their symbols are the names the axis formulas can use.
        /// </summary>
        private FormulaHolder<double> m_oIpHolder = new FormulaHolder<double>();
        private FormulaHolder<double> m_oIaHolder = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTpHolder = new FormulaHolder<double>();
        private FormulaHolder<double> m_oTaHolder = new FormulaHolder<double>();
        private FormulaHolder<double> m_oXAxisHolder = new FormulaHolder<double>();
        private FormulaHolder<double> m_oYAxisHolder = new FormulaHolder<double>();
        #endregion

        #region construction and serialization
        public ResponseTestDifferential_OBS()
        {
            // Added after the base parameters so that it takes the last slot, which the ParentTest
            // setter replaces and names.
            AddActionParameter(m_oResetDuration, null);

            // The preset and action symbols are not set here; UpdateActionType sets them together
            // with the axis formulas.
            m_sFormulaLabel = "Preset Action";
            m_oTpHolder.Symbol = "Tp";
            m_oTaHolder.Symbol = "Ta";

            // All inputs start at zero, so reading an axis formula before CalculateFormula gives
            // its value at zero preset, action and taps.
            m_oIpHolder.CurrentValue = 0.0;
            m_oIaHolder.CurrentValue = 0.0;
            m_oTpHolder.CurrentValue = 0.0;
            m_oTaHolder.CurrentValue = 0.0;

            // All six holders share m_oDifferentialContext, so values written to the Ip, Ia, Tp
            // and Ta holders are visible to the X and Y axis formulas.
            m_oIpHolder.SetContext(m_oDifferentialContext);
            m_oIaHolder.SetContext(m_oDifferentialContext);
            m_oTpHolder.SetContext(m_oDifferentialContext);
            m_oTaHolder.SetContext(m_oDifferentialContext);
            m_oXAxisHolder.SetContext(m_oDifferentialContext);
            m_oYAxisHolder.SetContext(m_oDifferentialContext);
        }

        [XmlElement("preset-tap")]
        public FormulaHolder<double> PresetTap
        {
            get { return m_oPresetTap; }
            set { m_oPresetTap.CopyFrom(value); }
        }

        [XmlElement("action-tap")]
        public FormulaHolder<double> ActionTap
        {
            get { return m_oActionTap; }
            set { m_oActionTap.CopyFrom(value); }
        }

        [XmlAttribute("x-axis-formula")]
        public String XAxisFormula
        {
            // The axis formulas live in the holders themselves, so serialization reads and writes
            // the formula text that is evaluated.
            get { return m_oXAxisHolder.Formula; }
            set { m_oXAxisHolder.Formula = value; }
        }

        [XmlAttribute("y-axis-formula")]
        public String YAxisFormula
        {
            get { return m_oYAxisHolder.Formula; }
            set { m_oYAxisHolder.Formula = value; }
        }

        [XmlAttribute("formula-description")]
        public String FormulaLabel
        {
            get { return m_sFormulaLabel; }
            set { m_sFormulaLabel = value; }
        }

        [XmlArray("test-points"), XmlArrayItem("test-point")]
        public FormulaOwnerCollection<TestPoint> TestPoints
        {
            // There is no setter: XmlSerializer adds deserialized points to this existing
            // collection, which also backs NumProtocolPoints and MultipleTestPoints.
            get { return m_cTestPoints; }
        }

        #endregion

        public override int NumProtocolPoints
        {
            get { return m_cTestPoints.Count; }
        }

        [XmlIgnore]
        public override FormulaOwnerCollection<TestPoint> MultipleTestPoints
        {
            get { return m_cTestPoints; }
        }

        [XmlIgnore]
        public FormulaHolder<double> XAxisHolder
        {
            get { return m_oXAxisHolder; }
        }

        [XmlIgnore]
        public FormulaHolder<double> YAxisHolder
        {
            get { return m_oYAxisHolder; }
        }

        public override ETestMode TestMode
        {
            get { return ETestMode.BinarySearch; }
        }

        // ResponseTestBase overrides

        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // ixPoint must be a valid index into TestPoints.
            return m_cTestPoints[ixPoint].Expected;
        }

        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            // Starts from the largest fixed amplitude and raises it only for a source whose
            // amplitude varies.
            double dAmplitude = MaxFixedAmplitudeForSource(ixSource);
            if (IsAmplitudeVaryingSource(ixSource))
            {
                double dPointAmplitude;
                // A Preset source needs the point's preset amplitude, and any other action kind
                // needs the larger of the search limit and the action amplitude. Example: a preset
                // of 2.0 with an offset of 150 gives an action amplitude of 3.0, and with a limit
                // of 4.0 the candidate is 4.0.
                if (m_oTest.SourceInfo[ixSource].AmplitudeAction == EAmplitudeAction.Preset)
                    dPointAmplitude = m_cTestPoints[ixPoint].Value.CurrentValue;
                else
                    dPointAmplitude = Math.Max(m_oLimitValue.CurrentValue, GetActionAmplitude(ixPoint));

                if (dPointAmplitude > dAmplitude)
                    dAmplitude = dPointAmplitude;
            }
            return dAmplitude;
        }

        protected override void ConfigureAction(ProtestInputReportState oStateMsg,
            EResponseTestState eState, bool bInherit, int ixPoint)
        {
            // Both amplitudes are computed up front. In the Offset state inherit is forced false;
            // in the Action state the caller's flag is passed through.
            double dAmplitude = GetActionAmplitude(ixPoint);
            double dPresetAmplitude = m_cTestPoints[ixPoint].Value.CurrentValue;
            // The base ConfigureAction is not called. Clearing the list drops definitions from any
            // earlier call, and states other than Offset and Action leave it empty.
            oStateMsg.ActionDefinitions.Clear();
            switch (eState)
            {
                case EResponseTestState.Offset:
                    SetDifferentialAmplitude(oStateMsg, false, dAmplitude, dPresetAmplitude);
                    break;
                case EResponseTestState.Action:
                    SetDifferentialAmplitude(oStateMsg, bInherit, dAmplitude, dPresetAmplitude);
                    // In advanced mode SetupAdvancedBinarySearch below replaces this duration with
                    // ulong.MaxValue.
                    oStateMsg.Duration = 1;
                    AddAction(oStateMsg, ixPoint);
                    break;
            }
            // This is called directly because base.ConfigureAction is skipped, and it applies
            // advanced mode's LR time and unlimited duration.
            SetupAdvancedBinarySearch(oStateMsg, eState);
        }

        public override void ConfigureSource(PtDetailedSrcCfg oCfg, int ixSource)
        {
            base.ConfigureSource(oCfg, ixSource);
            // The base configuration is kept except for Preset, which is forced off for every
            // source.
            oCfg.Preset = false; // inplace, not preset
        }

        // Response-specific

        public override double GetActionAmplitude(int ixPoint)
        {
            // The offset is a percentage of the point's preset. Example: a preset of 5.0 with an
            // offset of 120 gives 5.0 × 120 / 100 = 6.0.
            return m_cTestPoints[ixPoint].Value.CurrentValue *
                m_oOffsetValue.CurrentValue / 100.0;
        }

        public double CalculateX(double dP, double dA)
        {
            // X and Y both go through CalculateFormula, so each call overwrites the shared Ip, Ia,
            // Tp and Ta holders.
            return CalculateFormula(m_oXAxisHolder, dP, dA);
        }

        public double CalculateY(double dP, double dA)
        {
            return CalculateFormula(m_oYAxisHolder, dP, dA);
        }

        /// <summary>
        /// Runs a Newton iteration in two unknowns with forward-difference derivatives of step
        /// 0.01, starting from P 1.1 and A 1.2. It returns true once both corrections are at most
        /// 1e-3, leaving dP and dA at the values from before that last correction. After 100
        /// attempts it returns false with whatever values were reached.
        /// </summary>
        public bool FindPoint(double dX, double dY, out double dP, out double dA)
        {
            int ixAttempt = 0;
            dP = 1.1; // this seems to be a reasonable starting range
            dA = 1.2;
            while (ixAttempt++ < 100)
            {
                double dUn = CalculateX(dP, dA); // iterate to find values of P and A that give the right X&Y
                double dRn = CalculateY(dP, dA);

                double dUnPlus = CalculateX(dP + 0.01, dA + 0.01); // and also find how they change with changes to P and A
                double dRnPlus = CalculateY(dP + 0.01, dA + 0.01);
                double dUnPlusP = (CalculateX(dP + 0.01, dA) - dUn) / 0.01; // dx/dp
                double dUnPlusA = (CalculateX(dP, dA + 0.01) - dUn) / 0.01; // dx/da    
                double dRnPlusP = (CalculateY(dP + 0.01, dA) - dRn) / 0.01; // dy/dp
                double dRnPlusA = (CalculateY(dP, dA + 0.01) - dRn) / 0.01; // dy/da

                // The determinant of the 2×2 Jacobian, which Cramer's rule below uses. A zero
                // determinant makes the corrections infinite or NaN, which never pass the
                // convergence test, so the loop runs to its attempt limit and returns false.
                double dDet = dUnPlusP * dRnPlusA - dUnPlusA * dRnPlusP;

                double dRight = dX - dUn; // the target value of U we are trying to get to
                double dUp = dY - dRn; // the target value of R we are trying to get to

                double dDelP = (dRnPlusA * dRight - dUnPlusA * dUp) / dDet; // the changes to P and A required
                double dDelA = (dUnPlusP * dUp - dRnPlusP * dRight) / dDet; //  (done via matrix algebra)

                if (Math.Abs(dDelP) <= 1e-3 && Math.Abs(dDelA) <= 1e-3) // convergence reached
                    return true;
                dP += dDelP;
                dA += dDelA;
            }
            return false; // failed to converge
        }

        private double CalculateFormula(FormulaHolder<double> oHolder, double dP, double dA)
        {
            // Loads the candidates and both taps into the shared context before reading oHolder,
            // so the formula result reflects these inputs. The values stay in the holders after
            // the call.
            m_oIpHolder.CurrentValue = dP;
            m_oIaHolder.CurrentValue = dA;
            m_oTpHolder.CurrentValue = m_oPresetTap.CurrentValue;
            m_oTaHolder.CurrentValue = m_oActionTap.CurrentValue;
            return oHolder.CurrentValue;
        }

        // IFormulaOwner overrides

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // The taps and test points get the test's context, while the six formula holders keep
            // the private Differential context set in the constructor.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oPresetTap, m_oActionTap,  m_cTestPoints });
        }

        // Comparisons

        internal override bool EqualTestConditions(ResponseTestBase oOther)
        {
            if (!base.EqualTestConditions(oOther))
                return false;
            // The cast throws unless oOther is a ResponseTestDifferential_OBS. Only the taps and
            // the axis formula text are added to the base comparison.
            ResponseTestDifferential_OBS oDiff = (ResponseTestDifferential_OBS)oOther;
            if (PresetTap.CurrentValue != oDiff.PresetTap.CurrentValue)
                return false;
            if (ActionTap.CurrentValue != oDiff.ActionTap.CurrentValue)
                return false;
            if (XAxisFormula != oDiff.XAxisFormula)
                return false;
            if (YAxisFormula != oDiff.YAxisFormula)
                return false;
            return true;
        }
    }
}
