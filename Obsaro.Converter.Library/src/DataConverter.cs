using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml.Linq;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Base of the legacy database converters: converts every relay of every database in
    /// DbConversionFileList into a .psx file under DestinationFolderPath, on a BackgroundWorker.
    /// </summary>
    public abstract class DataConverter : CommonOdbcDb
    {
        protected string _dbFilename = string.Empty;
        protected string _dbOriginalFilename = string.Empty;
        protected string _dbFilePathWithoutExtension = string.Empty;
        protected string _xmlPath = string.Empty;
        protected double _baseFrequency = 60.0;
        protected XElement _ErrorElement = null;
        private Exception _ErrorException = null;
        private List<ConversionFile> _dbConversionFileList = new List<ConversionFile>();

        public string DbFilename
        {
            get { return _dbFilename; }
            set { _dbFilename = value; _dbOriginalFilename = value; }
        }

        public string XmlPath
        {
            get { return _xmlPath; }
            set { _xmlPath = value; }
        }

        public double BaseFrequency
        {
            get { return _baseFrequency; }
            set { _baseFrequency = value; }
        }

        public bool bEraseFolder { get; set; }

        public ETestOrWorksheetType TestOrWorksheetType { get; set; }

        public List<ConversionFile> DbConversionFileList
        {
            get { return _dbConversionFileList; }
            set { _dbConversionFileList = value; }
        }

        public string DestinationFolderPath { get; set; }

        public string CharFolderPath { get; set; }

        public ERotation PhaseRotation { get; set; }

        public AdvancedNameplateConversionOptions AdvancedNamePlateConversionOptions { get; set; }

        public List<ParentPath> DeepestLocationPath { get; private set; }

        public int DbSchemaVersion { get; protected set; }

        public bool IsCharConversion { get; set; }

        public bool ProcessCharData { get; set; }

        public XElement ErrorElement
        {
            get { return _ErrorElement; }
        }

        public Exception ErrorException
        {
            get { return _ErrorException; }
        }

        protected bool IsProTesTDatabase
        {
            get { return m_eLegacyDb == ELegacyDb.ProTesT; }
        }

        protected abstract bool CheckDbVersion();

        protected abstract bool IsUnsupportedDbVersion();

        protected abstract string SetRelaySqlStatement();

        public abstract List<ParentPath> GetLocationPath();

        public void InitializeData(bool bSetToSybase12)
        {
            SetDbConnectionString(_dbFilename, bSetToSybase12);
        }

        /// <summary>
        /// Reads the deepest location path of the first database, shown as the sample in the
        /// advanced nameplate dialog.
        /// </summary>
        public void SetDeepestLocationList()
        {
            DeepestLocationPath = GetLocationPath();
        }

        public void ConvertData(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            ConvertDatabases(worker, workerArgs, false);
        }

        /// <summary>
        /// Bulk mode: relays under a location named OLD are skipped, and only the first relay of
        /// each database has its tests marked required.
        /// </summary>
        public void BELRAVELConvertData(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            IsBELRAVEL = true;
            try
            {
                ConvertDatabases(worker, workerArgs, true);
            }
            finally
            {
                IsBELRAVEL = false;
            }
        }

        private void ConvertDatabases(BackgroundWorker worker, DoWorkEventArgs workerArgs, bool bBELRAVEL)
        {
            _ErrorElement = new XElement("converter");
            worker.ReportProgress((int)EConvertProgress.StartTimeDisplay, null);
            try
            {
                int total = _dbConversionFileList.Count;
                for (int i = 0; i < total; i++)
                {
                    if (worker.CancellationPending)
                    {
                        workerArgs.Cancel = true;
                        return;
                    }

                    ConversionFile oFile = _dbConversionFileList[i];
                    DbFilename = oFile.FileName;
                    string sDbName = Path.GetFileNameWithoutExtension(_dbFilename);
                    _dbFilePathWithoutExtension = Path.Combine(Path.GetDirectoryName(_dbFilename), sDbName);
                    _xmlPath = Path.Combine(Path.Combine(DestinationFolderPath, oFile.SubFolderName), sDbName);
                    worker.ReportProgress((int)EConvertProgress.DbFileCount, new ConversionProgress(i + 1, total, sDbName, _dbFilename));

                    if (bEraseFolder && Directory.Exists(_xmlPath))
                    {
                        Directory.Delete(_xmlPath, true);
                    }

                    if (IsProTesTDatabase)
                    {
                        if (!SybaseCheckOrUpgrade(worker))
                        {
                            workerArgs.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        SetDbConnectionString(_dbFilename, false);
                    }

                    IsCharConversion = false;
                    XElement converterElement = AddParentElement(_dbOriginalFilename);
                    if (!OpenConnectionToDb())
                    {
                        converterElement.Add(GetMessageElement(EMessageType.eMsgError, EMessageSource.enumDatabase, ErrorString));
                        worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 0, 0, 0, 1, 1));
                        continue;
                    }
                    try
                    {
                        if (!CheckDbVersion())
                        {
                            converterElement.Add(GetMessageElement(EMessageType.eMsgError, EMessageSource.enumDatabase,
                                ConverterHelper.BuildFormattedString(GetResourceText("msgDbVersionUnsupported"), DbSchemaVersion)));
                            worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 0, 0, 0, 1, 1));
                            continue;
                        }
                        ConvertRelays(worker, workerArgs, converterElement, bBELRAVEL);
                        if (ProcessCharData && !workerArgs.Cancel)
                        {
                            ConvertCharacteristics(worker, workerArgs, converterElement);
                        }
                    }
                    finally
                    {
                        CloseConnectionToDb();
                    }
                    if (workerArgs.Cancel)
                    {
                        return;
                    }
                    worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(1, 0, 0, 0, 0, 0, 0));
                }
            }
            catch (Exception ex)
            {
                _ErrorException = ex;
                workerArgs.Cancel = true;
            }
            finally
            {
                worker.ReportProgress((int)EConvertProgress.StopTimeDisplay, null);
            }
        }

        private void ConvertRelays(BackgroundWorker worker, DoWorkEventArgs workerArgs, XElement converterElement, bool bBELRAVEL)
        {
            DataSet ds = ConverterOdbcDb.ExecuteDataSet(SetRelaySqlStatement());
            DataTable dt = ds.Tables[0];
            bool bFirstRelay = true;
            for (int ix = 0; ix < dt.Rows.Count; ix++)
            {
                if (worker.CancellationPending)
                {
                    workerArgs.Cancel = true;
                    return;
                }

                RelayData relayData;
                ObsaroRelay obsaroRelay;
                if (IsProTesTDatabase)
                {
                    relayData = new PtRelayData(dt.Rows[ix]);
                    obsaroRelay = new PtObsaroRelay(worker, ConverterOdbcDb, _xmlPath, DbSchemaVersion, _baseFrequency, _dbFilePathWithoutExtension, TestOrWorksheetType,
                        Path.GetFileNameWithoutExtension(_dbFilename), Path.GetFileNameWithoutExtension(_dbOriginalFilename), m_eLegacyDb, PhaseRotation);
                }
                else
                {
                    relayData = new F6tRelayData(dt.Rows[ix], DbSchemaVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0);
                    obsaroRelay = new F6tObsaroRelay(worker, ConverterOdbcDb, _xmlPath, DbSchemaVersion, _baseFrequency, _dbFilePathWithoutExtension, TestOrWorksheetType,
                        Path.GetFileNameWithoutExtension(_dbFilename), Path.GetFileNameWithoutExtension(_dbOriginalFilename), m_eLegacyDb, PhaseRotation);
                }
                obsaroRelay.RelayAttributes = new RelayAttributes();
                worker.ReportProgress((int)EConvertProgress.OverallRelay, new ConversionProgress(ix + 1, dt.Rows.Count, relayData.Label, string.Empty));

                string sFolderPath = string.Empty;
                if (bBELRAVEL && obsaroRelay.DoesBELRAVELDbContainOldLocation(relayData, out sFolderPath))
                {
                    continue;
                }

                Relay relay = obsaroRelay.ConvertData(relayData, AdvancedNamePlateConversionOptions, bFirstRelay);
                if (relay == null)
                {
                    workerArgs.Cancel = true;
                    return;
                }
                bFirstRelay = false;

                string sFileName = bBELRAVEL ? obsaroRelay.GetFileName(sFolderPath) : obsaroRelay.GetFileName();
                relay.IOHelper.SaveRelay(sFileName, false, true, true);

                XElement message = obsaroRelay.GetMessage();
                if (message != null)
                {
                    AddToConverterElement(message, converterElement);
                }
                worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 1, 0, 0, 0, 0, 0));
            }
        }

        /// <summary>
        /// Adds the database's equations and characteristics to the characteristic library at
        /// CharFolderPath (read first when there, so each database of the run adds to it); a
        /// database whose characteristics can't be read gets the message.
        /// </summary>
        private void ConvertCharacteristics(BackgroundWorker worker, DoWorkEventArgs workerArgs, XElement converterElement)
        {
            IsCharConversion = true;
            try
            {
                Characteristics oCharacteristics = new Characteristics(ConverterOdbcDb);
                oCharacteristics.DeSerializeCharacteristicLibrary(CharFolderPath);
                List<F6tEquationData> cEquations = new List<F6tEquationData>();
                foreach (DataRow row in ConverterOdbcDb.ExecuteDataSet(F6TestDbConstants.ALL_EQUATION_SQL).Tables[0].Rows)
                {
                    cEquations.Add(new F6tEquationData(row));
                }
                oCharacteristics.WriteF6tEquation(cEquations);

                DataTable dt = ConverterOdbcDb.ExecuteDataSet(F6TestDbConstants.CHARACTERISTICS_SQL).Tables[0];
                for (int ix = 0; ix < dt.Rows.Count; ix++)
                {
                    if (worker.CancellationPending)
                    {
                        workerArgs.Cancel = true;
                        break;
                    }
                    F6tCharacteristicData charData = new F6tCharacteristicData(dt.Rows[ix], ConverterOdbcDb);
                    worker.ReportProgress((int)EConvertProgress.OverallRelay, new ConversionProgress(ix + 1, dt.Rows.Count, charData.ManufacturerName + "  " + charData.CharacteristicName, string.Empty));
                    oCharacteristics.ConvertCharacteristic(charData);
                }
                oCharacteristics.SerializeCharacteristicLibrary(CharFolderPath);
            }
            catch (ObsaroException ex)
            {
                converterElement.Add(GetMessageElement(EMessageType.eMsgError, EMessageSource.Characteristic_Curve, ex.GetBaseException().Message));
            }
        }

        /// <summary>
        /// Finds a driver that opens the ProTesT database and sets the connection string for it;
        /// an old database is upgraded to SQL Anywhere 12 first. False when no driver serves.
        /// </summary>
        protected bool SybaseCheckOrUpgrade(BackgroundWorker worker)
        {
            Sybase5PathHelper.RearrangeSybase5EnvironmentPaths();

            EDbConnTestStat conn12 = SybaseHelper.TestDbConnection(EDbType.Sybase12, this);
            EDbConnTestStat conn5 = EDbConnTestStat.Failed;
            if (conn12 == EDbConnTestStat.Success)
            {
                InitializeData(true);
                return true;
            }
            if (!WinAPIHelper.Is64BitOperatingSystem())
            {
                conn5 = SybaseHelper.TestDbConnection(EDbType.Sybase5, this);
                if (conn5 == EDbConnTestStat.Success)
                {
                    InitializeData(false);
                    return true;
                }
            }
            if (conn12 == EDbConnTestStat.DriverMismatch)
            {
                string sUpgraded = SybaseHelper.UpgradeDbToSybase12(worker, _dbFilename);
                if (sUpgraded != null)
                {
                    _dbFilename = sUpgraded;
                    InitializeData(true);
                    return true;
                }
            }
            _ErrorException = new Sybase12DriverMissingException();
            return false;
        }

        /// <summary>
        /// Opens the database and checks its schema version.
        /// </summary>
        protected bool CheckForValidDatabase()
        {
            bool bValid = false;
            if (OpenConnectionToDb())
            {
                try
                {
                    bValid = CheckDbVersion();
                }
                finally
                {
                    CloseConnectionToDb();
                }
            }
            return bValid;
        }

        /// <summary>
        /// Fills paths with the location path (root first) of the deepest location in the
        /// database.
        /// </summary>
        protected void GetDeepestLocationPaths(List<ParentPath> paths, bool bIsProTesT)
        {
            if (!OpenConnectionToDb())
            {
                return;
            }
            try
            {
                DataSet ds = ConverterOdbcDb.ExecuteDataSet(bIsProTesT ? "select Location_Id from ProTesT.Location" : "SELECT Location_Id FROM Location");
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    List<ParentPath> candidate = new List<ParentPath>();
                    ReadParentLocationFromDb(ReadRowInt(row, 0), ConverterOdbcDb, candidate, bIsProTesT);
                    if (candidate.Count > paths.Count)
                    {
                        paths.Clear();
                        paths.AddRange(candidate);
                    }
                }
            }
            finally
            {
                CloseConnectionToDb();
            }
        }

        /// <summary>
        /// Adds and returns the element that collects the messages of one database.
        /// </summary>
        protected XElement AddParentElement(string sDbFilename)
        {
            if (_ErrorElement == null)
            {
                _ErrorElement = new XElement("converter");
            }
            XElement dbElement = new XElement("database", new XAttribute("name", sDbFilename));
            _ErrorElement.Add(dbElement);
            return dbElement;
        }

        protected void AddToConverterElement(XElement message, XElement converterElement)
        {
            converterElement.Add(message);
        }
    }
}
