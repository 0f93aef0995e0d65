using System;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// Defines an assembly reference.
    /// </summary>
    [ Serializable ]
    public class AssemblyReference
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the AssemblyReference class.
        /// </summary>
        public AssemblyReference()
        {

        }

        /// <summary>
        /// Creates a new instance of the AssemblyReference class.
        /// </summary>
        /// <param name="location">The location (path+filename) to the assembly.</param>
        /// <param name="locationIsRelativeToRoot">A boolean indicating if the location of the assembly is relative to the root folder of the solution.</param>
        public AssemblyReference(string location, bool locationIsRelativeToRoot)
        {
            // A relative location is joined to the root folder by plain string concatenation, so
            // its separators must fit that join.
            this.Location = location;
            this.LocationIsRelativeToRoot = locationIsRelativeToRoot;
        }

        #endregion // Constructor


        #region Private Fields
        private string m_sLocation;
        private bool m_bLocationIsRelativeToRoot;
        #endregion // Private Fields


        #region Public Properties

        /// <summary>
        /// The location (path+filename) to the assembly.
        /// </summary>
        public string Location
        {
            get { return m_sLocation; }
            set { m_sLocation = value; }
        }

        /// <summary>
        /// A boolean indicating if the location of the assembly is relative to the root folder of the solution.
        /// </summary>
        public bool LocationIsRelativeToRoot
        {
            get { return m_bLocationIsRelativeToRoot; }
            set { m_bLocationIsRelativeToRoot = value; }
        }
        #endregion
    }
}
