/*
 * Holds one formula record, an id and formula text taken from columns 0 and 1 of a DataRow; with a
 * null row the id stays 0 and the text stays empty.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Data for based on the FormulaTable SQL table
    /// </summary>
    public class FormulaData : CommonBaseData
    {
        private int _formulaId;
        public int FormulaId
        {
            get { return _formulaId; }
            set { _formulaId = value; }
        }

        private string _formula = string.Empty;
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        public FormulaData() { }
        public FormulaData(DataRow row)
        {
            LoadFromDataRow(row);
        }
        /// <summary>
        /// Can be called again to reload the object from another row; a null row changes nothing.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _formulaId = ReadRowInt(row, 0);
                _formula = ReadRowString(row, 1);
            }
        }
    }
}
