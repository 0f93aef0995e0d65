/*
 * Supplies the undervoltage method rules, with IsUnder true. It chooses tests the same way as
 * WizOvMethodInfo: BSRHOV for pickup, and TIMEV or TOVPLT otherwise. Timed tests are seeded with
 * values below 1 instead of above. DefaultSense and AllowedSenses match WizOvMethodInfo's rules
 * test for test, so the two classes differ in IsUnder, their parent types and the seeded points.
 * Function and tolerance kinds are voltage.
 */
namespace Obsaro.F6.Model.Wizard
{
    public class WizUvMethodInfo : WizVoltageMethodInfoBase
    {
        public WizUvMethodInfo() : base() { }

        public WizUvMethodInfo(EWizMethodType eMethod, WizUvGroup oParentGroup, WizUvElement oParentElement)
            : base(eMethod, oParentGroup, oParentElement)
        {
            // Any non-pickup method gets TIMEV when there is no element or the element is
            // DefiniteTime, and TOVPLT otherwise.
            RawTest = eMethod == EWizMethodType.Pickup ? EWizardTest.BSRHOV :
                                (oParentElement == null || oParentElement.ElementType == EWizElementType.DefiniteTime) ?
                                    EWizardTest.TIMEV :
                                    EWizardTest.TOVPLT;

            FaultPhases = DefaultFaultPhases;

            // Method was already set by the base constructor, so this check sees the value passed
            // in.
            if (Method == EWizMethodType.Timed)
            {
                switch (RawTest)
                {
                    case EWizardTest.TIMEV:
                        // A Definite element gets 0.95. A null parent element gets 0.8, as far
                        // below pickup as the overvoltage class's 1.2 is above it.
                        if (oParentElement != null && oParentElement.ElementType == EWizElementType.DefiniteTime)
                        {
                            TestPoints.Add(new WizTestPoint() { Value = 0.95 });
                        }
                        else
                        {
                            TestPoints.Add(new WizTestPoint() { Value = 0.8 });
                        }
                        break;
                    case EWizardTest.TOVPLT:
                        // TOVPLT starts with three falling points: 0.95, 0.9 and 0.85.
                        double[] date = { 0.95, 0.9, 0.85 };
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
        /// Static lists of RawTest values grouped by method. BSRHOV, TIMEV and TOVPLT, the
        /// constructor's picks, each appear in one of them.
        /// </summary>
        public static EWizardTest[] AllowedPickupTests = new EWizardTest[] { EWizardTest.BSRHOV, EWizardTest.LRAMPV, EWizardTest.PRAMPV, EWizardTest.INDPUV, EWizardTest.CREEPV };
        public static EWizardTest[] AllowedTimingTests = new EWizardTest[] { EWizardTest.TOVPLT, EWizardTest.TIMEV };

        public override EFunctionType FunctionType
        {
            get { return EFunctionType.Voltage; }
        }

        public override EWizSense DefaultSense
        {
            get
            {
                // Example: Pickup BSRHOV gives Start, Pickup INDPUV gives Trip, and every timed
                // test gives Trip.
                return (Method != EWizMethodType.Pickup) ||
                        (RawTest == EWizardTest.INDPUV) ?
                        EWizSense.Trip : EWizSense.Start;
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
                // For Pickup, CREEPV has no sense and INDPUV is fixed to Trip. BSRHOV and the two
                // ramp tests are fixed to Start only on a DefiniteTime element, and every other
                // case is a choice.
                if (Method == EWizMethodType.Pickup) //Pickup vs Timing
                {
                    if (RawTest == EWizardTest.CREEPV)
                    {
                        return EWizAllowedSenses.NotApplicable;
                    }
                    else if (RawTest == EWizardTest.INDPUV)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement != null && ParentElement.ElementType == EWizElementType.DefiniteTime)
                    {
                        if (RawTest == EWizardTest.LRAMPV || RawTest == EWizardTest.PRAMPV || RawTest == EWizardTest.BSRHOV)
                        {
                            return EWizAllowedSenses.Fixed;
                        }
                    }
                    return EWizAllowedSenses.Choice;
                }
                else
                {
                    // Outside pickup, a null parent element fixes the sense. On a DefiniteTime
                    // element only TOVPLT is fixed, so TIMEV there stays a choice.
                    if (ParentElement == null)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    else if (ParentElement.ElementType == EWizElementType.DefiniteTime &&
                        RawTest == EWizardTest.TOVPLT)
                    {
                        return EWizAllowedSenses.Fixed;
                    }
                    return EWizAllowedSenses.Choice;
                }
            }
        }

        public override EWizTolerance ToleranceType
        {
            get { return EWizTolerance.Voltage; }
        }
    }
}
