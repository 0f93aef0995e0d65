/*
 * Declares the model's enumerations in two namespaces, the second being Obsaro.F6.Model.PSM. Most
 * types in the first half give every member an explicit integer, so each stored or cast number
 * keeps its member as long as those values stay fixed. Most types from ETransducerCharacteristic
 * onward number implicitly from zero in declaration order instead. A field of any of these types
 * defaults to the value zero, which for most of them is the first member. Only ETestValidity is a
 * flags type; in all the others each member is a single value, not a combination.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    // ReSharper disable InconsistentNaming
    public enum EScaleStyle
    {
        /// <summary>
        /// Members carry explicit values, so renumbering would change any stored or persisted
        /// setting that holds the number.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Casting an int outside 0 and 1 to this type still compiles and yields an unnamed value,
        /// since an enum does not restrict its range.
        /// </summary>
        Manual = 1
    }

    /// <summary>
    /// Its 78 members run from 0 to 77 with no gaps, so any int in that range matches exactly one
    /// member.
    /// </summary>
    public enum EProtestGRT
    {
        /// <summary>
        /// NONE and CUSTOM come first; the remaining codes follow in alphabetical order from 2
        /// upward, so a new code appended at the end keeps existing numbers stable.
        /// </summary>
        NONE = 0,
        CUSTOM = 1,
        ASYNCH = 2,
        BSRHOI = 3,
        BSRHOV = 4,
        CLOSEA = 5,
        CREEPF = 6,
        CREEPI = 7,
        CREEPV = 8,
        DRAMPI = 9,
        DRAMPV = 10,
        FRDRMP = 11,
        FRRMPT = 12,
        GONGOF = 13,
        GONGOI = 14,
        GONGOV = 15,
        INDPUI = 16,
        INDPUV = 17,
        LRAMPF = 18,
        LRAMPI = 19,
        LRAMPV = 20,
        LRMPFS = 21,
        MAXTAI = 22,
        MAXTAV = 23,
        PHROTI = 24,
        PHROTV = 25,
        PHSFTI = 26,
        PHSFTV = 27,
        PLOTII = 28,
        PLOTVV = 29,
        PRAMPI = 30,
        PRAMPV = 31,
        RCHBOI = 32,
        RCHBOV = 33,
        RCHLRI = 34,
        RCHLRV = 35,
        RCHPRI = 36,
        RCHPRV = 37,
        TFRPLT = 38,
        TIMEF = 39,
        TIMEI = 40,
        TIMEPH = 41,
        TIMEV = 42,
        TOCPLT = 43,
        TOVPLT = 44,
        TPHPLT = 45,
        ZPLBOI = 46,
        ZPLBOV = 47,
        ZPLLRI = 48,
        ZPLLRV = 49,
        ZPLPRI = 50,
        ZPLPRV = 51,
        ZPXBOI = 52,
        ZPXBOV = 53,
        /// <summary>
        /// From 54 to 76 the mixed-case names start a second run in ordinal order, which sorts
        /// upper case before lower, so BISMapping precedes BagTESTCT; the ordering in the summary
        /// above holds for 2 to 53.
        /// </summary>
        BISMapping = 54,
        BagTESTCT = 55,
        CTSupervision = 56,
        Dropout = 57,
        FrequencyThreshold = 58,
        LowFrequencyOut = 59,
        OFCurveCheck = 60,
        Pickup = 61,
        Protest_DFDT_Breaker = 62,
        RampToTrip = 63,
        RampToTripTwo = 64,
        SearchHMD = 65,
        SearchHMQ = 66,
        SecondHarmonicRestraint = 67,
        StartingAtOffsetAndCancelAfterCancelOffsetAmplitudes = 68,
        StartingAtOffsetAndCancelAfterOffsetAmplitudes = 69,
        StartingOnVoltageZeroOrAngleFairlyAccurate = 70,
        StartingOnZeroCrossOrAngleFairlyAccurate = 71,
        TimeDifference = 72,
        TimeToTrip = 73,
        Timer = 74,
        UFBloadbank = 75,
        VoltageTimeCurve = 76,
        /// <summary>
        /// Combined sits after the second sorted run, so values 54 to 76 stay as they are.
        /// </summary>
        Combined = 77
    }

    /// <summary>
    /// Its values 0 to 4 overlap those of EProtestGRT, so a bare integer cannot show which of the
    /// two types it belongs to; the type has to be kept with the number.
    /// </summary>
    public enum EProtestNonGRT
    {
        EXTERN = 0,
        NOTEBK = 1,
        POWER = 2,
        SSIM = 3,
        TRANS = 4
    }

    /// <summary>
    /// Undefined is zero, so a field that is never assigned reads as Undefined rather than Voltage.
    /// </summary>
    public enum ESource
    {
        Undefined = 0,
        Voltage = 1,
        Current = 2,
        Transient = 3
    }

    /// <summary>
    /// AbsValue (6) and AbsoluteValue (7) are distinct numbers, as are Value (1) and Values (18),
    /// so each must be matched by its exact member.
    /// </summary>
    public enum EToleranceValueType
    {
        Undefined = 0,
        Value = 1,
        NoOperation = 2,
        Operation = 3,
        NotFound = 4,
        InsideRange = 5,
        AbsValue = 6,
        AbsoluteValue = 7,
        Block = 8,
        FromCharEq = 9,
        InfeedTestFailed = 10,
        NoTrip = 11,
        /// <summary>
        /// None is 12 here and the zero member is Undefined, so a default value and one set to None
        /// differ.
        /// </summary>
        None = 12,
        OFF = 13,
        Percent = 14,
        SpecificValue = 15,
        TolSingle = 16,
        TolUp = 17,
        Values = 18
    }

    public enum ETest
    {
        Undefined = 0,
        DynamicStateSimulation = 1,
        TransientPlayback = 2,
        Recording = 3
    }

    public enum ESpaceConvertTo
    {
        Underscore = 0,
        Dollar = 1,
        Nothing = 2
    }

    /// <summary>
    /// Numbered 0 to 60 without gaps. Shared names carry different numbers: Operation is 1 here but
    /// 3 in EToleranceValueType, and NotFound is 11 here but 4 there, so values cannot be cast
    /// between the two types.
    /// </summary>
    public enum EResultOperation
    {
        Undefined = 0,
        Operation = 1,
        NoOperation = 2,
        DidNotStart = 3,
        SenseCheck = 4,
        SourceError = 5,
        FDS = 6,
        TooHighCurrent = 7,
        TooHighVoltage = 8,
        TimeDurationTooLong = 9,
        Abort = 10,
        NotFound = 11,
        AbortedByAbortCommand = 12,
        AbortedByStop = 13,
        BelowSensitivity = 14,
        Enter = 15,
        Fail = 16,
        FailA = 17,
        GreaterThan = 18,
        InterlockA = 19,
        Invalid = 20,
        LessThan = 21,
        NoData = 22,
        /// <summary>
        /// None (23), Undefined (0), NoData (22) and Unknown (35) are four separate values, so a
        /// check for an empty result must name each one it means.
        /// </summary>
        None = 23,
        Normal = 24,
        ObservedFaultDetectedResult = 25,
        OpenBoundry = 26,
        Outside = 27,
        ReadA = 28,
        SenseHit = 29,
        Stop4A = 30,
        TimeNotMeasured = 31,
        TimeOut = 32,
        Trip = 33,
        USA = 34,
        Unknown = 35,
        Valid = 36,
        CONTACTS = 37,
        CheckedBool = 38,
        GOOSE_DROPOUT = 39,
        GOOSE_ONLY = 40,
        GOOSE_PICKUP = 41,
        GOOSE_RT = 42,
        IsLessThanOrEquals = 43,
        LESS_OP = 44,
        LessEqual = 45,
        MANUAL = 46,
        NoComparison = 47,
        NotChecked = 48,
        NotExecuted = 49,
        Numeric = 50,
        OPEN = 51,
        OPERATED = 52,
        TIMED = 53,
        UsrDef10 = 54,
        eToFrom = 55,
        eToLimit = 56,
        Equals = 57,
        // The older reports' outcomes of a run.
        Skipped = 58,
        Completed = 59,
        /// <summary>
        /// Terminated is 2 in EStatus, so the name alone does not fix the number.
        /// </summary>
        Terminated = 60
    }

    public enum ETestState
    {
        /// <summary>
        /// These four values are consecutive from zero, so code that indexes by state can rely on
        /// Prefault being the first.
        /// </summary>
        Prefault = 0,
        Fault = 1,
        CBOpening = 2,
        Reset = 3
    }

    /// <summary>
    /// Over to Inverse fill 0 to 3; NonTrip (4) to Trip (8) then follow in alphabetical order.
    /// </summary>
    public enum ETimePlot
    {
        Over = 0,
        Under = 1,
        Definite = 2,
        Inverse = 3,
        NonTrip = 4,
        Seconds = 5,
        Time = 6,
        TimeRatio = 7,
        Trip = 8
    }

    /// <summary>
    /// Immediate is zero, so an unset trigger reads as Immediate.
    /// </summary>
    public enum ERecordingTrigger
    {
        Immediate = 0,
        /// <summary>
        /// State triggers on any state; GRTState is a separate value for the GRT kind.
        /// </summary>
        State = 1, // ANY state
        Digital = 2,
        Analog = 3,
        Source = 4,
        ExternalTest = 5,
        GRTState = 6
    }

    public enum EStateSimFile
    {
        /// <summary>
        /// None is the last value rather than zero, so a default-initialised field reads as SSx,
        /// not None.
        /// </summary>
        SSx = 0,
        TransWin = 1,
        None = 2
    }

    /// <summary>
    /// Any is zero, so a policy field that is never set holds Any.
    /// </summary>
    public enum EVersionPolicy
    {
        Any = 0,
        Exact = 1,
        OrHigher = 2
    }

    public enum EPsmState
    {
        /// <summary>
        /// No is zero, so an unset field means the state is not a power-system-model state.
        /// </summary>
        No = 0,
        /// <summary>
        /// Prefault and Fault are one above their values in ETestState, 1 and 2 against 0 and 1,
        /// because No takes zero here.
        /// </summary>
        Prefault = 1,
        Fault = 2,
        Postfault = 3
    }

    /// <summary>
    /// The time pairs 7 to 11 do not follow the order of 2 to 6: Power is 5 but PowerTime is 11,
    /// after FrequencyTime at 10.
    /// </summary>
    public enum EWorksheetDImension
    {
        None = 0,
        Time = 1,
        Voltage = 2,
        Current = 3,
        Impedance = 4,
        Power = 5,
        Frequency = 6,
        VoltageTime = 7,
        CurrentTime = 8,
        ImpedanceTime = 9,
        FrequencyTime = 10,
        PowerTime = 11
    }

    /// <summary>
    /// Values 1 to 10 are separate phase combinations, not flags, so ABN (7) is not AN (1) plus BN
    /// (2), which would give CN (3). Load is zero and is the default.
    /// </summary>
    public enum ESimulationPointType
    {
        Load = 0,
        AN = 1,
        BN = 2,
        CN = 3,
        AB = 4,
        BC = 5,
        CA = 6,
        ABN = 7,
        BCN = 8,
        CAN = 9,
        ABC = 10,
        Blank = 11,
        BackOfRelayI = 12,
        BackOfRelayIV = 13,
        BackOfRelayV = 14,
        Custom = 15,
        DragPoint = 16,
        End = 17,
        FrontOfRelayIV = 18,
        NA = 19,
        PerfaultNp1WithSource = 20,
        PerfaultNp1WithoutSource = 21,
        PreFault = 22,
        Start = 23
    }

    /// <summary>
    /// Forward is zero and is the default; Blank and NA follow Reverse.
    /// </summary>
    public enum ESimulationPointDirection
    {
        Forward = 0,
        Reverse = 1,
        Blank = 2,
        NA = 3
    }

    /// <summary>
    /// Manual is zero, so an unset run mode reads as Manual.
    /// </summary>
    public enum ERecordingRunMode
    {
        Manual = 0,
        Delay = 1
    }

    /// <summary>
    /// IA to IN run 0 to 3 in order, so a value can index four per-phase slots directly.
    /// </summary>
    public enum ERelayCurrent
    {
        IA = 0,
        IB = 1,
        IC = 2,
        IN = 3
    }

    /// <summary>
    /// Following the group comments, 3-phase is 1 to 3, 2-phase is only 4 and 1-phase is 5 to 9, so
    /// a range test needs both bounds; Undefined at 0 belongs to no group.
    /// </summary>
    public enum EWindingConfiguration
    {
        Undefined = 0,

        // 3-phases windings
        Delta = 1,
        Wye = 2,
        ZigZag = 3,

        // 2-phases windings
        ScottTee = 4,

        // 1-phase windings
        Single = 5,
        DeltaIsolated = 6,
        WyeIsolated = 7,
        WyeGrounded = 8,
        WyeNeutral = 9,
    }

    public enum EWinding
    {
        /// <summary>
        /// Winding1 is zero, so a value can be used directly as a zero-based index.
        /// </summary>
        Winding1 = 0,
        Winding2 = 1,
        Winding3 = 2,
        Winding4 = 3,
        Winding5 = 4,
        /// <summary>
        /// Six windings give indices 0 to 5, so an array that holds one entry for each winding
        /// needs length 6.
        /// </summary>
        Winding6 = 5
    }

    /// <summary>
    /// Flags lets Warning and Error combine, giving 3; Valid is zero and therefore means no flag is
    /// set.
    /// </summary>
    [Flags]
    public enum ETestValidity
    {
        /// <summary>
        /// Because Valid is zero, HasFlag(ETestValidity.Valid) is true for every value, so a
        /// validity test must compare with Valid for equality.
        /// </summary>
        Valid = 0,
        Warning = 1,
        /// <summary>
        /// Error is the next power of two after Warning, so 3 still shows both; any further flag
        /// would need 4.
        /// </summary>
        Error = 2
    }

    /// <summary>
    /// Exponential is zero, so an unset edge reads as Exponential.
    /// </summary>
    public enum EPulseEdgeType
    {
        Exponential = 0,
        Linear = 1
    }

    /// <summary>
    /// IdG is zero and is the default; from Element1 (2) onward the names are in alphabetical
    /// order.
    /// </summary>
    public enum ERelayElement
    {
        IdG = 0,
        IdGG = 1,
        Element1 = 2,
        Element2 = 3,
        Restrained = 4,
        Standard = 5,
        Unrestrained = 6
    }

    public enum ESampling
    {
        Undefined = 0, // Unspecified
        /// <summary>
        /// The number is an ordinal, not the sample rate; K2 stands for 2 kSa/s yet equals 1.
        /// </summary>
        K2 = 1, // 2 kSa/s
        K5 = 2, // 5 kSa/s
        /// <summary>
        /// The ordinals rise with the rates, so comparing K5 (2) &lt; K10 (3) orders members by
        /// rate even though the numbers are not rates.
        /// </summary>
        K10 = 3 // 10 kSa/s
    }

    /// <summary>
    /// Fixed is zero, so an unset option reads as Fixed, not OFF.
    /// </summary>
    public enum ETimeConstantOption
    {
        Fixed = 0,
        AutoCalculate = 1,
        OFF = 2,
        ON = 3
    }

    /// <summary>
    /// KN is zero and is the default mode.
    /// </summary>
    public enum EResidualCompMode
    {
        KN = 0,
        RN_RPh_XN_XPh = 1,
        Z0_Z1 = 2
    }

    /// <summary>
    /// Undefined is zero and None is 6, so an unset tolerance differs from one set to None.
    /// </summary>
    public enum ETolerance
    {
        Undefined = 0,
        Percent = 1,
        PercentOfValue = 2,
        Absolute = 3,
        MinMax = 4,
        Ms = 5,
        None = 6,
        RelativeErrorPercentage = 7
    }

    /// <summary>
    /// From Clsd (7) to operating_frequency (16) the names are in ordinal order, which places the
    /// lower-case names last.
    /// </summary>
    public enum EScale
    {
        None = 0,
        Multiples = 1,
        Ampere = 2,
        Volts = 3,
        Hertz = 4,
        VpHz = 5, // Volts per Hertz
        TestQuantity = 6,
        Clsd = 7,
        CurrentDiff = 8,
        DynamicFaultMeter = 9,
        Open = 10,
        OperatingCharacteristic = 11,
        Reach = 12,
        Secondary = 13,
        TimeDiff = 14,
        operating_current = 15,
        operating_frequency = 16
    }

    public enum EScaling
    {
        Standard = 0,
        Advanced = 1,
        BasedOnUnits = 2
    }

    /// <summary>
    /// Twelve values run from 0 to 11 without gaps.
    /// </summary>
    public enum ETestPointType
    {
        None = 0,
        Time = 1,
        Angle = 2,
        Voltage = 3,
        Current = 4,
        PhaseAngle = 5,
        Freq = 6,
        Ohms = 7,
        ROCOF = 8,
        ROCOV = 9,
        ROCOC = 10,
        VperHz = 11
    }

    /// <summary>
    /// Name is zero, so an unset key field selects Name.
    /// </summary>
    public enum ESettingsKeyField
    {
        Name = 0,
        ForeignId = 1,
        ParameterId = 2
    }

    /// <summary>
    /// Names is the only member and is zero, so every unset field already holds it.
    /// </summary>
    public enum ESettingFilterType
    {
        Names = 0
    }

    /// <summary>
    /// Copy and compare each come as a one-setting and a many-setting pair, 1 and 2 then 3 and 4,
    /// with DeleteSnapshot alone at 5.
    /// </summary>
    public enum ESettingsAutoOperation
    {
        Undefined = 0,
        CopyOneSetting = 1,
        CopySettings = 2,
        CompareOneSetting = 3,
        CompareSettings = 4,
        DeleteSnapshot = 5
    }

    public enum ESettingsAutoToFrom
    {
        Undefined = 0,
        Relay = 1,
        File = 2,
        PS = 3,
        Snapshot = 4,
        Variable = 5,
        Value = 6
    }

    /// <summary>
    /// User1 to User5 take 9 to 13, so user tag n is value n + 8; for example User3 is 11.
    /// </summary>
    public enum ESettingsSnapshot
    {
        Undefined = 0,
        AsFound = 1,
        AsLeft = 2,
        Info = 3,
        Reference = 4,
        Master = 5,
        AsDesigned = 6,
        AsBuilt = 7,
        // A snapshot the user made from the settings tab, and the user tags of attachments.
        STUserCreated = 8,
        User1 = 9,
        User2 = 10,
        User3 = 11,
        User4 = 12,
        User5 = 13
    }

    /// <summary>
    /// No member holds the character itself, so code has to map each value, for example Comma (7),
    /// to its character.
    /// </summary>
    public enum ESettingsTruncateChar
    {
        None = 0,
        Tab = 1,
        Space = 2,
        Exclamation = 3,
        Hash = 4,
        Dollar = 5,
        Asterisk = 6,
        Comma = 7,
        Hyphen = 8,
        FullStop = 9,
        Colon = 10,
        Semicolon = 11,
        Underscore = 12,
        VerticalBar = 13,
        Tilde = 14,
        SectionMark = 15
    }

    public enum EZoneElementType
    {
        General = 0,
        Mho = 1,
        OMho = 2,
        QuadCartesian = 3,
        QuadPolar = 4,
        Quad1 = 5,
        Quad2 = 6,
        Pent = 7,
        Poly = 8,
        Triangle = 9,
        Bullet = 10,
        LensTomatoWidth = 11,
        LensTomatoRatio = 12,
        Compound = 13
    }

    /// <summary>
    /// This is not a flags type, so Union (0) and Intersection (1) cannot be combined into one
    /// value; zero means Union.
    /// </summary>
    public enum EZoneCombination
    {
        Union = 0,
        Intersection = 1,
        Exclusion = 2
    }

    /// <summary>
    /// Forward and Reverse are 0 and 1 as in ESimulationPointDirection, but 2 is NonDirectional
    /// here and Blank there.
    /// </summary>
    public enum EZoneDirection
    {
        Forward = 0,
        Reverse = 1,
        NonDirectional = 2
    }

    /// <summary>
    /// Values run from 0 to 21 without gaps. From Asymetrical (11) on, the names are in ordinal
    /// order, and VperHz (10) and vpHzSlope (21) are distinct.
    /// </summary>
    public enum ERampMode
    {
        None = 0,
        Stepped = 1,
        Pulsed = 2,
        Smooth = 3,
        DoubleStepped = 4,
        DoubleSmooth = 5,
        IndPickup = 6,
        Angle = 7,
        Manual = 8,
        RateOfChange = 9,
        VperHz = 10,
        Asymetrical = 11,
        Magnitude = 12,
        ROC = 13,
        ReclosingMagnitude = 14,
        Symetrical = 15,
        TestDuration = 16,
        TestDurationConstant = 17,
        TripAsymetrical = 18,
        UsePredefinedMagnitudeConfiguration = 19,
        UsePredefinedPhaseConfiguration = 20,
        vpHzSlope = 21
    }

    /// <summary>
    /// Single is zero and Undefined is 3, so an unset sense type reads as Single, not Undefined.
    /// </summary>
    public enum ESenseType
    {
        Single = 0,
        Delta = 1,
        Manual = 2,
        Undefined = 3,
        Logic = 4,
        Wired = 5
    }

    public enum ETestMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
        Ramp = 3,
        BinarySearch = 4
    }

    public enum ETestPointCreationType
    {
        None = 0,
        BoundaryPointPlus = 1,
        BoundaryPointMinus = 2,
        Custom = 3,
        ZoneEnd = 4,
        ZoneStart = 5
    }

    public enum ETestLine
    {
        Radial = 0,
        UserDrawn = 1,
        A = 2,
        B = 3
    }

    /// <summary>
    /// Undefined (0) and None (1) are distinct, and each model name and its e variant take
    /// consecutive values, 2 and 3, then 4 and 5.
    /// </summary>
    public enum ESlaveClass
    {
        Undefined = 0,
        None = 1,
        F6300 = 2,
        F6300e = 3,
        F6350 = 4,
        F6350e = 5
    }

    public enum EStatus
    {
        Undefined = 0,
        Normal = 1,
        Terminated = 2
    }

    /// <summary>
    /// Undefined is zero and Uncompiled is 1, so a status that is never set differs from one marked
    /// Uncompiled.
    /// </summary>
    public enum EScriptStatus
    {
        Undefined = 0,
        Uncompiled = 1,
        OK = 2,
        Warning = 3,
        Fail = 4,
        Blank = 5,
        // the names 027's panels use
        Verified = 6
    }

    /// <summary>
    /// Prefault is 0 as in ETestState, but Fault is 5 here and 1 there, and Reset is 4 here and 3
    /// there, so the two state types do not share numbers.
    /// </summary>
    public enum EResponseTestState
    {
        Prefault = 0,
        Offset = 1,
        Action = 2,
        Extend = 3,
        Reset = 4,
        Fault = 5,
        RampAngle = 6,
        WaitForOperation = 7
    }

    /// <summary>
    /// Each kilo unit sits just before its base unit: kA 0 and A 1, kV 2 and V 3.
    /// </summary>
    public enum EScaleUnits
    {
        kA = 0,
        A = 1,
        kV = 2,
        V = 3
    }

    public enum ETriggerEvent
    {
        Undefined = 0,
        OnClose_OffOpen = 1,
        OffOpen_OnClose = 2,
        OnClose_OffOpen_OnClose = 3,
        OffOpen_OnClose_OffOpen = 4
    }

    public enum ESVCapability
    {
        Undefined = 0,
        None = 1,
        Undetermined = 2,
        FPGA = 3
    }

    /// <summary>
    /// AmplFreq (3) is its own value, not a sum of Amplitude (0) and Freq (2), which would give 2.
    /// </summary>
    public enum EVaryType
    {
        Amplitude = 0,
        Phase = 1,
        Freq = 2,
        AmplFreq = 3
    }

    /// <summary>
    /// A test such as value &gt;= Warning also matches Greater, Pass and Trip, since they are 4 to
    /// 6.
    /// </summary>
    public enum ESeverity
    {
        Undefined = 0,
        Information = 1,
        Warning = 2,
        Error = 3,
        Greater = 4,
        Pass = 5,
        Trip = 6
    }

    /// <summary>
    /// Voltage is zero and None is 7, so an unset option reads as Voltage.
    /// </summary>
    public enum EReferenceAngleOption
    {
        Voltage = 0,
        FaultVoltage = 1,
        PolarizingQuantity = 2,
        MTALine = 3,
        ActualI1 = 4,
        ActualV1 = 5,
        ManualAngle = 6,
        None = 7
    }

    public enum EZeroCrossings
    {
        Undefined = 0,
        System = 1,
        Source = 2
    }

    /// <summary>
    /// Its first five values match EResultExpected's in name and number, except that 0 is Timed
    /// here and Value there.
    /// </summary>
    public enum ETwResultExpected
    {
        Timed = 0,
        None = 1,
        Operation = 2,
        NoOperation = 3,
        NoStart = 4
    }

    /// <summary>
    /// NoOperation (3), NoOp (17) and NotOperate (19) are separate values, as are Greater (10) and
    /// GreaterThan (11), so each must be matched by its own name.
    /// </summary>
    public enum EResultExpected
    {
        Value = 0,
        None = 1,
        Operation = 2,
        NoOperation = 3,
        NoStart = 4,
        Unknown = 5,
        Actual = 6,
        CloseSensing = 7,
        Equal = 8,
        Fixed = 9,
        Greater = 10,
        GreaterThan = 11,
        GreaterThanBELRAVEL = 12,
        LessEqual = 13,
        LessThanBELRAVEL = 14,
        Magnitude = 15,
        NA = 16,
        NoOp = 17,
        NoOperateWithSeverity = 18,
        NotOperate = 19,
        Number = 20,
        OpenSensing = 21,
        Operated = 22,
        OperationMinMax = 23,
        Other = 24,
        Pickup = 25,
        Trip = 26,
        SkipAllUnExecuted = 27
    }

    public enum EZonePlot
    {
        RXPlane = 0,
        ZTPlane = 1,
        OperatingCharacteristicAngle = 2,
        ReachImpedance = 3
    }

    public enum ETypeOfPlot
    {
        Characteristic = 0,
        TolerancePlus = 1,
        ToleranceMinus = 2
    }

    public enum ESourceRole
    {
        None = 0,
        TestVoltage = 1,
        TestCurrent = 2,
        OperatingCurrent = 3,
        PolarizingVoltage = 4,
        PolarizingCurrent = 5,
        PrimaryWindingCurrent = 6,
        SecondaryWindingCurrent = 7
    }

    public enum ETransducerCharacteristic
    {
        /// <summary>
        /// These have no explicit values, so inserting a member renumbers every member after it.
        /// </summary>
        Linear,
        Quadratic,
        Custom,
        /// <summary>
        /// None is 3, the last value, so an unset characteristic reads as Linear.
        /// </summary>
        None
    }
    /// <summary>
    /// Implicit numbering makes mA0_1 zero and ManualEntry 8, so an unset range reads as mA0_1.
    /// </summary>
    public enum ETransducerOutputRange
    {
        mA0_1,
        mA1_5,
        mA4_20,
        mAm1_1,
        V0_1,
        V1_10,
        Vm1_1,
        Custom,
        ManualEntry
    }
    /// <summary>
    /// A is 2 here but 1 in EScaleUnits, and mV takes 1, so unit values cannot be cast between the
    /// two types.
    /// </summary>
    public enum ETransducerOutputUnits
    {
        mA,
        mV,
        A,
        V
    }
    /// <summary>
    /// Each energy member is eight above its power member: Watt is 1 and WattHour 9, Var is 2 and
    /// VarHour 10.
    /// </summary>
    public enum ETransducerFunction
    {
        Undefined,
        Watt,
        Var,
        VoltAmp,
        Current,
        Voltage,
        Frequency,
        Phase,
        PowerFactor,
        WattHour,
        VarHour,
        VoltAmpHour
    }
    /// <summary>
    /// Current and Voltage are 1 and 2 here but 0 and 1 in ETransducerActionType, because Undefined
    /// holds zero.
    /// </summary>
    public enum ETransducerOutputModeOBS
    {
        Undefined,
        Current,
        Voltage
    }
    public enum ETransducerElements
    {
        /// <summary>
        /// Element counts run from Three down to One as values 0 to 4, so a higher value means
        /// fewer elements.
        /// </summary>
        Three = 0,
        TwoPointFive = 1,
        Two = 2,
        OnePointFive = 3,
        One = 4
    }
    public enum ETransducerToleranceType
    {
        PercentOfExpected,
        PercentOfMaximum,
        AbsoluteUnits
    }
    /// <summary>
    /// VoltageCurrent (2) is its own value, not a flags combination of Current (0) and Voltage (1).
    /// </summary>
    public enum ETransducerActionType
    {
        Current,
        Voltage,
        VoltageCurrent
    }
    public enum ETransducerSampling
    {
        /// <summary>
        /// Each value is the rate in hundredths of a hertz; for example Hz3pt76 is 376, meaning
        /// 3.76 Hz.
        /// </summary>
        Hz3pt76 = 376,
        Hz7pt5 = 750,
        Hz15 = 1500,
        Hz30 = 3000,
        Hz60 = 6000,
        Hz123pt2 = 12320,
        Hz168pt9 = 16890,
        /// <summary>
        /// No member is zero, so a field that is never assigned holds 0, which names no member and
        /// makes Enum.IsDefined return false.
        /// </summary>
        Hz202pt3 = 20230
    };

    public enum ETransducerPhaseSelections
    {
        /// <summary>
        /// None is 3, after the three phase pairs, so the default of zero is AB.
        /// </summary>
        AB = 0,
        BC = 1,
        CA = 2,
        None = 3
    };

    public enum ETransducerPlot
    {
        ActualVsExpected,
        ErrorVsInput,
        OutputVsTime,
        OutputVsInput
    }
    /// <summary>
    /// Single is 0 and Three is 1, so the number is not the count of phases.
    /// </summary>
    public enum ETransducerPhases
    {
        Single,
        Three
    }

    public enum EPsmRelayBinding
    {
        /// <summary>
        /// None is zero; A to E are the relay positions that a state simulation can bind to.
        /// </summary>
        None, A, B, C, D, E
    }

    public enum EScopeOfWork
    {
        /// <summary>
        /// With implicit values Routine is 0 and General 6, so moving a name along this list
        /// renumbers it.
        /// </summary>
        Routine, Repair, L4L, Replace, New, Other, General
    }
    
    /// <summary>
    /// Values run from Undefined 0 to Cancelled 6. Created is 1 here but 5 in EWorkOrderStatus, and
    /// Cancelled is 6 here but 3 there, so the two status types cannot be cast into each other.
    /// </summary>
    public enum EWorkOrderItemStatus
    {
        Undefined, 
        Created, 
        Downloaded, 
        Uploaded, 
        Submitted,
        Approved,
        Cancelled
    }
    
    /// <summary>
    /// A test such as status &gt; Active also matches Cancelled (3) and Created (5), because the
    /// values follow declaration order.
    /// </summary>
    public enum EWorkOrderStatus
    {
        Undefined, 
        Active, 
        Completed, 
        Cancelled, 
        Submitted,
        Created
    }

    /// <summary>
    /// This type is separate from EWorkOrderStatus, which differs only in the case of one letter;
    /// it holds a test outcome rather than a lifecycle stage.
    /// </summary>
    public enum EWorkorderStatus
    {
        Undefined,
        Pass,
        Fail,
        Incomplete
    }

    public enum ESettingVisibility
    {
        Local,
        RelayFunctions,
        Public,
        Editor,
        SetGroups,
        SetGroupsAndEditorNo
    }

    /// <summary>
    /// No member stands for no error and zero is DuplicateUniqueId, so a default value of this type
    /// reads as that error.
    /// </summary>
    public enum ESettingValidationError
    {
        DuplicateUniqueId,
        DuplicateSymbol,
        InvalidSymbol,
        ValueOutOfRange,
    }

    public enum EVfCharLimitType
    {
        Voltage,
        Frequency,
        Free,
        Lock
    }

    public enum EVFCharTestMethod
    {
        VaryFrequency,
        VaryVoltage,
        VaryVoltageAndFrequency,
        FrequencyLike,
        ROCOFLike,
        VaryVFLimit,
        VoltageLike
    }
    // ReSharper restore InconsistentNaming
}

namespace Obsaro.F6.Model.PSM
{
    // ReSharper disable InconsistentNaming
    public enum EFaultElement
    {
        /// <summary>
        /// These types are in Obsaro.F6.Model.PSM, so code in Obsaro.F6.Model needs that namespace
        /// imported or named to reach them.
        /// </summary>
        Bus1,
        Bus2,
        Bus3,
        Tap,
        Line1,
        Line2,
        LineTap
    }

    public enum EImpedanceLocation
    {
        /// <summary>
        /// Line1 is 0 here and in ELinePowerLocation but 4 in EFaultElement, so these location
        /// types cannot be cast into one another.
        /// </summary>
        Line1,
        Line2,
        LineToTap,
        LineFromTap,
        LineTap,
        Mutual12,
        Source1,
        Source2,
        SourceTap
    }

    public enum ELinePowerLocation
    {
        Line1,
        Line2,
        LineTap
    }

    public enum EPsmConfiguration
    {
        Undefined,
        SingleLine,
        ParallelLine,
        SingleLineTap,
        ParallelLineTap,
        RadialLine
    }

    public enum EPsmFault
    {
        /// <summary>
        /// There is no Undefined member, so an unset fault type reads as PhaseGr.
        /// </summary>
        PhaseGr,
        TwoPhase,
        TwoPhaseGr,
        ThreePhase
    }

    public enum ESourceImpedanceType
    {
        Strong, Medium, Weak, Exact
    }

    public enum ERelayLocation
    {
        /// <summary>
        /// RelayC and RelayD come first, so zero means RelayC, not RelayA.
        /// </summary>
        RelayC,
        RelayD,
        RelayA,
        RelayB,
        /// <summary>
        /// RelayE is 4 here, while EPsmRelayBinding.E is 5 because None holds zero there.
        /// </summary>
        RelayE
    }

    public enum ESourceLocation
    {
        /// <summary>
        /// The same three names take 6, 7 and 8 in EImpedanceLocation.
        /// </summary>
        Source1,
        Source2,
        SourceTap
    }

    public enum ESourceComponent
    {
        /// <summary>
        /// The voltages take 0 to 3 and the currents 4 to 7, so each current member is its voltage
        /// member plus 4; for example VB is 1 and IB is 5.
        /// </summary>
        VA,
        VB,
        VC,
        VN,
        IA,
        IB,
        IC,
        IN
    }

    public enum ESymmetricComponent
    {
        /// <summary>
        /// Each current member is its voltage counterpart plus 3; for example V1 is 1 and I1 is 4.
        /// </summary>
        V0,
        V1,
        V2,
        I0,
        I1,
        I2
    }

    public enum ELoadFlowParameterLocation
    {
        /// <summary>
        /// Voltage locations take 0 to 7 and line currents 8 to 10, so value &gt;= CurrentLine1
        /// separates currents from voltages; Bus2 (3, 4) precedes Bus1 (5, 6).
        /// </summary>
        VoltageSourceLeft,
        VoltageSourceRight,
        VoltageSourceTap,
        VoltageBus2Left,
        VoltageBus2Right,
        VoltageBus1Left,
        VoltageBus1Right,
        VoltageBusTap,
        CurrentLine1,
        CurrentLine2,
        CurrentLineTap
    }
    // ReSharper restore InconsistentNaming
}
