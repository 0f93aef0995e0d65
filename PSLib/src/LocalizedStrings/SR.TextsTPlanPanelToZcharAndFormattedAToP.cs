/*
 * Exposes localized interface text as static members of the partial SR class, each one a thin
 * pass-through to Keys_SR.GetString. Parameterless properties hand over only a key string, while
 * the methods hand over a key followed by their own arguments in declared order, so any formatting
 * happens inside GetString rather than here. No member stores or caches anything, so every read
 * does a fresh lookup and returns whatever Keys_SR yields at that moment. There is no shared state
 * and no required call order in this code; the only coupling is that each literal key must name an
 * entry GetString can resolve.
 */
using System.Text;
using System.Resources;

namespace Obsaro.PSLib.LocalizedStrings
{
    public partial class SR
    {

        /// <summary>
        /// The key literal repeats the property name character for character. Only the literal
        /// reaches GetString, so renaming the property alone leaves the lookup unchanged, and
        /// editing the literal alone points the same property at a different entry.
        /// </summary>
        public static string TPlanPanel_Comments
        {
            // The getter has no backing field, so every read calls GetString again. A caller that
            // reads the same property inside a loop repeats the lookup on each pass, because
            // nothing here memoizes the result.
            get
            {
                return Keys_SR.GetString("TPlanPanel_Comments");
            }
        }




        /// <summary>
        /// This property and its neighbours take no input, so the returned text can vary only
        /// through Keys_SR itself, never through the caller. If the key cannot be resolved, the
        /// outcome is whatever GetString does in that case, since this getter neither catches
        /// errors nor supplies a fallback.
        /// </summary>
        public static string TPlanPanel_CorruptFile
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_CorruptFile");
            }
        }




        public static string TPlanPanel_Created
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Created");
            }
        }




        public static string TPlanPanel_Due
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Due");
            }
        }




        public static string TPlanPanel_Enabled
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Enabled");
            }
        }




        public static string TPlanPanel_Grp
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Grp");
            }
        }




        public static string TPlanPanel_Mod
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Mod");
            }
        }




        /// <summary>
        /// TPlanPanel_Mod and TPlanPanel_Modified are separate keys and separate properties.
        /// Reading one never yields the other's text, so a caller that needs the longer form must
        /// name it explicitly.
        /// </summary>
        public static string TPlanPanel_Modified
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Modified");
            }
        }




        public static string TPlanPanel_Name
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Name");
            }
        }




        public static string TPlanPanel_Num
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Num");
            }
        }




        public static string TPlanPanel_RunAny
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_RunAny");
            }
        }




        public static string TPlanPanel_RunCompliant
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_RunCompliant");
            }
        }




        public static string TPlanPanel_Title
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_Title");
            }
        }




        public static string TPlanPanel_WONum
        {
            get
            {
                return Keys_SR.GetString("TPlanPanel_WONum");
            }
        }




        /// <summary>
        /// Transd_WiredOutputs uses the prefix Transd_, while the entries that follow use TransdOv_
        /// and TransdOV_. These are distinct literal keys, and the spelling of each must be kept
        /// exactly.
        /// </summary>
        public static string Transd_WiredOutputs
        {
            get
            {
                return Keys_SR.GetString("Transd_WiredOutputs");
            }
        }




        /// <summary>
        /// The TransdOv_ entries and the TransdOV_ entries differ in casing, and their literal keys
        /// carry that same casing. Changing the case of a property name is harmless to the lookup,
        /// but changing the case inside a literal alters the key that GetString receives.
        /// </summary>
        public static string TransdOv_CharChar
        {
            get
            {
                return Keys_SR.GetString("TransdOv_CharChar");
            }
        }




        public static string TransdOv_CharInEnd
        {
            get
            {
                return Keys_SR.GetString("TransdOv_CharInEnd");
            }
        }




        public static string TransdOv_CharInStart
        {
            get
            {
                return Keys_SR.GetString("TransdOv_CharInStart");
            }
        }




        /// <summary>
        /// This is one of three properties spelled with capital OV. It sits among the lower-case Ov
        /// entries only because of its position in the list, and its key remains
        /// "TransdOV_CharOutput" as written.
        /// </summary>
        public static string TransdOV_CharOutput
        {
            get
            {
                return Keys_SR.GetString("TransdOV_CharOutput");
            }
        }




        public static string TransdOv_CharSeg
        {
            get
            {
                return Keys_SR.GetString("TransdOv_CharSeg");
            }
        }




        public static string TransdOv_CharTitle
        {
            get
            {
                return Keys_SR.GetString("TransdOv_CharTitle");
            }
        }




        public static string TransdOV_DisplayPrimary
        {
            get
            {
                return Keys_SR.GetString("TransdOV_DisplayPrimary");
            }
        }




        public static string TransdOV_ShowCtVt
        {
            get
            {
                return Keys_SR.GetString("TransdOV_ShowCtVt");
            }
        }




        /// <summary>
        /// The TransdTest_XdGrid_ properties form a set of parallel column or field captions that
        /// differ only in their key suffix. Adding another caption means adding a property here
        /// with a matching literal, because no member builds these keys from a shared prefix at run
        /// time.
        /// </summary>
        public static string TransdTest_XdGrid_AnalogOut
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_AnalogOut");
            }
        }




        public static string TransdTest_XdGrid_DigType
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_DigType");
            }
        }




        public static string TransdTest_XdGrid_Irange
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_Irange");
            }
        }




        public static string TransdTest_XdGrid_Max
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_Max");
            }
        }




        public static string TransdTest_XdGrid_Min
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_Min");
            }
        }




        public static string TransdTest_XdGrid_RespTime
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_RespTime");
            }
        }




        public static string TransdTest_XdGrid_ScaleF
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_ScaleF");
            }
        }




        public static string TransdTest_XdGrid_ScUnits
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_ScUnits");
            }
        }




        public static string TransdTest_XdGrid_Settle
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_Settle");
            }
        }




        public static string TransdTest_XdGrid_Title
        {
            get
            {
                return Keys_SR.GetString("TransdTest_XdGrid_Title");
            }
        }




        /// <summary>
        /// Transducer_OuterTabHint and TransOuterTab_Hint are two different keys with similar
        /// names. Each property returns only its own entry, so merging them would require changing
        /// every caller that reads either one.
        /// </summary>
        public static string Transducer_OuterTabHint
        {
            get
            {
                return Keys_SR.GetString("Transducer_OuterTabHint");
            }
        }




        public static string TransducerTab_Overview
        {
            get
            {
                return Keys_SR.GetString("TransducerTab_Overview");
            }
        }




        public static string TransOuterTab_Hint
        {
            get
            {
                return Keys_SR.GetString("TransOuterTab_Hint");
            }
        }




        /// <summary>
        /// The TransTab_ properties follow the same one-key-per-property pattern. None of them
        /// reads another, so their values are independent and can be localized separately.
        /// </summary>
        public static string TransTab_Comtrade
        {
            get
            {
                return Keys_SR.GetString("TransTab_Comtrade");
            }
        }




        public static string TransTab_States
        {
            get
            {
                return Keys_SR.GetString("TransTab_States");
            }
        }




        public static string TransTab_Swing
        {
            get
            {
                return Keys_SR.GetString("TransTab_Swing");
            }
        }




        public static string TransTab_Tgf
        {
            get
            {
                return Keys_SR.GetString("TransTab_Tgf");
            }
        }




        public static string TransTab_Tlm
        {
            get
            {
                return Keys_SR.GetString("TransTab_Tlm");
            }
        }




        public static string TransTab_Txm
        {
            get
            {
                return Keys_SR.GetString("TransTab_Txm");
            }
        }



        public static string TransTab_WavGen
        {
            get
            {
                return Keys_SR.GetString("TransTab_WavGen");
            }
        }




        /// <summary>
        /// The TransTestParm_ properties return captions only. Any numeric parameter they label is
        /// handled elsewhere, since nothing in these getters parses or validates values.
        /// </summary>
        public static string TransTestParm_ActionSource
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_ActionSource");
            }
        }




        public static string TransTestParm_FixedSource
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_FixedSource");
            }
        }




        public static string TransTestParm_LeadLag
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_LeadLag");
            }
        }




        public static string TransTestParm_MaxDuration
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_MaxDuration");
            }
        }




        public static string TransTestParm_PhAngle
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_PhAngle");
            }
        }




        public static string TransTestParm_PowerFactor
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_PowerFactor");
            }
        }




        public static string TransTestParm_Recalc
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_Recalc");
            }
        }




        public static string TransTestParm_Sampling
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_Sampling");
            }
        }




        public static string TransTestParm_SettleTime
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_SettleTime");
            }
        }




        public static string TransTestParm_SkipPulses
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_SkipPulses");
            }
        }




        public static string TransTestParm_SourceTypes
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_SourceTypes");
            }
        }




        public static string TransTestParm_TestPulses
        {
            get
            {
                return Keys_SR.GetString("TransTestParm_TestPulses");
            }
        }




        /// <summary>
        /// The UnitPrefs_ entries are plain labels with no arguments. The text a user sees here
        /// changes only with the entry Keys_SR resolves, not with any current preference value,
        /// because none is passed in.
        /// </summary>
        public static string UnitPrefs_CustomFreq
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_CustomFreq");
            }
        }




        public static string UnitPrefs_NumCurrSources
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_NumCurrSources");
            }
        }




        public static string UnitPrefs_PhaseNaming
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_PhaseNaming");
            }
        }




        public static string UnitPrefs_PhaseRotation
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_PhaseRotation");
            }
        }




        public static string UnitPrefs_PowerSystemDflts
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_PowerSystemDflts");
            }
        }




        public static string UnitPrefs_SysRefFreq
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_SysRefFreq");
            }
        }




        public static string UnitPrefs_Time
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_Time");
            }
        }




        public static string UnitPrefs_UnitsOfMeasure
        {
            get
            {
                return Keys_SR.GetString("UnitPrefs_UnitsOfMeasure");
            }
        }




        /// <summary>
        /// User_HasNoPermission returns fixed text and takes no user or permission name. A message
        /// that must include such a name would need a new method with a parameter, in the style of
        /// the methods further down.
        /// </summary>
        public static string User_HasNoPermission
        {
            get
            {
                return Keys_SR.GetString("User_HasNoPermission");
            }
        }




        public static string VChar_Hint
        {
            get
            {
                return Keys_SR.GetString("VChar_Hint");
            }
        }




        /// <summary>
        /// The ViewWO_ properties include three status texts, ViewWO_StatusNeverDL, ViewWO_StatusOK
        /// and ViewWO_StatusOutofdate. The caller chooses which one to read, because no member here
        /// maps a status value to a key.
        /// </summary>
        public static string ViewWO_ID
        {
            get
            {
                return Keys_SR.GetString("ViewWO_ID");
            }
        }




        public static string ViewWO_RelayDLDate
        {
            get
            {
                return Keys_SR.GetString("ViewWO_RelayDLDate");
            }
        }




        public static string ViewWO_RelayDLStatus
        {
            get
            {
                return Keys_SR.GetString("ViewWO_RelayDLStatus");
            }
        }




        public static string ViewWO_RelayTitle
        {
            get
            {
                return Keys_SR.GetString("ViewWO_RelayTitle");
            }
        }




        public static string ViewWO_StatusNeverDL
        {
            get
            {
                return Keys_SR.GetString("ViewWO_StatusNeverDL");
            }
        }




        public static string ViewWO_StatusOK
        {
            get
            {
                return Keys_SR.GetString("ViewWO_StatusOK");
            }
        }




        public static string ViewWO_StatusOutofdate
        {
            get
            {
                return Keys_SR.GetString("ViewWO_StatusOutofdate");
            }
        }




        public static string ViewWO_Title
        {
            get
            {
                return Keys_SR.GetString("ViewWO_Title");
            }
        }




        public static string VoltageUnits
        {
            get
            {
                return Keys_SR.GetString("VoltageUnits");
            }
        }




        public static string VpHz_Hint
        {
            get
            {
                return Keys_SR.GetString("VpHz_Hint");
            }
        }




        /// <summary>
        /// Warning has a bare key with no prefix, unlike most entries in this list. Its literal is
        /// just "Warning", and that exact string is what reaches GetString.
        /// </summary>
        public static string Warning
        {
            get
            {
                return Keys_SR.GetString("Warning");
            }
        }




        /// <summary>
        /// WarningDeleteResults joins its words without an underscore, and its literal key matches
        /// that spelling exactly.
        /// </summary>
        public static string WarningDeleteResults
        {
            get
            {
                return Keys_SR.GetString("WarningDeleteResults");
            }
        }




        public static string WhereAmI_Goto
        {
            get
            {
                return Keys_SR.GetString("WhereAmI_Goto");
            }
        }




        public static string WhereAmI_Title
        {
            get
            {
                return Keys_SR.GetString("WhereAmI_Title");
            }
        }




        /// <summary>
        /// The WiredOutput_ properties are independent captions. Reading one never triggers a
        /// lookup of the others, so their order in this list has no effect at run time.
        /// </summary>
        public static string WiredOutput_Channel
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_Channel");
            }
        }




        public static string WiredOutput_ComtradeChnl
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_ComtradeChnl");
            }
        }




        public static string WiredOutput_Enable
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_Enable");
            }
        }




        public static string WiredOutput_Invert
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_Invert");
            }
        }




        public static string WiredOutput_Label
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_Label");
            }
        }




        public static string WiredOutput_Setup
        {
            get
            {
                return Keys_SR.GetString("WiredOutput_Setup");
            }
        }




        /// <summary>
        /// The WizNav_ entries end in _TT, and so do some methods such as
        /// PrefGen_AutosaveFolder_TT. That suffix is part of the literal key and must be kept when
        /// copying an entry.
        /// </summary>
        public static string WizNav_Finish_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_Finish_TT");
            }
        }




        public static string WizNav_NextSection_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_NextSection_TT");
            }
        }




        public static string WizNav_OpenFile_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_OpenFile_TT");
            }
        }




        public static string WizNav_SaveFile_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_SaveFile_TT");
            }
        }




        public static string WizNav_Start_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_Start_TT");
            }
        }




        public static string WizNav_StartSection_TT
        {
            get
            {
                return Keys_SR.GetString("WizNav_StartSection_TT");
            }
        }




        /// <summary>
        /// WOItem_NotFound takes no argument, so it cannot name the item that was not found. The
        /// text is fixed apart from localization.
        /// </summary>
        public static string WOItem_NotFound
        {
            get
            {
                return Keys_SR.GetString("WOItem_NotFound");
            }
        }




        /// <summary>
        /// The WorkCompleteDlg_ properties are separate messages. Choosing between RequireScopeMsg,
        /// RequireWOMsg and TitleNoWO is the caller's job, since these getters apply no condition.
        /// </summary>
        public static string WorkCompleteDlg_RequireScopeMsg
        {
            get
            {
                return Keys_SR.GetString("WorkCompleteDlg_RequireScopeMsg");
            }
        }




        public static string WorkCompleteDlg_RequireWOMsg
        {
            get
            {
                return Keys_SR.GetString("WorkCompleteDlg_RequireWOMsg");
            }
        }




        public static string WorkCompleteDlg_TitleNoWO
        {
            get
            {
                return Keys_SR.GetString("WorkCompleteDlg_TitleNoWO");
            }
        }




        /// <summary>
        /// WorkOrderDetails_DeleteFailed returns fixed text without any detail of the failure. Any
        /// error information must be shown by the caller alongside it.
        /// </summary>
        public static string WorkOrderDetails_DeleteFailed
        {
            get
            {
                return Keys_SR.GetString("WorkOrderDetails_DeleteFailed");
            }
        }




        public static string WorkOrderNotificationSource
        {
            get
            {
                return Keys_SR.GetString("WorkOrderNotificationSource");
            }
        }




        /// <summary>
        /// The Worksheet_ group includes Worksheet_Worksheet, whose key repeats the prefix. That is
        /// still one literal, "Worksheet_Worksheet", looked up as is.
        /// </summary>
        public static string Worksheet_Comments
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Comments");
            }
        }




        public static string Worksheet_CurrVal
        {
            get
            {
                return Keys_SR.GetString("Worksheet_CurrVal");
            }
        }




        public static string Worksheet_Device
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Device");
            }
        }




        public static string Worksheet_Formula
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Formula");
            }
        }




        public static string Worksheet_Label
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Label");
            }
        }




        public static string Worksheet_Plan
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Plan");
            }
        }




        public static string Worksheet_Relay
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Relay");
            }
        }




        public static string Worksheet_Test
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Test");
            }
        }




        public static string Worksheet_Worksheet
        {
            get
            {
                return Keys_SR.GetString("Worksheet_Worksheet");
            }
        }




        /// <summary>
        /// The WOSummary_ properties, like the other properties in this file, read nothing from a
        /// work order; they return only captions.
        /// </summary>
        public static string WOSummary_Active
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Active");
            }
        }




        public static string WOSummary_Assigned
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Assigned");
            }
        }




        public static string WOSummary_Created
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Created");
            }
        }




        public static string WOSummary_Desc
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Desc");
            }
        }




        public static string WOSummary_Download_TT
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Download_TT");
            }
        }




        public static string WOSummary_Drill_TT
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Drill_TT");
            }
        }




        public static string WOSummary_Due
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Due");
            }
        }




        public static string WOSummary_ID
        {
            get
            {
                return Keys_SR.GetString("WOSummary_ID");
            }
        }




        public static string WOSummary_Memo
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Memo");
            }
        }




        public static string WOSummary_Reason
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Reason");
            }
        }




        public static string WOSummary_Status
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Status");
            }
        }




        public static string WOSummary_Title
        {
            get
            {
                return Keys_SR.GetString("WOSummary_Title");
            }
        }




        /// <summary>
        /// The WOTasks_ entries follow the same single-key getter pattern. WOTasks_LRun and
        /// WOTasks_LastAction are distinct keys, each returned only by its own property.
        /// </summary>
        public static string WOTasks_Action
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Action");
            }
        }




        public static string WOTasks_By
        {
            get
            {
                return Keys_SR.GetString("WOTasks_By");
            }
        }




        public static string WOTasks_Comment
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Comment");
            }
        }



        /// <summary>
        /// WOTasks_Company sits in the same group with the same pattern, and its key matches the
        /// property name.
        /// </summary>
        public static string WOTasks_Company
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Company");
            }
        }




        public static string WOTasks_Date
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Date");
            }
        }




        public static string WOTasks_Division
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Division");
            }
        }




        public static string WOTasks_LastAction
        {
            get
            {
                return Keys_SR.GetString("WOTasks_LastAction");
            }
        }




        public static string WOTasks_Location
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Location");
            }
        }




        public static string WOTasks_LRun
        {
            get
            {
                return Keys_SR.GetString("WOTasks_LRun");
            }
        }




        public static string WOTasks_Plan
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Plan");
            }
        }




        public static string WOTasks_Relay
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Relay");
            }
        }




        public static string WOTasks_Station
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Station");
            }
        }




        public static string WOTasks_Status
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Status");
            }
        }




        public static string WOTasks_Title
        {
            get
            {
                return Keys_SR.GetString("WOTasks_Title");
            }
        }



        /// <summary>
        /// XRIOSettingsImport_Invalid and XRIOSettingsImport_UnkMfr return fixed messages. Neither
        /// accepts a file name or manufacturer, so callers add any such detail themselves.
        /// </summary>
        public static string XRIOSettingsImport_Invalid
        {
            get
            {
                return Keys_SR.GetString("XRIOSettingsImport_Invalid");
            }
        }




        public static string XRIOSettingsImport_UnkMfr
        {
            get
            {
                return Keys_SR.GetString("XRIOSettingsImport_UnkMfr");
            }
        }




        /// <summary>
        /// Zchar_Hint is the last property in this part. The members after it are methods, because
        /// their text needs caller-supplied values.
        /// </summary>
        public static string Zchar_Hint
        {
            get
            {
                return Keys_SR.GetString("Zchar_Hint");
            }
        }




        /// <summary>
        /// From here on each member is a method that forwards its arguments after the key, in the
        /// order they are declared. For example, AddWOItems_Title("A") calls
        /// GetString("AddWOItems_Title", "A"). Placing the values in the resulting text is left to
        /// GetString.
        /// </summary>
        public static string AddWOItems_Title(string s)
        {
            return Keys_SR.GetString("AddWOItems_Title", s);
        }

        /// <summary>
        /// A null s is passed straight on, because this method adds no check. The outcome is
        /// therefore whatever GetString does with a null argument, and the same holds for every
        /// method below.
        /// </summary>
        public static string AdminCateg_Exists(string s)
        {
            return Keys_SR.GetString("AdminCateg_Exists", s);
        }

        public static string Attach_ConfirmFileOverwrite(string s)
        {
            return Keys_SR.GetString("Attach_ConfirmFileOverwrite", s);
        }

        public static string AttachedDocPnl_Path_TT(string s)
        {
            return Keys_SR.GetString("AttachedDocPnl_Path_TT", s);
        }

        public static string AutomationTab_RelayBinding(string s)
        {
            return Keys_SR.GetString("AutomationTab_RelayBinding", s);
        }

        public static string AutomationTab_TestBinding(string s)
        {
            return Keys_SR.GetString("AutomationTab_TestBinding", s);
        }

        public static string AutomationTab_TestPlanBinding(string s)
        {
            return Keys_SR.GetString("AutomationTab_TestPlanBinding", s);
        }

        /// <summary>
        /// The int comes before the string and is forwarded in that position.
        /// AutorunPausedDlg_Info(2, "x") calls GetString("AutorunPausedDlg_Info", 2, "x"), so
        /// swapping the parameters would swap where the two values land.
        /// </summary>
        public static string AutorunPausedDlg_Info(int I, string s)
        {
            return Keys_SR.GetString("AutorunPausedDlg_Info", I, s);
        }

        public static string BindingTestResult(string s)
        {
            return Keys_SR.GetString("BindingTestResult", s);
        }

        public static string BindingTestReturn(string s)
        {
            return Keys_SR.GetString("BindingTestReturn", s);
        }

        public static string BulkColChange_Progress(string s)
        {
            return Keys_SR.GetString("BulkColChange_Progress", s);
        }

        /// <summary>
        /// i is forwarded unchanged. Zero and negative counts reach GetString as given, since
        /// nothing here clamps the value or picks a different key for them.
        /// </summary>
        public static string BulkColChange_Title(int i)
        {
            return Keys_SR.GetString("BulkColChange_Title", i);
        }

        public static string BulkPwColChange_Progress(string s)
        {
            return Keys_SR.GetString("BulkPwColChange_Progress", s);
        }

        /// <summary>
        /// The two ints go on in declared order. BulkPwColChange_Status(3, 10) passes 3 and then
        /// 10, and nothing checks that the first value is at most the second.
        /// </summary>
        public static string BulkPwColChange_Status(int i, int i2)
        {
            return Keys_SR.GetString("BulkPwColChange_Status", i, i2);
        }

        /// <summary>
        /// Both strings are forwarded in the order s, s2. Callers must supply them in that order,
        /// because the compiler cannot catch two string arguments passed the wrong way round.
        /// </summary>
        public static string CharEdit_Editing(string s, string s2)
        {
            return Keys_SR.GetString("CharEdit_Editing", s, s2);
        }

        public static string CharEdit_Limits_Plot(int i)
        {
            return Keys_SR.GetString("CharEdit_Limits_Plot", i);
        }

        public static string CharEdit_MoveCopyLockedChar(string s, string s2)
        {
            return Keys_SR.GetString("CharEdit_MoveCopyLockedChar", s, s2);
        }

        public static string CharEdit_MoveCopyOverwriteChar(string s, string s2)
        {
            return Keys_SR.GetString("CharEdit_MoveCopyOverwriteChar", s, s2);
        }

        public static string CharEqyDlg_DelInUse(string s)
        {
            return Keys_SR.GetString("CharEqyDlg_DelInUse", s);
        }

        public static string ChooseEqn_Title(string s)
        {
            return Keys_SR.GetString("ChooseEqn_Title", s);
        }

        public static string CPTestOV_RangeInfo(string s)
        {
            return Keys_SR.GetString("CPTestOV_RangeInfo", s);
        }

        public static string CreateWO_Exists(string s)
        {
            return Keys_SR.GetString("CreateWO_Exists", s);
        }

        /// <summary>
        /// The method name and its key are both spelled CreatWO_Msg. Because the key is a literal,
        /// correcting the spelling of the method name alone would not change what is looked up.
        /// </summary>
        public static string CreatWO_Msg(string s, string s2)
        {
            return Keys_SR.GetString("CreatWO_Msg", s, s2);
        }

        public static string DeviceFunc_ElementGridTitle(string s)
        {
            return Keys_SR.GetString("DeviceFunc_ElementGridTitle", s);
        }

        public static string DeviceFunc_NewTimeElementRoot(string s)
        {
            return Keys_SR.GetString("DeviceFunc_NewTimeElementRoot", s);
        }

        public static string DeviceFunc_ParamsGridTitleGeneral(string s)
        {
            return Keys_SR.GetString("DeviceFunc_ParamsGridTitleGeneral", s);
        }

        public static string DeviceFunc_ParamsGridTitleOther(string s)
        {
            return Keys_SR.GetString("DeviceFunc_ParamsGridTitleOther", s);
        }

        /// <summary>
        /// ix is passed as received. Any shift between a zero-based and a one-based number must
        /// happen before the call, because none happens here; DeviceFunc_SegmentGridTitle(0)
        /// forwards 0.
        /// </summary>
        public static string DeviceFunc_SegmentGridTitle(int ix)
        {
            return Keys_SR.GetString("DeviceFunc_SegmentGridTitle", ix);
        }

        public static string DeviceFunct_NoFaults(string s)
        {
            return Keys_SR.GetString("DeviceFunct_NoFaults", s);
        }

        /// <summary>
        /// The parameter named s is an int, and it is forwarded as that int without any conversion
        /// in this method.
        /// </summary>
        public static string DeviceParmPnl_SettingsGroup(int s)
        {
            return Keys_SR.GetString("DeviceParmPnl_SettingsGroup", s);
        }

        public static string DeviceTab_DynTitle(string s)
        {
            return Keys_SR.GetString("DeviceTab_DynTitle", s);
        }

        public static string Dispatcher_BackupFailed(string s, string s2)
        {
            return Keys_SR.GetString("Dispatcher_BackupFailed", s, s2);
        }

        public static string Dispatcher_BkupPath(string s)
        {
            return Keys_SR.GetString("Dispatcher_BkupPath", s);
        }

        public static string Dispatcher_FailedAutosave(string s)
        {
            return Keys_SR.GetString("Dispatcher_FailedAutosave", s);
        }

        public static string Dispatcher_FailedAutosaveErrMsg(string s, string s2)
        {
            return Keys_SR.GetString("Dispatcher_FailedAutosaveErrMsg", s, s2);
        }

        public static string Dispatcher_FailedClone(string s)
        {
            return Keys_SR.GetString("Dispatcher_FailedClone", s);
        }

        public static string Dispatcher_FailedSave(string s)
        {
            return Keys_SR.GetString("Dispatcher_FailedSave", s);
        }

        public static string Dispatcher_FileMovedorDeletedError(string s)
        {
            return Keys_SR.GetString("Dispatcher_FileMovedorDeletedError", s);
        }

        public static string Dispatcher_LongBkup(string s)
        {
            return Keys_SR.GetString("Dispatcher_LongBkup", s);
        }

        public static string Dispatcher_RelayDownloadFailed(string s)
        {
            return Keys_SR.GetString("Dispatcher_RelayDownloadFailed", s);
        }

        public static string Dispatcher_RelayDownloadOK(int i)
        {
            return Keys_SR.GetString("Dispatcher_RelayDownloadOK", i);
        }

        public static string DownloadVersion_Item(string s)
        {
            return Keys_SR.GetString("DownloadVersion_Item", s);
        }

        /// <summary>
        /// The second parameter is typed object, so any value, including null, is accepted and
        /// passed on. How it turns into text depends entirely on GetString.
        /// </summary>
        public static string EProtectionWebError_ClientNeedsToUpgradeToUseServices(string sBackCompatibleServerVersion, object sExpectedServerVersion)
        {
            return Keys_SR.GetString("EProtectionWebError_ClientNeedsToUpgradeToUseServices", sBackCompatibleServerVersion, sExpectedServerVersion);
        }

        public static string EProtectionWebError_ServerTooOld(string sCurrentServerVersion, string sMinServerVersion)
        {
            return Keys_SR.GetString("EProtectionWebError_ServerTooOld", sCurrentServerVersion, sMinServerVersion);
        }

        public static string EventBindingsTree_Root(string s)
        {
            return Keys_SR.GetString("EventBindingsTree_Root", s);
        }

        public static string FamilyPanel_Confirm(object @string, int i)
        {
            return Keys_SR.GetString("FamilyPanel_Confirm", @string, i);
        }

        public static string FWAdmin_DeleteError(string s)
        {
            return Keys_SR.GetString("FWAdmin_DeleteError", s);
        }

        public static string FWAdmin_DownloadError(string s)
        {
            return Keys_SR.GetString("FWAdmin_DownloadError", s);
        }

        public static string FWAdmin_ListError(string s)
        {
            return Keys_SR.GetString("FWAdmin_ListError", s);
        }

        public static string FWAdmin_UploadError(string s)
        {
            return Keys_SR.GetString("FWAdmin_UploadError", s);
        }

        /// <summary>
        /// The two doubles are forwarded unrounded after the int. Any limit on decimal places has
        /// to come from GetString or its entry, since this method does no formatting.
        /// </summary>
        public static string HarmonicResult_Item(int i, double d, double d2)
        {
            return Keys_SR.GetString("HarmonicResult_Item", i, d, d2);
        }

        public static string HistoryPanel_Characteristic(string s1)
        {
            return Keys_SR.GetString("HistoryPanel_Characteristic", s1);
        }

        /// <summary>
        /// f is passed before c. Callers naming both values must keep that order, because the
        /// method passes them on positionally.
        /// </summary>
        public static string LockedCharacteristicMsg(string f, string c)
        {
            return Keys_SR.GetString("LockedCharacteristicMsg", f, c);
        }

        public static string MainForm_ConfirmDelete(string s)
        {
            return Keys_SR.GetString("MainForm_ConfirmDelete", s);
        }

        public static string NotifyConflictDlg_body(string s)
        {
            return Keys_SR.GetString("NotifyConflictDlg_body", s);
        }

        public static string PBStates_Footnote1(int i)
        {
            return Keys_SR.GetString("PBStates_Footnote1", i);
        }

        public static string PBStates_Footnote2(string s)
        {
            return Keys_SR.GetString("PBStates_Footnote2", s);
        }

        public static string PdfPanel_LoadFail(string s1, string s2)
        {
            return Keys_SR.GetString("PdfPanel_LoadFail", s1, s2);
        }

        public static string PmuParamGrid_TableTitle(string s)
        {
            return Keys_SR.GetString("PmuParamGrid_TableTitle", s);
        }

        public static string PrefGen_AutosaveFolder_TT(string s)
        {
            return Keys_SR.GetString("PrefGen_AutosaveFolder_TT", s);
        }

        public static string ProtectionWeb_ConnectedAs(string s)
        {
            return Keys_SR.GetString("ProtectionWeb_ConnectedAs", s);
        }

        public static string ProtectionWeb_nDevices(int i)
        {
            return Keys_SR.GetString("ProtectionWeb_nDevices", i);
        }

        public static string ProtectionWeb_UploadPath(string s)
        {
            return Keys_SR.GetString("ProtectionWeb_UploadPath", s);
        }

        /// <summary>
        /// All three strings are forwarded in the order s1, s2, s3. ProtSuite_LoadNewLib("a", "b",
        /// "c") calls GetString("ProtSuite_LoadNewLib", "a", "b", "c").
        /// </summary>
        public static string ProtSuite_LoadNewLib(string s1, string s2, string s3)
        {
            return Keys_SR.GetString("ProtSuite_LoadNewLib", s1, s2, s3);
        }

        /// <summary>
        /// This method forwards four values, one string and three typed object. It has the widest
        /// argument list in this part, and each value goes on in the order declared.
        /// </summary>
        public static string PSDispatcher_BindingEventMsg(string s1, object s2, object s3, object s4)
        {
            return Keys_SR.GetString("PSDispatcher_BindingEventMsg", s1, s2, s3, s4);
        }

        public static string PsxFileTools_RelayFileUpdateToolTip(string sVer)
        {
            return Keys_SR.GetString("PsxFileTools_RelayFileUpdateToolTip", sVer);
        }

        public static string PWebBulkUpload_Error(string s)
        {
            return Keys_SR.GetString("PWebBulkUpload_Error", s);
        }

        public static string PWebBulkUpload_Nconflicts(int i)
        {
            return Keys_SR.GetString("PWebBulkUpload_Nconflicts", i);
        }

        public static string PWebBulkUpload_NofM(int I, int i2)
        {
            return Keys_SR.GetString("PWebBulkUpload_NofM", I, i2);
        }

        public static string PWebProgr_ErrorItem(string s1, string s2)
        {
            return Keys_SR.GetString("PWebProgr_ErrorItem", s1, s2);
        }

        /// <summary>
        /// The arguments are mixed: an int, an object, then a string, all forwarded in that order.
        /// Since i2 is object, a caller can pass a non-numeric value without a compile error.
        /// </summary>
        public static string PWebProgr_FileNofM(int i1, object i2, string s)
        {
            return Keys_SR.GetString("PWebProgr_FileNofM", i1, i2, s);
        }

        public static string PWebProgr_NoExists(string s)
        {
            return Keys_SR.GetString("PWebProgr_NoExists", s);
        }

        /// <summary>
        /// The two ints are passed through unchanged, with i1 first.
        /// </summary>
        public static string PWebProgr_Stat(int i1, int i2)
        {
            return Keys_SR.GetString("PWebProgr_Stat", i1, i2);
        }

        public static string PWebToolPnl_Done(int I, int i2)
        {
            return Keys_SR.GetString("PWebToolPnl_Done", I, i2);
        }

        public static string PWebToolPnl_Err(string s, string s2)
        {
            return Keys_SR.GetString("PWebToolPnl_Err", s, s2);
        }

        public static string PWebToolPnl_FullPath(string s)
        {
            return Keys_SR.GetString("PWebToolPnl_FullPath", s);
        }

        /// <summary>
        /// PWebToolPnl_Stats takes the same two-int shape as PWebProgr_Stat but uses its own key,
        /// so the two can be localized differently.
        /// </summary>
        public static string PWebToolPnl_Stats(int i1, int i2)
        {
            return Keys_SR.GetString("PWebToolPnl_Stats", i1, i2);
        }

        public static string PWebToolPnl_Uploading(string s)
        {
            return Keys_SR.GetString("PWebToolPnl_Uploading", s);
        }

        /// <summary>
        /// A zero count is forwarded like any other value. Whether the text reads well for zero
        /// depends on the entry, not on this method.
        /// </summary>
        public static string PWebTree_Fail(int i)
        {
            return Keys_SR.GetString("PWebTree_Fail", i);
        }

        public static string PWebTree_MoveCount(int i)
        {
            return Keys_SR.GetString("PWebTree_MoveCount", i);
        }

        public static string PWebUserInfo_ConfDel(string s)
        {
            return Keys_SR.GetString("PWebUserInfo_ConfDel", s);
        }

        public static string PWebUserInfo_PermTitle(string s)
        {
            return Keys_SR.GetString("PWebUserInfo_PermTitle", s);
        }

        /// <summary>
        /// This is the last member of this part and follows the same single-string pass-through
        /// pattern.
        /// </summary>
        public static string PWebWizardPlan_ReadFail(string s)
        {
            return Keys_SR.GetString("PWebWizardPlan_ReadFail", s);
        }
    }
}
