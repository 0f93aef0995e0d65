namespace CysaRo.LocalizedStrings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class SR {
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return Keys_SR.Culture;
            }
            set {
                Keys_SR.Culture = value;
            }
        }
        
        public static string About_alpha {
            get {
                return Keys_SR.GetString("About_alpha");
            }
        }
        
        public static string About_beta {
            get {
                return Keys_SR.GetString("About_beta");
            }
        }
        
        public static string About_debug {
            get {
                return Keys_SR.GetString("About_debug");
            }
        }
        
        public static string ACAmplitude {
            get {
                return Keys_SR.GetString("ACAmplitude");
            }
        }
        
        public static string Alpha {
            get {
                return Keys_SR.GetString("Alpha");
            }
        }
        
        public static string AssembliesFolder {
            get {
                return Keys_SR.GetString("AssembliesFolder");
            }
        }
        
        public static string AutoSaveFolder {
            get {
                return Keys_SR.GetString("AutoSaveFolder");
            }
        }
        
        public static string Beta {
            get {
                return Keys_SR.GetString("Beta");
            }
        }
        
        public static string BrowserCols_Reset {
            get {
                return Keys_SR.GetString("BrowserCols_Reset");
            }
        }
        
        public static string BrowserColumn_File {
            get {
                return Keys_SR.GetString("BrowserColumn_File");
            }
        }
        
        public static string BrowserColumn_Modified {
            get {
                return Keys_SR.GetString("BrowserColumn_Modified");
            }
        }
        
        public static string BrowserColumn_Path {
            get {
                return Keys_SR.GetString("BrowserColumn_Path");
            }
        }
        
        public static string BrowserColumn_Results {
            get {
                return Keys_SR.GetString("BrowserColumn_Results");
            }
        }
        
        public static string BrowserColumn_TestType {
            get {
                return Keys_SR.GetString("BrowserColumn_TestType");
            }
        }
        
        public static string BrowserFileInvalid {
            get {
                return Keys_SR.GetString("BrowserFileInvalid");
            }
        }
        
        public static string BrowserIncludeSubFolders {
            get {
                return Keys_SR.GetString("BrowserIncludeSubFolders");
            }
        }
        
        public static string BrowserLookInFolder {
            get {
                return Keys_SR.GetString("BrowserLookInFolder");
            }
        }
        
        public static string BrowserNoFilesFound {
            get {
                return Keys_SR.GetString("BrowserNoFilesFound");
            }
        }
        
        public static string BrowserRefresh {
            get {
                return Keys_SR.GetString("BrowserRefresh");
            }
        }
        
        public static string BrowserSelectFolder {
            get {
                return Keys_SR.GetString("BrowserSelectFolder");
            }
        }
        
        public static string BrowserShowTheseTypes {
            get {
                return Keys_SR.GetString("BrowserShowTheseTypes");
            }
        }
        
        public static string BrowserShowThisType {
            get {
                return Keys_SR.GetString("BrowserShowThisType");
            }
        }
        
        public static string BrowserUncheckAll {
            get {
                return Keys_SR.GetString("BrowserUncheckAll");
            }
        }
        
        public static string BrowserUnrecognizedFolder {
            get {
                return Keys_SR.GetString("BrowserUnrecognizedFolder");
            }
        }
        
        public static string BrowserUpFolderTT {
            get {
                return Keys_SR.GetString("BrowserUpFolderTT");
            }
        }
        
        public static string BtnAdd {
            get {
                return Keys_SR.GetString("BtnAdd");
            }
        }
        
        public static string BtnApply {
            get {
                return Keys_SR.GetString("BtnApply");
            }
        }
        
        public static string BtnBegin {
            get {
                return Keys_SR.GetString("BtnBegin");
            }
        }
        
        public static string BtnCancel {
            get {
                return Keys_SR.GetString("BtnCancel");
            }
        }
        
        public static string BtnClose {
            get {
                return Keys_SR.GetString("BtnClose");
            }
        }
        
        public static string BtnCollect {
            get {
                return Keys_SR.GetString("BtnCollect");
            }
        }
        
        public static string BtnCopy {
            get {
                return Keys_SR.GetString("BtnCopy");
            }
        }
        
        public static string BtnCopy_TT {
            get {
                return Keys_SR.GetString("BtnCopy_TT");
            }
        }
        
        public static string BtnDelete {
            get {
                return Keys_SR.GetString("BtnDelete");
            }
        }
        
        public static string BtnExit {
            get {
                return Keys_SR.GetString("BtnExit");
            }
        }
        
        public static string BtnNext {
            get {
                return Keys_SR.GetString("BtnNext");
            }
        }
        
        public static string BtnNo {
            get {
                return Keys_SR.GetString("BtnNo");
            }
        }
        
        public static string BtnOK {
            get {
                return Keys_SR.GetString("BtnOK");
            }
        }
        
        public static string BtnPrevious {
            get {
                return Keys_SR.GetString("BtnPrevious");
            }
        }
        
        public static string BtnPrint {
            get {
                return Keys_SR.GetString("BtnPrint");
            }
        }
        
        public static string BtnRename {
            get {
                return Keys_SR.GetString("BtnRename");
            }
        }
        
        public static string BtnRetry {
            get {
                return Keys_SR.GetString("BtnRetry");
            }
        }
        
        public static string BtnRevert {
            get {
                return Keys_SR.GetString("BtnRevert");
            }
        }
        
        public static string BtnRun {
            get {
                return Keys_SR.GetString("BtnRun");
            }
        }
        
        public static string BtnStart {
            get {
                return Keys_SR.GetString("BtnStart");
            }
        }
        
        public static string BtnStop {
            get {
                return Keys_SR.GetString("BtnStop");
            }
        }
        
        public static string BtnYes {
            get {
                return Keys_SR.GetString("BtnYes");
            }
        }
        
        public static string CalibrationsFolder {
            get {
                return Keys_SR.GetString("CalibrationsFolder");
            }
        }
        
        public static string Cancel_cs_CZ {
            get {
                return Keys_SR.GetString("Cancel_cs_CZ");
            }
        }
        
        public static string Cancel_en_US {
            get {
                return Keys_SR.GetString("Cancel_en_US");
            }
        }
        
        public static string Cancel_es_ES {
            get {
                return Keys_SR.GetString("Cancel_es_ES");
            }
        }
        
        public static string Cancel_fr_FR {
            get {
                return Keys_SR.GetString("Cancel_fr_FR");
            }
        }
        
        public static string Cancel_pl_PL {
            get {
                return Keys_SR.GetString("Cancel_pl_PL");
            }
        }
        
        public static string Cancel_pt_BR {
            get {
                return Keys_SR.GetString("Cancel_pt_BR");
            }
        }
        
        public static string Cancel_tr_TR {
            get {
                return Keys_SR.GetString("Cancel_tr_TR");
            }
        }
        
        public static string Cancel_zh_CN {
            get {
                return Keys_SR.GetString("Cancel_zh_CN");
            }
        }
        
        public static string Cancel_zh_TW {
            get {
                return Keys_SR.GetString("Cancel_zh_TW");
            }
        }
        
        public static string CancelPending {
            get {
                return Keys_SR.GetString("CancelPending");
            }
        }
        
        public static string CaptionSaveAsExcel {
            get {
                return Keys_SR.GetString("CaptionSaveAsExcel");
            }
        }
        
        public static string ColFilterDisp_Filter {
            get {
                return Keys_SR.GetString("ColFilterDisp_Filter");
            }
        }
        
        public static string ColFilterDisp_NoFilter {
            get {
                return Keys_SR.GetString("ColFilterDisp_NoFilter");
            }
        }
        
        public static string ColFilterDisp_None {
            get {
                return Keys_SR.GetString("ColFilterDisp_None");
            }
        }
        
        public static string ColFilterDsgn_Clear {
            get {
                return Keys_SR.GetString("ColFilterDsgn_Clear");
            }
        }
        
        public static string ColFilterDsgn_Contains {
            get {
                return Keys_SR.GetString("ColFilterDsgn_Contains");
            }
        }
        
        public static string ColFilterDsgn_DefineFilter {
            get {
                return Keys_SR.GetString("ColFilterDsgn_DefineFilter");
            }
        }
        
        public static string ColFilterDsgn_MatchCase {
            get {
                return Keys_SR.GetString("ColFilterDsgn_MatchCase");
            }
        }
        
        public static string ColFilterDsgn_SelectColumn {
            get {
                return Keys_SR.GetString("ColFilterDsgn_SelectColumn");
            }
        }
        
        public static string CommonFolder {
            get {
                return Keys_SR.GetString("CommonFolder");
            }
        }
        
        public static string CommunicationTimeout {
            get {
                return Keys_SR.GetString("CommunicationTimeout");
            }
        }
        
        public static string Confirm {
            get {
                return Keys_SR.GetString("Confirm");
            }
        }
        
        public static string ConfirmExitForm_AlwaysConfirmExit {
            get {
                return Keys_SR.GetString("ConfirmExitForm_AlwaysConfirmExit");
            }
        }
        
        public static string ConfirmExitForm_HdrTxt {
            get {
                return Keys_SR.GetString("ConfirmExitForm_HdrTxt");
            }
        }
        
        public static string ConfirmExitForm_Txt {
            get {
                return Keys_SR.GetString("ConfirmExitForm_Txt");
            }
        }
        
        public static string ConfirmUsageCaption {
            get {
                return Keys_SR.GetString("ConfirmUsageCaption");
            }
        }
        
        public static string ConfirmUsageText {
            get {
                return Keys_SR.GetString("ConfirmUsageText");
            }
        }
        
        public static string ConfirmXBoxDelete {
            get {
                return Keys_SR.GetString("ConfirmXBoxDelete");
            }
        }
        
        public static string ContextMenu_CopyAll {
            get {
                return Keys_SR.GetString("ContextMenu_CopyAll");
            }
        }
        
        public static string ContextMenu_CopySel {
            get {
                return Keys_SR.GetString("ContextMenu_CopySel");
            }
        }
        
        public static string ContextMenu_EditFormula {
            get {
                return Keys_SR.GetString("ContextMenu_EditFormula");
            }
        }
        
        public static string DataFolder {
            get {
                return Keys_SR.GetString("DataFolder");
            }
        }
        
        public static string DatePicker_None {
            get {
                return Keys_SR.GetString("DatePicker_None");
            }
        }
        
        public static string DatePicker_Today {
            get {
                return Keys_SR.GetString("DatePicker_Today");
            }
        }
        
        public static string DC {
            get {
                return Keys_SR.GetString("DC");
            }
        }
        
        public static string DC_SYMB {
            get {
                return Keys_SR.GetString("DC_SYMB");
            }
        }
        
        public static string DCAmplitude {
            get {
                return Keys_SR.GetString("DCAmplitude");
            }
        }
        
        public static string Debug {
            get {
                return Keys_SR.GetString("Debug");
            }
        }
        
        public static string EvroviaWeb_AllLocations {
            get {
                return Keys_SR.GetString("EvroviaWeb_AllLocations");
            }
        }
        
        public static string EvroviaWeb_AnyLocation {
            get {
                return Keys_SR.GetString("EvroviaWeb_AnyLocation");
            }
        }
        
        public static string EvroviaWeb_Connect {
            get {
                return Keys_SR.GetString("EvroviaWeb_Connect");
            }
        }
        
        public static string EvroviaWeb_Connecting {
            get {
                return Keys_SR.GetString("EvroviaWeb_Connecting");
            }
        }
        
        public static string EvroviaWeb_Contains {
            get {
                return Keys_SR.GetString("EvroviaWeb_Contains");
            }
        }
        
        public static string EvroviaWeb_FilterByColumn {
            get {
                return Keys_SR.GetString("EvroviaWeb_FilterByColumn");
            }
        }
        
        public static string EvroviaWeb_LocationLabel {
            get {
                return Keys_SR.GetString("EvroviaWeb_LocationLabel");
            }
        }
        
        public static string EvroviaWeb_Logoff {
            get {
                return Keys_SR.GetString("EvroviaWeb_Logoff");
            }
        }
        
        public static string EvroviaWeb_MatchCase {
            get {
                return Keys_SR.GetString("EvroviaWeb_MatchCase");
            }
        }
        
        public static string EvroviaWeb_NoCompany {
            get {
                return Keys_SR.GetString("EvroviaWeb_NoCompany");
            }
        }
        
        public static string EvroviaWeb_NoLocation {
            get {
                return Keys_SR.GetString("EvroviaWeb_NoLocation");
            }
        }
        
        public static string EvroviaWeb_NotConnected {
            get {
                return Keys_SR.GetString("EvroviaWeb_NotConnected");
            }
        }
        
        public static string EvroviaWeb_PWRequired {
            get {
                return Keys_SR.GetString("EvroviaWeb_PWRequired");
            }
        }
        
        public static string EvroviaWeb_UnsupportedTestPlans {
            get {
                return Keys_SR.GetString("EvroviaWeb_UnsupportedTestPlans");
            }
        }
        
        public static string EvroviaWeb_Upload_Title {
            get {
                return Keys_SR.GetString("EvroviaWeb_Upload_Title");
            }
        }
        
        public static string EvroviaWeb_Upload_Title_Fail {
            get {
                return Keys_SR.GetString("EvroviaWeb_Upload_Title_Fail");
            }
        }
        
        public static string EvroviaWeb_Upload_Title_OK {
            get {
                return Keys_SR.GetString("EvroviaWeb_Upload_Title_OK");
            }
        }
        
        public static string EvroviaWeb_UploadNewApparatus {
            get {
                return Keys_SR.GetString("EvroviaWeb_UploadNewApparatus");
            }
        }
        
        public static string EvroviaWeb_UploadNewTest {
            get {
                return Keys_SR.GetString("EvroviaWeb_UploadNewTest");
            }
        }
        
        public static string EvroviaWeb_UploadRestricted {
            get {
                return Keys_SR.GetString("EvroviaWeb_UploadRestricted");
            }
        }
        
        public static string EvroviaWeb_UploadUnchanged {
            get {
                return Keys_SR.GetString("EvroviaWeb_UploadUnchanged");
            }
        }
        
        public static string EvroviaWeb_UploadUpdated {
            get {
                return Keys_SR.GetString("EvroviaWeb_UploadUpdated");
            }
        }
        
        public static string EvroviaWeb_WindowsLogin {
            get {
                return Keys_SR.GetString("EvroviaWeb_WindowsLogin");
            }
        }
        
        public static string EvroviaWebColumn_Location {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Location");
            }
        }
        
        public static string EvroviaWebColumn_Manufacturer {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Manufacturer");
            }
        }
        
        public static string EvroviaWebColumn_Model {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Model");
            }
        }
        
        public static string EvroviaWebColumn_Serial {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Serial");
            }
        }
        
        public static string EvroviaWebColumn_SpecID {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_SpecID");
            }
        }
        
        public static string EvroviaWebColumn_Test {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Test");
            }
        }
        
        public static string EvroviaWebColumn_Timestamp {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Timestamp");
            }
        }
        
        public static string EvroviaWebColumn_Type {
            get {
                return Keys_SR.GetString("EvroviaWebColumn_Type");
            }
        }
        
        public static string EvroviaWebConnect_Company {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Company");
            }
        }
        
        public static string EvroviaWebConnect_Database {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Database");
            }
        }
        
        public static string EvroviaWebConnect_Expired {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Expired");
            }
        }
        
        public static string EvroviaWebConnect_Location {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Location");
            }
        }
        
        public static string EvroviaWebConnect_Login {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Login");
            }
        }
        
        public static string EvroviaWebConnect_Password {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Password");
            }
        }
        
        public static string EvroviaWebConnect_pwrequired {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_pwrequired");
            }
        }
        
        public static string EvroviaWebConnect_URL {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_URL");
            }
        }
        
        public static string EvroviaWebConnect_Username {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_Username");
            }
        }
        
        public static string EvroviaWebConnect_userrequired {
            get {
                return Keys_SR.GetString("EvroviaWebConnect_userrequired");
            }
        }
        
        public static string EvroviaWebError_BadUserCompany {
            get {
                return Keys_SR.GetString("EvroviaWebError_BadUserCompany");
            }
        }
        
        public static string EvroviaWebError_BadUserPwdCompany {
            get {
                return Keys_SR.GetString("EvroviaWebError_BadUserPwdCompany");
            }
        }
        
        public static string EvroviaWebError_CantConnect {
            get {
                return Keys_SR.GetString("EvroviaWebError_CantConnect");
            }
        }
        
        public static string EvroviaWebError_Unsupported {
            get {
                return Keys_SR.GetString("EvroviaWebError_Unsupported");
            }
        }
        
        public static string EvroviaWebPref_Company {
            get {
                return Keys_SR.GetString("EvroviaWebPref_Company");
            }
        }
        
        public static string EvroviaWebPref_DAM {
            get {
                return Keys_SR.GetString("EvroviaWebPref_DAM");
            }
        }
        
        public static string EvroviaWebPref_Password {
            get {
                return Keys_SR.GetString("EvroviaWebPref_Password");
            }
        }
        
        public static string EvroviaWebPref_Title {
            get {
                return Keys_SR.GetString("EvroviaWebPref_Title");
            }
        }
        
        public static string EvroviaWebPref_URL {
            get {
                return Keys_SR.GetString("EvroviaWebPref_URL");
            }
        }
        
        public static string EvroviaWebPref_UserName {
            get {
                return Keys_SR.GetString("EvroviaWebPref_UserName");
            }
        }
        
        public static string EvroviaWebUploadDB_BtnConnect {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_BtnConnect");
            }
        }
        
        public static string EvroviaWebUploadDB_Password {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_Password");
            }
        }
        
        public static string EvroviaWebUploadDB_SelectDB {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_SelectDB");
            }
        }
        
        public static string EvroviaWebUploadDB_Server {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_Server");
            }
        }
        
        public static string EvroviaWebUploadDB_Username {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_Username");
            }
        }
        
        public static string EvroviaWebUploadDB_UseSame {
            get {
                return Keys_SR.GetString("EvroviaWebUploadDB_UseSame");
            }
        }
        
        public static string EVROVIAWebUploadResultsDlg_Failures {
            get {
                return Keys_SR.GetString("EVROVIAWebUploadResultsDlg_Failures");
            }
        }
        
        public static string EVROVIAWebUploadResultsDlg_Successes {
            get {
                return Keys_SR.GetString("EVROVIAWebUploadResultsDlg_Successes");
            }
        }
        
        public static string EVROVIAWebUploadResultsDlg_Title {
            get {
                return Keys_SR.GetString("EVROVIAWebUploadResultsDlg_Title");
            }
        }
        
        public static string EApparatus_AirBlastBreaker {
            get {
                return Keys_SR.GetString("EApparatus_AirBlastBreaker");
            }
        }
        
        public static string Eapparatus_AirBlastBreaker_ApparatusType {
            get {
                return Keys_SR.GetString("Eapparatus_AirBlastBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_AirBlastBreaker_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_AirBlastBreaker_AppCode");
            }
        }
        
        public static string EApparatus_AirMagneticBreaker {
            get {
                return Keys_SR.GetString("EApparatus_AirMagneticBreaker");
            }
        }
        
        public static string EApparatus_AirMagneticBreaker_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_AirMagneticBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_AirMagneticBreaker_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_AirMagneticBreaker_AppCode");
            }
        }
        
        public static string EApparatus_AutotransformerWithoutTertiary {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithoutTertiary");
            }
        }
        
        public static string EApparatus_AutotransformerWithoutTertiary_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithoutTertiary_ApparatusType");
            }
        }
        
        public static string EApparatus_AutotransformerWithoutTertiary_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithoutTertiary_AppCode");
            }
        }
        
        public static string EApparatus_AutotransformerWithTertiary {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithTertiary");
            }
        }
        
        public static string EApparatus_AutotransformerWithTertiary_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithTertiary_ApparatusType");
            }
        }
        
        public static string EApparatus_AutotransformerWithTertiary_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_AutotransformerWithTertiary_AppCode");
            }
        }
        
        public static string EApparatus_Bushing {
            get {
                return Keys_SR.GetString("EApparatus_Bushing");
            }
        }
        
        public static string EApparatus_Bushing_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_Bushing_ApparatusType");
            }
        }
        
        public static string EApparatus_Bushing_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Bushing_AppCode");
            }
        }
        
        public static string EApparatus_CablesAndTerminations {
            get {
                return Keys_SR.GetString("EApparatus_CablesAndTerminations");
            }
        }
        
        public static string EApparatus_CablesAndTerminations_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_CablesAndTerminations_ApparatusType");
            }
        }
        
        public static string EApparatus_CablesAndTerminations_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_CablesAndTerminations_AppCode");
            }
        }
        
        public static string EApparatus_CapacitorBank {
            get {
                return Keys_SR.GetString("EApparatus_CapacitorBank");
            }
        }
        
        public static string EApparatus_CapacitorBank_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_CapacitorBank_ApparatusType");
            }
        }
        
        public static string EApparatus_CapacitorBank_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_CapacitorBank_AppCode");
            }
        }
        
        public static string EApparatus_CouplingCapacitor {
            get {
                return Keys_SR.GetString("EApparatus_CouplingCapacitor");
            }
        }
        
        public static string EApparatus_CouplingCapacitor_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_CouplingCapacitor_ApparatusType");
            }
        }
        
        public static string EApparatus_CouplingCapacitor_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_CouplingCapacitor_AppCode");
            }
        }
        
        public static string EApparatus_CurrentTransformer {
            get {
                return Keys_SR.GetString("EApparatus_CurrentTransformer");
            }
        }
        
        public static string EApparatus_CurrentTransformer_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_CurrentTransformer_ApparatusType");
            }
        }
        
        public static string EApparatus_CurrentTransformer_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_CurrentTransformer_AppCode");
            }
        }
        
        public static string EApparatus_DryTypeTransformer {
            get {
                return Keys_SR.GetString("EApparatus_DryTypeTransformer");
            }
        }
        
        public static string EApparatus_DryTypeTransformer_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_DryTypeTransformer_ApparatusType");
            }
        }
        
        public static string EApparatus_DryTypeTransformer_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_DryTypeTransformer_AppCode");
            }
        }
        
        public static string EApparatus_LiveTankBreaker {
            get {
                return Keys_SR.GetString("EApparatus_LiveTankBreaker");
            }
        }
        
        public static string EApparatus_LiveTankBreaker_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_LiveTankBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_LiveTankBreaker_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_LiveTankBreaker_AppCode");
            }
        }
        
        public static string EApparatus_Miscellaneous {
            get {
                return Keys_SR.GetString("EApparatus_Miscellaneous");
            }
        }
        
        public static string EApparatus_Miscellaneous_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_Miscellaneous_ApparatusType");
            }
        }
        
        public static string EApparatus_Miscellaneous_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Miscellaneous_AppCode");
            }
        }
        
        public static string EApparatus_OilCircuitBreaker {
            get {
                return Keys_SR.GetString("EApparatus_OilCircuitBreaker");
            }
        }
        
        public static string EApparatus_OilCircuitBreaker_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_OilCircuitBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_OilCircuitBreaker_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_OilCircuitBreaker_AppCode");
            }
        }
        
        public static string EApparatus_PMU {
            get {
                return Keys_SR.GetString("EApparatus_PMU");
            }
        }
        
        public static string EApparatus_PMU_ApparatuType {
            get {
                return Keys_SR.GetString("EApparatus_PMU_ApparatuType");
            }
        }
        
        public static string EApparatus_PMU_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_PMU_AppCode");
            }
        }
        
        public static string EApparatus_PotentialTransformer {
            get {
                return Keys_SR.GetString("EApparatus_PotentialTransformer");
            }
        }
        
        public static string EApparatus_PotentialTransformer_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_PotentialTransformer_ApparatusType");
            }
        }
        
        public static string EApparatus_PotentialTransformer_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_PotentialTransformer_AppCode");
            }
        }
        
        public static string EApparatus_Reactor {
            get {
                return Keys_SR.GetString("EApparatus_Reactor");
            }
        }
        
        public static string EApparatus_Reactor_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_Reactor_ApparatusType");
            }
        }
        
        public static string EApparatus_Reactor_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Reactor_AppCode");
            }
        }
        
        public static string EApparatus_Recloser {
            get {
                return Keys_SR.GetString("EApparatus_Recloser");
            }
        }
        
        public static string EApparatus_Recloser_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_Recloser_ApparatusType");
            }
        }
        
        public static string EApparatus_Recloser_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Recloser_AppCode");
            }
        }
        
        public static string EApparatus_Relay {
            get {
                return Keys_SR.GetString("EApparatus_Relay");
            }
        }
        
        public static string EApparatus_Relay_ApparatuType {
            get {
                return Keys_SR.GetString("EApparatus_Relay_ApparatuType");
            }
        }
        
        public static string EApparatus_Relay_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Relay_AppCode");
            }
        }
        
        public static string EApparatus_RotatingMachinery {
            get {
                return Keys_SR.GetString("EApparatus_RotatingMachinery");
            }
        }
        
        public static string EApparatus_RotatingMachinery_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_RotatingMachinery_ApparatusType");
            }
        }
        
        public static string EApparatus_RotatingMachinery_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_RotatingMachinery_AppCode");
            }
        }
        
        public static string EApparatus_SF6DeadTankBreaker {
            get {
                return Keys_SR.GetString("EApparatus_SF6DeadTankBreaker");
            }
        }
        
        public static string EApparatus_SF6DeadTankBreaker_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_SF6DeadTankBreaker_ApparatusType");
            }
        }
        
        public static string EApparatus_SF6DeadTankBreaker_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_SF6DeadTankBreaker_AppCode");
            }
        }
        
        public static string EApparatus_SpareBushing {
            get {
                return Keys_SR.GetString("EApparatus_SpareBushing");
            }
        }
        
        public static string EApparatus_SpareBushing_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_SpareBushing_ApparatusType");
            }
        }
        
        public static string EApparatus_SpareBushing_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_SpareBushing_AppCode");
            }
        }
        
        public static string EApparatus_StationBattery {
            get {
                return Keys_SR.GetString("EApparatus_StationBattery");
            }
        }
        
        public static string Eapparatus_StationBattery_ApparatusType {
            get {
                return Keys_SR.GetString("Eapparatus_StationBattery_ApparatusType");
            }
        }
        
        public static string EApparatus_StationBattery_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_StationBattery_AppCode");
            }
        }
        
        public static string EApparatus_StationBus {
            get {
                return Keys_SR.GetString("EApparatus_StationBus");
            }
        }
        
        public static string Eapparatus_StationBus_x0020__ApparatusType {
            get {
                return Keys_SR.GetString("Eapparatus_StationBus _ApparatusType");
            }
        }
        
        public static string EApparatus_StationBus_x0020__AppCode {
            get {
                return Keys_SR.GetString("EApparatus_StationBus _AppCode");
            }
        }
        
        public static string EApparatus_Substation {
            get {
                return Keys_SR.GetString("EApparatus_Substation");
            }
        }
        
        public static string Eapparatus_SubStation_x0020__ApparatusType {
            get {
                return Keys_SR.GetString("Eapparatus_SubStation _ApparatusType");
            }
        }
        
        public static string EApparatus_Substation_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_Substation_AppCode");
            }
        }
        
        public static string EApparatus_SurgeArrester {
            get {
                return Keys_SR.GetString("EApparatus_SurgeArrester");
            }
        }
        
        public static string EApparatus_SurgeArrester_ApparatusType {
            get {
                return Keys_SR.GetString("EApparatus_SurgeArrester_ApparatusType");
            }
        }
        
        public static string EApparatus_SurgeArrester_AppCode {
            get {
                return Keys_SR.GetString("EApparatus_SurgeArrester_AppCode");
            }
        }
    }
}
