using System;
using System.Globalization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    class xRioParserHelpers
    {
        /// <summary>
        /// The value must parse as a double; an empty or non-numeric value throws. Conversion
        /// uses the invariant culture.
        /// </summary>
        public static void FillFormulaHolder(FormulaHolder<double> oHolder, xRIOParsedEntity oEntity)
        {
            oHolder.CurrentValue = Convert.ToDouble(oEntity.parameterValue, CultureInfo.InvariantCulture);
            oHolder.InvariantFormula = oEntity.parameterFormula;
        }  
    }
}
