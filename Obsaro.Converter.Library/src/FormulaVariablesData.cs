/*
 * Holds one formula-variable record loaded from a DataRow by fixed column index 0 to 11 through
 * the CommonBaseData helpers. Value bounds, initial value and step are kept as strings rather than
 * numbers, so any parsing is left to callers.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Object to represent the FormulaVariables Table object in the ProTesT database
    /// </summary>
    public class FormulaVariablesData : CommonBaseData
    {
        private int _variableId;
        public int VariableId
        {
            get { return _variableId; }
            set { _variableId = value; }
        }

        private string _variableName = string.Empty;
        public string VariableName
        {
            get { return _variableName; }
            set { _variableName = value; }
        }

        private string _variableType = string.Empty;
        public string VariableType
        {
            get { return _variableType; }
            set { _variableType = value; }
        }

        /// <summary>
        /// A single character read with ReadRowChar; before a load it holds the default char '\0'.
        /// </summary>
        private char _preDefined;
        public char PreDefined
        {
            get { return _preDefined; }
            set { _preDefined = value; }
        }

        private int _intermediateFormulaId;
        public int IntermediateFormulaId
        {
            get { return _intermediateFormulaId; }
            set { _intermediateFormulaId = value; }
        }

        /// <summary>
        /// Initial, minimum, maximum and step values stay text exactly as read from columns 5 to 8;
        /// nothing here checks that they parse as numbers or that minimum is below maximum.
        /// </summary>
        private string _initialValue = string.Empty;
        public string InitialValue
        {
            get { return _initialValue; }
            set { _initialValue = value; }
        }

        private string _minimumValue = string.Empty;
        public string MinimumValue
        {
            get { return _minimumValue; }
            set { _minimumValue = value; }
        }
        
        private string _maximumValue = string.Empty;
        public string MaximumValue
        {
            get { return _maximumValue; }
            set { _maximumValue = value; }
        }

        private string _stepValue = string.Empty;
        public string StepValue
        {
            get { return _stepValue; }
            set { _stepValue = value; }
        }

        private string _variableUnits = string.Empty;
        public string VariableUnits
        {
            get { return _variableUnits; }
            set { _variableUnits = value; }
        }

        private string _userName = string.Empty;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private DateTime _modifiedTimeStamp = DateTime.MinValue;
        public DateTime ModifiedTimeStamp
        {
            get { return _modifiedTimeStamp; }
            set { _modifiedTimeStamp = value; }
        }

        public FormulaVariablesData() { }
        /// <summary>
        /// Same as the parameterless constructor followed by LoadFromDataRow.
        /// </summary>
        public FormulaVariablesData(DataRow row)
        {
            LoadFromDataRow(row);
        }
        /// <summary>
        /// A null row leaves every field unchanged. Otherwise all twelve columns are read in order
        /// and must line up with these indices.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _variableId = ReadRowInt(row, 0);
                _variableName = ReadRowString(row, 1);
                _variableType = ReadRowString(row, 2);
                _preDefined = ReadRowChar(row, 3);
                _intermediateFormulaId = ReadRowInt(row, 4);
                _initialValue = ReadRowString(row, 5);
                _minimumValue = ReadRowString(row, 6);
                _maximumValue = ReadRowString(row, 7);
                _stepValue = ReadRowString(row, 8);
                _variableUnits = ReadRowString(row, 9);
                // Column 10 is the only one here passed through ReadOrReplaceRowString with
                // DefaultUserName.
                _userName = ReadOrReplaceRowString(row, 10, DefaultUserName, true);
                // The modified time stamp is the last column, index 11; before any load it is
                // DateTime.MinValue.
                _modifiedTimeStamp = ReadRowDateTime(row, 11);
            }
        }
    }
}
