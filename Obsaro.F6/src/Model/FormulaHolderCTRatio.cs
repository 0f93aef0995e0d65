using Obsaro.FormulaEngine;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for FormulaHolderCTRatio.
	/// </summary>
	public class FormulaHolderCTRatio : PseudoFormulaHolder<Relay>
	{
		/// <summary>
		/// Registers the fixed symbol "CTRatio" that formulas refer to.
		/// </summary>
		public FormulaHolderCTRatio()
			: base("CTRatio")
		{
		}

        /// <summary>
        /// Returns the current value of CT ratio stored in the Relay class. 
        /// </summary>
        public override double CurrentValue
		{
			// DataSource must be set before this is read, otherwise it throws a null reference.
			get { return DataSource.DefaultCTRatio.RatioValue; } 
		}

        /// <summary>
        /// Dependencies of the CT ratio. For future use when the CT ratio becomes a variable.
        /// </summary>
        public override List<FormulaHolderBase> Dependencies
        {
            get
            {
                // A new list is built on every read, so callers may change it without affecting
                // the relay.
                return new List<FormulaHolderBase>
                {
                    DataSource.DefaultCTRatio.Primary,
                    DataSource.DefaultCTRatio.Secondary
                };
            }
        }
	}
}
