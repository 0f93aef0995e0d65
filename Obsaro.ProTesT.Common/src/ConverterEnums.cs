/*
 * Enumerations shared by the converter for hierarchy levels, message sources and types, time
 * units, source quantities, action and condition kinds, source channel names, impedance curve
 * kinds, channel and tolerance types, and legacy database selection. Every enum is int-based. All
 * but ELegacyDb number their members from 0 upward in declaration order, so each value depends on
 * its position, and inserting or reordering members changes any stored or compared number.
 * ELegacyDb instead maps many names onto just 0 and 1.
 */
using System;

namespace Obsaro.ProTesT.Common
{
    #region ENUM
    /// <summary>
    /// Values run 0 to 7, so Unit is 7, and Relay (5) and Test (6) are distinct from RelayLevel (0)
    /// and TestLevel (3).
    /// </summary>
    public enum ELevel
    {
        RelayLevel=0,
        FunctionLevel,
        TestPlanLevel,
        TestLevel,
        TestDefLevel,
        Relay,
        Test,
        Unit
    }

    /// <summary>
    /// TestLevel is 0 here but 3 in ELevel, so casting between the two level enums by number pairs
    /// up different names.
    /// </summary>
    public enum ENotebookLevel
    {
          TestLevel = 0,
          TestPlanLevel,
          RelayLevel,
          EPlanLevel,
          Test,
          TestPlan
    }

    ///////////////////////////////////////////////////////////////////////////
    // Enum used for message source id
    ///////////////////////////////////////////////////////////////////////////
    public enum EMessageSource
    {
        /// <summary>
        /// 66 members numbered 0 to 65, so enumWsStateLRTime is 65. The enum-prefixed names are
        /// separate values from their look-alikes: Test_Source is 0 while enumTestSource is 53.
        /// </summary>
        Test_Source=0,
        Test_Action,
        Test_Result,
        Test_Arc_Table,
        Worksheet_Worktable,
        Worksheet_Source,
        Worksheet_Action,
        Worksheet_Result,
        Protection_Settings,
        Calculated_Settings,
        Characteristic_Curve,
        Characteristic_Data,
        Trans_File,
        Test_Timer,
        Worksheet_Timer,
        Test_State,
        Worksheet_State,
        Worksheet_State_Duration,
        Worksheet_State_Delay,
        Worksheet_State_LRTime,
        Database,
        Logic_Input,
        Logic_Output,
        Other,
        BinaryCharacteristics,
        BinaryGraph,
        ConvergerTestPoint,
        ConvergerWSWorktable,
        ConverterPSSource,
        ConverterToTestCond,
        ConverterWSMacroActionConditionDeviceFunction,
        ConverterWSMacroSource,
        DeviceSettings,
        SMPTAnalogChannel,
        SourceA,
        SourceFaulted,
        Test,
        Timer,
        Value,
        ZEnergyFormulaEngine,
        enumCalcSetting,
        enumCharCurve,
        enumCharData,
        enumComtrade,
        enumDatabase,
        enumInputLogic,
        enumOther,
        enumOutputConfiguration,
        enumOutputLogic,
        enumProtSetting,
        enumTestAction,
        enumTestArcTable,
        enumTestResult,
        enumTestSource,
        enumTestState,
        enumTestTimer,
        enumTransFile,
        enumWorksheetState,
        enumWorksheetTimer,
        enumWorktable,
        enumWsAction,
        enumWsResult,
        enumWsSource,
        enumWsStateDelay,
        enumWsStateDuration,
        enumWsStateLRTime
    }

    ///////////////////////////////////////////////////////////////////////////
    // enum values used for Message Filtering
    ///////////////////////////////////////////////////////////////////////////
    public enum EMessageType
    {
        /// <summary>
        /// eMsgError is 7 while Error is 1, and the eMsg pairs are likewise separate values, so a
        /// filter on one member does not match its look-alike.
        /// </summary>
        Warning= 0,
        Error,
        Unknown,
        Info,
        Conversion,
        FailError,
        Ok,
        eMsgError,
        eMsgInformation,
        eMsgWarning
    }

    ///////////////////////////////////////////////////////////////////////////
    // Action Condition Time Units
    ///////////////////////////////////////////////////////////////////////////
    public enum EActionTimeUnits
    {
        /// <summary>
        /// Milliseconds is 0 and is therefore the value of an unassigned field of this type.
        /// </summary>
        Milliseconds = 0,
        Cycles,
        Seconds
    }

    ///////////////////////////////////////////////////////////////////////////
    // Source quantity types
    ///////////////////////////////////////////////////////////////////////////
    public enum ESrcQuantityType
    {
        Amplitude = 0,
        Phase,
        Frequency,
        Magnitude
    }

    ///////////////////////////////////////////////////////////////////////////
    // Rt Click handling for "Apply before Test"
    ///////////////////////////////////////////////////////////////////////////
    public enum ETestOrWorksheetType
    {
        /// <summary>
        /// WsIfExists is 0, so it is the default for an unassigned field rather than None, which is
        /// 3.
        /// </summary>
        WsIfExists = 0,
        TestOnly,
        ApplyToTest,
        None,
        Test,
        TestInWs,
        WorksheetIfExists,
        WorksheetInTest,
        WorksheetOnlyIfApplyToTest
    }

    ///////////////////////////////////////////////////////////////////////////
    // Test condition types
    ///////////////////////////////////////////////////////////////////////////
    public enum ETestConditionType
    {
        /// <summary>
        /// Test is 0 and so is the default value; None is 2.
        /// </summary>
        Test = 0,
        Result,
        None
    }

    public enum EnumActionType
    {
        /// <summary>
        /// No explicit start, so None is 0 and the default. NONE is 6, NA is 5, Undefined is 8 and
        /// enumATNone is 9. None and NONE differ only in case, so a case-insensitive parse of
        /// "none" cannot tell them apart.
        /// </summary>
        None,
        Current,
        Voltage,
        Phase,
        Frequency,
        NA,
        NONE,
        UnKnown,
        Undefined,
        enumATNone,
        notSpecifiedType
    };

    public enum EVoltageSource
    {
        /// <summary>
        /// The name's digit is not its value: V1 is 0 and V0 is 6, the member after V6.
        /// </summary>
        V1 = 0,
        V2,
        V3,
        V4,
        V5,
        V6,
        V0,
        VA,
        VB,
        VC,
        VN,
        VP,
        VR,
        VS,
        VT,
        VY
    }

    public enum ECurrentSource
    {
        /// <summary>
        /// I0 comes after I9, so its value is 9 while I1 is 0.
        /// </summary>
        I1 = 0,
        I2,
        I3,
        I4,
        I5,
        I6,
        I7,
        I8,
        I9,
        I0,
        IA,
        IB,
        IC,
        IN,
        IP,
        IR,
        IS,
        IT,
        IY
    }

    public enum EImpedanceCharType
    {
        /// <summary>
        /// The first four values, 0 to 3, follow the order of the IMPEDANCE_ string constants.
        /// QuadRectangular (9) and QuadRect (3) are separate values.
        /// </summary>
        Mho = 0,
        OMho,
        QuadPolar, // point limit = 4
        QuadRect,	// point limit = 8
        Undefined,
        MhoAngle,
        NA,
        OffsetMhoAngle,
        QuadAngle,
        QuadRectangular
    }

    public enum EPWinChannelType
    {
        /// <summary>
        /// Undefined is 5, not 0, so an unassigned field reads as Analog.
        /// </summary>
        Analog = 0,
        Digital,
        Motion,
        Dual,
        Compressed,
        Undefined,
        NotSupported,
        Signal
    }

    public enum EPWinToleranceType
    {
        /// <summary>
        /// Percent is 0 and is the default; Undefined is 4.
        /// </summary>
        Percent = 0,
        Cycles,
        MSec,
        Sec,
        Undefined
    }

    /// <summary>
    /// Selects which legacy database layout is being converted. The callers name the two layouts
    /// in several ways: the ProTesT (SQL Anywhere .db) names share 0, the F6Test (Access .mdb)
    /// names share 1.
    /// </summary>
    public enum ELegacyDb
    {
        /// <summary>
        /// Aliases share a value, so any two of them compare equal, and a switch cannot list two
        /// aliases as separate case labels. ToString on 0 or 1 returns one of the matching names,
        /// but which one is not fixed, so names do not round-trip. None equals PTDb, so the default
        /// selects the PTDb layout.
        /// </summary>
        PTDb = 0,
        F6TestDb = 1,
        None = PTDb,
        PT = PTDb,
        ProTesT = PTDb,
        ProTesT10 = PTDb,
        ProtSET = PTDb,
        Protest = PTDb,
        ProtestDb = PTDb,
        ProtestWorks = PTDb,
        TesT = PTDb,
        Test = PTDb,
        TestEasyCommon = PTDb,
        F2Mdb = PTDb,
        kDB = PTDb,
        F6 = F6TestDb,
        F6T = F6TestDb,
        F6Test = F6TestDb,
        F6TestMDB = F6TestDb,
        TesTDb = F6TestDb
    }
     
    #endregion
}
