/*
 * Wraps one equation row: the name, equation text and editable flag come from columns 2 to 4, and
 * the function type from the byte in column 1, mapped through the inherited GetFunctionType. A
 * null row leaves everything at its defaults, and an unknown byte becomes Harmonic.
 */
using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
namespace Obsaro.Converter.Library
{
    public class F6tEquationData : F6tDbData
    {
        public F6tEquationData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public string EquationName { get; set; }
        public string Equation { get; set; }
        public bool CanEqnBeEdited { get; set; }
        public ECharacteristic eFunctionType { get; set; }

        protected void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                EquationName = ReadRowString(row, 2);
                Equation = ReadRowString(row, 3);
                CanEqnBeEdited = ReadRowBoolean(row, 4);
                eFunctionType = GetFunctionType(ReadRowByte(row, 1));
            }
        }
    }
}
