/*
 * Reads one tested-fault row into a single fault type, decoding the code in column 1 with the
 * inherited GetTestFaultType and the given test and function types. A null row reads nothing and
 * leaves FaultType at its default.
 */
using System;
using System.Xml.XPath;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tTestedFaultsData : F6tDbData
    {
        #region Public Constructors

        public F6tTestedFaultsData(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            LoadFromDataRow(row, eTestType, eFunctionType);
        }

        #endregion Public Constructors

        #region Public Properties

        public EFaultType FaultType
        {
            get; set;
        }

        #endregion Public Properties

        #region Private Methods

        private void LoadFromDataRow(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            if (row != null)
            {
                FaultType = GetTestFaultType(ReadRowInt(row, 1), eTestType, eFunctionType);
            }
        }

        #endregion Private Methods
    }
}
