using System;
using System.Collections.Generic;
using System.Data;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Use this structure to store general Tap settings and Time Dial settings.
    /// </summary>
    public class CTimeDial : CommonBaseData
    {
        public CTimeDial() { }

        /// <summary>
        ///  Constructor. Initialize all values from the arguments to this function.
        /// </summary>
        /// <param name="row"></param>
        public CTimeDial(DataRow row)
        {
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Load the object from the Access DB Record
        /// </summary>
        /// <param name="row"></param>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _timeDial = ReadRowString(row, 0);
            }
        }

        #region Public Members

        private string _timeDial = string.Empty;
        public string TimeDial
        {
            get { return _timeDial; }
            set { _timeDial = value; }
        }

        private List<CTapValues> _tapValues = new List<CTapValues>();
        /// <summary>
        /// List of Tap and TapValue Pair
        /// Equivalent of Paired list
        /// </summary>
        public List<CTapValues> TapValues
        {
            get { return _tapValues; }
            set 
            { 
                _tapValues.Clear();
                _tapValues.AddRange(value); 
            }
        }

        #endregion
    }
}
