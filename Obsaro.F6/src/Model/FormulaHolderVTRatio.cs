/*
 * Exposes the relay's default VT ratio to formulas under the symbol VTRatio, read live from
 * DataSource.
 */
using Obsaro.FormulaEngine;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for FormulaHolderVTRatio.
	/// </summary>
	public class FormulaHolderVTRatio : PseudoFormulaHolder<Relay>
	{
		public FormulaHolderVTRatio()
			: base("VTRatio")
		{
		}

		/// <summary>
		/// DataSource must be set before this is read; if it is null, the read throws.
		/// </summary>
		public override double CurrentValue
		{
			get { return DataSource.DefaultVTRatio.RatioValue; } 
		}

        /// <summary>
        /// Builds a new list on each call, holding the ratio's primary and secondary holders.
        /// </summary>
        public override List<FormulaHolderBase> Dependencies
        {
            get
            {
                return new List<FormulaHolderBase>
                    {
                        DataSource.DefaultVTRatio.Primary,
                        DataSource.DefaultVTRatio.Secondary
                    };
            }
        }
	}
}
