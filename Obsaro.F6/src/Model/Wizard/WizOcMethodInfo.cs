/*
 * Supplies the current-based method rules. It picks the starting RawTest for each method type,
 * seeds timed tests with default points, and decides the default sense and whether it may be
 * changed, from Method, RawTest and the parent element's type. The body runs after the base
 * constructor has set Method and both parents, so SetTestType and the sense properties can read
 * them. Assigning RawTest then runs the base's sense check and point trimming. IsUnder is false,
 * and tolerances resolve as current tolerances.
 */
namespace Obsaro.F6.Model.Wizard
{
    public class WizOcMethodInfo : WizMethodInfoBase
    {
        public WizOcMethodInfo() : base() { }

        public WizOcMethodInfo(EWizMethodType eMethod, WizOcGroup oParentGroup, WizOcElement oParentElement)
            : base(eMethod, oParentGroup, oParentElement)
        {
            // RawTest is assigned through its setter while TestPoints is still empty, so
            // AdjustTestPoints has nothing to trim and the points added below stay.
            SetTestType(eMethod, oParentElement);

            FaultPhases = DefaultFaultPhases;

            // Timed tests are seeded once: TIMEI gets one point at 2, and TOCPLT gets three points
            // at 2, 5 and 10. Other tests start with none.
            if (Method == EWizMethodType.Timed)
            {
                switch (RawTest)
                {
                    case EWizardTest.TIMEI:
                        TestPoints.Add(new WizTestPoint() { Value = 2 });
                        break;
                    case EWizardTest.TOCPLT:
                        int[] date = { 2, 5, 10 };
                        for (int i = 0; i < 3; i++)
                        {
                            TestPoints.Add(new WizTestPoint() { Value = date[i] });
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Static lists of RawTest values grouped by method. The default that SetTestType picks for
        /// each method type is in the matching list.
        /// </summary>
        public static EWizardTest[] AllowedPickupTests = new EWizardTest[] { EWizardTest.BSRHOI, EWizardTest.LRAMPI, EWizardTest.PRAMPI, EWizardTest.INDPUI, EWizardTest.CREEPI };
        public static EWizardTest[] AllowedTimingTests = new EWizardTest[] { EWizardTest.TOCPLT, EWizardTest.TIMEI };
        public static EWizardTest[] AllowedDirectionalTest = new EWizardTest[] { EWizardTest.MAXTAI, EWizardTest.SSIM };
        public static EWizardTest[] AllowedFunctionalTest = new EWizardTest[] { EWizardTest.SSIM };

        public override EFunctionType FunctionType
        {
            get { return EFunctionType.Current; }
        }

        public override EWizSense DefaultSense
        {
            get
            {
                // Trip for every method other than Pickup and Directional, and for INDPUI or SSIM;
                // Start otherwise. Example: Pickup with BSRHOI gives Start, Directional with
                // MAXTAI gives Start, and Directional with SSIM gives Trip.
                return (Method != EWizMethodType.Pickup && Method != EWizMethodType.Directional) ||
                        (RawTest == EWizardTest.INDPUI) ||
                        (RawTest == EWizardTest.SSIM) ?
                        EWizSense.Trip : EWizSense.Start;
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
                // For Pickup, CREEPI has no sense and INDPUI is fixed. BSRHOI and the two ramp
                // tests are fixed only on a DefiniteTime element, and every other case is a
                // choice.
                if (Method == EWizMethodType.Pickup) //Pickup vs Timing
                {
                    if (RawTest == EWizardTest.CREEPI)
                    {
                        return EWizAllowedSenses.NotApplicable;
                    }
                    else if (RawTest == EWizardTest.INDPUI)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement != null && ParentElement.ElementType == EWizElementType.DefiniteTime)
                    {
                        if (RawTest == EWizardTest.LRAMPI || RawTest == EWizardTest.PRAMPI || RawTest == EWizardTest.BSRHOI)
                        {
                            return EWizAllowedSenses.Fixed;
                        }
                    }
                    return EWizAllowedSenses.Choice;
                }
                else
                {
                    // These checks run in order, so the Directional and FunctionalOperation cases
                    // are settled before the parent element is read, and a null parent element
                    // fixes the sense. Example: Timed TIMEI on a DefiniteTime element falls
                    // through to Choice, while TOCPLT on the same element is Fixed.
                    if (Method == EWizMethodType.Directional && RawTest == EWizardTest.MAXTAI)
                    {
                        return EWizAllowedSenses.Choice;
                    }
                    else if (Method == EWizMethodType.Directional && RawTest == EWizardTest.SSIM)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (Method == EWizMethodType.FunctionalOperation)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement == null)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement.ElementType == EWizElementType.DefiniteTime &&
                        RawTest == EWizardTest.TOCPLT)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    return EWizAllowedSenses.Choice;
                }
            }
        }

        public override EWizTolerance ToleranceType
        {
            get { return EWizTolerance.Current; }
        }

        private void SetTestType(EWizMethodType eMethod, WizOcElement oParentElement)
        {
            // A method value not listed here leaves RawTest unset, so the setter's checks never
            // run for it.
            switch (eMethod)
            {
                case EWizMethodType.Pickup:
                    RawTest = EWizardTest.BSRHOI;
                    break;
                case EWizMethodType.Timed:
                    // No element or a DefiniteTime element gets the single-point TIMEI; any other
                    // element type gets the three-point TOCPLT.
                    RawTest = (oParentElement == null || oParentElement.ElementType == EWizElementType.DefiniteTime) ? EWizardTest.TIMEI : EWizardTest.TOCPLT;
                    break;
                case EWizMethodType.Directional:
                    RawTest = EWizardTest.MAXTAI;
                    break;
                case EWizMethodType.FunctionalOperation:
                    RawTest = EWizardTest.SSIM;
                    break;
                default:
                    break;
            }
        }
    }
}
