using System;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// This attribute is used in the generated code by Obsaro.
    /// </summary>
    [AttributeUsage( AttributeTargets.Method, AllowMultiple = false )]
    public class EntryPointAttribute : Attribute
    {
        #region Private Fields

        private string m_sName;

        #endregion // Private Fields




        #region Public Properties

        /// <summary>
        /// Gets or sets the ID of an entrypoint method. This ID is the name of the method in the source file.
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        #endregion // Public Properties


        #region Public Subroutines

        /// <summary>
        /// Creates a new instance of the EntryPointAttribute class.
        /// </summary>
        public EntryPointAttribute()
        {
            this.Name = String.Empty;
        }

        /// <summary>
        /// Creates a new instance of the EntryPointAttribute class.
        /// </summary>
        /// <param name="name">Name of the entrypoint method.</param>
        public EntryPointAttribute( String name )
        {
            this.Name = name;
        }

        #endregion
    }
}
