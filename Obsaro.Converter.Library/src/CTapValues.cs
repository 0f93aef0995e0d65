using System;
using System.Data;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Use this structure to store general Tap settings and Time Dial settings.
    /// </summary>
    public class CTapValues : CommonBaseData
    {
        #region Constructors

        public CTapValues() { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load the object from the Access DB record.
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _tapValue = ReadRowString(row, 0);
                _tableValue = ReadRowString(row, 1);
            }
        }

        #endregion

        #region Public Members

        private string _tapValue = string.Empty;
        public string TapValue
        {
            get { return _tapValue; }
            set { _tapValue = value; }
        }

        private string _tableValue = string.Empty;
        public string TableValue
        {
            get { return _tableValue; }
            set { _tableValue = value; } 
        }

        #endregion
    }
}
