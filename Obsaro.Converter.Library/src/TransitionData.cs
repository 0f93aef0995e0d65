/*
 * Builds transition records, holding a state, an order number, a delay, a duration and output
 * text, from a DataRow or an XmlElement. TransitionData adds an id, a user name and a timestamp on
 * top of TransitionDataBase. Row loading is positional through the shared Idx cursor: the derived
 * loader resets it to 0 and reads the id, the base pre-increments through the next five columns,
 * and the derived loader reads two more. XML loading reads each value by name, calling the base
 * between the id and the trailing fields.
 */
using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
    public class TransitionDataBase : CommonBaseData
    {

        #region Class Constructors

        public TransitionDataBase()
        {
        }

        #endregion

        #region Private fields

        private int _idx;
        /// <summary>
        /// Column cursor shared with TransitionData. Base reads pre-increment it, so the caller
        /// must set it first, and it ends on the last base column.
        /// </summary>
        protected int Idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        private int _stateId = int.MinValue;
        private double _orderNumber = Double.MinValue;

        /// <summary>
        /// Delay and Duration keep int.MinValue, and TransitionOutput stays empty, when a
        /// TransitionData is built from a null row.
        /// </summary>
        private int _delay = int.MinValue;
        private int _duration = int.MinValue;
        private string _transitionOutput = string.Empty;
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

        public int Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        public string TransitionOutput
        {
            get { return _transitionOutput; }
            set { _transitionOutput = value; }
        }
        #endregion




        #region Load data from datarow - for Web Set
        /// <summary>
        /// Method to load transition data object ojbect from DataRow
        /// </summary>
        /// <param name="row"></param>
        protected virtual void LoadFromDataRow(DataRow row)
        {
            // From Idx 0, StateId lands at column 1, OrderNumber at 2, Delay at 3, Duration at 4
            // and TransitionOutput at 5, leaving Idx at 5.
            this._stateId = ReadRowInt(row, ++Idx);

            this._orderNumber = ReadRowDouble(row, ++Idx);

            this.Delay = ReadRowInt(row, ++Idx);

            this.Duration = ReadRowInt(row, ++Idx);

            this.TransitionOutput = ReadRowString(row, ++Idx);


        }
        #endregion

        #region Load data from XmlElement
        /// <summary>
        /// Does no null check on oNode, and neither does the override that calls it.
        /// </summary>
        protected virtual void LoadFromXml(XmlElement oNode)
        {
            this.StateId = ReadXmlInt(oNode, "stateId");
            this.OrderNumber = ReadXmlDouble(oNode, "orderNumber");
            this.Delay = ReadXmlInt(oNode, "delay");
            this.Duration = ReadXmlInt(oNode, "duration");
            this.TransitionOutput = ReadXmlString(oNode, "transitionOutput");
        }
        #endregion
    }

    public class TransitionData : TransitionDataBase
    {

        #region Private fields

        private int _transitionId = int.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #endregion

        #region Class Constructors

        /// <summary>
        /// Dispatches to the TransitionData override after field initializers have run, so a null
        /// row keeps all defaults.
        /// </summary>
        public TransitionData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public TransitionData(XmlElement oNode)
        {
            LoadFromXml(oNode);
        }
        #endregion

        #region Public Properties

        public int TransitionId
        {
            get { return _transitionId; }
            set { _transitionId = value; }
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
                // Must precede the base call: the id sits at column 0, and the base's first
                // pre-increment moves to column 1.
                Idx = 0;
                this._transitionId = ReadRowInt(row, Idx);
                base.LoadFromDataRow(row);
                // With Idx at 5, UserName comes from column 6 and TimeStamp from column 7, so the
                // layout spans columns 0 to 7.
                this._userName = ReadOrReplaceRowString(row, ++Idx, DefaultUserName, true);
                this._timeStamp = ReadRowDateTime(row, ++Idx);
            }
        }
        #endregion

        #region Load data from XmlElement
        protected override void LoadFromXml(XmlElement oNode)
        {
            _transitionId = ReadXmlInt(oNode, "transitionId");
            base.LoadFromXml(oNode);
            // The user name is taken from XML directly, with no DefaultUserName substitution as in
            // the row path.
            _userName = ReadXmlString(oNode, "userName");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
        }
        #endregion

        #endregion


    }
}
