using System;
using Obsaro.F6.UI;



namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// Reference-test properties that an inverse-time element exposes to the test wizard. Each
    /// member is read-only, so the implementing element keeps ownership of the values.
    /// </summary>
    public interface IInverseTimeTestInfo
    {
        /// <summary>
        /// The time multiplier for the current inverse time element.
        /// </summary>
        ReferenceTestInfoProperty TimeCurveMultiplier { get; }

        /// <summary>
        /// This minimum trip time.
        /// </summary>
        ReferenceTestInfoProperty DefiniteMinimumTime { get; }

        /// <summary>
        /// The maximum trip time of the current element.
        /// </summary>
        ReferenceTestInfoProperty MaximumTripTime { get; }

        /// <summary>
        /// The maximum time when the current is applied before the fault to make it pick up during test.
        /// </summary>
        ReferenceTestInfoProperty MaxTimeInitialCurrent { get; }
    }

    /// <summary>
    /// Reference-test properties that a definite-time element exposes to the test wizard. They are
    /// the definite-time counterpart of IInverseTimeTestInfo.
    /// </summary>
    public interface IDefiniteTimeTestInfo
    {
        /// <summary>
        /// The time delay for the definite time element.
        /// </summary>
        ReferenceTestInfoProperty DefiniteTimeDelay { get; }

        /// <summary>
        /// The multiplier to apply to the time delay in calculating the advance time.
        /// </summary>
        ReferenceTestInfoProperty DTDelayMultiplier { get; }

        /// <summary>
        /// One additional time delay that applies to definite time protective element.
        /// </summary>
        ReferenceTestInfoProperty AdditionalTime { get; }
    }

    /// <summary>
    /// Units for a pickup value that is given relative to CT or VT ratings, voltage or current.
    /// </summary>
    public enum ECtVtPuUnits
    {
        V,
        A,
        // the names 027's wizard panels use
        VoltagePu,
        CurrentPu
    }

    public enum EValueType { Current, Voltage, Frequency, Impedance };

    /// <summary>
    /// Wizard test codes, with NONE at zero so a default-initialised field means no test. The
    /// trailing letter I, V or F on most codes selects the current, voltage or frequency variant of
    /// the same test.
    /// </summary>
    public enum EWizardTest
    {
        NONE,    
        BSRHOI,     // Binary Search Operate X
        BSRHOV,     // Binary Search Operate X
        CREEPF,     // Creep (Frequency Vs Time)
        CREEPI,     // Creep Increasing Value
        CREEPV,     // Creep Incrreasing Value
        FRRMPT,     // Frequency Ramp Timed
        INDPUI,     // Inductive Pickup Test
        INDPUV,     // Inductive Pickup Test
        LRAMPF,     // Linear Ramp (Frequency Vs Time)
        LRAMPI,     // Linear Ramp
        LRAMPV,     // Linear Ramp
        MAXTAI,     // Maximum Transient Analyzer    
        PRAMPI,     // Pulse Ramp
        PRAMPV,     // Pulse Ramp 
        SSIM,       // Steady State Simulation
        TIMEF,      // Static Timing
        TIMEI,      // Static Timing
        TIMEV,      // Static Timing
        TOCPLT,     // Time OC Plot
        TOVPLT,     // TOV Plot
        TFRPLT      // Frequency Relay Time Plot
    };

    public enum EWizElementType { InverseTime, DefiniteTime };    
    public enum EWizMethodType { Pickup, Timed, Directional, FunctionalOperation };
    public enum EWizDirQuantity { MTA, LineAngle };
    /// <summary>
    /// Each quantity type has its own units enum, and each one ends in Disabled, so a test can
    /// switch off a unit choice without using a separate flag.
    /// </summary>
    public enum EWizTestUnitsF { Hz, PU, Percent, Disabled };
    public enum EWizTestUnitsC { A, PU, Percent, Disabled };
    public enum EWizTestUnitsV { VLL, VLN, PU, Percent, Disabled };
    /// <summary>
    /// Fault phases in declaration order. IRelayFunctionInterface.ExpOpTime documents its fault
    /// index as 0 for A, 1 for B and 2 for C, which lines up with this ordering, so reordering
    /// these members could break that pairing.
    /// </summary>
    public enum EWizFaultPhase { A, B, C, AB, BC, CA, ABC, ACB, N, AN, BN, CN};
    public enum EWizSense { Start, Trip, Undefined };
    public enum EWizAllowedSenses { NotApplicable, Fixed, Choice,
        // the names 027's wizard panels use
        None = NotApplicable, Single = Fixed, Multiple = Choice };
    public enum EWizBinarySrchRampType { Pulsed, Linear };
    public enum EWizProtectionFunction { Overcurrent, Overvoltage, Undervoltage, Overfrequency, Underfrequency,
        // the names 027's wizard panels use
        OC = Overcurrent, Oc = Overcurrent, OV = Overvoltage, Ov = Overvoltage, UV = Undervoltage, Uv = Undervoltage, OF = Overfrequency, Of = Overfrequency, UF = Underfrequency, Uf = Underfrequency, F = Underfrequency, Pickup = Overvoltage, Timing = Undervoltage };
    public enum EWizGroup { Phase, NeutralGround, ResidualGround, Ground, NegSequence, Frequency,
        // the names 027's wizard panels use
        Tap, Calibration, LooProt, _27DT };
    public enum EWizDirectionalBoundary { Lead, Lag };
    /// <summary>
    /// Foward is spelled this way in the member name. Renaming it changes the name that any
    /// name-based persistence writes or reads.
    /// </summary>
    public enum EWizFunctionalDirection { None, Foward, Reverse };
    public enum EWizCloseAngleUnits { Deg, Op };
    public enum EWizTolerance { Current, Voltage, Frequency, Impedance,
        // the names 027's wizard panels use
        DefiniteTimeOvercurrent = Current, DefiniteTimeVoltage = Voltage, OvElements = Voltage, TUV = Voltage, UndervoltageOvervoltage = Voltage, VOvDefTime = Voltage, AngleDifference = Frequency, Duplicate = Frequency, TimeDelayFunctionPickup = Frequency };
    public enum EWizDirTestRegion { Op, NoOp };
    /// <summary>
    /// Source configurations, named by the generators used. V123N, for example, means three phases
    /// plus neutral.
    /// </summary>
    public enum EWizVSrcConfig { V1, V12, V123, V123N, VN, };
    public enum EWizISrcConfig { I1, I12, I123, I123N, IN, };
    /// <summary>
    /// Overcurrent tests may also use voltage sources, so this enum is a superset of the current
    /// configurations.
    /// </summary>
    public enum EWizOcSrcConfig { I1, I12, I123, I123N, IN, VI1, VI12, VI123, VI123N, VN };
    public enum EWizFreqSrcConfig { V1, V12, V123, I1, I12, I123, VI1, VI12, VI123 }
    public enum EWizNegSeqFaultType { Single, PhaseToPhase, ThreePhase, None};
    public enum EWizSrcConfigType { Voltage, Current, VoltageAndCurrent, None};
}
