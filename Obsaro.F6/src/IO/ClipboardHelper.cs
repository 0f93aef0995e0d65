/*
 * Copies test plans, tests, relay functions, faults, characteristic elements and data entry items
 * to the Windows clipboard and pastes them back. Each Save method serializes its items to XML
 * strings and packs them into an F6ClipboardWrapper with their type names, optional proxy XML and
 * any test-condition XML. It writes that wrapper to a temporary file with DataContractSerializer
 * and puts only a FilenamePlusCount (path, item count, version) on the clipboard, under a format
 * built from a prefix plus a kind suffix. The Get methods reverse this: they check the format,
 * read the wrapper back from the file and deserialize each XML item, and BusinessBase items are
 * then reattached to the given root and parent and given new GUIDs. Test-condition XML from the
 * last plan or test paste stays readable through TestConditions until the next clipboard read or
 * write clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;

using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.Serialization;
using Obsaro.F6.UI;

namespace Obsaro.F6.IO
{
    public class ClipboardHelper
    {
        /// <summary>
        /// Format names are this prefix or FMT_PREFIX followed by one of the suffixes below, e.g.
        /// FMT_PREFIX + FMT_NAME_PLAN gives "Obsaro.F6.IO.FilenamePlusCount_PLAN". Readers also
        /// accept a wrapper stored directly under this F6ClipboardWrapper-based prefix, but every
        /// Save method writes only under FMT_PREFIX.
        /// </summary>
        private static string FMT_PREFIX1 = typeof(F6ClipboardWrapper).FullName;
        private static string FMT_PREFIX = typeof(FilenamePlusCount).FullName;

        /// <summary>
        /// Kind suffixes; the Save method, Contains check and Get method for one kind must all use
        /// the same suffix.
        /// </summary>
        private static string FMT_NAME_PLAN    = "_PLAN";
        private static string FMT_NAME_TEST    = "_TEST";
        private static string FMT_NAME_RLYF    = "_RELAYF";
        private static string FMT_NAME_DENT    = "_DENTRY";
        private static string FMT_NAME_IMPDFAULT = "IMPD_FAULT";
        private static string FMT_NAME_CURRFAULT = "CURR_FAULT";
        private static string FMT_NAME_VOLTFAULT = "VOLT_FAULT";
        private static string FMT_NAME_VpHzFAULT = "VPHz_FAULT";
        private static string FMT_NAME_FREQFAULT = "FREQ_FAULT";
        private static string FMT_NAME_OVRELMENTC = "OVERC_ELMENT";
        private static string FMT_NAME_OVRELMENTV = "OVERV_ELMENT";
        private static string FMT_NAME_UNDELMENTV = "UNDRV_ELMENT";
        private static string FMT_NAME_OVRELMENTF = "OVERF_ELMENT";
        private static string FMT_NAME_UNDELMENTF = "UNDRF_ELMENT";
        private static string FMT_NAME_IMPZONE   = "IMPD_ZONE";
        private static string FMT_NAME_DIFFELMENT= "DIFFR_ELMENT";
        private static string FMT_NAME_DIRELMENT = "DIR_ELMENT";
        private static string FMT_NAME_VpHzELMENT = "VPHz_ELMENT";

        /// <summary>
        /// Test-condition XML keyed by condition GUID from the last pasted plans or tests.
        /// GetTestPlans and GetTests set it after their clipboard read, and every
        /// BasicGetClipboardData and BasicSetClipboardData call resets it to null, so callers must
        /// read TestConditions right after the paste and before any other clipboard read such as
        /// IsMultiple.
        /// </summary>
        private static Dictionary<Guid, string> s_oTestConditions;
        /// <summary>
        /// Tracks the temp file behind the current clipboard payload; SerializeToTempFile empties
        /// it before each new copy, and Cleanup and ClearAnyPSFileItem delete its files as they
        /// clear the clipboard.
        /// </summary>
        private static TempFileCollection s_cTempFiles = new TempFileCollection();

        #region Can... methods
        /// <summary>
        /// Each Contains property checks for its kind's format under either prefix; unlike the Get
        /// methods, these checks do not reset TestConditions.
        /// </summary>
        public static bool ClipboardContainsTestPlan
        {
            get { return BasicContainsType(FMT_NAME_PLAN); }
        }
        public static bool ClipboardContainsTest
        {
            get { return BasicContainsType(FMT_NAME_TEST); }
        }
        public static bool ClipboardContainsRelayFunction
        {
            get { return BasicContainsType(FMT_NAME_RLYF); }
        }
        public static bool ClipboardContainsImpdFault
        {
            get { return BasicContainsType(FMT_NAME_IMPDFAULT); }
        }
        public static bool ClipboardContainsCurrFault
        {
            get { return BasicContainsType(FMT_NAME_CURRFAULT); }
        }
        public static bool ClipboardContainsVpHzFault
        {
            get { return BasicContainsType(FMT_NAME_VpHzFAULT); }
        }
        public static bool ClipboardContainsVoltFault
        {
            get { return BasicContainsType(FMT_NAME_VOLTFAULT); }
        }
        public static bool ClipboardContainsFreqFault
        {
            get { return BasicContainsType(FMT_NAME_FREQFAULT); }
        }
        public static bool ClipboardContainsImpdZone
        {
            get { return BasicContainsType(FMT_NAME_IMPZONE); }
        }
        public static bool ClipboardContainsOverElementC
        {
            get { return BasicContainsType(FMT_NAME_OVRELMENTC); }
        }
        public static bool ClipboardContainsOverElementV
        {
            get { return BasicContainsType(FMT_NAME_OVRELMENTV); }
        }
        public static bool ClipboardContainsUnderElementV
        {
            get { return BasicContainsType(FMT_NAME_UNDELMENTV); }
        }
        public static bool ClipboardContainsOverElementF
        {
            get { return BasicContainsType(FMT_NAME_OVRELMENTF); }
        }
        public static bool ClipboardContainsUnderElementF
        {
            get { return BasicContainsType(FMT_NAME_UNDELMENTF); }
        }
        public static bool ClipboardContainsDiffElement
        {
            get { return BasicContainsType(FMT_NAME_DIFFELMENT); }
        }
        public static bool ClipboardContainsDirElement
        {
            get { return BasicContainsType(FMT_NAME_DIRELMENT); }
        }
        public static bool ClipboardContainsVpHzElement
        {
            get { return BasicContainsType(FMT_NAME_VpHzELMENT); }
        }
        public static bool ClipboardContainsDataEntryItem
        {
            get { return BasicContainsType(FMT_NAME_DENT); }
        }
        /// <summary>
        /// True when the clipboard holds more than one test or, when it holds no tests, more than
        /// one test plan; reading it resets TestConditions.
        /// </summary>
        public static bool IsMultiple
        {
            get { return BasicIsMultiple; }
        }
        public static Dictionary<Guid, string> TestConditions
        {
            get { return s_oTestConditions; }
        }
        /// <summary>
        /// Maps a function type to its fault check; Differential, Directional and any other type
        /// have no fault format and give false. GetRelayFault and SaveRelayFunctionFaultToClipboard
        /// handle the same five types.
        /// </summary>
        public static bool ClipboarContainsFaultForFunction(EFunctionType eType)
        {
            switch (eType)
            {
                case EFunctionType.Current:
                    return ClipboardContainsCurrFault;
                case EFunctionType.Voltage:
                    return ClipboardContainsVoltFault;
                case EFunctionType.Impedance:
                    return ClipboardContainsImpdFault;
                case EFunctionType.Frequency:
                    return ClipboardContainsFreqFault;
                case EFunctionType.VperHz:
                    return ClipboardContainsVpHzFault;
            }
            return false;
        }
        /// <summary>
        /// Only Voltage and Frequency have separate over and under formats, so only for them do the
        /// two calls differ; for the other types both calls make the same check.
        /// </summary>
        public static bool ClipboarContainsAnyTimeElementForFunction(EFunctionType eType)
        {
            return ClipboarContainsElementForFunction(eType, true) ||
                ClipboarContainsElementForFunction(eType, false);
        }
        /// <summary>
        /// bIsOver chooses between over and under formats only for Voltage and Frequency; Current
        /// always checks the over element, and unlisted types give false.
        /// </summary>
        public static bool ClipboarContainsElementForFunction(EFunctionType eType, bool bIsOver)
        {
            switch (eType)
            {
                case EFunctionType.Current:
                    return ClipboardContainsOverElementC;
                case EFunctionType.Voltage:
                    return bIsOver ? ClipboardContainsOverElementV : ClipboardContainsUnderElementV;
                case EFunctionType.Frequency:
                    return bIsOver ? ClipboardContainsOverElementF : ClipboardContainsUnderElementF;
                case EFunctionType.Impedance:
                    return ClipboardContainsImpdZone;
                case EFunctionType.Differential:
                    return ClipboardContainsDiffElement;
                case EFunctionType.Directional:
                    return ClipboardContainsDirElement; 
                case EFunctionType.VperHz:
                    return ClipboardContainsVpHzElement;
            }
            return false;
        }
        #endregion

        #region Get... methods
        /// <summary>
        /// Returns an empty list when no plan format is present, when the version prompt is
        /// declined or when the file cannot be read; otherwise it returns one PlanPlusProxy per
        /// stored item, in stored order.
        /// </summary>
        public static List<PlanPlusProxy> GetTestPlans(Form oForm)
        {
            List<PlanPlusProxy> cPlans = new List<PlanPlusProxy>();
            if (ClipboardContainsTestPlan)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(FMT_NAME_PLAN, oForm);
                if (oWrapper != null)
                {
                    // Assigned after GetF6Wrapper because that call's clipboard read resets the
                    // field.
                    s_oTestConditions = oWrapper.Dictionary;
                    for (int i = 0; i < oWrapper.Type.Length; i += 1)
                    {
                        // Plans are deserialized with no root or parent.
                        ProtectionSuiteTestPlan oPlan = (ProtectionSuiteTestPlan)BasicGetClipboardItem(oWrapper, i, typeof(ProtectionSuiteTestPlan), null, null);
                        // Uses the stored proxy XML when the wrapper has a ProxyXML array; only a
                        // null array falls back to building the proxy from the plan.
                        TestPlanProxy oProxy = oWrapper.ProxyXML == null
                            ? oPlan.MakePlanProxy()
                            : TestPlanProxy.Serializer.DeserializeFromString(oWrapper.ProxyXML[i]);
                        cPlans.Add(new PlanPlusProxy(oPlan, oProxy));
                    }
                }
            }
            return cPlans;
        }
        /// <summary>
        /// Same flow as GetTestPlans, except that each test is attached to oPlan as both root and
        /// parent.
        /// </summary>
        public static List<TestPlusProxy> GetTests(Form oForm, ProtectionSuiteTestPlan oPlan)
        {
            List<TestPlusProxy> cTestPlusProxies = new List<TestPlusProxy>();
            if (ClipboardContainsTest)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(FMT_NAME_TEST, oForm);
                if (oWrapper != null)
                {
                    s_oTestConditions = oWrapper.Dictionary;
                    for (int i = 0; i < oWrapper.Type.Length; i += 1)
                    {
                        ProtectionSuiteTestBase oTest =
                            (ProtectionSuiteTestBase)BasicGetClipboardItem(oWrapper, i, typeof(ProtectionSuiteTestBase), oPlan, oPlan);
                        TestProxy oProxy = oWrapper.ProxyXML == null
                            ? oTest.MakeTestProxy()
                            : TestProxy.Serializer.DeserializeFromString(oWrapper.ProxyXML[i]);
                        cTestPlusProxies.Add(new TestPlusProxy(oTest, oProxy));
                    }
                }
            }
            return cTestPlusProxies;
        }
        /// <summary>
        /// Only the first item is read, matching SaveRelayFunctionToClipboard, which stores a
        /// single function; it is attached to oRelay as root and parent. Returns null when nothing
        /// usable is on the clipboard.
        /// </summary>
        public static DeviceFunctionBase GetRelayFunction(Form oForm, Relay oRelay)
        {
            if (ClipboardContainsRelayFunction)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(FMT_NAME_RLYF, oForm);
                if (oWrapper != null)
                    return (DeviceFunctionBase)BasicGetClipboardItem(oWrapper, 0, typeof(DeviceFunctionBase), oRelay, oRelay);
            }
            return null;
        }
        /// <summary>
        /// Picks the fault format for eFunction; for types without one, bContains stays false and
        /// null is returned. The fault is attached with the function's relay as root and the
        /// function as parent.
        /// </summary>
        public static FaultSpecBase GetRelayFault(Form oForm, EFunctionType eFunction, RelayFunctionBase oFunction)
        {
            bool bContains = false;
            string sFormat = string.Empty;
            switch (eFunction)
            {
                case EFunctionType.Current:
                    bContains = ClipboardContainsCurrFault;
                    sFormat = FMT_NAME_CURRFAULT;
                    break;
                case EFunctionType.Voltage:
                    bContains = ClipboardContainsVoltFault;
                    sFormat = FMT_NAME_VOLTFAULT;
                    break;
                case EFunctionType.Frequency:
                    bContains = ClipboardContainsFreqFault;
                    sFormat = FMT_NAME_FREQFAULT;
                    break;
                case EFunctionType.Impedance:
                    bContains = ClipboardContainsImpdFault;
                    sFormat = FMT_NAME_IMPDFAULT;
                    break;
                case EFunctionType.VperHz:
                    bContains = ClipboardContainsVpHzFault;
                    sFormat = FMT_NAME_VpHzFAULT;
                    break;
            }
            if (bContains)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(sFormat, oForm);
                if (oWrapper != null)
                    return (FaultSpecBase)BasicGetClipboardItem(oWrapper, 0, typeof(FaultSpecBase), oFunction.ParentRelay, oFunction);
            }
            return null;
        }
        /// <summary>
        /// For Voltage and Frequency, sFormat follows the over check and falls back to the under
        /// format. The element's root is the relay reached through oFault's function, and its
        /// parent is oFault. Returns null when nothing usable is found.
        /// </summary>
        public static CharacteristicElementBase GetElementOrZone(Form oForm, EFunctionType eFunction, FaultSpecBase oFault, out bool bIsOver)
        {
            string sFormat = string.Empty;
            bool bContains = true;
            switch (eFunction)
            {
                case EFunctionType.Current:
                    bContains = ClipboardContainsOverElementC;
                    sFormat = FMT_NAME_OVRELMENTC;
                    break;
                case EFunctionType.Voltage:
                    bContains = ClipboardContainsOverElementV || ClipboardContainsUnderElementV;
                    sFormat = ClipboardContainsOverElementV ? FMT_NAME_OVRELMENTV : FMT_NAME_UNDELMENTV;
                    break;
                case EFunctionType.Frequency:
                    bContains = ClipboardContainsOverElementF || ClipboardContainsUnderElementF;
                    sFormat = ClipboardContainsOverElementF ? FMT_NAME_OVRELMENTF : FMT_NAME_UNDELMENTF;
                    break;
                case EFunctionType.Impedance:
                    bContains = ClipboardContainsImpdZone;
                    sFormat = FMT_NAME_IMPZONE;
                    break;
                case EFunctionType.Differential:
                    bContains = ClipboardContainsDiffElement;
                    sFormat = FMT_NAME_DIFFELMENT;
                    break;
                case EFunctionType.Directional:
                    bContains = ClipboardContainsDirElement;
                    sFormat = FMT_NAME_DIRELMENT;
                    break;
                case EFunctionType.VperHz:
                    bContains = ClipboardContainsVpHzElement;
                    sFormat = FMT_NAME_VpHzELMENT;
                    break;
            }
            // bIsOver depends only on which under formats are on the clipboard, not on eFunction:
            // it is false whenever an under-voltage or under-frequency element is present.
            bIsOver = !ClipboardContainsUnderElementV && !ClipboardContainsUnderElementF;
            if (bContains)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(sFormat, oForm);
                if (oWrapper != null)
                    return (CharacteristicElementBase)BasicGetClipboardItem(oWrapper, 0, typeof(CharacteristicElementBase), oFault.ParentFunction.ParentRelay, oFault);
            }
            return null;
        }
        /// <summary>
        /// Reads every stored item in order and attaches each one with the step's plan as root and
        /// the step as parent. Returns an empty list when nothing usable is present.
        /// </summary>
        public static List<DataEntryItem> GetDataEntryItems(Form oForm, DataEntryStep oTest)
        {
            List<DataEntryItem> cResult = new List<DataEntryItem>();
            if (ClipboardContainsDataEntryItem)
            {
                F6ClipboardWrapper oWrapper = GetF6Wrapper(FMT_NAME_DENT, oForm);
                if (oWrapper != null)
                    for (int i = 0; i < oWrapper.Type.Length; i += 1)
                        cResult.Add((DataEntryItem)BasicGetClipboardItem(oWrapper, i, typeof(DataEntryItem), oTest.ParentPSPlan, oTest)); 
            }
            return cResult;
        }
        #endregion

        #region Clean up
        /// <summary>
        /// Clears the clipboard and deletes the temp file only when some clipboard format starts
        /// with either prefix, compared case-insensitively, so content placed by other programs is
        /// left alone; the loop stops at the first match.
        /// </summary>
        public static void Cleanup()
        {
            foreach (string s in Clipboard.GetDataObject().GetFormats())
                if (s.StartsWith(FMT_PREFIX1, StringComparison.OrdinalIgnoreCase) ||
                    s.StartsWith(FMT_PREFIX, StringComparison.OrdinalIgnoreCase))
                {
                    Clipboard.Clear();
                    s_cTempFiles.Delete();
                    break;
                }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Passing typeof(object) makes the type check in the overload below accept any resolved
        /// type.
        /// </summary>
        private static object BasicGetClipboardItem(F6ClipboardWrapper oWrapper, int ixItem, SerializationBase oRoot, SerializationBase oParent)
        {
            return BasicGetClipboardItem(oWrapper, ixItem, typeof(object), oRoot, oParent);
        }
        /// <summary>
        /// Resolves the stored type name with Type.GetType and throws InvalidCastException when it
        /// resolves to a type not assignable to tExpected; when the name does not resolve, tItem is
        /// null and the check is skipped.
        /// </summary>
        private static object BasicGetClipboardItem(F6ClipboardWrapper oWrapper, int ixItem, Type tExpected, SerializationBase oRoot, SerializationBase oParent)
        {
            Type tItem = Type.GetType(oWrapper.Type[ixItem]);
            if (tItem != null && !tExpected.IsAssignableFrom(tItem))
                throw new InvalidCastException();
            object oItem = XmlSerializerHelper.DeserializeFromString(tItem, oWrapper.XML[ixItem]);
            // Only BusinessBase items are post-processed: they are first reattached to oRoot and
            // oParent, then CreateNewGuids runs.
            if (oItem is BusinessBase)
            {
                ((BusinessBase)oItem).PostProcessDeserialization(oRoot, oParent);
                ((BusinessBase)oItem).CreateNewGuids();
            }
            return oItem;
        }
        #endregion

        #region Save...ToClipboard methods
        /// <summary>
        /// Collects the conditions of the plan's tests, serializes the plan and its proxy, and puts
        /// a one-item FilenamePlusCount on the clipboard under the plan format. Returns false when
        /// the clipboard stays busy after three attempts.
        /// </summary>
        public static bool SaveTestPlanToClipboard(Relay oRelay, ProtectionSuiteTestPlan oPlan)
        {
            Dictionary<Guid, string> cConds = new Dictionary<Guid, string>();
            FillAllTestConditions(oRelay, oPlan, cConds);

            string sPlanXml = XmlSerializerHelper.SerializeToRawString(oPlan);
            string sPlanProxyXml = TestPlanProxy.Serializer.SerializeToRawString(oPlan.GetProxy());

            F6ClipboardWrapper s = new F6ClipboardWrapper(oPlan.GetType().FullName, sPlanXml, sPlanProxyXml, cConds);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), 1);

            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_PLAN, oData);
        }
        /// <summary>
        /// Opens each descriptor's plan through the relay's IOHelper and stores all plans as
        /// parallel arrays in one wrapper. ItemCount equals the descriptor count, which IsMultiple
        /// reads without opening the file.
        /// </summary>
        public static bool SaveTestPlansToClipboard(Relay oRelay, List<TestPlanDescriptor> cDecriptors)
        {
            string[] asType = new string[cDecriptors.Count];
            string[] asPlanXml = new string[cDecriptors.Count];
            string[] asPlanProxyXml = new string[cDecriptors.Count];
            Dictionary<Guid, string> cConds = new Dictionary<Guid, string>();
            for (int i = 0; i < cDecriptors.Count; i += 1)
            {
                ProtectionSuiteTestPlan oPlan = oRelay.IOHelper.OpenTestPlan(cDecriptors[i]);
                // One dictionary collects the conditions of every plan, so a GUID shared by two
                // plans is stored once.
                FillAllTestConditions(oRelay, oPlan, cConds);
                asPlanXml[i] = XmlSerializerHelper.SerializeToRawString(oPlan);
                asType[i] = oPlan.GetType().FullName;
                asPlanProxyXml[i] = TestPlanProxy.Serializer.SerializeToRawString(oPlan.GetProxy());
            }
            F6ClipboardWrapper s = new F6ClipboardWrapper(asType, asPlanXml, asPlanProxyXml, cConds);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), cDecriptors.Count);
            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_PLAN, oData);
        }
        /// <summary>
        /// Single-test counterpart of SaveTestPlanToClipboard, stored under the test format.
        /// </summary>
        public static bool SaveTestToClipboard(Relay oRelay, ProtectionSuiteTestBase oTest)
        {
            Dictionary<Guid, string> cConds = new Dictionary<Guid, string>();
            FillAllTestConditions(oRelay, oTest, cConds);

            string sTestXml = XmlSerializerHelper.SerializeToRawString(oTest);
            string sTestProxyXml = TestProxy.Serializer.SerializeToRawString(oTest.GetProxy());
            F6ClipboardWrapper s = new F6ClipboardWrapper(oTest.GetType().FullName, sTestXml, sTestProxyXml, cConds);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), 1);
            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_TEST, oData);
        }
        /// <summary>
        /// Stores all tests in one wrapper with one shared condition dictionary; an empty list
        /// gives empty arrays and an ItemCount of 0.
        /// </summary>
        public static bool SaveTestsToClipboard(Relay oRelay, List<ProtectionSuiteTestBase> cTests)
        {
            string[] asType = new string[cTests.Count];
            string[] asTestXml = new string[cTests.Count];
            string[] asTestProxyXml = new string[cTests.Count];
            Dictionary<Guid, string> cConds = new Dictionary<Guid, string>();
            for (int i = 0; i < cTests.Count; i += 1)
            {
                FillAllTestConditions(oRelay, cTests[i], cConds);
                asTestXml[i] = XmlSerializerHelper.SerializeToRawString(cTests[i]);
                asType[i] = cTests[i].GetType().FullName;
                asTestProxyXml[i] = TestProxy.Serializer.SerializeToRawString(cTests[i].GetProxy());
            }
            F6ClipboardWrapper s = new F6ClipboardWrapper(asType, asTestXml, asTestProxyXml, cConds);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), cTests.Count);
            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_TEST, oData);
        }
        /// <summary>
        /// Relay functions carry no proxy or conditions, but the single-item constructor still
        /// yields a ProxyXML array holding one null.
        /// </summary>
        public static bool SaveRelayFunctionToClipboard(DeviceFunctionBase oRF)
        {
            string sXml = XmlSerializerHelper.SerializeToRawString(oRF);
            F6ClipboardWrapper s = new F6ClipboardWrapper(oRF.GetType().FullName, sXml, (string)null, null);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), 1);
            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_RLYF, oData);
        }
        /// <summary>
        /// Returns false without touching the clipboard for function types that have no fault
        /// format, such as Differential and Directional.
        /// </summary>
        public static bool SaveRelayFunctionFaultToClipboard(FaultSpecBase oFault, EFunctionType eType)
        {
            string sFormat;
            switch (eType)
            {
                case EFunctionType.Impedance:
                    sFormat = FMT_NAME_IMPDFAULT;
                    break;
                case EFunctionType.Current:
                    sFormat = FMT_NAME_CURRFAULT;
                    break;
                case EFunctionType.Voltage:
                    sFormat = FMT_NAME_VOLTFAULT;
                    break;
                case EFunctionType.VperHz:
                    sFormat = FMT_NAME_VpHzFAULT;
                    break;
                case EFunctionType.Frequency:
                    sFormat = FMT_NAME_FREQFAULT;
                    break;
                default:
                    return false;
            }

            string sXml = XmlSerializerHelper.SerializeToRawString(oFault);
            F6ClipboardWrapper s = new F6ClipboardWrapper(oFault.GetType().FullName, sXml, (string)null, null);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), 1);
            return BasicSetClipboardData(FMT_PREFIX + sFormat, oData);
        }
        /// <summary>
        /// bIsOver matters only for Voltage and Frequency, where over and under elements use
        /// different formats; the value chosen here decides which Contains check later finds the
        /// element.
        /// </summary>
        public static bool SaveRelayFunctionElementToClipboard(CharacteristicElementBase oRF, EFunctionType eType, bool bIsOver)
        {
            string sFormat;
            switch (eType)
            {
                case EFunctionType.Impedance:
                    sFormat = FMT_NAME_IMPZONE;
                    break;
                case EFunctionType.Current:
                    sFormat = FMT_NAME_OVRELMENTC;
                    break;
                case EFunctionType.Differential:
                    sFormat = FMT_NAME_DIFFELMENT;
                    break;
                case EFunctionType.Directional:
                    sFormat = FMT_NAME_DIRELMENT;
                    break;
                case EFunctionType.VperHz:
                    sFormat = FMT_NAME_VpHzELMENT;
                    break;
                case EFunctionType.Voltage:
                    sFormat = bIsOver ? FMT_NAME_OVRELMENTV : FMT_NAME_UNDELMENTV;
                    break;
                case EFunctionType.Frequency:
                    sFormat = bIsOver ? FMT_NAME_OVRELMENTF : FMT_NAME_UNDELMENTF;
                    break;
                default:
                    return false;
            }
            string sXml = XmlSerializerHelper.SerializeToRawString(oRF);
            F6ClipboardWrapper s = new F6ClipboardWrapper(oRF.GetType().FullName, sXml, (string)null, null);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), 1);
            return BasicSetClipboardData(FMT_PREFIX + sFormat, oData);
        }
        /// <summary>
        /// Data entry items are stored with a null ProxyXML array and no conditions;
        /// GetDataEntryItems reads them all back in order.
        /// </summary>
        public static bool SaveDataEntryItemsToClipboard(List<DataEntryItem> cItems)
        {
            string[] asType = new string[cItems.Count];
            string[] asXml = new string[cItems.Count];
            for (int i = 0; i < cItems.Count; i += 1)
            {
                asXml[i] = XmlSerializerHelper.SerializeToRawString(cItems[i]);
                asType[i] = cItems[i].GetType().FullName;
            }
            F6ClipboardWrapper s = new F6ClipboardWrapper(asType, asXml, (string[])null, null);
            FilenamePlusCount oData = new FilenamePlusCount(SerializeToTempFile(s), cItems.Count);
            return BasicSetClipboardData(FMT_PREFIX + FMT_NAME_DENT, oData);
        }
        /// <summary>
        /// Acts only while this process still tracks a temp file; it then deletes that file and
        /// clears the whole clipboard, whatever the clipboard holds at that point.
        /// </summary>
        public static void ClearAnyPSFileItem()
        {
            if (s_cTempFiles.Count > 0)
            {
                s_cTempFiles.Delete();
                Clipboard.Clear();
            }
        }
        #endregion

        #region Very Basic helper methods
        /// <summary>
        /// Walks every test of the plan; only historized tests add entries.
        /// </summary>
        private static void FillAllTestConditions(Relay oRelay, TestPlanBase oPlan, Dictionary<Guid, string> oConditions)
        {
            foreach (TestBase oTest in oPlan.Tests)
                FillAllTestConditions(oRelay, oTest, oConditions);
        }
        /// <summary>
        /// Adds the conditions of every recorded run and, when there is one, of the interim run;
        /// other test types add nothing.
        /// </summary>
        private static void FillAllTestConditions(Relay oRelay, TestBase oTest, Dictionary<Guid, string> oConditions)
        {
            if (oTest is HistorizedTestBase)
            {
                HistorizedTestBase oHTest = (HistorizedTestBase)(TestBase)oTest;
                foreach (TestRun oRun in oHTest.TestRuns)
                    FillTestCondition(oRelay, oRun, oConditions);
                if (oHTest.HasInterimTestRun)
                    FillTestCondition(oRelay, oHTest.InterimTestRun, oConditions);
            }
        }
        /// <summary>
        /// A run whose conditions GUID is empty adds nothing. Conditions that are not loaded are
        /// fetched as XML from the relay's IOHelper and skipped when that XML is null or empty;
        /// loaded conditions are serialized. The indexer overwrites an existing key instead of
        /// throwing, so the last run seen for a GUID wins.
        /// </summary>
        private static void FillTestCondition(Relay oRelay, TestRun oRun, Dictionary<Guid, string> oConditions)
        {
            Guid gTestConds = oRun.TestConditionsID;
            if (gTestConds != Guid.Empty)
            {
                if (oRun.TestConditions == null)
                {
                    string sCondsXml = oRelay.IOHelper.GetTestConditionsXml(gTestConds);
                    if (!string.IsNullOrEmpty(sCondsXml))
                        oConditions[gTestConds] = sCondsXml;
                }
                else
                    oConditions[gTestConds] = XmlSerializerHelper.SerializeToRawString(oRun.TestConditions);
            }
        }
        #endregion

        #region Basic helper methods
        /// <summary>
        /// Tries up to three times, sleeping 100 ms after each exception, because clipboard access
        /// can throw while another process holds the clipboard. After three failures it reports
        /// false, so a busy clipboard looks empty, and the worst case costs about 300 ms per call.
        /// </summary>
        private static bool BasicContainsType(string sType)
        {
            for (int i = 0; i < 3; i += 1)
            {
                try
                {
                    return Clipboard.ContainsData(FMT_PREFIX + sType) || Clipboard.ContainsData(FMT_PREFIX1 + sType);
                }
                catch { System.Threading.Thread.Sleep(100); }
            }
            return false;
        }
        private static bool BasicIsMultiple
        {
            get
            {
                // Tests take precedence over plans when counting.
                string sFormat = ClipboardContainsTest ? FMT_NAME_TEST :
                    (ClipboardContainsTestPlan ? FMT_NAME_PLAN : null);
                if (sFormat == null)
                    return false;
                
                // A wrapper stored directly is counted by its Type array; otherwise the
                // FilenamePlusCount's ItemCount is used, so the temp file is never opened.
                // Example: three tests saved by SaveTestsToClipboard give an ItemCount of 3, so
                // the result is true.
                object oData = BasicGetClipboardData(FMT_PREFIX1 + sFormat);
                if (oData != null)
                {
                    F6ClipboardWrapper oWrapper = oData as F6ClipboardWrapper;
                    return oWrapper != null && oWrapper.Type.Length > 1;
                }
                else
                {
                    FilenamePlusCount oPLus = BasicGetClipboardData(FMT_PREFIX + sFormat) as FilenamePlusCount;
                    return oPLus != null && oPLus.ItemCount > 1;
                }
            }
        }
        /// <summary>
        /// Prefers a wrapper stored directly under FMT_PREFIX1; if that format holds something
        /// else, null is returned without trying the file route. Otherwise it reads the
        /// FilenamePlusCount and passes its Version and oForm to
        /// F6Dispatcher.ConfirmNewerXmlVersion. It returns null when that call declines, and only
        /// then would the temp file have gone unread.
        /// </summary>
        private static F6ClipboardWrapper GetF6Wrapper(string sFormat, Form oForm)
        {
            object o = BasicGetClipboardData(FMT_PREFIX1 + sFormat);
            if (o != null)
                return o as F6ClipboardWrapper;

            FilenamePlusCount oPLus = BasicGetClipboardData(FMT_PREFIX + sFormat) as FilenamePlusCount;
            if (oPLus == null)
                return null;

            if (!F6Dispatcher.ConfirmNewerXmlVersion(oPLus.Version, oForm, LocalizedStrings.SR.Clipboard_NewerVersionConfirmation))
                return null;

            return (F6ClipboardWrapper)DeserializeFromTempFile(oPLus.FilePath);
        }
        /// <summary>
        /// Resets TestConditions before every read, which is why the Get methods assign it only
        /// after this returns. Retries like BasicContainsType and returns null when the format is
        /// absent or the clipboard stays busy.
        /// </summary>
        private static object BasicGetClipboardData(string sFormat)
        {
            s_oTestConditions = null;
            for (int i = 0; i < 3; i += 1)
            {
                try
                {
                    return Clipboard.ContainsData(sFormat) ? Clipboard.GetData(sFormat) : null;
                }
                catch { System.Threading.Thread.Sleep(100); }
            }
            return null;
        }
        /// <summary>
        /// Clipboard.SetData replaces the whole clipboard content, so only one copied payload
        /// exists at a time. Returns true on the first successful attempt and false after three
        /// failures.
        /// </summary>
        private static bool BasicSetClipboardData(string sFormat, FilenamePlusCount oData)
        {
            s_oTestConditions = null;
            for (int i = 0; i < 3; i += 1)
            {
                try
                {
                    Clipboard.SetData(sFormat, oData);
                    return true;
                }
                catch { System.Threading.Thread.Sleep(100); }
            }
            return false;
        }
        /// <summary>
        /// Deletes the previously tracked temp file first, so only the newest copy's file stays on
        /// disk and an older FilenamePlusCount path no longer resolves. GetTempFileName creates an
        /// empty file, which OpenOrCreate then opens, and the file is tracked with keepFile false
        /// so Delete removes it. Shows a message and returns null when serialization fails.
        /// </summary>
        private static string SerializeToTempFile(object obj)
        {
            s_cTempFiles.Delete();
            string sFile = System.IO.Path.GetTempFileName();
            s_cTempFiles.AddFile(sFile, false);
            using (System.IO.FileStream stream = new System.IO.FileStream(sFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                try
                {
                    // Serializes with the runtime type, but DeserializeFromTempFile reads with
                    // F6ClipboardWrapper, so callers must pass a wrapper.
                    DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                    serializer.WriteObject(stream, obj);
                    return sFile;
                }
                catch (Exception e)
                {
                    MessageBox.Show("Your object cannot be serialized.\nThe reason is: " + e.ToString());
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns null when the file is gone, for example after Cleanup, ClearAnyPSFileItem or a
        /// newer copy deleted it. Shows a message and returns null when the content does not
        /// deserialize.
        /// </summary>
        private static object DeserializeFromTempFile(string sPath)
        {
            if (!System.IO.File.Exists(sPath))
                return null;

            using (System.IO.FileStream stream = new System.IO.FileStream(sPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                try
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(F6ClipboardWrapper));
                    return serializer.ReadObject(stream);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Your object cannot be deserialized.\nThe reason is: " + e.ToString());
                    return null;
                }
            }
        }
    #endregion
    }

    #region F6ClipboardWrapper
    /// <summary>
    /// Holds copied items as parallel arrays, where index i of Type (full type name), XML and, when
    /// present, ProxyXML describe one item. Dictionary maps test-condition GUIDs to their XML and
    /// is null for kinds without conditions. [Serializable] lets DataContractSerializer write its
    /// backing fields.
    /// </summary>
    [Serializable()]
    class F6ClipboardWrapper
    {
        public string[] Type { get; set; }
        public string[] XML { get; set; }
        
        public string[] ProxyXML { get; set; }

        public Dictionary<Guid, string> Dictionary { get; set; }

        /// <summary>
        /// Single-item form; a null sProxyXML still produces a one-element array, so ProxyXML is
        /// never null here.
        /// </summary>
        public F6ClipboardWrapper(string sType, string sXML, string sProxyXML, Dictionary<Guid, string> oDictionary)
        {
            this.Type = new string[] { sType };
            this.XML = new string[] { sXML }; 
            this.ProxyXML = new string[] { sProxyXML };
            this.Dictionary = oDictionary;
        }
        public F6ClipboardWrapper(string[] asType, string[] asXML, string[] asProxyXML, Dictionary<Guid, string> oDictionary)
        {
            this.Type = asType;
            this.XML = asXML;
            this.ProxyXML = asProxyXML;
            this.Dictionary = oDictionary;
        }
    }
    #endregion

    /// <summary>
    /// Pairs a pasted plan with its proxy, one per item returned by GetTestPlans.
    /// </summary>
    public class PlanPlusProxy
    {
        public ProtectionSuiteTestPlan Plan;
        public TestPlanProxy Proxy;
        public PlanPlusProxy(ProtectionSuiteTestPlan oPlan, TestPlanProxy oProxy)
        {
            Plan = oPlan;
            Proxy = oProxy;
        }
    }

    public class TestPlusProxy
    {
        public ProtectionSuiteTestBase Test;
        public TestProxy Proxy;
        public TestPlusProxy(ProtectionSuiteTestBase oTest, TestProxy oProxy)
        {
            Test = oTest;
            Proxy = oProxy;
        }
    }

    /// <summary>
    /// Clipboard payload: only the temp-file path, item count and version pass through the
    /// clipboard, so a paste needs the file still on disk. [Serializable] lets Clipboard.SetData
    /// store it under a custom format.
    /// </summary>
    [Serializable()]
    public class FilenamePlusCount
    {
        public string FilePath;
        public int ItemCount;
        public int Version;

        public FilenamePlusCount(string sFilePath, int icItems) 
        {
            FilePath = sFilePath;
            ItemCount = icItems;
            // Every new payload gets Version 7, which GetF6Wrapper passes to
            // F6Dispatcher.ConfirmNewerXmlVersion.
            Version = 7;
        }
    }

    /// <summary>
    /// Sets the base descriptor's FullPath and FileType from the arguments.
    /// </summary>
    public class F6xFileDescriptor : Obsaro.IO.DefaultFileDescriptor
    {
        public F6xFileDescriptor(string sPath, int iFileType) 
        {
            FullPath = sPath;
            FileType = iFileType;
        }
    }

}
