namespace CysaRo.LocalizedStrings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class SR {
        
        internal partial class Keys_SR {

            /// <summary>
            ///   Looks up a localized string similar to About_alpha.
            /// </summary>
            public const string About_alpha = "About_alpha";

            /// <summary>
            ///   Looks up a localized string similar to About_beta.
            /// </summary>
            public const string About_beta = "About_beta";

            /// <summary>
            ///   Looks up a localized string similar to About_Build.
            /// </summary>
            public const string About_Build = "About_Build";

            /// <summary>
            ///   Looks up a localized string similar to About_debug.
            /// </summary>
            public const string About_debug = "About_debug";

            /// <summary>
            ///   Looks up a localized string similar to About_Version.
            /// </summary>
            public const string About_Version = "About_Version";

            /// <summary>
            ///   Looks up a localized string similar to ACAmplitude.
            /// </summary>
            public const string ACAmplitude = "ACAmplitude";

            /// <summary>
            ///   Looks up a localized string similar to Alpha.
            /// </summary>
            public const string Alpha = "Alpha";

            /// <summary>
            ///   Looks up a localized string similar to AssembliesFolder.
            /// </summary>
            public const string AssembliesFolder = "AssembliesFolder";

            /// <summary>
            ///   Looks up a localized string similar to AutoSaveFolder.
            /// </summary>
            public const string AutoSaveFolder = "AutoSaveFolder";

            /// <summary>
            ///   Looks up a localized string similar to Beta.
            /// </summary>
            public const string Beta = "Beta";

            /// <summary>
            ///   Looks up a localized string similar to BrowserCols_Reset.
            /// </summary>
            public const string BrowserCols_Reset = "BrowserCols_Reset";

            /// <summary>
            ///   Looks up a localized string similar to BrowserColumn_File.
            /// </summary>
            public const string BrowserColumn_File = "BrowserColumn_File";

            /// <summary>
            ///   Looks up a localized string similar to BrowserColumn_Modified.
            /// </summary>
            public const string BrowserColumn_Modified = "BrowserColumn_Modified";

            /// <summary>
            ///   Looks up a localized string similar to BrowserColumn_Path.
            /// </summary>
            public const string BrowserColumn_Path = "BrowserColumn_Path";

            /// <summary>
            ///   Looks up a localized string similar to BrowserColumn_Results.
            /// </summary>
            public const string BrowserColumn_Results = "BrowserColumn_Results";

            /// <summary>
            ///   Looks up a localized string similar to BrowserColumn_TestType.
            /// </summary>
            public const string BrowserColumn_TestType = "BrowserColumn_TestType";

            /// <summary>
            ///   Looks up a localized string similar to BrowserCurrentFolder.
            /// </summary>
            public const string BrowserCurrentFolder = "BrowserCurrentFolder";

            /// <summary>
            ///   Looks up a localized string similar to BrowserFileInvalid.
            /// </summary>
            public const string BrowserFileInvalid = "BrowserFileInvalid";

            /// <summary>
            ///   Looks up a localized string similar to BrowserIncludeSubFolders.
            /// </summary>
            public const string BrowserIncludeSubFolders = "BrowserIncludeSubFolders";

            /// <summary>
            ///   Looks up a localized string similar to BrowserLookInFolder.
            /// </summary>
            public const string BrowserLookInFolder = "BrowserLookInFolder";

            /// <summary>
            ///   Looks up a localized string similar to BrowserNoFilesFound.
            /// </summary>
            public const string BrowserNoFilesFound = "BrowserNoFilesFound";

            /// <summary>
            ///   Looks up a localized string similar to BrowserRefresh.
            /// </summary>
            public const string BrowserRefresh = "BrowserRefresh";

            /// <summary>
            ///   Looks up a localized string similar to BrowserSelectFolder.
            /// </summary>
            public const string BrowserSelectFolder = "BrowserSelectFolder";

            /// <summary>
            ///   Looks up a localized string similar to BrowserShowTheseTypes.
            /// </summary>
            public const string BrowserShowTheseTypes = "BrowserShowTheseTypes";

            /// <summary>
            ///   Looks up a localized string similar to BrowserShowThisType.
            /// </summary>
            public const string BrowserShowThisType = "BrowserShowThisType";

            /// <summary>
            ///   Looks up a localized string similar to BrowserUncheckAll.
            /// </summary>
            public const string BrowserUncheckAll = "BrowserUncheckAll";

            /// <summary>
            ///   Looks up a localized string similar to BrowserUnrecognizedFolder.
            /// </summary>
            public const string BrowserUnrecognizedFolder = "BrowserUnrecognizedFolder";

            /// <summary>
            ///   Looks up a localized string similar to BrowserUpFolderTT.
            /// </summary>
            public const string BrowserUpFolderTT = "BrowserUpFolderTT";

            /// <summary>
            ///   Looks up a localized string similar to BtnAdd.
            /// </summary>
            public const string BtnAdd = "BtnAdd";

            /// <summary>
            ///   Looks up a localized string similar to BtnApply.
            /// </summary>
            public const string BtnApply = "BtnApply";

            /// <summary>
            ///   Looks up a localized string similar to BtnBegin.
            /// </summary>
            public const string BtnBegin = "BtnBegin";

            /// <summary>
            ///   Looks up a localized string similar to BtnCancel.
            /// </summary>
            public const string BtnCancel = "BtnCancel";

            /// <summary>
            ///   Looks up a localized string similar to BtnClose.
            /// </summary>
            public const string BtnClose = "BtnClose";

            /// <summary>
            ///   Looks up a localized string similar to BtnCollect.
            /// </summary>
            public const string BtnCollect = "BtnCollect";

            /// <summary>
            ///   Looks up a localized string similar to BtnCopy.
            /// </summary>
            public const string BtnCopy = "BtnCopy";

            /// <summary>
            ///   Looks up a localized string similar to BtnCopy_TT.
            /// </summary>
            public const string BtnCopy_TT = "BtnCopy_TT";

            /// <summary>
            ///   Looks up a localized string similar to BtnDelete.
            /// </summary>
            public const string BtnDelete = "BtnDelete";

            /// <summary>
            ///   Looks up a localized string similar to BtnExit.
            /// </summary>
            public const string BtnExit = "BtnExit";

            /// <summary>
            ///   Looks up a localized string similar to BtnNext.
            /// </summary>
            public const string BtnNext = "BtnNext";

            /// <summary>
            ///   Looks up a localized string similar to BtnNo.
            /// </summary>
            public const string BtnNo = "BtnNo";

            /// <summary>
            ///   Looks up a localized string similar to BtnOK.
            /// </summary>
            public const string BtnOK = "BtnOK";

            /// <summary>
            ///   Looks up a localized string similar to BtnPrevious.
            /// </summary>
            public const string BtnPrevious = "BtnPrevious";

            /// <summary>
            ///   Looks up a localized string similar to BtnPrint.
            /// </summary>
            public const string BtnPrint = "BtnPrint";

            /// <summary>
            ///   Looks up a localized string similar to BtnRename.
            /// </summary>
            public const string BtnRename = "BtnRename";

            /// <summary>
            ///   Looks up a localized string similar to BtnRetry.
            /// </summary>
            public const string BtnRetry = "BtnRetry";

            /// <summary>
            ///   Looks up a localized string similar to BtnRevert.
            /// </summary>
            public const string BtnRevert = "BtnRevert";

            /// <summary>
            ///   Looks up a localized string similar to BtnRun.
            /// </summary>
            public const string BtnRun = "BtnRun";

            /// <summary>
            ///   Looks up a localized string similar to BtnStart.
            /// </summary>
            public const string BtnStart = "BtnStart";

            /// <summary>
            ///   Looks up a localized string similar to BtnStop.
            /// </summary>
            public const string BtnStop = "BtnStop";

            /// <summary>
            ///   Looks up a localized string similar to BtnYes.
            /// </summary>
            public const string BtnYes = "BtnYes";

            /// <summary>
            ///   Looks up a localized string similar to CalibrationsFolder.
            /// </summary>
            public const string CalibrationsFolder = "CalibrationsFolder";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_cs_CZ.
            /// </summary>
            public const string Cancel_cs_CZ = "Cancel_cs_CZ";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_en_US.
            /// </summary>
            public const string Cancel_en_US = "Cancel_en_US";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_es_ES.
            /// </summary>
            public const string Cancel_es_ES = "Cancel_es_ES";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_fr_FR.
            /// </summary>
            public const string Cancel_fr_FR = "Cancel_fr_FR";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_pl_PL.
            /// </summary>
            public const string Cancel_pl_PL = "Cancel_pl_PL";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_pt_BR.
            /// </summary>
            public const string Cancel_pt_BR = "Cancel_pt_BR";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_tr_TR.
            /// </summary>
            public const string Cancel_tr_TR = "Cancel_tr_TR";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_zh_CN.
            /// </summary>
            public const string Cancel_zh_CN = "Cancel_zh_CN";

            /// <summary>
            ///   Looks up a localized string similar to Cancel_zh_TW.
            /// </summary>
            public const string Cancel_zh_TW = "Cancel_zh_TW";

            /// <summary>
            ///   Looks up a localized string similar to CancelPending.
            /// </summary>
            public const string CancelPending = "CancelPending";

            /// <summary>
            ///   Looks up a localized string similar to CaptionSaveAsExcel.
            /// </summary>
            public const string CaptionSaveAsExcel = "CaptionSaveAsExcel";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDisp_ColContains.
            /// </summary>
            public const string ColFilterDisp_ColContains = "ColFilterDisp_ColContains";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDisp_Filter.
            /// </summary>
            public const string ColFilterDisp_Filter = "ColFilterDisp_Filter";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDisp_NoFilter.
            /// </summary>
            public const string ColFilterDisp_NoFilter = "ColFilterDisp_NoFilter";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDisp_None.
            /// </summary>
            public const string ColFilterDisp_None = "ColFilterDisp_None";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDsgn_Clear.
            /// </summary>
            public const string ColFilterDsgn_Clear = "ColFilterDsgn_Clear";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDsgn_Contains.
            /// </summary>
            public const string ColFilterDsgn_Contains = "ColFilterDsgn_Contains";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDsgn_DefineFilter.
            /// </summary>
            public const string ColFilterDsgn_DefineFilter = "ColFilterDsgn_DefineFilter";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDsgn_MatchCase.
            /// </summary>
            public const string ColFilterDsgn_MatchCase = "ColFilterDsgn_MatchCase";

            /// <summary>
            ///   Looks up a localized string similar to ColFilterDsgn_SelectColumn.
            /// </summary>
            public const string ColFilterDsgn_SelectColumn = "ColFilterDsgn_SelectColumn";

            /// <summary>
            ///   Looks up a localized string similar to CommonFolder.
            /// </summary>
            public const string CommonFolder = "CommonFolder";

            /// <summary>
            ///   Looks up a localized string similar to CommunicationTimeout.
            /// </summary>
            public const string CommunicationTimeout = "CommunicationTimeout";

            /// <summary>
            ///   Looks up a localized string similar to Confirm.
            /// </summary>
            public const string Confirm = "Confirm";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmExitForm_AlwaysConfirmExit.
            /// </summary>
            public const string ConfirmExitForm_AlwaysConfirmExit = "ConfirmExitForm_AlwaysConfirmExit";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmExitForm_HdrTxt.
            /// </summary>
            public const string ConfirmExitForm_HdrTxt = "ConfirmExitForm_HdrTxt";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmExitForm_Txt.
            /// </summary>
            public const string ConfirmExitForm_Txt = "ConfirmExitForm_Txt";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmUsageCaption.
            /// </summary>
            public const string ConfirmUsageCaption = "ConfirmUsageCaption";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmUsageText.
            /// </summary>
            public const string ConfirmUsageText = "ConfirmUsageText";

            /// <summary>
            ///   Looks up a localized string similar to ConfirmXBoxDelete.
            /// </summary>
            public const string ConfirmXBoxDelete = "ConfirmXBoxDelete";

            /// <summary>
            ///   Looks up a localized string similar to ContextMenu_CopyAll.
            /// </summary>
            public const string ContextMenu_CopyAll = "ContextMenu_CopyAll";

            /// <summary>
            ///   Looks up a localized string similar to ContextMenu_CopySel.
            /// </summary>
            public const string ContextMenu_CopySel = "ContextMenu_CopySel";

            /// <summary>
            ///   Looks up a localized string similar to ContextMenu_EditFormula.
            /// </summary>
            public const string ContextMenu_EditFormula = "ContextMenu_EditFormula";

            /// <summary>
            ///   Looks up a localized string similar to DataFolder.
            /// </summary>
            public const string DataFolder = "DataFolder";

            /// <summary>
            ///   Looks up a localized string similar to DatePicker_None.
            /// </summary>
            public const string DatePicker_None = "DatePicker_None";

            /// <summary>
            ///   Looks up a localized string similar to DatePicker_Today.
            /// </summary>
            public const string DatePicker_Today = "DatePicker_Today";

            /// <summary>
            ///   Looks up a localized string similar to DC.
            /// </summary>
            public const string DC = "DC";

            /// <summary>
            ///   Looks up a localized string similar to DC_SYMB.
            /// </summary>
            public const string DC_SYMB = "DC_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to DCAmplitude.
            /// </summary>
            public const string DCAmplitude = "DCAmplitude";

            /// <summary>
            ///   Looks up a localized string similar to Debug.
            /// </summary>
            public const string Debug = "Debug";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_AllLocations.
            /// </summary>
            public const string EvroviaWeb_AllLocations = "EvroviaWeb_AllLocations";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_AnyLocation.
            /// </summary>
            public const string EvroviaWeb_AnyLocation = "EvroviaWeb_AnyLocation";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Connect.
            /// </summary>
            public const string EvroviaWeb_Connect = "EvroviaWeb_Connect";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_ConnectedAs.
            /// </summary>
            public const string EvroviaWeb_ConnectedAs = "EvroviaWeb_ConnectedAs";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Connecting.
            /// </summary>
            public const string EvroviaWeb_Connecting = "EvroviaWeb_Connecting";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Contains.
            /// </summary>
            public const string EvroviaWeb_Contains = "EvroviaWeb_Contains";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_DownloadError.
            /// </summary>
            public const string EvroviaWeb_DownloadError = "EvroviaWeb_DownloadError";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_FilterByColumn.
            /// </summary>
            public const string EvroviaWeb_FilterByColumn = "EvroviaWeb_FilterByColumn";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_LocationLabel.
            /// </summary>
            public const string EvroviaWeb_LocationLabel = "EvroviaWeb_LocationLabel";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Logoff.
            /// </summary>
            public const string EvroviaWeb_Logoff = "EvroviaWeb_Logoff";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_MatchCase.
            /// </summary>
            public const string EvroviaWeb_MatchCase = "EvroviaWeb_MatchCase";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_NoCompany.
            /// </summary>
            public const string EvroviaWeb_NoCompany = "EvroviaWeb_NoCompany";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_NoLocation.
            /// </summary>
            public const string EvroviaWeb_NoLocation = "EvroviaWeb_NoLocation";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_NotConnected.
            /// </summary>
            public const string EvroviaWeb_NotConnected = "EvroviaWeb_NotConnected";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_PWRequired.
            /// </summary>
            public const string EvroviaWeb_PWRequired = "EvroviaWeb_PWRequired";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UnsupportedTestPlans.
            /// </summary>
            public const string EvroviaWeb_UnsupportedTestPlans = "EvroviaWeb_UnsupportedTestPlans";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Upload_Title.
            /// </summary>
            public const string EvroviaWeb_Upload_Title = "EvroviaWeb_Upload_Title";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Upload_Title_Fail.
            /// </summary>
            public const string EvroviaWeb_Upload_Title_Fail = "EvroviaWeb_Upload_Title_Fail";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_Upload_Title_OK.
            /// </summary>
            public const string EvroviaWeb_Upload_Title_OK = "EvroviaWeb_Upload_Title_OK";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadDetails.
            /// </summary>
            public const string EvroviaWeb_UploadDetails = "EvroviaWeb_UploadDetails";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadError.
            /// </summary>
            public const string EvroviaWeb_UploadError = "EvroviaWeb_UploadError";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadNewApparatus.
            /// </summary>
            public const string EvroviaWeb_UploadNewApparatus = "EvroviaWeb_UploadNewApparatus";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadNewTest.
            /// </summary>
            public const string EvroviaWeb_UploadNewTest = "EvroviaWeb_UploadNewTest";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadOK.
            /// </summary>
            public const string EvroviaWeb_UploadOK = "EvroviaWeb_UploadOK";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadRestricted.
            /// </summary>
            public const string EvroviaWeb_UploadRestricted = "EvroviaWeb_UploadRestricted";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadUnchanged.
            /// </summary>
            public const string EvroviaWeb_UploadUnchanged = "EvroviaWeb_UploadUnchanged";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_UploadUpdated.
            /// </summary>
            public const string EvroviaWeb_UploadUpdated = "EvroviaWeb_UploadUpdated";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWeb_WindowsLogin.
            /// </summary>
            public const string EvroviaWeb_WindowsLogin = "EvroviaWeb_WindowsLogin";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Location.
            /// </summary>
            public const string EvroviaWebColumn_Location = "EvroviaWebColumn_Location";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Manufacturer.
            /// </summary>
            public const string EvroviaWebColumn_Manufacturer = "EvroviaWebColumn_Manufacturer";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Model.
            /// </summary>
            public const string EvroviaWebColumn_Model = "EvroviaWebColumn_Model";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Serial.
            /// </summary>
            public const string EvroviaWebColumn_Serial = "EvroviaWebColumn_Serial";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_SpecID.
            /// </summary>
            public const string EvroviaWebColumn_SpecID = "EvroviaWebColumn_SpecID";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Test.
            /// </summary>
            public const string EvroviaWebColumn_Test = "EvroviaWebColumn_Test";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Timestamp.
            /// </summary>
            public const string EvroviaWebColumn_Timestamp = "EvroviaWebColumn_Timestamp";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebColumn_Type.
            /// </summary>
            public const string EvroviaWebColumn_Type = "EvroviaWebColumn_Type";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Company.
            /// </summary>
            public const string EvroviaWebConnect_Company = "EvroviaWebConnect_Company";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Database.
            /// </summary>
            public const string EvroviaWebConnect_Database = "EvroviaWebConnect_Database";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Expired.
            /// </summary>
            public const string EvroviaWebConnect_Expired = "EvroviaWebConnect_Expired";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Failed.
            /// </summary>
            public const string EvroviaWebConnect_Failed = "EvroviaWebConnect_Failed";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Location.
            /// </summary>
            public const string EvroviaWebConnect_Location = "EvroviaWebConnect_Location";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Login.
            /// </summary>
            public const string EvroviaWebConnect_Login = "EvroviaWebConnect_Login";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Password.
            /// </summary>
            public const string EvroviaWebConnect_Password = "EvroviaWebConnect_Password";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_pwrequired.
            /// </summary>
            public const string EvroviaWebConnect_pwrequired = "EvroviaWebConnect_pwrequired";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_URL.
            /// </summary>
            public const string EvroviaWebConnect_URL = "EvroviaWebConnect_URL";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_Username.
            /// </summary>
            public const string EvroviaWebConnect_Username = "EvroviaWebConnect_Username";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebConnect_userrequired.
            /// </summary>
            public const string EvroviaWebConnect_userrequired = "EvroviaWebConnect_userrequired";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebError_BadUserCompany.
            /// </summary>
            public const string EvroviaWebError_BadUserCompany = "EvroviaWebError_BadUserCompany";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebError_BadUserPwdCompany.
            /// </summary>
            public const string EvroviaWebError_BadUserPwdCompany = "EvroviaWebError_BadUserPwdCompany";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebError_CantConnect.
            /// </summary>
            public const string EvroviaWebError_CantConnect = "EvroviaWebError_CantConnect";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebError_Unsupported.
            /// </summary>
            public const string EvroviaWebError_Unsupported = "EvroviaWebError_Unsupported";

            /// <summary>
            ///   Looks up a localized string similar to EVROVIAWebLocation_TT.
            /// </summary>
            public const string EVROVIAWebLocation_TT = "EVROVIAWebLocation_TT";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_Company.
            /// </summary>
            public const string EvroviaWebPref_Company = "EvroviaWebPref_Company";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_DAM.
            /// </summary>
            public const string EvroviaWebPref_DAM = "EvroviaWebPref_DAM";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_Password.
            /// </summary>
            public const string EvroviaWebPref_Password = "EvroviaWebPref_Password";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_Title.
            /// </summary>
            public const string EvroviaWebPref_Title = "EvroviaWebPref_Title";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_URL.
            /// </summary>
            public const string EvroviaWebPref_URL = "EvroviaWebPref_URL";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebPref_UserName.
            /// </summary>
            public const string EvroviaWebPref_UserName = "EvroviaWebPref_UserName";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_BtnConnect.
            /// </summary>
            public const string EvroviaWebUploadDB_BtnConnect = "EvroviaWebUploadDB_BtnConnect";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_Password.
            /// </summary>
            public const string EvroviaWebUploadDB_Password = "EvroviaWebUploadDB_Password";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_SelectDB.
            /// </summary>
            public const string EvroviaWebUploadDB_SelectDB = "EvroviaWebUploadDB_SelectDB";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_Server.
            /// </summary>
            public const string EvroviaWebUploadDB_Server = "EvroviaWebUploadDB_Server";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_Username.
            /// </summary>
            public const string EvroviaWebUploadDB_Username = "EvroviaWebUploadDB_Username";

            /// <summary>
            ///   Looks up a localized string similar to EvroviaWebUploadDB_UseSame.
            /// </summary>
            public const string EvroviaWebUploadDB_UseSame = "EvroviaWebUploadDB_UseSame";

            /// <summary>
            ///   Looks up a localized string similar to EVROVIAWebUploadResultsDlg_Failures.
            /// </summary>
            public const string EVROVIAWebUploadResultsDlg_Failures = "EVROVIAWebUploadResultsDlg_Failures";

            /// <summary>
            ///   Looks up a localized string similar to EVROVIAWebUploadResultsDlg_Successes.
            /// </summary>
            public const string EVROVIAWebUploadResultsDlg_Successes = "EVROVIAWebUploadResultsDlg_Successes";

            /// <summary>
            ///   Looks up a localized string similar to EVROVIAWebUploadResultsDlg_Title.
            /// </summary>
            public const string EVROVIAWebUploadResultsDlg_Title = "EVROVIAWebUploadResultsDlg_Title";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AirBlastBreaker.
            /// </summary>
            public const string EApparatus_AirBlastBreaker = "EApparatus_AirBlastBreaker";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_AirBlastBreaker_ApparatusType.
            /// </summary>
            public const string Eapparatus_AirBlastBreaker_ApparatusType = "Eapparatus_AirBlastBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AirBlastBreaker_AppCode.
            /// </summary>
            public const string EApparatus_AirBlastBreaker_AppCode = "EApparatus_AirBlastBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AirMagneticBreaker.
            /// </summary>
            public const string EApparatus_AirMagneticBreaker = "EApparatus_AirMagneticBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AirMagneticBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_AirMagneticBreaker_ApparatusType = "EApparatus_AirMagneticBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AirMagneticBreaker_AppCode.
            /// </summary>
            public const string EApparatus_AirMagneticBreaker_AppCode = "EApparatus_AirMagneticBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithoutTertiary.
            /// </summary>
            public const string EApparatus_AutotransformerWithoutTertiary = "EApparatus_AutotransformerWithoutTertiary";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithoutTertiary_ApparatusType.
            /// </summary>
            public const string EApparatus_AutotransformerWithoutTertiary_ApparatusType = "EApparatus_AutotransformerWithoutTertiary_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithoutTertiary_AppCode.
            /// </summary>
            public const string EApparatus_AutotransformerWithoutTertiary_AppCode = "EApparatus_AutotransformerWithoutTertiary_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithTertiary.
            /// </summary>
            public const string EApparatus_AutotransformerWithTertiary = "EApparatus_AutotransformerWithTertiary";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithTertiary_ApparatusType.
            /// </summary>
            public const string EApparatus_AutotransformerWithTertiary_ApparatusType = "EApparatus_AutotransformerWithTertiary_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_AutotransformerWithTertiary_AppCode.
            /// </summary>
            public const string EApparatus_AutotransformerWithTertiary_AppCode = "EApparatus_AutotransformerWithTertiary_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Bushing.
            /// </summary>
            public const string EApparatus_Bushing = "EApparatus_Bushing";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Bushing_ApparatusType.
            /// </summary>
            public const string EApparatus_Bushing_ApparatusType = "EApparatus_Bushing_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Bushing_AppCode.
            /// </summary>
            public const string EApparatus_Bushing_AppCode = "EApparatus_Bushing_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CablesAndTerminations.
            /// </summary>
            public const string EApparatus_CablesAndTerminations = "EApparatus_CablesAndTerminations";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CablesAndTerminations_ApparatusType.
            /// </summary>
            public const string EApparatus_CablesAndTerminations_ApparatusType = "EApparatus_CablesAndTerminations_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CablesAndTerminations_AppCode.
            /// </summary>
            public const string EApparatus_CablesAndTerminations_AppCode = "EApparatus_CablesAndTerminations_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CapacitorBank.
            /// </summary>
            public const string EApparatus_CapacitorBank = "EApparatus_CapacitorBank";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CapacitorBank_ApparatusType.
            /// </summary>
            public const string EApparatus_CapacitorBank_ApparatusType = "EApparatus_CapacitorBank_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CapacitorBank_AppCode.
            /// </summary>
            public const string EApparatus_CapacitorBank_AppCode = "EApparatus_CapacitorBank_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CouplingCapacitor.
            /// </summary>
            public const string EApparatus_CouplingCapacitor = "EApparatus_CouplingCapacitor";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CouplingCapacitor_ApparatusType.
            /// </summary>
            public const string EApparatus_CouplingCapacitor_ApparatusType = "EApparatus_CouplingCapacitor_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CouplingCapacitor_AppCode.
            /// </summary>
            public const string EApparatus_CouplingCapacitor_AppCode = "EApparatus_CouplingCapacitor_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CurrentTransformer.
            /// </summary>
            public const string EApparatus_CurrentTransformer = "EApparatus_CurrentTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CurrentTransformer_ApparatusType.
            /// </summary>
            public const string EApparatus_CurrentTransformer_ApparatusType = "EApparatus_CurrentTransformer_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_CurrentTransformer_AppCode.
            /// </summary>
            public const string EApparatus_CurrentTransformer_AppCode = "EApparatus_CurrentTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_DryTypeTransformer.
            /// </summary>
            public const string EApparatus_DryTypeTransformer = "EApparatus_DryTypeTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_DryTypeTransformer_ApparatusType.
            /// </summary>
            public const string EApparatus_DryTypeTransformer_ApparatusType = "EApparatus_DryTypeTransformer_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_DryTypeTransformer_AppCode.
            /// </summary>
            public const string EApparatus_DryTypeTransformer_AppCode = "EApparatus_DryTypeTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_LiveTankBreaker.
            /// </summary>
            public const string EApparatus_LiveTankBreaker = "EApparatus_LiveTankBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_LiveTankBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_LiveTankBreaker_ApparatusType = "EApparatus_LiveTankBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_LiveTankBreaker_AppCode.
            /// </summary>
            public const string EApparatus_LiveTankBreaker_AppCode = "EApparatus_LiveTankBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Miscellaneous.
            /// </summary>
            public const string EApparatus_Miscellaneous = "EApparatus_Miscellaneous";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Miscellaneous_ApparatusType.
            /// </summary>
            public const string EApparatus_Miscellaneous_ApparatusType = "EApparatus_Miscellaneous_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Miscellaneous_AppCode.
            /// </summary>
            public const string EApparatus_Miscellaneous_AppCode = "EApparatus_Miscellaneous_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_OilCircuitBreaker.
            /// </summary>
            public const string EApparatus_OilCircuitBreaker = "EApparatus_OilCircuitBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_OilCircuitBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_OilCircuitBreaker_ApparatusType = "EApparatus_OilCircuitBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_OilCircuitBreaker_AppCode.
            /// </summary>
            public const string EApparatus_OilCircuitBreaker_AppCode = "EApparatus_OilCircuitBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PMU.
            /// </summary>
            public const string EApparatus_PMU = "EApparatus_PMU";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PMU_ApparatuType.
            /// </summary>
            public const string EApparatus_PMU_ApparatuType = "EApparatus_PMU_ApparatuType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PMU_AppCode.
            /// </summary>
            public const string EApparatus_PMU_AppCode = "EApparatus_PMU_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PotentialTransformer.
            /// </summary>
            public const string EApparatus_PotentialTransformer = "EApparatus_PotentialTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PotentialTransformer_ApparatusType.
            /// </summary>
            public const string EApparatus_PotentialTransformer_ApparatusType = "EApparatus_PotentialTransformer_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_PotentialTransformer_AppCode.
            /// </summary>
            public const string EApparatus_PotentialTransformer_AppCode = "EApparatus_PotentialTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Reactor.
            /// </summary>
            public const string EApparatus_Reactor = "EApparatus_Reactor";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Reactor_ApparatusType.
            /// </summary>
            public const string EApparatus_Reactor_ApparatusType = "EApparatus_Reactor_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Reactor_AppCode.
            /// </summary>
            public const string EApparatus_Reactor_AppCode = "EApparatus_Reactor_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Recloser.
            /// </summary>
            public const string EApparatus_Recloser = "EApparatus_Recloser";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Recloser_ApparatusType.
            /// </summary>
            public const string EApparatus_Recloser_ApparatusType = "EApparatus_Recloser_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Recloser_AppCode.
            /// </summary>
            public const string EApparatus_Recloser_AppCode = "EApparatus_Recloser_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Relay.
            /// </summary>
            public const string EApparatus_Relay = "EApparatus_Relay";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Relay_ApparatuType.
            /// </summary>
            public const string EApparatus_Relay_ApparatuType = "EApparatus_Relay_ApparatuType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Relay_AppCode.
            /// </summary>
            public const string EApparatus_Relay_AppCode = "EApparatus_Relay_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_RotatingMachinery.
            /// </summary>
            public const string EApparatus_RotatingMachinery = "EApparatus_RotatingMachinery";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_RotatingMachinery_ApparatusType.
            /// </summary>
            public const string EApparatus_RotatingMachinery_ApparatusType = "EApparatus_RotatingMachinery_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_RotatingMachinery_AppCode.
            /// </summary>
            public const string EApparatus_RotatingMachinery_AppCode = "EApparatus_RotatingMachinery_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SF6DeadTankBreaker.
            /// </summary>
            public const string EApparatus_SF6DeadTankBreaker = "EApparatus_SF6DeadTankBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SF6DeadTankBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_SF6DeadTankBreaker_ApparatusType = "EApparatus_SF6DeadTankBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SF6DeadTankBreaker_AppCode.
            /// </summary>
            public const string EApparatus_SF6DeadTankBreaker_AppCode = "EApparatus_SF6DeadTankBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SpareBushing.
            /// </summary>
            public const string EApparatus_SpareBushing = "EApparatus_SpareBushing";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SpareBushing_ApparatusType.
            /// </summary>
            public const string EApparatus_SpareBushing_ApparatusType = "EApparatus_SpareBushing_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SpareBushing_AppCode.
            /// </summary>
            public const string EApparatus_SpareBushing_AppCode = "EApparatus_SpareBushing_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_StationBattery.
            /// </summary>
            public const string EApparatus_StationBattery = "EApparatus_StationBattery";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_StationBattery_ApparatusType.
            /// </summary>
            public const string Eapparatus_StationBattery_ApparatusType = "Eapparatus_StationBattery_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_StationBattery_AppCode.
            /// </summary>
            public const string EApparatus_StationBattery_AppCode = "EApparatus_StationBattery_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_StationBus.
            /// </summary>
            public const string EApparatus_StationBus = "EApparatus_StationBus";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_StationBus _ApparatusType.
            /// </summary>
            public const string Eapparatus_StationBus_x0020__ApparatusType = "Eapparatus_StationBus _ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_StationBus _AppCode.
            /// </summary>
            public const string EApparatus_StationBus_x0020__AppCode = "EApparatus_StationBus _AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Substation.
            /// </summary>
            public const string EApparatus_Substation = "EApparatus_Substation";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_SubStation _ApparatusType.
            /// </summary>
            public const string Eapparatus_SubStation_x0020__ApparatusType = "Eapparatus_SubStation _ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Substation_AppCode.
            /// </summary>
            public const string EApparatus_Substation_AppCode = "EApparatus_Substation_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SurgeArrester.
            /// </summary>
            public const string EApparatus_SurgeArrester = "EApparatus_SurgeArrester";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SurgeArrester_ApparatusType.
            /// </summary>
            public const string EApparatus_SurgeArrester_ApparatusType = "EApparatus_SurgeArrester_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_SurgeArrester_AppCode.
            /// </summary>
            public const string EApparatus_SurgeArrester_AppCode = "EApparatus_SurgeArrester_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TapChanger.
            /// </summary>
            public const string EApparatus_TapChanger = "EApparatus_TapChanger";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TapChanger_ApparatusType.
            /// </summary>
            public const string EApparatus_TapChanger_ApparatusType = "EApparatus_TapChanger_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TapChanger_AppCode.
            /// </summary>
            public const string EApparatus_TapChanger_AppCode = "EApparatus_TapChanger_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_ThreeWindingTransformer.
            /// </summary>
            public const string EApparatus_ThreeWindingTransformer = "EApparatus_ThreeWindingTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_ThreeWindingTransformer,_ApparatusType.
            /// </summary>
            public const string EApparatus_ThreeWindingTransformer_x002C__ApparatusType = "EApparatus_ThreeWindingTransformer,_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_ThreeWindingTransformer_AppCode.
            /// </summary>
            public const string EApparatus_ThreeWindingTransformer_AppCode = "EApparatus_ThreeWindingTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TieLine.
            /// </summary>
            public const string EApparatus_TieLine = "EApparatus_TieLine";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_TieLine_ApparatusType.
            /// </summary>
            public const string Eapparatus_TieLine_ApparatusType = "Eapparatus_TieLine_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TieLine_AppCode.
            /// </summary>
            public const string EApparatus_TieLine_AppCode = "EApparatus_TieLine_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Transducer.
            /// </summary>
            public const string EApparatus_Transducer = "EApparatus_Transducer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Transducer_ApparatuType.
            /// </summary>
            public const string EApparatus_Transducer_ApparatuType = "EApparatus_Transducer_ApparatuType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Transducer_AppCode.
            /// </summary>
            public const string EApparatus_Transducer_AppCode = "EApparatus_Transducer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TransmissionLine.
            /// </summary>
            public const string EApparatus_TransmissionLine = "EApparatus_TransmissionLine";

            /// <summary>
            ///   Looks up a localized string similar to Eapparatus_TransmissionLine_ApparatusType.
            /// </summary>
            public const string Eapparatus_TransmissionLine_ApparatusType = "Eapparatus_TransmissionLine_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TransmissionLine_AppCode.
            /// </summary>
            public const string EApparatus_TransmissionLine_AppCode = "EApparatus_TransmissionLine_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TwoWindingTransformer.
            /// </summary>
            public const string EApparatus_TwoWindingTransformer = "EApparatus_TwoWindingTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TwoWindingTransformer_ApparatusType.
            /// </summary>
            public const string EApparatus_TwoWindingTransformer_ApparatusType = "EApparatus_TwoWindingTransformer_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_TwoWindingTransformer_AppCode.
            /// </summary>
            public const string EApparatus_TwoWindingTransformer_AppCode = "EApparatus_TwoWindingTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_Unknown.
            /// </summary>
            public const string EApparatus_Unknown = "EApparatus_Unknown";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownBreaker.
            /// </summary>
            public const string EApparatus_UnknownBreaker = "EApparatus_UnknownBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_UnknownBreaker_ApparatusType = "EApparatus_UnknownBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownBreaker_AppCode.
            /// </summary>
            public const string EApparatus_UnknownBreaker_AppCode = "EApparatus_UnknownBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownTransformer.
            /// </summary>
            public const string EApparatus_UnknownTransformer = "EApparatus_UnknownTransformer";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownTransformer_ApparatusType.
            /// </summary>
            public const string EApparatus_UnknownTransformer_ApparatusType = "EApparatus_UnknownTransformer_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_UnknownTransformer_AppCode.
            /// </summary>
            public const string EApparatus_UnknownTransformer_AppCode = "EApparatus_UnknownTransformer_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VacuumBreaker.
            /// </summary>
            public const string EApparatus_VacuumBreaker = "EApparatus_VacuumBreaker";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VacuumBreaker_ApparatusType.
            /// </summary>
            public const string EApparatus_VacuumBreaker_ApparatusType = "EApparatus_VacuumBreaker_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VacuumBreaker_AppCode.
            /// </summary>
            public const string EApparatus_VacuumBreaker_AppCode = "EApparatus_VacuumBreaker_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VoltageRegulator.
            /// </summary>
            public const string EApparatus_VoltageRegulator = "EApparatus_VoltageRegulator";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VoltageRegulator_ApparatusType.
            /// </summary>
            public const string EApparatus_VoltageRegulator_ApparatusType = "EApparatus_VoltageRegulator_ApparatusType";

            /// <summary>
            ///   Looks up a localized string similar to EApparatus_VoltageRegulator_AppCode.
            /// </summary>
            public const string EApparatus_VoltageRegulator_AppCode = "EApparatus_VoltageRegulator_AppCode";

            /// <summary>
            ///   Looks up a localized string similar to EDelimiter_Comma.
            /// </summary>
            public const string EDelimiter_Comma = "EDelimiter_Comma";

            /// <summary>
            ///   Looks up a localized string similar to EDelimiter_EqualSign.
            /// </summary>
            public const string EDelimiter_EqualSign = "EDelimiter_EqualSign";

            /// <summary>
            ///   Looks up a localized string similar to EDelimiter_Semicolon.
            /// </summary>
            public const string EDelimiter_Semicolon = "EDelimiter_Semicolon";

            /// <summary>
            ///   Looks up a localized string similar to EDelimiter_Space.
            /// </summary>
            public const string EDelimiter_Space = "EDelimiter_Space";

            /// <summary>
            ///   Looks up a localized string similar to EDelimiter_Tab.
            /// </summary>
            public const string EDelimiter_Tab = "EDelimiter_Tab";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsAngularVelocity_DegreesPerSecond.
            /// </summary>
            public const string EDisplayUnitsAngularVelocity_DegreesPerSecond = "EDisplayUnitsAngularVelocity_DegreesPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsAngularVelocity_DegreesPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsAngularVelocity_DegreesPerSecond_SYMBOL = "EDisplayUnitsAngularVelocity_DegreesPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsAngularVelocity_RadiansPerSecond.
            /// </summary>
            public const string EDisplayUnitsAngularVelocity_RadiansPerSecond = "EDisplayUnitsAngularVelocity_RadiansPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsAngularVelocity_RadiansPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsAngularVelocity_RadiansPerSecond_SYMBOL = "EDisplayUnitsAngularVelocity_RadiansPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsCapacitance_PicoFarads.
            /// </summary>
            public const string EDisplayUnitsCapacitance_PicoFarads = "EDisplayUnitsCapacitance_PicoFarads";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsCapacitance_PicoFarads_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsCapacitance_PicoFarads_SYMBOL = "EDisplayUnitsCapacitance_PicoFarads_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsCurrent_Amps.
            /// </summary>
            public const string EDisplayUnitsCurrent_Amps = "EDisplayUnitsCurrent_Amps";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsCurrent_Amps_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsCurrent_Amps_SYMBOL = "EDisplayUnitsCurrent_Amps_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Feet.
            /// </summary>
            public const string EDisplayUnitsLength_Feet = "EDisplayUnitsLength_Feet";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Feet_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLength_Feet_SYMBOL = "EDisplayUnitsLength_Feet_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Inches.
            /// </summary>
            public const string EDisplayUnitsLength_Inches = "EDisplayUnitsLength_Inches";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Inches_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLength_Inches_SYMBOL = "EDisplayUnitsLength_Inches_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Millimeters.
            /// </summary>
            public const string EDisplayUnitsLength_Millimeters = "EDisplayUnitsLength_Millimeters";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLength_Millimeters_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLength_Millimeters_SYMBOL = "EDisplayUnitsLength_Millimeters_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_FeetPerSecond.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_FeetPerSecond = "EDisplayUnitsLinearVelocity_FeetPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_FeetPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_FeetPerSecond_SYMBOL = "EDisplayUnitsLinearVelocity_FeetPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_InchesPerSecond.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_InchesPerSecond = "EDisplayUnitsLinearVelocity_InchesPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_InchesPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_InchesPerSecond_SYMBOL = "EDisplayUnitsLinearVelocity_InchesPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_MetersPerSecond.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_MetersPerSecond = "EDisplayUnitsLinearVelocity_MetersPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_MetersPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_MetersPerSecond_SYMBOL = "EDisplayUnitsLinearVelocity_MetersPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_MillimetersPerSecond.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_MillimetersPerSecond = "EDisplayUnitsLinearVelocity_MillimetersPerSecond";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsLinearVelocity_MillimetersPerSecond_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsLinearVelocity_MillimetersPerSecond_SYMBOL = "EDisplayUnitsLinearVelocity_MillimetersPerSecond_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsPriSec_Primary.
            /// </summary>
            public const string EDisplayUnitsPriSec_Primary = "EDisplayUnitsPriSec_Primary";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsPriSec_Secondary.
            /// </summary>
            public const string EDisplayUnitsPriSec_Secondary = "EDisplayUnitsPriSec_Secondary";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsResistance_Ohms.
            /// </summary>
            public const string EDisplayUnitsResistance_Ohms = "EDisplayUnitsResistance_Ohms";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsResistance_Ohms_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsResistance_Ohms_SYMBOL = "EDisplayUnitsResistance_Ohms_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsRotation_Degrees.
            /// </summary>
            public const string EDisplayUnitsRotation_Degrees = "EDisplayUnitsRotation_Degrees";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsRotation_Degrees_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsRotation_Degrees_SYMBOL = "EDisplayUnitsRotation_Degrees_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsRotation_Radians.
            /// </summary>
            public const string EDisplayUnitsRotation_Radians = "EDisplayUnitsRotation_Radians";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsRotation_Radians_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsRotation_Radians_SYMBOL = "EDisplayUnitsRotation_Radians_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Celsius.
            /// </summary>
            public const string EDisplayUnitsTemperature_Celsius = "EDisplayUnitsTemperature_Celsius";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Celsius_SYMB.
            /// </summary>
            public const string EDisplayUnitsTemperature_Celsius_SYMB = "EDisplayUnitsTemperature_Celsius_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Fahrenheit.
            /// </summary>
            public const string EDisplayUnitsTemperature_Fahrenheit = "EDisplayUnitsTemperature_Fahrenheit";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Fahrenheit_SYMB.
            /// </summary>
            public const string EDisplayUnitsTemperature_Fahrenheit_SYMB = "EDisplayUnitsTemperature_Fahrenheit_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Kelvin.
            /// </summary>
            public const string EDisplayUnitsTemperature_Kelvin = "EDisplayUnitsTemperature_Kelvin";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTemperature_Kelvin_SYMB.
            /// </summary>
            public const string EDisplayUnitsTemperature_Kelvin_SYMB = "EDisplayUnitsTemperature_Kelvin_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Cycles.
            /// </summary>
            public const string EDisplayUnitsTime_Cycles = "EDisplayUnitsTime_Cycles";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Cycles_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsTime_Cycles_SYMBOL = "EDisplayUnitsTime_Cycles_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Milliseconds.
            /// </summary>
            public const string EDisplayUnitsTime_Milliseconds = "EDisplayUnitsTime_Milliseconds";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Milliseconds_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsTime_Milliseconds_SYMBOL = "EDisplayUnitsTime_Milliseconds_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Samples.
            /// </summary>
            public const string EDisplayUnitsTime_Samples = "EDisplayUnitsTime_Samples";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Samples_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsTime_Samples_SYMBOL = "EDisplayUnitsTime_Samples_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Seconds.
            /// </summary>
            public const string EDisplayUnitsTime_Seconds = "EDisplayUnitsTime_Seconds";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsTime_Seconds_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsTime_Seconds_SYMBOL = "EDisplayUnitsTime_Seconds_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsVoltage_Volts.
            /// </summary>
            public const string EDisplayUnitsVoltage_Volts = "EDisplayUnitsVoltage_Volts";

            /// <summary>
            ///   Looks up a localized string similar to EDisplayUnitsVoltage_Volts_SYMBOL.
            /// </summary>
            public const string EDisplayUnitsVoltage_Volts_SYMBOL = "EDisplayUnitsVoltage_Volts_SYMBOL";

            /// <summary>
            ///   Looks up a localized string similar to EFault_Any.
            /// </summary>
            public const string EFault_Any = "EFault_Any";

            /// <summary>
            ///   Looks up a localized string similar to EFault_Multiphase.
            /// </summary>
            public const string EFault_Multiphase = "EFault_Multiphase";

            /// <summary>
            ///   Looks up a localized string similar to EFault_Other.
            /// </summary>
            public const string EFault_Other = "EFault_Other";

            /// <summary>
            ///   Looks up a localized string similar to EFault_PhaseGround.
            /// </summary>
            public const string EFault_PhaseGround = "EFault_PhaseGround";

            /// <summary>
            ///   Looks up a localized string similar to EFault_SinglePhase.
            /// </summary>
            public const string EFault_SinglePhase = "EFault_SinglePhase";

            /// <summary>
            ///   Looks up a localized string similar to EFault_ThreeI0.
            /// </summary>
            public const string EFault_ThreeI0 = "EFault_ThreeI0";

            /// <summary>
            ///   Looks up a localized string similar to EFault_ThreeI2.
            /// </summary>
            public const string EFault_ThreeI2 = "EFault_ThreeI2";

            /// <summary>
            ///   Looks up a localized string similar to EFault_ThreeV0.
            /// </summary>
            public const string EFault_ThreeV0 = "EFault_ThreeV0";

            /// <summary>
            ///   Looks up a localized string similar to EFault_ThreeV2.
            /// </summary>
            public const string EFault_ThreeV2 = "EFault_ThreeV2";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_AB.
            /// </summary>
            public const string EFaultPhases_AB = "EFaultPhases_AB";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_ABC.
            /// </summary>
            public const string EFaultPhases_ABC = "EFaultPhases_ABC";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_ABCN.
            /// </summary>
            public const string EFaultPhases_ABCN = "EFaultPhases_ABCN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_ABN.
            /// </summary>
            public const string EFaultPhases_ABN = "EFaultPhases_ABN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_AN.
            /// </summary>
            public const string EFaultPhases_AN = "EFaultPhases_AN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_BC.
            /// </summary>
            public const string EFaultPhases_BC = "EFaultPhases_BC";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_BCN.
            /// </summary>
            public const string EFaultPhases_BCN = "EFaultPhases_BCN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_BN.
            /// </summary>
            public const string EFaultPhases_BN = "EFaultPhases_BN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_CA.
            /// </summary>
            public const string EFaultPhases_CA = "EFaultPhases_CA";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_CAN.
            /// </summary>
            public const string EFaultPhases_CAN = "EFaultPhases_CAN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_CN.
            /// </summary>
            public const string EFaultPhases_CN = "EFaultPhases_CN";

            /// <summary>
            ///   Looks up a localized string similar to EFaultPhases_None.
            /// </summary>
            public const string EFaultPhases_None = "EFaultPhases_None";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_ErrorInSyncFusionEngineDuringCalculation.
            /// </summary>
            public const string EFormulaStatus_ErrorInSyncFusionEngineDuringCalculation = "EFormulaStatus_ErrorInSyncFusionEngineDuringCalculation";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsACircularReference.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsACircularReference = "EFormulaStatus_FormulaContainsACircularReference";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsAmbiguousSymbol.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsAmbiguousSymbol = "EFormulaStatus_FormulaContainsAmbiguousSymbol";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsSymbolsThatAreInvalid.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsSymbolsThatAreInvalid = "EFormulaStatus_FormulaContainsSymbolsThatAreInvalid";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsUnknownFunctions.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsUnknownFunctions = "EFormulaStatus_FormulaContainsUnknownFunctions";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsUnknownSymbols.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsUnknownSymbols = "EFormulaStatus_FormulaContainsUnknownSymbols";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_FormulaContainsUnknownSymbolsAndUnknownFunctions.
            /// </summary>
            public const string EFormulaStatus_FormulaContainsUnknownSymbolsAndUnknownFunctions = "EFormulaStatus_FormulaContainsUnknownSymbolsAndUnknownFunctions";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_OK.
            /// </summary>
            public const string EFormulaStatus_OK = "EFormulaStatus_OK";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_SymbolIsAmbiguous.
            /// </summary>
            public const string EFormulaStatus_SymbolIsAmbiguous = "EFormulaStatus_SymbolIsAmbiguous";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_SymbolIsHidingAnotherFormulaWithSameSymbol.
            /// </summary>
            public const string EFormulaStatus_SymbolIsHidingAnotherFormulaWithSameSymbol = "EFormulaStatus_SymbolIsHidingAnotherFormulaWithSameSymbol";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_SymbolIsInvalid.
            /// </summary>
            public const string EFormulaStatus_SymbolIsInvalid = "EFormulaStatus_SymbolIsInvalid";

            /// <summary>
            ///   Looks up a localized string similar to EFormulaStatus_SymbolIsUnknown.
            /// </summary>
            public const string EFormulaStatus_SymbolIsUnknown = "EFormulaStatus_SymbolIsUnknown";

            /// <summary>
            ///   Looks up a localized string similar to EItemMove_Down.
            /// </summary>
            public const string EItemMove_Down = "EItemMove_Down";

            /// <summary>
            ///   Looks up a localized string similar to EItemMove_To.
            /// </summary>
            public const string EItemMove_To = "EItemMove_To";

            /// <summary>
            ///   Looks up a localized string similar to EItemMove_Up.
            /// </summary>
            public const string EItemMove_Up = "EItemMove_Up";

            /// <summary>
            ///   Looks up a localized string similar to ELineFrequency_Custom.
            /// </summary>
            public const string ELineFrequency_Custom = "ELineFrequency_Custom";

            /// <summary>
            ///   Looks up a localized string similar to ELineFrequency_Hertz25.
            /// </summary>
            public const string ELineFrequency_Hertz25 = "ELineFrequency_Hertz25";

            /// <summary>
            ///   Looks up a localized string similar to ELineFrequency_Hertz50.
            /// </summary>
            public const string ELineFrequency_Hertz50 = "ELineFrequency_Hertz50";

            /// <summary>
            ///   Looks up a localized string similar to ELineFrequency_Hertz60.
            /// </summary>
            public const string ELineFrequency_Hertz60 = "ELineFrequency_Hertz60";

            /// <summary>
            ///   Looks up a localized string similar to EMailSubjectLine.
            /// </summary>
            public const string EMailSubjectLine = "EMailSubjectLine";

            /// <summary>
            ///   Looks up a localized string similar to EMailSubjectLineAttach.
            /// </summary>
            public const string EMailSubjectLineAttach = "EMailSubjectLineAttach";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Fail.
            /// </summary>
            public const string EPassFail_Fail = "EPassFail_Fail";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Fail_ABBR.
            /// </summary>
            public const string EPassFail_Fail_ABBR = "EPassFail_Fail_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Fail_MANUAL.
            /// </summary>
            public const string EPassFail_Fail_MANUAL = "EPassFail_Fail_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_NotRun.
            /// </summary>
            public const string EPassFail_NotRun = "EPassFail_NotRun";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_NotRun_ABBR.
            /// </summary>
            public const string EPassFail_NotRun_ABBR = "EPassFail_NotRun_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_NotRun_MANUAL.
            /// </summary>
            public const string EPassFail_NotRun_MANUAL = "EPassFail_NotRun_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Pass.
            /// </summary>
            public const string EPassFail_Pass = "EPassFail_Pass";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Pass_ABBR.
            /// </summary>
            public const string EPassFail_Pass_ABBR = "EPassFail_Pass_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Pass_MANUAL.
            /// </summary>
            public const string EPassFail_Pass_MANUAL = "EPassFail_Pass_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Undefined.
            /// </summary>
            public const string EPassFail_Undefined = "EPassFail_Undefined";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Undefined_ABBR.
            /// </summary>
            public const string EPassFail_Undefined_ABBR = "EPassFail_Undefined_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Undefined_MANUAL.
            /// </summary>
            public const string EPassFail_Undefined_MANUAL = "EPassFail_Undefined_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Unrated.
            /// </summary>
            public const string EPassFail_Unrated = "EPassFail_Unrated";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Unrated_ABBR.
            /// </summary>
            public const string EPassFail_Unrated_ABBR = "EPassFail_Unrated_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Unrated_MANUAL.
            /// </summary>
            public const string EPassFail_Unrated_MANUAL = "EPassFail_Unrated_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Warning.
            /// </summary>
            public const string EPassFail_Warning = "EPassFail_Warning";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Warning_ABBR.
            /// </summary>
            public const string EPassFail_Warning_ABBR = "EPassFail_Warning_ABBR";

            /// <summary>
            ///   Looks up a localized string similar to EPassFail_Warning_MANUAL.
            /// </summary>
            public const string EPassFail_Warning_MANUAL = "EPassFail_Warning_MANUAL";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A.
            /// </summary>
            public const string EPhase_A = "EPhase_A";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_048.
            /// </summary>
            public const string EPhase_A_048 = "EPhase_A_048";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_048_Abbrev.
            /// </summary>
            public const string EPhase_A_048_Abbrev = "EPhase_A_048_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_123.
            /// </summary>
            public const string EPhase_A_123 = "EPhase_A_123";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_123_Abbrev.
            /// </summary>
            public const string EPhase_A_123_Abbrev = "EPhase_A_123_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_Abbrev.
            /// </summary>
            public const string EPhase_A_Abbrev = "EPhase_A_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_RST.
            /// </summary>
            public const string EPhase_A_RST = "EPhase_A_RST";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_RST_Abbrev.
            /// </summary>
            public const string EPhase_A_RST_Abbrev = "EPhase_A_RST_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_RYB.
            /// </summary>
            public const string EPhase_A_RYB = "EPhase_A_RYB";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_A_RYB_Abbrev.
            /// </summary>
            public const string EPhase_A_RYB_Abbrev = "EPhase_A_RYB_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B.
            /// </summary>
            public const string EPhase_B = "EPhase_B";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_048.
            /// </summary>
            public const string EPhase_B_048 = "EPhase_B_048";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_048_Abbrev.
            /// </summary>
            public const string EPhase_B_048_Abbrev = "EPhase_B_048_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_123.
            /// </summary>
            public const string EPhase_B_123 = "EPhase_B_123";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_123_Abbrev.
            /// </summary>
            public const string EPhase_B_123_Abbrev = "EPhase_B_123_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_Abbrev.
            /// </summary>
            public const string EPhase_B_Abbrev = "EPhase_B_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_RST.
            /// </summary>
            public const string EPhase_B_RST = "EPhase_B_RST";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_RST_Abbrev.
            /// </summary>
            public const string EPhase_B_RST_Abbrev = "EPhase_B_RST_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_RYB.
            /// </summary>
            public const string EPhase_B_RYB = "EPhase_B_RYB";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_B_RYB_Abbrev.
            /// </summary>
            public const string EPhase_B_RYB_Abbrev = "EPhase_B_RYB_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C.
            /// </summary>
            public const string EPhase_C = "EPhase_C";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_048.
            /// </summary>
            public const string EPhase_C_048 = "EPhase_C_048";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_048_Abbrev.
            /// </summary>
            public const string EPhase_C_048_Abbrev = "EPhase_C_048_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_123.
            /// </summary>
            public const string EPhase_C_123 = "EPhase_C_123";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_123_Abbrev.
            /// </summary>
            public const string EPhase_C_123_Abbrev = "EPhase_C_123_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_Abbrev.
            /// </summary>
            public const string EPhase_C_Abbrev = "EPhase_C_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_RST.
            /// </summary>
            public const string EPhase_C_RST = "EPhase_C_RST";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_RST_Abbrev.
            /// </summary>
            public const string EPhase_C_RST_Abbrev = "EPhase_C_RST_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_RYB.
            /// </summary>
            public const string EPhase_C_RYB = "EPhase_C_RYB";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_C_RYB_Abbrev.
            /// </summary>
            public const string EPhase_C_RYB_Abbrev = "EPhase_C_RYB_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N.
            /// </summary>
            public const string EPhase_N = "EPhase_N";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_048.
            /// </summary>
            public const string EPhase_N_048 = "EPhase_N_048";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_048_Abbrev.
            /// </summary>
            public const string EPhase_N_048_Abbrev = "EPhase_N_048_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_123.
            /// </summary>
            public const string EPhase_N_123 = "EPhase_N_123";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_123_Abbrev.
            /// </summary>
            public const string EPhase_N_123_Abbrev = "EPhase_N_123_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_Abbrev.
            /// </summary>
            public const string EPhase_N_Abbrev = "EPhase_N_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_RST.
            /// </summary>
            public const string EPhase_N_RST = "EPhase_N_RST";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_RST_Abbrev.
            /// </summary>
            public const string EPhase_N_RST_Abbrev = "EPhase_N_RST_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_RYB.
            /// </summary>
            public const string EPhase_N_RYB = "EPhase_N_RYB";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_N_RYB_Abbrev.
            /// </summary>
            public const string EPhase_N_RYB_Abbrev = "EPhase_N_RYB_Abbrev";

            /// <summary>
            ///   Looks up a localized string similar to EPhase_Undefined.
            /// </summary>
            public const string EPhase_Undefined = "EPhase_Undefined";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_ABC.
            /// </summary>
            public const string EPhaseNaming_ABC = "EPhaseNaming_ABC";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_ABC_SYMB.
            /// </summary>
            public const string EPhaseNaming_ABC_SYMB = "EPhaseNaming_ABC_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_P048.
            /// </summary>
            public const string EPhaseNaming_P048 = "EPhaseNaming_P048";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_P048_SYMB.
            /// </summary>
            public const string EPhaseNaming_P048_SYMB = "EPhaseNaming_P048_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_P123.
            /// </summary>
            public const string EPhaseNaming_P123 = "EPhaseNaming_P123";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_P123_SYMB.
            /// </summary>
            public const string EPhaseNaming_P123_SYMB = "EPhaseNaming_P123_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RST.
            /// </summary>
            public const string EPhaseNaming_RST = "EPhaseNaming_RST";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RST_SYMB.
            /// </summary>
            public const string EPhaseNaming_RST_SYMB = "EPhaseNaming_RST_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RWB.
            /// </summary>
            public const string EPhaseNaming_RWB = "EPhaseNaming_RWB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RWB_SYMB.
            /// </summary>
            public const string EPhaseNaming_RWB_SYMB = "EPhaseNaming_RWB_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RYB.
            /// </summary>
            public const string EPhaseNaming_RYB = "EPhaseNaming_RYB";

            /// <summary>
            ///   Looks up a localized string similar to EPhaseNaming_RYB_SYMB.
            /// </summary>
            public const string EPhaseNaming_RYB_SYMB = "EPhaseNaming_RYB_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistDelimiter_Comma.
            /// </summary>
            public const string EPicklistDelimiter_Comma = "EPicklistDelimiter_Comma";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistDelimiter_Tab.
            /// </summary>
            public const string EPicklistDelimiter_Tab = "EPicklistDelimiter_Tab";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_DateAndTime.
            /// </summary>
            public const string EPicklistListType_DateAndTime = "EPicklistListType_DateAndTime";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_DateTimeField.
            /// </summary>
            public const string EPicklistListType_DateTimeField = "EPicklistListType_DateTimeField";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_ExclusiveList.
            /// </summary>
            public const string EPicklistListType_ExclusiveList = "EPicklistListType_ExclusiveList";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_List.
            /// </summary>
            public const string EPicklistListType_List = "EPicklistListType_List";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_LongTextField.
            /// </summary>
            public const string EPicklistListType_LongTextField = "EPicklistListType_LongTextField";

            /// <summary>
            ///   Looks up a localized string similar to EPicklistListType_StringField.
            /// </summary>
            public const string EPicklistListType_StringField = "EPicklistListType_StringField";

            /// <summary>
            ///   Looks up a localized string similar to EPriSec_Primary.
            /// </summary>
            public const string EPriSec_Primary = "EPriSec_Primary";

            /// <summary>
            ///   Looks up a localized string similar to EPriSec_Secondary.
            /// </summary>
            public const string EPriSec_Secondary = "EPriSec_Secondary";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Fail.
            /// </summary>
            public const string EResultEvaluation_Fail = "EResultEvaluation_Fail";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Fail_LIST.
            /// </summary>
            public const string EResultEvaluation_Fail_LIST = "EResultEvaluation_Fail_LIST";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Pass.
            /// </summary>
            public const string EResultEvaluation_Pass = "EResultEvaluation_Pass";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Pass_LIST.
            /// </summary>
            public const string EResultEvaluation_Pass_LIST = "EResultEvaluation_Pass_LIST";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Undefined.
            /// </summary>
            public const string EResultEvaluation_Undefined = "EResultEvaluation_Undefined";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Undefined_LIST.
            /// </summary>
            public const string EResultEvaluation_Undefined_LIST = "EResultEvaluation_Undefined_LIST";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Warning.
            /// </summary>
            public const string EResultEvaluation_Warning = "EResultEvaluation_Warning";

            /// <summary>
            ///   Looks up a localized string similar to EResultEvaluation_Warning_LIST.
            /// </summary>
            public const string EResultEvaluation_Warning_LIST = "EResultEvaluation_Warning_LIST";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal.
            /// </summary>
            public const string ERotation_Normal = "ERotation_Normal";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal_048.
            /// </summary>
            public const string ERotation_Normal_048 = "ERotation_Normal_048";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal_123.
            /// </summary>
            public const string ERotation_Normal_123 = "ERotation_Normal_123";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal_ABC.
            /// </summary>
            public const string ERotation_Normal_ABC = "ERotation_Normal_ABC";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal_RST.
            /// </summary>
            public const string ERotation_Normal_RST = "ERotation_Normal_RST";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Normal_RYB.
            /// </summary>
            public const string ERotation_Normal_RYB = "ERotation_Normal_RYB";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse.
            /// </summary>
            public const string ERotation_Reverse = "ERotation_Reverse";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse_048.
            /// </summary>
            public const string ERotation_Reverse_048 = "ERotation_Reverse_048";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse_123.
            /// </summary>
            public const string ERotation_Reverse_123 = "ERotation_Reverse_123";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse_ABC.
            /// </summary>
            public const string ERotation_Reverse_ABC = "ERotation_Reverse_ABC";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse_RST.
            /// </summary>
            public const string ERotation_Reverse_RST = "ERotation_Reverse_RST";

            /// <summary>
            ///   Looks up a localized string similar to ERotation_Reverse_RYB.
            /// </summary>
            public const string ERotation_Reverse_RYB = "ERotation_Reverse_RYB";

            /// <summary>
            ///   Looks up a localized string similar to Error.
            /// </summary>
            public const string Error = "Error";

            /// <summary>
            ///   Looks up a localized string similar to ETolerance_Absolute.
            /// </summary>
            public const string ETolerance_Absolute = "ETolerance_Absolute";

            /// <summary>
            ///   Looks up a localized string similar to ETolerance_MinMax.
            /// </summary>
            public const string ETolerance_MinMax = "ETolerance_MinMax";

            /// <summary>
            ///   Looks up a localized string similar to ETolerance_Percent.
            /// </summary>
            public const string ETolerance_Percent = "ETolerance_Percent";

            /// <summary>
            ///   Looks up a localized string similar to ETolerance_PercentOfValue.
            /// </summary>
            public const string ETolerance_PercentOfValue = "ETolerance_PercentOfValue";

            /// <summary>
            ///   Looks up a localized string similar to ETolerance_Undefined.
            /// </summary>
            public const string ETolerance_Undefined = "ETolerance_Undefined";

            /// <summary>
            ///   Looks up a localized string similar to ETransducer_Linear.
            /// </summary>
            public const string ETransducer_Linear = "ETransducer_Linear";

            /// <summary>
            ///   Looks up a localized string similar to ETransducer_Linear_FULL.
            /// </summary>
            public const string ETransducer_Linear_FULL = "ETransducer_Linear_FULL";

            /// <summary>
            ///   Looks up a localized string similar to ETransducer_Rotary.
            /// </summary>
            public const string ETransducer_Rotary = "ETransducer_Rotary";

            /// <summary>
            ///   Looks up a localized string similar to ETransducer_Rotary_FULL.
            /// </summary>
            public const string ETransducer_Rotary_FULL = "ETransducer_Rotary_FULL";

            /// <summary>
            ///   Looks up a localized string similar to ETravel_Angular.
            /// </summary>
            public const string ETravel_Angular = "ETravel_Angular";

            /// <summary>
            ///   Looks up a localized string similar to ETravel_Linear.
            /// </summary>
            public const string ETravel_Linear = "ETravel_Linear";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_A.
            /// </summary>
            public const string EUnits_A = "EUnits_A";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_kA.
            /// </summary>
            public const string EUnits_kA = "EUnits_kA";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_kV.
            /// </summary>
            public const string EUnits_kV = "EUnits_kV";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_MA.
            /// </summary>
            public const string EUnits_MA = "EUnits_MA";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_milliA.
            /// </summary>
            public const string EUnits_milliA = "EUnits_milliA";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_milliv.
            /// </summary>
            public const string EUnits_milliv = "EUnits_milliv";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_MV.
            /// </summary>
            public const string EUnits_MV = "EUnits_MV";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_Undefined.
            /// </summary>
            public const string EUnits_Undefined = "EUnits_Undefined";

            /// <summary>
            ///   Looks up a localized string similar to EUnits_V.
            /// </summary>
            public const string EUnits_V = "EUnits_V";

            /// <summary>
            ///   Looks up a localized string similar to Evaluation.
            /// </summary>
            public const string Evaluation = "Evaluation";

            /// <summary>
            ///   Looks up a localized string similar to EVectorMode_Cartesian.
            /// </summary>
            public const string EVectorMode_Cartesian = "EVectorMode_Cartesian";

            /// <summary>
            ///   Looks up a localized string similar to EVectorMode_Polar.
            /// </summary>
            public const string EVectorMode_Polar = "EVectorMode_Polar";

            /// <summary>
            ///   Looks up a localized string similar to EVoltOrientation_LineLine.
            /// </summary>
            public const string EVoltOrientation_LineLine = "EVoltOrientation_LineLine";

            /// <summary>
            ///   Looks up a localized string similar to EVoltOrientation_LineLine_SYMB.
            /// </summary>
            public const string EVoltOrientation_LineLine_SYMB = "EVoltOrientation_LineLine_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EVoltOrientation_LineNeutral.
            /// </summary>
            public const string EVoltOrientation_LineNeutral = "EVoltOrientation_LineNeutral";

            /// <summary>
            ///   Looks up a localized string similar to EVoltOrientation_LineNeutral_SYMB.
            /// </summary>
            public const string EVoltOrientation_LineNeutral_SYMB = "EVoltOrientation_LineNeutral_SYMB";

            /// <summary>
            ///   Looks up a localized string similar to EVTConnect_Delta.
            /// </summary>
            public const string EVTConnect_Delta = "EVTConnect_Delta";

            /// <summary>
            ///   Looks up a localized string similar to EVTConnect_Wye.
            /// </summary>
            public const string EVTConnect_Wye = "EVTConnect_Wye";

            /// <summary>
            ///   Looks up a localized string similar to EXCEPTION_IN_FIRE.
            /// </summary>
            public const string EXCEPTION_IN_FIRE = "EXCEPTION_IN_FIRE";

            /// <summary>
            ///   Looks up a localized string similar to Expires.
            /// </summary>
            public const string Expires = "Expires";

            /// <summary>
            ///   Looks up a localized string similar to ExportNotesToExcelNotSupported.
            /// </summary>
            public const string ExportNotesToExcelNotSupported = "ExportNotesToExcelNotSupported";

            /// <summary>
            ///   Looks up a localized string similar to File_CopyNOf.
            /// </summary>
            public const string File_CopyNOf = "File_CopyNOf";

            /// <summary>
            ///   Looks up a localized string similar to File_CopyOf.
            /// </summary>
            public const string File_CopyOf = "File_CopyOf";

            /// <summary>
            ///   Looks up a localized string similar to File_FolderExists.
            /// </summary>
            public const string File_FolderExists = "File_FolderExists";

            /// <summary>
            ///   Looks up a localized string similar to File_TargetExists.
            /// </summary>
            public const string File_TargetExists = "File_TargetExists";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserAndSubfolders.
            /// </summary>
            public const string FileBrowserAndSubfolders = "FileBrowserAndSubfolders";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_Clone.
            /// </summary>
            public const string FileBrowserMenu_Clone = "FileBrowserMenu_Clone";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_CopyClip.
            /// </summary>
            public const string FileBrowserMenu_CopyClip = "FileBrowserMenu_CopyClip";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_CopyFile.
            /// </summary>
            public const string FileBrowserMenu_CopyFile = "FileBrowserMenu_CopyFile";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_CopyTo.
            /// </summary>
            public const string FileBrowserMenu_CopyTo = "FileBrowserMenu_CopyTo";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_Delete.
            /// </summary>
            public const string FileBrowserMenu_Delete = "FileBrowserMenu_Delete";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_DeleteFailed.
            /// </summary>
            public const string FileBrowserMenu_DeleteFailed = "FileBrowserMenu_DeleteFailed";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_DeleteQueryPlural.
            /// </summary>
            public const string FileBrowserMenu_DeleteQueryPlural = "FileBrowserMenu_DeleteQueryPlural";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_DeleteQuerySingle.
            /// </summary>
            public const string FileBrowserMenu_DeleteQuerySingle = "FileBrowserMenu_DeleteQuerySingle";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_DeleteQueryTitle.
            /// </summary>
            public const string FileBrowserMenu_DeleteQueryTitle = "FileBrowserMenu_DeleteQueryTitle";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_EditColumn.
            /// </summary>
            public const string FileBrowserMenu_EditColumn = "FileBrowserMenu_EditColumn";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_IsDeleteOpenFile.
            /// </summary>
            public const string FileBrowserMenu_IsDeleteOpenFile = "FileBrowserMenu_IsDeleteOpenFile";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_IsRenameOpenFile.
            /// </summary>
            public const string FileBrowserMenu_IsRenameOpenFile = "FileBrowserMenu_IsRenameOpenFile";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_ListView2Clipboard.
            /// </summary>
            public const string FileBrowserMenu_ListView2Clipboard = "FileBrowserMenu_ListView2Clipboard";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_MoveTo.
            /// </summary>
            public const string FileBrowserMenu_MoveTo = "FileBrowserMenu_MoveTo";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_MRURemove.
            /// </summary>
            public const string FileBrowserMenu_MRURemove = "FileBrowserMenu_MRURemove";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_Paste.
            /// </summary>
            public const string FileBrowserMenu_Paste = "FileBrowserMenu_Paste";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_Rename.
            /// </summary>
            public const string FileBrowserMenu_Rename = "FileBrowserMenu_Rename";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_RenameFailed.
            /// </summary>
            public const string FileBrowserMenu_RenameFailed = "FileBrowserMenu_RenameFailed";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserMenu_SelectAll.
            /// </summary>
            public const string FileBrowserMenu_SelectAll = "FileBrowserMenu_SelectAll";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserNoFilesFound.
            /// </summary>
            public const string FileBrowserNoFilesFound = "FileBrowserNoFilesFound";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserNoFilesFoundMultiple.
            /// </summary>
            public const string FileBrowserNoFilesFoundMultiple = "FileBrowserNoFilesFoundMultiple";

            /// <summary>
            ///   Looks up a localized string similar to FileBrowserScannerInterrupted.
            /// </summary>
            public const string FileBrowserScannerInterrupted = "FileBrowserScannerInterrupted";

            /// <summary>
            ///   Looks up a localized string similar to FileFilterExcel.
            /// </summary>
            public const string FileFilterExcel = "FileFilterExcel";

            /// <summary>
            ///   Looks up a localized string similar to FileList_File.
            /// </summary>
            public const string FileList_File = "FileList_File";

            /// <summary>
            ///   Looks up a localized string similar to FileList_Mod.
            /// </summary>
            public const string FileList_Mod = "FileList_Mod";

            /// <summary>
            ///   Looks up a localized string similar to FileList_Overwrite.
            /// </summary>
            public const string FileList_Overwrite = "FileList_Overwrite";

            /// <summary>
            ///   Looks up a localized string similar to FileList_Path.
            /// </summary>
            public const string FileList_Path = "FileList_Path";

            /// <summary>
            ///   Looks up a localized string similar to FileList_Results.
            /// </summary>
            public const string FileList_Results = "FileList_Results";

            /// <summary>
            ///   Looks up a localized string similar to FileList_Test.
            /// </summary>
            public const string FileList_Test = "FileList_Test";

            /// <summary>
            ///   Looks up a localized string similar to FileMenu_OldWindowClose.
            /// </summary>
            public const string FileMenu_OldWindowClose = "FileMenu_OldWindowClose";

            /// <summary>
            ///   Looks up a localized string similar to FileMenu_OldWindowKeep.
            /// </summary>
            public const string FileMenu_OldWindowKeep = "FileMenu_OldWindowKeep";

            /// <summary>
            ///   Looks up a localized string similar to FileNotFound.
            /// </summary>
            public const string FileNotFound = "FileNotFound";

            /// <summary>
            ///   Looks up a localized string similar to FilePanelHintText.
            /// </summary>
            public const string FilePanelHintText = "FilePanelHintText";

            /// <summary>
            ///   Looks up a localized string similar to FileTabBrowseTab.
            /// </summary>
            public const string FileTabBrowseTab = "FileTabBrowseTab";

            /// <summary>
            ///   Looks up a localized string similar to FileTabHintText.
            /// </summary>
            public const string FileTabHintText = "FileTabHintText";

            /// <summary>
            ///   Looks up a localized string similar to FileTabMruTab.
            /// </summary>
            public const string FileTabMruTab = "FileTabMruTab";

            /// <summary>
            ///   Looks up a localized string similar to FileTabWebDbTab.
            /// </summary>
            public const string FileTabWebDbTab = "FileTabWebDbTab";

            /// <summary>
            ///   Looks up a localized string similar to FileWidget_Path.
            /// </summary>
            public const string FileWidget_Path = "FileWidget_Path";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_Copy.
            /// </summary>
            public const string FolderTreeView_Copy = "FolderTreeView_Copy";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_Delete.
            /// </summary>
            public const string FolderTreeView_Delete = "FolderTreeView_Delete";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_DeleteFailed.
            /// </summary>
            public const string FolderTreeView_DeleteFailed = "FolderTreeView_DeleteFailed";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_DeleteQuery.
            /// </summary>
            public const string FolderTreeView_DeleteQuery = "FolderTreeView_DeleteQuery";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_DeleteQueryTitle.
            /// </summary>
            public const string FolderTreeView_DeleteQueryTitle = "FolderTreeView_DeleteQueryTitle";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_FolderContainsOpenFile.
            /// </summary>
            public const string FolderTreeView_FolderContainsOpenFile = "FolderTreeView_FolderContainsOpenFile";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_NewFolder.
            /// </summary>
            public const string FolderTreeView_NewFolder = "FolderTreeView_NewFolder";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_Paste.
            /// </summary>
            public const string FolderTreeView_Paste = "FolderTreeView_Paste";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_Rename.
            /// </summary>
            public const string FolderTreeView_Rename = "FolderTreeView_Rename";

            /// <summary>
            ///   Looks up a localized string similar to FolderTreeView_RenameFailed.
            /// </summary>
            public const string FolderTreeView_RenameFailed = "FolderTreeView_RenameFailed";

            /// <summary>
            ///   Looks up a localized string similar to FormulaError_DuplicateSymbol.
            /// </summary>
            public const string FormulaError_DuplicateSymbol = "FormulaError_DuplicateSymbol";

            /// <summary>
            ///   Looks up a localized string similar to FormulaError_NoStartDigit.
            /// </summary>
            public const string FormulaError_NoStartDigit = "FormulaError_NoStartDigit";

            /// <summary>
            ///   Looks up a localized string similar to FormulaErrorPopup_DescriptionCol.
            /// </summary>
            public const string FormulaErrorPopup_DescriptionCol = "FormulaErrorPopup_DescriptionCol";

            /// <summary>
            ///   Looks up a localized string similar to FormulaErrorPopup_Ignore.
            /// </summary>
            public const string FormulaErrorPopup_Ignore = "FormulaErrorPopup_Ignore";

            /// <summary>
            ///   Looks up a localized string similar to FormulaErrorPopup_IgnoreUntilTest.
            /// </summary>
            public const string FormulaErrorPopup_IgnoreUntilTest = "FormulaErrorPopup_IgnoreUntilTest";

            /// <summary>
            ///   Looks up a localized string similar to FormulaErrorPopup_Retry.
            /// </summary>
            public const string FormulaErrorPopup_Retry = "FormulaErrorPopup_Retry";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_DateTime.
            /// </summary>
            public const string FormulaMenu_DateTime = "FormulaMenu_DateTime";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Financial.
            /// </summary>
            public const string FormulaMenu_Financial = "FormulaMenu_Financial";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Info.
            /// </summary>
            public const string FormulaMenu_Info = "FormulaMenu_Info";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Logic.
            /// </summary>
            public const string FormulaMenu_Logic = "FormulaMenu_Logic";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Math.
            /// </summary>
            public const string FormulaMenu_Math = "FormulaMenu_Math";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Stats.
            /// </summary>
            public const string FormulaMenu_Stats = "FormulaMenu_Stats";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_String.
            /// </summary>
            public const string FormulaMenu_String = "FormulaMenu_String";

            /// <summary>
            ///   Looks up a localized string similar to FormulaMenu_Trig.
            /// </summary>
            public const string FormulaMenu_Trig = "FormulaMenu_Trig";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_AvailableSymbols.
            /// </summary>
            public const string FormulaUI_AvailableSymbols = "FormulaUI_AvailableSymbols";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_BuiltIn.
            /// </summary>
            public const string FormulaUI_BuiltIn = "FormulaUI_BuiltIn";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Context.
            /// </summary>
            public const string FormulaUI_Context = "FormulaUI_Context";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_CpyFunc.
            /// </summary>
            public const string FormulaUI_CpyFunc = "FormulaUI_CpyFunc";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_CpySymb.
            /// </summary>
            public const string FormulaUI_CpySymb = "FormulaUI_CpySymb";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Dependencies_TT.
            /// </summary>
            public const string FormulaUI_Dependencies_TT = "FormulaUI_Dependencies_TT";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_DependenciesTitle.
            /// </summary>
            public const string FormulaUI_DependenciesTitle = "FormulaUI_DependenciesTitle";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_DependTitle.
            /// </summary>
            public const string FormulaUI_DependTitle = "FormulaUI_DependTitle";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Description.
            /// </summary>
            public const string FormulaUI_Description = "FormulaUI_Description";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Drag_TT.
            /// </summary>
            public const string FormulaUI_Drag_TT = "FormulaUI_Drag_TT";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Formula.
            /// </summary>
            public const string FormulaUI_Formula = "FormulaUI_Formula";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_FormulaErrors.
            /// </summary>
            public const string FormulaUI_FormulaErrors = "FormulaUI_FormulaErrors";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Functions.
            /// </summary>
            public const string FormulaUI_Functions = "FormulaUI_Functions";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Symbol.
            /// </summary>
            public const string FormulaUI_Symbol = "FormulaUI_Symbol";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_SymbolIf.
            /// </summary>
            public const string FormulaUI_SymbolIf = "FormulaUI_SymbolIf";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_UnknownFunction.
            /// </summary>
            public const string FormulaUI_UnknownFunction = "FormulaUI_UnknownFunction";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Value.
            /// </summary>
            public const string FormulaUI_Value = "FormulaUI_Value";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_VectorWizard.
            /// </summary>
            public const string FormulaUI_VectorWizard = "FormulaUI_VectorWizard";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_Wizard_TT.
            /// </summary>
            public const string FormulaUI_Wizard_TT = "FormulaUI_Wizard_TT";

            /// <summary>
            ///   Looks up a localized string similar to FormulaUI_WizardTitle.
            /// </summary>
            public const string FormulaUI_WizardTitle = "FormulaUI_WizardTitle";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabAboutTab.
            /// </summary>
            public const string HelpTabAboutTab = "HelpTabAboutTab";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabContentsTab.
            /// </summary>
            public const string HelpTabContentsTab = "HelpTabContentsTab";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabHintText.
            /// </summary>
            public const string HelpTabHintText = "HelpTabHintText";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabIndexTab.
            /// </summary>
            public const string HelpTabIndexTab = "HelpTabIndexTab";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabLicenseTab.
            /// </summary>
            public const string HelpTabLicenseTab = "HelpTabLicenseTab";

            /// <summary>
            ///   Looks up a localized string similar to HelpTabSearchTab.
            /// </summary>
            public const string HelpTabSearchTab = "HelpTabSearchTab";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_AppHelp.
            /// </summary>
            public const string HintBtn_AppHelp = "HintBtn_AppHelp";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Close.
            /// </summary>
            public const string HintBtn_Close = "HintBtn_Close";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_CloseFile.
            /// </summary>
            public const string HintBtn_CloseFile = "HintBtn_CloseFile";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Compile.
            /// </summary>
            public const string HintBtn_Compile = "HintBtn_Compile";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Edit.
            /// </summary>
            public const string HintBtn_Edit = "HintBtn_Edit";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_New.
            /// </summary>
            public const string HintBtn_New = "HintBtn_New";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_OnlineHelp.
            /// </summary>
            public const string HintBtn_OnlineHelp = "HintBtn_OnlineHelp";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Open.
            /// </summary>
            public const string HintBtn_Open = "HintBtn_Open";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Run.
            /// </summary>
            public const string HintBtn_Run = "HintBtn_Run";

            /// <summary>
            ///   Looks up a localized string similar to HintBtn_Save.
            /// </summary>
            public const string HintBtn_Save = "HintBtn_Save";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonEMail.
            /// </summary>
            public const string HintButtonEMail = "HintButtonEMail";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonEnqueue.
            /// </summary>
            public const string HintButtonEnqueue = "HintButtonEnqueue";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonMerge.
            /// </summary>
            public const string HintButtonMerge = "HintButtonMerge";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonNewPlan.
            /// </summary>
            public const string HintButtonNewPlan = "HintButtonNewPlan";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonOpen.
            /// </summary>
            public const string HintButtonOpen = "HintButtonOpen";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonOverlay.
            /// </summary>
            public const string HintButtonOverlay = "HintButtonOverlay";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonReports.
            /// </summary>
            public const string HintButtonReports = "HintButtonReports";

            /// <summary>
            ///   Looks up a localized string similar to HintButtonSaveEvroviaWeb.
            /// </summary>
            public const string HintButtonSaveEvroviaWeb = "HintButtonSaveEvroviaWeb";

            /// <summary>
            ///   Looks up a localized string similar to HintInstruments.
            /// </summary>
            public const string HintInstruments = "HintInstruments";

            /// <summary>
            ///   Looks up a localized string similar to HintPFReport.
            /// </summary>
            public const string HintPFReport = "HintPFReport";

            /// <summary>
            ///   Looks up a localized string similar to HintPreferences.
            /// </summary>
            public const string HintPreferences = "HintPreferences";

            /// <summary>
            ///   Looks up a localized string similar to HintReports.
            /// </summary>
            public const string HintReports = "HintReports";

            /// <summary>
            ///   Looks up a localized string similar to HintReportSelector.
            /// </summary>
            public const string HintReportSelector = "HintReportSelector";

            /// <summary>
            ///   Looks up a localized string similar to HintScreenshots.
            /// </summary>
            public const string HintScreenshots = "HintScreenshots";

            /// <summary>
            ///   Looks up a localized string similar to HintTestDetailReport.
            /// </summary>
            public const string HintTestDetailReport = "HintTestDetailReport";

            /// <summary>
            ///   Looks up a localized string similar to IconfileFilter.
            /// </summary>
            public const string IconfileFilter = "IconfileFilter";

            /// <summary>
            ///   Looks up a localized string similar to ImportLogsFolder.
            /// </summary>
            public const string ImportLogsFolder = "ImportLogsFolder";

            /// <summary>
            ///   Looks up a localized string similar to Information.
            /// </summary>
            public const string Information = "Information";

            /// <summary>
            ///   Looks up a localized string similar to InnerTab_Maximize_TT.
            /// </summary>
            public const string InnerTab_Maximize_TT = "InnerTab_Maximize_TT";

            /// <summary>
            ///   Looks up a localized string similar to InnerTab_Normal_TT.
            /// </summary>
            public const string InnerTab_Normal_TT = "InnerTab_Normal_TT";

            /// <summary>
            ///   Looks up a localized string similar to INVALID_CONSTRUCTOR.
            /// </summary>
            public const string INVALID_CONSTRUCTOR = "INVALID_CONSTRUCTOR";

            /// <summary>
            ///   Looks up a localized string similar to INVALID_FIELD.
            /// </summary>
            public const string INVALID_FIELD = "INVALID_FIELD";

            /// <summary>
            ///   Looks up a localized string similar to INVALID_TYPE.
            /// </summary>
            public const string INVALID_TYPE = "INVALID_TYPE";

            /// <summary>
            ///   Looks up a localized string similar to InvalidLicense.
            /// </summary>
            public const string InvalidLicense = "InvalidLicense";

            /// <summary>
            ///   Looks up a localized string similar to InvalidSerialPort.
            /// </summary>
            public const string InvalidSerialPort = "InvalidSerialPort";

            /// <summary>
            ///   Looks up a localized string similar to Lang_cs_CZ.
            /// </summary>
            public const string Lang_cs_CZ = "Lang_cs_CZ";

            /// <summary>
            ///   Looks up a localized string similar to Lang_en_US.
            /// </summary>
            public const string Lang_en_US = "Lang_en_US";

            /// <summary>
            ///   Looks up a localized string similar to Lang_es_ES.
            /// </summary>
            public const string Lang_es_ES = "Lang_es_ES";

            /// <summary>
            ///   Looks up a localized string similar to Lang_fr_FR.
            /// </summary>
            public const string Lang_fr_FR = "Lang_fr_FR";

            /// <summary>
            ///   Looks up a localized string similar to Lang_pl_PL.
            /// </summary>
            public const string Lang_pl_PL = "Lang_pl_PL";

            /// <summary>
            ///   Looks up a localized string similar to Lang_pt_BR.
            /// </summary>
            public const string Lang_pt_BR = "Lang_pt_BR";

            /// <summary>
            ///   Looks up a localized string similar to Lang_tr_TR.
            /// </summary>
            public const string Lang_tr_TR = "Lang_tr_TR";

            /// <summary>
            ///   Looks up a localized string similar to Lang_zh_CN.
            /// </summary>
            public const string Lang_zh_CN = "Lang_zh_CN";

            /// <summary>
            ///   Looks up a localized string similar to Lang_zh_TW.
            /// </summary>
            public const string Lang_zh_TW = "Lang_zh_TW";

            /// <summary>
            ///   Looks up a localized string similar to LblVersion.
            /// </summary>
            public const string LblVersion = "LblVersion";

            /// <summary>
            ///   Looks up a localized string similar to License_Apply.
            /// </summary>
            public const string License_Apply = "License_Apply";

            /// <summary>
            ///   Looks up a localized string similar to License_CurrentLicense.
            /// </summary>
            public const string License_CurrentLicense = "License_CurrentLicense";

            /// <summary>
            ///   Looks up a localized string similar to License_Deactivate.
            /// </summary>
            public const string License_Deactivate = "License_Deactivate";

            /// <summary>
            ///   Looks up a localized string similar to License_DialogBanner.
            /// </summary>
            public const string License_DialogBanner = "License_DialogBanner";

            /// <summary>
            ///   Looks up a localized string similar to License_DialogFilter.
            /// </summary>
            public const string License_DialogFilter = "License_DialogFilter";

            /// <summary>
            ///   Looks up a localized string similar to License_InvalidLicense.
            /// </summary>
            public const string License_InvalidLicense = "License_InvalidLicense";

            /// <summary>
            ///   Looks up a localized string similar to License_LicenseInfo.
            /// </summary>
            public const string License_LicenseInfo = "License_LicenseInfo";

            /// <summary>
            ///   Looks up a localized string similar to License_LicenseUpdated.
            /// </summary>
            public const string License_LicenseUpdated = "License_LicenseUpdated";

            /// <summary>
            ///   Looks up a localized string similar to License_LicenseUpdatedRestart.
            /// </summary>
            public const string License_LicenseUpdatedRestart = "License_LicenseUpdatedRestart";

            /// <summary>
            ///   Looks up a localized string similar to License_LoadFromFile.
            /// </summary>
            public const string License_LoadFromFile = "License_LoadFromFile";

            /// <summary>
            ///   Looks up a localized string similar to License_MessageBanner.
            /// </summary>
            public const string License_MessageBanner = "License_MessageBanner";

            /// <summary>
            ///   Looks up a localized string similar to License_NewLicense.
            /// </summary>
            public const string License_NewLicense = "License_NewLicense";

            /// <summary>
            ///   Looks up a localized string similar to License_Paste.
            /// </summary>
            public const string License_Paste = "License_Paste";

            /// <summary>
            ///   Looks up a localized string similar to License_SameLicense.
            /// </summary>
            public const string License_SameLicense = "License_SameLicense";

            /// <summary>
            ///   Looks up a localized string similar to Licensing_LicenseDeactivationDialog.
            /// </summary>
            public const string Licensing_LicenseDeactivationDialog = "Licensing_LicenseDeactivationDialog";

            /// <summary>
            ///   Looks up a localized string similar to Licensing_StopRunningOnceLicenseDeactivatedPrompt.
            /// </summary>
            public const string Licensing_StopRunningOnceLicenseDeactivatedPrompt = "Licensing_StopRunningOnceLicenseDeactivatedPrompt";

            /// <summary>
            ///   Looks up a localized string similar to LogsFolder.
            /// </summary>
            public const string LogsFolder = "LogsFolder";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_Browse.
            /// </summary>
            public const string Main_File_Browse = "Main_File_Browse";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_BtnEMail.
            /// </summary>
            public const string Main_File_BtnEMail = "Main_File_BtnEMail";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_BtnNew.
            /// </summary>
            public const string Main_File_BtnNew = "Main_File_BtnNew";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_BtnOpen.
            /// </summary>
            public const string Main_File_BtnOpen = "Main_File_BtnOpen";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_BtnOverlay.
            /// </summary>
            public const string Main_File_BtnOverlay = "Main_File_BtnOverlay";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_Hint.
            /// </summary>
            public const string Main_File_Hint = "Main_File_Hint";

            /// <summary>
            ///   Looks up a localized string similar to Main_File_MRU.
            /// </summary>
            public const string Main_File_MRU = "Main_File_MRU";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_BadFolder.
            /// </summary>
            public const string Main_FileList_BadFolder = "Main_FileList_BadFolder";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Bplan.
            /// </summary>
            public const string Main_FileList_Bplan = "Main_FileList_Bplan";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_BreakerType.
            /// </summary>
            public const string Main_FileList_BreakerType = "Main_FileList_BreakerType";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Date.
            /// </summary>
            public const string Main_FileList_Date = "Main_FileList_Date";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Description.
            /// </summary>
            public const string Main_FileList_Description = "Main_FileList_Description";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_File.
            /// </summary>
            public const string Main_FileList_File = "Main_FileList_File";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_FileType.
            /// </summary>
            public const string Main_FileList_FileType = "Main_FileList_FileType";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Folder.
            /// </summary>
            public const string Main_FileList_Folder = "Main_FileList_Folder";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Include.
            /// </summary>
            public const string Main_FileList_Include = "Main_FileList_Include";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Location.
            /// </summary>
            public const string Main_FileList_Location = "Main_FileList_Location";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_LookIn.
            /// </summary>
            public const string Main_FileList_LookIn = "Main_FileList_LookIn";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Lplan.
            /// </summary>
            public const string Main_FileList_Lplan = "Main_FileList_Lplan";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Mfg.
            /// </summary>
            public const string Main_FileList_Mfg = "Main_FileList_Mfg";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Model.
            /// </summary>
            public const string Main_FileList_Model = "Main_FileList_Model";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Refresh.
            /// </summary>
            public const string Main_FileList_Refresh = "Main_FileList_Refresh";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_RelPath.
            /// </summary>
            public const string Main_FileList_RelPath = "Main_FileList_RelPath";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Results.
            /// </summary>
            public const string Main_FileList_Results = "Main_FileList_Results";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Show.
            /// </summary>
            public const string Main_FileList_Show = "Main_FileList_Show";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_SN.
            /// </summary>
            public const string Main_FileList_SN = "Main_FileList_SN";

            /// <summary>
            ///   Looks up a localized string similar to Main_FileList_Special.
            /// </summary>
            public const string Main_FileList_Special = "Main_FileList_Special";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Files.
            /// </summary>
            public const string MainTab_Files = "MainTab_Files";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Help.
            /// </summary>
            public const string MainTab_Help = "MainTab_Help";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Instrument.
            /// </summary>
            public const string MainTab_Instrument = "MainTab_Instrument";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Preferences.
            /// </summary>
            public const string MainTab_Preferences = "MainTab_Preferences";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Reports.
            /// </summary>
            public const string MainTab_Reports = "MainTab_Reports";

            /// <summary>
            ///   Looks up a localized string similar to MainTab_Results.
            /// </summary>
            public const string MainTab_Results = "MainTab_Results";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_0.
            /// </summary>
            public const string Mapi_Error_0 = "Mapi_Error_0";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_1.
            /// </summary>
            public const string Mapi_Error_1 = "Mapi_Error_1";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_10.
            /// </summary>
            public const string Mapi_Error_10 = "Mapi_Error_10";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_11.
            /// </summary>
            public const string Mapi_Error_11 = "Mapi_Error_11";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_12.
            /// </summary>
            public const string Mapi_Error_12 = "Mapi_Error_12";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_13.
            /// </summary>
            public const string Mapi_Error_13 = "Mapi_Error_13";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_14.
            /// </summary>
            public const string Mapi_Error_14 = "Mapi_Error_14";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_15.
            /// </summary>
            public const string Mapi_Error_15 = "Mapi_Error_15";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_16.
            /// </summary>
            public const string Mapi_Error_16 = "Mapi_Error_16";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_17.
            /// </summary>
            public const string Mapi_Error_17 = "Mapi_Error_17";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_18.
            /// </summary>
            public const string Mapi_Error_18 = "Mapi_Error_18";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_19.
            /// </summary>
            public const string Mapi_Error_19 = "Mapi_Error_19";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_2.
            /// </summary>
            public const string Mapi_Error_2 = "Mapi_Error_2";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_20.
            /// </summary>
            public const string Mapi_Error_20 = "Mapi_Error_20";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_21.
            /// </summary>
            public const string Mapi_Error_21 = "Mapi_Error_21";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_22.
            /// </summary>
            public const string Mapi_Error_22 = "Mapi_Error_22";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_23.
            /// </summary>
            public const string Mapi_Error_23 = "Mapi_Error_23";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_24.
            /// </summary>
            public const string Mapi_Error_24 = "Mapi_Error_24";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_25.
            /// </summary>
            public const string Mapi_Error_25 = "Mapi_Error_25";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_26.
            /// </summary>
            public const string Mapi_Error_26 = "Mapi_Error_26";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_3.
            /// </summary>
            public const string Mapi_Error_3 = "Mapi_Error_3";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_4.
            /// </summary>
            public const string Mapi_Error_4 = "Mapi_Error_4";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_5.
            /// </summary>
            public const string Mapi_Error_5 = "Mapi_Error_5";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_6.
            /// </summary>
            public const string Mapi_Error_6 = "Mapi_Error_6";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_7.
            /// </summary>
            public const string Mapi_Error_7 = "Mapi_Error_7";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_8.
            /// </summary>
            public const string Mapi_Error_8 = "Mapi_Error_8";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_Error_9.
            /// </summary>
            public const string Mapi_Error_9 = "Mapi_Error_9";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_MapiError.
            /// </summary>
            public const string Mapi_MapiError = "Mapi_MapiError";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_SendFailed.
            /// </summary>
            public const string Mapi_SendFailed = "Mapi_SendFailed";

            /// <summary>
            ///   Looks up a localized string similar to Mapi_SendMail.
            /// </summary>
            public const string Mapi_SendMail = "Mapi_SendMail";

            /// <summary>
            ///   Looks up a localized string similar to MaxErrorMessage.
            /// </summary>
            public const string MaxErrorMessage = "MaxErrorMessage";

            /// <summary>
            ///   Looks up a localized string similar to METHOD_NOT_FOUND.
            /// </summary>
            public const string METHOD_NOT_FOUND = "METHOD_NOT_FOUND";

            /// <summary>
            ///   Looks up a localized string similar to MinErrorMessage.
            /// </summary>
            public const string MinErrorMessage = "MinErrorMessage";

            /// <summary>
            ///   Looks up a localized string similar to MinErrorMessageOr.
            /// </summary>
            public const string MinErrorMessageOr = "MinErrorMessageOr";

            /// <summary>
            ///   Looks up a localized string similar to MinMaxErrorMessage.
            /// </summary>
            public const string MinMaxErrorMessage = "MinMaxErrorMessage";

            /// <summary>
            ///   Looks up a localized string similar to MoveCopyFileFilter.
            /// </summary>
            public const string MoveCopyFileFilter = "MoveCopyFileFilter";

            /// <summary>
            ///   Looks up a localized string similar to MoveToDlg_New.
            /// </summary>
            public const string MoveToDlg_New = "MoveToDlg_New";

            /// <summary>
            ///   Looks up a localized string similar to MoveToDlg_To.
            /// </summary>
            public const string MoveToDlg_To = "MoveToDlg_To";

            /// <summary>
            ///   Looks up a localized string similar to MRUClear.
            /// </summary>
            public const string MRUClear = "MRUClear";

            /// <summary>
            ///   Looks up a localized string similar to Name_Copy.
            /// </summary>
            public const string Name_Copy = "Name_Copy";

            /// <summary>
            ///   Looks up a localized string similar to Name_Copy_N.
            /// </summary>
            public const string Name_Copy_N = "Name_Copy_N";

            /// <summary>
            ///   Looks up a localized string similar to NewFault.
            /// </summary>
            public const string NewFault = "NewFault";

            /// <summary>
            ///   Looks up a localized string similar to NoItemsSelected.
            /// </summary>
            public const string NoItemsSelected = "NoItemsSelected";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Clear.
            /// </summary>
            public const string NoteMnu_Clear = "NoteMnu_Clear";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Copy.
            /// </summary>
            public const string NoteMnu_Copy = "NoteMnu_Copy";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Cut.
            /// </summary>
            public const string NoteMnu_Cut = "NoteMnu_Cut";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Page.
            /// </summary>
            public const string NoteMnu_Page = "NoteMnu_Page";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Paste.
            /// </summary>
            public const string NoteMnu_Paste = "NoteMnu_Paste";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Print.
            /// </summary>
            public const string NoteMnu_Print = "NoteMnu_Print";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_Save.
            /// </summary>
            public const string NoteMnu_Save = "NoteMnu_Save";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnu_TxtColor.
            /// </summary>
            public const string NoteMnu_TxtColor = "NoteMnu_TxtColor";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Clear.
            /// </summary>
            public const string NoteMnuTT_Clear = "NoteMnuTT_Clear";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Copy.
            /// </summary>
            public const string NoteMnuTT_Copy = "NoteMnuTT_Copy";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Cut.
            /// </summary>
            public const string NoteMnuTT_Cut = "NoteMnuTT_Cut";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Page.
            /// </summary>
            public const string NoteMnuTT_Page = "NoteMnuTT_Page";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Paste.
            /// </summary>
            public const string NoteMnuTT_Paste = "NoteMnuTT_Paste";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Print.
            /// </summary>
            public const string NoteMnuTT_Print = "NoteMnuTT_Print";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Redo.
            /// </summary>
            public const string NoteMnuTT_Redo = "NoteMnuTT_Redo";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Save.
            /// </summary>
            public const string NoteMnuTT_Save = "NoteMnuTT_Save";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_TxtColor.
            /// </summary>
            public const string NoteMnuTT_TxtColor = "NoteMnuTT_TxtColor";

            /// <summary>
            ///   Looks up a localized string similar to NoteMnuTT_Undo.
            /// </summary>
            public const string NoteMnuTT_Undo = "NoteMnuTT_Undo";

            /// <summary>
            ///   Looks up a localized string similar to Percent.
            /// </summary>
            public const string Percent = "Percent";

            /// <summary>
            ///   Looks up a localized string similar to PhaseError_Blank.
            /// </summary>
            public const string PhaseError_Blank = "PhaseError_Blank";

            /// <summary>
            ///   Looks up a localized string similar to PhaseError_Duplicate.
            /// </summary>
            public const string PhaseError_Duplicate = "PhaseError_Duplicate";

            /// <summary>
            ///   Looks up a localized string similar to PhaseNamingError_Blank.
            /// </summary>
            public const string PhaseNamingError_Blank = "PhaseNamingError_Blank";

            /// <summary>
            ///   Looks up a localized string similar to PhaseNamingError_Duplicate.
            /// </summary>
            public const string PhaseNamingError_Duplicate = "PhaseNamingError_Duplicate";

            /// <summary>
            ///   Looks up a localized string similar to PhaseSymbol.
            /// </summary>
            public const string PhaseSymbol = "PhaseSymbol";

            /// <summary>
            ///   Looks up a localized string similar to PhaseSymbol_Ganged.
            /// </summary>
            public const string PhaseSymbol_Ganged = "PhaseSymbol_Ganged";

            /// <summary>
            ///   Looks up a localized string similar to PhaseSymbol_Unassigned.
            /// </summary>
            public const string PhaseSymbol_Unassigned = "PhaseSymbol_Unassigned";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_Builtin.
            /// </summary>
            public const string Picklist_Builtin = "Picklist_Builtin";

            /// <summary>
            ///   Looks up a localized string similar to PickList_EditList.
            /// </summary>
            public const string PickList_EditList = "PickList_EditList";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemAdd.
            /// </summary>
            public const string Picklist_ItemAdd = "Picklist_ItemAdd";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemDn.
            /// </summary>
            public const string Picklist_ItemDn = "Picklist_ItemDn";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemDrop.
            /// </summary>
            public const string Picklist_ItemDrop = "Picklist_ItemDrop";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemErrBlank.
            /// </summary>
            public const string Picklist_ItemErrBlank = "Picklist_ItemErrBlank";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemErrDupe.
            /// </summary>
            public const string Picklist_ItemErrDupe = "Picklist_ItemErrDupe";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemPaste.
            /// </summary>
            public const string Picklist_ItemPaste = "Picklist_ItemPaste";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemPicklist.
            /// </summary>
            public const string Picklist_ItemPicklist = "Picklist_ItemPicklist";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_itemSortDn.
            /// </summary>
            public const string Picklist_itemSortDn = "Picklist_itemSortDn";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemSortUp.
            /// </summary>
            public const string Picklist_ItemSortUp = "Picklist_ItemSortUp";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_ItemUp.
            /// </summary>
            public const string Picklist_ItemUp = "Picklist_ItemUp";

            /// <summary>
            ///   Looks up a localized string similar to Picklist_NewPicklist.
            /// </summary>
            public const string Picklist_NewPicklist = "Picklist_NewPicklist";

            /// <summary>
            ///   Looks up a localized string similar to PortMayBeInUse.
            /// </summary>
            public const string PortMayBeInUse = "PortMayBeInUse";

            /// <summary>
            ///   Looks up a localized string similar to PortNotCreated.
            /// </summary>
            public const string PortNotCreated = "PortNotCreated";

            /// <summary>
            ///   Looks up a localized string similar to PortNotEnabled.
            /// </summary>
            public const string PortNotEnabled = "PortNotEnabled";

            /// <summary>
            ///   Looks up a localized string similar to PrefLanguage_Footnote.
            /// </summary>
            public const string PrefLanguage_Footnote = "PrefLanguage_Footnote";

            /// <summary>
            ///   Looks up a localized string similar to PrefLanguage_Language.
            /// </summary>
            public const string PrefLanguage_Language = "PrefLanguage_Language";

            /// <summary>
            ///   Looks up a localized string similar to PrefLanguage_SelectLanguage.
            /// </summary>
            public const string PrefLanguage_SelectLanguage = "PrefLanguage_SelectLanguage";

            /// <summary>
            ///   Looks up a localized string similar to PrefLanguage_ShowDialogStartup.
            /// </summary>
            public const string PrefLanguage_ShowDialogStartup = "PrefLanguage_ShowDialogStartup";

            /// <summary>
            ///   Looks up a localized string similar to Prefs_General.
            /// </summary>
            public const string Prefs_General = "Prefs_General";

            /// <summary>
            ///   Looks up a localized string similar to Prefs_Plotting.
            /// </summary>
            public const string Prefs_Plotting = "Prefs_Plotting";

            /// <summary>
            ///   Looks up a localized string similar to Prefs_Units.
            /// </summary>
            public const string Prefs_Units = "Prefs_Units";

            /// <summary>
            ///   Looks up a localized string similar to PrefsLicense_Restart.
            /// </summary>
            public const string PrefsLicense_Restart = "PrefsLicense_Restart";

            /// <summary>
            ///   Looks up a localized string similar to PrematureEOF.
            /// </summary>
            public const string PrematureEOF = "PrematureEOF";

            /// <summary>
            ///   Looks up a localized string similar to Preparing.
            /// </summary>
            public const string Preparing = "Preparing";

            /// <summary>
            ///   Looks up a localized string similar to PreparingPreview.
            /// </summary>
            public const string PreparingPreview = "PreparingPreview";

            /// <summary>
            ///   Looks up a localized string similar to PreparingPrint.
            /// </summary>
            public const string PreparingPrint = "PreparingPrint";

            /// <summary>
            ///   Looks up a localized string similar to PrintDoc_PageHdr.
            /// </summary>
            public const string PrintDoc_PageHdr = "PrintDoc_PageHdr";

            /// <summary>
            ///   Looks up a localized string similar to PrintFailed.
            /// </summary>
            public const string PrintFailed = "PrintFailed";

            /// <summary>
            ///   Looks up a localized string similar to ProductEdition.
            /// </summary>
            public const string ProductEdition = "ProductEdition";

            /// <summary>
            ///   Looks up a localized string similar to Progress_File.
            /// </summary>
            public const string Progress_File = "Progress_File";

            /// <summary>
            ///   Looks up a localized string similar to Progress_Reading.
            /// </summary>
            public const string Progress_Reading = "Progress_Reading";

            /// <summary>
            ///   Looks up a localized string similar to Progress_Scanning.
            /// </summary>
            public const string Progress_Scanning = "Progress_Scanning";

            /// <summary>
            ///   Looks up a localized string similar to Progress_Stop.
            /// </summary>
            public const string Progress_Stop = "Progress_Stop";

            /// <summary>
            ///   Looks up a localized string similar to ProgressBar_AnyKey.
            /// </summary>
            public const string ProgressBar_AnyKey = "ProgressBar_AnyKey";

            /// <summary>
            ///   Looks up a localized string similar to PropertyGrid_Title.
            /// </summary>
            public const string PropertyGrid_Title = "PropertyGrid_Title";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Angle.
            /// </summary>
            public const string PSM_Angle = "PSM_Angle";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Imaginary.
            /// </summary>
            public const string PSM_Imaginary = "PSM_Imaginary";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Magnitude.
            /// </summary>
            public const string PSM_Magnitude = "PSM_Magnitude";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Reactance.
            /// </summary>
            public const string PSM_Reactance = "PSM_Reactance";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Real.
            /// </summary>
            public const string PSM_Real = "PSM_Real";

            /// <summary>
            ///   Looks up a localized string similar to PSM_Resistance.
            /// </summary>
            public const string PSM_Resistance = "PSM_Resistance";

            /// <summary>
            ///   Looks up a localized string similar to PSM_VectorEditor_Coordinates.
            /// </summary>
            public const string PSM_VectorEditor_Coordinates = "PSM_VectorEditor_Coordinates";

            /// <summary>
            ///   Looks up a localized string similar to Relay_NercFercFootnote.
            /// </summary>
            public const string Relay_NercFercFootnote = "Relay_NercFercFootnote";

            /// <summary>
            ///   Looks up a localized string similar to ReplaceFileConfirmSaveDialogTitle.
            /// </summary>
            public const string ReplaceFileConfirmSaveDialogTitle = "ReplaceFileConfirmSaveDialogTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_BadLogo.
            /// </summary>
            public const string Report_BadLogo = "Report_BadLogo";

            /// <summary>
            ///   Looks up a localized string similar to Report_BatchFileNamePart.
            /// </summary>
            public const string Report_BatchFileNamePart = "Report_BatchFileNamePart";

            /// <summary>
            ///   Looks up a localized string similar to Report_BatchNofM.
            /// </summary>
            public const string Report_BatchNofM = "Report_BatchNofM";

            /// <summary>
            ///   Looks up a localized string similar to Report_BatchSize.
            /// </summary>
            public const string Report_BatchSize = "Report_BatchSize";

            /// <summary>
            ///   Looks up a localized string similar to Report_DateRange.
            /// </summary>
            public const string Report_DateRange = "Report_DateRange";

            /// <summary>
            ///   Looks up a localized string similar to Report_DefaultCountText.
            /// </summary>
            public const string Report_DefaultCountText = "Report_DefaultCountText";

            /// <summary>
            ///   Looks up a localized string similar to Report_DefaultToLogo.
            /// </summary>
            public const string Report_DefaultToLogo = "Report_DefaultToLogo";

            /// <summary>
            ///   Looks up a localized string similar to Report_DrillDown.
            /// </summary>
            public const string Report_DrillDown = "Report_DrillDown";

            /// <summary>
            ///   Looks up a localized string similar to Report_FailedDelete.
            /// </summary>
            public const string Report_FailedDelete = "Report_FailedDelete";

            /// <summary>
            ///   Looks up a localized string similar to Report_Fields.
            /// </summary>
            public const string Report_Fields = "Report_Fields";

            /// <summary>
            ///   Looks up a localized string similar to Report_Folder.
            /// </summary>
            public const string Report_Folder = "Report_Folder";

            /// <summary>
            ///   Looks up a localized string similar to Report_Footer.
            /// </summary>
            public const string Report_Footer = "Report_Footer";

            /// <summary>
            ///   Looks up a localized string similar to Report_Footnote.
            /// </summary>
            public const string Report_Footnote = "Report_Footnote";

            /// <summary>
            ///   Looks up a localized string similar to Report_From.
            /// </summary>
            public const string Report_From = "Report_From";

            /// <summary>
            ///   Looks up a localized string similar to Report_FromTo.
            /// </summary>
            public const string Report_FromTo = "Report_FromTo";

            /// <summary>
            ///   Looks up a localized string similar to Report_Header.
            /// </summary>
            public const string Report_Header = "Report_Header";

            /// <summary>
            ///   Looks up a localized string similar to Report_HtmlFileDlgTitle.
            /// </summary>
            public const string Report_HtmlFileDlgTitle = "Report_HtmlFileDlgTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_IconFile.
            /// </summary>
            public const string Report_IconFile = "Report_IconFile";

            /// <summary>
            ///   Looks up a localized string similar to Report_IncludeSubfolders.
            /// </summary>
            public const string Report_IncludeSubfolders = "Report_IncludeSubfolders";

            /// <summary>
            ///   Looks up a localized string similar to Report_Match.
            /// </summary>
            public const string Report_Match = "Report_Match";

            /// <summary>
            ///   Looks up a localized string similar to Report_PdfFileDlgTitle.
            /// </summary>
            public const string Report_PdfFileDlgTitle = "Report_PdfFileDlgTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_PrintDlgTitle.
            /// </summary>
            public const string Report_PrintDlgTitle = "Report_PrintDlgTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_PrintFailed.
            /// </summary>
            public const string Report_PrintFailed = "Report_PrintFailed";

            /// <summary>
            ///   Looks up a localized string similar to Report_RecentMonths.
            /// </summary>
            public const string Report_RecentMonths = "Report_RecentMonths";

            /// <summary>
            ///   Looks up a localized string similar to Report_RenderingPaused.
            /// </summary>
            public const string Report_RenderingPaused = "Report_RenderingPaused";

            /// <summary>
            ///   Looks up a localized string similar to Report_SelectFiles.
            /// </summary>
            public const string Report_SelectFiles = "Report_SelectFiles";

            /// <summary>
            ///   Looks up a localized string similar to Report_SelectNameplate.
            /// </summary>
            public const string Report_SelectNameplate = "Report_SelectNameplate";

            /// <summary>
            ///   Looks up a localized string similar to Report_SkipPg1Footer.
            /// </summary>
            public const string Report_SkipPg1Footer = "Report_SkipPg1Footer";

            /// <summary>
            ///   Looks up a localized string similar to Report_SkipPg1Header.
            /// </summary>
            public const string Report_SkipPg1Header = "Report_SkipPg1Header";

            /// <summary>
            ///   Looks up a localized string similar to Report_StylingGrpTitle.
            /// </summary>
            public const string Report_StylingGrpTitle = "Report_StylingGrpTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_StylingTabTitle.
            /// </summary>
            public const string Report_StylingTabTitle = "Report_StylingTabTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_TabNameContent.
            /// </summary>
            public const string Report_TabNameContent = "Report_TabNameContent";

            /// <summary>
            ///   Looks up a localized string similar to Report_TabNameStyling.
            /// </summary>
            public const string Report_TabNameStyling = "Report_TabNameStyling";

            /// <summary>
            ///   Looks up a localized string similar to Report_Template.
            /// </summary>
            public const string Report_Template = "Report_Template";

            /// <summary>
            ///   Looks up a localized string similar to Report_TimeWindow.
            /// </summary>
            public const string Report_TimeWindow = "Report_TimeWindow";

            /// <summary>
            ///   Looks up a localized string similar to Report_Title.
            /// </summary>
            public const string Report_Title = "Report_Title";

            /// <summary>
            ///   Looks up a localized string similar to Report_To.
            /// </summary>
            public const string Report_To = "Report_To";

            /// <summary>
            ///   Looks up a localized string similar to Report_WordFileDlgTitle.
            /// </summary>
            public const string Report_WordFileDlgTitle = "Report_WordFileDlgTitle";

            /// <summary>
            ///   Looks up a localized string similar to Report_XlsFileDlgTitle.
            /// </summary>
            public const string Report_XlsFileDlgTitle = "Report_XlsFileDlgTitle";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_All.
            /// </summary>
            public const string ReportDetails_All = "ReportDetails_All";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_ColumnRun.
            /// </summary>
            public const string ReportDetails_ColumnRun = "ReportDetails_ColumnRun";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_ColumnType.
            /// </summary>
            public const string ReportDetails_ColumnType = "ReportDetails_ColumnType";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_From.
            /// </summary>
            public const string ReportDetails_From = "ReportDetails_From";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_PF.
            /// </summary>
            public const string ReportDetails_PF = "ReportDetails_PF";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_Range.
            /// </summary>
            public const string ReportDetails_Range = "ReportDetails_Range";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_Recent.
            /// </summary>
            public const string ReportDetails_Recent = "ReportDetails_Recent";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_ReportingWindow.
            /// </summary>
            public const string ReportDetails_ReportingWindow = "ReportDetails_ReportingWindow";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_SelectAll.
            /// </summary>
            public const string ReportDetails_SelectAll = "ReportDetails_SelectAll";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_Selected.
            /// </summary>
            public const string ReportDetails_Selected = "ReportDetails_Selected";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_SelectedCount.
            /// </summary>
            public const string ReportDetails_SelectedCount = "ReportDetails_SelectedCount";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_SelectNone.
            /// </summary>
            public const string ReportDetails_SelectNone = "ReportDetails_SelectNone";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_SelectTests.
            /// </summary>
            public const string ReportDetails_SelectTests = "ReportDetails_SelectTests";

            /// <summary>
            ///   Looks up a localized string similar to ReportDetails_To.
            /// </summary>
            public const string ReportDetails_To = "ReportDetails_To";

            /// <summary>
            ///   Looks up a localized string similar to ReportProgress_Measure.
            /// </summary>
            public const string ReportProgress_Measure = "ReportProgress_Measure";

            /// <summary>
            ///   Looks up a localized string similar to ReportProgress_Render.
            /// </summary>
            public const string ReportProgress_Render = "ReportProgress_Render";

            /// <summary>
            ///   Looks up a localized string similar to ReportProgress_Scan.
            /// </summary>
            public const string ReportProgress_Scan = "ReportProgress_Scan";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Design.
            /// </summary>
            public const string Reports_Design = "Reports_Design";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Html.
            /// </summary>
            public const string Reports_Html = "Reports_Html";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Page.
            /// </summary>
            public const string Reports_Page = "Reports_Page";

            /// <summary>
            ///   Looks up a localized string similar to Reports_PageOfN.
            /// </summary>
            public const string Reports_PageOfN = "Reports_PageOfN";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Pdf.
            /// </summary>
            public const string Reports_Pdf = "Reports_Pdf";

            /// <summary>
            ///   Looks up a localized string similar to Reports_PFSummary.
            /// </summary>
            public const string Reports_PFSummary = "Reports_PFSummary";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Preview.
            /// </summary>
            public const string Reports_Preview = "Reports_Preview";

            /// <summary>
            ///   Looks up a localized string similar to Reports_PreviewTitle.
            /// </summary>
            public const string Reports_PreviewTitle = "Reports_PreviewTitle";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Print.
            /// </summary>
            public const string Reports_Print = "Reports_Print";

            /// <summary>
            ///   Looks up a localized string similar to Reports_ScreenShots.
            /// </summary>
            public const string Reports_ScreenShots = "Reports_ScreenShots";

            /// <summary>
            ///   Looks up a localized string similar to Reports_ToExcel.
            /// </summary>
            public const string Reports_ToExcel = "Reports_ToExcel";

            /// <summary>
            ///   Looks up a localized string similar to Reports_Word.
            /// </summary>
            public const string Reports_Word = "Reports_Word";

            /// <summary>
            ///   Looks up a localized string similar to Reports_WritingPreview.
            /// </summary>
            public const string Reports_WritingPreview = "Reports_WritingPreview";

            /// <summary>
            ///   Looks up a localized string similar to Reports_WritingTo.
            /// </summary>
            public const string Reports_WritingTo = "Reports_WritingTo";

            /// <summary>
            ///   Looks up a localized string similar to Reports_WritingToPrinter.
            /// </summary>
            public const string Reports_WritingToPrinter = "Reports_WritingToPrinter";

            /// <summary>
            ///   Looks up a localized string similar to ReportTemplatesFolder.
            /// </summary>
            public const string ReportTemplatesFolder = "ReportTemplatesFolder";

            /// <summary>
            ///   Looks up a localized string similar to Reset_cs_CZ.
            /// </summary>
            public const string Reset_cs_CZ = "Reset_cs_CZ";

            /// <summary>
            ///   Looks up a localized string similar to Reset_en_US.
            /// </summary>
            public const string Reset_en_US = "Reset_en_US";

            /// <summary>
            ///   Looks up a localized string similar to Reset_es_ES.
            /// </summary>
            public const string Reset_es_ES = "Reset_es_ES";

            /// <summary>
            ///   Looks up a localized string similar to Reset_fr_FR.
            /// </summary>
            public const string Reset_fr_FR = "Reset_fr_FR";

            /// <summary>
            ///   Looks up a localized string similar to Reset_pl_PL.
            /// </summary>
            public const string Reset_pl_PL = "Reset_pl_PL";

            /// <summary>
            ///   Looks up a localized string similar to Reset_pt_BR.
            /// </summary>
            public const string Reset_pt_BR = "Reset_pt_BR";

            /// <summary>
            ///   Looks up a localized string similar to Reset_tr_TR.
            /// </summary>
            public const string Reset_tr_TR = "Reset_tr_TR";

            /// <summary>
            ///   Looks up a localized string similar to Reset_zh_CN.
            /// </summary>
            public const string Reset_zh_CN = "Reset_zh_CN";

            /// <summary>
            ///   Looks up a localized string similar to Reset_zh_TW.
            /// </summary>
            public const string Reset_zh_TW = "Reset_zh_TW";

            /// <summary>
            ///   Looks up a localized string similar to RetryDialog_BrowseFile_TT.
            /// </summary>
            public const string RetryDialog_BrowseFile_TT = "RetryDialog_BrowseFile_TT";

            /// <summary>
            ///   Looks up a localized string similar to RetryDialog_File_TT.
            /// </summary>
            public const string RetryDialog_File_TT = "RetryDialog_File_TT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBar2HLayoutTT.
            /// </summary>
            public const string RtfBar2HLayoutTT = "RtfBar2HLayoutTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBar2VLayoutTT.
            /// </summary>
            public const string RtfBar2VLayoutTT = "RtfBar2VLayoutTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarClear.
            /// </summary>
            public const string RtfBarClear = "RtfBarClear";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarClearTT.
            /// </summary>
            public const string RtfBarClearTT = "RtfBarClearTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarCopy.
            /// </summary>
            public const string RtfBarCopy = "RtfBarCopy";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarCopyTT.
            /// </summary>
            public const string RtfBarCopyTT = "RtfBarCopyTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarCut.
            /// </summary>
            public const string RtfBarCut = "RtfBarCut";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarCutTT.
            /// </summary>
            public const string RtfBarCutTT = "RtfBarCutTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarLayout.
            /// </summary>
            public const string RtfBarLayout = "RtfBarLayout";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPageBreak.
            /// </summary>
            public const string RtfBarPageBreak = "RtfBarPageBreak";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPageBreakTT.
            /// </summary>
            public const string RtfBarPageBreakTT = "RtfBarPageBreakTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPaste.
            /// </summary>
            public const string RtfBarPaste = "RtfBarPaste";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPasteTT.
            /// </summary>
            public const string RtfBarPasteTT = "RtfBarPasteTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPrint.
            /// </summary>
            public const string RtfBarPrint = "RtfBarPrint";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarPrintTT.
            /// </summary>
            public const string RtfBarPrintTT = "RtfBarPrintTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarRedo.
            /// </summary>
            public const string RtfBarRedo = "RtfBarRedo";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarRedoTT.
            /// </summary>
            public const string RtfBarRedoTT = "RtfBarRedoTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarSave.
            /// </summary>
            public const string RtfBarSave = "RtfBarSave";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarSaveTT.
            /// </summary>
            public const string RtfBarSaveTT = "RtfBarSaveTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarTextColorTT.
            /// </summary>
            public const string RtfBarTextColorTT = "RtfBarTextColorTT";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarUndo.
            /// </summary>
            public const string RtfBarUndo = "RtfBarUndo";

            /// <summary>
            ///   Looks up a localized string similar to RtfBarUndoTT.
            /// </summary>
            public const string RtfBarUndoTT = "RtfBarUndoTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Clr.
            /// </summary>
            public const string RTFEdForm_Clr = "RTFEdForm_Clr";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_ClrTT.
            /// </summary>
            public const string RTFEdForm_ClrTT = "RTFEdForm_ClrTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Copy.
            /// </summary>
            public const string RTFEdForm_Copy = "RTFEdForm_Copy";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_CopyTT.
            /// </summary>
            public const string RTFEdForm_CopyTT = "RTFEdForm_CopyTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Cut.
            /// </summary>
            public const string RTFEdForm_Cut = "RTFEdForm_Cut";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_CutTT.
            /// </summary>
            public const string RTFEdForm_CutTT = "RTFEdForm_CutTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Paste.
            /// </summary>
            public const string RTFEdForm_Paste = "RTFEdForm_Paste";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_PasteTT.
            /// </summary>
            public const string RTFEdForm_PasteTT = "RTFEdForm_PasteTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_PgBrk.
            /// </summary>
            public const string RTFEdForm_PgBrk = "RTFEdForm_PgBrk";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_PgBrkTT.
            /// </summary>
            public const string RTFEdForm_PgBrkTT = "RTFEdForm_PgBrkTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Prt.
            /// </summary>
            public const string RTFEdForm_Prt = "RTFEdForm_Prt";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Redo.
            /// </summary>
            public const string RTFEdForm_Redo = "RTFEdForm_Redo";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_RedoTT.
            /// </summary>
            public const string RTFEdForm_RedoTT = "RTFEdForm_RedoTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Sav.
            /// </summary>
            public const string RTFEdForm_Sav = "RTFEdForm_Sav";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_SavTT.
            /// </summary>
            public const string RTFEdForm_SavTT = "RTFEdForm_SavTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_StdTab.
            /// </summary>
            public const string RTFEdForm_StdTab = "RTFEdForm_StdTab";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_SvFileFilter.
            /// </summary>
            public const string RTFEdForm_SvFileFilter = "RTFEdForm_SvFileFilter";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_Undo.
            /// </summary>
            public const string RTFEdForm_Undo = "RTFEdForm_Undo";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_UndoTT.
            /// </summary>
            public const string RTFEdForm_UndoTT = "RTFEdForm_UndoTT";

            /// <summary>
            ///   Looks up a localized string similar to RTFEdForm_UserTab.
            /// </summary>
            public const string RTFEdForm_UserTab = "RTFEdForm_UserTab";

            /// <summary>
            ///   Looks up a localized string similar to RtfPromptForPF.
            /// </summary>
            public const string RtfPromptForPF = "RtfPromptForPF";

            /// <summary>
            ///   Looks up a localized string similar to Samples_Units.
            /// </summary>
            public const string Samples_Units = "Samples_Units";

            /// <summary>
            ///   Looks up a localized string similar to Save.
            /// </summary>
            public const string Save = "Save";

            /// <summary>
            ///   Looks up a localized string similar to SaveAs.
            /// </summary>
            public const string SaveAs = "SaveAs";

            /// <summary>
            ///   Looks up a localized string similar to SaveFileConfirmDialogMessage.
            /// </summary>
            public const string SaveFileConfirmDialogMessage = "SaveFileConfirmDialogMessage";

            /// <summary>
            ///   Looks up a localized string similar to SaveFileConfirmDialogTitle.
            /// </summary>
            public const string SaveFileConfirmDialogTitle = "SaveFileConfirmDialogTitle";

            /// <summary>
            ///   Looks up a localized string similar to SaveProtectionWeb.
            /// </summary>
            public const string SaveProtectionWeb = "SaveProtectionWeb";

            /// <summary>
            ///   Looks up a localized string similar to SaveRelayFileConfirmDialogMessage.
            /// </summary>
            public const string SaveRelayFileConfirmDialogMessage = "SaveRelayFileConfirmDialogMessage";

            /// <summary>
            ///   Looks up a localized string similar to SaveRTF_Caption.
            /// </summary>
            public const string SaveRTF_Caption = "SaveRTF_Caption";

            /// <summary>
            ///   Looks up a localized string similar to SaveRTF_Msg.
            /// </summary>
            public const string SaveRTF_Msg = "SaveRTF_Msg";

            /// <summary>
            ///   Looks up a localized string similar to SaveWeb.
            /// </summary>
            public const string SaveWeb = "SaveWeb";

            /// <summary>
            ///   Looks up a localized string similar to ScriptsFolder.
            /// </summary>
            public const string ScriptsFolder = "ScriptsFolder";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_cs_CZ.
            /// </summary>
            public const string SelectLang_cs_CZ = "SelectLang_cs_CZ";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_en_US.
            /// </summary>
            public const string SelectLang_en_US = "SelectLang_en_US";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_es_ES.
            /// </summary>
            public const string SelectLang_es_ES = "SelectLang_es_ES";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_fr_FR.
            /// </summary>
            public const string SelectLang_fr_FR = "SelectLang_fr_FR";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_pl_PL.
            /// </summary>
            public const string SelectLang_pl_PL = "SelectLang_pl_PL";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_pt_BR.
            /// </summary>
            public const string SelectLang_pt_BR = "SelectLang_pt_BR";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_tr_TR.
            /// </summary>
            public const string SelectLang_tr_TR = "SelectLang_tr_TR";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_zh_CN.
            /// </summary>
            public const string SelectLang_zh_CN = "SelectLang_zh_CN";

            /// <summary>
            ///   Looks up a localized string similar to SelectLang_zh_TW.
            /// </summary>
            public const string SelectLang_zh_TW = "SelectLang_zh_TW";

            /// <summary>
            ///   Looks up a localized string similar to SerialTimeOut.
            /// </summary>
            public const string SerialTimeOut = "SerialTimeOut";

            /// <summary>
            ///   Looks up a localized string similar to SimpNofMNavigator_Detail.
            /// </summary>
            public const string SimpNofMNavigator_Detail = "SimpNofMNavigator_Detail";

            /// <summary>
            ///   Looks up a localized string similar to SourceNameNotFound.
            /// </summary>
            public const string SourceNameNotFound = "SourceNameNotFound";

            /// <summary>
            ///   Looks up a localized string similar to SSRSIconfileFilter.
            /// </summary>
            public const string SSRSIconfileFilter = "SSRSIconfileFilter";

            /// <summary>
            ///   Looks up a localized string similar to StoppingTestStatus.
            /// </summary>
            public const string StoppingTestStatus = "StoppingTestStatus";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_cs_CZ.
            /// </summary>
            public const string Suppress_cs_CZ = "Suppress_cs_CZ";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_en_US.
            /// </summary>
            public const string Suppress_en_US = "Suppress_en_US";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_es_ES.
            /// </summary>
            public const string Suppress_es_ES = "Suppress_es_ES";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_fr_FR.
            /// </summary>
            public const string Suppress_fr_FR = "Suppress_fr_FR";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_pl_PL.
            /// </summary>
            public const string Suppress_pl_PL = "Suppress_pl_PL";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_pt_BR.
            /// </summary>
            public const string Suppress_pt_BR = "Suppress_pt_BR";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_tr_TR.
            /// </summary>
            public const string Suppress_tr_TR = "Suppress_tr_TR";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_zh_CN.
            /// </summary>
            public const string Suppress_zh_CN = "Suppress_zh_CN";

            /// <summary>
            ///   Looks up a localized string similar to Suppress_zh_TW.
            /// </summary>
            public const string Suppress_zh_TW = "Suppress_zh_TW";

            /// <summary>
            ///   Looks up a localized string similar to SysFreq_Custom.
            /// </summary>
            public const string SysFreq_Custom = "SysFreq_Custom";

            /// <summary>
            ///   Looks up a localized string similar to SysFreq_SysRef.
            /// </summary>
            public const string SysFreq_SysRef = "SysFreq_SysRef";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnKeepCopy.
            /// </summary>
            public const string TernaryDlg_BtnKeepCopy = "TernaryDlg_BtnKeepCopy";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnKeepMove.
            /// </summary>
            public const string TernaryDlg_BtnKeepMove = "TernaryDlg_BtnKeepMove";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnReplaceCopy.
            /// </summary>
            public const string TernaryDlg_BtnReplaceCopy = "TernaryDlg_BtnReplaceCopy";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnReplaceMove.
            /// </summary>
            public const string TernaryDlg_BtnReplaceMove = "TernaryDlg_BtnReplaceMove";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnReplaceText.
            /// </summary>
            public const string TernaryDlg_BtnReplaceText = "TernaryDlg_BtnReplaceText";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnSkip.
            /// </summary>
            public const string TernaryDlg_BtnSkip = "TernaryDlg_BtnSkip";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_BtnSkipText.
            /// </summary>
            public const string TernaryDlg_BtnSkipText = "TernaryDlg_BtnSkipText";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_ChkRename.
            /// </summary>
            public const string TernaryDlg_ChkRename = "TernaryDlg_ChkRename";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_ChkRepeat.
            /// </summary>
            public const string TernaryDlg_ChkRepeat = "TernaryDlg_ChkRepeat";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_CopyRenameTo.
            /// </summary>
            public const string TernaryDlg_CopyRenameTo = "TernaryDlg_CopyRenameTo";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_Destination.
            /// </summary>
            public const string TernaryDlg_Destination = "TernaryDlg_Destination";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_FileDetails.
            /// </summary>
            public const string TernaryDlg_FileDetails = "TernaryDlg_FileDetails";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_Header.
            /// </summary>
            public const string TernaryDlg_Header = "TernaryDlg_Header";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_MoveRenameTo.
            /// </summary>
            public const string TernaryDlg_MoveRenameTo = "TernaryDlg_MoveRenameTo";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_Source.
            /// </summary>
            public const string TernaryDlg_Source = "TernaryDlg_Source";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_TitleCopy.
            /// </summary>
            public const string TernaryDlg_TitleCopy = "TernaryDlg_TitleCopy";

            /// <summary>
            ///   Looks up a localized string similar to TernaryDlg_TitleMove.
            /// </summary>
            public const string TernaryDlg_TitleMove = "TernaryDlg_TitleMove";

            /// <summary>
            ///   Looks up a localized string similar to TestProgress_SelectTestStatus.
            /// </summary>
            public const string TestProgress_SelectTestStatus = "TestProgress_SelectTestStatus";

            /// <summary>
            ///   Looks up a localized string similar to Theta.
            /// </summary>
            public const string Theta = "Theta";

            /// <summary>
            ///   Looks up a localized string similar to Warning.
            /// </summary>
            public const string Warning = "Warning";
        }
    }
}
