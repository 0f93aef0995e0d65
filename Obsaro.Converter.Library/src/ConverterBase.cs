/*
 * Base for converters, built on CommonBaseData, with shared helpers that derived converters call.
 * It provides resource text lookup, localized names for message types and sources, and their
 * rendering as XML "message" elements. It also parses time units and converts time values to
 * seconds, and picks a result operation from an evaluation text. It reads a location's chain of
 * ancestors from an ODBC database, one query per level, into a list that starts at the root. Two
 * factories map a legacy macro code or a test type enum to a concrete test object, and both return
 * null for codes they do not know, so callers must check. The message helpers work as a pair:
 * AddToConverterMessage collects entries in a caller-owned list, and GetErrorElements later turns
 * each entry into an element under a parent.
 */
using Obsaro.ProTesT.Common;
using System;
using System.Resources;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class ConverterBase : CommonBaseData
    {
        #region Fields
        private ResourceManager _resMgr;
        /// <summary>
        /// The resource base name is looked up in the assembly of the runtime type, so for a
        /// subclass defined in another assembly the lookup uses that assembly rather than this
        /// library.
        /// </summary>
        public ConverterBase()
        {
            _resMgr = new ResourceManager("Obsaro.Converter.Library.ConverterLib", this.GetType().Assembly);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Static, so one value is shared by every converter instance in the process.
        /// </summary>
        public static bool IsBELRAVEL { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Follows ResourceManager.GetString, which returns null when no resource of that name
        /// exists. Derived converters can override it.
        /// </summary>
        public virtual string GetResourceText(string resourceName)
        {
            return _resMgr.GetString(resourceName);
        }

        /// <summary>
        /// Exact, case-insensitive match on "SEC": "sec" matches, but " SEC" with a leading space
        /// does not, and a null unitStr throws.
        /// </summary>
        public bool IsSecond(string unitStr)
        {
           return unitStr.Equals("SEC", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Requires exactly one inner space: "x tap" matches, while "XTAP" does not.
        /// </summary>
        public bool IsXTap(string unitStr)
        {
            return unitStr.Equals("X TAP", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each source maps to a localized label. Values outside the listed cases fall back to the
        /// same unknown label that GetMessageElement uses for an unrecognized message type.
        /// </summary>
        public string GetMessageSourceString(EMessageSource eMsgSrc)
        {
            String msgSrcString = string.Empty;

            switch (eMsgSrc)
            {
                case EMessageSource.enumTestSource:
                    msgSrcString = SR.Conv_msgSrcTestSource;
                    break;
                case EMessageSource.enumTestAction:
                    msgSrcString = SR.Conv_msgSrcTestAction;
                    break;
                case EMessageSource.enumTestArcTable:
                    msgSrcString = SR.Conv_msgSrcTestArcTable;
                    break;
                case EMessageSource.enumTestResult:
                    msgSrcString = SR.Conv_msgSrcTestResult;
                    break;
                case EMessageSource.enumWorktable:
                    msgSrcString = SR.Conv_msgSrcWorktable;
                    break;
                case EMessageSource.enumWsSource:
                    msgSrcString = SR.Conv_msgSrcWsSource;
                    break;
                case EMessageSource.enumWsAction:
                    msgSrcString = SR.Conv_msgSrcWsAction;
                    break;
                case EMessageSource.enumWsResult:
                    msgSrcString = SR.Conv_msgSrcWsResult;
                    break;
                case EMessageSource.enumProtSetting:
                    msgSrcString = SR.Conv_msgSrcProtSetting;
                    break;
                case EMessageSource.enumCalcSetting:
                    msgSrcString = SR.Conv_msgSrcCalcSetting;
                    break;
                case EMessageSource.enumCharCurve:
                    msgSrcString = SR.Conv_msgSrcCharCurve;
                    break;
                case EMessageSource.enumCharData:
                    msgSrcString = SR.Conv_msgSrcCharData;
                    break;
                case EMessageSource.enumTransFile:
                    msgSrcString = SR.Conv_msgTransFile;
                    break;
                case EMessageSource.enumTestTimer:
                    msgSrcString = SR.Conv_msgTestTimer;
                    break;
                case EMessageSource.enumWorksheetTimer:
                    msgSrcString = SR.Conv_msgWorksheetTimer;
                    break;
                case EMessageSource.enumTestState:
                    msgSrcString = SR.Conv_msgTestState;
                    break;
                case EMessageSource.enumWorksheetState:
                    msgSrcString = SR.Conv_msgWorksheetState;
                    break;
                case EMessageSource.enumWsStateDuration:
                    msgSrcString = SR.Conv_msgWsStateDuration;
                    break;
                case EMessageSource.enumWsStateDelay:
                    msgSrcString = SR.Conv_msgWsStateDelay;
                    break;
                case EMessageSource.enumWsStateLRTime:
                    msgSrcString = SR.Conv_msgWsStateLRTime;
                    break;
                case EMessageSource.enumDatabase:
                    msgSrcString = SR.Conv_msgDatabase;
                    break;
                case EMessageSource.enumInputLogic:
                    msgSrcString = SR.Conv_msgLogicInput;
                    break;
                case EMessageSource.enumOutputLogic:
                    msgSrcString = SR.Conv_msgLogicOutput;
                    break;
                case EMessageSource.enumOther:
                    msgSrcString = SR.Conv_msgOther;
                    break;
                default:
                    msgSrcString = SR.Conv_msgTypeUnknown;
                    break;
            }

            return msgSrcString;
        }

        /// <summary>
        /// Appends one element per entry to parentElement, in list order. An empty list leaves the
        /// parent unchanged, and duplicate entries are appended once each.
        /// </summary>
        public void GetErrorElements(System.Xml.Linq.XElement parentElement, List<ConversionMessageData> messages)
        {
            for (int i = 0; i < messages.Count; i++)
            {
                System.Xml.Linq.XElement ele = GetMessageElement(messages[i].EnumMessageType, messages[i].EnumMessageSource, messages[i].Message);
                if (ele != null)
                {
                    parentElement.Add(ele);
                }
            }
        }

        /// <summary>
        /// Builds an element of the form message with attributes messageType, messageSource and
        /// msg. The first two hold localized labels, not enum names; for example an error from a
        /// test action carries the Conv_msgTypeError text and the Conv_msgSrcTestAction text. A
        /// null msg makes the XAttribute constructor throw ArgumentNullException.
        /// </summary>
        public System.Xml.Linq.XElement GetMessageElement(EMessageType eMsgType, EMessageSource eMsgSrc, string msg)
        {
            XElement xmlElement = null;
            System.Xml.Linq.XElement elementSingleMsg = new System.Xml.Linq.XElement("message");

            if (elementSingleMsg != null)
            {
                string msgTypeString = string.Empty;

                if (eMsgType == EMessageType.eMsgError)
                {
                    msgTypeString = SR.Conv_msgTypeError;
                }
                else if (eMsgType == EMessageType.eMsgWarning)
                {
                    msgTypeString = SR.Conv_msgTypeWarning;
                }
                else if (eMsgType == EMessageType.eMsgInformation)
                {
                    msgTypeString = SR.Conv_msgTypeInfo;
                }
                else
                {
                    msgTypeString = SR.Conv_msgTypeUnknown;
                }

                System.Xml.Linq.XAttribute msgTypeAttr = new System.Xml.Linq.XAttribute("messageType", msgTypeString);
                elementSingleMsg.Add(msgTypeAttr);

                string sMsgSrc = GetMessageSourceString(eMsgSrc);
                System.Xml.Linq.XAttribute msgSrcAttr = new System.Xml.Linq.XAttribute("messageSource", sMsgSrc);
                elementSingleMsg.Add(msgSrcAttr);

                // The variable is reused for the msg attribute; the messageType attribute added
                // above is not affected.
                msgTypeAttr = new System.Xml.Linq.XAttribute("msg", msg);
                elementSingleMsg.Add(msgTypeAttr);

                xmlElement = elementSingleMsg;

            }
            return xmlElement;
        }

        /// <summary>
        /// Appends without checking for duplicates, and msgList must not be null. The list is later
        /// rendered by GetErrorElements.
        /// </summary>
        public void AddToConverterMessage(List<ConversionMessageData> msgList, EMessageType msgType, EMessageSource msgSource, string msg)
        {
            ConversionMessageData msgAdded = new ConversionMessageData();
            msgAdded.EnumMessageType = msgType;
            msgAdded.EnumMessageSource = msgSource;
            msgAdded.Message = msg;
            msgList.Add(msgAdded);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Milliseconds and cycles are converted through ConverterHelper, with cycles also needing
        /// baseFrequency. Seconds, and any other unit, are returned unchanged.
        /// </summary>
        protected double ConvertTimeValue(EDisplayUnitsTime eUnits, double value, double baseFrequency)
        {
            switch (eUnits)
            {
                case EDisplayUnitsTime.Milliseconds:
                    return ConverterHelper.ConvertMSecToSec(value);

                case EDisplayUnitsTime.Cycles:                    
                    return ConverterHelper.ConvertCyclesToSec(value, baseFrequency);
            }
            return value;
        }

        /// <summary>
        /// Compares case-insensitively against the localized unit labels. Any other text, including
        /// null or empty, is treated as seconds, so an unrecognized unit leaves values unconverted
        /// in ConvertTimeValue.
        /// </summary>
        protected EDisplayUnitsTime ConvertTimeUnitsString(string sUnits)
        {
            if (String.Compare(sUnits, SR.Conv_unitCycles, true) == 0)
            {
                return EDisplayUnitsTime.Cycles;
            }
            else if (String.Compare(sUnits, SR.Conv_unitMSecs, true) == 0)
            {
                return EDisplayUnitsTime.Milliseconds;
            }
            else
            {
                return EDisplayUnitsTime.Seconds;
            }
        }

        /// <summary>
        /// Checks the evaluation text in a fixed order: pass, fail, operate, no-operate, empty.
        /// Pass gives eToFrom unless the expected value is a no-operate value, in which case it
        /// gives eToLimit. Fail gives eToFrom unless the expected value is an operate value, in
        /// which case it gives eToLimit. Operate and no-operate texts map directly, and any other
        /// non-empty text gives None. Derived converters can override the mapping.
        /// </summary>
        protected virtual EResultOperation SetResultOperation(double expected, double actual, string evaluation)
        {
            if( ConverterHelper.IsPass(evaluation) )
            {
                if( !ConverterHelper.IsNoOp(expected) )
                    return EResultOperation.eToFrom;
                else
                    return EResultOperation.eToLimit;
            }
            else if( ConverterHelper.IsFail(evaluation) )
            {
                if( !ConverterHelper.IsOp(expected) )
                    return EResultOperation.eToFrom;
                else
                    return EResultOperation.eToLimit;
            }
            else if( ConverterHelper.IsOp(evaluation) )
            {
                return EResultOperation.eToFrom;
            }
            else if( ConverterHelper.IsNoOp(evaluation) )
            {
                return EResultOperation.eToLimit;
            }
            else if( String.IsNullOrEmpty(evaluation) )
            {
                // An actual equal to either double extreme gives eToLimit; any other number, for
                // example 0.25, gives eToFrom.
                if( actual == Double.MinValue || actual == Double.MaxValue )
                {
                    return EResultOperation.eToLimit;
                }
                else
                {
                    return EResultOperation.eToFrom;
                }
            }
            else
            {
                return EResultOperation.None;
            }
        }

        #region Methods for reading Location from DB

        /// <summary>
        /// Reads location record from the DB but goes up the tree to get the parent information of the specified location. Then stores it into the
        /// parentpath list 
        /// </summary>
        /// <param name="locId">Current/new location id whose record needs to be fetched from DB</param>
        /// <param name="odbcDb">odbc database object</param>
        /// <param name="parentPathList">new parent path list where parent attributes are stored</param>
        /// <param name="bIsProTesT">true - if database is protest</param>
        public void ReadParentLocationFromDb(int locId, OdbcDb odbcDb, List<ParentPath> parentPathList, bool bIsProTesT)
        {
            // Runs one query per ancestor. If a location id is not found, recursion stops there
            // and the ancestors read so far remain in the list.
            LocationData oCurrentLocation = GetLocationFromId(odbcDb, locId, bIsProTesT);

            if (oCurrentLocation != null)
            {
                ParentPath oParentPath = new ParentPath();
                oParentPath.Id = oCurrentLocation.LocationId;
                oParentPath.Level = oCurrentLocation.Level;
                oParentPath.Name = oCurrentLocation.LocationName;

                // The cast holds because GetLocationFromId builds F6tLocationData whenever
                // bIsProTesT is false.
                if (!bIsProTesT)
                    oParentPath.AssetNumber = ((F6tLocationData)oCurrentLocation).AssetNumber;

                parentPathList.Insert(0, oParentPath);      // Always insert a new element at beginning so list is in correct order

                // Int32.MinValue in ParentLocationId ends the climb. Example: starting at 30 with
                // parent 20, whose parent is 10 with no parent, the list ends in the order 10, 20,
                // 30.
                if (oCurrentLocation.ParentLocationId > Int32.MinValue)
                {
                    locId = oCurrentLocation.ParentLocationId;
                    ReadParentLocationFromDb(locId, odbcDb, parentPathList, bIsProTesT);
                }
            }
        }

        /// <summary>
        /// Chooses the ProTesT table or the plain Location table by bIsProTesT and wraps only the
        /// first returned row in the matching location type. Returns null when no data set comes
        /// back or when the table has no rows. ObsaroException from the query is passed on to the
        /// caller.
        /// </summary>
        public LocationData GetLocationFromId(OdbcDb odbcDb, int locId, bool bIsProTesT)
        {
            LocationData oLocData = null;
            DataSet oDataSet = null;

            try
            {
                // locId is formatted into the SQL text itself; there are no query parameters.
                string formattedSQLString = ConverterHelper.BuildFormattedString(bIsProTesT ? "select * from ProTesT.Location where Location_Id = {0}" : "SELECT * FROM Location WHERE Location_Id = {0}", locId);
                oDataSet = odbcDb.ExecuteDataSet(formattedSQLString);
            }

            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oDataSet != null)
            {
                DataTable oDataTable = oDataSet.Tables[0];

                if (oDataTable != null && oDataTable.Rows.Count > 0)
                {
                    if (bIsProTesT)
                    {
                        oLocData = new PtLocationData(oDataTable.Rows[0]);
                    }
                    else
                    {
                        oLocData = new F6tLocationData(oDataTable.Rows[0]);
                    }
                }
            }
            return oLocData;
        }
        #endregion //Methods for reading Location from DB

        /// <summary>
        /// Maps a legacy macro code to a test class, and several codes can share one class; for
        /// example "TIMEI", "TIMEV", "TIMEF" and "TIMEPH" all give TimeTest. Matching is exact and
        /// case-sensitive, so "timei" or an unlisted code returns null.
        /// </summary>
        protected ObsaroTestBase CreateTestObject(string macroType, TestData dbTest, int dbVersion, double baseFrequency, ELegacyDb eLegacyDb)
        {
            switch (dbTest.MacroType)
            {
                case "GONGOI":
                case "GONGOV":
                case "GONGOF":
                case "PHSFTI":
                case "PHSFTV":
                       
                    return new GoNoGoTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "TIMEI":
                case "TIMEV":
                case "TIMEF":
                case "TIMEPH":
                    return new TimeTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "BSRHOI":
                case "BSRHOV":
                case "RCHBOI":
                case "RCHBOV":
                    return new BinarySearchTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "LRAMPI":
                case "LRAMPV":
                case "RCHLRI":
                case "RCHLRV":
                case "LRMPFS":
                case "PHROTI":
                case "PHROTV":
                    return new LrampTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "PRAMPI":
                case "PRAMPV":
                case "RCHPRI":
                case "RCHPRV":
                    return new PrampTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "DRAMPI":
                case "DRAMPV":
                    return new DrampTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "CREEPI":
                case "CREEPV":
                case "CREEPF":
                    return new CreepTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "TOCPLT":
                case "TOVPLT":
                case "TFRPLT":
                case "TPHPLT":
                    return new TimePlotTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "ZPXBOI":
                case "ZPXBOV":
                    return new ZpxTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "ZPLBOI":
                case "ZPLBOV":
                    return new zplboTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "ZPLLRI":
                case "ZPLLRV":
                    return new zpllrTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "ZPLPRI":
                case "ZPLPRV":
                    return new zplprTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "PLOTII":
                case "PLOTVV":
                    return new PlotTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "INDPUI":
                case "INDPUV":
                    return new IndpuTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "MAXTAI":
                case "MAXTAV":
                    return new MaxtaTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "FRDRMP":
                    return new FrdrmpTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "LRAMPF":
                    return new LrampfTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "FRRMPT":
                    return new FrrmptTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "CLOSEA":
                    return new CloseaTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "TRANS":
                    return new TransTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "ASYNCH":
                    return new AsynchTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                // DobExternTest is also created by the other factory for EF6tTestType.Extern,
                // through a constructor that also takes the test definition.
                case "EXTERN":
                    return new DobExternTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "POWER":
                    return new DobPowerTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "NOTEBK":
                    return new PtNotebookTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                case "SSIMUL":
                    return new PtSsimulTest(dbTest, dbVersion, baseFrequency, eLegacyDb);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses the class from dbTest.TestType. Most classes also receive odbcDb, but the
        /// Notebook and Extern classes do not. typeOfSim matters only for Wavesim, and types not
        /// listed return null.
        /// </summary>
        protected ObsaroTestBase CreateTestObject(TestData dbTest, F6tTestDefinitionData dbTestDef, int dbVersion, double baseFrequency, ELegacyDb eLegacyDb, byte typeOfSim, OdbcDb odbcDb)
        {
            switch (dbTest.TestType)
            {
                case EF6tTestType.ZTime:
                    return new F6tZTimeTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.ZChar:
                    return new F6tZCharTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.IChar:
                    return new F6tICharTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.DiffChar:
                    return new F6tDiffCharTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.DiffTime:
                    return new F6tDiffTimeTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.ZMTA:
                    return new F6tZMTATest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Ramp:
                    return new F6tRampTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Directional:
                    return new F6tDirTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Ssimul:
                    return new F6tSsimulTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Notebook:
                    return new F6tNotebookTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb);

                // Ramp and VpHzRamp both produce F6tRampTest with the same arguments, so only
                // dbTest.TestType tells them apart.
                case EF6tTestType.VpHzRamp:
                    return new F6tRampTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Extern:
                    return new DobExternTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb);

                case EF6tTestType.VFChar:
                    return new F6tVFCharTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);

                case EF6tTestType.Wavesim:
                    // 0, 1 and 2 select the classical power swing, user-specified power swing and
                    // simple TGF tests; any other byte returns null.
                    switch (typeOfSim)
                    {
                        case 0:
                            return new ClassicalPowerSwingTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);
                        case 1:
                            return new UserSpecifiedPowerSwingTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);
                        case 2:
                            return new SimpleTGFTest(dbTest, dbTestDef, dbVersion, baseFrequency, eLegacyDb, odbcDb);
                        default:
                            return null;
                    }

                default:
                    return null;
            }
        }
        #endregion
    }
}
