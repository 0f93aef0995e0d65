namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A QueryContainer's container needs to implement this so that QueryClauses can communicate
    /// with each other.
    /// </summary>
    public interface IQueryOwner
    {
        /// <summary>
        /// Called by a clause when it is added, so the owner can relate it to the other clauses.
        /// </summary>
        void AddClause(QueryClause added);
        /// <summary>
        /// Called by a clause when it is removed, so the owner stops relating it to the rest.
        /// </summary>
        void DelClause(QueryClause deleted);
    }

    /// <summary>
    /// Every QueryClause on a container must notify its container when the state of its Query
    /// changes. This will evaluate the relationship among all the queries and can update the UI
    /// accordingly.
    /// </summary>
    public interface IQueryListener
    {
        /// <summary>
        /// Indicates whether the query is valid. The container has to validate each clause in turn, and until 
        /// it is completely satisfied none of them are.
        /// </summary>
        /// <param name="Valid"></param>
        void QueriesAreValid(bool Valid);

        /// <summary>
        /// The database, but not necessarily the Query, has been selected from the combo.
        /// </summary>
        void DBSelected();
    }
}
