/*
 * Collection of worksheet entries looked up by symbol. EnsureEntry returns the existing entry for
 * a symbol or adds a new one with only the symbol set. AppendInvariantEntry always adds, so it can
 * create a second entry for a symbol, and FindEntry then returns the first one in collection
 * order.
 */
namespace Obsaro.F6.Model
{
    public class Worksheet : Obsaro.FormulaEngine.FormulaOwnerCollection<WorksheetEntry>
    {
        #region operations

        public WorksheetEntry EnsureEntry( string sSymbol )
        {
            WorksheetEntry oEntry = FindEntry( sSymbol );
            if( null == oEntry )
            {
                oEntry = new WorksheetEntry() { Symbol = sSymbol };
                Add( oEntry );
            }
            return oEntry;
        }

        public WorksheetEntry FindEntry( string sSymbol )
        {
            foreach( WorksheetEntry oEntry in this )
            {
                // The comparison is ordinal and case-sensitive, so "X1" and "x1" are different
                // symbols. A null symbol matches an entry whose Symbol is null.
                if( oEntry.Symbol == sSymbol )
                {
                    return oEntry;
                }
            }
            return null;
        }

        public WorksheetEntry AppendInvariantEntry( string sSymbol, string sFormula, string sValue, string sComment)
        {
            WorksheetEntry oEntry = new WorksheetEntry()
            {
                Symbol = sSymbol,
                InvariantFormula = sFormula,
                CurrentValue = sValue,
                Comment = sComment
            };
            Add(oEntry);

            return oEntry;
        }
        #endregion
    }
}
