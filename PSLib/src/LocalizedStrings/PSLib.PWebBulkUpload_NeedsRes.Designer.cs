namespace Obsaro.PSLib.LocalizedStrings {
    public partial class SR {
        
        public static string PWebBulkUpload_NeedsRes {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_NeedsRes");
            }
        }
        
        public static string PWebBulkUpload_OK {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_OK");
            }
        }
        
        public static string PWebBulkUpload_Resolution {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_Resolution");
            }
        }
        
        public static string PWebBulkUpload_Runs {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_Runs");
            }
        }
        
        public static string PWebBulkUpload_Status {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_Status");
            }
        }
        
        public static string PWebBulkUpload_Stop {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_Stop");
            }
        }
        
        public static string PWebBulkUpload_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebBulkUpload_Title");
            }
        }
        
        public static string PWebDbInfo_Desc {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebDbInfo_Desc");
            }
        }
        
        public static string PWebDbInfo_Nam {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebDbInfo_Nam");
            }
        }
        
        public static string PWebDbInfo_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebDbInfo_Title");
            }
        }
        
        public static string PWebDbInfo_TitleRO {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebDbInfo_TitleRO");
            }
        }
        
        public static string PWebHistoryPnl_AssetCode {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_AssetCode");
            }
        }
        
        public static string PWebHistoryPnl_Comments {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_Comments");
            }
        }
        
        public static string PWebHistoryPnl_DbName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_DbName");
            }
        }
        
        public static string PWebHistoryPnl_DevName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_DevName");
            }
        }
        
        public static string PWebHistoryPnl_Download {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_Download");
            }
        }
        
        public static string PWebHistoryPnl_LogDate {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_LogDate");
            }
        }
        
        public static string PWebHistoryPnl_Mfr {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_Mfr");
            }
        }
        
        public static string PWebHistoryPnl_Model {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_Model");
            }
        }
        
        public static string PWebHistoryPnl_SlNo {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_SlNo");
            }
        }
        
        public static string PWebHistoryPnl_SpecialId {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_SpecialId");
            }
        }
        
        public static string PWebHistoryPnl_UpdDwn {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_UpdDwn");
            }
        }
        
        public static string PWebHistoryPnl_Upload {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_Upload");
            }
        }
        
        public static string PWebHistoryPnl_UserActivity {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_UserActivity");
            }
        }
        
        public static string PWebHistoryPnl_UserName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebHistoryPnl_UserName");
            }
        }
        
        public static string PWebModifyInstDlg_Check {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebModifyInstDlg_Check");
            }
        }
        
        public static string PWebModifyInstDlg_Header {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebModifyInstDlg_Header");
            }
        }
        
        public static string PWebModifyInstDlg_Model {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebModifyInstDlg_Model");
            }
        }
        
        public static string PWebModifyInstDlg_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebModifyInstDlg_Title");
            }
        }
        
        public static string PWebNotification_Act {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Act");
            }
        }
        
        public static string PWebNotification_Attach_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Attach_TT");
            }
        }
        
        public static string PWebNotification_BtnNew {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_BtnNew");
            }
        }
        
        public static string PWebNotification_Complete {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Complete");
            }
        }
        
        public static string PWebNotification_Connect_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Connect_TT");
            }
        }
        
        public static string PWebNotification_Date {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Date");
            }
        }
        
        public static string PWebNotification_Due {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Due");
            }
        }
        
        public static string PWebNotification_From {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_From");
            }
        }
        
        public static string PWebNotification_Inbox {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Inbox");
            }
        }
        
        public static string PWebNotification_Msg {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Msg");
            }
        }
        
        public static string PWebNotification_Send_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Send_TT");
            }
        }
        
        public static string PWebNotification_Sent {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Sent");
            }
        }
        
        public static string PWebNotification_Status {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_Status");
            }
        }
        
        public static string PWebNotification_To {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_To");
            }
        }
        
        public static string PWebNotification_WorkOrder {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebNotification_WorkOrder");
            }
        }
        
        public static string PWebProgr_BrwFolder_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebProgr_BrwFolder_TT");
            }
        }
        
        public static string PWebProgr_Dest {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebProgr_Dest");
            }
        }
        
        public static string PWebProgr_Skipped {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebProgr_Skipped");
            }
        }
        
        public static string PWebProgr_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebProgr_Title");
            }
        }
        
        public static string PWebQuery_FilterCount {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQuery_FilterCount");
            }
        }
        
        public static string PWebQuery_NoFetch {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQuery_NoFetch");
            }
        }
        
        public static string PWebQuery_NoFilter {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQuery_NoFilter");
            }
        }
        
        public static string PWebQuery_NoRecords {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQuery_NoRecords");
            }
        }
        
        public static string PWebQuery_RecordCount {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQuery_RecordCount");
            }
        }
        
        public static string PWebQueryClause_DateAnd {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateAnd");
            }
        }
        
        public static string PWebQueryClause_DateGE {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateGE");
            }
        }
        
        public static string PWebQueryClause_DateLE {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateLE");
            }
        }
        
        public static string PWebQueryClause_DateOp1 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateOp1");
            }
        }
        
        public static string PWebQueryClause_DateOp2 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateOp2");
            }
        }
        
        public static string PWebQueryClause_DateOp3 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateOp3");
            }
        }
        
        public static string PWebQueryClause_DateOp4 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_DateOp4");
            }
        }
        
        public static string PWebQueryClause_IgnoreCase {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_IgnoreCase");
            }
        }
        
        public static string PWebQueryClause_StringOp2 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp2");
            }
        }
        
        public static string PWebQueryClause_StringOp3 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp3");
            }
        }
        
        public static string PWebQueryClause_StringOp4 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp4");
            }
        }
        
        public static string PWebQueryClause_StringOp5 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp5");
            }
        }
        
        public static string PWebQueryClause_StringOp6 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp6");
            }
        }
        
        public static string PWebQueryClause_StringOp7 {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryClause_StringOp7");
            }
        }
        
        public static string PWebQueryControl_Clear {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryControl_Clear");
            }
        }
        
        public static string PWebQueryControl_Database {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryControl_Database");
            }
        }
        
        public static string PWebQueryControl_InclSub {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryControl_InclSub");
            }
        }
        
        public static string PWebQueryControl_Query {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebQueryControl_Query");
            }
        }
        
        public static string PWebToolPnl_BtnCancel {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_BtnCancel");
            }
        }
        
        public static string PWebToolPnl_BtnErrs {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_BtnErrs");
            }
        }
        
        public static string PWebToolPnl_BtnUpProtest {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_BtnUpProtest");
            }
        }
        
        public static string PWebToolPnl_BtnUpProtSuite {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_BtnUpProtSuite");
            }
        }
        
        public static string PWebToolPnl_CommentsTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_CommentsTitle");
            }
        }
        
        public static string PWebToolPnl_Concurrency_Stategy {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_Concurrency_Stategy");
            }
        }
        
        public static string PWebToolPnl_DB {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_DB");
            }
        }
        
        public static string PWebToolPnl_Folder {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_Folder");
            }
        }
        
        public static string PWebToolPnl_GrpMulti {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_GrpMulti");
            }
        }
        
        public static string PWebToolPnl_GrpProTest {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_GrpProTest");
            }
        }
        
        public static string PWebToolPnl_Prev {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_Prev");
            }
        }
        
        public static string PWebToolPnl_StatusTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_StatusTitle");
            }
        }
        
        public static string PWebToolPnl_SubF {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_SubF");
            }
        }
        
        public static string PWebToolPnl_UpMulti {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_UpMulti");
            }
        }
        
        public static string PWebToolPnl_UpSingle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebToolPnl_UpSingle");
            }
        }
        
        public static string PWebTree_Add_NoPermission {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_Add_NoPermission");
            }
        }
        
        public static string PWebTree_AddFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_AddFail");
            }
        }
        
        public static string PWebTree_BlankDBName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_BlankDBName");
            }
        }
        
        public static string PWebTree_DelFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_DelFail");
            }
        }
        
        public static string PWebTree_FailOne {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_FailOne");
            }
        }
        
        public static string PWebTree_Loading {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_Loading");
            }
        }
        
        public static string PWebTree_ModFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_ModFail");
            }
        }
        
        public static string PWebTree_MoveOne {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_MoveOne");
            }
        }
        
        public static string PWebTree_NewDbName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_NewDbName");
            }
        }
        
        public static string PWebTree_UploadFolder {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebTree_UploadFolder");
            }
        }
        
        public static string PWebUser_AddUserCaption {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_AddUserCaption");
            }
        }
        
        public static string PWebUser_Exists {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_Exists");
            }
        }
        
        public static string PWebUser_FirstN {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_FirstN");
            }
        }
        
        public static string PWebUser_LastN {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_LastN");
            }
        }
        
        public static string PWebUser_MI {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_MI");
            }
        }
        
        public static string PWebUser_ModTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_ModTitle");
            }
        }
        
        public static string PWebUser_NewTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_NewTitle");
            }
        }
        
        public static string PWebUser_NoUser {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_NoUser");
            }
        }
        
        public static string PWebUser_PW {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_PW");
            }
        }
        
        public static string PWebUser_Req {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_Req");
            }
        }
        
        public static string PWebUser_ReqMissing {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_ReqMissing");
            }
        }
        
        public static string PWebUser_UserN {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUser_UserN");
            }
        }
        
        public static string PWebUserInfo_Adm {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Adm");
            }
        }
        
        public static string PWebUserInfo_Adm_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Adm_TT");
            }
        }
        
        public static string PWebUserInfo_AllUsers {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_AllUsers");
            }
        }
        
        public static string PWebUserInfo_CreFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_CreFail");
            }
        }
        
        public static string PWebUserInfo_DelFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_DelFail");
            }
        }
        
        public static string PWebUserInfo_DL {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_DL");
            }
        }
        
        public static string PWebUserInfo_DL_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_DL_TT");
            }
        }
        
        public static string PWebUserInfo_DropAdminSelf {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_DropAdminSelf");
            }
        }
        
        public static string PWebUserInfo_Fnam {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Fnam");
            }
        }
        
        public static string PWebUserInfo_Inh {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Inh");
            }
        }
        
        public static string PWebUserInfo_Inh_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Inh_TT");
            }
        }
        
        public static string PWebUserInfo_Lnam {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Lnam");
            }
        }
        
        public static string PWebUserInfo_Login {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Login");
            }
        }
        
        public static string PWebUserInfo_MI {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_MI");
            }
        }
        
        public static string PWebUserInfo_ModFail {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_ModFail");
            }
        }
        
        public static string PWebUserInfo_Name {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Name");
            }
        }
        
        public static string PWebUserInfo_NoDelSelf {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_NoDelSelf");
            }
        }
        
        public static string PWebUserInfo_NotAdmin {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_NotAdmin");
            }
        }
        
        public static string PWebUserInfo_Notif {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Notif");
            }
        }
        
        public static string PWebUserInfo_Notif_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Notif_TT");
            }
        }
        
        public static string PWebUserInfo_Priv {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Priv");
            }
        }
        
        public static string PWebUserInfo_UL {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_UL");
            }
        }
        
        public static string PWebUserInfo_Upl_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Upl_TT");
            }
        }
        
        public static string PWebUserInfo_User {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_User");
            }
        }
        
        public static string PWebUserInfo_Utype {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserInfo_Utype");
            }
        }
        
        public static string PWebUserType_Custom {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserType_Custom");
            }
        }
        
        public static string PWebUserType_Windows {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebUserType_Windows");
            }
        }
        
        public static string PWebWizardPlan_ConfirmDelete {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_ConfirmDelete");
            }
        }
        
        public static string PWebWizardPlan_CreatedBy {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_CreatedBy");
            }
        }
        
        public static string PWebWizardPlan_CreatedOn {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_CreatedOn");
            }
        }
        
        public static string PWebWizardPlan_Database {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_Database");
            }
        }
        
        public static string PWebWizardPlan_FailDelete {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_FailDelete");
            }
        }
        
        public static string PWebWizardPlan_FailUpload {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_FailUpload");
            }
        }
        
        public static string PWebWizardPlan_FileDesc {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_FileDesc");
            }
        }
        
        public static string PWebWizardPlan_FileFilter {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_FileFilter");
            }
        }
        
        public static string PWebWizardPlan_Filename {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_Filename");
            }
        }
        
        public static string PWebWizardPlan_GridTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_GridTitle");
            }
        }
        
        public static string PWebWizardPlan_HintDownload {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_HintDownload");
            }
        }
        
        public static string PWebWizardPlan_HintOpen {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_HintOpen");
            }
        }
        
        public static string PWebWizardPlan_HintUpload {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_HintUpload");
            }
        }
        
        public static string PWebWizardPlan_Metadata {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_Metadata");
            }
        }
        
        public static string PWebWizardPlan_UnableToLoadTemplate {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_UnableToLoadTemplate");
            }
        }
        
        public static string PWebWizardPlan_UpdatedBy {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_UpdatedBy");
            }
        }
        
        public static string PWebWizardPlan_UpdatedOn {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_UpdatedOn");
            }
        }
        
        public static string PWebWizardPlan_UploadSuccess {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWebWizardPlan_UploadSuccess");
            }
        }
        
        public static string PWSendNotfication_Att {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotfication_Att");
            }
        }
        
        public static string PWSendNotification_Addresses {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Addresses");
            }
        }
        
        public static string PWSendNotification_Cpy_TT {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Cpy_TT");
            }
        }
        
        public static string PWSendNotification_Db {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Db");
            }
        }
        
        public static string PWSendNotification_Dbs {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Dbs");
            }
        }
        
        public static string PWSendNotification_DlgNoDate {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_DlgNoDate");
            }
        }
        
        public static string PWSendNotification_DlgNoPriv {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_DlgNoPriv");
            }
        }
        
        public static string PWSendNotification_DlgTitle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_DlgTitle");
            }
        }
        
        public static string PWSendNotification_Due {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Due");
            }
        }
        
        public static string PWSendNotification_Err {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Err");
            }
        }
        
        public static string PWSendNotification_Msg {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Msg");
            }
        }
        
        public static string PWSendNotification_Send {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Send");
            }
        }
        
        public static string PWSendNotification_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Title");
            }
        }
        
        public static string PWSendNotification_To {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_To");
            }
        }
        
        public static string PWSendNotification_Users {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWSendNotification_Users");
            }
        }
        
        public static string PWViewAttach_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWViewAttach_Title");
            }
        }
        
        public static string PWViewAttach_View {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("PWViewAttach_View");
            }
        }
        
        public static string QTW_AutoSync {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_AutoSync");
            }
        }
        
        public static string QTW_BtnBack {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_BtnBack");
            }
        }
        
        public static string QTW_BtnFinish {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_BtnFinish");
            }
        }
        
        public static string QTW_BtnNext {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_BtnNext");
            }
        }
        
        public static string QTW_DocCurrent {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocCurrent");
            }
        }
        
        public static string QTW_DocDiff {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocDiff");
            }
        }
        
        public static string QTW_DocDistance {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocDistance");
            }
        }
        
        public static string QTW_DocFreq {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocFreq");
            }
        }
        
        public static string QTW_DocSync {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocSync");
            }
        }
        
        public static string QTW_DocTime {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocTime");
            }
        }
        
        public static string QTW_DocVoltage {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_DocVoltage");
            }
        }
        
        public static string QTW_Harmonic2nd {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_Harmonic2nd");
            }
        }
        
        public static string QTW_Harmonic5th {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_Harmonic5th");
            }
        }
        
        public static string QTW_NewPlan {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_NewPlan");
            }
        }
        
        public static string QTW_SyncCheck {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QTW_SyncCheck");
            }
        }
        
        public static string QueryFamily_Missing {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamily_Missing");
            }
        }
        
        public static string QueryFamilyDlg_LabelCopyTo {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamilyDlg_LabelCopyTo");
            }
        }
        
        public static string QueryFamilyDlg_LabelMoveTo {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamilyDlg_LabelMoveTo");
            }
        }
        
        public static string QueryFamilyDlg_LabelNew {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamilyDlg_LabelNew");
            }
        }
        
        public static string QueryFamilyDlg_TitleMoveCopy {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamilyDlg_TitleMoveCopy");
            }
        }
        
        public static string QueryFamilyDlg_TitleNew {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryFamilyDlg_TitleNew");
            }
        }
        
        public static string QueryRelays_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryRelays_Title");
            }
        }
        
        public static string QuerySSimTimerTypeDialog_grpLabel {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QuerySSimTimerTypeDialog_grpLabel");
            }
        }
        
        public static string QueryUploadDB_Comment {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_Comment");
            }
        }
        
        public static string QueryUploadDB_DB {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_DB");
            }
        }
        
        public static string QueryUploadDB_PrevDB {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_PrevDB");
            }
        }
        
        public static string QueryUploadDB_Repeat {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_Repeat");
            }
        }
        
        public static string QueryUploadDB_reqd {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_reqd");
            }
        }
        
        public static string QueryUploadDB_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QueryUploadDB_Title");
            }
        }
        
        public static string QyChar_AddImportFailed {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_AddImportFailed");
            }
        }
        
        public static string QyChar_AddMissingExcelPath {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_AddMissingExcelPath");
            }
        }
        
        public static string QyChar_AddMissingTabInit {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_AddMissingTabInit");
            }
        }
        
        public static string QyChar_AddMissingType {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_AddMissingType");
            }
        }
        
        public static string QyChar_Char {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_Char");
            }
        }
        
        public static string QyChar_CharNotUnique {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_CharNotUnique");
            }
        }
        
        public static string QyChar_Lookup {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_Lookup");
            }
        }
        
        public static string QyChar_LookupNotUnique {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_LookupNotUnique");
            }
        }
        
        public static string QyChar_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyChar_Title");
            }
        }
        
        public static string QyImportChar_DestFamily {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_DestFamily");
            }
        }
        
        public static string QyImportChar_DestGroup {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_DestGroup");
            }
        }
        
        public static string QyImportChar_DestName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_DestName");
            }
        }
        
        public static string QyImportChar_ErrMissing {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_ErrMissing");
            }
        }
        
        public static string QyImportChar_Path {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_Path");
            }
        }
        
        public static string QyImportChar_Req {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_Req");
            }
        }
        
        public static string QyImportChar_SrcAll {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_SrcAll");
            }
        }
        
        public static string QyImportChar_SrcFamily {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_SrcFamily");
            }
        }
        
        public static string QyImportChar_SrcGroup {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_SrcGroup");
            }
        }
        
        public static string QyImportChar_SrcName {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_SrcName");
            }
        }
        
        public static string QyImportChar_Title {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyImportChar_Title");
            }
        }
        
        public static string QyInterim_Apply {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyInterim_Apply");
            }
        }
        
        public static string QyInterim_AsIs {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyInterim_AsIs");
            }
        }
        
        public static string QyInterim_Discard {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyInterim_Discard");
            }
        }
        
        public static string QyInterim_MsgSingle {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QyInterim_MsgSingle");
            }
        }
        
        public static string QySetting_BtnText {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QySetting_BtnText");
            }
        }
        
        public static string QySetting_error {
            get {
                return global::Obsaro.PSLib.LocalizedStrings.SR.Keys_SR.GetString("QySetting_error");
            }
        }
    }
}
