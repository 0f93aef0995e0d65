// Stand-in for the cell types of FarPoint Spread for Windows Forms (FarPoint.Win.Spread.CellType),
// which no package registry serves: a number cell with its decimal places and limits, and a
// combo box cell with its item list.
using System;
using System.Globalization;

namespace FarPoint.Win.Spread.CellType
{
    /// <summary>
    /// What a cell shows and how typed text becomes its value.
    /// </summary>
    public abstract class BaseCellType
    {
        internal abstract string Format(object value);
        internal abstract object Parse(string text);
    }

    public class NumberCellType : BaseCellType
    {
        private int m_iDecimalPlaces = 2;
        private double m_dMaximumValue = 10000000;
        private double m_dMinimumValue = -10000000;

        public int DecimalPlaces
        {
            get { return m_iDecimalPlaces; }
            set { m_iDecimalPlaces = value; }
        }

        public double MaximumValue
        {
            get { return m_dMaximumValue; }
            set { m_dMaximumValue = value; }
        }

        public double MinimumValue
        {
            get { return m_dMinimumValue; }
            set { m_dMinimumValue = value; }
        }

        internal override string Format(object value)
        {
            if (value == null || value is DBNull)
                return "";
            double dValue;
            if (value is string)
            {
                if (!double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue))
                    return (string)value;
            }
            else
                dValue = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            return Math.Round(dValue, m_iDecimalPlaces).ToString(CultureInfo.CurrentCulture);
        }

        internal override object Parse(string text)
        {
            double dValue;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue))
            {
                if (dValue > m_dMaximumValue)
                    dValue = m_dMaximumValue;
                if (dValue < m_dMinimumValue)
                    dValue = m_dMinimumValue;
                return dValue;
            }
            // Text that is no number is kept as it is, so the caller's own check can refuse it.
            return text;
        }
    }

    public class ComboBoxCellType : BaseCellType
    {
        private string[] m_sItems = new string[0];

        public string[] Items
        {
            get { return m_sItems; }
            set { m_sItems = value ?? new string[0]; }
        }

        internal override string Format(object value)
        {
            return value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal override object Parse(string text)
        {
            return text;
        }
    }
}
