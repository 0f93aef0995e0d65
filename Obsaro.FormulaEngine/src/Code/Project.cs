/*
 * Describes one compilable project and flattens its four kinds of source into an array of source
 * texts for the compiler. GetSources collects, in this order: inline file code, the contents of
 * external files read from disk, code generated from each MethodSource, and code generated from
 * each WrapperSource. Before generating method and wrapper code, it assigns this project as their
 * owner, because MethodSource reads the project's Language while generating. The Solution
 * back-reference is needed only to resolve external file paths that are relative to the solution
 * root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// This object defines a Obsaro.FormulaEngine project.
    /// </summary>
    [ Serializable ]
    public class Project
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the Project class.
        /// </summary>
        internal Project()
        {
        }

        #endregion // Constructor


        #region Private Fields

        /// <summary>
        /// Owning solution. It is read only when an external file source is marked as relative to
        /// the root.
        /// </summary>
        private Solution m_oSolution;
        private String m_sName;
        private List<FileSource> m_cFileSources;
        private List<ExternalFileSource> m_cExternalFileSources;
        private List<WrapperSource> m_cWrapperSources;
        private List<MethodSource> m_cMethodSources;
        private bool m_bCompileToMemory;
        private EProjectLanguage m_eLanguage;
        #endregion // Private Fields


        #region Public Methods
        #region GetSources

        /// <summary>
        /// Returns all sources for this project (FileSources + ExternalFileSources + MethodSources + WrapperSources).
        /// </summary>
        /// <returns></returns>
        internal string[] GetSources()
        {
            // The order of concatenation is fixed: file sources, external files, method sources,
            // wrapper sources. Any exception from reading a file or from ToSource propagates, and
            // no array is returned.
            List<string> sources = new List<string>();

            sources.AddRange(this.GetFileSources());
            sources.AddRange(this.GetExternalFileSources());
            sources.AddRange(this.GetMethodSources());
            sources.AddRange(this.GetWrapperSources());

            return sources.ToArray();
        }

        private IEnumerable<string> GetWrapperSources()
        {
            // Every wrapper gets its owner before any code is generated. A wrapper also held by
            // another project is reassigned to this one.
            foreach ( WrapperSource ws in this.WrapperSources )
            {
                ws.Project = this;
            }

            List<String> results = new List<string>();

            foreach ( WrapperSource ws in this.WrapperSources )
            {
                string code = ws.ToSource();
                results.Add(code);
            }

            return results;
        }

        private List<string> GetMethodSources()
        {
            // MethodSource.ToSource throws InvalidOperationException when it has no Project, so
            // the owner is assigned to every method source first.
            foreach (MethodSource method in this.MethodSources)
            {
                method.Project = this;
            }

            List<String> result = new List<string>();

            foreach (MethodSource method in this.MethodSources)
            {
                // Each ToSource call draws a new random class name, so calling GetSources twice
                // produces different text for the same method sources.
                string code = method.ToSource();
                result.Add(code);
            }

            return result;
        }

        private List<string> GetExternalFileSources()
        {
            List<String> result = new List<string>();

            foreach (ExternalFileSource fs in this.ExternalFileSources)
            {
                string location;

                if (fs.LocationIsRelativeToRoot)
                {
                    // Root folder and location are joined by plain concatenation with no separator
                    // added, so one of them must supply it. For example, RootFolder C:\Sol\ plus
                    // src\Helper.cs gives C:\Sol\src\Helper.cs. Solution must be set for this
                    // branch.
                    location = this.Solution.RootFolder + fs.Location;
                }
                else
                {
                    location = fs.Location;
                }

                // The file is read again on every GetSources call. A missing or unreadable file
                // throws and aborts the whole collection.
                string code = File.ReadAllText(location);
                result.Add(code);
            }

            return result;
        }

        private List<string> GetFileSources()
        {
            List<String> result = new List<string>();

            foreach (FileSource fs in this.FileSources)
            {
                // Code is passed through unchanged, so it must already be complete source in the
                // language being compiled.
                result.Add(fs.Code);
            }

            return result;
        }
        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// Because this property is internal, XmlSerializer does not write it. It must be assigned
        /// again after deserialization before relative external files can be read.
        /// </summary>
        internal Solution Solution
        {
            get { return m_oSolution; }
            set { m_oSolution = value; }
        }

        /// <summary>
        /// The name of this project.
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        /// <summary>
        /// A list of all file sources (containing the actual code) for this project.
        /// </summary>
        public List<FileSource> FileSources
        {
            get
            {
                // All four list getters create their list on first read. GetSources can therefore
                // iterate them without null checks, even when nothing was added or null was
                // assigned.
                if (m_cFileSources == null)
                {
                    m_cFileSources = new System.Collections.Generic.List<FileSource>();
                }
                return m_cFileSources;
            }
            set { m_cFileSources = value; }
        }

        /// <summary>
        /// A list of external file sources for this project.
        /// </summary>
        public List<ExternalFileSource> ExternalFileSources
        {
            get
            {
                if (m_cExternalFileSources == null)
                {
                    m_cExternalFileSources = new System.Collections.Generic.List<ExternalFileSource>();
                }
                return m_cExternalFileSources;
            }
            set { m_cExternalFileSources = value; }
        }

        /// <summary>
        /// A list of method sources for this project.
        /// </summary>
        public List<MethodSource> MethodSources
        {
            get
            {
                if (m_cMethodSources == null)
                {
                    m_cMethodSources = new List<MethodSource>();
                }
                return m_cMethodSources;
            }
            set
            {
                m_cMethodSources = value;
            }
        }

        /// <summary>
        /// A list of method wrappers for this project.
        /// </summary>
        public List<WrapperSource> WrapperSources
        {
            get
            {
                if (m_cWrapperSources == null)
                {
                    m_cWrapperSources = new List<WrapperSource>();
                }
                return m_cWrapperSources;
            }
            set
            {
                m_cWrapperSources = value;
            }
        }

        /// <summary>
        /// If TRUE this prevents the compiled dll from being saved to file. Useful if the assembly is changed at runtime.
        /// </summary>
        public bool CompileToMemory
        {
            get
            {
                return m_bCompileToMemory;
            }
            set
            {
                m_bCompileToMemory = value;
            }
        }

        /// <summary>
        /// The language of this project.
        /// </summary>
        public EProjectLanguage Language
        {
            // MethodSource reads this to choose the syntax: the CSharp value gives C#, and any
            // other value gives Visual Basic.
            get
            {
                return m_eLanguage;
            }
            set
            {
                m_eLanguage = value;
            }
        }
        #endregion // Public Properties
    }
}
