/*
 * Defines a source record that can be filled either from a database row or from an XML element.
 * SourceDataBase reads the shared columns through a protected Idx cursor that it increments before
 * each read. SourceData sets Idx to the id column, reads the two id columns, lets the base read
 * the next five, and then continues from where the base stopped for user name and time stamp. The
 * XML path reads the same fields by name and does not use the cursor.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Loads and contains source data for a source in a source
    /// Used to save and/or fetch source data to/from a a Source table
    /// </summary>
    public abstract class SourceDataBase : CommonBaseData
    {
        /// <summary>
        /// Column cursor shared with derived classes; every base read advances it first, so it must
        /// point at the column just before order number on entry.
        /// </summary>
        private int _idx;
        private int _sourceId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _name = string.Empty;
        private string _frequency = string.Empty;
        private string _high = string.Empty;
        private string _low = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceDataBase()
        {

        }

        public int SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public string High
        {
            get { return _high; }
            set { _high = value; }
        }

        public string Low
        {
            get { return _low; }
            set { _low = value; }
        }

        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// Reads order number, name, frequency, high and low from the five columns after Idx; with
        /// Idx at 1 these are columns 2 to 6, and Idx is left at 6.
        /// </summary>
        protected virtual void LoadFromDataRow(DataRow row)
        {
            _orderNumber = ReadRowDouble(row, ++Idx);
            _name = ReadRowString(row, ++Idx);
            _frequency = ReadRowString(row, ++Idx);
            _high = ReadRowString(row, ++Idx);
            _low = ReadRowString(row, ++Idx);
        }

        protected virtual void LoadFromXml(XmlElement oNode)
        {
            // The name is read from "sourceName", not from a field named after the property.
            _orderNumber = ReadXmlDouble(oNode, "orderNumber");
            _name = ReadXmlString(oNode, "sourceName");
            _frequency = ReadXmlString(oNode, "frequency");
            _high = ReadXmlString(oNode, "high");
            _low = ReadXmlString(oNode, "low");
        }
    }

    public class SourceData : SourceDataBase
    {
        private int _testId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #region constructors
        public SourceData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public SourceData(XmlElement oNode)
        {
            LoadFromXml(oNode);
        }
        #endregion
        #region public properties

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        #endregion

        #region private methods
        protected override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Layout: 0 source id, 1 test id, 2 to 6 base fields, 7 user name, 8 time stamp.
                // With a null row nothing is read and every field keeps its initial value.
                Idx = 0;
                SourceId = ReadRowInt(row, Idx);
                _testId = ReadRowInt(row, ++Idx);

                base.LoadFromDataRow(row);

                // User name goes through ReadOrReplaceRowString with DefaultUserName as the
                // replacement value.
                _userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                _timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }

        protected override void LoadFromXml(XmlElement oNode)
        {
            // Ids are read before the base fields and user name and time stamp after them; the XML
            // user name is read without the DefaultUserName replacement used for rows.
            SourceId = ReadXmlInt(oNode, "sourceId");
            _testId = ReadXmlInt(oNode, "testId");

            base.LoadFromXml(oNode);

            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }
        #endregion
    }
}
