using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Time values come from a grid of tap-value rows by time-dial columns; lookups assume both
    /// Rows and TimeDialValues are kept in ascending order, since stepping stops at the first entry
    /// at or above the request.
    /// </summary>
    public class TableTimeCharacteristic : TimeCharacteristic
    {
        // Private Fields
        List<double> m_cTimeDialValues = new List<double>();
        List<TableRow> m_cRows = new List<TableRow>();
        bool m_bInterpolate;

        // Public properties
        #region Public XML Properties

        #region Time Dial Values

        /// <summary>
        /// Collection of Time Dial Values for this curve
        /// Note that these time dial values are unique to this curve
        /// </summary>
        [XmlArray("time-dial-values"), XmlArrayItem("v")]
        public List<double> TimeDialValues
        {
            get
            {
                return m_cTimeDialValues;
            }
        }
        #endregion

        #region TableRow

        /// <summary>
        /// Collection of rows for this time characteristic.  Each row specifies a tap value and a list of
        /// time values corresponding to the time dial values for this characteristic.
        /// </summary>
        [XmlArray("rows"), XmlArrayItem("row")]
        public List<TableRow> Rows
        {
            get
            {
                return m_cRows;
            }
        }
        #endregion

        #region Interpolate

        /// <summary>
        /// True if the table values are to be interpolated (instead of step-wise)
        /// </summary>
        [XmlAttribute("interpolate")]
        public bool Interpolate
        {
            get { return m_bInterpolate; }
            set { m_bInterpolate = value; }
        }
        #endregion

        /// <summary>
        /// TableTimeCharacteristics have no default time dial because their domains consist only of the Time Dial
        /// values themselves.
        /// </summary>
        [XmlIgnore]
        public override double DefaultTimeDial
        {
            get { return double.MinValue; }
        }
        #endregion

        // Constructors
        #region Constructors

        /// <summary>
        /// Paramter-less constructor, prerequisite for serialization
        /// </summary>
        public TableTimeCharacteristic()
        {
        }

        /// <summary>
        /// Construct a table time characteristic for a given <seealso cref="ECharacteristic">characteristic type</seealso>
        /// </summary>
        /// <param name="eTimeFunction"></param>
        public TableTimeCharacteristic(ECharacteristic eTimeFunction)
        {
            SetTimeFunction(eTimeFunction);
        }

        public TableTimeCharacteristic(ETimeFunction eTimeFunction)
            : this((ECharacteristic)eTimeFunction)
        {
        }

        #endregion

        // Table Characteristic Specific Members
        #region Public Methods

        #region GetRow

        /// <summary>
        /// Return a table row by tap value
        /// </summary>
        public TableRow GetRow(double dTapValue)
        {
            // Exact floating-point match, so a tap value that only nearly equals a stored one is
            // not found and null is returned.
            foreach (TableRow row in m_cRows)
                if (row.TapValue == dTapValue)
                    return row;
            return null;
        }

        #endregion

        #region GetTimeDialIndex

        /// <summary>
        /// Get the index of a given time dial value
        /// </summary>
        public int GetTimeDialIndex(double dTimeDial)
        {
            for (int i = 0; i < m_cTimeDialValues.Count; i++)
                if (m_cTimeDialValues[i] == dTimeDial)
                    return i;
            return -1;
        }

        /// <summary>
        /// Get the index of the first time dial value at or above a given time dial
        /// </summary>
        internal int FindTimeDialIndex(double dTimeDial)
        {
            // Returns -1 when every time dial is below the request, which callers treat as out of
            // range.
            int nTimeDialIndex = -1;

            for (int i = 0; i < m_cTimeDialValues.Count; i++)
            {
                if (m_cTimeDialValues[i] >= dTimeDial)
                {
                    nTimeDialIndex = i;
                    break;
                }
            }
            return nTimeDialIndex;
        }

        #endregion

        #region AddRow

        /// <summary>
        /// Add a row to the table
        /// </summary>
        public void AddRow(double dTapValue, params double[] adValues)
        {
            // Tap values must be unique; GetRow returns only the first match, so a duplicate row
            // could never be reached.
            if (GetRow(dTapValue) != null)
                throw new Exception("Duplicate Tap Value in AddRow");

            // Fewer values than time dials is allowed; the row then stays short and later columns
            // are simply absent.
            if (adValues.Length > m_cTimeDialValues.Count)
                throw new Exception("Excess values in AddRow");

            TableRow row = MakeRow(dTapValue);

            // Each value, zero too, is stored under its own time dial column.
            foreach (double dValue in adValues)
                row.Values.Add(dValue);
        }

        #endregion

        #region AddEntry

        /// <summary>
        /// Add an entry into the table
        /// </summary>
        public void AddEntry(double dTapValue, double dTimeDial, double dValue)
        {
            // The time dial must already exist exactly in TimeDialValues; AddEntry never creates
            // columns.
            int nTimeDialIndex = GetTimeDialIndex(dTimeDial);
            if (nTimeDialIndex < 0)
                throw new Exception("Invalid Time Dial in AddEntry");

            TableRow oRow = GetRow(dTapValue);
            if (oRow == null)
                oRow = MakeRow(dTapValue);

            // Pads the row with -1 up to the target column so that the index is valid; -1 marks an
            // unset cell.
            while (oRow.Values.Count <= nTimeDialIndex)
                oRow.Values.Add(-1);

            oRow.Values[nTimeDialIndex] = dValue;
        }

        #endregion

        #region MakeRow

        /// <summary>
        /// Make a new row for a given tap value
        /// </summary>
        private TableRow MakeRow(double dTapValue)
        {
            TableRow oRow = new TableRow();
            oRow.TapValue = dTapValue;
            m_cRows.Add(oRow);
            return oRow;
        }

        #endregion

        #endregion

        #region Overriden Base Methods

        /// <summary>
        /// No equation
        /// </summary>
        public override string GetEquationName()
        {
            return null;
        }

        /// <summary>
        /// Calculate the time value for a given tap value & time dial
        /// </summary>
        public override double TimeValue(double dTimeDial, double dTapValueMultiple, Equation oEq)
        {
            // Find the rows that straddle the tap value
            TableRow oLowerRow = null;
            TableRow oUpperRow = null;

            double dTapValueFactor;
            int nTimeDialIndex;

            // table stepping.
            foreach ( TableRow row in m_cRows )
            {
                // Rows are assumed to be sorted by ascending tap value; the first row at or above
                // the multiple becomes the upper bound and the last one below it the lower bound.
                if (row.TapValue >= dTapValueMultiple )
                {
                    oUpperRow = row;
                    break;
                }
                oLowerRow = row;
            }

            // An exact hit on the first row has nothing below it, so the same row serves as both
            // bounds instead of being treated as out of range.
            if (oLowerRow == null && oUpperRow != null && oUpperRow.TapValue == dTapValueMultiple)
                oLowerRow = oUpperRow;
            
            // If the rows are the same, of if there's one below but no upper, interpolate to the single row..
            if (oUpperRow == null)
                oUpperRow = oLowerRow;

            // If there is no row at or below the tap value, it is out of range
            if (oLowerRow == null)
                return -1.0;
            
            dTapValueFactor = 0;
            // Factor is 0 at the upper row and 1 at the lower row. For example, rows 2 and 3 with
            // a multiple of 2.5 give (2.5-3)/(2-3) = 0.5.
            if (oLowerRow.TapValue != oUpperRow.TapValue)
                dTapValueFactor = (dTapValueMultiple - oUpperRow.TapValue) / (oLowerRow.TapValue - oUpperRow.TapValue);
            
            // We have to find the 2 time dial values that straddle the requested time dial (including the case of needing to extrapolate)
            nTimeDialIndex = FindTimeDialIndex(dTimeDial);

            // If no time dial reaches the requested one, it is out of range
            if (nTimeDialIndex < 0)
                return -1.0;

            // A request above the highest time dial has already returned -1, so there is no
            // extrapolation past the last column.
            double dHigherTimeDial = m_cTimeDialValues[nTimeDialIndex];
            // If there is no lower time dial, return -1;
            if (nTimeDialIndex == 0 && dHigherTimeDial > dTimeDial)
                return -1.0;

            double dTimeDialFactor = 0;
            if (nTimeDialIndex > 0)
            {
                double dLowerTimeDial = m_cTimeDialValues[nTimeDialIndex - 1];
                // Same convention as the tap factor: 0 at the higher dial and 1 at the lower. For
                // example, dials 1 and 2 with a request of 1.5 give (1.5-2)/(1-2) = 0.5.
                dTimeDialFactor = (dTimeDial - dHigherTimeDial) / (dLowerTimeDial - dHigherTimeDial);
            }

            // Calc the values of both rows
            double dLowerValue = oLowerRow.InterpolateValue( nTimeDialIndex, dTimeDialFactor );
            double dUpperValue = oUpperRow.InterpolateValue( nTimeDialIndex, dTimeDialFactor );

            if (dTapValueFactor == 0)
                return dUpperValue;
            else if (dTapValueFactor == 1)
                return dLowerValue;
            else
                return (dLowerValue < 0 || dUpperValue < 0) ? -1 : (dUpperValue - dTapValueFactor * (dUpperValue - dLowerValue));
        }
        #endregion
        
        #region Editing Methods

        /// <summary>
        /// An index at or past the end appends the row. The new row has a TapValue of 0 and one
        /// zero per time dial, so the caller must set its tap value before lookups depend on it.
        /// </summary>
        public void InsertRow(int nRow)
        {
            int nRowCount = Rows.Count;
            int nColCount = TimeDialValues.Count;
            bool bIsLastOne = false;

            if (nRow >= nRowCount)
                bIsLastOne = true;

            TableRow oNewRow = new TableRow();
            for (int i = 0; i < nColCount; i++)
                oNewRow.Values.Add(0);

            if (bIsLastOne)
                Rows.Add(oNewRow);
            else
                Rows.Insert(nRow, oNewRow);
        }

        public void InsertColumn(int nCol)
        {
            int nRowCount = Rows.Count;
            // With no rows the column count is -1, so any index appends to the end.
            int nColCount = -1;
            if (nRowCount > 0)
                nColCount = Rows[0].Values.Count;

            bool bIsLastOne = false;
            // The column count is taken from the first row, not from TimeDialValues, so both must
            // have the same length for the insert position to line up.
            if (nCol >= nColCount)
                bIsLastOne = true;

            // Add it to the list of time dial values
            if (bIsLastOne)
                TimeDialValues.Add(0);
            else
                TimeDialValues.Insert(nCol, 0);

            // Go through the list of rows, and add the value to each
            foreach (TableRow row in Rows)
            {
                if (bIsLastOne)
                    row.Values.Add(0);
                else
                    row.Values.Insert(nCol, 0);
            }
        }

        public void DeleteRow(int nRow)
        {
            Rows.RemoveAt(nRow);
        }

        /// <summary>
        /// Every row must have a value at nCol; a short row made by AddRow throws here.
        /// </summary>
        public void DeleteColumn(int nCol)
        {
            foreach (TableRow row in Rows)
                row.Values.RemoveAt(nCol);

            TimeDialValues.RemoveAt(nCol);
        }


        #endregion
    }
}
