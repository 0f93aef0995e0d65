/*
 * Supplies the underfrequency method rules, with IsUnder true. It chooses tests the same way as
 * WizOfMethodInfo: LRAMPF for pickup, and TIMEF or FRRMPT for every other method type. Timed tests
 * are seeded with one point at 0.8. Unlike WizOfMethodInfo, DefaultSense has no Start case for
 * LRAMPF on a DefiniteTime element, and AllowedSenses fixes FRRMPT as well as TFRPLT there.
 * Function and tolerance kinds are frequency.
 */
namespace Obsaro.F6.Model.Wizard
{
    public class WizUfMethodInfo : WizMethodInfoBase
    {
        public WizUfMethodInfo() : base() { }

        public WizUfMethodInfo(EWizMethodType eMethod, WizUfGroup oParentGroup, WizUfElement oParentElement)
            : base(eMethod, oParentGroup, oParentElement)
        {
            RawTest = eMethod == EWizMethodType.Pickup ? EWizardTest.LRAMPF :
                            (oParentElement == null || oParentElement.ElementType == EWizElementType.DefiniteTime) ? EWizardTest.TIMEF : EWizardTest.FRRMPT;

            FaultPhases = DefaultFaultPhases;

            if (Method == EWizMethodType.Timed)
            {
                // Every timed case here, TFRPLT included, adds a single point at 0.8.
                switch (RawTest)
                {
                    case EWizardTest.FRRMPT:
                    case EWizardTest.TIMEF:
                        TestPoints.Add(new WizTestPoint() { Value = 0.8 });
                        break;
                    case EWizardTest.TFRPLT:
                        TestPoints.Add(new WizTestPoint() { Value = 0.8 });
                        break;
                    default:
                        break;
                }
            }
        }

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
                // Start only for a pickup other than LRAMPF or a timed FRRMPT. Example: Pickup
                // CREEPF gives Start, Timed TIMEF gives Trip, and Pickup LRAMPF gives Trip on any
                // element.
                return (Method == EWizMethodType.Pickup && RawTest != EWizardTest.LRAMPF) ||
                        (Method == EWizMethodType.Timed && RawTest == EWizardTest.FRRMPT) ?
                        EWizSense.Start : EWizSense.Trip;
            }
        }

        public override bool IsUnder
        {
            get { return true; }
        }

        public override EWizAllowedSenses AllowedSenses
        {
            get
            {
                // For Pickup, CREEPF has no sense, and LRAMPF on a DefiniteTime element is fixed,
                // so CheckSense forces it to Trip there.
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
                    // With no element the sense is fixed. On a DefiniteTime element both TFRPLT
                    // and FRRMPT are fixed, while TIMEF stays a choice.
                    if (ParentElement == null)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement.ElementType == EWizElementType.DefiniteTime)
                    {
                        if (RawTest == EWizardTest.TFRPLT || RawTest == EWizardTest.FRRMPT)
                        {
                            return EWizAllowedSenses.Fixed;
                        }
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
