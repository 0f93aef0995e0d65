/*
 * Carries one label record: an integer id, a macro type and five value strings. It can be built
 * empty or filled from a data row, which LoadFromDataRow reads by fixed column position through
 * readers inherited from CommonBaseData.
 */
using System;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class IndividualTestResultLabelData : CommonBaseData
    {
        #region "Fields"
        /// <summary>
        /// The id starts at Int32.MinValue and the strings start empty, and they keep those values
        /// when the object is built empty or from a null row.
        /// </summary>
        public int _individualTestResultLabelId = Int32.MinValue;
        public string _macroType = String.Empty;
        public string _value1 = String.Empty;
        public string _value2 = String.Empty;
        public string _value3 = String.Empty;
        public string _value4 = String.Empty;
        public string _value5 = String.Empty;
        #endregion

        public IndividualTestResultLabelData() { }

        /// <summary>
        /// Hands the row to LoadFromDataRow, so a null row gives the same object as the empty
        /// constructor.
        /// </summary>
        public IndividualTestResultLabelData(DataRow row)
        {
            this.LoadFromDataRow(row);
        }

        #region "Properties"
        public int IndividualTestResultLabelId  { get{return _individualTestResultLabelId;} set{_individualTestResultLabelId=value;} }
        public string MacroType { get{return _macroType;} set{_macroType=value;} }
        public string Value1 { get { return _value1; } set { _value1 = value; } }
        public string Value2 { get { return _value2; } set { _value2 = value; } }
        public string Value3 { get { return _value3; } set { _value3 = value; } }
        public string Value4 { get { return _value4; } set { _value4 = value; } }
        public string Value5 { get { return _value5; } set { _value5 = value; } }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Reads columns 0 to 6 in order: the id first, then the macro type, then Value1 to Value5,
        /// so the row's column order must match. A null row leaves every field unchanged.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _individualTestResultLabelId = ReadRowInt(row, 0);
                _macroType = ReadRowString(row, 1);
                _value1 = ReadRowString(row, 2);
                _value2 = ReadRowString(row, 3);
                _value3 = ReadRowString(row, 4);
                _value4 = ReadRowString(row, 5);
                _value5 = ReadRowString(row, 6);
            }
        }

        #endregion
    }
}
