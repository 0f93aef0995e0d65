namespace Obsaro.F2K.Driver
{
    using Model;
    using Model.Sequencing;

    using Messages;

    using Enumerations;

    /// <summary>
    /// Helper class for creating sequences which must use synonyms for the source monitor.
    /// </summary>
    internal class SynonymHelper
    {
        #region Fields

        /// <summary>
        /// The source whose synonym is managed.
        /// </summary>
        private readonly ELogicalNames _source;

        private ELogicalNames _currentSynonym;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SynonymHelper"/> class for a specific source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="currentSynonym">The current synonym.</param>
        internal SynonymHelper(ELogicalNames source, ELogicalNames currentSynonym)
        {
            this._source = source;
            this._currentSynonym = currentSynonym;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets and connects the source monitor to the specified source.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="synonym">The source.</param>
        /// <returns>
        /// True if a command was added to the sequence.
        /// </returns>
        internal bool SetSynonym(Sequence result, ELogicalNames synonym)
        {
            // Return false when nothing was added, so callers can tell whether the sequence
            // changed.
            if (this._currentSynonym == synonym)
            {
                return false;
            }

            // The command always goes to the managed source; only its data carries the new
            // synonym.
            Message<SetSynonym> messageSetSynonym = new Message<SetSynonym>(_source);

            // The cached synonym is updated before the message is added, so it reflects the queued
            // command, not a confirmed one.
            this._currentSynonym = synonym;

            messageSetSynonym.Data.Synonym = this._currentSynonym;

            result.AddMessage(messageSetSynonym);

            return true;
        }

        /// <summary>
        /// Resets the source monitor synonym to itself.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>True if a command was required.</returns>
        internal bool Revert(Sequence result)
        {
            // Only revert if required.
            if (this._currentSynonym == this._source)
            {
                return false;
            }

            Message<SetSynonym> messageSetSynonym = new Message<SetSynonym>(_source);

            // Revert back to passed in source (not current synonym).
            this._currentSynonym = this._source;

            messageSetSynonym.Data.Synonym = this._currentSynonym;

            result.AddMessage(messageSetSynonym);

            return true;
        }

        #endregion
    }
}
