using System;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// This attribute is used in the generated code by Obsaro.
    /// </summary>
    [AttributeUsage( AttributeTargets.Method, AllowMultiple = false )]
    public class FormulaAttribute : Attribute
    {
        #region Private Fields

        private string m_sName;

        #endregion // Private Fields




        #region Public Properties

        /// <summary>
        /// Gets or sets the ID of a formula. This ID is the name of the formula method in the source file.
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        #endregion // Public Properties


        #region Public Subroutines

        /// <summary>
        /// Creates a new instance of the FormulaAttribute class.
        /// </summary>
        public FormulaAttribute()
        {
            // The parameterless form leaves the name empty, not null.
            this.Name = String.Empty;
        }

        /// <summary>
        /// Creates a new instance of the FormulaAttribute class.
        /// </summary>
        /// <param name="name">Name of the formula.</param>
        public FormulaAttribute( String name )
        {
            this.Name = name;
        }

        #endregion
    }
}
