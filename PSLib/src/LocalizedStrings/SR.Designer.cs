namespace Obsaro.PSLib.LocalizedStrings
{
    using System.Resources;

    public partial class SR
    {
        public static string CPIO_Condition => Keys_SR.GetString("CPIO_Condition");

        public static string CPIO_ID => Keys_SR.GetString("CPIO_ID");

        public static string CPIO_Inputs => Keys_SR.GetString("CPIO_Inputs");

        public static string CPIO_Invert => Keys_SR.GetString("CPIO_Invert");

        public static string CPIO_Label => Keys_SR.GetString("CPIO_Label");

        public static string CPIO_Outputs => Keys_SR.GetString("CPIO_Outputs");

        public static string CPIO_Title => Keys_SR.GetString("CPIO_Title");

        public static string CPIO_Type => Keys_SR.GetString("CPIO_Type");
        
        public static string CPMenu_AddExpression => Keys_SR.GetString("CPMenu_AddExpression");

        public static string CPMenu_AddSimple => Keys_SR.GetString("CPMenu_AddSimple");

        public static string CPMenu_Expression => Keys_SR.GetString("CPMenu_Expression");

        public static string CPMenu_Simple => Keys_SR.GetString("CPMenu_Simple");
        
        public static string CPMenu_SourceEvent => Keys_SR.GetString("CPMenu_SourceEvent");
        
        public static string CPMenu_Triggers => Keys_SR.GetString("CPMenu_Triggers");

        public static string CPStepPanel_CombinedIO => Keys_SR.GetString("CPStepPanel_CombinedIO");

        public static string CPStepPanel_Metering => Keys_SR.GetString("CPStepPanel_Metering");

        public static string CPStepPanel_Overview => Keys_SR.GetString("CPStepPanel_Overview");

        public static string CPStepPanel_SymmCalc => Keys_SR.GetString("CPStepPanel_SymmCalc");

        public static string CPTest_MeteringGrid_AnalogOut => Keys_SR.GetString("CPTest_MeteringGrid_AnalogOut");

        public static string CPTest_MeteringGrid_DigType => Keys_SR.GetString("CPTest_MeteringGrid_DigType");

        public static string CPTest_MeteringGrid_Irange => Keys_SR.GetString("CPTest_MeteringGrid_Irange");

        public static string CPTest_MeteringGrid_Max => Keys_SR.GetString("CPTest_MeteringGrid_Max");

        public static string CPTest_MeteringGrid_MeterType => Keys_SR.GetString("CPTest_MeteringGrid_MeterType");

        public static string CPTest_MeteringGrid_Min => Keys_SR.GetString("CPTest_MeteringGrid_Min");

        public static string CPTest_MeteringGrid_Samplinc => Keys_SR.GetString("CPTest_MeteringGrid_Samplinc");

        public static string CPTest_MeteringGrid_ScaleF => Keys_SR.GetString("CPTest_MeteringGrid_ScaleF");

        public static string CPTest_MeteringGrid_ScUnits => Keys_SR.GetString("CPTest_MeteringGrid_ScUnits");

        public static string CPTest_MeteringGrid_TestType => Keys_SR.GetString("CPTest_MeteringGrid_TestType");

        public static string CPTest_MeteringGrid_Title => Keys_SR.GetString("CPTest_MeteringGrid_Title");

        public static string CPTestOv_AmplitudeError => Keys_SR.GetString("CPTestOv_AmplitudeError");

        public static string CPTestOv_ApplyTo => Keys_SR.GetString("CPTestOv_ApplyTo");

        public static string CPTestOv_ChkReset => Keys_SR.GetString("CPTestOv_ChkReset");

        public static string CPTestOv_ChkRunning => Keys_SR.GetString("CPTestOv_ChkRunning");

        public static string CPTestOv_ChkStopped => Keys_SR.GetString("CPTestOv_ChkStopped");

        public static string CPTestOV_Coarse => Keys_SR.GetString("CPTestOV_Coarse");

        public static string CPTestOv_Conn => Keys_SR.GetString("CPTestOv_Conn");

        public static string CPTestOv_ContRamp => Keys_SR.GetString("CPTestOv_ContRamp");

        public static string CPTestOv_CPTitle => Keys_SR.GetString("CPTestOv_CPTitle");

        public static string CPTestOv_Enabled => Keys_SR.GetString("CPTestOv_Enabled");

        public static string CPTestOv_Fine => Keys_SR.GetString("CPTestOv_Fine");

        public static string CPTestOv_GrpIOTitle => Keys_SR.GetString("CPTestOv_GrpIOTitle");

        public static string CPTestOv_Manual => Keys_SR.GetString("CPTestOv_Manual");

        public static string CPTestOv_MeasInput => Keys_SR.GetString("CPTestOv_MeasInput");

        public static string CPTestOv_MeasOut => Keys_SR.GetString("CPTestOv_MeasOut");

        public static string CPTestOv_Metering => Keys_SR.GetString("CPTestOv_Metering");

        public static string CPTestOv_OutDisabled => Keys_SR.GetString("CPTestOv_OutDisabled");

        public static string CPTestOv_PulseDuration => Keys_SR.GetString("CPTestOv_PulseDuration");

        public static string CPTestOv_Ramp => Keys_SR.GetString("CPTestOv_Ramp");

        public static string CPTestOv_Rate => Keys_SR.GetString("CPTestOv_Rate");

        public static string CPTestOv_Raw => Keys_SR.GetString("CPTestOv_Raw");

        public static string CPTestOv_SingleStep => Keys_SR.GetString("CPTestOv_SingleStep");

        public static string CPTestOv_Step => Keys_SR.GetString("CPTestOv_Step");

        public static string CPTestOv_StepRampPulseTitle => Keys_SR.GetString("CPTestOv_StepRampPulseTitle");

        public static string CPTestOv_StopOnSense => Keys_SR.GetString("CPTestOv_StopOnSense");

        public static string CPTestOv_TargInput => Keys_SR.GetString("CPTestOv_TargInput");

        public static string CPTestOv_TimerStatus => Keys_SR.GetString("CPTestOv_TimerStatus");

        public static string CPTestOv_TimerValues => Keys_SR.GetString("CPTestOv_TimerValues");

        public static string CPTimers_Condition => Keys_SR.GetString("CPTimers_Condition");

        public static string CPTimers_Src => Keys_SR.GetString("CPTimers_Src");

        public static string CPTimers_Start => Keys_SR.GetString("CPTimers_Start");

        public static string CPTimers_Stop => Keys_SR.GetString("CPTimers_Stop");

        public static string CPTrig_Condition => Keys_SR.GetString("CPTrig_Condition");

        public static string CPTrig_Exp => Keys_SR.GetString("CPTrig_Exp");

        public static string CPTrig_Input => Keys_SR.GetString("CPTrig_Input");

        public static string CPTrig_Invert => Keys_SR.GetString("CPTrig_Invert");

        public static string CPTrig_Lbl => Keys_SR.GetString("CPTrig_Lbl");

        public static string CPTrig_Title => Keys_SR.GetString("CPTrig_Title");

        public static string CPTrig_Trig => Keys_SR.GetString("CPTrig_Trig");

        public static string CreatWO_Assign => Keys_SR.GetString("CreatWO_Assign");

        public static string CreatWO_Comments => Keys_SR.GetString("CreatWO_Comments");

        public static string CreatWO_Desc => Keys_SR.GetString("CreatWO_Desc");

        public static string CreatWO_Due => Keys_SR.GetString("CreatWO_Due");

        public static string CreatWO_Error => Keys_SR.GetString("CreatWO_Error");

        public static string CreatWO_Failed => Keys_SR.GetString("CreatWO_Failed");

        public static string CreatWO_Notify => Keys_SR.GetString("CreatWO_Notify");

        public static string CreatWO_OrderNum => Keys_SR.GetString("CreatWO_OrderNum");

        public static string CreatWO_Reason => Keys_SR.GetString("CreatWO_Reason");

        public static string CreatWO_Required => Keys_SR.GetString("CreatWO_Required");

        public static string CreatWO_Status => Keys_SR.GetString("CreatWO_Status");

        public static string CreatWO_Title => Keys_SR.GetString("CreatWO_Title");

        public static string CurrentUnits => Keys_SR.GetString("CurrentUnits");

        public static string DataEntryTab_Detail => Keys_SR.GetString("DataEntryTab_Detail");

        public static string DEDlg_Detail => Keys_SR.GetString("DEDlg_Detail");

        public static string DEDlg_Footnote => Keys_SR.GetString("DEDlg_Footnote");

        public static string DEDlg_GridTitle => Keys_SR.GetString("DEDlg_GridTitle");

        public static string DEDlg_ItemRating => Keys_SR.GetString("DEDlg_ItemRating");

        public static string DEDlg_Label => Keys_SR.GetString("DEDlg_Label");

        public static string DEDlg_OvrRating => Keys_SR.GetString("DEDlg_OvrRating");

        public static string DEDlg_Value => Keys_SR.GetString("DEDlg_Value");

        public static string DEStep_AskTitle => Keys_SR.GetString("DEStep_AskTitle");

        public static string DEStep_Choices => Keys_SR.GetString("DEStep_Choices");

        public static string DEStep_Description => Keys_SR.GetString("DEStep_Description");

        public static string DEStep_Expected => Keys_SR.GetString("DEStep_Expected");

        public static string DEStep_ExpectedShort => Keys_SR.GetString("DEStep_ExpectedShort");

        public static string DEStep_GridTitle => Keys_SR.GetString("DEStep_GridTitle");

        public static string DEStep_Incomplete => Keys_SR.GetString("DEStep_Incomplete");

        public static string DEStep_IncompleteReq => Keys_SR.GetString("DEStep_IncompleteReq");

        public static string DEStep_Label => Keys_SR.GetString("DEStep_Label");

        public static string DEStep_Rating => Keys_SR.GetString("DEStep_Rating");

        public static string DEStep_RequestRating => Keys_SR.GetString("DEStep_RequestRating");

        public static string DEStep_Tags => Keys_SR.GetString("DEStep_Tags");

        public static string DEStep_Title => Keys_SR.GetString("DEStep_Title");

        public static string DEStep_TitleElectrician => Keys_SR.GetString("DEStep_TitleElectrician");

        public static string DEStep_Tolerances => Keys_SR.GetString("DEStep_Tolerances");

        public static string DEStep_Type => Keys_SR.GetString("DEStep_Type");

        public static string DeviceFunc_AutoLookupFormula => Keys_SR.GetString("DeviceFunc_AutoLookupFormula");

        public static string DeviceFunc_Btn_AddModify => Keys_SR.GetString("DeviceFunc_Btn_AddModify");

        public static string DeviceFunc_Btn_ImportRIO => Keys_SR.GetString("DeviceFunc_Btn_ImportRIO");

        public static string DeviceFunc_BtnDrillFunction_TT => Keys_SR.GetString("DeviceFunc_BtnDrillFunction_TT");

        public static string DeviceFunc_Elem_AddTime => Keys_SR.GetString("DeviceFunc_Elem_AddTime");

        public static string DeviceFunc_Elem_Char => Keys_SR.GetString("DeviceFunc_Elem_Char");

        public static string DeviceFunc_Elem_CurrMul => Keys_SR.GetString("DeviceFunc_Elem_CurrMul");

        public static string DeviceFunc_Elem_DefTime => Keys_SR.GetString("DeviceFunc_Elem_DefTime");

        public static string DeviceFunc_Elem_Elem => Keys_SR.GetString("DeviceFunc_Elem_Elem");

        public static string DeviceFunc_Elem_Family => Keys_SR.GetString("DeviceFunc_Elem_Family");

        public static string DeviceFunc_Elem_Fault => Keys_SR.GetString("DeviceFunc_Elem_Fault");

        public static string DeviceFunc_Elem_FreqMul => Keys_SR.GetString("DeviceFunc_Elem_FreqMul");

        public static string DeviceFunc_Elem_MaxTime => Keys_SR.GetString("DeviceFunc_Elem_MaxTime");

        public static string DeviceFunc_Elem_NomOpTime => Keys_SR.GetString("DeviceFunc_Elem_NomOpTime");

        public static string DeviceFunc_Elem_PlotComp => Keys_SR.GetString("DeviceFunc_Elem_PlotComp");

        public static string DeviceFunc_Elem_SelectNone => Keys_SR.GetString("DeviceFunc_Elem_SelectNone");

        public static string DeviceFunc_Elem_SettingValue => Keys_SR.GetString("DeviceFunc_Elem_SettingValue");

        public static string DeviceFunc_Elem_TapValue => Keys_SR.GetString("DeviceFunc_Elem_TapValue");

        public static string DeviceFunc_Elem_TimeDial => Keys_SR.GetString("DeviceFunc_Elem_TimeDial");

        public static string DeviceFunc_Elem_Type => Keys_SR.GetString("DeviceFunc_Elem_Type");

        public static string DeviceFunc_Elem_VoltMul => Keys_SR.GetString("DeviceFunc_Elem_VoltMul");

        public static string DeviceFunc_Elem_Zone => Keys_SR.GetString("DeviceFunc_Elem_Zone");

        public static string DeviceFunc_ElementGridTitleImpedance => Keys_SR.GetString("DeviceFunc_ElementGridTitleImpedance");

        public static string DeviceFunc_Enabled => Keys_SR.GetString("DeviceFunc_Enabled");

        public static string DeviceFunc_Params_Desc => Keys_SR.GetString("DeviceFunc_Params_Desc");

        public static string DeviceFunc_Params_Parm => Keys_SR.GetString("DeviceFunc_Params_Parm");

        public static string DeviceFunc_Params_Point => Keys_SR.GetString("DeviceFunc_Params_Point");

        public static string DeviceFunc_Params_Seg => Keys_SR.GetString("DeviceFunc_Params_Seg");

        public static string DeviceFunc_Params_Value => Keys_SR.GetString("DeviceFunc_Params_Value");

        public static string DeviceFunc_ParamsGridTitleEmpty => Keys_SR.GetString("DeviceFunc_ParamsGridTitleEmpty");

        public static string DeviceFunc_SegmentGridTitleEmpty => Keys_SR.GetString("DeviceFunc_SegmentGridTitleEmpty");

        public static string DeviceFunc_TimePlotLabel => Keys_SR.GetString("DeviceFunc_TimePlotLabel");

        public static string DeviceFunc_Title => Keys_SR.GetString("DeviceFunc_Title");

        public static string DeviceFunc_UseAutoLookup => Keys_SR.GetString("DeviceFunc_UseAutoLookup");

        public static string DeviceFunc_Zone_ShowAll => Keys_SR.GetString("DeviceFunc_Zone_ShowAll");

        public static string DeviceFunc_ZonePlotLabel => Keys_SR.GetString("DeviceFunc_ZonePlotLabel");

        public static string DeviceFuncEditor_FaultTitle => Keys_SR.GetString("DeviceFuncEditor_FaultTitle");

        public static string DeviceFuncEditor_FunctionsTitle => Keys_SR.GetString("DeviceFuncEditor_FunctionsTitle");

        public static string DeviceFuncEditor_Name => Keys_SR.GetString("DeviceFuncEditor_Name");

        public static string DeviceFuncEditor_Title => Keys_SR.GetString("DeviceFuncEditor_Title");

        public static string DeviceFuncEditor_Type => Keys_SR.GetString("DeviceFuncEditor_Type");

        public static string DeviceFunct_NoFunctions => Keys_SR.GetString("DeviceFunct_NoFunctions");

        public static string DevicePanel_Hint => Keys_SR.GetString("DevicePanel_Hint");

        public static string DevicePanelTabs_Attachments => Keys_SR.GetString("DevicePanelTabs_Attachments");

        public static string DevicePanelTabs_BatteryParams => Keys_SR.GetString("DevicePanelTabs_BatteryParams");

        public static string DevicePanelTabs_DeviceParams => Keys_SR.GetString("DevicePanelTabs_DeviceParams");

        public static string DevicePanelTabs_Functions => Keys_SR.GetString("DevicePanelTabs_Functions");

        public static string DevicePanelTabs_Nameplate => Keys_SR.GetString("DevicePanelTabs_Nameplate");

        public static string DevicePanelTabs_Rce => Keys_SR.GetString("DevicePanelTabs_Rce");

        public static string DevicePanelTabs_Settings => Keys_SR.GetString("DevicePanelTabs_Settings");

        public static string DevicePanelTabs_TestPlans => Keys_SR.GetString("DevicePanelTabs_TestPlans");

        public static string DevicePanelTabs_Worksheet => Keys_SR.GetString("DevicePanelTabs_Worksheet");

        public static string DeviceParmPnl_ActiveGroup => Keys_SR.GetString("DeviceParmPnl_ActiveGroup");

        public static string DeviceParmPnl_Battery => Keys_SR.GetString("DeviceParmPnl_Battery");

        public static string DeviceParmPnl_CTCT_Title => Keys_SR.GetString("DeviceParmPnl_CTCT_Title");

        public static string DeviceParmPnl_CTR => Keys_SR.GetString("DeviceParmPnl_CTR");

        public static string DeviceParmPnl_DefaultCTVT => Keys_SR.GetString("DeviceParmPnl_DefaultCTVT");

        public static string DeviceParmPnl_DeviceName => Keys_SR.GetString("DeviceParmPnl_DeviceName");

        public static string DeviceParmPnl_Imax => Keys_SR.GetString("DeviceParmPnl_Imax");

        public static string DeviceParmPnl_In => Keys_SR.GetString("DeviceParmPnl_In");

        public static string DeviceParmPnl_Limits => Keys_SR.GetString("DeviceParmPnl_Limits");

        public static string DeviceParmPnl_Location => Keys_SR.GetString("DeviceParmPnl_Location");

        public static string DeviceParmPnl_Naming => Keys_SR.GetString("DeviceParmPnl_Naming");

        public static string DeviceParmPnl_NomValues => Keys_SR.GetString("DeviceParmPnl_NomValues");

        public static string DeviceParmPnl_NumISource => Keys_SR.GetString("DeviceParmPnl_NumISource");

        public static string DeviceParmPnl_Path => Keys_SR.GetString("DeviceParmPnl_Path");

        public static string DeviceParmPnl_Phase => Keys_SR.GetString("DeviceParmPnl_Phase");

        public static string DeviceParmPnl_Pri => Keys_SR.GetString("DeviceParmPnl_Pri");

        public static string DeviceParmPnl_RceTitle => Keys_SR.GetString("DeviceParmPnl_RceTitle");

        public static string DeviceParmPnl_RceType => Keys_SR.GetString("DeviceParmPnl_RceType");

        public static string DeviceParmPnl_RefFreq => Keys_SR.GetString("DeviceParmPnl_RefFreq");

        public static string DeviceParmPnl_Rot => Keys_SR.GetString("DeviceParmPnl_Rot");

        public static string DeviceParmPnl_Sec => Keys_SR.GetString("DeviceParmPnl_Sec");

        public static string DeviceParmPnl_SelectGroup => Keys_SR.GetString("DeviceParmPnl_SelectGroup");

        public static string DeviceParmPnl_Title => Keys_SR.GetString("DeviceParmPnl_Title");

        public static string DeviceParmPnl_Vmax => Keys_SR.GetString("DeviceParmPnl_Vmax");

        public static string DeviceParmPnl_Vn => Keys_SR.GetString("DeviceParmPnl_Vn");

        public static string DeviceParmPnl_VTConnect => Keys_SR.GetString("DeviceParmPnl_VTConnect");

        public static string DeviceParmPnl_VTR => Keys_SR.GetString("DeviceParmPnl_VTR");

        public static string DevParm_BtnCalibrate_TT => Keys_SR.GetString("DevParm_BtnCalibrate_TT");

        public static string DevParm_BtnPmuComms_TT => Keys_SR.GetString("DevParm_BtnPmuComms_TT");

        public static string DevParm_BtnVectors_TT => Keys_SR.GetString("DevParm_BtnVectors_TT");

        public static string DevParm_PmuBaud => Keys_SR.GetString("DevParm_PmuBaud");

        public static string DevParm_PmuCalOffset => Keys_SR.GetString("DevParm_PmuCalOffset");

        public static string DevParm_PmuClass => Keys_SR.GetString("DevParm_PmuClass");

        public static string DevParm_PmuClockOffset => Keys_SR.GetString("DevParm_PmuClockOffset");

        public static string DevParm_PmuComsPref => Keys_SR.GetString("DevParm_PmuComsPref");

        public static string DevParm_PmuComsTitle => Keys_SR.GetString("DevParm_PmuComsTitle");

        public static string DevParm_PmuID => Keys_SR.GetString("DevParm_PmuID");

        public static string DevParm_PmuIP => Keys_SR.GetString("DevParm_PmuIP");

        public static string DevParm_PMULan => Keys_SR.GetString("DevParm_PMULan");

        public static string DevParm_PmuPhasorSeq => Keys_SR.GetString("DevParm_PmuPhasorSeq");

        public static string DevParm_PmuPort => Keys_SR.GetString("DevParm_PmuPort");

        public static string DevParm_PmuProto => Keys_SR.GetString("DevParm_PmuProto");

        public static string DevParm_PmuRespTime => Keys_SR.GetString("DevParm_PmuRespTime");

        public static string DevParm_PmuSerialPort => Keys_SR.GetString("DevParm_PmuSerialPort");

        public static string DevParm_PmuTitle => Keys_SR.GetString("DevParm_PmuTitle");

        public static string DevParm_Serial => Keys_SR.GetString("DevParm_Serial");

        public static string DevParm_TransARange => Keys_SR.GetString("DevParm_TransARange");

        public static string DevParm_TransDigType => Keys_SR.GetString("DevParm_TransDigType");

        public static string DevParm_TransLimCurr => Keys_SR.GetString("DevParm_TransLimCurr");

        public static string DevParm_TransLimits => Keys_SR.GetString("DevParm_TransLimits");

        public static string DevParm_TransLimVolt => Keys_SR.GetString("DevParm_TransLimVolt");

        public static string DevParm_TransMax => Keys_SR.GetString("DevParm_TransMax");

        public static string DevParm_TransMin => Keys_SR.GetString("DevParm_TransMin");

        public static string DevParm_TransNumEl => Keys_SR.GetString("DevParm_TransNumEl");

        public static string DevParm_TransNumPh => Keys_SR.GetString("DevParm_TransNumPh");

        public static string DevParm_TransPhSelections => Keys_SR.GetString("DevParm_TransPhSelections");

        public static string DevParm_TransRespTime => Keys_SR.GetString("DevParm_TransRespTime");

        public static string DevParm_TransSettle => Keys_SR.GetString("DevParm_TransSettle");

        public static string DevParm_TransSPH => Keys_SR.GetString("DevParm_TransSPH");

        public static string DevParm_TransSRate => Keys_SR.GetString("DevParm_TransSRate");

        public static string DevParm_TransTestParmTitle => Keys_SR.GetString("DevParm_TransTestParmTitle");

        public static string DevParm_TransTitle => Keys_SR.GetString("DevParm_TransTitle");

        public static string DevParm_TransTol => Keys_SR.GetString("DevParm_TransTol");

        public static string DiffChar_Hint => Keys_SR.GetString("DiffChar_Hint");

        public static string DiffElements_EUT => Keys_SR.GetString("DiffElements_EUT");

        public static string DiffElements_FN => Keys_SR.GetString("DiffElements_FN");

        public static string DiffElements_Pair => Keys_SR.GetString("DiffElements_Pair");

        public static string DiffElements_Pri => Keys_SR.GetString("DiffElements_Pri");

        public static string DiffElements_Sec => Keys_SR.GetString("DiffElements_Sec");

        public static string DiffElements_Title => Keys_SR.GetString("DiffElements_Title");
    }
}
