/*
 * Supplies the frequency-based method rules, with IsUnder false. The constructor picks LRAMPF for
 * pickup and, for every other method type, TIMEF or FRRMPT depending on the parent element, then
 * seeds timed tests with default points. DefaultSense and AllowedSenses derive the sense from
 * Method, RawTest and the element type, and the base RawTest setter applies them when the
 * constructor assigns the test. Function and tolerance kinds are frequency.
 */
namespace Obsaro.F6.Model.Wizard
{
    public class WizOfMethodInfo : WizMethodInfoBase
    {
        public WizOfMethodInfo() : base() { }

        public WizOfMethodInfo(EWizMethodType eMethod, WizOfGroup oParentGroup, WizOfElement oParentElement)
            : base(eMethod, oParentGroup, oParentElement)
        {
            // Any non-pickup method takes this branch, not only Timed. It gets TIMEF when there is
            // no element or the element is DefiniteTime, and FRRMPT otherwise.
            RawTest = eMethod == EWizMethodType.Pickup ? EWizardTest.LRAMPF :
                            (oParentElement == null || oParentElement.ElementType == EWizElementType.DefiniteTime) ? EWizardTest.TIMEF : EWizardTest.FRRMPT;

            FaultPhases = DefaultFaultPhases;

            if (Method == EWizMethodType.Timed)
            {
                switch (RawTest)
                {
                    case EWizardTest.FRRMPT:
                    case EWizardTest.TIMEF:
                        // Both single-point timed tests start at 1.2.
                        TestPoints.Add(new WizTestPoint() { Value = 1.2 });
                        break;
                    case EWizardTest.TFRPLT:
                        // i takes the values 1 and 2, giving points at 1.1 and 1.2.
                        for (int i = 1; i < 3; i++)
                        {
                            TestPoints.Add(new WizTestPoint() { Value = 1d + (0.1 * (double)i) });
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Static lists of RawTest values grouped by method. LRAMPF, TIMEF and FRRMPT, the
        /// constructor's picks, each appear in one of them.
        /// </summary>
        public static EWizardTest[] AllowedPickupTests = new EWizardTest[] { EWizardTest.LRAMPF, EWizardTest.CREEPF };
        public static EWizardTest[] AllowedTimingTests = new EWizardTest[] { EWizardTest.TFRPLT, EWizardTest.TIMEF, EWizardTest.FRRMPT };

        public override EFunctionType FunctionType
        {
            get { return EFunctionType.Frequency; }
        }

        public override EWizSense DefaultSense
        {
            get
            {
                // Start when a pickup uses anything but LRAMPF, when a timed method uses FRRMPT,
                // or when LRAMPF runs on a DefiniteTime element; Trip otherwise. Example: LRAMPF
                // on a non-DefiniteTime element gives Trip, and on a DefiniteTime element it gives
                // Start.
                return (Method == EWizMethodType.Pickup && RawTest != EWizardTest.LRAMPF) ||
                        (Method == EWizMethodType.Timed && RawTest == EWizardTest.FRRMPT) ||
                        (ParentElement != null && ParentElement.ElementType == EWizElementType.DefiniteTime && RawTest == EWizardTest.LRAMPF) ?
                        EWizSense.Start : EWizSense.Trip;
            }
        }

        public override bool IsUnder
        {
            get { return false; }
        }

        public override EWizAllowedSenses AllowedSenses
        {
            get
            {
                // For Pickup, CREEPF has no sense, LRAMPF on a DefiniteTime element is fixed to
                // Start, and every other case is a choice.
                if (Method == EWizMethodType.Pickup) //Pickup vs Timing
                {
                    if (RawTest == EWizardTest.CREEPF)
                    {
                        return EWizAllowedSenses.NotApplicable;
                    }
                    else if (ParentElement != null && ParentElement.ElementType == EWizElementType.DefiniteTime &&
                        RawTest == EWizardTest.LRAMPF)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    return EWizAllowedSenses.Choice;
                }
                else
                {
                    // A non-pickup method with no parent element is always fixed. On a
                    // DefiniteTime element only TFRPLT is fixed, so TIMEF there stays a choice.
                    if (ParentElement == null)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement.ElementType == EWizElementType.DefiniteTime &&
                        RawTest == EWizardTest.TFRPLT)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    return EWizAllowedSenses.Choice;
                }
            }
        }

        public override EWizTolerance ToleranceType
        {
            get { return EWizTolerance.Frequency; }
        }
    }
}
