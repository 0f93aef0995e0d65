/*
 * Holds the fields of a timer within a state and fills them from a database row or an XML element.
 * The row reader walks sixteen consecutive columns through a protected Idx cursor that it
 * increments before each read, so a caller sets Idx to the column just before state id first. Both
 * readers put back 'C', 'O' and 'T' when a timer type is read as the zero character. Only the row
 * reader caps timer input at 2.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class TimerDataBase : CommonBaseData
    {
        /// <summary>
        /// Column cursor for LoadFromDataRow, shared with derived classes.
        /// </summary>
        private int _idx;
        private int _stateId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _source = string.Empty;
        private int _timerInput = int.MinValue;
        private string _startEvent = string.Empty;
        private string _stopEvent = string.Empty;
        private string _name = string.Empty;
        private double _expectedValue = double.MinValue;
        private string _expectedValueUnits = string.Empty;
        private double _plusTolerance = double.MinValue;
        private double _minusTolerance = double.MinValue;
        private string _toleranceUnits = string.Empty;
        /// <summary>
        /// Defaults for the three timer type characters and the units, kept until a reader runs.
        /// Both readers restore the type defaults when a zero character is read, but timer units is
        /// overwritten with whatever is read.
        /// </summary>
        private char _timerType1 = 'C';
        private char _timerType2 = 'O';
        private char _timerType3 = 'T';
        private string _timerUnits = "MS";

        /// <summary>
        /// Constructor
        /// </summary>
        public TimerDataBase()
        {

        }

        public int StateId
        {
            get { return _stateId; }
            set { _stateId = value; }
        }

        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public int TimerInput
        {
            get { return _timerInput; }
            set { _timerInput = value; }
        }

        public string StartEvent
        {
            get { return _startEvent; }
            set { _startEvent = value; }
        }

        public string StopEvent
        {
            get { return _stopEvent; }
            set { _stopEvent = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double ExpectedValue
        {
            get { return _expectedValue; }
            set { _expectedValue = value; }
        }

        public string ExpectedValueUnits
        {
            get { return _expectedValueUnits; }
            set { _expectedValueUnits = value; }
        }

        public double PlusTolerance
        {
            get { return _plusTolerance; }
            set { _plusTolerance = value; }
        }
        
        public double MinusTolerance
        {
            get { return _minusTolerance; }
            set { _minusTolerance = value; }
        }

        public string ToleranceUnits
        {
            get { return _toleranceUnits; }
            set { _toleranceUnits = value; }
        }

        public char TimerType1
        {
            get { return _timerType1; }
            set { _timerType1 = value; }
        }

        public char TimerType2
        {
            get { return _timerType2; }
            set { _timerType2 = value; }
        }

        public char TimerType3
        {
            get { return _timerType3; }
            set { _timerType3 = value; }
        }

        public string TimerUnits
        {
            get { return _timerUnits; }
            set { _timerUnits = value; }
        }

        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// With Idx at 0 on entry, state id is column 1 and timer units column 16, and Idx is left
        /// at 16.
        /// </summary>
        protected virtual void LoadFromDataRow(DataRow row)
        {
            _stateId = ReadRowInt(row, ++Idx);
            _orderNumber = ReadRowDouble(row, ++Idx);
            _source = ReadRowString(row, ++Idx);
            _timerInput = ReadRowInt(row, ++Idx);
            // Timer input above 2 is stored as 2, so 3 becomes 2; values of 2 or less, including
            // the int.MinValue default, are kept.
            if(_timerInput > 2)
            {
                TimerInput = 2;
            }
            _startEvent = ReadRowString(row, ++Idx);
            _stopEvent = ReadRowString(row, ++Idx);
            _name = ReadRowString(row, ++Idx);
            _expectedValue = ReadRowDouble(row, ++Idx);
            _expectedValueUnits = ReadRowString(row, ++Idx);
            _plusTolerance = ReadRowDouble(row, ++Idx);
            _minusTolerance = ReadRowDouble(row, ++Idx);
            _toleranceUnits = ReadRowString(row, ++Idx);
            _timerType1 = ReadRowChar(row, ++Idx);
            // A type read as the zero character falls back to its default.
            if (_timerType1 == 0)
            {
                _timerType1 = 'C';
            }
            _timerType2 = ReadRowChar(row, ++Idx);
            if (_timerType2 == 0)
            {
                _timerType2 = 'O';
            }
            _timerType3 = ReadRowChar(row, ++Idx);
            if (_timerType3 == 0)
            {
                _timerType3 = 'T';
            }
            _timerUnits = ReadRowString(row, ++Idx);
        }

        protected virtual void LoadFromXml(XmlElement oNode)
        {
            _stateId = ReadXmlInt(oNode, "stateId");
            _orderNumber = ReadXmlDouble(oNode, "orderNumber");
            _source = ReadXmlString(oNode, "source");
            // Unlike the row path, timer input read from XML is not capped at 2.
            _timerInput = ReadXmlInt(oNode, "timerInput");
            _startEvent = ReadXmlString(oNode, "startEvent");
            _stopEvent = ReadXmlString(oNode, "stopEvent");
            // The name is read from "timerName", not from a field named after the property.
            _name = ReadXmlString(oNode, "timerName");
            _expectedValue = ReadXmlDouble(oNode, "expectedValue");
            _expectedValueUnits = ReadXmlString(oNode, "expectedValueUnits");
            _plusTolerance = ReadXmlDouble(oNode, "plusTolerance");
            _minusTolerance = ReadXmlDouble(oNode, "minusTolerance");
            _toleranceUnits = ReadXmlString(oNode, "toleranceUnits");
            _timerType1 = ReadXmlChar(oNode, "timerType1");
            if (_timerType1 == 0)
            {
                _timerType1 = 'C';
            }
            _timerType2 = ReadXmlChar(oNode, "timerType2");
            if (_timerType2 == 0)
            {
                _timerType2 = 'O';
            }
            _timerType3 = ReadXmlChar(oNode, "timerType3");
            if (_timerType3 == 0)
            {
                _timerType3 = 'T';
            }
            _timerUnits = ReadXmlString(oNode, "timerUnits");
        }
    }
}
