/*
 * Defines a source value record that can be filled from a database row or from an XML element.
 * SourceValueDataBase reads state id, source id, amplitude and phase through a protected Idx
 * cursor that it increments before each read. SourceValueData sets Idx to 0, reads the id in
 * column 0, lets the base read columns 1 to 4, and then reads user name and time stamp from
 * columns 5 and 6. The XML path reads the same fields by name without the cursor.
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
    public abstract class SourceValueDataBase : CommonBaseData
    {
        /// <summary>
        /// Column cursor shared with the derived class and advanced before each row read.
        /// </summary>
        private int _idx;
        private int _stateId = int.MinValue;
        private int _sourceId = int.MinValue;
        private string _amplitude = string.Empty;
        private string _phase = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public SourceValueDataBase()
        {

        }

        public int StateId
        {
            get { return _stateId; }
            set { _stateId = value; }
        }

        public int SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        public string Amplitude
        {
            get { return _amplitude; }
            set { _amplitude = value; }
        }

        public string Phase
        {
            get { return _phase; }
            set { _phase = value; }
        }

        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// Because Idx is incremented before each read, on entry it must be the column just before
        /// state id, and it is left on the phase column.
        /// </summary>
        protected virtual void LoadFromDataRow(DataRow row)
        {
            _stateId = ReadRowInt(row, ++Idx);
            _sourceId = ReadRowInt(row, ++Idx);
            _amplitude = ReadRowString(row, ++Idx);
            _phase = ReadRowString(row, ++Idx);
        }

        protected virtual void LoadFromXml(XmlElement oNode)
        {
            _stateId = ReadXmlInt(oNode, "stateId");
            _sourceId = ReadXmlInt(oNode, "sourceId");
            _amplitude = ReadXmlString(oNode, "amplitude");
            _phase = ReadXmlString(oNode, "phase");
        }
    }

    public class SourceValueData : SourceValueDataBase
    {
        private int _sourceValueId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #region constructors

        public SourceValueData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public SourceValueData(XmlElement oNode)
        {
            LoadFromXml(oNode);
        }

        #endregion constructors

        #region public properties

        public int SourceValueId
        {
            get { return _sourceValueId; }
            set { _sourceValueId = value; }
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
                // With a null row nothing is read and every field keeps its initial value.
                Idx = 0;
                _sourceValueId = ReadRowInt(row, Idx);

                base.LoadFromDataRow(row);

                // Continues from Idx 4, where the base read stopped; user name goes through
                // ReadOrReplaceRowString with DefaultUserName as the replacement.
                _userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                _timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }

        protected override void LoadFromXml(XmlElement oNode)
        {
            _sourceValueId = ReadXmlInt(oNode, "sourceValueId");

            // The XML user name is read without the DefaultUserName replacement that the row path
            // applies.
            base.LoadFromXml(oNode);

            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }
        #endregion
    }
}
