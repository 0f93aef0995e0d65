/*
 * Holds the settings of one test method tied to a wizard group and element: method type, sense,
 * sense input, fault phases, test points and the raw test. Assigning RawTest runs CheckSense and
 * then AdjustTestPoints, so Sense is brought in line with the subclass's AllowedSenses and
 * DefaultSense, and a single-point timed test keeps at most one point. Subclasses supply the sense
 * rules, the tolerance kind and the function type. GetTolerance combines the tolerance kind with
 * the parent element's local tolerances or the model defaults. Fault phases are filtered through
 * ParentGroup and shown with the session's phase symbols.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;

namespace Obsaro.F6.Model.Wizard
{
    public abstract class WizMethodInfoBase
    {
        public bool UseMultipleOfSetting { get; set; }

        public string Label { get; set; }

        public string Comment { get; set; }

        public string SenseInput { get; set; }

        public EWizSense Sense { get; set; }

        public EWizMethodType Method { get; set; }

        public EWizFaultPhase[] FaultPhases { get; set; }

        public EWiredInput SenseType { get; set; }

        public List<WizTestPoint> TestPoints { get; set; }

        [XmlElement("RawTest")]
        public EWizardTest XML_RawTest
        {
            get { return m_eRawTest; }
            set { m_eRawTest = value; }
        }

        [XmlIgnore]
        public EWizardTest RawTest
        {
            get { return m_eRawTest; }
            // Order matters here. CheckSense must see the new test, because the subclasses'
            // DefaultSense and AllowedSenses read RawTest, and AdjustTestPoints reads the field
            // that was just written.
            set
            {
                m_eRawTest = value;
                CheckSense();
                AdjustTestPoints();
            }
        }

        /// <summary>
        /// Not serialized and settable only inside the assembly. The full constructor sets it and
        /// the parameterless one leaves it null, yet SelectedFaultPhases calls into it without a
        /// check.
        /// </summary>
        [XmlIgnore]
        public WizGroupBase ParentGroup { get; internal set; }

        [XmlIgnore]
        public WizElementBase ParentElement { get; internal set; }

        /// <summary>
        /// Every subclass constructor assigns this same array to FaultPhases, so writing into one
        /// instance's FaultPhases array changes it for all of them and for this field.
        /// </summary>
        public static EWizFaultPhase[] DefaultFaultPhases = new EWizFaultPhase[] { EWizFaultPhase.A, EWizFaultPhase.B, EWizFaultPhase.C, EWizFaultPhase.N };

        private EWizardTest m_eRawTest;

        /// <summary>
        /// Gives XmlSerializer the parameterless constructor it needs. Only TestPoints is created
        /// here, so FaultPhases stays null and both parents stay unset until something fills them.
        /// </summary>
        public WizMethodInfoBase()
        {
            TestPoints = new List<WizTestPoint>();
        }

        public WizMethodInfoBase(EWizMethodType eMethod, WizGroupBase oParentGroup, WizElementBase oParentElement)
            : this()
        {
            ParentGroup = oParentGroup;
            ParentElement = oParentElement;

            Method = eMethod;
            // DefaultSense is read before any subclass constructor has assigned RawTest, so it
            // sees the field's default value. A later RawTest assignment replaces this sense only
            // when CheckSense resets it: for Fixed, for NotApplicable, or for Choice when Sense is
            // Undefined.
            Sense = DefaultSense;

            SenseInput = eMethod == EWizMethodType.Pickup ? "LN2" : "LN1";

            Comment = Label = "";

            SenseType = EWiredInput.Contact;

            UseMultipleOfSetting = true;
        }

        public EWizFaultPhase[] SelectedFaultPhases
        {
            // Keeps the order of FaultPhases and drops each phase the parent group rejects. Both
            // FaultPhases and ParentGroup must be set. Example: FaultPhases {A, B, C, N} with a
            // group that rejects N gives {A, B, C}.
            get
            {
                List<EWizFaultPhase> oFaultPhases = new List<EWizFaultPhase>();

                foreach (EWizFaultPhase ePhase in FaultPhases)
                {
                    if (ParentGroup.IsFaultPhaseAllowed(ePhase))
                        oFaultPhases.Add(ePhase);
                }

                return oFaultPhases.ToArray();
            }
        }

        public string SelectedFaultPhasesAsString
        {
            get
            {
                //Allow older templates that might not have this info to at least work for now.
                if (FaultPhases == null || FaultPhases.Length < 1)
                    return "<$Select phases";

                bool isFirst = true;
                StringBuilder oBuilder = new StringBuilder();

                SessionF6Preferences oPrefs = TestPlanBase.SessionF6Preferences;

                // Builds a comma-separated list. Multi-phase values join their symbols with no
                // separator, and neutral is always a literal N rather than a preference symbol.
                // Example: selected {A, BC, CN} with symbols a, b, c gives "a,bc,cN". Reading
                // SelectedFaultPhases depends on the null and empty check above, because that
                // property enumerates FaultPhases unchecked.
                foreach (EWizFaultPhase ePhase in SelectedFaultPhases)
                {
                    if (!isFirst)
                        oBuilder.Append(',');

                    switch (ePhase)
                    {
                        case EWizFaultPhase.A:
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            break;
                        case EWizFaultPhase.B:
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            break;
                        case EWizFaultPhase.C:
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            break;
                        case EWizFaultPhase.N:
                            oBuilder.Append('N');
                            break;
                        case EWizFaultPhase.AB:
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            break;
                        case EWizFaultPhase.BC:
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            break;
                        case EWizFaultPhase.CA:
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            break;
                        case EWizFaultPhase.ABC:
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            break;
                        case EWizFaultPhase.ACB:
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            break;
                        case EWizFaultPhase.AN:
                            oBuilder.Append(oPrefs.PhaseSymbol_A);
                            oBuilder.Append('N');
                            break;
                        case EWizFaultPhase.BN:
                            oBuilder.Append(oPrefs.PhaseSymbol_B);
                            oBuilder.Append('N');
                            break;
                        case EWizFaultPhase.CN:
                            oBuilder.Append(oPrefs.PhaseSymbol_C);
                            oBuilder.Append('N');
                            break;
                    }
                    isFirst = false;
                }

                // If the group allows none of the phases, the result is an empty string, not the
                // placeholder.
                return oBuilder.ToString();
            }
        }

        public abstract EWizSense DefaultSense { get; }

        public abstract EWizAllowedSenses AllowedSenses { get; }

        public abstract EWizTolerance ToleranceType { get; }

        /// <summary>
        /// Chooses by Method. Timed takes the time tolerance and Pickup takes the measurement
        /// tolerance from the resolved tolerance info, Directional takes the angle tolerance, and
        /// any other method, such as FunctionalOperation, yields null. GetToleranceInfo runs for
        /// every method, even when only the angle tolerance is returned.
        /// </summary>
        public WizToleranceElement GetTolerance(WizardModel oModel)
        {
            WizToleranceInfo oToleranceInfo = GetToleranceInfo(oModel);

            return (Method == EWizMethodType.Timed ? oToleranceInfo.TimeTolerance :
                        (Method == EWizMethodType.Pickup ? oToleranceInfo.MeasurementTolerance :
                            (Method == EWizMethodType.Directional ? GetAngleTolerance(oModel) : null)));
        }

        public WizToleranceInfo GetToleranceInfo(WizardModel oModel)
        {
            // The parent element's local tolerance info takes priority. With no parent element, or
            // with a null local value, the model's default for this subclass's ToleranceType is
            // used.
            WizToleranceInfo oToleranceInfo = ParentElement == null ? null : ParentElement.LocalToleranceInfo;

            if (oToleranceInfo == null)
                oToleranceInfo = oModel.DefaultTolerances.GetDefaultTolerance(ToleranceType);

            return oToleranceInfo;
        }

        public WizToleranceElement GetAngleTolerance(WizardModel oModel)
        {
            // Uses the same fallback as GetToleranceInfo but ignores ToleranceType. A null parent
            // element or a null local angle tolerance falls back to the model's AngleTolerance.
            WizToleranceElement oTolerance = ParentElement == null ? null : ParentElement.LocalAngleTolerance;

            if (oTolerance == null)
                oTolerance = oModel.DefaultTolerances.AngleTolerance;

            return oTolerance;
        }

        public abstract EFunctionType FunctionType { get; }

        public abstract bool IsUnder { get; }

        protected void CheckSense()
        {
            // Fixed always overwrites Sense with the default. Choice keeps the current pick and
            // only fills an Undefined sense. NotApplicable clears Sense to Undefined, and any
            // other value leaves it alone. Example: switching to a test with NotApplicable leaves
            // Undefined, so switching back to a Choice test restores DefaultSense.
            switch (AllowedSenses)
            {
                case EWizAllowedSenses.Fixed:
                    Sense = DefaultSense;
                    break;
                case EWizAllowedSenses.Choice:
                    if (Sense == EWizSense.Undefined)
                    {
                        Sense = DefaultSense;
                    }
                    break;
                case EWizAllowedSenses.NotApplicable:
                    Sense = EWizSense.Undefined;
                    break;
                default:
                    break;
            }
        }

        protected void AdjustTestPoints()
        {
            // Only timed methods are changed. NONE empties the list, and TIMEI and TIMEV keep only
            // the first point, so three points become one through RemoveRange(1, 2). Every other
            // test keeps its points.
            if (Method == EWizMethodType.Timed)
            {
                switch (m_eRawTest)
                {
                    case EWizardTest.NONE:
                        TestPoints.Clear();
                        break;
                    case EWizardTest.TIMEI:
                    case EWizardTest.TIMEV:
                        if (TestPoints.Count > 1)
                        {
                            TestPoints.RemoveRange(1, TestPoints.Count - 1);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
