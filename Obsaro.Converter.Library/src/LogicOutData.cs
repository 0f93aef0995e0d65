/*
 * Builds logic-out records from either a DataRow or an XmlElement. LogicOutDataBase holds the
 * state-scoped fields, and LogicOutData adds an id, a user name and a timestamp. For rows, the
 * derived loader resets the shared Idx cursor to 0 and reads its id from column 0. The base then
 * reads seven consecutive columns by pre-incrementing Idx, and the derived loader continues from
 * where the base stopped. For XML, every field is read by name, so only the row path depends on
 * column order.
 */
using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
    public class LogicOutDataBase : CommonBaseData
    {

        #region Class Constructors

        public LogicOutDataBase()
        {
        }

        #endregion

        #region Private fields

        private int _idx;
        /// <summary>
        /// Column cursor shared between the base and derived row loaders. Each base read
        /// pre-increments it, so it must be set before base.LoadFromDataRow runs, and afterwards it
        /// points at the last column the base read.
        /// </summary>
        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        /// <summary>
        /// These minimum values are what a LogicOutData keeps when its row is null, because the
        /// derived loader skips loading entirely in that case.
        /// </summary>
        private int _stateId = int.MinValue;
        private double _orderNumber = Double.MinValue;

        private string _source = string.Empty;
        /// <summary>
        /// LogicOut1 and LogicOut2 default to -1, unlike StateId, which defaults to int.MinValue.
        /// </summary>
        private int _logicOut1 = -1;
        private int _logicOut2 = -1;
        private string _high = string.Empty;
        private string _low = string.Empty;
        #endregion

        #region Public Properties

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

        public int LogicOut1
        {
            get { return _logicOut1; }
            set { _logicOut1 = value; }
        }
        public int LogicOut2
        {
            get { return _logicOut2; }
            set { _logicOut2 = value; }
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
        #endregion




        #region Load data from datarow - for Web Set
        /// <summary>
        /// Method to load Logic Out data object ojbect from DataRow
        /// </summary>
        /// <param name="row"></param>
        protected virtual void LoadFromDataRow(DataRow row)
        {
            // Starting from Idx 0, set by the derived class, the pre-increments place StateId at
            // column 1, OrderNumber at 2, Source at 3, LogicOut1 at 4, LogicOut2 at 5, High at 6
            // and Low at 7, leaving Idx at 7.
            this._stateId = ReadRowInt(row, ++Idx);

            this._orderNumber = ReadRowDouble(row, ++Idx);

            this._source = ReadRowString(row, ++Idx);

            this.LogicOut1 = ReadRowInt(row, ++Idx);

            this.LogicOut2 = ReadRowInt(row, ++Idx);

            this._high = ReadRowString(row, ++Idx);

            this._low = ReadRowString(row, ++Idx);
        }
        #endregion

        #region Load data from XmlElement
        /// <summary>
        /// Has no null check of its own, and the derived override calls it without checking oNode
        /// either.
        /// </summary>
        protected virtual void LoadFromXml(XmlElement oNode)
        {
           
            this.StateId = ReadXmlInt(oNode, "stateId");
            this.OrderNumber = ReadXmlDouble(oNode, "orderNumber");
            this.Source = ReadXmlString(oNode, "source");
            this.LogicOut1 = ReadXmlInt(oNode, "logicOut1");
            this.LogicOut2 = ReadXmlInt(oNode, "logicOut2");
            this.High = ReadXmlString(oNode, "high");
            this.Low = ReadXmlString(oNode, "low");
        }
        #endregion
    }

    public class LogicOutData : LogicOutDataBase
    {

        #region Private fields

        private int _logicOutId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #endregion

        #region Class Constructors

        /// <summary>
        /// The virtual call dispatches to the LogicOutData override, and field initializers have
        /// already run, so a null row leaves every default in place.
        /// </summary>
        public LogicOutData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public LogicOutData(XmlElement oNode)
        {
            LoadFromXml(oNode);
        }
        #endregion

        #region Public Properties

        public int LogicOutId
        {
            get { return _logicOutId; }
            set { _logicOutId = value; }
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
                // The reset is needed because the base only ever pre-increments; the id itself is
                // read at column 0 without incrementing.
                Idx = 0;
                this._logicOutId = ReadRowInt(row, Idx);
                base.LoadFromDataRow(row);
                // With Idx at 7 after the base call, UserName comes from column 8 and TimeStamp
                // from column 9, so the full row layout spans columns 0 to 9.
                this._userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                this._timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }
        #endregion

        #region Load data from XmlElement
        protected override void LoadFromXml(XmlElement oNode)
        {
            _logicOutId = ReadXmlInt(oNode, "logicOutId");
            base.LoadFromXml(oNode);
            // Unlike the row path, the user name is read as-is, without the DefaultUserName
            // substitution.
            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }
        #endregion

        #endregion


    }
}
