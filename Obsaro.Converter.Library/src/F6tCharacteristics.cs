/*
 * Loads the detail rows of one characteristic from the F6Test database and adds a matching entry
 * to a characteristic library unless one already exists. ReadFromDb and
 * WriteToCharacteristicLibrary choose the same branch: a function type of 1 means differential
 * points from DiffChar; otherwise an EquationId of 0 means a time-dial lookup table and any other
 * value means formula constants. The read step fills a private list that the matching write step
 * consumes, so ReadFromDb must run first on the same instance. Each write first makes sure the
 * manufacturer family exists, then looks for an existing characteristic by name before building a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// F6tCharacteristics reads a characteristic from the F6test database and writes it to the characteristic library.
    /// </summary>
    public class F6tCharacteristics : DobCharacteristics
    {
        #region Private Variables

        /// <summary>
        /// Used for every query this class runs; the same object is also handed to the base
        /// constructor.
        /// </summary>
        private OdbcDb _odbcDb;
        /// <summary>
        /// Only its FuntionType is used here, for branching; ids, names and the manufacturer are
        /// read from F6tCharacteristic instead.
        /// </summary>
        private F6tCharacteristicData _charData;

        /// <summary>
        /// These lists are filled by the constant, time-dial and differential readers. Only the
        /// differential list is cleared before reading, so a second ReadFromDb on the same instance
        /// appends the constant or time-dial rows again.
        /// </summary>
        private List<F6tConstantData> _f6tConstantData = new List<F6tConstantData>();
        private List<F6tTimeDialData> _f6tTimeDialDataList = new List<F6tTimeDialData>();
        private List<F6tDiffCharcData> _diffCharPointsDataList = new List<F6tDiffCharcData>();
        #endregion

        #region Constructor
        public F6tCharacteristics(F6tCharacteristicData charData, OdbcDb odbcDb)
            : base(charData, odbcDb)
        {
            _odbcDb = odbcDb;
            _charData = charData;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// For example, FuntionType 1 reads DiffChar rows whatever EquationId is, FuntionType 0
        /// with EquationId 0 reads Time_Dial, and FuntionType 0 with EquationId 7 reads Constants.
        /// </summary>
        public override void ReadFromDb()
        {
            if (_charData.FuntionType == 1)
            {
                ReadDifferentialCharPointsDataFromDb(F6tCharacteristic.CharacteristicId);
            }
            else
            {
                switch (F6tCharacteristic.EquationId)
                {
                    case 0:
                        ReadF6tTimDailDataFromDb(F6tCharacteristic.CharacteristicId);
                        break;
                    default:
                        ReadF6tConstantDataFromDb(F6tCharacteristic.CharacteristicId);
                        break;
                }
            }
        }

        /// <summary>
        /// Must follow ReadFromDb with FuntionType and EquationId unchanged. Otherwise the writer
        /// uses a list that was never filled.
        /// </summary>
        public override void WriteToCharacteristicLibrary(CharacteristicLibrary oCharacteristicLibrary)
        {
            if (_charData.FuntionType == 1)
            {
                WriteDifferentialCharacteristics(oCharacteristicLibrary);
            }
            else
            {
                switch (F6tCharacteristic.EquationId)
                {
                    case 0:
                        WriteLookupTableCharacteristics(oCharacteristicLibrary);
                        break;
                    default:
                        WriteFormulaCharacteristics(oCharacteristicLibrary);
                        break;
                }

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// WriteFormulaCharacteristics method writes formula time over current characteristic from the data obtained reating from the F6test database.
        /// </summary>
        /// <param name="oCharacteristicLibrary">carachteristic library object</param>
        private void WriteFormulaCharacteristics(CharacteristicLibrary oCharacteristicLibrary)
        {
            // A null or empty equation name writes nothing, not even the manufacturer family.
            if (!string.IsNullOrEmpty(F6tCharacteristic.EquationName))
            {
                CheckF6tManufacturer(oCharacteristicLibrary);

                FormulaTimeCharacteristic formulaCharacteristic = null;

                // Search order is the characteristic under its own manufacturer, then under the
                // shared "COMMON" family. A new one is built only when both searches miss, so an
                // existing entry is never replaced or updated.
                formulaCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<FormulaTimeCharacteristic>(F6tCharacteristic.CharFunctionType, 
                    F6tCharacteristic.CharacteristicName, F6tCharacteristic.ManufacturerName);

                if (formulaCharacteristic == null)
                {
                    formulaCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<FormulaTimeCharacteristic>(F6tCharacteristic.CharFunctionType,
                                                        F6tCharacteristic.CharacteristicName, "COMMON");
                }

                if (formulaCharacteristic == null)
                {
                    // Builds the characteristic from the rows gathered by
                    // ReadF6tConstantDataFromDb, in Constant_ID order.
                    formulaCharacteristic = F6tHelper.WriteFormulaTimeCharacteristic(F6tCharacteristic, _f6tConstantData, true);
                    oCharacteristicLibrary.Characteristics.Add(formulaCharacteristic);
                }
            }
        }

        /// <summary>
        /// WriteLookupTableCharacteristics method writes lookup table time over current characteristic from the data obtained reating from the F6test database.
        /// </summary>
        /// <param name="oCharacteristicLibrary">carachteristic library object</param>
        private void WriteLookupTableCharacteristics(CharacteristicLibrary oCharacteristicLibrary)
        {
            // Unlike the formula path, this runs with no check on the equation name.
            CheckF6tManufacturer(oCharacteristicLibrary);
            TableTimeCharacteristic tableTimeCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<TableTimeCharacteristic>(F6tCharacteristic.CharFunctionType,
                F6tCharacteristic.CharacteristicName,F6tCharacteristic.ManufacturerName);

            if (tableTimeCharacteristic == null)
            {
                tableTimeCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<TableTimeCharacteristic>(F6tCharacteristic.CharFunctionType,
                                                       F6tCharacteristic.CharacteristicName, "COMMON");
            }

            if (tableTimeCharacteristic == null)
            {
                // Also receives the library itself, which the formula builder does not.
                tableTimeCharacteristic = F6tHelper.WriteTableTimeCharacteristic(F6tCharacteristic, _f6tTimeDialDataList, oCharacteristicLibrary, true);
                oCharacteristicLibrary.Characteristics.Add(tableTimeCharacteristic);
            }
        }

        /// <summary>
        /// WriteDifferentialCharacteristics method writes differential characteristic from the data obtained reating from the F6test database.
        /// </summary>
        /// <param name="oCharacteristicLibrary">carachteristic library object</param>
        private void WriteDifferentialCharacteristics(CharacteristicLibrary oCharacteristicLibrary)
        {
            CheckF6tManufacturer(oCharacteristicLibrary);

            DifferentialCharacteristic diffCharacteristic = null;

            // The differential lookup checks only the manufacturer family, never "COMMON", and
            // always searches with ECharacteristic.Differential.
            diffCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<DifferentialCharacteristic>(ECharacteristic.Differential, F6tCharacteristic.CharacteristicName, F6tCharacteristic.ManufacturerName);

            if (diffCharacteristic == null)
            {
                diffCharacteristic = new DifferentialCharacteristic();
                diffCharacteristic.Family = F6tCharacteristic.ManufacturerName;
                diffCharacteristic.Name = F6tCharacteristic.CharacteristicName;
                diffCharacteristic.Description = F6tCharacteristic.CharacteristicDesc;
                // New entries are stamped with a fixed owner and the current UTC time, and are
                // locked.
                diffCharacteristic.ChangeInfo.Owner = "F6TesT";
                diffCharacteristic.ChangeInfo.DateModified_utc = DateTime.UtcNow;
                diffCharacteristic.Locked = true;

                for (int i = 0; i < _diffCharPointsDataList.Count; i++)
                {
                    // ElementType is reassigned on every point, so the characteristic ends up with
                    // the element type of the last row; with no rows it keeps what its constructor
                    // set and gets no entries.
                    diffCharacteristic.ElementType = _diffCharPointsDataList[i].ElementType;

                    // Neutral-differential points are stored as Ip/Is pairs without a slope; every
                    // other element type stores bias current, differential current and slope.
                    if (_diffCharPointsDataList[i].ElementType == EDiffElement.Differential_Neutral)
                    {
                        diffCharacteristic.AddEntryIpIs(_diffCharPointsDataList[i].IbiasIp, _diffCharPointsDataList[i].IdiffIs);
                    }
                    else
                    {
                        diffCharacteristic.AddEntryIbiasIdiff(_diffCharPointsDataList[i].IbiasIp, _diffCharPointsDataList[i].IdiffIs, 
                                                                    _diffCharPointsDataList[i].Slope);
                    }
                }

                oCharacteristicLibrary.Characteristics.Add(diffCharacteristic);
            }
        }
        
        /// <summary>
        /// ReadF6tConstantDataFromDb method reads the formula time overcurrent characteristic from the F6test database.
        /// </summary>
        /// <param name="charId">characteristic id</param>
        private void ReadF6tConstantDataFromDb(int charId)
        {
            DataSet oDataSet = null;
            try
            {
                // Rows arrive sorted by Constant_ID, and _f6tConstantData keeps that order.
                String sqlString = ConverterHelper.BuildFormattedString(F6TestDbConstants.CONSTANT_SQL, charId);

                oDataSet = _odbcDb.ExecuteDataSet(sqlString);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oDataSet != null)
            {
                // Only the first table of the result set is read.
                DataTable dataTable = oDataSet.Tables[0];
                if (dataTable != null)
                {
                    F6tConstantData constantData = null;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        constantData = null;
                        constantData = new F6tConstantData(row);
                        if (constantData != null)
                        {
                            _f6tConstantData.Add(constantData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ReadF6tTimeDialDataFromDb method reads the lookup time overcurrent characteristic from the F6test database.
        /// </summary>
        /// <param name="charId">characteristic id</param>
        private void ReadF6tTimDailDataFromDb(int charId)
        {
            DataSet oDataSet = null;
            try
            {
                // Rows are sorted by Time_Dial and then I_V_F_Value, so each dial's points sit
                // together in the list in ascending value.
                String sqlString = ConverterHelper.BuildFormattedString(F6TestDbConstants.TIME_DIAL_SQL, charId);

                oDataSet = _odbcDb.ExecuteDataSet(sqlString);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oDataSet != null)
            {
                DataTable dataTable = oDataSet.Tables[0];
                if (dataTable != null)
                {
                    F6tTimeDialData f6tTimdialData = null;
                    foreach (DataRow row in dataTable.Rows)
                    {
                        f6tTimdialData = null;
                        f6tTimdialData = new F6tTimeDialData(row);
                        if (f6tTimdialData != null)
                        {
                            _f6tTimeDialDataList.Add(f6tTimdialData);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// CheckF6tManufacturer method checks for the manufacturer name and if it doesnot exist then it adds it to the characteristic library.
        /// </summary>
        /// <param name="oCharacteristicLibrary">characteristic library</param>
        private void CheckF6tManufacturer(CharacteristicLibrary oCharacteristicLibrary)
        {
            // The family is added, locked, only when ContainsFamilyNamed reports the name absent,
            // so repeated writes for the same manufacturer do not add it twice.
            if (!oCharacteristicLibrary.ContainsFamilyNamed(F6tCharacteristic.ManufacturerName))
            {
                oCharacteristicLibrary.CharacteristicFamilies.Add(new CharacteristicFamily { Name = F6tCharacteristic.ManufacturerName, Locked = true });
            }
        }

        /// <summary>
        /// Clears earlier points first, so each call leaves only the rows for charId, in Sl_No
        /// order.
        /// </summary>
        private void ReadDifferentialCharPointsDataFromDb(int charId)
        {
            DataSet oDataSet = null;
            _diffCharPointsDataList.Clear();
            try
            {
                string sqlString = string.Empty;
                sqlString = ConverterHelper.BuildFormattedString(F6TestDbConstants.DIFF_CHAR_SQL, charId);

                oDataSet = _odbcDb.ExecuteDataSet(sqlString);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (oDataSet != null)
            {
                F6tDiffCharcData diffCharData = null;
                DataTable dataTable = oDataSet.Tables[0];
                // An empty result leaves the list empty. The writer then adds a differential
                // characteristic with no entries when none is found by name.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow oDataRow in dataTable.Rows)
                    {
                        diffCharData = null;
                        diffCharData = new F6tDiffCharcData(oDataRow);
                        if (diffCharData != null)
                        {
                            _diffCharPointsDataList.Add(diffCharData);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
