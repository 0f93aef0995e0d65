#pragma warning disable 1591

namespace Obsaro.ProTesTConverter.LocalizedStrings {
    
    
		/// <summary>
		///   A strongly-typed resource class, for looking up localized strings, etc.
		/// </summary>
    public class SR {
        
        /// <summary>
        /// Culture chosen for every lookup in this class, kept in Keys_SR. The value is static and
        /// process-wide, not per thread, so setting it on one thread changes what every later call
        /// on every thread returns.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Reads the shared field in Keys_SR, which starts as null until something assigns
                // a culture.
                return global::Obsaro.ProTesTConverter.LocalizedStrings.SR.Keys_SR.Culture;
            }
            set {
				// Assigning null restores the default lookup, in which ResourceManager uses the
				// calling thread's current UI culture. Strings already fetched and stored by
				// callers are not refreshed by this assignment; only later property reads see the
				// new culture.
				global::Obsaro.ProTesTConverter.LocalizedStrings.SR.Keys_SR.Culture = value;
            }
        }
        
        /// <summary>
        /// Every getter in SR follows this pattern: one ResourceManager lookup per read with no
        /// caching in SR itself, so reading a property twice around a Culture change can return two
        /// different texts. If the key is absent from the chosen culture and from all of its
        /// fallbacks, the getter returns null rather than throwing.
        /// </summary>
        public static string AdvancedDlg_Asset {
            get {
				// The key is a string literal that has to match the resource entry exactly,
				// because ResourceManager compares names case-sensitively unless IgnoreCase is
				// set, and it is not set here.
				return SR.Keys_SR.GetString("AdvancedDlg_Asset");
			}
        }
        
        public static string AdvancedDlg_Banner1 {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Banner1");
			}
        }
        
        public static string AdvancedDlg_Banner2 {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Banner2");
			}
        }
        
        public static string AdvancedDlg_Circuit {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Circuit");
			}
        }
        
        public static string AdvancedDlg_Company {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Company");
			}
        }
        
        /// <summary>
        /// Plain getters hand back the stored text untouched, so any braces it contains come
        /// through literally and are not treated as format placeholders.
        /// </summary>
        public static string AdvancedDlg_CustomNPBanner {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_CustomNPBanner");
			}
        }
        
        public static string AdvancedDlg_Descr {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Descr");
			}
        }
        
        public static string AdvancedDlg_DevFunc {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_DevFunc");
			}
        }
        
        public static string AdvancedDlg_Division {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Division");
			}
        }
        
        public static string AdvancedDlg_F6TestTitle {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_F6TestTitle");
			}
        }
        
        public static string AdvancedDlg_FirmwareDate {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_FirmwareDate");
			}
        }
        
        public static string AdvancedDlg_FirmwareVersion {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_FirmwareVersion");
			}
        }
        
        /// <summary>
        /// The key keeps its lowercase "footnote" exactly as written. A resource entry spelled
        /// "AdvancedDlg_Footnote" would not match, and this getter would then return null.
        /// </summary>
        public static string AdvancedDlg_footnote {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_footnote");
			}
        }
        
        public static string AdvancedDlg_Function {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Function");
			}
        }
        
        public static string AdvancedDlg_Location {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Location");
			}
        }
        
        public static string AdvancedDlg_Manufacturer {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Manufacturer");
			}
        }
        
        public static string AdvancedDlg_Model {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Model");
			}
        }
        
        public static string AdvancedDlg_Name {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Name");
			}
        }
        
        /// <summary>
        /// The PNP-prefixed keys are separate entries from the unprefixed ones above, such as
        /// AdvancedDlg_Manufacturer, so each one needs its own text in the resource file.
        /// </summary>
        public static string AdvancedDlg_PNPManufacturer {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_PNPManufacturer");
			}
        }
        
        public static string AdvancedDlg_PNPModel {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_PNPModel");
			}
        }
        
        public static string AdvancedDlg_PNPName {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_PNPName");
			}
        }
        
        public static string AdvancedDlg_PNPSerialNumber {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_PNPSerialNumber");
			}
        }
        
        public static string AdvancedDlg_PNPSpecialID {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_PNPSpecialID");
			}
        }
        
        public static string AdvancedDlg_Sample {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Sample");
			}
        }
        
        /// <summary>
        /// Same lookup as the PNP serial-number entry but under a different key, so the two can
        /// carry different text.
        /// </summary>
        public static string AdvancedDlg_SerialNumber {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_SerialNumber");
			}
        }
        
        public static string AdvancedDlg_SpecialID {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_SpecialID");
			}
        }
        
        public static string AdvancedDlg_Station {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Station");
			}
        }
        
        public static string AdvancedDlg_Title {
            get {
				return SR.Keys_SR.GetString("AdvancedDlg_Title");
			}
        }
        
        /// <summary>
        /// This group and the ENameplateSource group that follows use similar suffixes under
        /// different prefixes. Each key is looked up on its own, so one group's text never fills in
        /// for the other's.
        /// </summary>
        public static string EF6TestNameplateSource_DatabaseName {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_DatabaseName");
			}
        }
        
        public static string EF6TestNameplateSource_Location1 {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_Location1");
			}
        }
        
        public static string EF6TestNameplateSource_Location2 {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_Location2");
			}
        }
        
        public static string EF6TestNameplateSource_Location3 {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_Location3");
			}
        }
        
        /// <summary>
        /// The LocationLast, LocationLastM1 and LocationLastM2 keys are plain independent entries.
        /// No arithmetic or indexing is done on them here.
        /// </summary>
        public static string EF6TestNameplateSource_LocationLast {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_LocationLast");
			}
        }
        
        public static string EF6TestNameplateSource_LocationLastM1 {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_LocationLastM1");
			}
        }
        
        public static string EF6TestNameplateSource_LocationLastM2 {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_LocationLastM2");
			}
        }
        
        public static string EF6TestNameplateSource_RelayName {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_RelayName");
			}
        }
        
        public static string EF6TestNameplateSource_Undefined {
            get {
				return SR.Keys_SR.GetString("EF6TestNameplateSource_Undefined");
			}
        }
        
        /// <summary>
        /// Start of the ENameplateSource keys. Unlike the EF6TestNameplateSource group, this one
        /// also has entries for Location4 to Location10 and for TestPlanName.
        /// </summary>
        public static string ENameplateSource_DatabaseName {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_DatabaseName");
			}
        }
        
        public static string ENameplateSource_Location1 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location1");
			}
        }
        
        /// <summary>
        /// Location10 comes after Location1 because the members are ordered by ordinal text, not by
        /// number. The order of members has no effect on lookup, since each getter asks for its key
        /// by name.
        /// </summary>
        public static string ENameplateSource_Location10 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location10");
			}
        }
        
        public static string ENameplateSource_Location2 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location2");
			}
        }
        
        public static string ENameplateSource_Location3 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location3");
			}
        }
        
        public static string ENameplateSource_Location4 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location4");
			}
        }
        
        public static string ENameplateSource_Location5 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location5");
			}
        }
        
        public static string ENameplateSource_Location6 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location6");
			}
        }
        
        public static string ENameplateSource_Location7 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location7");
			}
        }
        
        public static string ENameplateSource_Location8 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location8");
			}
        }
        
        public static string ENameplateSource_Location9 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Location9");
			}
        }
        
        public static string ENameplateSource_LocationLast {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_LocationLast");
			}
        }
        
        public static string ENameplateSource_LocationLastM1 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_LocationLastM1");
			}
        }
        
        public static string ENameplateSource_LocationLastM2 {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_LocationLastM2");
			}
        }
        
        public static string ENameplateSource_RelayName {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_RelayName");
			}
        }       
        
        public static string ENameplateSource_TestPlanName {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_TestPlanName");
			}
        }
        
        /// <summary>
        /// The Undefined entry is fetched like any other key. This class adds no special fallback
        /// text of its own when the entry is missing.
        /// </summary>
        public static string ENameplateSource_Undefined {
            get {
				return SR.Keys_SR.GetString("ENameplateSource_Undefined");
			}
        }
        
        /// <summary>
        /// FileConversion, FolderConversion and FolderRecurseConversion are three distinct keys,
        /// each returned as stored.
        /// </summary>
        public static string FileConversion {
            get {
				return SR.Keys_SR.GetString("FileConversion");
			}
        }
        
        /// <summary>
        /// The Filter_ entries are returned exactly as stored. Any separators inside the text
        /// belong to the resource value, and this class does not build or check them.
        /// </summary>
        public static string Filter_Access_DB {
            get {
				return SR.Keys_SR.GetString("Filter_Access_DB");
			}
        }
        
        public static string Filter_Char {
            get {
				return SR.Keys_SR.GetString("Filter_Char");
			}
        }
        
        public static string Filter_DB {
            get {
				return SR.Keys_SR.GetString("Filter_DB");
			}
        }
        
        public static string FolderConversion {
            get {
				return SR.Keys_SR.GetString("FolderConversion");
			}
        }
        
        public static string FolderRecurseConversion {
            get {
				return SR.Keys_SR.GetString("FolderRecurseConversion");
			}
        }
        
        public static string FreqCustom {
            get {
				return SR.Keys_SR.GetString("FreqCustom");
			}
        }
        
        /// <summary>
        /// Start of the Frm_ keys, which are all plain text getters without arguments.
        /// </summary>
        public static string Frm_AdvancedF6TestMap {
            get {
				return SR.Keys_SR.GetString("Frm_AdvancedF6TestMap");
			}
        }
        
        public static string Frm_AdvancedMap {
            get {
				return SR.Keys_SR.GetString("Frm_AdvancedMap");
			}
        }
        
        public static string Frm_BaseFreq {
            get {
				return SR.Keys_SR.GetString("Frm_BaseFreq");
			}
        }
        
        public static string Frm_btnClose {
            get {
				return SR.Keys_SR.GetString("Frm_btnClose");
			}
        }
        
        /// <summary>
        /// The key is spelled "Frm_btnConverChar", without the t, and lookup matches it only as
        /// written. Renaming it means changing this literal, the constant of the same name in
        /// Keys_SR, and the resource entry together.
        /// </summary>
        public static string Frm_btnConverChar {
            get {
				return SR.Keys_SR.GetString("Frm_btnConverChar");
			}
        }
        
        public static string Frm_btnConvertDB {
            get {
				return SR.Keys_SR.GetString("Frm_btnConvertDB");
			}
        }
        
        public static string Frm_btnConvertF6TestDB {
            get {
				return SR.Keys_SR.GetString("Frm_btnConvertF6TestDB");
			}
        }
        
        public static string Frm_btnViewErrs {
            get {
				return SR.Keys_SR.GetString("Frm_btnViewErrs");
			}
        }
        
        public static string Frm_CancelConversion {
            get {
				return SR.Keys_SR.GetString("Frm_CancelConversion");
			}
        }
        
        public static string Frm_CharDB {
            get {
				return SR.Keys_SR.GetString("Frm_CharDB");
			}
        }
        
        public static string Frm_CharDBFile {
            get {
				return SR.Keys_SR.GetString("Frm_CharDBFile");
			}
        }
        
        public static string Frm_CheckConvertCharacteristicData {
            get {
				return SR.Keys_SR.GetString("Frm_CheckConvertCharacteristicData");
			}
        }
        
        public static string Frm_ConvGroup {
            get {
				return SR.Keys_SR.GetString("Frm_ConvGroup");
			}
        }
        
        public static string Frm_EraseFirst {
            get {
				return SR.Keys_SR.GetString("Frm_EraseFirst");
			}
        }
        
        public static string Frm_F6TestDB {
            get {
				return SR.Keys_SR.GetString("Frm_F6TestDB");
			}
        }
        
        public static string Frm_F6TestDBFile {
            get {
				return SR.Keys_SR.GetString("Frm_F6TestDBFile");
			}
        }
        
        /// <summary>
        /// Frm_NoDbEngine and Frm_NoF6TestDbEngine are separate keys that callers choose between.
        /// This class does not choose between them.
        /// </summary>
        public static string Frm_NoDbEngine {
            get {
				return SR.Keys_SR.GetString("Frm_NoDbEngine");
			}
        }
        
        public static string Frm_NoF6TestDbEngine {
            get {
				return SR.Keys_SR.GetString("Frm_NoF6TestDbEngine");
			}
        }
        
        public static string Frm_ProtestDB {
            get {
				return SR.Keys_SR.GetString("Frm_ProtestDB");
			}
        }
        
        public static string Frm_ProtestDBFile {
            get {
				return SR.Keys_SR.GetString("Frm_ProtestDBFile");
			}
        }
        
        public static string Frm_ProtestDBFolder {
            get {
				return SR.Keys_SR.GetString("Frm_ProtestDBFolder");
			}
        }
        
        public static string Frm_TestParms {
            get {
				return SR.Keys_SR.GetString("Frm_TestParms");
			}
        }
        
        public static string Frm_WorksheetParms {
            get {
				return SR.Keys_SR.GetString("Frm_WorksheetParms");
			}
        }
        
        public static string Frm_WorksheetParmsOnlyIf {
            get {
				return SR.Keys_SR.GetString("Frm_WorksheetParmsOnlyIf");
			}
        }
        
        /// <summary>
        /// Start of the Msg keys that take no arguments. Keys for messages with arguments are read
        /// through the formatting methods further down.
        /// </summary>
        public static string MsgCharConversionCancelled {
            get {
				return SR.Keys_SR.GetString("MsgCharConversionCancelled");
			}
        }
        
        public static string MsgCharDbFileNotSelected {
            get {
				return SR.Keys_SR.GetString("MsgCharDbFileNotSelected");
			}
        }
        
        public static string MsgCharOutFileNotSpecified {
            get {
				return SR.Keys_SR.GetString("MsgCharOutFileNotSpecified");
			}
        }
        
        public static string MsgCharTitle {
            get {
				return SR.Keys_SR.GetString("MsgCharTitle");
			}
        }
        
        public static string MsgConversionComplete {
            get {
				return SR.Keys_SR.GetString("MsgConversionComplete");
			}
        }
        
        public static string MsgConversionCompletedWithErrors {
            get {
				return SR.Keys_SR.GetString("MsgConversionCompletedWithErrors");
			}
        }
        
        public static string MsgDbConversionCancelled {
            get {
				return SR.Keys_SR.GetString("MsgDbConversionCancelled");
			}
        }
        
        public static string MsgDbFileNotSelected {
            get {
				return SR.Keys_SR.GetString("MsgDbFileNotSelected");
			}
        }
        
        public static string MsgInitializing {
            get {
				return SR.Keys_SR.GetString("MsgInitializing");
			}
        }
        
        public static string MsgInvalidCharFileName {
            get {
				return SR.Keys_SR.GetString("MsgInvalidCharFileName");
			}
        }
        
        public static string MsgInvalidDbName {
            get {
				return SR.Keys_SR.GetString("MsgInvalidDbName");
			}
        }
        
        /// <summary>
        /// Like the other plain getters, this returns null when the resource set has no entry for
        /// the key. A caller that measures or concatenates the result without checking would then
        /// work with null.
        /// </summary>
        public static string MsgMakeActive {
            get {
				return SR.Keys_SR.GetString("MsgMakeActive");
			}
        }
        
        public static string MsgPleaseWait {
            get {
				return SR.Keys_SR.GetString("MsgPleaseWait");
			}
        }
        
        public static string MsgSelectCharPath {
            get {
				return SR.Keys_SR.GetString("MsgSelectCharPath");
			}
        }
        
        public static string MsgSelectDb {
            get {
				return SR.Keys_SR.GetString("MsgSelectDb");
			}
        }
        
        public static string MsgSelectDestCharDb {
            get {
				return SR.Keys_SR.GetString("MsgSelectDestCharDb");
			}
        }
        
        public static string MsgSelectDestDb {
            get {
				return SR.Keys_SR.GetString("MsgSelectDestDb");
			}
        }
        
        public static string MsgSelectF6TestDb {
            get {
				return SR.Keys_SR.GetString("MsgSelectF6TestDb");
			}
        }
        
        public static string MsgStopPending {
            get {
				return SR.Keys_SR.GetString("MsgStopPending");
			}
        }
        
        /// <summary>
        /// The Protest_ keys without arguments are plain getters, while the Protest_Conver keys
        /// with arguments are methods further down.
        /// </summary>
        public static string Protest_NotInstalledLabel {
            get {
				return SR.Keys_SR.GetString("Protest_NotInstalledLabel");
			}
        }
        
        public static string Protest_NotInstalledMsg {
            get {
				return SR.Keys_SR.GetString("Protest_NotInstalledMsg");
			}
        }
        
        public static string Protest_Sybase12NotInstalledLabel {
            get {
				return SR.Keys_SR.GetString("Protest_Sybase12NotInstalledLabel");
			}
        }
        
        public static string Protest_Sybase12UpgradeFailed {
            get {
				return SR.Keys_SR.GetString("Protest_Sybase12UpgradeFailed");
			}
        }
        
        public static string Protest_SybaseNotInstalledLabel {
            get {
				return SR.Keys_SR.GetString("Protest_SybaseNotInstalledLabel");
			}
        }
        
        /// <summary>
        /// Select_Conversion_Source and the Selection_ keys after it are plain lookups, each
        /// returned as stored.
        /// </summary>
        public static string Select_Conversion_Source {
            get {
				return SR.Keys_SR.GetString("Select_Conversion_Source");
			}
        }
        
        public static string Selection_Databases {
            get {
				return SR.Keys_SR.GetString("Selection_Databases");
			}
        }
        
        public static string Selection_FolderRecurse {
            get {
				return SR.Keys_SR.GetString("Selection_FolderRecurse");
			}
        }
        
        public static string Selection_OneFolder {
            get {
				return SR.Keys_SR.GetString("Selection_OneFolder");
			}
        }
        
        /// <summary>
        /// The formatting methods wrap their arguments in a new object array and pass it to the
        /// params overload of Keys_SR.GetString. sName fills placeholder {0} of the stored text. A
        /// null sName is shown as an empty string by string.Format.
        /// </summary>
        public static string LocationForDatabase(string sName) {
			return SR.Keys_SR.GetString("LocationForDatabase", new object[] {
                        sName});
        }
        
        /// <summary>
        /// Arguments map to placeholders by position: ixChar to {0}, icChars to {1} and sName to
        /// {2}. For example, a call with (3, 10, name) puts 3 where {0} appears and 10 where {1}
        /// appears. The text decides their order in the final message and whether each one appears
        /// at all.
        /// </summary>
        public static string MsgCharacteristicProgress(int ixChar, int icChars, string sName) {
			return SR.Keys_SR.GetString("MsgCharacteristicProgress", new object[] {
                        ixChar,
                        icChars,
                        sName});
        }
        
        /// <summary>
        /// The single argument goes to {0}. If the stored text used {1} or higher, string.Format
        /// would throw FormatException, because only one argument is supplied.
        /// </summary>
        public static string MsgFileNotExist(string s) {
			return SR.Keys_SR.GetString("MsgFileNotExist", new object[] {
                        s});
        }
        
        /// <summary>
        /// Same single-placeholder shape as MsgFileNotExist, but looked up under its own key.
        /// </summary>
        public static string MsgFileNotFolder(string s) {
			return SR.Keys_SR.GetString("MsgFileNotFolder", new object[] {
                        s});
        }
        
        /// <summary>
        /// Four counts are passed in the order icRelays, icTestPlans, icTests, icSkips, as {0} to
        /// {3}. The numbers are formatted with the current culture of the calling thread, not the
        /// SR.Culture value. So 1500 can show as "1,500" or "1.500" depending on the thread, while
        /// the words come from SR.Culture.
        /// </summary>
        public static string MsgFirstDbProgress(int icRelays, int icTestPlans, int icTests, int icSkips) {
			return SR.Keys_SR.GetString("MsgFirstDbProgress", new object[] {
                        icRelays,
                        icTestPlans,
                        icTests,
                        icSkips});
        }
        
        /// <summary>
        /// Five counts are passed: icDbs as {0}, followed by the same four counts
        /// MsgFirstDbProgress uses, each shifted up by one position to {1} to {4}. A resource text
        /// copied from MsgFirstDbProgress would therefore need its placeholder numbers raised by
        /// one.
        /// </summary>
        public static string MsgOverallProgress(int icDbs, int icRelays, int icTestPlans, int icTests, int icSkips) {
			return SR.Keys_SR.GetString("MsgOverallProgress", new object[] {
                        icDbs,
                        icRelays,
                        icTestPlans,
                        icTests,
                        icSkips});
        }
        
        /// <summary>
        /// icCurrRelay fills {0}, icRelays fills {1} and sRelayName fills {2}. The method does not
        /// check that the current index is within the total, so any pair of integers is printed as
        /// passed.
        /// </summary>
        public static string MsgRelayProgress(int icCurrRelay, int icRelays, string sRelayName) {
			return SR.Keys_SR.GetString("MsgRelayProgress", new object[] {
                        icCurrRelay,
                        icRelays,
                        sRelayName});
        }
        
        public static string Protest_ConverFiles(int I, string s) {
			return SR.Keys_SR.GetString("Protest_ConverFiles", new object[] {
                        I,
                        s});
        }
        
        /// <summary>
        /// The Protest_Conver methods from here on each take one string that fills {0} of their own
        /// key's text.
        /// </summary>
        public static string Protest_ConverFilesNotFound(string s) {
			return SR.Keys_SR.GetString("Protest_ConverFilesNotFound", new object[] {
                        s});
        }
        
        public static string Protest_ConverFolder(string s) {
			return SR.Keys_SR.GetString("Protest_ConverFolder", new object[] {
                        s});
        }
        
        public static string Protest_ConverFolderNotFound(string s) {
			return SR.Keys_SR.GetString("Protest_ConverFolderNotFound", new object[] {
                        s});
        }
        
        public static string Protest_ConverRecurse(string s) {
			return SR.Keys_SR.GetString("Protest_ConverRecurse", new object[] {
                        s});
        }
        
        /// <summary>
        /// Like the other formatting methods, this throws ArgumentNullException if its key is
        /// missing, because string.Format is then given a null format string.
        /// </summary>
        public static string Protest_ConversionFailed(string s) {
			return SR.Keys_SR.GetString("Protest_ConversionFailed", new object[] {
                        s});
        }
        
        /// <summary>
        /// Holds the shared culture, the single ResourceManager and the key names. Every SR member
        /// goes through the two GetString overloads here, so a change to how lookups work only
        /// needs to be made in this class.
        /// </summary>
        internal class Keys_SR {
            
            /// <summary>
            /// Backed by the static _culture field and not by CultureInfo.CurrentUICulture.
            /// SR.Culture reads and writes this property, so both names always refer to the same
            /// value.
            /// </summary>
            public static global::System.Globalization.CultureInfo Culture {
                get {
                    return _culture;
                }
                set {
                    _culture = value;
                }
            }
            
            /// <summary>
            /// Returns the raw stored text for the key in _culture. When _culture is null,
            /// ResourceManager uses the current UI culture, and if no entry is found for that
            /// culture, it falls back through parent cultures to the neutral resources. If no
            /// usable resource set can be found at all, ResourceManager throws
            /// MissingManifestResourceException instead of returning null.
            /// </summary>
            public static string GetString(string key) {
                return resourceManager.GetString(key, _culture);
            }
            
            /// <summary>
            /// The params signature lets callers pass an existing object array or a list of
            /// separate values. SR always passes an explicit new array, so each element lines up
            /// with one placeholder index.
            /// </summary>
            public static string GetString(string key, params object[] args) {
                // The lookup uses _culture, but string.Format without an IFormatProvider formats
                // numbers and dates with the thread's CurrentCulture. The two cultures can differ.
                // A missing key gives a null format string, and string.Format then throws
                // ArgumentNullException. A placeholder index at or above args.Length throws
                // FormatException.
                return string.Format(resourceManager.GetString(key, _culture), args);
            }

			/// <summary>
			/// Created once, when Keys_SR is first initialized. The base name has to equal the
			/// manifest name of the embedded neutral resources in the assembly that contains SR, or
			/// lookups fail with MissingManifestResourceException. The field is public, static and
			/// not readonly, so assigning another ResourceManager to it changes the source for
			/// every SR member from then on.
			/// </summary>
			public static global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("Obsaro.ProTesTConverter.LocalizedStrings.SR.srt", typeof(SR).Assembly);
            
            /// <summary>
            /// Each constant's value equals its own name. SR's getters pass string literals rather
            /// than these constants, so a key renamed in one place still has to be renamed in the
            /// other and in the resource file. Because they are const, their values are built into
            /// any code that uses them when that code is compiled.
            /// </summary>
            public const string AdvancedDlg_Asset = "AdvancedDlg_Asset";
            
            public const string AdvancedDlg_Banner1 = "AdvancedDlg_Banner1";
            
            public const string AdvancedDlg_Banner2 = "AdvancedDlg_Banner2";
            
            public const string AdvancedDlg_Circuit = "AdvancedDlg_Circuit";
            
            public const string AdvancedDlg_Company = "AdvancedDlg_Company";
            
            public const string AdvancedDlg_CustomNPBanner = "AdvancedDlg_CustomNPBanner";
            
            public const string AdvancedDlg_Descr = "AdvancedDlg_Descr";
            
            public const string AdvancedDlg_DevFunc = "AdvancedDlg_DevFunc";
            
            public const string AdvancedDlg_Division = "AdvancedDlg_Division";
            
            public const string AdvancedDlg_F6TestTitle = "AdvancedDlg_F6TestTitle";
            
            public const string AdvancedDlg_FirmwareDate = "AdvancedDlg_FirmwareDate";
            
            public const string AdvancedDlg_FirmwareVersion = "AdvancedDlg_FirmwareVersion";
            
            public const string AdvancedDlg_footnote = "AdvancedDlg_footnote";
            
            public const string AdvancedDlg_Function = "AdvancedDlg_Function";
            
            public const string AdvancedDlg_Location = "AdvancedDlg_Location";
            
            public const string AdvancedDlg_Manufacturer = "AdvancedDlg_Manufacturer";
            
            public const string AdvancedDlg_Model = "AdvancedDlg_Model";
            
            public const string AdvancedDlg_Name = "AdvancedDlg_Name";

            public const string AdvancedDlg_PNPManufacturer = "AdvancedDlg_PNPManufacturer";

            public const string AdvancedDlg_PNPModel = "AdvancedDlg_PNPModel";

            public const string AdvancedDlg_PNPName = "AdvancedDlg_PNPName";

            public const string AdvancedDlg_PNPSerialNumber = "AdvancedDlg_PNPSerialNumber";

            public const string AdvancedDlg_PNPSpecialID = "AdvancedDlg_PNPSpecialID";

            public const string AdvancedDlg_Sample = "AdvancedDlg_Sample";
            
            public const string AdvancedDlg_SerialNumber = "AdvancedDlg_SerialNumber";
            
            public const string AdvancedDlg_SpecialID = "AdvancedDlg_SpecialID";

            public const string AdvancedDlg_Station = "AdvancedDlg_Station";

            public const string AdvancedDlg_Title = "AdvancedDlg_Title";

            /// <summary>
            /// The EF6TestNameplateSource key names follow here, in the same ordinal order as SR's
            /// properties.
            /// </summary>
            public const string EF6TestNameplateSource_DatabaseName = "EF6TestNameplateSource_DatabaseName";

            public const string EF6TestNameplateSource_Location1 = "EF6TestNameplateSource_Location1";

            public const string EF6TestNameplateSource_Location2 = "EF6TestNameplateSource_Location2";

            public const string EF6TestNameplateSource_Location3 = "EF6TestNameplateSource_Location3";
            
            public const string EF6TestNameplateSource_LocationLast = "EF6TestNameplateSource_LocationLast";
            
            public const string EF6TestNameplateSource_LocationLastM1 = "EF6TestNameplateSource_LocationLastM1";
            
            public const string EF6TestNameplateSource_LocationLastM2 = "EF6TestNameplateSource_LocationLastM2";
            
            public const string EF6TestNameplateSource_RelayName = "EF6TestNameplateSource_RelayName";
            
            public const string EF6TestNameplateSource_Undefined = "EF6TestNameplateSource_Undefined";

            /// <summary>
            /// ENameplateSource key names follow. Location10 again sorts ahead of Location2 here,
            /// by ordinal text order.
            /// </summary>
            public const string ENameplateSource_DatabaseName = "ENameplateSource_DatabaseName";

            public const string ENameplateSource_Location1 = "ENameplateSource_Location1";

            public const string ENameplateSource_Location10 = "ENameplateSource_Location10";

            public const string ENameplateSource_Location2 = "ENameplateSource_Location2";

            public const string ENameplateSource_Location3 = "ENameplateSource_Location3";
            
            public const string ENameplateSource_Location4 = "ENameplateSource_Location4";
            
            public const string ENameplateSource_Location5 = "ENameplateSource_Location5";
            
            public const string ENameplateSource_Location6 = "ENameplateSource_Location6";
            
            public const string ENameplateSource_Location7 = "ENameplateSource_Location7";
            
            public const string ENameplateSource_Location8 = "ENameplateSource_Location8";
            
            public const string ENameplateSource_Location9 = "ENameplateSource_Location9";
            
            public const string ENameplateSource_LocationLast = "ENameplateSource_LocationLast";
            
            public const string ENameplateSource_LocationLastM1 = "ENameplateSource_LocationLastM1";
            
            public const string ENameplateSource_LocationLastM2 = "ENameplateSource_LocationLastM2";

            public const string ENameplateSource_RelayName = "ENameplateSource_RelayName";

            public const string ENameplateSource_TestPlanName = "ENameplateSource_TestPlanName";

            public const string ENameplateSource_Undefined = "ENameplateSource_Undefined";

            /// <summary>
            /// The constants from here on include the keys of the formatting methods as well, such
            /// as LocationForDatabase, mixed in alphabetically with the plain ones.
            /// </summary>
            public const string FileConversion = "FileConversion";

            public const string Filter_Access_DB = "Filter_Access_DB";

            public const string Filter_Char = "Filter_Char";

            public const string Filter_DB = "Filter_DB";

            public const string FolderConversion = "FolderConversion";

            public const string FolderRecurseConversion = "FolderRecurseConversion";

            public const string FreqCustom = "FreqCustom";

            public const string Frm_AdvancedF6TestMap = "Frm_AdvancedF6TestMap";

            public const string Frm_AdvancedMap = "Frm_AdvancedMap";

            public const string Frm_BaseFreq = "Frm_BaseFreq";

            public const string Frm_btnClose = "Frm_btnClose";

            public const string Frm_btnConverChar = "Frm_btnConverChar";

            public const string Frm_btnConvertDB = "Frm_btnConvertDB";

            public const string Frm_btnConvertF6TestDB = "Frm_btnConvertF6TestDB";

            public const string Frm_btnViewErrs = "Frm_btnViewErrs";

            public const string Frm_CancelConversion = "Frm_CancelConversion";

            public const string Frm_CharDB = "Frm_CharDB";

            public const string Frm_CharDBFile = "Frm_CharDBFile";

            public const string Frm_CheckConvertCharacteristicData = "Frm_CheckConvertCharacteristicData";

            public const string Frm_ConvGroup = "Frm_ConvGroup";

            public const string Frm_EraseFirst = "Frm_EraseFirst";

            public const string Frm_F6TestDB = "Frm_F6TestDB";

            public const string Frm_F6TestDBFile = "Frm_F6TestDBFile";

            public const string Frm_NoDbEngine = "Frm_NoDbEngine";

            public const string Frm_NoF6TestDbEngine = "Frm_NoF6TestDbEngine";

            public const string Frm_ProtestDB = "Frm_ProtestDB";      
            
            public const string Frm_ProtestDBFile = "Frm_ProtestDBFile";

            public const string Frm_ProtestDBFolder = "Frm_ProtestDBFolder";

            public const string Frm_TestParms = "Frm_TestParms";
            
            public const string Frm_WorksheetParms = "Frm_WorksheetParms";
            
            public const string Frm_WorksheetParmsOnlyIf = "Frm_WorksheetParmsOnlyIf";
            
            /// <summary>
            /// This is the key of a formatted message. Code that uses the constant with the
            /// one-argument GetString gets the unformatted text back, with its placeholders still
            /// in place.
            /// </summary>
            public const string LocationForDatabase = "LocationForDatabase";
            
            public const string MsgCharacteristicProgress = "MsgCharacteristicProgress";
            
            public const string MsgCharConversionCancelled = "MsgCharConversionCancelled";
            
            public const string MsgCharDbFileNotSelected = "MsgCharDbFileNotSelected";
            
            public const string MsgCharOutFileNotSpecified = "MsgCharOutFileNotSpecified";
            
            public const string MsgCharTitle = "MsgCharTitle";
            
            public const string MsgConversionComplete = "MsgConversionComplete";
            
            public const string MsgConversionCompletedWithErrors = "MsgConversionCompletedWithErrors";
            
            public const string MsgDbConversionCancelled = "MsgDbConversionCancelled";
            
            public const string MsgDbFileNotSelected = "MsgDbFileNotSelected";
            
            /// <summary>
            /// Key of a formatted message, listed alongside the plain Msg keys with nothing to tell
            /// them apart. Only the stored text shows whether placeholders are expected.
            /// </summary>
            public const string MsgFileNotExist = "MsgFileNotExist";

            public const string MsgFileNotFolder = "MsgFileNotFolder";
            
            public const string MsgFirstDbProgress = "MsgFirstDbProgress";
            
            public const string MsgInitializing = "MsgInitializing";
            
            public const string MsgInvalidCharFileName = "MsgInvalidCharFileName";
            
            public const string MsgInvalidDbName = "MsgInvalidDbName";
            
            public const string MsgMakeActive = "MsgMakeActive";
            
            public const string MsgOverallProgress = "MsgOverallProgress";
            
            public const string MsgPleaseWait = "MsgPleaseWait";
            
            public const string MsgRelayProgress = "MsgRelayProgress";
            
            public const string MsgSelectCharPath = "MsgSelectCharPath";
            
            public const string MsgSelectDb = "MsgSelectDb";
            
            public const string MsgSelectDestCharDb = "MsgSelectDestCharDb";
            
            public const string MsgSelectDestDb = "MsgSelectDestDb";
            
            public const string MsgSelectF6TestDb = "MsgSelectF6TestDb";
            
            public const string MsgStopPending = "MsgStopPending";

            /// <summary>
            /// The keys for formatted Protest_ messages, from Protest_ConverFiles through
            /// Protest_ConversionFailed, appear here among the plain Protest_ keys.
            /// </summary>
            public const string Protest_ConverFiles = "Protest_ConverFiles";

            public const string Protest_ConverFilesNotFound = "Protest_ConverFilesNotFound";

            public const string Protest_ConverFolder = "Protest_ConverFolder";

            public const string Protest_ConverFolderNotFound = "Protest_ConverFolderNotFound";

            public const string Protest_ConverRecurse = "Protest_ConverRecurse";
            
            public const string Protest_ConversionFailed = "Protest_ConversionFailed";
            
            public const string Protest_NotInstalledLabel = "Protest_NotInstalledLabel";
            
            public const string Protest_NotInstalledMsg = "Protest_NotInstalledMsg";
            
            public const string Protest_Sybase12NotInstalledLabel = "Protest_Sybase12NotInstalledLabel";
            
            public const string Protest_Sybase12UpgradeFailed = "Protest_Sybase12UpgradeFailed";
            
            public const string Protest_SybaseNotInstalledLabel = "Protest_SybaseNotInstalledLabel";
            
            public const string Select_Conversion_Source = "Select_Conversion_Source";
            
            public const string Selection_Databases = "Selection_Databases";
            
            public const string Selection_FolderRecurse = "Selection_FolderRecurse";
            
            public const string Selection_OneFolder = "Selection_OneFolder";
            
            /// <summary>
            /// Explicitly set to null, the same as the default value, so until something assigns a
            /// culture, lookups use the calling thread's current UI culture. Because Keys_SR has no
            /// static constructor, its static fields are set up no later than the first access to
            /// any of them, so this initializer runs before any assignment made through Culture.
            /// </summary>
            private static global::System.Globalization.CultureInfo _culture = null;
        }
    }
}
