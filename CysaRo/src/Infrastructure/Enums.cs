namespace Obsaro.Infrastructure
{
    /// <summary>
    /// Result of a comparison
    /// </summary>
    public enum ECompare
    {
        Newer = -1,
        Equal = 0,
        Older = 1
    } // ECompare

    /// <summary>
    /// Specifies the delimiter between numbers in a list
    /// </summary>
    public enum EDelimiter
    {
        Comma,
        Space,
        Tab,
        Semicolon,
        EqualSign
    }

    /// <summary>
    /// Phase naming convention
    /// </summary>
    public enum EPhaseNaming
    {
        ABC,
        RST,
        P048,
        P123,
        RYB,
        RWB,
        Unused,
        Combined
    } // EPhaseNaming

    /// <summary>
    /// Primary or secondary quantity
    /// </summary>	
    public enum EPriSec
    {
        Primary,
        Secondary
    } // EPriSec

    /// <summary>
    /// Travel angular or linear.
    /// </summary>	
    public enum ETravel
    {
        Linear,
        Angular
    } // ETravel

    /// <summary>
    /// Normal or Reverse rotation
    /// </summary>	
    public enum ERotation
    {
        Normal,
        Reverse,
        Unknown
    } // ERotation

    /// <summary>
    /// Line frequency
    /// </summary>
    public enum ELineFrequency
    {
        Hertz60,
        Hertz50,
        Hertz25,
        Custom
    }

    /// <summary>
    /// Time binding units
    /// </summary>
    public enum ETimeBindingUnits
    {
        Seconds,
        Milliseconds,
        Cycles,
        Microseconds,
        /// <summary>The model's own unit, seconds.</summary>
        Primary,
        // the names 027's panels use
        MilliSeconds = Milliseconds,
        Milliseconds_and_Cycles = Milliseconds,
        SecondsPreferredToMilliSeconds = Seconds,
        Seconds_and_Cycles = Seconds,
        Seconds_dHHMMSSsss_or_xxxxs = Seconds,
        FractionCycle = Cycles,
        Auto = Primary,
        CurrentPreferences = Primary,
        TimeUnitsConverterInfer = Primary,
        Full = Primary,
        SlashN = Primary,
        Unknown = Primary
    }

    /// <summary>
    /// Motion display units
    /// </summary>
    public enum ELegacyMotionUnits
    {
        English,
        Metric,
        Degrees
    }

    /// <summary>
    /// Vector display units for primary or secondary
    /// </summary>
    public enum EDisplayUnitsPriSec
    {
        Secondary,
        Primary,
        SI
    }

    /// <summary>
    /// Vector display unit for voltage
    /// </summary>
    public enum EDisplayUnitsVoltage
    {
        Volts,
        VoltsRms = Volts,
        IECVoltsPeak
    }

    /// <summary>
    /// Vector display unit for current
    /// </summary>
    public enum EDisplayUnitsCurrent
    {
        Amps,
        AmperesRms = Amps,
        IECAmperesPeak
    }

    /// <summary>
    /// Vector display unit for resistance
    /// </summary>
    public enum EDisplayUnitsResistance
    {
        Ohms
    }

    /// <summary>
    /// Vector display unit for capacitance
    /// </summary>
    public enum EDisplayUnitsCapacitance
    {
        PicoFarads
    }

    /// <summary>
    /// Vector display unit for time
    /// </summary>
    public enum EDisplayUnitsTime
    {
        Milliseconds,
        Cycles,
        Seconds,
        Samples,
        Microseconds
    }

    public enum EDisplayUnitsRotation
    {
        Degrees,
        Radians
    }

    public enum EDisplayUnitsLength
    {
        Millimeters,
        Feet,
        Inches
    }

    public enum EDisplayUnitsAngularVelocity
    {
        DegreesPerSecond,
        RadiansPerSecond
    }

    public enum EDisplayUnitsLinearVelocity
    {
        MetersPerSecond,
        MillimetersPerSecond,
        FeetPerSecond,
        InchesPerSecond
    }

    public enum EDisplayUnitsTemperature
    {
        Celsius,
        Fahrenheit,
        Kelvin,
        auto
    }

    /// <summary>
    /// Pass fail result
    /// </summary>
    public enum EPassFail
    {
        Undefined = -1,
        Unrated = 0,
        Pass = 1,
        Warning = 2,
        NotRun = 3,
        Fail = 4,
        // States that carry no rating rank below Undefined, so that a rollup (the larger value
        // wins) keeps any rated result.
        None = -2,
        NotTested = -3,
        Untested = -4,
        NotChecked = -5,
        ManualPrompt = -6,
        DidNotComplete = -7,
        UNDETERMINED = -8,
        DEFAULT = -9,
        Unknown = -10,
        NA = -11,
        NotImplemented = -12,
        Invalid = -13,
        Any = -14,
        Info = 5,
        nonPassFail = 6
    } // EPassFail

    /// <summary>
    /// Timestamp format
    /// </summary>
    public enum ETimestampFormat
    {
        /// <summary>Date only, e.g. May 27, 2005</summary>
        DateOnly,

        /// <summary>Date and time, e.g. May 27, 2005 @ 19:05</summary>
        DateTimeMinutes,

        /// <summary>Date and time, seconds, e.g. May 27, 2005 @ 19:05:38</summary>
        DateTimeSeconds,
        // the names 027's panels use
        DateHourSecond = DateTimeSeconds,
        DateTime = DateTimeMinutes,
        Relay = DateOnly,
        Standard = DateTimeSeconds
    } // ETimestampFormat

    public enum EDisplayUnitsPower
    {
        /// <summary>
        /// When the power units are selected there should be a combobox on the Test Step to Select the underlying
        /// phases for which the power calculation should pertain.
        /// </summary>
        Watts,

        /// <summary>
        /// When percent nominal is selected there will be an option on the Options page to select the percent nominal base
        /// this is normally VA but can be set to Watts or VAR. This combobox will be in the Power units for the
        /// Specified Phase Group.
        /// </summary>
        PercentNominal
    } // EDisplayUnitsPower

    /// <summary>
    /// Enumerated type identifying fault conditions for fault simulation
    /// </summary>
    public enum EFault
    {
        // Phase to ground fault
        PhaseGround = 0,         // IPhaseGroundFault

        // Single Phase
        SinglePhase = 1,         // ISinglePhaseFault;

        // Multiphase fault
        Multiphase = 2,          // IMultiphaseFault

        // 3 i0
        ThreeI0 = 3,             // 3I0Fault

        // 3 i2
        ThreeI2 = 4,             // 3I2Fault

        // 3 v0
        ThreeV0 = 5,             // 3V0Fault

        // 3 v2
        ThreeV2 = 6,             // 3V2Fault

        // other
        Other = 7,               // IOtherFault

        // any
        Any = 8                  // indicates any fault
    }; // EFault

    /// <summary>
    /// Enumerated type specifying phases that can be faulted (or not faulted)
    /// </summary>
    public enum EFaultPhases
    {
        None = 0, // Not a fault
        AN = 1,
        BN = 2,
        CN = 3,
        AB = 4,
        BC = 5,
        CA = 6,
        ABC = 7,
        ABN = 8,
        BCN = 9,
        CAN = 10,
        ABCN = 11
    } // EFaultPhases

    public enum EPhase
    {
        Undefined = 0,
        A = 1,
        B = 2,
        C = 3,
        N = 4,
    } // EPhase

    /// <summary>
    /// Transducer type
    /// </summary>
    public enum ETransducer
    {
        Linear, Rotary
    }; // ETransducer
}
