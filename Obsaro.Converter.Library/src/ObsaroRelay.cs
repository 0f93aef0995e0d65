/*
 * Converts one relay record, read from an ODBC database or from the relay's attached XML document,
 * into an F6.Model.Relay that is saved as a .psx file. ConvertData runs the whole build. It reads
 * parent locations and test plans, plus notebook, sampled-value and grouped setting data for
 * F6Test databases. It then creates the relay, fills nameplates and parameters, adds settings,
 * characteristic functions and converted test plans, and reconnects formulas. Most readers fill
 * private lists that later writers consume, so the order of calls inside ConvertData matters.
 * Warnings and errors collect in Messages, and GetMessage turns them into an XML relay element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Globalization;
using Obsaro.Util;
using Obsaro.ProTesT.Common;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.F6.Model;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6;
using Obsaro.FormulaEngine;
using System.ComponentModel;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Abstract base class that will be passed into the ConverterFactory which is then passed into the ProcessXmlFile class so it doesn't need to know which relay is was passed.
    /// </summary>
    public abstract class ObsaroRelay : ConverterBase
    {
        /// <summary>
        /// Database connection used by every SQL reader in this class; it is also handed to each
        /// ObsaroTestPlan and to the F6t function converters created in ReadAndWriteFunction.
        /// </summary>
        private OdbcDb _odbcDb;
        /// <summary>
        /// Schema version of the source database; ConvertData and ReadFromDataset compare it with
        /// F6TestDbConstants.MDB_SCHEMA_VERSION_4_0 to decide whether version-4 data such as
        /// RELAY_SETTING rows, station and apparatus names are used.
        /// </summary>
        private int _dbVersion;
        /// <summary>
        /// Frequency given to the constructor and used as the TimeUnitsConverter reference during
        /// the build; for F6Test databases ConvertData replaces it with the relay's
        /// NominalFrequency before it is passed to test plans and IVF functions.
        /// </summary>
        private double _baseFrequency;
        /// <summary>
        /// Path entry for the relay itself; its Name is the base of the output .psx file name and
        /// is replaced by the nameplate relay name once the relay has been initialized.
        /// </summary>
        private ParentPath _relayPath;
        private RelayData _relayData;
        private SettingsData _settingsData;
        private F6tNotebookData _f6tNotebookData;
        private F6.Model.Relay _protSuiteRelay;
        /// <summary>
        /// Lazily built relay XML element that carries test plan messages and conversion errors;
        /// AddParentElement creates it on first use and GetMessage returns it.
        /// </summary>
        private XElement _relayElement;
        private ETestOrWorksheetType _enumTestOrWorksheetType;
        private BackgroundWorker _worker;
        private string _xmlPath = string.Empty;
        private string _fileNamePath = string.Empty;
        /// <summary>
        /// Recomputed at the start of each ConvertData from _dbVersion; true means the F6Test
        /// version-4 relay settings, station names and apparatus names are read and written.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;
        /// <summary>
        /// Parent locations of the relay, read from the database or from XML; the last entry is
        /// used as the relay's own location and the whole list, in order, forms the output sub
        /// folder.
        /// </summary>
        private List<ParentPath> _paths = new List<ParentPath>();
        private string _databaseName = string.Empty;
        private string _originalDatabaseName = string.Empty;
        private string _transientPath = string.Empty;
        /// <summary>
        /// Source test plan records; ConvertData pairs entry i of this list with entry i of
        /// _psTestPlan when it copies the autorun and enabled flags.
        /// </summary>
        private List<TestPlanData> _testPlans = new List<TestPlanData>();
        private List<F6tRelayFunctionData> _relayFunctiontDataList = new List<F6tRelayFunctionData>();
        private List<F6tNotebookFileData> _f6tNotebookFileDataList = new List<F6tNotebookFileData>();
        private List<SVParameterData> _sVParameterDataList = new List<SVParameterData>();
        private List<F6tWorksheetData> _genericFuncDataList = new List<F6tWorksheetData>();
        private List<ConversionMessageData> _conversionMessages = new List<ConversionMessageData>();
        /// <summary>
        /// F6Test relay settings keyed by GROUP_NUMBER; ReadF6RelaySettingsFromDb fills it and
        /// WriteF6RelaySettingData writes each key's settings into that settings group of the
        /// relay.
        /// </summary>
        private Dictionary<int, F6tRelaySettingDataCollection> m_cRelaySettings = new Dictionary<int, F6tRelaySettingDataCollection>();
        /// <summary>
        /// Converted test plans in conversion order; they are inserted into the relay only after
        /// every source plan has been converted.
        /// </summary>
        private List<ProtectionSuiteTestPlan> _psTestPlan = new List<ProtectionSuiteTestPlan>();

        #region Actions
        /// <summary>
        /// Creates the relay converter.
        /// </summary>
        public ObsaroRelay(BackgroundWorker worker, OdbcDb odbcDb, string xmlPath, int dbVersion, double baseFrequency, string transientPath, ETestOrWorksheetType enumTestOrWorksheetType, string dbName, string origDbName, ELegacyDb eLegacyDb, ERotation ePhaseRotation)
        {
            _worker = worker;
            _odbcDb = odbcDb;
            _xmlPath = xmlPath;
            _dbVersion = dbVersion;
            _baseFrequency = baseFrequency;
            _transientPath = transientPath;
            _enumTestOrWorksheetType = enumTestOrWorksheetType;
            _databaseName = dbName;
            _originalDatabaseName = origDbName;
            // SetLegacyDBType stores the source kind that the rest of the class reads through
            // m_eLegacyDb; ELegacyDb.None marks a ProTesT source, any other value selects the
            // legacy table names and the F6t data classes.
            SetLegacyDBType(eLegacyDb);
            // Copied onto the new relay in ConvertData; for F6Test databases
            // WriteF6tRelayParameters later overwrites the relay's rotation with ERotation.Normal.
            PhaseRotation = ePhaseRotation;
        }

        /// <summary>
        /// The phase rotation for the converter that the GUI may have set.
        /// </summary>
        public ERotation PhaseRotation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets relay attributes for the GUI.
        /// </summary>
        public RelayAttributes RelayAttributes
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the Messages that will be logged.
        /// </summary>
        public List<ConversionMessageData> Messages
        {
            get { return _conversionMessages; }
            set
            {
                // The setter copies the items into the existing list instead of replacing the
                // reference, so code that got the list from the getter keeps seeing the current
                // messages.
                _conversionMessages.Clear();
                _conversionMessages.AddRange(value);
            }
        }

        /// <summary>
        /// The protection suite relay that was built.
        /// </summary>
        public F6.Model.Relay ProtSuiteRelay
        {
            get { return _protSuiteRelay; }
            set { _protSuiteRelay = value; }
        }

        /// <summary>
        /// Convert the xml element into the Protection Suite business object
        /// </summary>
        /// <returns>the new protection suite business object</returns>
        public F6.Model.Relay ConvertData(RelayData relayData, AdvancedNameplateConversionOptions oAdvancedNameplateConversionOptions, bool bBELRAVELFirstRelay)
        {
            // _relayData is read by every reader and writer called from here on. The ratio array
            // is handed to each ObsaroTestPlan with the VT ratio first and the CT ratio second.
            _relayData = relayData;
            var relayCTVT = new double[] { relayData.VTR, relayData.CTR };
            // Decided per call, so one converter object can handle relays from databases of
            // different schema versions.
            m_bIsF6TesTVer4 = (_dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0);

            // The reference frequency is a process-wide singleton. It is set to the converter's
            // base frequency while this relay is built and put back before formulas are
            // reconnected, or when the build is cancelled or fails.
            double dPreviousFrequency = TimeUnitsConverter.Instance.ReferenceFrequency;
            TimeUnitsConverter.Instance.ReferenceFrequency = _baseFrequency;

            try
            {
                // For ProTesT sources _relayData is a PtRelayData; when its XML document is
                // present, that document replaces the database as the source of parents, test
                // plans and settings.
                bool bIsProtest = m_eLegacyDb == ELegacyDb.None;
                // For BELRAVEL conversions the parents are not read here, so _paths and _relayPath
                // must already hold this relay's values, as DoesBELRAVELDbContainOldLocation
                // leaves them.
                if (!IsBELRAVEL)
                {
                    ReadParentsFromDb(bIsProtest);
                }

                // The condition reduces to a legacy source, or a ProTesT source without XML; only
                // then is the output folder resolved here, otherwise _fileNamePath keeps whatever
                // an earlier call set.
                if (!bIsProtest || (bIsProtest && (((PtRelayData)_relayData).XML == null)))
                {
                    CreateParentFolder();
                }

                // A converter object can be reused for several relays; both plan lists are emptied
                // so plans from a previous relay are not converted or inserted again.
                if (_testPlans.Count > 0)
                {
                    _testPlans.Clear();
                    _psTestPlan.Clear();
                }

                // Same source choice as the folder step: database rows for legacy sources and for
                // ProTesT without XML, testPlan elements of the XML document otherwise.
                if (!bIsProtest || (bIsProtest && ((PtRelayData)_relayData).XML == null))
                {
                    ReadTestPlansFromDb();
                }
                else
                {
                    ReadTestPlansFromXml();
                }

                // Read F6Test specific data
                if (IsF6TesTDatabase)
                {
                    // To resolve the DST0016959, the nominal frequency is read from the database
                    // instead of the value set from the GUI before the converter is run.
                    _baseFrequency = relayData.NominalFrequency;                                                                                  
                    // The TimeUnitsConverter still holds the constructor frequency set above; only
                    // the later users of _baseFrequency, the test plans and IVF functions, see the
                    // database value. Notebook and SV rows are only read here and are written onto
                    // the relay further down.
                    ReadF6tNotebookFromDb();
                    ReadSVParameterFromDb();
                    if (m_bIsF6TesTVer4)
                    {
                        ReadF6RelaySettingsFromDb();
                    }
                }

                // Chosen before the relay exists. When a file of that name is already present,
                // GetFileName also appends a numeric suffix to _relayData.Label, and that changed
                // label is what the nameplate receives below.
                string fileName = GetFileName();

                if (_worker != null)
                {
                    // Progress shows the file name relative to the grandparent of _xmlPath: with
                    // _xmlPath C:\Out\Run\Xml the folder is C:\Out, so C:\Out\Run\Xml\Sub\R1.psx
                    // is reported as ...\Run\Xml\Sub\R1.psx.
                    string folderPath = Path.GetDirectoryName(Path.GetDirectoryName(_xmlPath));
                    string relativeFileName = fileName.StartsWith(folderPath) ? "..." + fileName.Substring(folderPath.Length) : fileName;
                    _worker.ReportProgress((int)EConvertProgress.Relay, relativeFileName);
                }

                // NOTE: the location name here might be lower case; need to show original case name - iParentIndex = i;
                // also need to change the name of the owning relay
                string oLocation = _paths[_paths.Count - 1].Name;

                // The relay is created anew on each call. WriteSVParameters relies on its
                // SVSourceSets holding only the sets it creates itself.
                _protSuiteRelay = F6.Model.Relay.CreateNewRelay();

                // Use new API: no more worksheet updates
                _protSuiteRelay.DisconnectFormulas();

                // assign the defaults retrieved from database that GUI may have changed.
                _protSuiteRelay.PhaseRotation = PhaseRotation;

                if (IsF6TesTDatabase && m_bIsF6TesTVer4)
                {
                    // Set before InitializeProtectionSuiteRelay because WriteF6RelaySettingData,
                    // called from there, switches the active group to each group number found in
                    // RELAY_SETTING.
                    _protSuiteRelay.SettingsGroupCount = GetMaxSettingGroupNo();
                }

                // oLocation is the name of the last parent path, so _paths must hold at least one
                // entry. Nameplates, parameters and change info are filled after the test plans
                // are read, so the TestPlanName nameplate source can use the first plan.
                this.InitializeProtectionSuiteRelay(oLocation, oAdvancedNameplateConversionOptions, _paths, this._originalDatabaseName);
                // The output file name was already chosen above; only _relayPath.Name changes,
                // which affects later GetFileName calls and nothing already computed.
                if (!string.IsNullOrEmpty(_protSuiteRelay.OldNameplates.Relay.Name))
                {
                    _relayPath.Name = _protSuiteRelay.OldNameplates.Relay.Name;
                }


                // Read and Write F6tFunctions
                if (IsF6TesTDatabase)
                {
                    // Write notebook to file before function
                    WriteNotebook();

                    // Read and Write Relay Function
                    ReadAndWriteFunction();
                }

                // Read the setting data from db or xml file
                if (bIsProtest)
                {
                    // Settings are converted here only for ProTesT sources; F6Test version-4
                    // settings are written by WriteF6RelaySettingData inside
                    // InitializeProtectionSuiteRelay instead.
                    if (((PtRelayData)_relayData).XML != null)
                    {
                        ReadSettingsFromXml();
                    }
                    else
                    {
                        ReadSettingsFromDb();
                    }
                    // Convert setting data to ProtSuite
                    ConvertSettingsData();
                }

                int currentIndex = 0;
                foreach (TestPlanData data in _testPlans)
                {
                    // Each source plan gets its own converter that shares the relay, output file
                    // name, settings data and CT/VT ratios; its ConvertData fills
                    // ProtectionSuiteTestPlan, which is read back right after.
                    var obsaroTestPlan = new ObsaroTestPlan(_odbcDb, fileName, _dbVersion, _baseFrequency, _transientPath, _settingsData, _enumTestOrWorksheetType, m_eLegacyDb, relayCTVT);
                    obsaroTestPlan.ProtectionSuiteRelay = _protSuiteRelay;                 
                    obsaroTestPlan.ProtectionSuiteTestPlan.Relay = _protSuiteRelay;

                    obsaroTestPlan.RelayAttributes = this.RelayAttributes;
                    obsaroTestPlan.ConvertData(_worker, data, _relayData.TestIntervalPeriod);
                    // On cancellation the reference frequency is restored and null is returned;
                    // formulas stay disconnected and no converted plan is inserted into the relay.
                    if (ConverterHelper.IsWorkerCancelled(_worker))
                    {
                        TimeUnitsConverter.Instance.ReferenceFrequency = dPreviousFrequency;
                        return null;
                    }

                    // Per-plan messages are nested under the relay's XML element, which GetMessage
                    // later returns together with this converter's own messages.
                    XElement xMessages = obsaroTestPlan.GetMessage();
                    if (xMessages != null)
                    {
                        AddToRelayElement(xMessages);
                    }

                    if (obsaroTestPlan.ProtectionSuiteTestPlan != null)
                    {
                        // Generic response tests are finished after conversion: expected values
                        // are set and faults calculated, then ramp-angle expectations or
                        // asynchronous action parameters are updated for those response kinds.
                        // State simulation tests get their cycle durations adjusted.
                        foreach (TestBase oTestBase in obsaroTestPlan.ProtectionSuiteTestPlan.Tests)
                        {
                            if (oTestBase is GenericResponseTest)
                            {
                                GenericResponseTest oGenericRespTest = (GenericResponseTest)oTestBase;
                                oGenericRespTest.ResponseTest.SetAllExpected();
                                oGenericRespTest.PerformFaultCalculation();
                                
                                if (oGenericRespTest.ResponseTest is ResponseTestRampAngle)
                                {
                                    ((ResponseTestRampAngle)oGenericRespTest.ResponseTest).UpdateExpectedValues();
                                }

                                if (oGenericRespTest.ResponseTest is ResponseTestAsynch)
                                {
                                    ((ResponseTestAsynch)oGenericRespTest.ResponseTest).UpdateActionParameters();
                                }
                            }

                            else if (oTestBase is StateSimulationTest)
                            {
                                ((StateSimulationTest)oTestBase).AdjustProtestCycleDurations();
                            }
                        }
                        // Only plans that produced a ProtectionSuiteTestPlan are kept, so
                        // _psTestPlan is shorter than _testPlans when any plan yields null.
                        _psTestPlan.Add(obsaroTestPlan.ProtectionSuiteTestPlan);
                    }

                    currentIndex++;

                    // Tells the GUI that one more test plan has been converted.
                    if (_worker != null) 
                        _worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 1, 0, 0, 0, 0));
                }

                // Relay attributes chosen in the GUI are written only for ProTesT sources.
                if (RelayAttributes != null && m_eLegacyDb == ELegacyDb.None)
                {
                    RelayAttributes.WriteRelayAttributesToRelay(_protSuiteRelay);
                }
            
                //associate each test in each test plan to the relay.
                int testPlanCount = _psTestPlan.Count;
                bool bUsingBaseline = false;
                if (IsBELRAVEL & bBELRAVELFirstRelay)
                {
                    foreach (ProtectionSuiteTestPlan oTestPlan in _psTestPlan)
                    {
                        if(ConverterHelper.DoesTestPlanNameContainFunction(oTestPlan.Label))
                        {
                            break;
                        }
                    }
                }

                // Plans are inserted with position -1 in conversion order, after all of them have
                // been converted.
                for (int i = 0; i < testPlanCount; ++i)
                {
                    ProtectionSuiteTestPlan protestPlan = _psTestPlan[i];
                    _protSuiteRelay.IOHelper.InsertTestPlan(protestPlan, -1);

                    // Entry i of _testPlans is taken to match entry i of _psTestPlan, which holds
                    // while every converted plan was non-null. Autorun and enabled flags keep both
                    // the value, where nonzero means true, and the formula.
                    if (IsF6TesTDatabase)
                    {
                        TestPlanProxy oTestPlan = protestPlan.GetProxy();
                        TestPlanData oTestPlanData = _testPlans[i];

                        oTestPlan.IncludeInAutorun.CurrentValue = oTestPlanData.AutoRun != 0;
                        oTestPlan.IncludeInAutorun.InvariantFormula = oTestPlanData.AutoRunFormula;

                        oTestPlan.Enabled.CurrentValue = oTestPlanData.Enabled != 0;
                        oTestPlan.Enabled.InvariantFormula = oTestPlanData.EnabledFormula;
                    }

                    // Every test run with stored conditions gets a new condition ID and is
                    // registered through the relay's IOHelper, with the relay as owner and an
                    // empty test plan worksheet.
                    foreach (ProtectionSuiteTestBase oTestBase in protestPlan.Tests)
                    {
                        if (oTestBase.HasHistory)
                        {
                            foreach (TestRun oTestRun in ((HistorizedTestBase)oTestBase).TestRuns)
                            {
                                if (oTestRun.TestConditions != null)
                                {
                                    oTestRun.TestConditions.Relay = _protSuiteRelay;
                                    oTestRun.TestConditions.TestPlanWorksheet = new F6.Model.Worksheet();

                                    oTestRun.TestConditionsID = Guid.NewGuid();
                                    _protSuiteRelay.IOHelper.AddTestCondition(protestPlan, oTestRun.TestConditionsID, oTestRun.TestConditions);
                                }
                            }
                        }

                        // The first BELRAVEL relay gets tests marked required, later BELRAVEL relays get
                        // tests not required, and non-BELRAVEL relays get every test required.
                        if (IsBELRAVEL & bBELRAVELFirstRelay)
                        {
                            if (bUsingBaseline)
                            {
                                SetRegulatoryRequired(oTestBase, ConverterHelper.DoesTestPlanNameContainFunction(protestPlan.Label));
                            }
                            else
                            {
                                SetRegulatoryRequired(oTestBase, true);
                            }
                        }

                        if (IsBELRAVEL && !bBELRAVELFirstRelay)
                        {
                            SetRegulatoryRequired(oTestBase, false);
                        }

                        if (!IsBELRAVEL)
                        {
                            SetRegulatoryRequired(oTestBase, true);
                        }

                    }
                }

                TimeUnitsConverter.Instance.ReferenceFrequency = dPreviousFrequency;

                // Formulas were disconnected right after CreateNewRelay; reconnecting them is the
                // last step before the relay is returned.
                _protSuiteRelay.ConnectFormulas();

                return _protSuiteRelay;
            }
            catch (Exception Exp)
            {
                // Any exception restores the process-wide reference frequency before it is
                // rethrown, so a failed relay does not leave the singleton changed for the next
                // conversion.
                TimeUnitsConverter.Instance.ReferenceFrequency = dPreviousFrequency;
                throw Exp;
            }

        }


        private void SetRegulatoryRequired(ProtectionSuiteTestBase oTest, bool bRegulatoryRequired)
        {

            oTest.RegulatoryRequired = bRegulatoryRequired;

        }

        /// <summary>
        /// Initialize the protection suite relay using the relay data.
        /// </summary>
        /// <param name="sLocation">the location name of the relay.</param>
        /// <param name="oAdvancedNameplateConversionOptions">The advanced nameplate conversion options or NULL if not available.</param>
        /// <param name="oDeepestLocationList">The deepest location list or NULL if not available.</param>
        /// <param name="dabaseName">The Original Legacy Database Name</param>
        private void InitializeProtectionSuiteRelay(string sLocation, AdvancedNameplateConversionOptions oAdvancedNameplateConversionOptions, List<ParentPath> oDeepestLocationList, string dabaseName)
        {
            // F6Test relays get their nameplates and electrical parameters from
            // WriteF6tRelayParameters; every other source fills the OldNameplates relay fields
            // directly.
            if (IsF6TesTDatabase)
            {
                WriteF6tRelayParameters(sLocation);
            }
            else
            {
                _protSuiteRelay.OldNameplates.Relay.AssetCode     = _relayData.RelayAssetCode;
                _protSuiteRelay.OldNameplates.Relay.Function      = _relayData.RelayFunction;
                _protSuiteRelay.OldNameplates.Relay.Manufacturer  = _relayData.Manufacturer;

                //version 4.13 - set the model number to blank string.
                _protSuiteRelay.OldNameplates.Relay.ModelNumber   = "";
                _protSuiteRelay.OldNameplates.Relay.Name          = _relayData.Label;
                _protSuiteRelay.OldNameplates.Relay.SerialNumber  = _relayData.SerialNumber;

                _protSuiteRelay.OldNameplates.Relay.FirmwareVersion  = _relayData.RelayFirmwareVersion;
                // DateTime.MinValue marks a missing firmware change date, and FirmwareDate is then
                // left as it was.
                if (_relayData.RelayFwChangeDate != DateTime.MinValue)
                {
                    _protSuiteRelay.OldNameplates.Relay.FirmwareDate = _relayData.RelayFwChangeDate.ToString();
                }

                // Without advanced options the location, circuit, company and division fields are
                // blanked rather than derived from the path.
                if (oAdvancedNameplateConversionOptions == null)
                {
                    _protSuiteRelay.OldNameplates.Relay.Location  = string.Empty;
                    _protSuiteRelay.OldNameplates.Relay.Circuit   = string.Empty;
                    _protSuiteRelay.OldNameplates.Relay.Company   = string.Empty;
                    _protSuiteRelay.OldNameplates.Relay.Division  = string.Empty;
                }
                else
                {
                    // The subclass maps the standard nameplate fields first; the custom mappings
                    // then add pick-list items to the Relay nameplate.
                    SetAdvancedNameplateSettings(_protSuiteRelay, sLocation, oAdvancedNameplateConversionOptions, oDeepestLocationList, _relayData.Label, _relayData.RelayAssetCode, _relayData.RelayFunction);
                    int nCustomCount = oAdvancedNameplateConversionOptions.CustomNameplateMappingOptions.Count;
                    for (int nCount = 0; nCount < nCustomCount; nCount++)
                    {
                        CustomNameplateMapping oCustomNameplate = oAdvancedNameplateConversionOptions.CustomNameplateMappingOptions[nCount];
                        string sPickListCode = oCustomNameplate.PickListCode;
                        string sPickListName = oCustomNameplate.PickListName;
                        // Starting from an empty default means an Undefined source, or a location
                        // level deeper than the path list, gives an empty string, and such items
                        // are not added.
                        string sItemValue = GetAdvancedNameplateString(string.Empty, oCustomNameplate.NameplateSourceValue, oDeepestLocationList, _relayData.Label);
                        if (sItemValue.Length > 0)
                            _protSuiteRelay.GetNameplate("Relay").AddItem(sPickListCode, sPickListName, sItemValue);
                    }
                }
            }
            // Change info is set on both branches; owner and creator both come from Originator,
            // and LatestTime and TimeStamp are converted to UTC.
            _protSuiteRelay.ChangeInfo.Owner = _relayData.Originator;
            _protSuiteRelay.ChangeInfo.DateModified_utc = Obsaro.Util.DateHelper.ConvertToUtc(_relayData.LatestTime);
            _protSuiteRelay.ChangeInfo.CreatedBy = _relayData.Originator;
            _protSuiteRelay.ChangeInfo.DateCreated_utc = Obsaro.Util.DateHelper.ConvertToUtc(_relayData.TimeStamp);
        }

        /// <summary>
        /// Returns sNameplateItem unchanged when the source is Undefined, the location list is null
        /// or empty, or the requested level does not exist. LocationN takes entry N-1 from the top;
        /// LocationLast, LastM1 and LastM2 count back from the deepest entry. With paths Region,
        /// Station, Bay, Location2 gives Station, LocationLastM2 gives Region and Location4 keeps
        /// the default.
        /// </summary>
        protected string GetAdvancedNameplateString(string sNameplateItem, ENameplateSource oNameplateSource, List<ParentPath> oDeepestLocationList, string relayName)
        {
            if ((oDeepestLocationList == null) || (oDeepestLocationList.Count == 0) || (oNameplateSource == ENameplateSource.Undefined))
                return (sNameplateItem);

            string sReplacementValue = sNameplateItem;
            int nCount = oDeepestLocationList.Count;
            switch (oNameplateSource)
            {
                case ENameplateSource.Location1: if (nCount >= 1) { sReplacementValue = oDeepestLocationList[0].Name; } break;
                case ENameplateSource.Location2: if (nCount >= 2) { sReplacementValue = oDeepestLocationList[1].Name; } break;
                case ENameplateSource.Location3: if (nCount >= 3) { sReplacementValue = oDeepestLocationList[2].Name; } break;
                case ENameplateSource.Location4: if (nCount >= 4) { sReplacementValue = oDeepestLocationList[3].Name; } break;
                case ENameplateSource.Location5: if (nCount >= 5) { sReplacementValue = oDeepestLocationList[4].Name; } break;
                case ENameplateSource.Location6: if (nCount >= 6) { sReplacementValue = oDeepestLocationList[5].Name; } break;
                case ENameplateSource.Location7: if (nCount >= 7) { sReplacementValue = oDeepestLocationList[6].Name; } break;
                case ENameplateSource.Location8: if (nCount >= 8) { sReplacementValue = oDeepestLocationList[7].Name; } break;
                case ENameplateSource.Location9: if (nCount >= 9) { sReplacementValue = oDeepestLocationList[8].Name; } break;
                case ENameplateSource.Location10: if (nCount >= 10) { sReplacementValue = oDeepestLocationList[9].Name; } break;

                case ENameplateSource.LocationLast: if (nCount >= 1) { sReplacementValue = oDeepestLocationList[nCount - 1].Name; } break;
                case ENameplateSource.LocationLastM1: if (nCount >= 2) { sReplacementValue = oDeepestLocationList[nCount - 2].Name; } break;
                case ENameplateSource.LocationLastM2: if (nCount >= 3) { sReplacementValue = oDeepestLocationList[nCount - 3].Name; } break;

                case ENameplateSource.RelayName: sReplacementValue = relayName; break;
                case ENameplateSource.DatabaseName: sReplacementValue = _originalDatabaseName; break;
                // Uses the first test plan's Description, or an empty string when no plans were
                // read; ConvertData fills the plan list before nameplates are initialized.
                case ENameplateSource.TestPlanName:
                    if (_testPlans != null && _testPlans.Count > 0) 
                        sReplacementValue = _testPlans[0].Description; 
                    else
                        sReplacementValue = string.Empty;

                    break;
            }

            return (sReplacementValue);
        }

        /// <summary>
        /// Same resolution for the F6Test source enum, which offers only the first three levels,
        /// the last three levels, relay name and database name; any other value returns
        /// sNameplateItem.
        /// </summary>
        protected string GetAdvancedNameplateString(string sNameplateItem, EF6TestNameplateSource oNameplateSource, List<ParentPath> oDeepestLocationList, string relayName)
        {
            if ((oDeepestLocationList == null) || (oDeepestLocationList.Count == 0) || (oNameplateSource == EF6TestNameplateSource.Undefined))
                return (sNameplateItem);

            string sReplacementValue = sNameplateItem;
            int nCount = oDeepestLocationList.Count;
            switch (oNameplateSource)
            {
                case EF6TestNameplateSource.Location1: if (nCount >= 1) { sReplacementValue = oDeepestLocationList[0].Name; } break;
                case EF6TestNameplateSource.Location2: if (nCount >= 2) { sReplacementValue = oDeepestLocationList[1].Name; } break;
                case EF6TestNameplateSource.Location3: if (nCount >= 3) { sReplacementValue = oDeepestLocationList[2].Name; } break;

                case EF6TestNameplateSource.LocationLast: if (nCount >= 1) { sReplacementValue = oDeepestLocationList[nCount - 1].Name; } break;
                case EF6TestNameplateSource.LocationLastM1: if (nCount >= 2) { sReplacementValue = oDeepestLocationList[nCount - 2].Name; } break;
                case EF6TestNameplateSource.LocationLastM2: if (nCount >= 3) { sReplacementValue = oDeepestLocationList[nCount - 3].Name; } break;

                case EF6TestNameplateSource.RelayName: sReplacementValue = relayName; break;
                case EF6TestNameplateSource.DatabaseName: sReplacementValue = _originalDatabaseName; break;
            }

            return (sReplacementValue);
        }

        /// <summary>
        /// Read the settings data from the database
        /// </summary>
        private void ReadSettingsFromDb()
        {
            DataSet ds = null;
            string sql = null;

            // The query returns column lengths instead of contents; SettingsData receives the row
            // and _odbcDb and reads what it needs from there.
            try
            {
                // rely on database to get length, 0 means null field
                sql = ConverterHelper.BuildFormattedString(
                    "select setting_id, " +
                    "length(protection_setting_label), length(protection_setting_value), length(protection_setting_comments), " +
                    "length(calculated_setting_label1), length(calculated_setting_value1), length(calculated_setting_comments1), " +
                    "length(calculated_setting_label2), length(calculated_setting_value2), length(calculated_setting_comments2), " +
                    "length(characteristic_table_type), length(characteristic_table_name), length(characteristic_table_mfr), " +
                    "length(characteristic_curve), length(filename) " +
                    "from ProTesT.Settings where Relay_Id = {0}",
                     _relayData.RelayId);

                ds = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException Exp)
            {
                throw Exp;
            }

            // Only the first Settings row for the relay is used; when the query returns no rows,
            // _settingsData is left unchanged.
            if (ds != null)
            {
                DataTable dataTable = ds.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    _settingsData = new SettingsData(dataTable.Rows[0], _odbcDb);
                    if (_settingsData != null)
                    {
                        // Translation runs on the freshly read data before ConvertSettingsData
                        // consumes the lists.
                        _settingsData.TranslateSettingsData(_odbcDb);
                    }
                }
            }
        }
        /// <summary>
        /// GetElementsByTagName searches the whole document, so every protectionSetting,
        /// calculatedSetting and characteristicTables element counts wherever it sits. An element
        /// is kept when at least one of its child values is non-empty; elements with all values
        /// empty are dropped.
        /// </summary>
        private void ReadSettingsFromXml()
        {
            _settingsData = new SettingsData();

            // protection settings
            XmlNodeList protectionSettingNodes = ((PtRelayData)_relayData).XML.GetElementsByTagName("protectionSetting");
            foreach (XmlElement protectionSettingElement in protectionSettingNodes)
            {
                string ptLabel = ReadXmlString(protectionSettingElement, "protectionLabel");
                string ptComments = ReadXmlString(protectionSettingElement, "protectionComments");
                string ptValue = ReadXmlString(protectionSettingElement, "protectionValue");

                if (!string.IsNullOrEmpty(ptLabel) || !string.IsNullOrEmpty(ptComments) || !string.IsNullOrEmpty(ptValue))
                {
                    var protectionSettingsData = new ProtectionSettingsData
                    {
                        PtLabel = ptLabel,
                        PtValue = ptValue,
                        PtComments = ptComments
                    };
                    _settingsData.ProtectionSettingsList.Add(protectionSettingsData);
                }
            }

            // calculated settings
            XmlNodeList calculatedSettingNodes = ((PtRelayData)_relayData).XML.GetElementsByTagName("calculatedSetting");
            foreach (XmlElement calculatedSettingElement in calculatedSettingNodes)
            {
                string csLabel = ReadXmlString(calculatedSettingElement, "calculatedLabel");
                string csComments = ReadXmlString(calculatedSettingElement, "calculatedComments");
                string csValue = ReadXmlString(calculatedSettingElement, "calculatedValue");
                string csFormula = ReadXmlString(calculatedSettingElement, "calculatedFormula");
                if (!string.IsNullOrEmpty(csLabel) || !string.IsNullOrEmpty(csComments) || !string.IsNullOrEmpty(csValue) || !string.IsNullOrEmpty(csFormula))
                {
                    var calculatedSettingsData = new CalculatedSettingsData
                    {
                        CsLabel = csLabel,
                        CsValue = csValue,
                        CsComments = csComments,
                        CsFormula = csFormula
                    };
                    _settingsData.CalculatedSettingsList.Add(calculatedSettingsData);
                }
            }

            // charactersitic tables
            XmlNodeList charNodes = ((PtRelayData)_relayData).XML.GetElementsByTagName("characteristicTables");
            foreach (XmlElement charElement in charNodes)
            {
                string ctType = ReadXmlString(charElement, "characteristicType");
                string ctName = ReadXmlString(charElement, "characteristicName");
                string ctCurve = ReadXmlString(charElement, "characteristicCurve");
                string ctCurveFormula = ReadXmlString(charElement, "characteristicCurveFormula");

                if (!string.IsNullOrEmpty(ctType) || !string.IsNullOrEmpty(ctName) || !string.IsNullOrEmpty(ctCurve) || !string.IsNullOrEmpty(ctCurveFormula))
                {
                    var curveData = new CurveData
                    {
                        CtType = ctType,
                        CtName = ctName,
                        CtCurve = ctCurve,
                        CtFormula = ctCurveFormula
                    };
                    _settingsData.CharacteristicCurvesList.Add(curveData);
                }
            }
        }


        /// <summary>
        /// Writes _settingsData into the relay: protection settings become relay settings,
        /// calculated settings become default worksheet entries, and characteristic tables become
        /// time or impedance functions. Nothing happens when no settings data exists.
        /// </summary>
        private void ConvertSettingsData()
        {
            if (_settingsData != null)
            {
                // process protection settings
                for (int i = 0; i < _settingsData.ProtectionSettingsList.Count; i++)
                {
                    string label = _settingsData.ProtectionSettingsList[i].PtLabel;

                    // The label is used as both name and full name, the position is -1, and the
                    // setting is not marked general.
                    F6.Model.Setting newSetting = _protSuiteRelay.InsertSetting(false, -1, label, label);
                    newSetting.Comment = _settingsData.ProtectionSettingsList[i].PtComments;
                    newSetting.Value = _settingsData.ProtectionSettingsList[i].PtValue;
                }

                // Group 0 is made active only after all protection settings are inserted.
                _protSuiteRelay.SetActiveSettingsGroup(0);

                // process calcualted settings
                for (int i = 0; i < _settingsData.CalculatedSettingsList.Count; ++i)
                {
                    // The 1-based row number (i + 1) only appears in the reference warning; 2 is
                    // passed as the column argument.
                    AddWorksheetEntry(_settingsData.CalculatedSettingsList[i].CsLabel, _settingsData.CalculatedSettingsList[i].CsValue,
                        _settingsData.CalculatedSettingsList[i].CsFormula, _settingsData.CalculatedSettingsList[i].CsComments, i + 1, 2);
                }
                // Formulas are connected after the calculated entries exist and before the
                // characteristic functions are created.
                _protSuiteRelay.ConnectFormulas();

                // process the characteristic curves
                for (int i = 0; i < _settingsData.CharacteristicCurvesList.Count; ++i)
                {
                    // Only the exact, case-sensitive types Time and Impedance are converted; any
                    // other non-empty type is ignored without a message.
                    if (_settingsData.CharacteristicCurvesList[i].CtType.Length > 0)
                    {
                        if (_settingsData.CharacteristicCurvesList[i].CtType == "Time")
                        {
                            SetTimeCharacteristic(_settingsData.CharacteristicCurvesList[i]);
                        }
                        else if (_settingsData.CharacteristicCurvesList[i].CtType == "Impedance")
                        {
                            SetImpedanceCharacteristic(_settingsData.CharacteristicCurvesList[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one calculated setting to the default worksheet when it counts as content, and
        /// warns when its formula refers to other cells. For a non-F6Test source, a label with both
        /// value and formula empty is dropped, while F6Test keeps it.
        /// </summary>
        private void AddWorksheetEntry(string label, string value, string formula, string comments, int row, int col)
        {
            bool bHasContent;

            if (IsF6TesTDatabase)
            {
                // for F6Test: don't assume that just an invariant value is always po entered - F6Test can have values entered.
                bHasContent = label.Length > 0;
            }
            else
            {
                // Protest: as old code.
                bHasContent = (label.Length > 0) && (value.Length > 0 || formula.Length > 0);
            }
            if (bHasContent)
            {
                // The arguments go as label, formula, value, comments, which is not the order of
                // this method's own parameters.
                _protSuiteRelay.DefaultWorksheet.AppendInvariantEntry(label, formula, value, comments);

                // The warning is raised for a relative reference, or for references that
                // FormulaHasReferences finds with 1, 200 and column B; it names the row, label and
                // formula.
                if (ConverterHelper.HasRelativeReference(formula) || ConverterHelper.FormulaHasReferences(formula, 1, 200, "B"))
                {
                    AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.DeviceSettings, 
                        ConverterHelper.BuildFormattedString(SR.Conv_emReferenceFormula, new object[] { row.ToString(), label, formula }));
                }
            }
        }
        /// <summary>
        /// go to the database and collect all test plans associated with the relay
        /// </summary>
        private void ReadTestPlansFromDb()
        {
            DataSet ds = null;
            // ProTesT sources read the schema-qualified ProTesT.Test_Plan table, legacy sources
            // the plain Test_Plan table; both sort by Order_number, so plan order follows the
            // source.
            string sql = (m_eLegacyDb == ELegacyDb.None) ? "select * from ProTesT.Test_Plan where Relay_Id = {0} order by Order_number" : "SELECT * FROM Test_Plan WHERE Relay_Id = {0} ORDER BY Order_number";
            sql = ConverterHelper.BuildFormattedString(sql, _relayData.RelayId);
            ds = _odbcDb.ExecuteDataSet(sql);
            if (ds != null)
            {
                // Rows are appended to _testPlans; emptying the list beforehand is left to
                // ConvertData.
                ReadFromDataset(ds);
            }
        }
        private void ReadTestPlansFromXml()
        {
            // Only ProTesT XML carries test plans here; for any legacy source this adds nothing.
            if (m_eLegacyDb == ELegacyDb.None)
            {
                XmlNodeList nodes = ((PtRelayData)_relayData).XML.GetElementsByTagName("testPlan");
                foreach (XmlElement element in nodes)
                {
                    _testPlans.Add(new PtTestPlanData(element));
                }
            }
        }

        private void ReadFromDataset(DataSet ds)
        {
            if (ds != null)
            {
                DataTable testPlanTable = ds.Tables[0];
                if (testPlanTable != null)
                {
                    TestPlanData testData = null;
                    foreach (DataRow dr in testPlanTable.Rows)
                    {
                        // ProTesT rows become PtTestPlanData stamped with the relay's TimeStamp;
                        // legacy rows become F6tTestPlanData told whether the schema is version 4
                        // or later.
                        if (m_eLegacyDb == ELegacyDb.None)
                            testData = new PtTestPlanData(dr, _relayData.TimeStamp);
                        else
                        {
                            bool bIsF6TesTVersion4 = _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0;
                            testData = new F6tTestPlanData(dr, bIsF6TesTVersion4);
                        }

                        _testPlans.Add(testData);
                    }
                }
            }
        }

        /// <summary>
        /// go to the database or xml and collect all parents
        /// </summary>
        private void ReadParentsFromDb(bool bIsProtest)
        {
            // Starts over on every call, so repeated calls do not accumulate locations.
            _paths.Clear();

            // The relay path starts with the database label; CreateParentFolder, GetFileName and
            // ConvertData read it.
            _relayPath = new ParentPath();
            _relayPath.Id = _relayData.RelayId;
            _relayPath.Name = _relayData.Label;

            // Legacy sources and ProTesT without XML walk the location hierarchy in the database;
            // ProTesT with XML reads location elements instead. The ProTesT branch casts
            // _relayData to PtRelayData.
            if (!bIsProtest)
            {
                ReadParentLocationFromDb(_relayData.LocationId, _odbcDb, _paths, bIsProtest);
            }
            else
            {
                if (((PtRelayData)_relayData).XML == null)
                {
                    ReadParentLocationFromDb(_relayData.LocationId, _odbcDb, _paths, bIsProtest);
                }
                else
                {
                    ReadLocationFromXML();
                }
            }
        }

        /// <summary>
        /// Gets whether the path of the relay to be converted contains the word OLD.
        /// </summary>
        /// <param name="relayData"> The relay object to be converted.</param>
        /// <param name="sFolderPath"></param>
        /// <returns>True indicates that the location contains the word OLD, False indicates that the path doesnt contain the word OLD .</returns>
        public bool DoesBELRAVELDbContainOldLocation(RelayData relayData, out string sFolderPath)
        {
            _relayData = relayData;
            sFolderPath = string.Empty;
            // Passes true, so relayData must be a PtRelayData. CreateParentFolder resolves the
            // folder path without creating a directory for BELRAVEL.
            ReadParentsFromDb(true);

            CreateParentFolder();

            // Only the deepest location is checked, case-insensitively; an OLD higher up the path
            // does not count, and a relay with no parents returns false. sFolderPath is set only
            // when the result is false.
            if (_paths.Count > 0 && _paths[_paths.Count - 1].Name.Contains("OLD", StringComparison.OrdinalIgnoreCase))
            {
                return  true;
            }

            sFolderPath = _fileNamePath;
            return false;
        }

        private void ReadLocationFromXML()
        {
            // Locations are appended in document order, so the last location element becomes the
            // relay's location in ConvertData.
            XmlNodeList nodes = ((PtRelayData)_relayData).XML.GetElementsByTagName("location");
            foreach (XmlElement element in nodes)
            {
                ParentPath p = new ParentPath();
                p.Id = ReadXmlInt(element, "locationId");
                p.Name = ReadXmlString(element, "locationName");
                _paths.Add(p);
            }
        }

        /// <summary>
        /// Creates the parent folder.
        /// </summary>
        private void CreateParentFolder()
        {
            // Builds _xmlPath plus one folder per parent, removes every period from the sub path,
            // fixes forbidden folder names and stores the result in _fileNamePath. If
            // MakeValidFilename keeps a parent named North.Yard as it is, its folder becomes
            // NorthYard.
            string dirPath = string.Empty;
            string subPath = GetSubPath();
            subPath = subPath.Replace(".", "");

            dirPath = Path.Combine(_xmlPath, subPath);
            dirPath = FileHelper.FixForbiddenFolderNames(dirPath);

            //Create Directory only if it is not BELRAVEL converter
            if (!Directory.Exists(dirPath) && !IsBELRAVEL)
            {
                Directory.CreateDirectory(dirPath);
            }
            // _fileNamePath is set even when no directory is created, so BELRAVEL runs still get a
            // path to hand back.
            _fileNamePath = dirPath;
        }

        public string GetFileName()
        {
            // Picks a .psx path in _fileNamePath that does not exist yet, based on
            // _relayPath.Name; an empty cleaned name becomes _. With Feeder.psx and Feeder_1.psx
            // present, the loop tries Feeder_1 and Feeder_2, stops at Feeder_2.psx with index 3,
            // and the label gets _2.
            string directoryPath = string.Empty;
            var cleanName = ConverterHelper.MakeValidFilename(_relayPath.Name).Trim();
            if (cleanName.Length == 0)
            {
                cleanName = "_";
            }

            directoryPath = _fileNamePath;
            //Remove periods, because Protection suite won't open an xml file with periods in the filename.
            var relayName = cleanName.Replace(".", "");
            string xmlFilename = Path.Combine(directoryPath, string.Format("{0}{1}", relayName, ".psx"));

            int index = 1;
            while (File.Exists(xmlFilename))
            {
                var clean = cleanName + "_" + index.ToString();
                xmlFilename = Path.Combine(directoryPath, string.Format("{0}{1}", clean, ".psx"));
                index++;
            }

            // index - 1 is the suffix of the chosen file; the label changes only when a suffix was
            // needed, so nameplate and file name agree.
            if (index > 1)
            {
                _relayData.Label = _relayData.Label + "_" + (index - 1).ToString();
            }

            return xmlFilename;
        }

        public string GetFileName(string sFolderPath)
        {
            // Same naming as GetFileName, but _fileNamePath is recomputed through
            // CreateParentFolder first, and sFolderPath is used instead when it is not null or
            // empty.
            string directoryPath = string.Empty;
            var cleanName = ConverterHelper.MakeValidFilename(_relayPath.Name).Trim();
            if (cleanName.Length == 0)
            {
                cleanName = "_";
            }

            CreateParentFolder();

            directoryPath = string.IsNullOrEmpty(sFolderPath) ? this._fileNamePath : sFolderPath;

            //Remove periods, because Protection suite won't open an xml file with periods in the filename.
            var relayName = cleanName.Replace(".", "");
            string xmlFilename = Path.Combine(directoryPath, string.Format("{0}{1}", relayName, ".psx"));

            int index = 1;
            while (File.Exists(xmlFilename))
            {
                var clean = cleanName + "_" + index.ToString();
                xmlFilename = Path.Combine(directoryPath, string.Format("{0}{1}", clean, ".psx"));
                index++;
            }

            if (index > 1)
            {
                _relayData.Label = _relayData.Label + "_" + (index - 1).ToString();
            }

            return xmlFilename;
        }

        /// <summary>
        /// Gets the sub path.
        /// </summary>
        /// <returns></returns>
        private string GetSubPath()
        {
            // Each parent becomes one folder name followed by a backslash, in list order. For
            // legacy sources a parent with a non-blank AssetNumber is named Name_AssetNumber, so
            // Bay 3 with asset 117 gives Bay 3_117\; ProTesT parents use the name only.
            StringBuilder path = new StringBuilder();

            foreach (ParentPath p in _paths)
            {
                if (m_eLegacyDb != ELegacyDb.None && !string.IsNullOrEmpty(p.AssetNumber) && !string.IsNullOrWhiteSpace(p.AssetNumber))
                {
                    path.AppendFormat("{0}\\", ConverterHelper.MakeValidFilename(p.Name + "_" + p.AssetNumber));
                }
                else
                {
                    path.AppendFormat("{0}\\", ConverterHelper.MakeValidFilename(p.Name));
                }
            }

            return path.ToString();
        }

        /// <summary>
        /// Creates a Time function named after the legacy curve with one LogicCheck fault at index
        /// 0. The curve's other data rows go into the fault worksheet, and the function is inserted
        /// into the relay. A characteristic element is added only when the curve has data rows.
        /// </summary>
        private void SetTimeCharacteristic(CurveData charCurveData)
        {
            if (charCurveData != null)
            {
                RelayFunctionTime timeFunction = (RelayFunctionTime)RelayFunctionBase.Create(EFunctionType.Time, charCurveData.CtName, _protSuiteRelay);

                TimeFaultSpec protSuiteTime = new TimeFaultSpec();
                timeFunction.InsertNewFault(0, protSuiteTime, charCurveData.CtName, EFaultType.LogicCheck, false);

                // Rows whose label appears in ConverterHelper.TimeLabels are left out of the
                // worksheet.
                if (charCurveData.CharData != null)
                    AddCharacteristicEntries(protSuiteTime.Worksheet, charCurveData.CharData.CharDataLabelValueFormulaList, ConverterHelper.TimeLabels);

                _protSuiteRelay.InsertFunction(-1, timeFunction);

                if (charCurveData.CharData != null && charCurveData.CharData.CharDataLabelValueFormulaList.Count > 0)
                {
                    TimeCharacteristicElement newElement = new TimeCharacteristicElement();

                    //Add the element to the fault spec, which defaults the time to 0.1, so make sure this happens before we set the time.
                    newElement.ParentSpec = protSuiteTime;
                    newElement.InitializeDefaults(protSuiteTime);

                    // only write formula nessecary
                    if (string.IsNullOrEmpty(charCurveData.CtFormula))
                    {
                        // Without a curve formula, the curve name itself is the current value of
                        // the characteristic reference.
                        newElement.CharacteristicReference.CurrentValue = charCurveData.CtCurve;
                    }
                    else
                    {
                        newElement.CharacteristicReference.InvariantFormula = charCurveData.CtFormula;
                    }

                    newElement.Family = charCurveData.CtMfr;

                    CharDataLabelValueFormula labelValueFormula = null;

                    // SEL inverse TimeDialSetting - no longer valid
                    labelValueFormula = charCurveData.CharData.FindByLabel("TimeDial");
                    SetCharacteristicValue(newElement.TimeDialSetting, labelValueFormula);

                    // TapSetting -> (was 30) -> PickupSetting
                    labelValueFormula = charCurveData.CharData.FindByLabel("TapValue");
                    SetCharacteristicValue(newElement.PickupSetting, labelValueFormula);

                    // The element joins OverTimeElements before UpdateCharacteristic runs; a null
                    // Characteristic afterwards is reported as an error naming the curve, the
                    // reference and the manufacturer.
                    protSuiteTime.OverTimeElements.Add(newElement);

                    newElement.UpdateCharacteristic();

                    if (newElement.Characteristic == null)
                    {
                        string sMessage = ConverterHelper.BuildFormattedString(SR.Conv_emCharacteristicLookupNotPresent, charCurveData.CtName,
                                          newElement.CharacteristicReference.CurrentValue, charCurveData.CtMfr);
                        AddToConverterMessage(Messages, EMessageType.Error, EMessageSource.BinaryCharacteristics, sMessage);
                    }

                    // set to name that legacy characteristic uses, not the characteristic name
                    newElement.Label = charCurveData.CtName;
                }
            }
        }

        /// <summary>
        /// Creates an Impedance function with one LogicCheck fault and, when the curve has data
        /// rows, one zone shaped by CtCurve: Mho, OMho, Quad Polar or Quad Rect. Known labels fill
        /// the shape's fields, TimeDelay and TimeUnits set the operating time, and the other rows
        /// go to the zone worksheet.
        /// </summary>
        private void SetImpedanceCharacteristic(CurveData charCurveData)
        {
            if (charCurveData != null)
            {
                RelayFunctionImpedance impedanceFunction = (RelayFunctionImpedance)RelayFunctionBase.Create(EFunctionType.Impedance, charCurveData.CtName, _protSuiteRelay);

                var Zone = new ImpedanceFaultSpec();
                impedanceFunction.InsertNewFault(0, Zone, charCurveData.CtName, EFaultType.LogicCheck, false);

                _protSuiteRelay.InsertFunction(-1, impedanceFunction);

                // now create the impedance zone
                ZoneElementBase zoneElementBase = null;
                CharDataLabelValueFormula labelValueFormula = null;

                string[] charDataLabelsExclude = null;

                if (charCurveData.CharData != null && charCurveData.CharData.CharDataLabelValueFormulaList.Count > 0)
                {
                    switch (charCurveData.CtCurve)
                    {
                        // Mho: MTA sets the characteristic angle and FReach the forward reach.
                        case "Mho":

                            ZoneElementMho mho = new ZoneElementMho();
                            mho.Label = "Mho";

                            zoneElementBase = mho;
                            Zone.AddNewZone(zoneElementBase);
                            labelValueFormula = charCurveData.CharData.FindByLabel("MTA");
                            SetCharacteristicValue(mho.Angle, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("FReach");
                            SetCharacteristicValue(mho.Reach, labelValueFormula);
                            charDataLabelsExclude = ConverterHelper.MhoLabels;
                            break;

                        // Offset mho uses the mho fields plus RReach as offset and RMTA as offset
                        // angle.
                        case "OMho":

                            ZoneElementOMho offsetMho = new ZoneElementOMho();
                            offsetMho.Label = "OMho";
                            zoneElementBase = offsetMho;

                            Zone.AddNewZone(zoneElementBase);

                            labelValueFormula = charCurveData.CharData.FindByLabel("MTA");
                            SetCharacteristicValue(offsetMho.Angle, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("FReach");
                            SetCharacteristicValue(offsetMho.Reach, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("RReach");
                            SetCharacteristicValue(offsetMho.Offset, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("RMTA");
                            SetCharacteristicValue(offsetMho.OffsetAngle, labelValueFormula);
                            charDataLabelsExclude = ConverterHelper.OMhoLabels;
                            break;

                        // Quad polar: four corners, each taking ReachN as magnitude Z and AngleN
                        // as angle Theta; points 0 to 3 map to labels 1 to 4.
                        case "Quad Polar":

                            ZoneElementQuad quadPolarZone = new ZoneElementQuad(ECoordinateType.Polar);
                            quadPolarZone.Label = "Quad Polar";
                            zoneElementBase = quadPolarZone;

                            Zone.AddNewZone(zoneElementBase);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Reach1");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[0]).Z, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("Angle1");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[0]).Theta, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Reach2");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[1]).Z, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("Angle2");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[1]).Theta, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Reach3");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[2]).Z, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("Angle3");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[2]).Theta, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Reach4");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[3]).Z, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("Angle4");
                            SetCharacteristicValue(((PolarPointFormula)quadPolarZone.Points[3]).Theta, labelValueFormula);
                            charDataLabelsExclude = ConverterHelper.QuadPolarLabels;
                            break;

                        // Quad rectangular: four corners, each taking ResN as R and ReactN as X;
                        // points 0 to 3 map to labels 1 to 4.
                        case "Quad Rect":

                            ZoneElementQuad quadRectZone = new ZoneElementQuad(ECoordinateType.Cartesian);
                            quadRectZone.Label = "Quad Rect";
                            zoneElementBase = quadRectZone;

                            Zone.AddNewZone(zoneElementBase);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Res1");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[0]).R, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("React1");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[0]).X, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Res2");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[1]).R, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("React2");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[1]).X, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Res3");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[2]).R, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("React3");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[2]).X, labelValueFormula);

                            labelValueFormula = charCurveData.CharData.FindByLabel("Res4");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[3]).R, labelValueFormula);
                            labelValueFormula = charCurveData.CharData.FindByLabel("React4");
                            SetCharacteristicValue(((CartesianPointFormula)quadRectZone.Points[3]).X, labelValueFormula);
                            charDataLabelsExclude = ConverterHelper.QuadRectangularLabels;
                            break;
                    }

                    // write the charactersitic zone side data TimeDelay, TimeUnits

                    labelValueFormula = charCurveData.CharData.FindByLabel("TimeDelay");
                    // The delay is stored in the source units first and scaled to seconds by the
                    // TimeUnits step below.
                    SetCharacteristicValue(zoneElementBase.NominalOpTime, labelValueFormula);

                    labelValueFormula = charCurveData.CharData.FindByLabel("TimeUnits");
                    string timeValue = labelValueFormula.CdValue;
                    EDisplayUnitsTime newDbTimeUnits = EDisplayUnitsTime.Seconds;
                    double dTimeUnits = 1.0d;
                    // Converts to seconds: mSec multiplies by 0.001, Cycles by one period of the
                    // relay's nominal frequency, and any other text stays seconds. So 5 cycles at
                    // 60 Hz become 5 × 1/60 ≈ 0.0833 s, and 50 mSec become 0.05 s. FormulaUnits
                    // records the source unit.
                    switch (timeValue)
                    {
                        case "mSec":
                            newDbTimeUnits = EDisplayUnitsTime.Milliseconds;
                            dTimeUnits = 0.001;
                            break;
                        case "Cycles":
                            newDbTimeUnits = EDisplayUnitsTime.Cycles;
                            dTimeUnits = 1.0d / _protSuiteRelay.NominalFrequency.CurrentValue;
                            break;
                    }
                    zoneElementBase.NominalOpTime.FormulaUnits = newDbTimeUnits;
                    zoneElementBase.NominalOpTime.CurrentValue *= dTimeUnits;
                    AddCharacteristicEntries(zoneElementBase.Worksheet, charCurveData.CharData.CharDataLabelValueFormulaList, charDataLabelsExclude);
                }
            }
        }
        /// <summary>
        /// Copies every data row whose label is not in asExcludeList into the worksheet. It warns
        /// when a copied formula has a relative reference, or references that FormulaHasReferences
        /// finds with 1, 10 and columns B and D; the warning names the label and formula.
        /// </summary>
        private void AddCharacteristicEntries(Worksheet oWorksheet, List<CharDataLabelValueFormula> labelValueList, string[] asExcludeList)
        {
            for (int i = 0; i < labelValueList.Count; i++)
            {
                if(Array.IndexOf(asExcludeList, labelValueList[i].CdLabel) < 0) // skip formulas handled by elemnt above
                {
                    AddWorksheetEntry(oWorksheet, labelValueList[i].CdLabel, labelValueList[i].CdFormula, labelValueList[i].CdValue, string.Empty);

                    if (ConverterHelper.HasRelativeReference(labelValueList[i].CdFormula) || ConverterHelper.FormulaHasReferences(labelValueList[i].CdFormula, 1, 10, "B", "D"))
                    {
                        AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.BinaryGraph,
                            ConverterHelper.BuildFormattedString(SR.Conv_emCharDataReferenceFormula, new object [] { labelValueList[i].CdLabel, labelValueList[i].CdFormula }));
                    }
                }
            }
        }

        private void AddWorksheetEntry(Worksheet oWorksheet, string label, string formula, string value, string comment)
        {
            WorksheetEntry worksheetEntry = new WorksheetEntry();

            // The entry is added to the worksheet before its fields are set. This overload takes
            // label, formula, value, comment, unlike the default-worksheet overload that takes
            // label, value, formula, comments.
            oWorksheet.Add(worksheetEntry);

            worksheetEntry.Symbol = label;
            worksheetEntry.InvariantFormula = formula;
            worksheetEntry.CurrentValue = value;
            worksheetEntry.Comment = comment;
        }

        private void SetCharacteristicValue(FormulaHolder<double> oHolder, CharDataLabelValueFormula cdLabelValueFormula)
        {
            // A formula wins over a value. Otherwise a value that is numeric in invariant culture
            // is parsed, so 2.5 reads as 2.5 whatever the machine culture. A null row, or one with
            // neither formula nor numeric value, leaves the holder unchanged.
            if (cdLabelValueFormula != null)
            {
                if (cdLabelValueFormula.CdFormula.Length > 0)
                {
                    oHolder.InvariantFormula = cdLabelValueFormula.CdFormula;
                }
                else if (StringHelper.IsInvariantNumeric(cdLabelValueFormula.CdValue))
                {
                    oHolder.CurrentValue = Convert.ToDouble(cdLabelValueFormula.CdValue, CultureInfo.InvariantCulture);
                }
            }
        }

        #region XML Functions
        /// <summary>
        /// Create base root
        /// </summary>
        private void AddParentElement()
        {
            // Built once; later calls keep the first values, so label changes made after that
            // point are not reflected. relayName joins the sub path and the label, e.g.
            // Region\Station\Relay1 for parents Region and Station.
            if (_relayElement == null)
            {
                _relayElement = new XElement("relay");
                XAttribute xAttribute = new XAttribute("relayName", GetSubPath() + _relayData.Label);
                _relayElement.Add(xAttribute);

                xAttribute = new XAttribute("mfr", _relayData.Manufacturer);
                _relayElement.Add(xAttribute);

                xAttribute = new XAttribute("serialNumber", _relayData.SerialNumber);
                _relayElement.Add(xAttribute);

                xAttribute = new XAttribute("relayFunction", _relayData.RelayFunction);
                _relayElement.Add(xAttribute);

                xAttribute = new XAttribute("relayAssetCode", _relayData.RelayAssetCode);
                _relayElement.Add(xAttribute);
            }
        }

        /// <summary>
        /// Add to the root node
        /// </summary>
        /// <param name="tpElement"></param>
        private void AddToRelayElement(XElement tpElement)
        {
            // Ensures the relay element exists before a test plan's message element is nested
            // under it.
            AddParentElement();
            _relayElement.Add(tpElement);
        }

        /// <summary>
        /// Get the messages associated with the converter
        /// </summary>
        /// <returns></returns>
        public XElement GetMessage()
        {
            XElement messages = null;
            // add error and warning messages to the xml file
            if (Messages.Count > 0)
            {
                AddParentElement();

                GetErrorElements(_relayElement, Messages);

                messages = _relayElement;
            }
            else if (_relayElement != null)
            {
                messages = _relayElement;
            }

            return messages;
        }
        #endregion

        #region F6Test Functions
        /// <summary>
        /// Read notebook information from F6Test specifc tables
        /// </summary>
        private void ReadF6tNotebookFromDb()
        {   
            // The notebook row is looked up by relay ID at relay level; its NotebookId then
            // selects the attached file rows.
            _f6tNotebookData = new F6tNotebookData(_relayData.RelayId, _odbcDb, ELevel.Relay);
            //read Notebook File Data
            ReadNotebookFileFromDb(_f6tNotebookData.NotebookId, _odbcDb);
        }
        /// <summary>
        /// Write notebook to Relay object 
        /// </summary>
        private void WriteNotebook()
        {
            if (_f6tNotebookData != null)
            {
                // Both note fields are written, each through RtfHelper.StringToNotes, when either
                // one is non-empty.
                if (_f6tNotebookData.OriginatorNotes != string.Empty || _f6tNotebookData.UserNotes != string.Empty)
                {
                    _protSuiteRelay.OriginatorNotes.Binary = RtfHelper.StringToNotes(_f6tNotebookData.OriginatorNotes);
                    _protSuiteRelay.UserNotes.Binary = RtfHelper.StringToNotes(_f6tNotebookData.UserNotes);
                }
            }

            if (_f6tNotebookFileDataList.Count > 0)
            {
                for (int i = 0; i< _f6tNotebookFileDataList.Count; i++)
                {
                    //populate the object
                    if (!string.IsNullOrEmpty(_f6tNotebookFileDataList[i].FileName))
                    {
                        // Attachments are added from FilePath with an empty second argument and
                        // the stored created and modified dates; rows without a FileName are
                        // skipped.
                        _protSuiteRelay.AddNewAttachment(_f6tNotebookFileDataList[i].FilePath, "", _f6tNotebookFileDataList[i].CreatedDate, _f6tNotebookFileDataList[i].ModifiedDate);
                    }
                }
            }
        }

        /// <summary>
        /// Read Relay parameters into the specific objet and write relay parameters to relay xml file for F6TesT
        /// </summary> 
        private void WriteF6tRelayParameters(string sLocation)
        {
            //write firmware number and date from relay_firmware table
            WriteRelayFirmwareAndDate();

            //write SV Parameters
            WriteSVParameters();

            //Write Relay Setting Test Data
            if (m_bIsF6TesTVer4)
            {
                // Relay settings exist only in version-4 databases; ConvertData has already set
                // the group count they are written into.
                WriteF6RelaySettingData();
            }

            // With a non-empty phase-neutral voltage formula, the stored nominal voltage is
            // divided by √3 and the orientation is LineNeutral, so 115 becomes about 66.4.
            // Otherwise the value is kept and the orientation is LineLine.
            if (_relayData.NomVoltageFormulaPhN != string.Empty)
            {
                _protSuiteRelay.NominalVoltage.CurrentValue = _relayData.NominalVoltage / Math.Sqrt(3);
                _protSuiteRelay.VoltOrientation = EVoltOrientation.LineNeutral;
            }
            else
            {
                _protSuiteRelay.NominalVoltage.CurrentValue = _relayData.NominalVoltage;
                _protSuiteRelay.VoltOrientation = EVoltOrientation.LineLine; // Default
            }
           
            _protSuiteRelay.NominalCurrent.CurrentValue = _relayData.NominalCurrent;
            _protSuiteRelay.NominalFrequency.CurrentValue = _relayData.NominalFrequency;
            _protSuiteRelay.MaxTestVoltOrientation = EVoltOrientation.LineLine;
            // Maximum test voltage and current are percentages of nominal: nominal 120 with 150
            // gives 180. The voltage uses the undivided nominal value and is always line-line; the
            // formulas set right after are stored next to these values.
            _protSuiteRelay.MaxTestVoltage.CurrentValue = _relayData.NominalVoltage * _relayData.MaxTestVoltage / 100;
            _protSuiteRelay.MaxTestCurrent.CurrentValue = _relayData.NominalCurrent * _relayData.MaxTestCurrent / 100;

            //Version 4.13 new formula fields.
            _protSuiteRelay.MaxTestVoltage.InvariantFormula = _relayData.MaxTestVoltageFormula;
            _protSuiteRelay.MaxTestCurrent.InvariantFormula = _relayData.MaxTestCurrentFormula;

            // Default VT and CT ratios copy primary and secondary values together with their
            // formulas.
            _protSuiteRelay.DefaultVTRatio.Primary.CurrentValue = _relayData.VTPrimary;
            _protSuiteRelay.DefaultVTRatio.Primary.InvariantFormula = _relayData.VTPrimaryFormula;
            _protSuiteRelay.DefaultVTRatio.Secondary.CurrentValue = _relayData.VTSecondary;
            _protSuiteRelay.DefaultVTRatio.Secondary.InvariantFormula = _relayData.VTSecondaryFormula;
            _protSuiteRelay.DefaultCTRatio.Primary.CurrentValue = _relayData.CTPrimary;
            _protSuiteRelay.DefaultCTRatio.Primary.InvariantFormula = _relayData.CTPrimaryFormula;
            _protSuiteRelay.DefaultCTRatio.Secondary.CurrentValue = _relayData.CTSecondary;
            _protSuiteRelay.DefaultCTRatio.Secondary.InvariantFormula = _relayData.CTSecondaryFormula;

            // NOTE: A-B-C-N is required here to get phase names correct.
            // Converter was failing for various PT reasons. The comditions to check for should be pretty clear.
            if (_relayData.PhaseRotateName == string.Empty)
            {
                // An empty name falls back to the database-wide Test_Defaults entry, or to A-B-C.
                _relayData.PhaseRotateName = GetPhaseRotationName();
            }

            // start_DST0012364
            //The phase rotate name contains 6 characters , A-B-C needs to be extracted
            _protSuiteRelay.PhaseSymbolA = _relayData.PhaseRotateName.Substring(0, 1);
            // Characters 0, 2 and 4 are taken, so A-B-C gives A, B and C; a name shorter than five
            // characters throws ArgumentOutOfRangeException.
            _protSuiteRelay.PhaseSymbolB = _relayData.PhaseRotateName.Substring(2, 1);
            _protSuiteRelay.PhaseSymbolC = _relayData.PhaseRotateName.Substring(4, 1);
            // end_DST0012364

            _protSuiteRelay.PhaseRotation = ERotation.Normal; // Default

            // The Relay nameplate collects identity data. Manufacturer, model and, for version 4,
            // station names are looked up by ID, where -1 gives an empty string; the firmware
            // fields come from WriteRelayFirmwareAndDate above.
            F6.Model.Nameplate oNameplate = new Nameplate();

            oNameplate.NameplateType = "Relay";
            oNameplate.SetValue("Location", sLocation);
            oNameplate.SetValue("Name", _relayData.Label);
            oNameplate.SetValue("AssetCode", _relayData.RelayAssetCode);
            oNameplate.SetValue("Description", _relayData.RelayDescription);
            oNameplate.SetValue("DeviceMfr", GetManufacturerName(_relayData.ManufacturerId));
            oNameplate.SetValue("DeviceModel", GetModelNo(_relayData.ModelId));
            oNameplate.SetValue("SerialNumber", _relayData.SerialNumber);
            oNameplate.SetValue("FirmwareVersion", _relayData.RelayFirmwareVersion);
            // _relayData.RelayFwChangeDate has format "dd-MMM-yy" in MS Access database
            oNameplate.SetValue("FirmwareDate", _relayData.RelayFwChangeDate.ToString());
            oNameplate.SetValue("StationName", m_bIsF6TesTVer4 ? GetStationName(_relayData.StationId) : _relayData.SationName);

            // new for 4.13
            oNameplate.SetValue(_relayData.UserdefinedCaption1, _relayData.UserdefinedField1);
            oNameplate.SetValue(_relayData.UserdefinedCaption2, _relayData.UserdefinedField2);
            oNameplate.SetValue(_relayData.UserdefinedCaption3, _relayData.UserdefinedField3);
            oNameplate.SetValue(_relayData.UserdefinedCaption4, _relayData.UserdefinedField4);
            oNameplate.SetValue(_relayData.UserdefinedCaption5, _relayData.UserdefinedField5);

            _protSuiteRelay.NewNameplates.Add(oNameplate);

            // A second nameplate describes the protected apparatus; its type name is looked up
            // only for version-4 databases and left empty otherwise.
            oNameplate = new Nameplate();
            oNameplate.NameplateType = "AssociatedApparatus";
            oNameplate.SetValue("ApparatusType", m_bIsF6TesTVer4 ? GetApparatuName(_relayData.ApparatusId) : String.Empty);
            oNameplate.SetValue("Name", _relayData.ProtectedObjectName);
            oNameplate.SetValue("Description", _relayData.ProtectedObjectParameters);

            _protSuiteRelay.NewNameplates.Add(oNameplate);

        }

        /// <summary>
        /// Gets manufacturer or device name
        /// </summary>
        /// <param name="iMfcrId"></param>
        /// <returns></returns>
        private string GetManufacturerName(int iMfcrId)
        {
            string mfrName = string.Empty;

            // The ID lookups share one pattern: -1 returns an empty string without a query,
            // otherwise column 0 of the first row is returned, or an empty string when no row
            // matches.
            if (iMfcrId == -1) { return mfrName; }

            DataSet dataSet = null;
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT Manufacturer_Name FROM Manufacturer WHERE Mfcr_Id = {0}", iMfcrId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    mfrName = ReadRowString(dataTable.Rows[0], 0);
                }
            }

            return mfrName;
        }
        /// <summary>
        /// Gets Station Name
        /// </summary>
        /// <param name="iStationId"></param>
        /// <returns></returns>
        private string GetStationName(int iStationId)
        {
            string uesrName = string.Empty;

            // Same lookup pattern against Station_Names.
            if (iStationId == -1) { return uesrName; }

            DataSet dataSet = null;
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT Station_Name FROM Station_Names WHERE Station_Id = {0}", iStationId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    uesrName = ReadRowString(dataTable.Rows[0], 0);
                }
            }

            return uesrName;
        }
        /// <summary>
        /// Gets Apparatus Name
        /// </summary>
        /// <param name="iApparatusId"></param>
        /// <returns></returns>
        private string GetApparatuName(int iApparatusId)
        {
            string apparatusName = string.Empty;

            // Same lookup pattern against Apparatus_Type.
            if (iApparatusId == -1) { return apparatusName; }

            DataSet dataSet = null;
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT Apparatus_Name FROM Apparatus_Type WHERE Apparatus_Id = {0}"
                    , iApparatusId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    apparatusName = ReadRowString(dataTable.Rows[0], 0);
                }
            }

            return apparatusName;
        }

        /// <summary>
        /// Gets Model No
        /// </summary>
        /// <param name="iModelId"></param>
        /// <returns></returns>
        private string GetModelNo(int iModelId)
        {
            string modelNo = string.Empty;

            // Same lookup pattern against Model.
            if (iModelId == -1) { return modelNo; }

            DataSet dataSet = null;
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT Model_Number FROM Model WHERE Model_ID = {0}", iModelId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    modelNo = ReadRowString(dataTable.Rows[0], 0);
                }
            }

            return modelNo;
        }
        /// <summary>
        /// Gets Relay Firmware Number and Date
        /// </summary>
        private void WriteRelayFirmwareAndDate()
        {
            DataSet dataSet = null;
            try
            {
                // The subquery picks the row with the highest Relay_Firmware_ID for this relay.
                string sql = ConverterHelper.BuildFormattedString("SELECT Firmware_No,Firmware_Changed FROM Relay_Firmware WHERE Relay_ID = {0} AND Relay_Firmware_ID = (SELECT MAX(Relay_Firmware_ID) FROM Relay_Firmware WHERE Relay_ID = {0})", _relayData.RelayId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    // Overwrites the firmware fields of _relayData, which the nameplate then
                    // reads; with no firmware row the existing values stay.
                    _relayData.RelayFirmwareVersion = ReadRowString(dataTable.Rows[0], 0);
                    _relayData.RelayFwChangeDate = ReadRowDateTime(dataTable.Rows[0], 1);
                }
            }
        }

        private void ReadF6RelaySettingsFromDb()
        {
            DataSet dataSet = null;
            // Cleared so each relay starts with no groups from a previous conversion.
            m_cRelaySettings.Clear();
            try
            {
                // Ordered by Relay_Setting_ID, so settings keep that order inside each group.
                string sql = ConverterHelper.BuildFormattedString("SELECT * FROM RELAY_SETTING WHERE Relay_ID = {0} ORDER BY Relay_Setting_ID", _relayData.RelayId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                F6tRelaySettingData f6tRelaySetting = null;
                foreach (DataRow dr in dataTable.Rows)
                {
                    f6tRelaySetting = null;
                    f6tRelaySetting = new F6tRelaySettingData(dr);

                    // TABNAME are the group names in the database
                    if (f6tRelaySetting != null && !f6tRelaySetting.RelaySettingName.Equals("TABNAME", StringComparison.OrdinalIgnoreCase))
                    {
                        // A group collection is created the first time its GroupNumber appears;
                        // rows named TABNAME in any letter case never reach this point.
                        if (!m_cRelaySettings.ContainsKey(f6tRelaySetting.GroupNumber))
                        {
                            m_cRelaySettings[f6tRelaySetting.GroupNumber] = new F6tRelaySettingDataCollection();
                        }
                        m_cRelaySettings[f6tRelaySetting.GroupNumber].RelaySettings.Add(f6tRelaySetting);
                    }
                }
            }
        }

        private int GetMaxSettingGroupNo()
        {
            int iMaxGrp = 0;
            DataSet dataSet = null;
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT MAX(GROUP_NUMBER) FROM RELAY_SETTING WHERE Relay_ID = {0} ",
                   _relayData.RelayId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    // The maximum is read as a byte. A result of 0 or below becomes 1, so MAX 3
                    // gives three groups and 0 gives one.
                    iMaxGrp = ReadRowByte(dataTable.Rows[0], 0);
                }
            }
            return (iMaxGrp > 0 ? iMaxGrp : 1);
        }

        private void WriteF6RelaySettingData()
        {
            // Use default parameter ID if none exist
            int iDefaultParameterID = 0;
            foreach (KeyValuePair<int, F6tRelaySettingDataCollection> oRelayKVPair in m_cRelaySettings)
            {
                if (oRelayKVPair.Value.RelaySettings.Count > 0)
                {
                    // The active group is switched only when it differs, so every setting lands in
                    // the group of its key.
                    if (_protSuiteRelay.ActiveSettingsGroupIndex != oRelayKVPair.Key)
                    {
                        _protSuiteRelay.SetActiveSettingsGroup(oRelayKVPair.Key);
                    }

                    foreach (F6tRelaySettingData oF6tRelaySetting in oRelayKVPair.Value.RelaySettings)
                    {
                        //refer settings that are not in group, as general setting.
                        F6.Model.Setting newSetting = this._protSuiteRelay.InsertSetting(oF6tRelaySetting.GroupNumber == -1, -1, oF6tRelaySetting.F6TestSettingName, oF6tRelaySetting.F6TestSettingName);               

                        newSetting.Value = oF6tRelaySetting.Value;
                        newSetting.Range = oF6tRelaySetting.MinMaxRange;
                        // The validation flag is stored as text, 1 or 0.
                        newSetting.ValidValues = oF6tRelaySetting.ValidateSettingValues ? "1" : "0";
                        newSetting.Comment = oF6tRelaySetting.Description;
                        newSetting.FunctionalCategory = oF6tRelaySetting.FunctionalCategory;
                        newSetting.Visibility = oF6tRelaySetting.DisplaySettingsIn;
                        newSetting.Units = oF6tRelaySetting.Unit;
                        newSetting.FullName = oF6tRelaySetting.RelaySettingName;
                        // UniqueID falls back from ParameterID to ForeignID to FullName. When all
                        // are empty it becomes Setting1, Setting2 and so on, counted across all
                        // groups of this relay.
                        newSetting.UniqueID = (!string.IsNullOrEmpty(oF6tRelaySetting.ParameterID)) ? oF6tRelaySetting.ParameterID : (!string.IsNullOrEmpty(oF6tRelaySetting.ForeignID)) ? oF6tRelaySetting.ForeignID : newSetting.FullName;
                        
                        if (string.IsNullOrEmpty(newSetting.UniqueID))
                        {
                            iDefaultParameterID++;
                            newSetting.UniqueID = string.Format("Setting{0}", iDefaultParameterID);
                        }
                    }
                }
            }
        }

        private void ReadSVParameterFromDb()
        {
            DataSet dataSet = null;
            // Cleared so the list holds only this relay's rows.
            _sVParameterDataList.Clear();

            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT * FROM SV_Output_Parameters WHERE Relay_ID = {0}", _relayData.RelayId);
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                SVParameterData svParameterData = null;
                foreach (DataRow dr in dataTable.Rows)
                {
                    svParameterData = null;
                    svParameterData = new SVParameterData(dr);
                    if (svParameterData != null)
                    {
                        _sVParameterDataList.Add(svParameterData);
                    }
                }
            }
        }

        private void WriteSVParameters()
        {
            if (_sVParameterDataList.Count > 0)
            {
                // All source sets are created first and then configured by index, so set i takes
                // parameter row i; this relies on the relay having no sets before.
                for (int i = 0; i < _sVParameterDataList.Count; i++)
                {
                    F6.Model.SVSourceSet.CreateSVSourceSet(_protSuiteRelay, 0);
                }

                for (int i = 0; i < _sVParameterDataList.Count; i++)
                {
                    SVParameterData svParameter = _sVParameterDataList[i];
                    F6.Model.SVSourceSet svSourceSet = _protSuiteRelay.SVSourceSets[i];
                    // Channel IDs are zero-based in the source: channel 0 gives label SV Sources
                    // Set 1 and suffix s 1.
                    svSourceSet.Label = "SV Sources Set " + (svParameter.SVChannelId + 1);
                    // DST0016072
                    svSourceSet.Suffix = "s " + (svParameter.SVChannelId + 1);
                    svSourceSet.LDNameId = svParameter.LDName;
                    svSourceSet.LDNameNum = Convert.ToUInt16(svParameter.LDNameNo);
                    byte MACvalues;
                   
                    string MACAddress = svParameter.MACAddress;

                    // In a 17-character text of six two-character groups with one separator
                    // between them, offset 12 is the fifth group and offset 15 the sixth. A
                    // shorter text, or text byte.TryParse rejects, gives 0.
                    if (MACAddress.Length >= 14)
                    {
                        byte.TryParse(MACAddress.Substring(12, 2), out MACvalues);
                    }
                    else
                    { 
                        MACvalues = 0; 
                    }
                    
                    svSourceSet.MacOct5 = MACvalues;
                     
                    if (MACAddress.Length >= 17)
                    {
                        byte.TryParse(MACAddress.Substring(15, 2), out MACvalues);
                    }
                    else
                    { 
                        MACvalues = 0; 
                    }

                    svSourceSet.MacOct6 = MACvalues;

                    // VLanType 0 reads the ID as hexadecimal text, so 64 becomes 100; any other
                    // type reads it as decimal.
                    if (svParameter.VLanType == 0) //Hex
                    {
                        svSourceSet.VLANID = Convert.ToUInt16(svParameter.VLanId, 16);
                    }
                    else
                    {
                        svSourceSet.VLANID = Convert.ToUInt16(svParameter.VLanId);
                    }

                    svSourceSet.VLANPriority = Convert.ToUInt16(svParameter.VLanPriority);
                    svSourceSet.SimulatedByTestSet = svParameter.SimulationTestSet;

                    svSourceSet.SyncOption = GetSynchOption(svParameter.SynchOption);
                    svSourceSet.SyncClockNumber = 5;  // Default set to 5

                    // Set Quality flags for all SourceInfos
                    SetQualityInfo(svSourceSet.SourceInfos , svParameter);
                }
            }
        }

        /// <summary>
        /// Set Quality flags for all SourceInfos
        /// </summary>
        /// <param name="sourceInfos">SourceInfos array</param>
        /// <param name="oParm">SV_Parameter object that holds all the Quality Flags</param>
        private void SetQualityInfo(SVSourceInfo[] sourceInfos, SVParameterData oParm)
        {            
            // The eight source infos are four voltages, then four currents. With PhaseNamesString
            // ABC the IDs are VA, VB, VC, VN, then IA, IB, IC, IN, or I1, I2, I3, IN when
            // UseNumbersForISources is set. The phase names need at least three characters.
            string phaseNamesN = _protSuiteRelay.PhaseNamesString + "N";
            string currentNames = _protSuiteRelay.UseNumbersForISources ? "123N": phaseNamesN;
             int phasenamescount = 0;
            int currentnamescount = 0;
            for (int i = 0; i < 8; i++)
            {
                SVSourceInfo sourceInfo = sourceInfos[i];

                if(i<4)
                {
                    sourceInfo.SourceId = 'V'+phaseNamesN[phasenamescount++].ToString();
                }
                else
                {
                    sourceInfo.SourceId = 'I'+currentNames[currentnamescount++].ToString();
                }

                // Do not convert quality flags as actual array, instead convert to individual flags.
                // Each index of the Quality property declared as string which contains the quality flags concatenated together

                // Split the quality flags string into single-character strings and parse the results for each of the Quality flags.
                string[] c = new string[oParm.Quality[i].Length];

                // Each Quality[i] needs at least 14 single-digit characters. Characters 0 to 11
                // are separate flags where 1 means set; for Source, 1 means Substituted and
                // anything else Process.
                for (var x = 0; x < oParm.Quality[i].Length; x++)
                {
                    c[x] = oParm.Quality[i].Substring(x, 1);
                }

                // Write the quality flags from the datatable to the object
                sourceInfo.Quality.Derived = Convert.ToByte(c[0]) == 1 ? true : false;
                sourceInfo.Quality.OperatorBlocked = Convert.ToByte(c[1]) == 1 ? true : false;
                sourceInfo.Quality.Test = Convert.ToByte(c[2]) == 1 ? true : false;
                sourceInfo.Quality.Source = Convert.ToByte(c[3]) == 1 ? E61850Source.Substituted : E61850Source.Process;
                sourceInfo.Quality.Inaccurate = Convert.ToByte(c[4]) == 1 ? true : false;
                sourceInfo.Quality.Inconsistent = Convert.ToByte(c[5]) == 1 ? true : false;
                sourceInfo.Quality.OldData = Convert.ToByte(c[6]) == 1 ? true : false;
                sourceInfo.Quality.Failure = Convert.ToByte(c[7]) == 1 ? true : false;
                sourceInfo.Quality.Oscillatory = Convert.ToByte(c[8]) == 1 ? true : false;
                sourceInfo.Quality.BadReference = Convert.ToByte(c[9]) == 1 ? true : false;
                sourceInfo.Quality.OutOfRange = Convert.ToByte(c[10]) == 1 ? true : false;
                sourceInfo.Quality.Overflow = Convert.ToByte(c[11]) == 1 ? true : false;
                
                // Characters 12 and 13 form the validity: 01 Questionable, 10 Held, 11 Invalid,
                // and 00 or any other pair Good.
                if(Convert.ToByte(c[12])==0 && Convert.ToByte(c[13])==1)
                {
                    sourceInfo.Quality.Validity = E61850Validity.Questionable;
                }
                else if (Convert.ToByte(c[12]) == 1 && Convert.ToByte(c[13]) == 0)
                {
                    sourceInfo.Quality.Validity = E61850Validity.Held;
                }
                else if (Convert.ToByte(c[12]) == 1 && Convert.ToByte(c[13]) == 1)
                {
                    sourceInfo.Quality.Validity = E61850Validity.Invalid;
                }
                else
                {
                    sourceInfos[i].Quality.Validity = E61850Validity.Good;
                }
            }
        }
        private E61850Sync GetSynchOption(byte synchOption)
        {
            // Set the default value to be "InternalClock" for all the cases that has been invalid synchOption
            E61850Sync syncOption = E61850Sync.InternalClock;

            // Only 1, 2 and 3 select another clock source; 0 and every other byte keep
            // InternalClock.
            switch (synchOption)
            {
                case 1: syncOption = E61850Sync.ProcessClock;
                        break;
                case 2: syncOption = E61850Sync.ProcessClockVia8614;
                        break;
                case 3: syncOption = E61850Sync.MUClockVia1588;
                        break;
                default: syncOption = E61850Sync.InternalClock;
                        break;
            }
            return syncOption;
        }
        private void ReadAndWriteFunction()
        {
            // row stays 0, so WriteGenericFunction writes every worksheet record of each generic
            // function.
            int row = 0;
            // Function rows arrive ordered by Order_Number and are converted and added to the
            // relay in that order; types without a case below are skipped.
            ReadRelayFunctionFromDb(_relayData.RelayId, this._odbcDb, m_bIsF6TesTVer4);
            if (_relayFunctiontDataList.Count > 0)
            {
                foreach (F6tRelayFunctionData data in _relayFunctiontDataList)
                {
                    EFunctionType functionType = data.FunctionType;
                    switch (functionType)
                    {
                        case EFunctionType.Differential:
                            F6tDifferentialFunction functionDifferential = new F6tDifferentialFunction(data, _odbcDb, _protSuiteRelay.OldNameplates.Relay.Manufacturer,m_bIsF6TesTVer4);
                            _protSuiteRelay.Functions.Add(functionDifferential.ReadAndWrite());
                            break;

                        case EFunctionType.Directional:
                            F6tDirectionalFunction functionDirectional = new F6tDirectionalFunction(data, _odbcDb, _protSuiteRelay);
                            _protSuiteRelay.Functions.Add(functionDirectional.ReadAndWrite());
                            break;

                        // Time, time-overcurrent, direct-trip and digital functions share
                        // F6tIVFFunction, which receives _baseFrequency, the relay's own nominal
                        // frequency for F6Test databases.
                        case EFunctionType.Time:                                      
                        case EFunctionType.TimeOverCurrent:
                        case EFunctionType.DirectTrip:
                        case EFunctionType.Digital:
                            F6tIVFFunction functionInstantTime = new F6tIVFFunction(data, _odbcDb, _protSuiteRelay, m_bIsF6TesTVer4);
                            _protSuiteRelay.Functions.Add(functionInstantTime.ReadAndWriteIVFFunction(_baseFrequency));
                            break;
                        
                        case EFunctionType.Generic:
                            // A generic function becomes an enabled shared worksheet labelled with
                            // the function name and filled from its GenericFunction worksheet
                            // rows.
                            _genericFuncDataList.Clear();
                            NamedWorksheet oNamedWorksheet = new NamedWorksheet();
                            oNamedWorksheet.Label = data.FunctionName;
                            oNamedWorksheet.Enabled = true;
                            _protSuiteRelay.SharedWorksheets.Add(oNamedWorksheet);
                            _genericFuncDataList = F6tDbHelper.ReadF6tWroksheetFromDb(_relayData.RelayId, data.RelayFunId, _odbcDb, EWorksheetType.GenericFunction, 0);
                            WriteGenericFunction(row, oNamedWorksheet);
                            break;

                        case EFunctionType.Impedance:
                            F6tImpedanceFunction functionImpedance = new F6tImpedanceFunction(data, _odbcDb, _protSuiteRelay, m_bIsF6TesTVer4);
                            _protSuiteRelay.Functions.Add(functionImpedance.ReadAndWrite());
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Reads Relay Function From Database
        /// </summary>
        /// <param name="iRelayId">reference of relay</param>
        /// <param name="oOdbcDb">database object</param>
        private void ReadRelayFunctionFromDb(int iRelayId, OdbcDb oOdbcDb, bool bIsF6TesTVer4)
        {
            DataSet dataSet = null;
            // The list is cleared first; each row becomes an F6tRelayFunctionData that also
            // receives _relayData and the version-4 flag.
            _relayFunctiontDataList.Clear();
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT * FROM Relay_Functions WHERE Relay_ID = {0} ORDER BY Order_Number", iRelayId);
                dataSet = oOdbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                F6tRelayFunctionData relayFunctionData =null;
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        relayFunctionData = null;
                        relayFunctionData = new F6tRelayFunctionData(dr, this._relayData, bIsF6TesTVer4);
                        if (relayFunctionData != null)
                        {
                            _relayFunctiontDataList.Add(relayFunctionData);
                        }
                    }
                }
            }
        }

        private void WriteGenericFunction(int row,NamedWorksheet oNamedWorksheet)
        {
            if (_genericFuncDataList.Count > 0)
            {
                // Writes records from index row to the end, each turned into a worksheet entry by
                // F6tHelper.WriteWorksheetRecord.
                for (int i = row; i < _genericFuncDataList.Count; i++)
                {
                    var worksheetEntry = F6tHelper.WriteWorksheetRecord(_genericFuncDataList[i]);
                    oNamedWorksheet.Worksheet.Add(worksheetEntry);
                }
            }
        }

        private string GetPhaseRotationName()
        {
            string phaseRotatationName = string.Empty;

            DataSet dataSet = null;
            try
            {
                // Reads a database-wide default from Test_Defaults rather than a per-relay value;
                // only the first row is used.
                string sql = ConverterHelper.BuildFormattedString("SELECT Parameter_Value FROM Test_Defaults WHERE Parameter_Name ='Phase Rotation & Names'");
                dataSet = _odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    phaseRotatationName = ReadRowString(dataTable.Rows[0], 0);
                }
            }

            // have seen RelayID with empty Phase rotation and names - assume that this is a default setting of A-B-C
            if (phaseRotatationName == string.Empty)
                phaseRotatationName = "A-B-C";

            return phaseRotatationName;
        }

        private void ReadNotebookFileFromDb(int notebookID, OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            // Cleared first so attachments from an earlier relay are not added again; every
            // matching NoteBook_File row is kept.
            _f6tNotebookFileDataList.Clear();
            try
            {
                string sql = ConverterHelper.BuildFormattedString("SELECT * FROM NoteBook_File WHERE Notebook_ID = {0}", notebookID);
                dataSet = odbcDb.ExecuteDataSet(sql);
            }
            catch (ObsaroException exception)
            {
                throw exception;
            }
            if (dataSet != null)
            {
                F6tNotebookFileData f6tNotebookFileData =null;
                DataTable dataTable = dataSet.Tables[0];
                if ((dataTable != null) && (dataTable.Rows.Count > 0))
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        f6tNotebookFileData = null;
                        f6tNotebookFileData = new F6tNotebookFileData(dr);
                        if (f6tNotebookFileData != null)
                        {
                            _f6tNotebookFileDataList.Add(f6tNotebookFileData);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Implemented by each concrete relay converter to map the standard nameplate fields from
        /// the advanced options. It is called only from InitializeProtectionSuiteRelay, for
        /// non-F6Test sources with options given, before the custom mappings are added.
        /// </summary>
        public abstract void SetAdvancedNameplateSettings(F6.Model.Relay protSuiteRelay, string sLocation, AdvancedNameplateConversionOptions oAdvancedNameplateConversionOptions, List<ParentPath> oDeepeseLocationList, string relayName, string relayAssetCode, string relayFunction);
    }
}
