/*
 * Defines UI-layer enumerations for graphics edits, relay kinds, plot axes and styles,
 * cut-and-paste modes, edit hints, instrument tabs, run options and diagram types. Several enums
 * add alias members that share the value of an earlier member, so turning such a value back into a
 * name may give either spelling. EEditHint alone is a 64-bit flag set whose single-bit members can
 * be combined with | and tested with &.
 */
using System;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Signals is pinned to 0 and the rest count up in order, so for example Move is 8 and Toggle
    /// is 16.
    /// </summary>
    public enum EGraphicsAction { Signals=0, OneSignal, States, ExtendState, Delete, Copy, CopyPrefault, CopyPostfault, Move, Advanced, Undo, Redo, Stop, SetValue, SetTrue, SetFalse, Toggle }
    
    public enum ERelayType
    {
        Electromechanical,
        Digital,
    }

    /// <summary>
    /// All possible types of AxisMenu options used by IOCOMP plots.
    /// </summary>
    public enum EAxisMenu
    {
        Auto,
        AutoAll,
        Log,
        LogLog,
        Manual,
        Aspect11,
    }

    public enum ECalibrationF6150DueDate
    {
        year1,
        year2,
        year3,
    }
    public enum EContextMenuField
    {
        Undefined,
        Amplitude,
        Phase,
        Frequency,
        FreqCommon,
    }
    /// <summary>
    /// The last four names reuse the first four values, so CopyItem equals Copy (0) and
    /// PasteAfterTarget equals InsertAfter (3); a switch cannot give both names of one value their
    /// own case.
    /// </summary>
    public enum EDataEntryCutPaste
    {
        Copy,
        Append,
        InsertBefore,
        InsertAfter,
        CopyItem = Copy,
        PasteAtEnd = Append,
        PasteBeforeTarget = InsertBefore,
        PasteAfterTarget = InsertAfter,
    }
    public enum ERelayElementCutPaste
    {
        Copy,
        Append,
        Replace,
        Insert,
    }
    public enum ERelayFaultCutPaste
    {
        Copy,
        Append,
        Replace,
        Insert,
    }
    public enum ERelayFunctionCutPaste
    {
        Copy,
        Append,
        Replace,
        Insert,
        /// <summary>
        /// PasteAtEnd aliases Append (1); Replace and Insert have no second name.
        /// </summary>
        PasteAtEnd = Append,
    }

    /// <summary>
    /// Backed by long because the bits run up to 47, past what a 32-bit enum holds; each single
    /// action owns one bit, so hints combine with | and are checked with &amp; or HasFlag. Bit 1
    /// (0x2) is left unassigned.
    /// </summary>
    [Flags]
    public enum EEditHint : long
    {
        CreateRelay = 0x00000001,
        InsertNewPlan = 0x00000004,
        AppendNewPlan = 0x00000008,
        CopyPlanToClipboard = 0x00000010,
        CopyTestToClipboard = 0x00000020,
        AppendPlanClone = 0x00000040,
        AppendPlanClipboard = 0x00000080,
        InsertPlanClone = 0x00000100,
        InsertPlanClipboard = 0x00000200,
        AppendTestClone = 0x00000400,
        AppendTestClipboard = 0x00000800,
        InsertTestClone = 0x00001000,
        InsertTestClipboard = 0x00002000,
        
        ExcludeResults = 0x00004000,

        ClearInterimTestRun = 0x00008000,
        ApplyInterimTestRun = 0x00010000,
        ClearInterimAll = 0x00020000,
        ApplyInterimAll = 0x00040000,
        
        AddTestPlanBuilderPlan = 0x00080000,
        InsertTestPlanBuilderTests = 0x00100000,
        AddTestPlanBuilderAdvPlan = 0x00200000,
        CreateStationBatteryDevice = 0x00400000,
        ClearResultsByUser = 0x00800000,
        ReplaceComtradePL4 = 0x01000000,
        /// <summary>
        /// From here the values use shifts; 1L &lt;&lt; 25 is 0x02000000, the bit after
        /// ReplaceComtradePL4, and the L suffix matters because with an int, 1 &lt;&lt; 31 would be
        /// negative and 1 &lt;&lt; 32 would wrap back to 1.
        /// </summary>
        ClearResultsAllPlansAll = 1L << 25,
        ClearResultsAllPlansKeepLatest = 1L << 26,
        ClearResultsAllPlansKeepLatestPass = 1L << 27,
        ClearResultsSelectedPlansAll = 1L << 28,
        ClearResultsSelectedPlansKeepLatest = 1L << 29,
        ClearResultsSelectedPlansKeepLatestPass = 1L << 30,
        ClearResultsAllTestsAll = 1L << 31,
        ClearResultsAllTestsKeepLatest = 1L << 32,
        ClearResultsAllTestsKeepLatestPass = 1L << 33,
        ClearResultsSelectedTestsAll = 1L << 34,
        ClearResultsSelectedTestsKeepLatest = 1L << 35,
        ClearResultsSelectedTestsKeepLatestPass = 1L << 36,
        ClearResultsThisTestAll = 1L << 37,
        ClearResultsThisTestKeepLatest = 1L << 38,
        ClearResultsThisTestKeepLatestPass = 1L << 39,
        AddMultipleTestPoints = 1L << 40,
        AddArcAngleTestPoints = 1L << 41,
        CreateRelayFromTemplate = 1L << 42,
        InsertTestAtEnd = 1L << 43,
        PasteTestAtEnd = 1L << 44,
        InsertFirst = 1L << 45,
        SelectItem = 1L << 46,
        /// <summary>
        /// NotifyParent is the highest single bit; the Append composite below is 0x8 | 0x40 | 0x80
        /// | 0x400 | 0x800 = 0xCC8, so (hint &amp; Append) != 0 holds for any of those five append
        /// actions.
        /// </summary>
        NotifyParent = 1L << 47,
        // every append action: tested with & by the plan and step panels
        Append = AppendNewPlan | AppendPlanClone | AppendPlanClipboard | AppendTestClone | AppendTestClipboard,
        // the names PSLib uses for the same actions
        ClearResultsByUsersAndAllVersions = ClearResultsByUser,
        /// <summary>
        /// Equals AddTestPlanBuilderPlan (0x00080000); like ClearResultsByUsersAndAllVersions, it
        /// adds no bit of its own.
        /// </summary>
        Topper_NewTestSet = AddTestPlanBuilderPlan
    }

    /// <summary>
    /// Main and Connect both equal F6150 (0), BatteryCheck equals Calibration (2) and IecTesting
    /// equals SVSetup (4); each alias compares equal to its target.
    /// </summary>
    public enum EF6InstrumentTab
    {
        F6150,
        Tools,
        Calibration,
        PmuComms,
        SVSetup,
        // the names PSLib uses for the same tabs
        Main = F6150,
        Connect = F6150,
        BatteryCheck = Calibration,
        IecTesting = SVSetup,
    }
    /// <summary>
    /// All three names hold 0, so this enum has one distinct value.
    /// </summary>
    public enum EF6SharedMainTabs
    {
        Instrument,
        Metering = Instrument,
        Instruments = Instrument,
    }
    public enum EFolderBrowseType
    {
        File,
        Folder,
        Recurse,
    }
    public enum EMultipointAddRangeText
    {
        Default,
        Tap,
        Angle,
        Frequency,
        IbiasVsIdiff,
        IpVsIs,
        Ip1VsIs1,
        Watt,
        Var,
        VoltAmp,
        Current,
        Voltage,
        VpHz,
        Multiples,
        Ohms,
    }
    public enum ESimpleSourceMenu
    {
        VoltageOnly,
        AnyCurrent,
        Both,
        CurrentOnly,
        TransientOnly,
    }

    /// <summary>
    /// AllSelectedTests equals SinglePoint (2) and InteractiveTest equals AutoRunSelected (7); at
    /// run time an alias cannot be told apart from the member whose value it takes.
    /// </summary>
    public enum ETestRunOptions
    {
        SingleTestStep,
        SingleTestSimulate,
        SinglePoint,
        AutoRunFromSelection,
        AutoRunTop,
        SelectRunOptions,
        AutorunSatelliteSync,
        AutoRunSelected,
        SingleTestResume,
        Repositioned,
        // the names PSLib's run menu and keys use for the same choices
        SelectedTest = SingleTestStep,
        RunResume = SingleTestResume,
        AllSelectedTests = SinglePoint,
        AutoRunFromSelected = AutoRunFromSelection,
        AutoRunFromTop = AutoRunTop,
        AutoRunSatelliteSync = AutorunSatelliteSync,
        InteractiveTest = AutoRunSelected
    }
    public enum EOverlayAxes
    {
        Linear,
        LogLog,
        LogXLinearY,
        LinearXLogY,
    }
    public enum EPlotLineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }
    public enum EPlotPointStyle
    {
        Circle,
        Square,
        Diamond,
        TriangleLeft,
        TriangeRight,
        TriangleUp,
        TriangleDown,
    }
    public enum ESortableGrid
    {
        Differential, IVF, ZTime
    }
    public enum ECreateCPTest
    {
        Empty, Default
    }
    /// <summary>
    /// Values are explicit from Undefined = 0 to GeneratorSingleLine = 14, so reordering the
    /// members keeps each number.
    /// </summary>
    public enum EPsmDiagramType
    {
        Undefined = 0,
        SingleLine = 1,
        ParallelLine = 2,
        SingleLineTap = 3,
        ParallelLineTap = 4,
        SingleLineRemote = 5,
        CoupledLineRemote = 6,
        SingleLineRemoteTap = 7,
        ParallelLineRemoteTap = 8,
        BusDifferential = 9,
        MagneticInrush = 10,                
        TwoWindingTransformer = 11,              
        ThreeWindingTransformer = 12,            
        FourBusTransformer = 13,                 
        GeneratorSingleLine = 14
    }
    /// <summary>
    /// Images of the instruments tab: the instrument connected, not connected, or simulated.
    /// </summary>
    public enum F6ImageType
    {
        /// <summary>
        /// Connected is 0, the value of an unset field of this type.
        /// </summary>
        Connected,
        Disconnected,
        Simulation
    }
}
