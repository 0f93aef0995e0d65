#pragma warning disable 1591

namespace CysaRo.LocalizedStrings
{
    public partial class SR
    {
        
        /// <summary>
        /// The key literal matches the method name, but only by hand: renaming the method leaves
        /// the old key in place unless the string is changed too, and a mistyped literal asks for a
        /// different key with no compile-time error.
        /// </summary>
        public static string About_Build(string s) {
             return Keys_SR.GetString("About_Build", s);
        }
        
        /// <summary>
        /// Arguments keep their parameter order, so About_Version("a", "b") passes "a" then "b";
        /// swapping the parameters here would change which value sits in which position of the
        /// lookup call.
        /// </summary>
        public static string About_Version(string s1, string s2) {
             return Keys_SR.GetString("About_Version", s1, s2);
        }
        
        public static string BrowserCurrentFolder(string s) {
             return Keys_SR.GetString("BrowserCurrentFolder", s);
        }
        
        public static string ColFilterDisp_ColContains(string s1, string s2) {
             return Keys_SR.GetString("ColFilterDisp_ColContains", s1, s2);
        }
        
        public static string EvroviaWeb_ConnectedAs(string s) {
             return Keys_SR.GetString("EvroviaWeb_ConnectedAs", s);
        }
        
        public static string EvroviaWeb_DownloadError(string s1) {
             return Keys_SR.GetString("EvroviaWeb_DownloadError", s1);
        }
        
        public static string EvroviaWeb_UploadDetails(string s1) {
             return Keys_SR.GetString("EvroviaWeb_UploadDetails", s1);
        }
        
        public static string EvroviaWeb_UploadError(string s1) {
             return Keys_SR.GetString("EvroviaWeb_UploadError", s1);
        }
        
        public static string EvroviaWeb_UploadOK(string s1) {
             return Keys_SR.GetString("EvroviaWeb_UploadOK", s1);
        }
        
        public static string EvroviaWebConnect_Failed(string s) {
             return Keys_SR.GetString("EvroviaWebConnect_Failed", s);
        }
        
        public static string EVROVIAWebLocation_TT(string s1, string s2, string s3) {
             return Keys_SR.GetString("EVROVIAWebLocation_TT", s1, s2, s3);
        }
        
        public static string EMailSubjectLine(string s) {
             return Keys_SR.GetString("EMailSubjectLine", s);
        }
        
        public static string EMailSubjectLineAttach(string s) {
             return Keys_SR.GetString("EMailSubjectLineAttach", s);
        }
        
        /// <summary>
        /// The int is passed on as it is, and nothing here turns it into text first.
        /// </summary>
        public static string Evaluation(int i) {
             return Keys_SR.GetString("Evaluation", i);
        }
        
        public static string Expires(string s) {
             return Keys_SR.GetString("Expires", s);
        }
        
        /// <summary>
        /// The count comes before the name here, while Name_Copy_N takes the name first, so callers
        /// must follow each method's own parameter order rather than assume the two match.
        /// </summary>
        public static string File_CopyNOf(int i, string s) {
             return Keys_SR.GetString("File_CopyNOf", i, s);
        }
        
        public static string File_CopyOf(string s) {
             return Keys_SR.GetString("File_CopyOf", s);
        }
        
        public static string File_FolderExists(string s) {
             return Keys_SR.GetString("File_FolderExists", s);
        }
        
        public static string File_TargetExists(string s) {
             return Keys_SR.GetString("File_TargetExists", s);
        }
        
        public static string FileBrowserMenu_DeleteFailed(string s) {
             return Keys_SR.GetString("FileBrowserMenu_DeleteFailed", s);
        }
        
        public static string FileBrowserMenu_DeleteQueryPlural(int i) {
             return Keys_SR.GetString("FileBrowserMenu_DeleteQueryPlural", i);
        }
        
        public static string FileBrowserMenu_DeleteQuerySingle(string s) {
             return Keys_SR.GetString("FileBrowserMenu_DeleteQuerySingle", s);
        }
        
        public static string FileBrowserMenu_IsDeleteOpenFile(string s) {
             return Keys_SR.GetString("FileBrowserMenu_IsDeleteOpenFile", s);
        }
        
        public static string FileBrowserMenu_IsRenameOpenFile(string s) {
             return Keys_SR.GetString("FileBrowserMenu_IsRenameOpenFile", s);
        }
        
        public static string FileBrowserMenu_RenameFailed(string s) {
             return Keys_SR.GetString("FileBrowserMenu_RenameFailed", s);
        }
        
        /// <summary>
        /// The parameters are named s, s2 and s3 rather than s1, s2 and s3, but they are still
        /// forwarded in declared order.
        /// </summary>
        public static string FileBrowserNoFilesFound(string s, string s2, string s3) {
             return Keys_SR.GetString("FileBrowserNoFilesFound", s, s2, s3);
        }
        
        public static string FileBrowserNoFilesFoundMultiple(string s) {
             return Keys_SR.GetString("FileBrowserNoFilesFoundMultiple", s);
        }
        
        public static string FileList_Overwrite(string s, string s2) {
             return Keys_SR.GetString("FileList_Overwrite", s, s2);
        }
        
        public static string FileNotFound(string s) {
             return Keys_SR.GetString("FileNotFound", s);
        }
        
        public static string FolderTreeView_DeleteFailed(string s) {
             return Keys_SR.GetString("FolderTreeView_DeleteFailed", s);
        }
        
        public static string FolderTreeView_DeleteQuery(string s) {
             return Keys_SR.GetString("FolderTreeView_DeleteQuery", s);
        }
        
        public static string FolderTreeView_RenameFailed(string s) {
             return Keys_SR.GetString("FolderTreeView_RenameFailed", s);
        }
        
        public static string FormulaError_DuplicateSymbol(string s) {
             return Keys_SR.GetString("FormulaError_DuplicateSymbol", s);
        }
        
        public static string HintBtn_AppHelp(string s) {
             return Keys_SR.GetString("HintBtn_AppHelp", s);
        }
        
        /// <summary>
        /// Only the parameter name differs from the other accessors; a null or empty port string is
        /// passed on without any check here.
        /// </summary>
        public static string InvalidSerialPort(string port) {
             return Keys_SR.GetString("InvalidSerialPort", port);
        }
        
        public static string LblVersion(string s1) {
             return Keys_SR.GetString("LblVersion", s1);
        }
        
        /// <summary>
        /// The int is forwarded as given, with no range check, so negative values reach GetString
        /// as well.
        /// </summary>
        public static string Mapi_MapiError(int i) {
             return Keys_SR.GetString("Mapi_MapiError", i);
        }
        
        public static string Mapi_SendFailed(string s) {
             return Keys_SR.GetString("Mapi_SendFailed", s);
        }
        
        /// <summary>
        /// The double sits between the two strings: MaxErrorMessage("x", 2.5, "y") passes "x", 2.5
        /// and "y" in that order, and MinErrorMessage below uses the same layout.
        /// </summary>
        public static string MaxErrorMessage(string s, double d1, string s2) {
             return Keys_SR.GetString("MaxErrorMessage", s, d1, s2);
        }
        
        public static string MinErrorMessage(string s, double d1, string s2) {
             return Keys_SR.GetString("MinErrorMessage", s, d1, s2);
        }
        
        /// <summary>
        /// Strings and doubles alternate as s1, d1, s2, d2, so each string is immediately followed
        /// by its double in the call.
        /// </summary>
        public static string MinErrorMessageOr(string s1, double d1, string s2, double d2) {
             return Keys_SR.GetString("MinErrorMessageOr", s1, d1, s2, d2);
        }
        
        /// <summary>
        /// Both doubles come before the trailing string, unlike MinErrorMessageOr, so the two
        /// methods cannot share a call layout.
        /// </summary>
        public static string MinMaxErrorMessage(string s, double d1, double d2, string s2) {
             return Keys_SR.GetString("MinMaxErrorMessage", s, d1, d2, s2);
        }
        
        public static string MoveCopyFileFilter(string s) {
             return Keys_SR.GetString("MoveCopyFileFilter", s);
        }
        
        public static string Name_Copy(string s) {
             return Keys_SR.GetString("Name_Copy", s);
        }
        
        /// <summary>
        /// The name comes first and the count second, the reverse of File_CopyNOf.
        /// </summary>
        public static string Name_Copy_N(string s, int n) {
             return Keys_SR.GetString("Name_Copy_N", s, n);
        }
        
        public static string PhaseSymbol(string s) {
             return Keys_SR.GetString("PhaseSymbol", s);
        }
        
        public static string PortMayBeInUse(string s) {
             return Keys_SR.GetString("PortMayBeInUse", s);
        }
        
        /// <summary>
        /// Four arguments of mixed type with the int third: PrintDoc_PageHdr("a", "b", 3, "c")
        /// forwards exactly that sequence.
        /// </summary>
        public static string PrintDoc_PageHdr(string s1, string s2, int i, string s3) {
             return Keys_SR.GetString("PrintDoc_PageHdr", s1, s2, i, s3);
        }
        
        public static string PrintFailed(string s) {
             return Keys_SR.GetString("PrintFailed", s);
        }
        
        public static string ProductEdition(string sLevel) {
             return Keys_SR.GetString("ProductEdition", sLevel);
        }
        
        public static string Report_BatchNofM(int I, int i2) {
             return Keys_SR.GetString("Report_BatchNofM", I, i2);
        }
        
        public static string Report_BatchSize(int i) {
             return Keys_SR.GetString("Report_BatchSize", i);
        }
        
        public static string Report_DefaultCountText(int i) {
             return Keys_SR.GetString("Report_DefaultCountText", i);
        }
        
        public static string Report_FailedDelete(string s) {
             return Keys_SR.GetString("Report_FailedDelete", s);
        }
        
        public static string Report_PrintFailed(string s) {
             return Keys_SR.GetString("Report_PrintFailed", s);
        }
        
        public static string ReportDetails_SelectedCount(int i) {
             return Keys_SR.GetString("ReportDetails_SelectedCount", i);
        }
        
        public static string Reports_PageOfN(int i) {
             return Keys_SR.GetString("Reports_PageOfN", i);
        }
        
        public static string Reports_PreviewTitle(string s) {
             return Keys_SR.GetString("Reports_PreviewTitle", s);
        }
        
        public static string Reports_WritingTo(string s) {
             return Keys_SR.GetString("Reports_WritingTo", s);
        }
        
        public static string RetryDialog_File_TT(string s) {
             return Keys_SR.GetString("RetryDialog_File_TT", s);
        }
        
        /// <summary>
        /// As with Report_BatchNofM, the order is kept: SimpNofMNavigator_Detail(4, 9) passes 4
        /// then 9.
        /// </summary>
        public static string SimpNofMNavigator_Detail(int i, int i2) {
             return Keys_SR.GetString("SimpNofMNavigator_Detail", i, i2);
        }
        
        /// <summary>
        /// The parameter has a descriptive name, but it is forwarded the same way as every other
        /// single-string accessor.
        /// </summary>
        public static string SourceNameNotFound(string sourceLabel) {
             return Keys_SR.GetString("SourceNameNotFound", sourceLabel);
        }
        
        /// <summary>
        /// A single int is forwarded as given; zero and negative values are not filtered here.
        /// </summary>
        public static string TernaryDlg_ChkRepeat(int i) {
             return Keys_SR.GetString("TernaryDlg_ChkRepeat", i);
        }
        
        public static string TernaryDlg_CopyRenameTo(string s) {
             return Keys_SR.GetString("TernaryDlg_CopyRenameTo", s);
        }
        
        /// <summary>
        /// The first parameter is a long despite its name i, so values beyond the int range reach
        /// GetString without narrowing, followed by s and then s1.
        /// </summary>
        public static string TernaryDlg_FileDetails(long i, string s, string s1) {
             return Keys_SR.GetString("TernaryDlg_FileDetails", i, s, s1);
        }
        
        /// <summary>
        /// This is the last accessor and mirrors TernaryDlg_CopyRenameTo except for its key.
        /// </summary>
        public static string TernaryDlg_MoveRenameTo(string s) {
             return Keys_SR.GetString("TernaryDlg_MoveRenameTo", s);
        }
    }
}
#pragma warning restore 1591
