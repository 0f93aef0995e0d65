using System.Collections.Generic;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Pseudo Formula holder are meant to server as alias or for building sub-formulas.
    /// Pseudo formulas are not halculatable
    /// </summary>
    public abstract class PseudoFormulaHolder<TValue, TSource> : FormulaHolder<TValue>
    {
        /// <summary>
        /// Empty unless a derived class assigns it, and Dependencies returns it unchanged; the
        /// context looks through it whenever a formula changes.
        /// </summary>
        protected List<FormulaHolderBase> DependencyList { get; set; } = new List<FormulaHolderBase>();

        protected TSource DataSource { get; }

        /// <summary>
        /// The symbol the holder is sorted by where it differs from Symbol.
        /// </summary>
        public string SymbolForSort { get; protected set; }

        protected PseudoFormulaHolder(string sSymbol, TSource oDataSource)
        {
            Symbol = sSymbol;
            DataSource = oDataSource;
        }

        /// <summary>
        /// Marks the holder as an alias or building block rather than a formula that is calculated
        /// on its own.
        /// </summary>
        public override bool IsPseudoFormula
        {
            get { return true; }
        }

        public override List<FormulaHolderBase> Dependencies
        {
            get { return DependencyList; }
        }

        protected override string ComputedValueString
        {
            get
            {
                // CurrentValue must not be null when this is read.
                return CurrentValue.ToString();
            }
        }
    }

    /// <summary>
    /// Should be used for synonyms...
    /// </summary>
    public class SynonymFormulaHolder<TValue> : PseudoFormulaHolder<TValue, FormulaHolder<TValue>>
    {
        // Acts as an interface to another formula holder

        public SynonymFormulaHolder(string sSynonym, FormulaHolder<TValue> oFormulaHolder) 
            : base(sSynonym,oFormulaHolder)
        {
            // The aliased holder is the synonym's only dependency, so anything depending on the
            // synonym is ordered after the original formula.
            DependencyList = new List<FormulaHolderBase>() { DataSource };
        }

        public override TValue CurrentValue {
            // No value is stored here: every read goes straight to the aliased holder, so the
            // synonym always follows the original.
            get { return DataSource.CurrentValue; } 
        }
    }
}
