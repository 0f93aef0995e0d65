namespace Obsaro.ProTesT.Common
{
    /// <summary>
    /// Base class to translate table data for expected column.
    /// </summary>
    public abstract class ExpLabelBase : CommonBase
    {
        /// <summary>
        /// This is never null after a non-null constructor argument; the switch statements in the
        /// derived classes compare it by exact, case-sensitive text.
        /// </summary>
        private string _macroType = string.Empty;




        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="macroType">Macro type that applies to the table.</param>
        public ExpLabelBase(string macroType)
        {
            // The value is kept exactly as passed; a code that differs only in case falls through
            // to the default or no-match branch in the derived switches.
            _macroType = macroType;
        }




        /// <summary>
        /// Gets the macro type of the data table.
        /// </summary>
        protected string MacroType
        {
            get { return _macroType; }
        }



        #region abstract methods

        /// <summary>
        /// Sets expected value labels.
        /// </summary>
        public abstract void SetLabels();

        #endregion
    }
}
