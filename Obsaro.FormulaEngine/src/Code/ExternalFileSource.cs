using System;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// Defines an external source file (e.g. Class.cs).
    /// </summary>
    [Serializable]
    public class ExternalFileSource
    {
        #region Private Fields
        private string m_sLocation;
        private bool m_bLocationIsRelativeToRoot;
        #endregion


        #region Constructor

        /// <summary>
        /// Creates a new instance of the ExternalFileSource class.
        /// </summary>
        public ExternalFileSource()
        {
        }

        /// <summary>
        /// Creates a new instance of the ExternalFileSource class.
        /// </summary>
        /// <param name="location">Location of the externally stored source file.</param>
        /// <param name="isRelativeToRoot">The location is relative to the root folder of the solution.</param>
        public ExternalFileSource(string location, bool isRelativeToRoot)
        {
            // When isRelativeToRoot is true, Project prefixes Location with the solution root
            // folder by concatenation, so Location must not start with a separator unless the root
            // lacks a trailing one.
            Location = location;
            LocationIsRelativeToRoot = isRelativeToRoot;
        }


        #endregion // Constructor


        #region Public Properties

        /// <summary>
        /// Location of the externally stored source file.
        /// </summary>
        public string Location
        {
            get { return m_sLocation; }
            set { m_sLocation = value; }
        }

        /// <summary>
        /// The location is relative to the root folder of the solution.
        /// </summary>
        public bool LocationIsRelativeToRoot
        {
            get { return m_bLocationIsRelativeToRoot; }
            set { m_bLocationIsRelativeToRoot = value; }
        }
        #endregion // Public Properties

    }
}
