/*
 * Holds one measured result read from a legacy source, either a DataRow or an XmlElement. Each
 * data constructor hands its source to one private loader, which fills all seventeen fields
 * through the Read helpers inherited from CommonBaseData. After loading, the object is a plain
 * property bag, and IsEvaluationPassFail classifies its evaluation text through ConverterHelper.
 * Rows are read by column position and XML by element name, so both sources have to keep the
 * layout these loaders expect.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One measured value within a test result, holding up to five readings plus the expected value
    /// and its tolerances. Fields that are never loaded stay at MinValue or an empty string.
    /// </summary>
    public class IndividualResultData : CommonBaseData
    {
        #region "Fields"

        private int _individualTestResultId = Int32.MinValue;
        private int _testResultId = Int32.MinValue;
        /// <summary>
        /// OrderNumber is a double rather than an int, so a fractional order value from either
        /// source is kept.
        /// </summary>
        private double _orderNumber = Double.MinValue;
        private string _label = String.Empty;
        private string _evaluation = String.Empty;
        /// <summary>
        /// The five readings are separate fields, not an array. Adding a sixth reading means a new
        /// field, a new property, a new column index and a new element name in both loaders.
        /// </summary>
        private double _value1 = Double.MinValue;
        private double _value2 = Double.MinValue;
        private double _value3 = Double.MinValue;
        private double _value4 = Double.MinValue;
        private double _value5 = Double.MinValue;
        private double _expectedValue = Double.MinValue;
        private string _expectedValueUnits = String.Empty;
        /// <summary>
        /// The plus and minus tolerances are stored separately, so an asymmetric band such as +0.5
        /// and -0.2 is kept exactly.
        /// </summary>
        private double _plusTolerance = Double.MinValue;
        private double _minusTolerance = Double.MinValue;
        /// <summary>
        /// ToleranceUnits is its own field, apart from ExpectedValueUnits, so the two can hold
        /// different units.
        /// </summary>
        private string _toleranceUnits = String.Empty;
        private string _opNoop = String.Empty;
        private string _timerName = String.Empty;

        #endregion

        /// <summary>
        /// Loads nothing. Callers fill the object through the property setters.
        /// </summary>
        public IndividualResultData() { }

        public IndividualResultData(DataRow row)
        {
            // Both loaders are private, so a source can only be read while constructing. Later
            // changes go through the setters.
            this.LoadFromDataRow(row);
        }

        public IndividualResultData(XmlElement oNode)
        {
            this.LoadFromXml(oNode);
        }

        #region "Properties"

        public int IndividualTestResultId { get { return _individualTestResultId; } set { _individualTestResultId = value; } }
        public int TestResultId { get { return _testResultId; } set { _testResultId = value; } }
        public double OrderNumber { get { return _orderNumber; } set { _orderNumber = value; } }
        public string Label { get { return _label; } set { _label = value; } }
        public string Evaluation { get { return _evaluation; } set { _evaluation = value; } }

        public double Value1 { get { return _value1; } set { _value1 = value; } }
        public double Value2 { get { return _value2; } set { _value2 = value; } }
        public double Value3 { get { return _value3; } set { _value3 = value; } }
        public double Value4 { get { return _value4; } set { _value4 = value; } }
        public double Value5 { get { return _value5; } set { _value5 = value; } }

        public double ExpectedValue { get { return _expectedValue; } set { _expectedValue = value; } }
        public string ExpectedValueUnits { get { return _expectedValueUnits; } set { _expectedValueUnits = value; } }
        public double PlusTolerance { get { return _plusTolerance; } set { _plusTolerance = value; } }
        public double MinusTolerance { get { return _minusTolerance; } set { _minusTolerance = value; } }
        public string ToleranceUnits { get { return _toleranceUnits; } set { _toleranceUnits = value; } }
        public string OpNoop { get { return _opNoop; } set { _opNoop = value; } }
        public string TimerName { get { return _timerName; } set { _timerName = value; } }
        #endregion

        #region "Methods"

        /// <summary>
        /// Reads 17 columns by position: ids, order, label, evaluation, value1 to value5, expected
        /// value and units, plus and minus tolerance, tolerance units, op/noop and timer name. A
        /// null row changes nothing.
        /// </summary>
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // The indexes run from 0 to 16 in the same order as the fields are declared.
                // Inserting a column anywhere but the end shifts every later index.
                _individualTestResultId = ReadRowInt(row, 0);
                _testResultId = ReadRowInt(row, 1);
                _orderNumber = ReadRowDouble(row, 2);
                _label = ReadRowString(row, 3);
                _evaluation = ReadRowString(row, 4);
                // Columns 5 to 9 map in order to Value1 to Value5. For example, Value3 is read
                // from index 7.
                _value1 = ReadRowDouble(row, 5);
                _value2 = ReadRowDouble(row, 6);
                _value3 = ReadRowDouble(row, 7);
                _value4 = ReadRowDouble(row, 8);
                _value5 = ReadRowDouble(row, 9);
                // Columns 10 to 14 hold the expected value, its units and the tolerances. These
                // are the values a reading is compared against.
                _expectedValue = ReadRowDouble(row, 10);
                _expectedValueUnits = ReadRowString(row, 11);
                _plusTolerance = ReadRowDouble(row, 12);
                _minusTolerance = ReadRowDouble(row, 13);
                _toleranceUnits = ReadRowString(row, 14);
                _opNoop = ReadRowString(row, 15);
                _timerName = ReadRowString(row, 16);
            }
        }

        /// <summary>
        /// The element names here must match the exported XML exactly, for example
        /// "indivResultLabel" and "opNoOp". Unlike the row path, this does not check for null.
        /// </summary>
        private void LoadFromXml(XmlElement oNode)
        {
            // Each field is looked up by element name rather than by position. Renaming an element
            // in the export breaks only the field that uses it.
            _individualTestResultId = ReadXmlInt(oNode, "individualTestResultId");
            _testResultId = ReadXmlInt(oNode, "testResultId");
            _orderNumber = ReadXmlDouble(oNode, "orderNumber");
            _label = ReadXmlString(oNode, "indivResultLabel");
            _evaluation = ReadXmlString(oNode, "evaluation");
            _value1 = ReadXmlDouble(oNode, "value1");
            _value2 = ReadXmlDouble(oNode, "value2");
            _value3 = ReadXmlDouble(oNode, "value3");
            _value4 = ReadXmlDouble(oNode, "value4");
            _value5 = ReadXmlDouble(oNode, "value5");
            _expectedValue = ReadXmlDouble(oNode, "expectedValue");
            _expectedValueUnits = ReadXmlString(oNode, "expectedValueUnits");
            _plusTolerance = ReadXmlDouble(oNode, "plusTolerance");
            _minusTolerance = ReadXmlDouble(oNode, "minusTolerance");
            _toleranceUnits = ReadXmlString(oNode, "toleranceUnits");
            _opNoop = ReadXmlString(oNode, "opNoOp");
            _timerName = ReadXmlString(oNode, "timerName");
        }

        /// <summary>
        /// Returns true when the evaluation text is either a pass or a fail. Any other evaluation
        /// text gives false.
        /// </summary>
        public bool IsEvaluationPassFail()
        {
            // The || short-circuits, so IsFail runs only when IsPass returns false. The result
            // depends on nothing but the evaluation text.
            return ConverterHelper.IsPass(this._evaluation) || ConverterHelper.IsFail(this._evaluation);
        }
        #endregion

    }
}
