/*
 * Turns typed calls into keyed text lookups. Each static method passes Keys_SR.GetString a literal
 * key spelled the same as the method's own name, along with its parameters packed into a new
 * object array in declaration order, and returns that result unchanged. The methods share no state
 * and can be called in any order. None of them checks, converts or caches its arguments, so
 * numbers reach GetString as boxed int or double values, and null strings reach it as null
 * entries. Callers get fixed parameter lists instead of building key strings and argument arrays
 * by hand.
 */
namespace Obsaro.PSLib.LocalizedStrings
{
    using System.Resources;
    public partial class SR
    {
        /// <summary>
        /// The key literal and the method name are the same text but are not tied together, so
        /// renaming the method does not change the key. The literal must keep matching its resource
        /// entry exactly, because an edited literal is a different lookup.
        /// </summary>
        public static string PWSendNotification_Failed(string s)
        {
            // The one-element array wraps s even when s is null, so GetString receives an array of
            // length one here rather than a null array.
            return Keys_SR.GetString("PWSendNotification_Failed", new object[] {
                        s});
        }

        public static string PWViewAttach_Failed(string s)
        {
            return Keys_SR.GetString("PWViewAttach_Failed", new object[] {
                        s});
        }

        public static string QTW_CurrentBsrch(string s)
        {
            return Keys_SR.GetString("QTW_CurrentBsrch", new object[] {
                        s});
        }

        public static string QTW_CurrentTimeI(string s)
        {
            return Keys_SR.GetString("QTW_CurrentTimeI", new object[] {
                        s});
        }

        /// <summary>
        /// The two strings go in the order s, then s1. Swapping the arguments at a call site swaps
        /// positions 0 and 1 in the array that GetString receives.
        /// </summary>
        public static string QTW_DiffInstantabeous(string s, string s1)
        {
            return Keys_SR.GetString("QTW_DiffInstantabeous", new object[] {
                        s,
                        s1});
        }

        public static string QTW_DiffMinPickupPair(string s, string s1)
        {
            return Keys_SR.GetString("QTW_DiffMinPickupPair", new object[] {
                        s,
                        s1});
        }

        /// <summary>
        /// QTW_DistAngle("AB", 2, "A") passes {"AB", 2, "A"}: the fault first, then the zone as a
        /// boxed int, then the phase. QTW_DistPlot and QTW_DistReach use the same order.
        /// </summary>
        public static string QTW_DistAngle(string sFault, int iZone, string sPhase)
        {
            return Keys_SR.GetString("QTW_DistAngle", new object[] {
                        sFault,
                        iZone,
                        sPhase});
        }

        /// <summary>
        /// Unlike the three-argument distance helpers, this one puts the zone first.
        /// QTW_DistMhoZone(2, "AB") passes {2, "AB"}, so its entry sees the zone at position 0 and
        /// the fault at position 1.
        /// </summary>
        public static string QTW_DistMhoZone(int iZone, string sFault)
        {
            return Keys_SR.GetString("QTW_DistMhoZone", new object[] {
                        iZone,
                        sFault});
        }

        public static string QTW_DistPlot(string sFault, int iZone, string sPhase)
        {
            return Keys_SR.GetString("QTW_DistPlot", new object[] {
                        sFault,
                        iZone,
                        sPhase});
        }

        public static string QTW_DistReach(string sFault, int iZone, string sPhase)
        {
            return Keys_SR.GetString("QTW_DistReach", new object[] {
                        sFault,
                        iZone,
                        sPhase});
        }

        public static string QTW_FreqOver(string s)
        {
            return Keys_SR.GetString("QTW_FreqOver", new object[] {
                        s});
        }

        public static string QTW_FreqUnder(string s)
        {
            return Keys_SR.GetString("QTW_FreqUnder", new object[] {
                        s});
        }

        public static string QTW_TimeBsrch(string s)
        {
            return Keys_SR.GetString("QTW_TimeBsrch", new object[] {
                        s});
        }

        public static string QTW_TimeTocplt(string s)
        {
            return Keys_SR.GetString("QTW_TimeTocplt", new object[] {
                        s});
        }

        /// <summary>
        /// Single-string helpers like this one differ only in their key. Calling QTW_VoltageUnder
        /// where QTW_VoltageOver was meant still compiles and fetches the other entry.
        /// </summary>
        public static string QTW_VoltageOver(string s)
        {
            return Keys_SR.GetString("QTW_VoltageOver", new object[] {
                        s});
        }

        public static string QTW_VoltageUnder(string s)
        {
            return Keys_SR.GetString("QTW_VoltageUnder", new object[] {
                        s});
        }

        public static string QueryFamilyDlg_Error(string s)
        {
            return Keys_SR.GetString("QueryFamilyDlg_Error", new object[] {
                        s});
        }

        public static string QueryUploadDB_LoggedInAs(string s)
        {
            return Keys_SR.GetString("QueryUploadDB_LoggedInAs", new object[] {
                        s});
        }

        public static string QyImportChar_OpenFail(string s)
        {
            return Keys_SR.GetString("QyImportChar_OpenFail", new object[] {
                        s});
        }

        /// <summary>
        /// The int is boxed into the array rather than turned into text here, so any number
        /// formatting, culture included, is decided inside Keys_SR.GetString.
        /// </summary>
        public static string QyInterim_Msg(int i)
        {
            return Keys_SR.GetString("QyInterim_Msg", new object[] {
                        i});
        }

        public static string RecordingPnl_ChannelRange(string range)
        {
            return Keys_SR.GetString("RecordingPnl_ChannelRange", new object[] {
                        range});
        }

        public static string RecordingPnl_Threshold_N(string s)
        {
            return Keys_SR.GetString("RecordingPnl_Threshold_N", new object[] {
                        s});
        }

        public static string RelayFunction(string s1, string s2)
        {
            return Keys_SR.GetString("RelayFunction", new object[] {
                        s1,
                        s2});
        }

        /// <summary>
        /// Mixed argument types keep their runtime types in the array. RelayLabelPasted("R1", 3)
        /// passes a string at index 0 and a boxed int at index 1.
        /// </summary>
        public static string RelayLabelPasted(string s, int i)
        {
            return Keys_SR.GetString("RelayLabelPasted", new object[] {
                        s,
                        i});
        }

        public static string RelaySettings_Nonefound(string s)
        {
            return Keys_SR.GetString("RelaySettings_Nonefound", new object[] {
                        s});
        }

        public static string RelaySettings_TextGroup(int i)
        {
            return Keys_SR.GetString("RelaySettings_TextGroup", new object[] {
                        i});
        }

        public static string RelaySettings_UserScript(string s)
        {
            return Keys_SR.GetString("RelaySettings_UserScript", new object[] {
                        s});
        }

        public static string RemovingSources(string s, string s2)
        {
            return Keys_SR.GetString("RemovingSources", new object[] {
                        s,
                        s2});
        }

        public static string Report_DetailCounts(int I, int i2)
        {
            return Keys_SR.GetString("Report_DetailCounts", new object[] {
                        I,
                        i2});
        }

        public static string Report_TreeNodePlan(string s, int i)
        {
            return Keys_SR.GetString("Report_TreeNodePlan", new object[] {
                        s,
                        i});
        }

        public static string Report_TreeNodeRelay(string s, int i)
        {
            return Keys_SR.GetString("Report_TreeNodeRelay", new object[] {
                        s,
                        i});
        }

        /// <summary>
        /// The three values go in declaration order: the string s at index 0, then iI and i2 as
        /// boxed ints at indexes 1 and 2.
        /// </summary>
        public static string Report_TreeNodeTest(string s, int iI, int i2)
        {
            return Keys_SR.GetString("Report_TreeNodeTest", new object[] {
                        s,
                        iI,
                        i2});
        }

        public static string Report_TreeNodeTestNoRuns(string sI)
        {
            return Keys_SR.GetString("Report_TreeNodeTestNoRuns", new object[] {
                        sI});
        }

        public static string Report_TreeNodeTestRun(int i)
        {
            return Keys_SR.GetString("Report_TreeNodeTestRun", new object[] {
                        i});
        }

        public static string ResponseOverview_ProtestEquiv(string s)
        {
            return Keys_SR.GetString("ResponseOverview_ProtestEquiv", new object[] {
                        s});
        }

        public static string RTOPanel_CharacteristicNamed(string s)
        {
            return Keys_SR.GetString("RTOPanel_CharacteristicNamed", new object[] {
                        s});
        }

        /// <summary>
        /// d is boxed as a double, so a value such as 4800.5 reaches GetString unrounded. Rounding
        /// and the decimal separator are left to that call.
        /// </summary>
        public static string SampleRateWarning(double d)
        {
            return Keys_SR.GetString("SampleRateWarning", new object[] {
                        d});
        }

        public static string SaveControlPanelConfirmFileMessage(string s)
        {
            return Keys_SR.GetString("SaveControlPanelConfirmFileMessage", new object[] {
                        s});
        }

        /// <summary>
        /// s comes before s2 in the array, and either may be null and still occupy its slot.
        /// </summary>
        public static string SaveRelayConfirmDialogMessage(string s, string s2)
        {
            return Keys_SR.GetString("SaveRelayConfirmDialogMessage", new object[] {
                        s,
                        s2});
        }

        public static string SaveRelayConfirmDialogNoFileMessage(string s)
        {
            return Keys_SR.GetString("SaveRelayConfirmDialogNoFileMessage", new object[] {
                        s});
        }

        public static string SaveRelayWithFilenameToDiskBeforeUploadConfirmation(string s)
        {
            return Keys_SR.GetString("SaveRelayWithFilenameToDiskBeforeUploadConfirmation", new object[] {
                        s});
        }

        public static string SBOverv_Confirm(int i)
        {
            return Keys_SR.GetString("SBOverv_Confirm", new object[] {
                        i});
        }

        public static string SBOverv_ConfirmRemove(int i)
        {
            return Keys_SR.GetString("SBOverv_ConfirmRemove", new object[] {
                        i});
        }

        public static string SBOverv_SwapDate_TT(string s)
        {
            return Keys_SR.GetString("SBOverv_SwapDate_TT", new object[] {
                        s});
        }

        public static string SettingCompareDlg_CompareHeading(string s1, string s2)
        {
            return Keys_SR.GetString("SettingCompareDlg_CompareHeading", new object[] {
                        s1,
                        s2});
        }

        public static string SettingCompareDlg_GroupChanges(int i)
        {
            return Keys_SR.GetString("SettingCompareDlg_GroupChanges", new object[] {
                        i});
        }

        /// <summary>
        /// SettingCompareDlg_NumGroupsChanged(3, 10) passes {3, 10}. Nothing here checks that the
        /// first count is not larger than the second.
        /// </summary>
        public static string SettingCompareDlg_NumGroupsChanged(int i1, int i2)
        {
            return Keys_SR.GetString("SettingCompareDlg_NumGroupsChanged", new object[] {
                        i1,
                        i2});
        }

        public static string StateBoundary(int i, int i2)
        {
            return Keys_SR.GetString("StateBoundary", new object[] {
                        i,
                        i2});
        }

        public static string SVSetup_ErrorLD(string s)
        {
            return Keys_SR.GetString("SVSetup_ErrorLD", new object[] {
                        s});
        }

        public static string SVSetup_ErrorSuffix(string s)
        {
            return Keys_SR.GetString("SVSetup_ErrorSuffix", new object[] {
                        s});
        }

        /// <summary>
        /// SVSetup_NofM(2, 5) passes {2, 5}. No range check is made, so zero, negatives, or an i1
        /// greater than i2 are passed through as given.
        /// </summary>
        public static string SVSetup_NofM(int i1, int i2)
        {
            return Keys_SR.GetString("SVSetup_NofM", new object[] {
                        i1,
                        i2});
        }

        public static string SVSetup_QualityVals(string s, int i)
        {
            return Keys_SR.GetString("SVSetup_QualityVals", new object[] {
                        s,
                        i});
        }

        /// <summary>
        /// sType goes before sName. The TextRequired helper that follows passes only sType, under
        /// its own key.
        /// </summary>
        public static string TestPlanAndTestRenameDlg_Text(string sType, string sName)
        {
            return Keys_SR.GetString("TestPlanAndTestRenameDlg_Text", new object[] {
                        sType,
                        sName});
        }

        public static string TestPlanAndTestRenameDlg_TextRequired(string sType)
        {
            return Keys_SR.GetString("TestPlanAndTestRenameDlg_TextRequired", new object[] {
                        sType});
        }

        public static string TestPlanBuilder_BlapZone(string s, int i)
        {
            return Keys_SR.GetString("TestPlanBuilder_BlapZone", new object[] {
                        s,
                        i});
        }

        public static string TestPlansList_FullName(string s1, string s2)
        {
            return Keys_SR.GetString("TestPlansList_FullName", new object[] {
                        s1,
                        s2});
        }

        public static string TestPlanTab_DynTitle(string s)
        {
            return Keys_SR.GetString("TestPlanTab_DynTitle", new object[] {
                        s});
        }

        /// <summary>
        /// Here the int comes first and the string second, the reverse of helpers such as
        /// Report_TreeNodePlan. TestStepDetailsTab_DynTitle(4, "Trip") passes {4, "Trip"}.
        /// </summary>
        public static string TestStepDetailsTab_DynTitle(int I, string s)
        {
            return Keys_SR.GetString("TestStepDetailsTab_DynTitle", new object[] {
                        I,
                        s});
        }

        public static string TestStepHistoryTab_DynTitle(string s)
        {
            return Keys_SR.GetString("TestStepHistoryTab_DynTitle", new object[] {
                        s});
        }

        public static string TestStepResultsTab_DynTitle(string s)
        {
            return Keys_SR.GetString("TestStepResultsTab_DynTitle", new object[] {
                        s});
        }

        /// <summary>
        /// Three strings go in the order s1, s2, s3, and a new array of length three is built on
        /// every call.
        /// </summary>
        public static string TestStepsList_FullName(string s1, string s2, string s3)
        {
            return Keys_SR.GetString("TestStepsList_FullName", new object[] {
                        s1,
                        s2,
                        s3});
        }

        public static string TestStepsPnl_FormulaErrors(int i)
        {
            return Keys_SR.GetString("TestStepsPnl_FormulaErrors", new object[] {
                        i});
        }

        public static string TPlanPanel_CreatedDate(string s)
        {
            return Keys_SR.GetString("TPlanPanel_CreatedDate", new object[] {
                        s});
        }

        /// <summary>
        /// CreationDetail, ModifiedDetail and ShortDetail each pass two strings in the order s1, s2
        /// under distinct keys. Because they share a signature, a call to the wrong one still
        /// compiles, and the key is the only difference.
        /// </summary>
        public static string TPlanPanel_CreationDetail(string s1, string s2)
        {
            return Keys_SR.GetString("TPlanPanel_CreationDetail", new object[] {
                        s1,
                        s2});
        }

        public static string TPlanPanel_ModifiedDate(string s)
        {
            return Keys_SR.GetString("TPlanPanel_ModifiedDate", new object[] {
                        s});
        }

        public static string TPlanPanel_ModifiedDetail(string s1, string s2)
        {
            return Keys_SR.GetString("TPlanPanel_ModifiedDetail", new object[] {
                        s1,
                        s2});
        }

        public static string TPlanPanel_ShortDetail(string s1, string s2)
        {
            return Keys_SR.GetString("TPlanPanel_ShortDetail", new object[] {
                        s1,
                        s2});
        }

        /// <summary>
        /// The single int is the only array element. TransdOV_CharSegStart uses the same shape
        /// under a different key, so start and end numbering is decided by the caller.
        /// </summary>
        public static string TransdOV_CharSegEnd(int i)
        {
            return Keys_SR.GetString("TransdOV_CharSegEnd", new object[] {
                        i});
        }

        public static string TransdOV_CharSegStart(int i)
        {
            return Keys_SR.GetString("TransdOV_CharSegStart", new object[] {
                        i});
        }

        public static string UploadIgnored(string s)
        {
            return Keys_SR.GetString("UploadIgnored", new object[] {
                        s});
        }

        /// <summary>
        /// The four values go in the order object type, object name, user name, changed time.
        /// sChangedTime is already a string, so any date or time formatting has happened before
        /// this call.
        /// </summary>
        public static string WebConflictInfo(string sObjectType, string sObjectName, string sUserName, string sChangedTime)
        {
            return Keys_SR.GetString("WebConflictInfo", new object[] {
                        sObjectType,
                        sObjectName,
                        sUserName,
                        sChangedTime});
        }

        public static string WorkCompleteDlg_TitleWO(string s)
        {
            return Keys_SR.GetString("WorkCompleteDlg_TitleWO", new object[] {
                        s});
        }

        public static string WorkOrderDetails_UpdateFailed(object @string)
        {
            return Keys_SR.GetString("WorkOrderDetails_UpdateFailed", new object[] {
                        @string});
        }
    }
}
