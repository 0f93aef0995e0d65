using System;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// This object represents a file source.
    /// </summary>
    [Serializable]
    public class FileSource
    {
        #region Private Fields
        /// <summary>
        /// Null is allowed and is passed on as a source entry unchanged.
        /// </summary>
        private string m_sCode;
        #endregion // Private Fields


        #region Public Properties

        /// <summary>
        /// This is the source code in this file source.
        /// </summary>
        public string Code
        {
            get { return m_sCode; }
            set { m_sCode = value; }
        }
        #endregion // Public Properties
    }
}
