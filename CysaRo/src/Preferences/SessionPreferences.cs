/*
 * Holds the application's session-level settings (line frequency, phase naming and symbols,
 * web-service connection details, display units, dialog and report options, and browser list
 * layout) and moves them to and from the registry through the base class's RegistryRead and
 * RegistryWrite. LoadAllRegistrySettings lets the base load first, then calls one private RR*
 * reader per setting; SaveAllRegistrySettings calls the matching RW* writers and hands off to the
 * base last. Most values live in private fields whose initializers act as the fallback passed to
 * RegistryRead. Others are auto-properties whose fallback is a literal at the read site. The
 * chosen display units drive the derived format strings, decimal precisions and unit conversion
 * factors, so each of those reflects whatever unit was last loaded or assigned.
 */
using System;
using Obsaro.Infrastructure;
using Microsoft.Win32;
using CysaRo;
using Obsaro.Util;
using Obsaro.Units;

namespace Obsaro.Preferences
{

    /// <summary>
    /// This class contains preferences values that are application session-level
    /// only.  Values are read from the registry in LoadAllRegistrySettings() and
    /// written in the SaveAllRegistrySettings() call.
    /// </summary>
    public class SessionPreferences : PreferencesBase
    {
        /// <summary>
        /// Activation code
        /// </summary>
        public string ActivationCode
        {
            // No initializer, so this stays null until RRActivationCode runs; that reader falls
            // back to an empty string when the registry has no value.
            get;
            set;
        }

        /// <summary>
        /// Temporary license code
        /// </summary>
        public string TemporaryLicenseCode
        {
            // Filled only by RRTemporaryLicenseCode, which uses an empty string as its fallback;
            // before loading it is null.
            get;
            set;
        }

        /// <summary>
        /// The nominal hertz value for this session.
        /// </summary>
        public ELineFrequency LineFrequency
        {
            // This value also selects the divisor that CyclesReferenceFrequency returns, so
            // changing it changes every time value converted to or from Cycles.
            get { return m_eLineFrequency; }
            set { m_eLineFrequency = value; }
        }
        private ELineFrequency m_eLineFrequency;

        /// <summary>
        /// The default naming convention for phases in this session.
        /// </summary>
        public EPhaseNaming PhaseNaming
        {
            get { return m_ePhaseNaming; }
            set { m_ePhaseNaming = value; }
        }
        private EPhaseNaming m_ePhaseNaming;

        /// <summary>
        /// The phase A symbol caption (Abc, A', A, Red, a1, etc).
        /// </summary>
        public string PhaseSymbol_A
        {
            get { return m_sPhaseASymbol; }
            // The setter upper-cases the caption, so assigning null throws a
            // NullReferenceException; RRPhaseSymbols assigns the field directly, so a caption read
            // from the registry is kept exactly as stored.
            set { m_sPhaseASymbol = value.ToUpper(); }
        }
        private string m_sPhaseASymbol = "A";

        /// <summary>
        /// The phase B symbol caption (Bbc, B', B, Yellow, b1, etc).
        /// </summary>
        public string PhaseSymbol_B
        {
            get { return m_sPhaseBSymbol; }
            // Upper-cased on assignment just like phase A; registry reads bypass this setter and
            // keep the stored casing.
            set { m_sPhaseBSymbol = value.ToUpper(); }
        }
        private string m_sPhaseBSymbol = "B";

        /// <summary>
        /// The phase C symbol caption (Cbc, C', C, Blue, c1, etc).
        /// </summary>
        public string PhaseSymbol_C
        {
            get { return m_sPhaseCSymbol; }
            // Upper-cased on assignment just like phases A and B; registry reads bypass this
            // setter and keep the stored casing.
            set { m_sPhaseCSymbol = value.ToUpper(); }
        }
        private string m_sPhaseCSymbol = "C";

        /// <summary>
        /// Direction of phase rotation: ABC or ACB.
        /// </summary>
        public ERotation PhaseRotation
        {
            get { return m_eRotation; }
            set { m_eRotation = value; }
        }
        private ERotation m_eRotation;

        /// <summary>
        /// default printer for this session (used for viausl)
        /// </summary>
        public string PrinterName
        {
            // The setter upper-cases the name, but RRPrinterName writes the backing field
            // directly, so a loaded name keeps its stored casing until it is reassigned through
            // this property.
            get { return m_sPrinterName; }
            set { m_sPrinterName = value.ToUpper(); }
        }
        private string m_sPrinterName = string.Empty;

        /// <summary>
        /// URL of the EVROVIA Web Service Host we connect to.
        /// </summary>
        public string WebServiceURL
        {
            // The auto-property holds the live value; the separate field below is used only as the
            // fallback that RREvroviaWebURL passes when the registry has no entry.
            get;
            set;
        }
        /// <summary>
        /// Only RREvroviaWebURL reads this field, as the default for WebServiceURL; nothing in this
        /// class assigns it.
        /// </summary>
        protected string m_sWebServiceURL = "http://service.example/EvroviaWeb/EvroviaWeb.asmx";

        /// <summary>
        /// URL of the EVROVIA Web Authentication Service Host we connect to.
        /// </summary>
        public string WebAuthenticationURL
        {
            // Like WebServiceURL, the live value is in the auto-property and the field below only
            // supplies the registry fallback in RREvroviaDamURL.
            get;
            set;
        }
        private string m_sWebAuthenURL = "http://service.example/EvroviaDAM/EvroviaDAM.asmx";

        /// <summary>
        /// The Username used to connect to the Web Service
        /// </summary>
        public string WebServiceUsername
        {
            get { return m_sWebServiceUsername; }
            set { m_sWebServiceUsername = value; }
        }
        private string m_sWebServiceUsername = String.Empty;

        /// <summary>
        /// The Company Name used to connect to the DAM Authentication Service
        /// </summary>
        public string WebAuthentCompany
        {
            get { return m_sWebAuthentCompany; }
            set { m_sWebAuthentCompany = value; }
        }
        private string m_sWebAuthentCompany = String.Empty;

        /// <summary>
        /// The Password Used to connect (encrypted in the registry).
        /// </summary>
        public byte[] WebEncryptedPW
        {
            // The byte array is stored and written to the registry exactly as given; nothing here
            // encrypts or decrypts it, and the field starts as an empty array rather than null.
            get { return m_abWebEncryptedPW; }
            set { m_abWebEncryptedPW = value; }
        }
        private byte[] m_abWebEncryptedPW = new byte[0];

        /// <summary>
        /// Whether to use Windows authentication to connect to services
        /// </summary>
        public bool WebWindowsLogin
        {
            get { return m_bIsWindowsLogin; }
            set { m_bIsWindowsLogin = value; }
        }
        private bool m_bIsWindowsLogin;

        /// <summary>
        /// The directory to save a test to.
        /// </summary>
        public string SaveToPath
        {
            // Loaded by RRSaveToPath with FileHelper.DefaultPersonalDataFolder as the fallback
            // when no value is stored.
            get;
            set;
        }

        /// <summary>
        /// Whether to display warnings when importing DataPAC Station files.
        /// </summary>
        public bool ReportImportWarnings
        {
            get { return m_bReportImportWarnings; }
            set { m_bReportImportWarnings = value; }
        }
        private bool m_bReportImportWarnings = true;

        /// <summary>
        /// Whether to display a message about channels that are blocked out by
        /// license scope.
        /// </summary>
        public bool ReportDroppedChannels
        {
            get { return m_bReportDroppedChannels; }
            set { m_bReportDroppedChannels = value; }
        }
        private bool m_bReportDroppedChannels = true;

        /// <summary>
        /// Whether to display a message about unsupported test parameters. 
        /// </summary>
        public bool ReportUnsupportedParams
        {
            get { return m_bReportUnsupportedParams; }
            set { m_bReportUnsupportedParams = value; }
        }
        private bool m_bReportUnsupportedParams = true;

        /// <summary>
        /// The saved window position.
        /// </summary>
        public string WindowPos
        {
            get;
            set;
        }

        /// <summary>
        /// The file browser sort column.
        /// </summary>
        public int FileBrowserSortColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the file browser sort is ascending
        /// </summary>
        public bool FileBrowserSortAscend
        {
            get;
            set;
        }

        /// <summary>
        /// The web browser sort column.
        /// </summary>
        public int WebBrowserSortColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the web browser sort is ascending
        /// </summary>
        public bool WebBrowserSortAscend
        {
            get;
            set;
        }

        /// <summary>
        /// File browser column widths
        /// </summary>
        private string[] m_asFileListColWidths = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                                string.Empty };
        /// <summary>
        /// Getter only, and it returns the live array itself, so callers change widths by assigning
        /// its elements; RWFileListWidths then writes each of the six slots under its own indexed
        /// key.
        /// </summary>
        public string[] FileListColWidths
        {
            get { return m_asFileListColWidths; }
        }

        /// <summary>
        /// Mru browser column widths
        /// </summary>
        public string MruListWidths
        {
            get;
            set;
        }

        /// <summary>
        /// Web browser column widths
        /// </summary>
        public string WebListWidths
        {
            get;
            set;
        }

        /// <summary>
        /// File browser column orders
        /// </summary>
        private string[] m_asFileListColOrder = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                               string.Empty };
        /// <summary>
        /// Returns the live six-slot array like FileListColWidths; its elements are persisted one
        /// key per index by RWFileListOrder.
        /// </summary>
        public string[] FileListColOrder
        {
            get { return m_asFileListColOrder; }
        }

        /// <summary>
        /// Mru browser column orders
        /// </summary>
        public string MruListOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Web browser column orders
        /// </summary>
        public string WebListOrder
        {
            get;
            set;
        }

        /// <summary>
        /// Test-type notes layout.
        /// </summary>
        public bool NotesLayoutVert
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to display a message when importing a sequence of events 
        /// with unsupported timing events.
        /// </summary>
        public bool ReportUnsupportedTimingEv
        {
            get { return m_bReportUnsupportedTimingEv; }
            set { m_bReportUnsupportedTimingEv = value; }
        }
        /// <summary>
        /// Unlike the other Report* flags, which start true, this one defaults to false.
        /// </summary>
        private bool m_bReportUnsupportedTimingEv = false;

        /// <summary>
        /// time display units
        /// </summary>
        public EDisplayUnitsTime UnitsTime
        {
            get { return m_eUnitsTime; }
            set { m_eUnitsTime = value; }
        }
        private EDisplayUnitsTime m_eUnitsTime = EDisplayUnitsTime.Milliseconds;

        /// <summary>
        /// length display units
        /// </summary>
        public EDisplayUnitsLength UnitsLength
        {
            get { return m_eUnitsLength; }
            set { m_eUnitsLength = value; }
        }
        private EDisplayUnitsLength m_eUnitsLength = EDisplayUnitsLength.Millimeters;

        /// <summary>
        /// linear velocity display units
        /// </summary>
        public EDisplayUnitsLinearVelocity UnitsLinVelocity
        {
            get { return m_eUnitsLinVelocity; }
            set { m_eUnitsLinVelocity = value; }
        }
        private EDisplayUnitsLinearVelocity m_eUnitsLinVelocity =
            EDisplayUnitsLinearVelocity.MetersPerSecond;

        /// <summary>
        /// angular velocity display units
        /// </summary>
        public EDisplayUnitsAngularVelocity UnitsAngVelocity
        {
            get { return m_eUnitsAngVelocity; }
            set { m_eUnitsAngVelocity = value; }
        }
        private EDisplayUnitsAngularVelocity m_eUnitsAngVelocity =
            EDisplayUnitsAngularVelocity.DegreesPerSecond;

        /// <summary>
        /// rotation display units
        /// </summary>
        public EDisplayUnitsRotation UnitsRotation
        {
            get { return m_eUnitsRotation; }
            set { m_eUnitsRotation = value; }
        }
        private EDisplayUnitsRotation m_eUnitsRotation = EDisplayUnitsRotation.Degrees;

        /// <summary>
        /// phase display units
        /// </summary>
        public EDisplayUnitsPhase UnitsPhase
        {
            get { return m_eUnitsPhase; }
            set { m_eUnitsPhase = value; }
        }
        private EDisplayUnitsPhase m_eUnitsPhase = EDisplayUnitsPhase.Both;

        /// <summary>
        /// current display units
        /// </summary>
        public EDisplayUnitsCurrent UnitsCurrent
        {
            get { return m_eUnitsCurrent; }
            set { m_eUnitsCurrent = value; }
        }
        private EDisplayUnitsCurrent m_eUnitsCurrent = EDisplayUnitsCurrent.AmperesRms;

        /// <summary>
        /// voltage display units
        /// </summary>
        public EDisplayUnitsVoltage UnitsVoltage
        {
            get { return m_eUnitsVoltage; }
            set { m_eUnitsVoltage = value; }
        }
        private EDisplayUnitsVoltage m_eUnitsVoltage = EDisplayUnitsVoltage.VoltsRms;

        /// <summary>
        /// temperature display units
        /// </summary>
        public EDisplayUnitsTemperature UnitsTemperature
        {
            // Auto-property with no initializer; RRUnitsTemperature supplies Celsius as the
            // registry fallback.
            get;
            set;
        }

        /// <summary>
        /// Whether to accept the default channel assignments.
        /// </summary>
        public bool AcceptDefaultChannelAssignments
        {
            get { return m_bDefaultChannelAssignments; }
            set { m_bDefaultChannelAssignments = value; }
        }
        private bool m_bDefaultChannelAssignments;

        /// <summary>
        /// Whether to use numbers for I sources.
        /// </summary>
        public bool UseNumbersForISources
        {
            get { return m_bUseNumbersForISources; }
            set { m_bUseNumbersForISources = value; }
        }
        private bool m_bUseNumbersForISources;

        /// <summary>
        /// Whether printing is landscape.
        /// </summary>
        public bool IsLandscapePrinting
        {
            get { return m_bIsLandscapePrinting; }
            set { m_bIsLandscapePrinting = value; }
        }
        private bool m_bIsLandscapePrinting = true;

        /// <summary>
        /// Number of purge days.
        /// </summary>
        public int PurgeDays
        {
            get { return m_icPurgeDays; }
            // Defaults to 10 and is read back as an int, so the stored registry value must be an
            // integer.
            set { m_icPurgeDays = value; }
        }
        private int m_icPurgeDays = 10;

        /// <summary>
        /// The custom line frequency.
        /// </summary>
        public decimal CustomLineFrequency
        {
            get { return m_oCustomLineFrequency; }
            set { m_oCustomLineFrequency = value; }
        }
        /// <summary>
        /// Only used by CyclesReferenceFrequency when LineFrequency is Custom; the 60 default
        /// applies until the registry supplies another value.
        /// </summary>
        private decimal m_oCustomLineFrequency = new decimal(60);

        /// <summary>
        /// Whether inner forms are maximized.
        /// </summary>
        public bool InnerFormStateMaximized
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to confirm deleting a row.
        /// </summary>
        public bool ConfirmRowDelete
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to always confirm exit.
        /// </summary>
        public bool AlwaysConfirmExit
        {
            get { return m_bAlwaysConfirmExit; }
            set { m_bAlwaysConfirmExit = value; }
        }
        private bool m_bAlwaysConfirmExit = true;

        /// <summary>
        /// Whether to show the meatball when the last form closes.
        /// </summary>
        public bool ShowMeatballOnLastFormClose
        {
            get { return m_bShowMeatballOnLastFormClose; }
            set { m_bShowMeatballOnLastFormClose = value; }
        }
        private bool m_bShowMeatballOnLastFormClose = true;

        /// <summary>
        /// Whether to close the previous window when opening another one.
        /// </summary>
        public bool ClosePreviousWindowOnOpen
        {
            get { return m_bClosePreviousWindowOnOpen; }
            set { m_bClosePreviousWindowOnOpen = value; }
        }
        private bool m_bClosePreviousWindowOnOpen;

        /// <summary>
        /// Whether to show the meatball on startup.
        /// </summary>
        public bool ShowMeatballOnStartup
        {
            get { return m_bShowMeatballOnStartup; }
            set { m_bShowMeatballOnStartup = value; }
        }
        private bool m_bShowMeatballOnStartup = true;

        /// <summary>
        /// report logo file path
        /// </summary>
        public string ReportLogoPath
        {
            get;
            set;
        }

        /// <summary>
        /// report title
        /// </summary>
        public string ReportTitle
        {
            get;
            set;
        }

        /// <summary>
        /// report header
        /// </summary>
        public string ReportHeader
        {
            get;
            set;
        }

        /// <summary>
        /// report footer
        /// </summary>
        public string ReportFooter
        {
            get;
            set;
        }

        /// <summary>
        /// file path
        /// </summary>
        public string FileSaveAsPath
        {
            get;
            set;
        }

        /// <summary>
        /// default rtf editor font size
        /// </summary>
        public float DefaultRtfEditorFontSize
        {
            get;
            set;
        }

        #region                     DataGridView format string helpers

        /// <summary>
        /// Places the escaped time symbol into the {0} slot of GridBasicFormatStringTime. For
        /// Milliseconds that pattern is "0.0# {0}", so the result is "0.0# " followed by the
        /// escaped symbol, a custom numeric format for grid cells.
        /// </summary>
        public string GridFormatStringTime
        { get { return string.Format(GridBasicFormatStringTime, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsTime), UnitsTime))); } }

        /// <summary>
        /// Length pattern with the escaped length symbol substituted; for Millimeters this gives
        /// one decimal place, and for every other length unit it gives three.
        /// </summary>
        public string GridFormatStringLength
        { get { return string.Format(GridBasicFormatStringLength, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsLength), UnitsLength))); } }

        /// <summary>
        /// Linear velocity pattern with its symbol substituted. The decimals come from
        /// GridBasicFormatStringLinVelocity: three for meters per second, two for feet per second,
        /// and one otherwise.
        /// </summary>
        public string GridFormatStringLinVelocity
        { get { return string.Format(GridBasicFormatStringLinVelocity, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsLinearVelocity), UnitsLinVelocity))); } }

        /// <summary>
        /// Angular velocity pattern with its symbol substituted; degrees per second uses "0.0{0}",
        /// so the symbol follows the number with no space.
        /// </summary>
        public string GridFormatStringAngVelocity
        { get { return string.Format(GridBasicFormatStringAngVelocity, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsAngularVelocity), UnitsAngVelocity))); } }

        /// <summary>
        /// Rotation pattern with its symbol substituted; for Degrees the symbol is appended
        /// directly to the number, while other units get a space.
        /// </summary>
        public string GridFormatStringRotation
        { get { return string.Format(GridBasicFormatStringRotation, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsRotation), UnitsRotation))); } }

        /// <summary>
        /// Current and voltage share GridBasicFormatStringAnalog, so both always show two to three
        /// decimals whatever unit is chosen; only the symbol differs.
        /// </summary>
        public string GridFormatStringCurrent
        { get { return string.Format(GridBasicFormatStringAnalog, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsCurrent), UnitsCurrent))); } }

        public string GridFormatStringVoltage
        { get { return string.Format(GridBasicFormatStringAnalog, Units.UnitsConverterBase.EscapedFormatString(UnitSymbol(typeof(EDisplayUnitsVoltage), UnitsVoltage))); } }
        #endregion

        #region                     Format string helpers

        /// <summary>
        /// Fixed at three decimals followed by the escaped "Hz" text, so unlike the other grid
        /// formats it does not depend on any unit preference.
        /// </summary>
        public string GridBasicFormatStringCycles
        { get { return string.Format(@"0.000 {0}", Units.UnitsConverterBase.EscapedFormatString("Hz")); } }

        /// <summary>
        /// A trailing # is an optional digit: with Milliseconds "0.0# {0}" shows 3.1 as "3.1" and
        /// 3.14159 as "3.14". Cycles shows two to three decimals, and any other time unit shows
        /// four to five.
        /// </summary>
        public string GridBasicFormatStringTime
        { get { return (UnitsTime == EDisplayUnitsTime.Cycles) ? "0.00# {0}" : (UnitsTime == EDisplayUnitsTime.Milliseconds) ? "0.0# {0}" : "0.0000# {0}"; } }

        /// <summary>
        /// Millimeters get one fixed decimal; any other length unit, such as Inches or Feet, gets
        /// three.
        /// </summary>
        public string GridBasicFormatStringLength
        { get { return (UnitsLength == EDisplayUnitsLength.Millimeters) ? "0.0 {0}" : "0.000 {0}"; } }

        public string GridBasicFormatStringLinVelocity
        {
            get
            {
                // Checks meters per second first, then feet per second; every remaining unit, such
                // as millimeters or inches per second, falls to one decimal.
                return (UnitsLinVelocity == EDisplayUnitsLinearVelocity.MetersPerSecond) ? "0.000 {0}"
                    : (UnitsLinVelocity == EDisplayUnitsLinearVelocity.FeetPerSecond) ? "0.00 {0}" : "0.0 {0}";
            }
        }

        /// <summary>
        /// The degrees pattern has no space before {0}, so the symbol is written right after the
        /// digits; radians use two decimals and a space.
        /// </summary>
        public string GridBasicFormatStringRotation
        { get { return (UnitsRotation == EDisplayUnitsRotation.Degrees) ? "0.0{0}" : "0.00 {0}"; } }

        /// <summary>
        /// Same layout as rotation: degrees per second has no space before the symbol and one
        /// decimal, and other units have two decimals and a space.
        /// </summary>
        public string GridBasicFormatStringAngVelocity
        { get { return (UnitsAngVelocity == EDisplayUnitsAngularVelocity.DegreesPerSecond) ? "0.0{0}" : "0.00 {0}"; } }

        public string GridBasicFormatStringAnalog
        { get { return "0.00# {0}"; ; } }

        /// <summary>
        /// Instance shortcut that passes the current UnitsTime to the static GetFormatStringTime,
        /// so callers without an instance can still ask for any unit.
        /// </summary>
        public string FormatStringTime
        { get { return SessionPreferences.GetFormatStringTime(UnitsTime); } }
        public static string GetFormatStringTime(EDisplayUnitsTime eUnits)
        {
            // Returns a composite format with {0} for the value and {1} for the symbol, e.g.
            // string.Format("{0:0.0} {1}", 12.345, sym) gives "12.3 " followed by sym for
            // Milliseconds. The digit counts match NumberFormatTime and PrecisionTime.
            return (eUnits == EDisplayUnitsTime.Cycles) ? "{0:0.00} {1}" : (eUnits == EDisplayUnitsTime.Milliseconds) ? "{0:0.0} {1}" : "{0:0.0000} {1}";
        }
        public string FormatStringLength
        { get { return SessionPreferences.GetFormatStringLength(UnitsLength); } }
        public static string GetFormatStringLength(EDisplayUnitsLength eUnits)
        {
            // Composite format with value and symbol slots: one decimal for Millimeters and three
            // for other length units, the same choice as GetNumberFormatLength.
            return (eUnits == EDisplayUnitsLength.Millimeters) ? "{0:0.0} {1}" : "{0:0.000} {1}";
        }
        public string FormatStringLinVelocity
        { get { return SessionPreferences.GetFormatStringLinVelocity(UnitsLinVelocity); } }
        public static string GetFormatStringLinVelocity(EDisplayUnitsLinearVelocity eUnits)
        {
            // Three decimals for meters per second, two for feet per second, and one otherwise,
            // the same ordering as the grid and precision variants.
            return (eUnits == EDisplayUnitsLinearVelocity.MetersPerSecond) ? "{0:0.000} {1}" :
                   (eUnits == EDisplayUnitsLinearVelocity.FeetPerSecond) ? "{0:0.00} {1}" : "{0:0.0} {1}";
        }
        public string FormatStringRotation
        { get { return SessionPreferences.GetFormatStringRotation(UnitsRotation); } }
        public static string GetFormatStringRotation(EDisplayUnitsRotation eUnits)
        {
            // For Degrees the {1} symbol follows the number with no space; other rotation units
            // get two decimals and a space.
            return (eUnits == EDisplayUnitsRotation.Degrees) ? "{0:0.0}{1}" : "{0:0.00} {1}";
        }
        public string FormatStringAngVelocity
        { get { return SessionPreferences.GetFormatStringAngVelocity(UnitsAngVelocity); } }
        public static string GetFormatStringAngVelocity(EDisplayUnitsAngularVelocity eUnits)
        {
            // Degrees per second is shown as a whole number with the symbol attached; other units
            // get two decimals and a space before the symbol.
            return (eUnits == EDisplayUnitsAngularVelocity.DegreesPerSecond) ? "{0:0}{1}" : "{0:0.00} {1}";
        }
        public string FormatStringAnalog
        {
            // Returns the custom numeric pattern with a {0} symbol slot, the same text as
            // GridBasicFormatStringAnalog, not a "{0:...}" composite like the other FormatString
            // properties.
            get { return SessionPreferences.GetFormatStringAnalog(); }
        }
        private static string GetFormatStringAnalog()
        {
            return "0.00# {0}";
        }
        public static string GetFormatStringVoltage()
        {
            // Voltage composite format with one to two decimals; it takes no unit argument, so the
            // chosen voltage unit does not change the digits.
            return "{0:0.0#} {1}";
        }
        public static string GetFormatStringCurrent()
        {
            // Current composite format with two to three decimals; like the voltage version it
            // ignores the chosen current unit.
            return "{0:0.00#} {1}";
        }

        #endregion  //      Format string helpers

        #region                     NumberFormat string helpers
        /// <summary>
        /// NumberFormat values are bare numeric patterns with no symbol slot, for callers that pass
        /// them straight to ToString on a number.
        /// </summary>
        public string NumberFormatTime
        { get { return SessionPreferences.GetNumberFormatTime(UnitsTime); } }
        public static string GetNumberFormatTime(EDisplayUnitsTime eUnits)
        {
            // Two decimals for Cycles, one for Milliseconds, and four for any other time unit, the
            // same digit counts as PrecisionTime.
            return (eUnits == EDisplayUnitsTime.Cycles) ? "0.00" : (eUnits == EDisplayUnitsTime.Milliseconds) ? "0.0" : "0.0000";
        }
        public string NumberFormatLength
        { get { return SessionPreferences.GetNumberFormatLength(UnitsLength); } }
        public static string GetNumberFormatLength(EDisplayUnitsLength eUnits)
        {
            // One decimal for Millimeters and three for every other length unit, matching
            // PrecisionLength.
            return (eUnits == EDisplayUnitsLength.Millimeters) ? "0.0" : "0.000";
        }
        public string NumberFormatLinVelocity
        { get { return SessionPreferences.GetNumberFormatLinVelocity(UnitsLinVelocity); } }
        public static string GetNumberFormatLinVelocity(EDisplayUnitsLinearVelocity eUnits)
        {
            // Three, two or one decimals for meters per second, feet per second and the rest,
            // matching PrecisionLinVelocity.
            return (eUnits == EDisplayUnitsLinearVelocity.MetersPerSecond) ? "0.000" :
                   (eUnits == EDisplayUnitsLinearVelocity.FeetPerSecond) ? "0.00" : "0.0";
        }
        public string NumberFormatRotation
        { get { return SessionPreferences.GetNumberFormatRotation(UnitsRotation); } }
        public static string GetNumberFormatRotation(EDisplayUnitsRotation eUnits)
        {
            // One decimal for Degrees and two otherwise, matching PrecisionRotation.
            return (eUnits == EDisplayUnitsRotation.Degrees) ? "0.0" : "0.00";
        }
        public string NumberFormatAngVelocity
        { get { return SessionPreferences.GetNumberFormatAngVelocity(UnitsAngVelocity); } }
        public static string GetNumberFormatAngVelocity(EDisplayUnitsAngularVelocity eUnits)
        {
            // Whole numbers for degrees per second and two decimals otherwise, matching
            // PrecisionAngVelocity.
            return (eUnits == EDisplayUnitsAngularVelocity.DegreesPerSecond) ? "0" : "0.00";
        }
        /// <summary>
        /// Unlike the other NumberFormat properties this one is static, since it depends on no unit
        /// preference.
        /// </summary>
        public static string NumberFormatAnalog
        { get { return SessionPreferences.GetNumberFormatAnalog(); } }
        public static string GetNumberFormatAnalog()
        {
            // Two fixed decimals plus up to two optional ones, so 1.5 is shown as "1.50" and
            // 1.23456 as "1.2346".
            return "0.00##";
        }
        #endregion  //      Format string helpers

        #region                     precisions (next 5)

        /// <summary>
        /// Returns the count of fixed decimals used by the matching time formats: 2 for Cycles, 1
        /// for Milliseconds, and 4 otherwise.
        /// </summary>
        public int PrecisionTime
        { get { return (UnitsTime == EDisplayUnitsTime.Cycles) ? 2 :
                              (UnitsTime == EDisplayUnitsTime.Milliseconds) ? 1 : 4; } }

        /// <summary>
        /// 1 for Millimeters and 3 for every other length unit, the fixed decimal count of the
        /// length formats.
        /// </summary>
        public int PrecisionLength
        { get { return (UnitsLength == EDisplayUnitsLength.Millimeters) ? 1 : 3; } }

        /// <summary>
        /// 3 for meters per second, 2 for feet per second, and 1 for any other linear velocity
        /// unit.
        /// </summary>
        public int PrecisionLinVelocity
        { get { return (UnitsLinVelocity == EDisplayUnitsLinearVelocity.MetersPerSecond) ? 3 :
                              (UnitsLinVelocity == EDisplayUnitsLinearVelocity.FeetPerSecond) ? 2 : 1; } }

        /// <summary>
        /// 1 for Degrees and 2 for other rotation units.
        /// </summary>
        public int PrecisionRotation
        { get { return (UnitsRotation == EDisplayUnitsRotation.Degrees) ? 1 : 2; } }

        /// <summary>
        /// 0 for degrees per second, which matches the whole-number "0" format; 2 otherwise.
        /// </summary>
        public int PrecisionAngVelocity
        { get { return (UnitsAngVelocity == EDisplayUnitsAngularVelocity.DegreesPerSecond) ? 0 : 2; } }

        /// <summary>
        /// Fixed at 3 whatever current or voltage unit is selected.
        /// </summary>
        public int PrecisionAnalog
        { get { return 3; } }

        #endregion  //      precisions

        #region                     load registry data

        /// <summary>
        /// Load all of the registry settings for the settings.  If the any 
        /// values don't exist , defaults are provided and written out to the 
        /// registry.
        /// </summary>
        protected override void LoadAllRegistrySettings()
        {
            base.LoadAllRegistrySettings( );   // load user settings first

            // Each RR* helper reads one setting into its field or property. This list must stay in
            // step with the RW* list in SaveAllRegistrySettings, because a setting left out of
            // either is not loaded or not persisted.
            RRLineFrequency ();
            RRCustomFrequency (); //do after RRLineFrequency, so we can be sure its already been read
            RRPhaseNaming ();
            RRPhaseRotation ();
            RRPhaseSymbols ();
            RREvroviaWebURL ();
            RREvroviaWebUsername ();
            RREvroviaDamURL ();
            RREvroviaDamCompany ();
            RREvroviaEncryptedPW ();
            RRUnitsTime ();
            RRUnitsLength ();
            RRUnitsLinVelocity ();
            RRUnitsAngVelocity ();
            RRUnitsRotation ();
            RRUnitsCurrent ();
            RRUnitsVoltage ();
            RRUnitsTemperature ();
            RRAcceptDefaultChannel ();
            RRReportImportWarnings ();
            RRReportDroppedChannels ();
            RRReportUnsupportedParms ();
            RRReportUnsupportedTE ();
            RRUseNumbersForISources ();
            RRPurgeDays ();
            RRAlwaysConfirmExit();
            RRShowMeatballOnLastFormClose ();
            RRShowMeatballOnStartup ();
            RRClosePreviousWindowOnOpen ();
            RRPrinterName ();         
            RRIsLandscapePrinting ();
            RRInnerFormStateMaximized ();
            RRWindowPos ();
            RRFileSaveAsPath ();
            RRReportLogoPath ();
            RRReportTitle ();
            RRReportHeader ();
            RRReportFooter ();
            RRFileBrowserSortColumn ();
            RRFileBrowserSortAscend ();
            RRWebBrowserSortColumn ();
            RRWebBrowserSortAscend ();
            RRConfirmRowDelete ();
            RRSaveToPath ();
            RRFileListWidths ();
            RRMruListWidths ();
            RRWebListWidths ();
            RRFileListOrder ();
            RRMruListOrder ();
            RRWebListOrder ();
            RRNotesLayoutVert ();
            RRDefaultRtfEditorFontSize();
            RRActivationCode();
            RRTemporaryLicenseCode();
        }
          
        #endregion  // load registry data

        #region                     save registry data

        /// <summary>
        /// Save all of the registry settings for the settings to the registry.
        /// </summary>
        public override void SaveAllRegistrySettings(bool bCloseKey)
        {
            // Writes every setting from its current field or property value, in the same order as
            // the load list, with no checks on the values.
            RWLineFrequency ();
            RWCustomFrequency ();
            RWPhaseNaming ();
            RWPhaseRotation ();
            RWPhaseSymbols ();
            RWEvroviaWebURL ();
            RWEvroviaWebUsername ();
            RWEvroviaDamURL ();
            RWEvroviaDamCompany ();
            RWEvroviaEncryptedPW ();
            RWUnitsTime ();
            RWUnitsLength ();
            RWUnitsLinVelocity ();
            RWUnitsAngVelocity ();
            RWUnitsRotation ();
            RWUnitsCurrent ();
            RWUnitsVoltage ();
            RWUnitsTemperature ();
            RWAcceptDefaultChannel ();
            RWReportImportWarnings ();
            RWReportDroppedChannels ();
            RWReportUnsupportedParms ();
            RWReportUnsupportedTE ();
            RWUseNumbersForISources ();
            RWPurgeDays ();
            RWAlwaysConfirmExit();
            RWShowMeatballOnLastFormClose ();
            RWShowMeatballOnStartup ();
            RWClosePreviousWindowOnOpen ();
            RWPrinterName ();         
            RWIsLandscapePrinting ();
            RWInnerFormStateMaximized ();
            RWWindowPos ();
            RWFileSaveAsPath ();
            RWReportLogoPath ();
            RWReportTitle ();
            RWReportHeader ();
            RWReportFooter ();
            RWFileBrowserSortColumn ();
            RWFileBrowserSortAscend ();
            RWWebBrowserSortColumn ();
            RWWebBrowserSortAscend ();
            RWConfirmRowDelete ();
            RWSaveToPath ();
            RWFileListWidths ();
            RWMruListWidths ();
            RWWebListWidths ();
            RWFileListOrder ();
            RWMruListOrder ();
            RWWebListOrder ();
            RWNotesLayoutVert ();
            RWDefaultRtfEditorFontSize();
            RWActivationCode();
            RWTemporaryLicenseCode();


            // The base call comes after every RW* call, so the bCloseKey flag reaches the base
            // only once all of this class's values have been written.
            base.SaveAllRegistrySettings (bCloseKey);
        }
        #endregion  // save registry data

        /// <summary>
        /// Save the EVROVIA Web preferences selected in the EVROVIA Web dialog.
        /// </summary>
        public void SaveEvroviaWebPreferences()
        {
            // Writes only the five web-service settings and does not call the base
            // SaveAllRegistrySettings, so it persists the connection details without touching any
            // other setting.
            RWEvroviaWebURL ();
            RWEvroviaWebUsername ();
            RWEvroviaDamURL ();
            RWEvroviaDamCompany ();
            RWEvroviaEncryptedPW ();
        }

        #region Read/Write Specific Data

        #region     Data Acquisition

        #region     Line Frequency functions
        /// <summary>
        /// The enum is written and read under the same key; on read, the current field value is
        /// passed as the fallback and the result is cast back to ELineFrequency.
        /// </summary>
        private void    RWLineFrequency () {RegistryWrite ("LineFrequency", m_eLineFrequency);}
        private void    RRLineFrequency () {m_eLineFrequency = (ELineFrequency)RegistryRead ("LineFrequency", m_eLineFrequency);}
        #endregion

        #region     Custom Frequency functions
        private void RWCustomFrequency()
        {
            // Writes the decimal custom frequency. RRCustomFrequency casts the stored object back
            // to decimal, so the value read must come back as a decimal.
            RegistryWrite("CustomFrequency", m_oCustomLineFrequency);
        }

        private void RRCustomFrequency()
        {
            // The current value, 60 unless already changed, is passed as the fallback for a
            // missing entry.
            m_oCustomLineFrequency = (decimal) RegistryRead("CustomFrequency", m_oCustomLineFrequency);
        }
        #endregion

        #region     Phase Naming functions
        /// <summary>
        /// Naming convention stored as its enum and cast back on read, with the current field as
        /// the fallback.
        /// </summary>
        private void    RWPhaseNaming () {RegistryWrite ("PhaseNaming", m_ePhaseNaming);}
        private void    RRPhaseNaming () {m_ePhaseNaming = (EPhaseNaming)RegistryRead ("PhaseNaming", m_ePhaseNaming);}
        #endregion

        #region     Phase Rotation functions
        /// <summary>
        /// Rotation direction stored as its enum and cast back on read, with the current field as
        /// the fallback.
        /// </summary>
        private void    RWPhaseRotation () {RegistryWrite ("PhaseRotation", m_eRotation);}
        private void    RRPhaseRotation () {m_eRotation = (ERotation)RegistryRead ("PhaseRotation", m_eRotation);}
        #endregion

        #region     Phase Symbols functions
        /// <summary>
        /// Each phase caption has its own key; RRPhaseSymbols reads the same three keys back.
        /// </summary>
        private void    RWPhaseSymbols ()
                        {   RegistryWrite ("PhaseASymbol", m_sPhaseASymbol);
                            RegistryWrite ("PhaseBSymbol", m_sPhaseBSymbol);
                            RegistryWrite ("PhaseCSymbol", m_sPhaseCSymbol);
                        }
        #endregion
        #endregion  // Data Acquisition

        #region     Evrovia Web Services

        #region     url functions
        private void    RWEvroviaWebURL () {RegistryWrite ("EvroviaWebURL", WebServiceURL);}
        /// <summary>
        /// The protected field supplies the fallback, but the result goes into the auto-property;
        /// RWEvroviaWebURL writes the property, so the field never changes through load or save.
        /// </summary>
        private void    RREvroviaWebURL () {WebServiceURL = (string)RegistryRead ("EvroviaWebURL", m_sWebServiceURL);}
        #endregion

        #region     username functions
        private void    RWEvroviaWebUsername () {RegistryWrite ("EvroviaWebUsername", m_sWebServiceUsername);}
        /// <summary>
        /// Username round-trips through its backing field, with the empty-string initializer as the
        /// fallback.
        /// </summary>
        private void    RREvroviaWebUsername () {m_sWebServiceUsername = (string)RegistryRead ("EvroviaWebUsername", m_sWebServiceUsername);}
        #endregion

        #region     url functions
        private void    RWEvroviaDamURL () {RegistryWrite ("EvroviaDamURL", WebAuthenticationURL);}
        /// <summary>
        /// Same pattern as the web URL: the field is only the fallback and the auto-property
        /// receives the loaded value.
        /// </summary>
        private void    RREvroviaDamURL () {WebAuthenticationURL = (string)RegistryRead ("EvroviaDamURL", m_sWebAuthenURL);}
        #endregion

        #region     company functions
        private void    RWEvroviaDamCompany () {RegistryWrite ("EvroviaDamCompany", m_sWebAuthentCompany);}
        /// <summary>
        /// Company name round-trips through its backing field, falling back to an empty string.
        /// </summary>
        private void    RREvroviaDamCompany () {m_sWebAuthentCompany = (string)RegistryRead ("EvroviaDamCompany", m_sWebAuthentCompany);}
        #endregion

        #region     encrypted PW functions
        private void    RWEvroviaEncryptedPW () {RegistryWrite ("EvroviaWebEncryptedPW", m_abWebEncryptedPW);}
        /// <summary>
        /// The result is cast to byte[], and the empty initial array is the fallback when nothing
        /// is stored.
        /// </summary>
        private void    RREvroviaEncryptedPW () {m_abWebEncryptedPW = (byte[])RegistryRead ("EvroviaWebEncryptedPW", m_abWebEncryptedPW);}
        #endregion
        #endregion  // Evrovia Web Services

        #region     Page Setup functions
        /// <summary>
        /// Assigns the field directly, so the upper-casing in the PrinterName setter is not applied
        /// to the loaded value.
        /// </summary>
        private void    RRPrinterName () {m_sPrinterName = (string)RegistryRead ("PrinterName", m_sPrinterName);}
        private void    RWPrinterName () {RegistryWrite ("PrinterName", m_sPrinterName);}
        #endregion

        #region     Save To Path functions
        /// <summary>
        /// The fallback is computed from FileHelper.DefaultPersonalDataFolder each time this runs,
        /// not stored in a field.
        /// </summary>
        private void RRSaveToPath() { SaveToPath = ((string) RegistryRead("SaveToPath", FileHelper.DefaultPersonalDataFolder)); }
        private void RWSaveToPath() { RegistryWrite("SaveToPath", SaveToPath); }
        #endregion

        #region     Phase Symbol functions
        /// <summary>
        /// Each caption falls back to its initializer ("A", "B" or "C"), and because the fields are
        /// assigned directly, the loaded text is not upper-cased.
        /// </summary>
        private void    RRPhaseSymbols ()
                        {   m_sPhaseASymbol = (string)RegistryRead ("PhaseASymbol", m_sPhaseASymbol);
                            m_sPhaseBSymbol = (string)RegistryRead ("PhaseBSymbol", m_sPhaseBSymbol);
                            m_sPhaseCSymbol = (string)RegistryRead ("PhaseCSymbol", m_sPhaseCSymbol);
                        }
        #endregion

        #region     Window Coors functions
        /// <summary>
        /// The window position is an opaque string here; an empty string is the fallback when
        /// nothing is saved.
        /// </summary>
        private void    RRWindowPos () {WindowPos = (string)RegistryRead ("WindowPos", string.Empty);}
        private void    RWWindowPos () {RegistryWrite ("WindowPos", WindowPos);}
        #endregion

        #region     Report Logo Path functions
        /// <summary>
        /// The property name and the registry key differ: ReportLogoPath is kept under
        /// "ReportLogoFile", and reading and writing must use the same key.
        /// </summary>
        private void    RRReportLogoPath () {ReportLogoPath = (string)RegistryRead ("ReportLogoFile", string.Empty);}
        private void    RWReportLogoPath () {RegistryWrite ("ReportLogoFile", ReportLogoPath);}
        #endregion

        #region     Report Title functions
        /// <summary>
        /// Report text settings fall back to empty strings.
        /// </summary>
        private void    RRReportTitle () {ReportTitle = (string)RegistryRead ("ReportTitle", string.Empty);}
        private void    RWReportTitle () {RegistryWrite ("ReportTitle", ReportTitle);}
        #endregion

        #region     Report Header functions
        private void    RRReportHeader () {ReportHeader = (string)RegistryRead ("ReportHeader", string.Empty);}
        private void    RWReportHeader () {RegistryWrite ("ReportHeader", ReportHeader);}
        #endregion

        #region     Report Footer functions
        private void    RRReportFooter () {ReportFooter = (string)RegistryRead ("ReportFooter", string.Empty);}
        private void    RWReportFooter () {RegistryWrite ("ReportFooter", ReportFooter);}
        #endregion

        #region     Units Time functions
        /// <summary>
        /// Public, unlike the other writers, so the time unit can be persisted on its own;
        /// RRUnitsTime also calls it to write back its fallback.
        /// </summary>
        public void RWUnitsTime() { RegistryWrite("UnitsTime", m_eUnitsTime); }
        private void RRUnitsTime()
        {
            // Any exception from the read or the cast is caught. The unit then resets to
            // Milliseconds, and that value is written straight back so the next load finds a
            // usable entry.
            try { m_eUnitsTime = (EDisplayUnitsTime)RegistryRead("UnitsTime", m_eUnitsTime); }
            catch { m_eUnitsTime = EDisplayUnitsTime.Milliseconds; RWUnitsTime(); }
        }
        #endregion

        #region     Units Length functions
        private void    RWUnitsLength () {RegistryWrite ("UnitsLength", m_eUnitsLength);}
        /// <summary>
        /// Read with the current unit as the fallback, Millimeters by default; no exception
        /// handling here, unlike the time reader.
        /// </summary>
        private void    RRUnitsLength () {m_eUnitsLength = (EDisplayUnitsLength)RegistryRead ("UnitsLength", m_eUnitsLength);}
        #endregion

        #region     Units Linear Velocity functions
        private void    RWUnitsLinVelocity () {RegistryWrite ("UnitsLinVelocity", m_eUnitsLinVelocity);}
        /// <summary>
        /// Falls back to meters per second by default.
        /// </summary>
        private void    RRUnitsLinVelocity () {m_eUnitsLinVelocity = (EDisplayUnitsLinearVelocity)RegistryRead ("UnitsLinVelocity", m_eUnitsLinVelocity);}
        #endregion

        #region     Units Angular Velocity functions
        private void    RWUnitsAngVelocity () {RegistryWrite ("UnitsAngVelocity", m_eUnitsAngVelocity);}
        /// <summary>
        /// Falls back to degrees per second by default.
        /// </summary>
        private void    RRUnitsAngVelocity () {m_eUnitsAngVelocity = (EDisplayUnitsAngularVelocity)RegistryRead ("UnitsAngVelocity", m_eUnitsAngVelocity);}
        #endregion

        #region     Units Rotation functions
        private void    RWUnitsRotation () {RegistryWrite ("UnitsRotation", m_eUnitsRotation);}
        /// <summary>
        /// Falls back to Degrees by default.
        /// </summary>
        private void    RRUnitsRotation () {m_eUnitsRotation = (EDisplayUnitsRotation)RegistryRead ("UnitsRotation", m_eUnitsRotation);}
        #endregion

        #region     Units Current functions
        private void    RWUnitsCurrent () {RegistryWrite ("UnitsCurrent", m_eUnitsCurrent);}
        /// <summary>
        /// Falls back to AmperesRms by default.
        /// </summary>
        private void    RRUnitsCurrent () {m_eUnitsCurrent = (EDisplayUnitsCurrent)RegistryRead ("UnitsCurrent", m_eUnitsCurrent);}
        #endregion

        #region     Units Voltage functions
        private void    RWUnitsVoltage () {RegistryWrite ("UnitsVoltage", m_eUnitsVoltage);}
        /// <summary>
        /// Falls back to VoltsRms by default.
        /// </summary>
        private void    RRUnitsVoltage () {m_eUnitsVoltage = (EDisplayUnitsVoltage)RegistryRead ("UnitsVoltage", m_eUnitsVoltage);}
        #endregion

        #region     Units Temperature functions
        private void RWUnitsTemperature() { RegistryWrite("UnitsTemperature", UnitsTemperature); }
        /// <summary>
        /// Uses a literal Celsius fallback, because UnitsTemperature is an auto-property with no
        /// initializer.
        /// </summary>
        private void RRUnitsTemperature() { UnitsTemperature = (EDisplayUnitsTemperature)RegistryRead("UnitsTemperature", EDisplayUnitsTemperature.Celsius); }
        #endregion

        #region     Accept Default Channel functions
        private void    RWAcceptDefaultChannel () {RegistryWrite ("AcceptDefaultChannel", m_bDefaultChannelAssignments);}
        /// <summary>
        /// Defaults to false, since the field has no initializer.
        /// </summary>
        private void    RRAcceptDefaultChannel () {m_bDefaultChannelAssignments = (bool)RegistryRead ("AcceptDefaultChannel", m_bDefaultChannelAssignments);}
        #endregion

        #region     Report Import Warnings functions
        private void    RWReportImportWarnings () {RegistryWrite ("ReportImportWarnings", m_bReportImportWarnings);}
        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        private void    RRReportImportWarnings () {m_bReportImportWarnings = (bool)RegistryRead ("ReportImportWarnings", m_bReportImportWarnings);}
        #endregion

        #region     Report Dropped Channels functions
        private void    RWReportDroppedChannels () {RegistryWrite ("ReportDroppedChannels", m_bReportDroppedChannels);}
        private void    RRReportDroppedChannels () {m_bReportDroppedChannels = (bool)RegistryRead ("ReportDroppedChannels", m_bReportDroppedChannels);}
        #endregion

        #region     Report Unsupported Parameters functions
        private void    RWReportUnsupportedParms () {RegistryWrite ("ReportUnsupportedParams", m_bReportUnsupportedParams);}
        private void    RRReportUnsupportedParms () {m_bReportUnsupportedParams = (bool)RegistryRead ("ReportUnsupportedParams", m_bReportUnsupportedParams);}
        #endregion

        #region     Confirm Row Delete functions
        private void RWConfirmRowDelete() { RegistryWrite("ConfirmRowDeleteEx", ConfirmRowDelete); }
        /// <summary>
        /// Stored under "ConfirmRowDeleteEx" rather than the property's name, with a fallback of
        /// true; both the read and the write use that key.
        /// </summary>
        private void RRConfirmRowDelete() { ConfirmRowDelete = ((bool)RegistryRead("ConfirmRowDeleteEx", true)); }
        #endregion

        #region     Report Unsupported Timing Events functions
        private void    RWReportUnsupportedTE () {RegistryWrite ("ReportUnsupportedTimingEv", m_bReportUnsupportedTimingEv);}
        /// <summary>
        /// Falls back to the field initializer, false.
        /// </summary>
        private void    RRReportUnsupportedTE () {m_bReportUnsupportedTimingEv = (bool)RegistryRead ("ReportUnsupportedTimingEv", m_bReportUnsupportedTimingEv);}
        #endregion

        #region     Use Numbers For I Sources functions
        private void    RWUseNumbersForISources () {RegistryWrite ("UseNumbersForISources", m_bUseNumbersForISources);}
        /// <summary>
        /// Defaults to false, since the field has no initializer.
        /// </summary>
        private void    RRUseNumbersForISources () {m_bUseNumbersForISources = (bool)RegistryRead ("UseNumbersForISources", m_bUseNumbersForISources);}
        #endregion

        #region     Purge Days functions
        private void    RWPurgeDays () {RegistryWrite ("PurgeDays", m_icPurgeDays);}
        /// <summary>
        /// The stored value is cast to int; the default is 10.
        /// </summary>
        private void    RRPurgeDays () {m_icPurgeDays = (int)RegistryRead ("PurgeDays", m_icPurgeDays);}
        #endregion

        #region     warn on exit functions
        private void RWAlwaysConfirmExit() { RegistryWrite("AlwaysConfirmExit", m_bAlwaysConfirmExit); }
        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        private void RRAlwaysConfirmExit() { m_bAlwaysConfirmExit = (bool)RegistryRead("AlwaysConfirmExit", m_bAlwaysConfirmExit); }
        #endregion

        #region     file saveAs path functions
        private void RWFileSaveAsPath() { RegistryWrite("FileSaveAsPath", FileSaveAsPath); }
        /// <summary>
        /// An empty string is the fallback when no Save As path has been stored.
        /// </summary>
        private void RRFileSaveAsPath() { FileSaveAsPath = ((string)RegistryRead("FileSaveAsPath", string.Empty)); }
        #endregion
      
        #region     show Meatball on form close functions
        private void    RWShowMeatballOnLastFormClose () {RegistryWrite ("ShowMeatballOnLastFormClose", m_bShowMeatballOnLastFormClose);}
        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        private void    RRShowMeatballOnLastFormClose () {m_bShowMeatballOnLastFormClose = (bool)RegistryRead ("ShowMeatballOnLastFormClose", m_bShowMeatballOnLastFormClose);}
        #endregion

        #region     show Meatball on startup functions
        private void    RWShowMeatballOnStartup () {RegistryWrite ("ShowMeatballOnStartup", m_bShowMeatballOnStartup);}
        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        private void    RRShowMeatballOnStartup () {m_bShowMeatballOnStartup = (bool)RegistryRead ("ShowMeatballOnStartup", m_bShowMeatballOnStartup);}
        #endregion

        #region     close prev windows on open functions
        private void RWClosePreviousWindowOnOpen() { RegistryWrite("ClosePreviousWindowOnOpen", m_bClosePreviousWindowOnOpen); }
        /// <summary>
        /// Defaults to false, since the field has no initializer.
        /// </summary>
        private void RRClosePreviousWindowOnOpen() { m_bClosePreviousWindowOnOpen = (bool)RegistryRead("ClosePreviousWindowOnOpen", m_bClosePreviousWindowOnOpen); }
        #endregion

        #region     Land_LargerFont functions
        private void    RWIsLandscapePrinting () {RegistryWrite ("IsLandscapePrinting", m_bIsLandscapePrinting);}
        /// <summary>
        /// Landscape printing defaults to true through the field initializer.
        /// </summary>
        private void    RRIsLandscapePrinting () {m_bIsLandscapePrinting = (bool)RegistryRead ("IsLandscapePrinting", m_bIsLandscapePrinting);}
        #endregion

        #region     Inner Form State functions
        private void RWInnerFormStateMaximized() { RegistryWrite("InnerFormStateMaximized", InnerFormStateMaximized); }
        /// <summary>
        /// The literal false fallback applies because the auto-property has no initializer.
        /// </summary>
        private void RRInnerFormStateMaximized() { InnerFormStateMaximized = ((bool)RegistryRead("InnerFormStateMaximized", false)); }
        #endregion

        #region     File Browser Sort functions
        /// <summary>
        /// Column 0 is the fallback sort column when nothing is stored.
        /// </summary>
        private void    RRFileBrowserSortColumn () {FileBrowserSortColumn = (int)RegistryRead ("FileBrowserSortColumn", 0);}          // asci
        private void    RWFileBrowserSortColumn () {RegistryWrite ("FileBrowserSortColumn", FileBrowserSortColumn);}
        private void    RRFileBrowserSortAscend () {FileBrowserSortAscend = (bool)RegistryRead ("FileBrowserSortAscend", true);}     // up
        private void    RWFileBrowserSortAscend () {RegistryWrite ("FileBrowserSortAscend", FileBrowserSortAscend);}
        #endregion

        #region     Web Browser Sort functions
        /// <summary>
        /// Uses the same fallbacks as the file browser: column 0, ascending.
        /// </summary>
        private void    RRWebBrowserSortColumn () {WebBrowserSortColumn = (int)RegistryRead ("WebBrowserSortColumn", 0);}           // asci
        private void    RWWebBrowserSortColumn () {RegistryWrite ("WebBrowserSortColumn", WebBrowserSortColumn);}
        private void    RRWebBrowserSortAscend () {WebBrowserSortAscend = (bool)RegistryRead ("WebBrowserSortAscend", true);}       // up
        private void    RWWebBrowserSortAscend () {RegistryWrite ("WebBrowserSortAscend", WebBrowserSortAscend);}
        #endregion

        #region     File Browser Column functions
        /// <summary>
        /// Reads keys "FileListColWidths_0" through "FileListColWidths_5", one per array slot; the
        /// loop bound is the array length, so resizing the array changes which keys are read.
        /// </summary>
        private void RRFileListWidths()
        {
            //for each column
            for (int i = 0; i < m_asFileListColWidths.Length; i++)
                m_asFileListColWidths[i] = (string)RegistryRead("FileListColWidths_" + i, string.Empty);
        }

        /// <summary>
        /// Writes one indexed key per slot, mirroring RRFileListWidths, so both loops must cover
        /// the same array.
        /// </summary>
        private void RWFileListWidths()
        {
            //for each column
            for (int i = 0; i < m_asFileListColWidths.Length; i++)
                RegistryWrite("FileListColWidths_" + i, m_asFileListColWidths[i]);
        }
        #endregion

        #region     Mru Browser Column functions
        /// <summary>
        /// MRU widths are kept as one string rather than per-column keys like the file list.
        /// </summary>
        private void RRMruListWidths() { MruListWidths = ((string)RegistryRead("MruListWidths", string.Empty)); }
        private void RWMruListWidths() { RegistryWrite("MruListWidths", MruListWidths); }
        #endregion

        #region     Web Browser Column functions
        /// <summary>
        /// Web list widths are a single string with an empty fallback.
        /// </summary>
        private void RRWebListWidths() { WebListWidths = ((string)RegistryRead("WebListWidths", string.Empty)); }
        private void RWWebListWidths() { RegistryWrite("WebListWidths", WebListWidths); }
        #endregion

        #region     File Browser order functions
        /// <summary>
        /// Same indexed-key scheme as the widths, under "FileListOrder_0" through
        /// "FileListOrder_5".
        /// </summary>
        private void RRFileListOrder()
        {
            //for each column
            for (int i = 0; i < m_asFileListColOrder.Length; i++)
                m_asFileListColOrder[i] = ((string)RegistryRead("FileListOrder_" + i, string.Empty));
        }

        /// <summary>
        /// Writes one "FileListOrder_" key per slot, matching the reader's loop.
        /// </summary>
        private void RWFileListOrder()
        {
            //for each column
            for (int i = 0; i < m_asFileListColOrder.Length; i++)
                RegistryWrite("FileListOrder_" + i, m_asFileListColOrder[i]);
        }
        #endregion

        #region     Mru Browser order functions
        /// <summary>
        /// MRU column order is a single string with an empty fallback.
        /// </summary>
        private void RRMruListOrder() { MruListOrder = ((string)RegistryRead("MruListOrder", string.Empty)); }
        private void RWMruListOrder() { RegistryWrite("MruListOrder", MruListOrder); }
        #endregion

        #region     Web Browser order functions
        /// <summary>
        /// Web list column order is a single string with an empty fallback.
        /// </summary>
        private void RRWebListOrder() { WebListOrder = ((string)RegistryRead("WebListOrder", string.Empty)); }
        private void RWWebListOrder() { RegistryWrite("WebListOrder", WebListOrder); }
        #endregion

        #region     Notes Layout functions
        /// <summary>
        /// The key text ends with a space, and the reader and writer use that identical string, so
        /// editing it in one place would stop stored values from being found.
        /// </summary>
        private void RRNotesLayoutVert() { NotesLayoutVert = ((bool)RegistryRead("NotesLayoutVert ", true)); }
        private void RWNotesLayoutVert() { RegistryWrite("NotesLayoutVert ", NotesLayoutVert); }
        #endregion

        #region     RTF Editor Font Size functions
        /// <summary>
        /// The key also ends with a space and must match in both helpers; the fallback is 10f, and
        /// the result is cast to float.
        /// </summary>
        private void RRDefaultRtfEditorFontSize() { DefaultRtfEditorFontSize = ((float)RegistryRead("DefaultRtfEditorFontSize ", 10f)); }
        private void RWDefaultRtfEditorFontSize() { RegistryWrite("DefaultRtfEditorFontSize ", DefaultRtfEditorFontSize); }
        #endregion

        #region     Activation Code functions
        private void RWActivationCode() { RegistryWrite("ActivationCode", ActivationCode); }
        /// <summary>
        /// The activation code falls back to an empty string.
        /// </summary>
        private void RRActivationCode() { ActivationCode = ((string)RegistryRead("ActivationCode", string.Empty)); }

        #endregion

        #region     Temporary License Code functions

        private void RWTemporaryLicenseCode() { RegistryWrite("TemporaryLicenseCode", TemporaryLicenseCode); }
        /// <summary>
        /// The temporary license code falls back to an empty string.
        /// </summary>
        private void RRTemporaryLicenseCode() { TemporaryLicenseCode = ((string)RegistryRead("TemporaryLicenseCode", string.Empty)); }
        #endregion

        #endregion  // Read/Write Specific Data

        #region Helper functions

        private string UnitName(System.Type oType, object oValue)
        {
            // Gets the localized text for an enum value through CysaRo.Localizer.EnumString with
            // no extra qualifier.
            return CysaRo.CysaRo.Localizer.EnumString(oType, oValue);
        }

        private string UnitSymbol(System.Type oType, object oValue)
        {
            // Same lookup as UnitName but with the "SYMBOL" qualifier; every grid format string
            // and CurrentTimeUnitsSymbol get their unit text here.
            return CysaRo.CysaRo.Localizer.EnumString(oType, oValue, "SYMBOL");
        }

        #region     Public Get Unit Symbol helper function (for MeasurementUnit)
        /// <summary>
        /// Formatting helper function to get the unit symbol string for the given Unit enum
        /// </summary>
        public static string GetUnitSymbol(System.Type oType, object oValue)
        {
            // Static twin of UnitSymbol, for callers without a SessionPreferences instance; it
            // makes the same EnumString call with "SYMBOL".
            return CysaRo.CysaRo.Localizer.EnumString(oType, oValue, "SYMBOL");
        }
        #endregion


        #region                     conversion factors
        /// <summary>
        /// Return the conversion factor for the time units passed in.
        /// That is, give it a unit and it will return the number of microseconds in 
        /// that unit.
        /// E.g.   ('to'mSecs), returns 1000 microseconds per millisecond
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsTime eToUnits, double dCyclesReferenceFrequency)
        {
            // Returns how many microseconds one unit holds, so 50,000 microseconds is 50,000 /
            // 1000 = 50 milliseconds. Cycles depend on the reference frequency: at 60 Hz one cycle
            // is 1,000,000 / 60 ≈ 16,666.67, and at 50 Hz it is 20,000.
            switch (eToUnits)
            {
                case EDisplayUnitsTime.Milliseconds:            return 1000;    
                case EDisplayUnitsTime.Seconds:                 return 1000000;    
                case EDisplayUnitsTime.Cycles:                  return 1000000/dCyclesReferenceFrequency;    
            }
            // Any time unit not listed, microseconds for example, is treated as already in the
            // base unit.
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the length units passed in.
        /// That is, give it a unit and it will return the number of microm per that unit.
        /// E.g.   ('to'Inches), returns 25400 microns per inch
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsLength eToUnits)
        {
            // Micrometers per unit: an inch is 25,400 µm and a foot is 12 × 25,400 = 304,800 µm,
            // so 76,200 µm is 3 inches.
            switch (eToUnits)
            {
                case EDisplayUnitsLength.Millimeters:           return 1000;    
                case EDisplayUnitsLength.Inches:                return 25400;    
                case EDisplayUnitsLength.Feet:                  return 304800;    
            }
            // Unlisted length units get a factor of 1.
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the rotation units passed in.
        /// That is, give it a unit and it will return the number of millionths per that unit.
        /// E.g.   ('to'Radians), returns 57,295,779.51 millionths per Radian
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsRotation eToUnits)
        {
            // Base rotation is millionths of a degree; one radian is about 57.2957795 degrees,
            // giving 57,295,779.5 millionths.
            switch (eToUnits)
            {
                case EDisplayUnitsRotation.Degrees:             return 1000000;     
                case EDisplayUnitsRotation.Radians:             return 57295779.5130823;     
            }
            // Unlisted rotation units get a factor of 1.
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the linear velocity units passed in.
        /// That is, give it a unit and it will return the number microm per second in that unit.
        /// E.g.   ('to'mm) , returns 1000 microm per second per mm
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsLinearVelocity eToUnits)
        {
            // Same micrometer base as length, per second: 2,000,000 µm/s divided by the
            // MetersPerSecond factor gives 2 m/s.
            switch (eToUnits)
            {
                case EDisplayUnitsLinearVelocity.MetersPerSecond:   return 1000000;     
                case EDisplayUnitsLinearVelocity.MillimetersPerSecond:return 1000;     
                case EDisplayUnitsLinearVelocity.InchesPerSecond:   return 25400;     
                case EDisplayUnitsLinearVelocity.FeetPerSecond:     return 304800;     
            }
            // Unlisted linear velocity units get a factor of 1.
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the angular velocity units passed in.
        /// That is, give it a unit and it will return the number millionth rads/sec in 
        /// the unit given.
        /// E.g.   ('to'Degrees), returns 1,000,000 millionth rads/sec per DegreesPerSecond
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsAngularVelocity eToUnits)
        {
            // Uses the same numbers as rotation, with degrees per second at 1,000,000 and radians
            // per second at 57,295,779.5.
            switch (eToUnits)
            {
                case EDisplayUnitsAngularVelocity.DegreesPerSecond: return 1000000;     
                case EDisplayUnitsAngularVelocity.RadiansPerSecond: return 57295779.5130823;     
            }
            // Unlisted angular velocity units get a factor of 1.
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the current units passed in.
        /// That is, give it a unit and it will return the number of microA in the unit given.
        /// E.g.   ('to'mArmsms), returns 1000 microA per mA
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsCurrent eToUnits)
        {
            // AmperesRms maps to 1,000,000; IECAmperesPeak and any other value return 1.
            switch (eToUnits)
            {
                case EDisplayUnitsCurrent.AmperesRms:           return 1000000;     
                case EDisplayUnitsCurrent.IECAmperesPeak:       return 1;     
            }
            return 1;
        }

        /// <summary>
        /// Return the conversion factor for the voltage units passed in.
        /// That is, give it a unit and it will return the number of microV in the unit given.
        /// E.g.   ('to'mVrmsms), returns 1000 microV per mV
        /// </summary>
        public static double UnitsConversionFactor(EDisplayUnitsVoltage eToUnits)
        {
            // VoltsRms maps to 1,000,000; IECVoltsPeak and any other value return 1.
            switch (eToUnits)
            {
                case EDisplayUnitsVoltage.VoltsRms:        return 1000000;     
                case EDisplayUnitsVoltage.IECVoltsPeak:      return 1;     
            }
            return 1;
        }
        #endregion

        #region                     Public UnitsConversionFactor helper function (called from all the forms)
        /// <summary>
        /// Formatting helper function to get the conversion factors for a given Unit enum 
        /// multiply the shared unit (which is in Shared Base Units) by this conversion factor
        /// to view it in measurement units
        /// e.g. 
        ///    50    = 50000 * 0.001 
        ///   (value)  (shared conversion) 
        /// </summary>
        public double UnitsConversionFactor(Obsaro.Infrastructure.EUnitsType eUnits)
        {
            // Picks the static overload for the unit kind and passes the currently selected
            // display unit; Time also passes CyclesReferenceFrequency, so the result tracks
            // LineFrequency. Any other unit kind returns 1.
            double d = 0.0;
            switch (eUnits)
            {
                case Obsaro.Infrastructure.EUnitsType.Time:          return UnitsConversionFactor(UnitsTime, CyclesReferenceFrequency);
                case Obsaro.Infrastructure.EUnitsType.Length:        return UnitsConversionFactor(UnitsLength);
                case Obsaro.Infrastructure.EUnitsType.Rotation:      return UnitsConversionFactor(UnitsRotation);
                case Obsaro.Infrastructure.EUnitsType.LinearVelocity:return UnitsConversionFactor(UnitsLinVelocity);
                case Obsaro.Infrastructure.EUnitsType.AngularVelocity:return UnitsConversionFactor(UnitsAngVelocity);
                case Obsaro.Infrastructure.EUnitsType.Current:       return UnitsConversionFactor(UnitsCurrent);
                case Obsaro.Infrastructure.EUnitsType.Voltage:       return UnitsConversionFactor(UnitsVoltage);
                default:                                 d = 1; break;
            }
            return d;
        }
        #endregion

        #region     CurrentTimeUnitsSymbol()
        /// <summary>
        /// Passes 0, so the frequency suffix is never added by this overload.
        /// </summary>
        public string CurrentTimeUnitsSymbol () { return CurrentTimeUnitsSymbol (0); }
        public string CurrentTimeUnitsSymbol (double dFreq)
        {
            string s = UnitSymbol (typeof (EDisplayUnitsTime), m_eUnitsTime);
            // The suffix is added only when time is shown in Cycles and a positive frequency is
            // given; with dFreq 50 the result is the symbol followed by " (50Hz)".
            if (dFreq > 0 && m_eUnitsTime == EDisplayUnitsTime.Cycles)
                s = string.Format ("{0} ({1}Hz)", s, dFreq);
            return s;
        }
        #endregion  //  CurrentTimeUnitsSymbol

        /// <summary>
        /// constant to convert user unit time, cycles, to what we need to display in millis which is just hz
        /// as determined by LineFrequency.
        /// </summary>
        public double CyclesReferenceFrequency
        {
            get
            {
                // Maps the line-frequency choice to the cycles-per-second divisor used by the
                // Cycles time factor. Custom returns CustomLineFrequency converted to double, and
                // any other enum value returns -1.
                switch (m_eLineFrequency)
                {
                    case ELineFrequency.Hertz60:    return   60;      
                    case ELineFrequency.Hertz50:    return   50;      
                    case ELineFrequency.Hertz25:    return   25;      
                    case ELineFrequency.Custom:
                        return (double) ((double) m_oCustomLineFrequency);       
                    default:                        return   -1;       
                }
            }
        }
        #endregion
    }
}
