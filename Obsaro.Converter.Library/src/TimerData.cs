/*
 * Builds a timer record from a DataRow or an XmlElement on top of TimerDataBase, adding an id, a
 * user name and a timestamp. It uses the same ordering as the other record types: id first, then
 * the base fields, then the trailing fields.
 */
using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
    public class TimerData : TimerDataBase
    {
        #region Private fields

        private int _timerId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #endregion

        #region Class Constructors

        /// <summary>
        /// A null row leaves the id at int.MinValue, the user name empty and the timestamp at
        /// DateTime.MinValue.
        /// </summary>
        public TimerData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public TimerData(XmlElement oNode)
        {
            LoadFromXml(oNode);
        }
        #endregion

        #region Public Properties

        public int TimerId
        {
            get { return _timerId; }
            set { _timerId = value; }
        }



        public string UserName
        {
            get { return _userName; }
            set { this._userName = value; }
        }
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion

        #region Methods


        #region Load data from datarow - for Web Set
        protected override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Idx starts at 0 so the id comes from column 0. The base loader then advances
                // Idx, and the user name and timestamp take the next two columns after wherever it
                // stops.
                Idx = 0;
                this._timerId = ReadRowInt(row, Idx);
                base.LoadFromDataRow(row);
                this._userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                this._timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }
        #endregion

        #region Load data from XmlElement
        protected override void LoadFromXml(XmlElement oNode)
        {
            _timerId = ReadXmlInt(oNode, "timerId");
            base.LoadFromXml(oNode);
            // The XML path reads the user name without the DefaultUserName substitution used for
            // rows.
            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }
        #endregion

        #endregion


    }

}
