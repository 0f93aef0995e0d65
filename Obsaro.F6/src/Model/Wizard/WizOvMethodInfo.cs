/*
 * Supplies the overvoltage method rules, with IsUnder false. It picks BSRHOV for pickup and, for
 * any other method type, TIMEV or TOVPLT depending on the parent element, then seeds timed tests
 * with values above 1. DefaultSense is Trip except for pickup tests other than INDPUV. The pickup
 * part of AllowedSenses follows WizOcMethodInfo's pickup rules, using the voltage test names.
 * Function and tolerance kinds are voltage.
 */
namespace Obsaro.F6.Model.Wizard
{
    public class WizOvMethodInfo : WizVoltageMethodInfoBase
    {
        public WizOvMethodInfo() : base() { }

        public WizOvMethodInfo(EWizMethodType eMethod, WizOvGroup oParentGroup, WizOvElement oParentElement)
            : base(eMethod, oParentGroup, oParentElement)
        {
            // Any non-pickup method gets TIMEV when there is no element or the element is
            // DefiniteTime, and TOVPLT otherwise. So TIMEV's else branch below covers only the
            // no-element case.
            RawTest = eMethod == EWizMethodType.Pickup ? EWizardTest.BSRHOV :
                                (oParentElement == null || oParentElement.ElementType == EWizElementType.DefiniteTime) ?
                                    EWizardTest.TIMEV :
                                    EWizardTest.TOVPLT;

            FaultPhases = DefaultFaultPhases;

            if (Method == EWizMethodType.Timed)
            {
                switch (RawTest)
                {
                    case EWizardTest.TIMEV:
                        // A DefiniteTime element starts at 1.05, and a missing element starts at
                        // 1.2.
                        if (oParentElement != null && oParentElement.ElementType == EWizElementType.DefiniteTime)
                        {
                            TestPoints.Add(new WizTestPoint() { Value = 1.05 });
                        }
                        else
                        {
                            TestPoints.Add(new WizTestPoint() { Value = 1.2 });
                        }
                        break;
                    case EWizardTest.TOVPLT:
                        // TOVPLT starts with three rising points: 1.05, 1.1 and 1.15.
                        double[] date = { 1.05, 1.1, 1.15 };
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
                // Example: Timed TIMEV gives Trip, Pickup BSRHOV gives Start, and Pickup INDPUV
                // gives Trip.
                return (Method != EWizMethodType.Pickup) ||
                        (RawTest == EWizardTest.INDPUV) ?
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
