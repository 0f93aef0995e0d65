using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// A Solution is the root object in the generated code chain.
    /// </summary>
    /// <remarks>
    /// This class acts as a container for the Project objects
    /// that actually hold the generated c# or VB code.  The 
    /// Project classes are also responsible for compiling the Project source.
    /// </remarks>
    [Serializable]
    public class Solution
    {
        /// <summary>
        /// The name of the Solution
        /// </summary>
        private string m_sName;

        /// <summary>
        /// The Projects within the Solution
        /// </summary>
        private List<Project> m_cProjects;

        /// <summary>
        /// The Assemblies references of the Solution
        /// </summary>
        private List<AssemblyReference> m_cReferences;

        /// <summary>
        /// The root folder for the solution.
        /// </summary>
        /// <remarks>All paths are stored as relative paths unless there is a good reason.
        /// In order to know the resolve a relative path to a full path, it is necessary
        /// to know the root folder.  The relative path must be resolved by combining the
        /// root folder with the relative path.
        /// </remarks>
        private string m_sRootFolder;

        /// <summary>
        /// The default referenced assemblies folder.
        /// </summary>
        /// <remarks>
        /// All assembly references [as dlls] are preferrably stored as 
        /// paths relative to the root folder.  A reference that is neither
        /// relative to the root folder nor a rooted path is looked up
        /// in the default referenced assemblies folder.
        /// </remarks>
        private string m_sDefaultReferencedAssembliesFolder;

        /// <summary>
        /// Gets and sets the name of the Solution.
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        /// <summary>
        /// Gets and sets the collection of Projects.
        /// </summary>
        public List<Project> Projects
        {
            get 
            {
                // The list is created on first read, so callers never see null even after
                // deserialization or after the setter was given null.
                if (m_cProjects == null)
                {
                    m_cProjects = new List<Project>();
                }
                return m_cProjects; 
            }
            set { m_cProjects = value; }
        }

        /// <summary>
        /// Gets and sets the References for the Projects.
        /// </summary>
        /// <value>A collection of AssemblyReference objects that
        /// represent the refereced assemblies for all code generation
        /// within the Solution.</value>
        public List<AssemblyReference> References
        {
            get 
            {
                // Created lazily like Projects, so iterating References on a fresh or deserialized
                // Solution yields an empty list rather than throwing.
                if (m_cReferences == null)
                {
                    m_cReferences = new List<AssemblyReference>();
                }
                return m_cReferences; 
            }
            set { m_cReferences = value; }
        }

        /// <summary>
        /// Gets and sets the RootFolder for the Solution.
        /// </summary>
        /// <value>All relative file paths are relative to this folder location.</value>
        /// <remarks>This value does not perform validation nor does it 
        /// expect that this property setter will be called more than once.
        /// If this File path is changed after the Projects in the solution
        /// have been created, any Compile operations will likely fail.</remarks>
        public string RootFolder
        {
            get { return m_sRootFolder; }
            set 
            {
                // A trailing backslash is appended so that RootFolder + relative path concatenates
                // directly; "C:\Sol" becomes "C:\Sol\" and "C:\Sol\" is kept as it is. A null
                // value throws here.
                if (value.EndsWith("\\"))
                {
                    m_sRootFolder = value;
                }
                else
                {
                    m_sRootFolder = value + "\\";
                }
            }
        }

        /// <summary>
        /// Sets the Default Assembly Folder
        /// </summary>
        /// <remarks>An Assembly reference that is neither relative to the
        /// root folder nor a rooted path is resolved against this folder.
        /// If the referenced Assembly is not found in this folder, the
        /// reference location is used as it is given.</remarks>
        public string DefaultReferencedAssembliesFolder
        {
            get { return m_sDefaultReferencedAssembliesFolder; }
            set 
            {
                // Same normalisation as RootFolder; a null value throws here.
                if (value.EndsWith("\\"))
                {
                    m_sDefaultReferencedAssembliesFolder = value;
                }else{
                    m_sDefaultReferencedAssembliesFolder = value + "\\";
                }
            }
        }

        /// <summary>
        /// Creates a new Project and assigns it to the Project collection.
        /// </summary>
        /// <param name="name">The name of the new Project</param>
        /// <returns>The newly created Project object.</returns>
        /// <remarks>The Solution must be assigned to the Projects before they can
        /// be compiled.</remarks>
        public Project AddNewProject(string name)
        {
            Project p = new Project();
            // The back reference is set before the Project is added, so every Project in the
            // collection can reach RootFolder.
            p.Solution = this;
            p.Name = name;
            Projects.Add(p);
            return p;
        }

        /// <summary>
        /// Returns all the refrenced assemblies in a Solution
        /// that can be resolved.
        /// </summary>
        /// <returns>The distinct locations of the referenced assemblies.</returns>
        public List<String> GetResolvedReferences()
        {
            List<string> files = new List<string>();
            foreach (AssemblyReference ar in References)
            {
                // Root-relative references are joined by plain concatenation, which relies on
                // RootFolder ending in a backslash; the file is not checked for existence.
                if (ar.LocationIsRelativeToRoot)
                {
                    string location = this.RootFolder + ar.Location;
                    if(!files.Contains(location))
                        files.Add(location);
                    continue;
                }
                else {
                    // Rooted paths are taken as they are, without checking that the file exists.
                    if (Path.IsPathRooted(ar.Location))
                    {
                        if (!files.Contains(ar.Location))
                            files.Add(ar.Location);
                        continue;
                    }
                    else
                    {
                        string f = Path.Combine(DefaultReferencedAssembliesFolder, ar.Location);
                        // Only this branch probes the disk: the default folder wins when the file
                        // is there, otherwise the bare location is returned for the compiler to
                        // resolve.
                        if (File.Exists(f))
                        {
                            if (!files.Contains(f))
                                files.Add(f);
                        }
                        else
                        {
                            if (!files.Contains(ar.Location))
                                files.Add(ar.Location);
                        }
                    }
                }
            }

            // Assemblies used by wrapper sources are added too; unlike Solution references they
            // are never looked up in the default folder. Duplicates are skipped by exact string
            // match, so the same file under differently written paths appears twice.
            foreach (Project p in Projects)
            {
                foreach (WrapperSource ws in p.WrapperSources)
                {
                    if (ws.AssemblyReference.LocationIsRelativeToRoot)
                    {
                        string location = this.RootFolder + ws.AssemblyReference.Location;
                        if(!files.Contains(location))
                            files.Add(location);
                    }
                    else if (!files.Contains(ws.AssemblyReference.Location))
                    {
                        files.Add(ws.AssemblyReference.Location);
                    }
                }
            }

            return files;
        }

        /// <summary>
        /// Returns the first reference whose location contains assemblyName as a substring,
        /// Solution references before wrapper references, or null when none match. A short name can
        /// match a longer one, for example "Calc" inside "CalcExtra.dll".
        /// </summary>
        public string FindReference(string assemblyName)
        {
            foreach (AssemblyReference ar in References)
            {
                if (ar.Location.Contains(assemblyName))
                {
                    if (ar.LocationIsRelativeToRoot)
                    {
                        return this.RootFolder + ar.Location;
                    }
                    return ar.Location;
                }
            }
            foreach (Project p in Projects)
            {
                foreach (WrapperSource ws in p.WrapperSources)
                {
                    if (ws.AssemblyReference.Location.Contains(assemblyName))
                    {
                        if (ws.AssemblyReference.LocationIsRelativeToRoot)
                        {
                            return this.RootFolder + ws.AssemblyReference.Location;
                        }
                        return ws.AssemblyReference.Location;
                    }
                }
            }
            return null;
        }

    }
}
