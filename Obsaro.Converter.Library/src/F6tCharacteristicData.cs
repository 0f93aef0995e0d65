/*
 * Builds a characteristic record from one row of a characteristics query, then fills in the
 * manufacturer name and the equation details by running two more queries through the given OdbcDb
 * connection. The constructor calls LoadFromDataRow, which reads the row by fixed column
 * positions, then calls the inherited GetManufacturerName and this class's GetEquartionInfo, and
 * finally maps the function-type byte to an ECharacteristic. The row must be read first, because
 * the follow-up queries are keyed on ManufacturerId, EquationId and FuntionType.
 */
using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
namespace Obsaro.Converter.Library
{
    public class F6tCharacteristicData : F6tDbData
    {
        public F6tCharacteristicData(DataRow row, OdbcDb odbcDb)
        {
            LoadFromDataRow(row, odbcDb);
        }

        public int CharacteristicId { get; set; }
        public int EquationId { get; set; }
        public int ManufacturerId { get; set; }
        public byte FuntionType { get; set; }
        public byte CharacteristicType { get; set; }

        public string ManufacturerName { get; set; }
        public string CharacteristicName { get; set; }
        public string CharacteristicDesc { get; set; }
        public string EquationName { get; set; }
        public string Equation { get; set; }
        public double DefMinStartTime { get; set; }
        public double TDMin { get; set; }
        public double TDMax { get; set; }
        public double TDDefault { get; set; }
        public bool CanEqnBeEdited { get; set; }
        public ECharacteristic CharFunctionType { get; set; }

        public void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            // A null row leaves every property at its default and runs no query at all.
            if (row != null)
            {
                CharacteristicId = ReadRowInt(row, 0);
                ManufacturerId = ReadRowInt(row, 1);
                FuntionType = ReadRowByte(row, 2);
                CharacteristicName = ReadRowString(row, 3);
                CharacteristicDesc = ReadRowString(row, 4);
                EquationId = ReadRowInt(row, 5);
                DefMinStartTime = ReadRowDouble(row, 6);
                TDMin = ReadRowDouble(row, 7);
                TDMax = ReadRowDouble(row, 8);
                TDDefault = ReadRowDouble(row, 9);
                // Column 10 is skipped; CharacteristicType comes from column 11.
                CharacteristicType = ReadRowByte(row, 11);

                ManufacturerName = GetManufacturerName(ManufacturerId, odbcDb);
                // Sets EquationName, Equation and CanEqnBeEdited as side effects instead of
                // returning them.
                GetEquartionInfo(EquationId, FuntionType, odbcDb);

                // A function-type byte outside 2 to 7 becomes Harmonic, because GetFunctionType
                // falls back to it.
                CharFunctionType = GetFunctionType(FuntionType);
            }

        }
        /// <summary>
        /// Queries the Equation table on both the equation id and the function type, and copies
        /// columns 2, 3 and 4 of the first matching row; when nothing matches, the three equation
        /// properties keep their current values.
        /// </summary>
        protected void GetEquartionInfo(int eqnId, byte funType, OdbcDb odbcDb)
        {
            DataSet dataSet = null;
            try
            {
                string strSql = ConverterHelper.BuildFormattedString("SELECT * FROM Equation WHERE Equation_ID = {0} AND Function_Type = {1}",
                    eqnId, funType);
                dataSet = odbcDb.ExecuteDataSet(strSql);
            }
            catch (ObsaroException ex)
            {
                // Only ObsaroException is caught here, and it is thrown on to the caller; any
                // other exception type propagates unchanged.
                throw ex;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                // Only the first row is used; further matches for the same id and function type
                // are ignored.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    EquationName = ReadRowString(dataTable.Rows[0], 2);
                    Equation = ReadRowString(dataTable.Rows[0], 3);
                    CanEqnBeEdited = ReadRowBoolean(dataTable.Rows[0], 4);
                }
            }
        }


    }
}
