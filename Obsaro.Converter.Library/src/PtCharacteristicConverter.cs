/*
 * Converts a legacy characteristic database into a serialized characteristic library file, with a
 * BackgroundWorker driving the run. ConvertCharacteristic chooses a database driver by testing
 * connections and may upgrade the database file first. It then opens the connection, checks the
 * schema version, loads the manufacturer curve list and hands each entry to a Characteristics
 * object, then serializes the result to CharOutputPath. Errors and an unsupported version are not
 * thrown to the caller: they are stored in ErrorException and signalled by setting Cancel on the
 * worker arguments, so callers must check both after a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using Obsaro.ProTesT.Common;


namespace Obsaro.Converter.Library
{
    public class PtCharacteristicConverter : CommonOdbcDb
    {
        private Exception _ErrorException = null;
        private String _charDbFile = String.Empty;
        private String _xmlPath = String.Empty;
        private String _charOutPath = String.Empty;
        /// <summary>
        /// This list is only appended to, by ReadFromDataset, so rows build up if
        /// ConvertCharacteristic runs more than once on one instance.
        /// </summary>
        private List<CharacteristicData> _characteristicList = new List<CharacteristicData>();

        public PtCharacteristicConverter()
        {
            SetLegacyDBType(ELegacyDb.ProtestWorks);
        }
        public String CharDbFile
        {
            get { return _charDbFile; }
            set { _charDbFile = value; }
        }

        public String XmlPath
        {
            get { return _xmlPath; }
            set { _xmlPath = value; }
        }

        public Exception ErrorException
        {
            get { return _ErrorException; }
            private set { _ErrorException = value; }
        }

        public String CharOutputPath
        {
            get { return _charOutPath; }
            set { _charOutPath = value; }
        }

        /// <summary>
        /// This is the command to choose the characteristic if this is the run-time version of the software (F6R) to use after conversion
        /// </summary>
        public Boolean MakeCharActive { get; set; }



        private Boolean CheckCharVersion()
        {
            Boolean bValidCharVer = false;
            object versionValue = null;
            String charVerStr = String.Empty;

            versionValue = ConverterOdbcDb.ExecuteScalar("select version_number from Characteristic.Characteristic_Version");
            if (versionValue != null)
            {
                charVerStr = (String)versionValue;
                char[] sep = { '.' };
                // The version text is split on dots and accepted only when the third part is 1 and
                // the second part is at least 3; the first part is not checked. For example, 1.3.1
                // and 1.7.1 pass, while 1.2.1 and 1.3.2 fail. Fewer than three parts, or a
                // non-numeric part, throws, and ConvertCharacteristic stores that exception in
                // ErrorException.
                String[] charVer = charVerStr.Split(sep);
                int charVerMinor = 0;
                charVerMinor = Convert.ToInt32(charVer[1]);

                if (Convert.ToInt32(charVer[2]) == 1 && charVerMinor >= 3)
                {                    
                    bValidCharVer = true;
                }
            }
            return bValidCharVer;
        }

        /// <summary>
        /// Read the Characteristics List using the query and fill the characteristic Data
        /// dataset.
        /// </summary>
        private void ReadCharacteristics()
        {
            DataSet ds = null;

            // Reads only curves flagged as manufacturer curves, each joined to its
            // manufacturer-list row. Sorting by manufacturer name and then curve sets the order in
            // which curves are converted and reported.
            ds = ConverterOdbcDb.ExecuteDataSet("select a.Characteristic_ID, b.Characteristic_Curve, b.Manufacturer_Id,  (select Manufacturer_Name from characteristic.Manufacturer where Manufacturer_Id = b.Manufacturer_Id) as Manufacturer_Name, b.Auto_Lookup_String, a.Characteristic_Type, a.Characteristic_Source, a.Exact_Or_Interpolation, a.User_Name, a.Time_Stamp from characteristic.characteristic_list a, characteristic.characteristic_manufacturer_list b where a.characteristic_id = b.characteristic_id and a.Manufacturer = 'y' order by Manufacturer_Name, b.Characteristic_Curve");
          if (ds != null)
            {
                ReadFromDataset(ds);
            }
        }

        /// <summary>
        /// Read from the dataset and fill the Characteristic Data.
        /// </summary>
        /// <param name="ds"></param>
        private void ReadFromDataset(DataSet ds)
        {
            if (ds != null)
            {
                DataTable dt = ds.Tables[0];
                if (dt != null)
                {
                    CharacteristicData cData = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        cData = new CharacteristicData(row);
                        _characteristicList.Add(cData);
                    }
                }
            }
        }

        /// <summary>
        /// Convert the Characteristic List present in the database. Read the related
        /// tables based on the characteristic type and fill the characteristic library.
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="workerArgs"></param>
        public void ConvertCharacteristic(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            if (worker.CancellationPending)
            {
                workerArgs.Cancel = true;
                return;
            }

            Sybase5PathHelper.RearrangeSybase5EnvironmentPaths();

            EDbConnTestStat conn_rg_s12 = EDbConnTestStat.Failed;
            EDbConnTestStat conn_rg_s5 = EDbConnTestStat.Failed;

            // On a 64-bit OS only the Sybase12 driver type is tried. A driver mismatch first
            // upgrades the database file, then points _charDbFile at the path the upgrade returns,
            // before the connection string is built.
            if (Obsaro.Util.WinAPIHelper.Is64BitOperatingSystem())
            {
                conn_rg_s12 = SybaseHelper.TestDbConnection(EDbType.Sybase12, this);
                if (conn_rg_s12 != EDbConnTestStat.DriverMissing && conn_rg_s12 != EDbConnTestStat.Failed)
                {
                    if (conn_rg_s12 == EDbConnTestStat.DriverMismatch)
                    {
                        String strCAsPath = SybaseHelper.UpgradeDbToSybase12(worker, _charDbFile);
                        _charDbFile = strCAsPath;
                        InitializeData(true);
                    }
                    else
                        InitializeData(true);
                }
            }
            else
            {
                conn_rg_s12 = SybaseHelper.TestDbConnection(EDbType.Sybase12, this);
                conn_rg_s5 = SybaseHelper.TestDbConnection(EDbType.Sybase5, this);

                // Continues unless both drivers are missing or both connections failed. A Sybase12
                // success wins over a Sybase5 success, and after those a Sybase12 mismatch
                // triggers the upgrade; any other mix sets a driver-missing error and cancels. For
                // example, Sybase12 Failed with Sybase5 DriverMissing passes this guard but
                // matches no branch, so it ends in that error.
                if ((conn_rg_s12 != EDbConnTestStat.DriverMissing || conn_rg_s5 != EDbConnTestStat.DriverMissing)
                    && (conn_rg_s12 != EDbConnTestStat.Failed || conn_rg_s5 != EDbConnTestStat.Failed))
                {
                    if (conn_rg_s12 == EDbConnTestStat.Success)
                        InitializeData(true);
                    else if (conn_rg_s5 == EDbConnTestStat.Success)
                        InitializeData(false);
                    else if (conn_rg_s12 == EDbConnTestStat.DriverMismatch)
                    {
                        String strCAsPath = SybaseHelper.UpgradeDbToSybase12(worker, _charDbFile);
                        _charDbFile = strCAsPath;                    
                        InitializeData(true);
                    }
                    else
                    {
                        _ErrorException = new Sybase12DriverMissingException();
                        workerArgs.Cancel = true;
                    }
                }
            }

            if (!workerArgs.Cancel)
            {
                try
                {
                    OpenConnectionToDb();
                    if (CheckCharVersion())
                    {
                        ReadCharacteristics();
                        Characteristics oCharacteristics = new Characteristics(ConverterOdbcDb);
                        oCharacteristics.WriteEquations();
                        int count = 0;
                        int total = _characteristicList.Count;
                        foreach (CharacteristicData cData in _characteristicList)
                        {
                            // Breaking out on cancellation still reaches the serialization below,
                            // so curves converted before the cancel are written to CharOutputPath.
                            if (worker.CancellationPending)
                            {
                                workerArgs.Cancel = true;
                                break;
                            }
                            // The counter is incremented before reporting, so the first message
                            // reads 1 of total and the last reads total of total.
                            worker.ReportProgress((int)EConvertProgress.OverallRelay, new ConversionProgress(++count, total, cData.ManufacturerName + "  " + cData.CharacteristicCurve, string.Empty));
                            oCharacteristics.ConvertCharacteristic(cData);
                        }
                        oCharacteristics.SerializeCharacteristicLibrary(CharOutputPath);
                    }
                    else
                    {
                        _ErrorException = new Exception("The characteristic database version is not supported.");
                        workerArgs.Cancel = true;
                    }
                    // When the version check fails, nothing is converted; the error is set and the
                    // worker is cancelled.
                    return;
                }
                catch (ObsaroException de)
                {
                    // ObsaroException and all other exceptions are both kept in ErrorException and
                    // cancel the run instead of propagating. The finally block closes the
                    // connection whether the try block returns or throws.
                    _ErrorException = de;
                    workerArgs.Cancel = true;
                    return;
                }
                catch (Exception ex)
                {
                    _ErrorException = ex;
                    workerArgs.Cancel = true;
                    return;
                }
                finally
                {
                    CloseConnectionToDb();
                }
            }
        }

        /// <summary>
        /// This only builds the connection string from the current _charDbFile, so it must run
        /// after any upgrade has replaced that path. True is passed for the Sybase12 driver type,
        /// and false only after a Sybase5 success.
        /// </summary>
        public void InitializeData(Boolean bSetToSybase12)
        {
            SetDbConnectionString(this._charDbFile, bSetToSybase12);
        }
    }
}
