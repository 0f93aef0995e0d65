/*
 * Compiles every project of a solution into a per-process working folder under the temp directory,
 * and chains the resulting assemblies as references. Compile reserves a folder through
 * InitializeSolutionFolder. On its first call in the AppDomain, InitializeSolutionFolder also
 * removes leftover folders whose lock.txt names no running process. Each reserved folder gets a
 * lock.txt holding the current process ID, which later cleanup runs check. Projects compile in
 * list order, and the first project with errors stops the run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Obsaro.FormulaEngine.Code;

namespace Obsaro.FormulaEngine.Compiler
{
    [Serializable]
    public class SolutionCompiler
    {
        private CompiledSolution m_oResult;

        public CompiledSolution Result
        {
            get { return m_oResult; }
            set { m_oResult = value; }
        }

        /// <summary>
        /// Computed once per AppDomain from the TMP environment variable: TMP C:\Temp gives
        /// C:\Temp\Obsaro.FormulaEngine\. The value always ends with a backslash because folder
        /// names are appended to it directly.
        /// </summary>
        private static string m_sTempFolder;
        internal static string TempFolder
        {
            get
            {
                if(m_sTempFolder == null)
                {
                    m_sTempFolder = Environment.GetEnvironmentVariable( "TMP" );

                    if (m_sTempFolder.EndsWith("\\"))
                        m_sTempFolder += "Obsaro.FormulaEngine\\";
                    else
                        m_sTempFolder += "\\Obsaro.FormulaEngine\\";
                }
                return m_sTempFolder;
            }
        }

        public CompilerResult Compile( Solution solution, out CompiledSolution compiledSolution )
        {
            // A null solution yields null for both the result and the compiled solution, and no
            // folder is created.
            if( solution == null )
            {
                compiledSolution = null;
                return null;
            }
            string rootFolder = InitializeSolutionFolder( solution );
            CompilerResult result = new CompilerResult();

            compiledSolution = new CompiledSolution();
            compiledSolution.Source = solution;
            compiledSolution.TargetFolder = rootFolder;

            result.Source = solution;

            // This list grows as projects succeed. Each compiled assembly path is added so later
            // projects in solution.Projects can reference earlier ones, which makes their order
            // significant.
            List<string> references = solution.GetResolvedReferences();
            ProjectCompiler compiler = new ProjectCompiler();

            foreach( Project project in solution.Projects )
            {
                CompiledProject compiledProject = compiler.Compile( references, rootFolder, project );

                compiledSolution.CompiledProjects.Add( compiledProject );

                // At the first failing project, its errors are copied and compilation stops.
                // compiledSolution then holds every project up to and including the failing one.
                if( compiledProject.CompilerErrors.Count > 0 )
                {
                    result.Errors.AddRange( compiledProject.CompilerErrors );

                    return result;
                }
                references.Add( compiledProject.CompiledCode.PathToAssembly );
            }

            return result;
        }


        #region Private Subroutines

        static SolutionCompiler()
        {
            _tempFolderCleanedUp = false;
        }


        /// <summary>
        /// Check for the process still running with the process ID stored in the lock.txt - if not, then
        /// delete its solution folder
        /// </summary>
        private static void CleanupTempFolder()
        {
            // The try surrounds the whole loop, so the first exception, such as a folder still in
            // use, ends cleanup for all remaining folders. The exception is only traced.
            try
            {
                var tempDir = new DirectoryInfo(TempFolder);
                if (!tempDir.Exists)
                    return; // There are no solution folders to cleanup (and the root temp folder for our application doesn't exist)

                foreach (var solutionCodeDirectory in tempDir.GetDirectories())
                {
                    // GetFiles with an exact name returns zero or one file, so any folder without
                    // lock.txt is removed.
                    var lockFileArray = solutionCodeDirectory.GetFiles("lock.txt");
                    // Remove the solution temp directory if lock file has been deleted
                    if (lockFileArray.Length != 1)
                    {
                        solutionCodeDirectory.Delete(true);
                        continue; // This folder doesn't have a lock file
                    }
                    var lockFile = lockFileArray[0];
                    
                    var processIdString = File.ReadAllText(lockFile.FullName);
                    var processId = -1;
                    // TryParse sets processId to 0 when the text is not a number, so an unreadable
                    // lock also leads to deletion through the processId <= 0 test.
                    int.TryParse(processIdString, out processId);

                    var processList = Process.GetProcesses();
                    var foundProcesses = processList.Where(p => p.Id == processId);
                    // A folder is kept only while a process with the recorded ID is running, which
                    // includes folders owned by the current process.
                    if (processId <= 0 || foundProcesses.Count() == 0)
                    {
                        // Didn't find the process
                        solutionCodeDirectory.Delete(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // If we error out - then chances are that the folder is still in use by the process - hence we can't delete it
                Trace.WriteLine("Exception occured while attempting to cleanup temporary files.");
                Trace.WriteLine(ex);
            }
        }


        /// <summary>
        /// Static, so cleanup runs at most once per AppDomain, on the first
        /// InitializeSolutionFolder call.
        /// </summary>
        private static bool _tempFolderCleanedUp;
        private static string InitializeSolutionFolder( Solution solution )
        {
            string result;
            DirectoryInfo di;
            int i = 0;
            int currentProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;
            if (!_tempFolderCleanedUp)
            {
                CleanupTempFolder();
                _tempFolderCleanedUp = true;
            }
            // Tries instance indexes 0, 1, 2 and so on until it finds a folder that does not
            // exist, or one that belongs to this process and can be deleted. For example, with
            // Name Calc and Solution_Calc_instance0 locked by another running process, the loop
            // moves on to Solution_Calc_instance1 and uses it if absent.
            while (true)
            {
                if( string.IsNullOrEmpty( solution.Name ) )
                {
                    // Without a solution name, the current tick count forms the folder name, and
                    // it is recomputed on each attempt.
                    result = TempFolder + "Solution_" + DateTime.Now.Ticks.ToString() + "_instance" + i.ToString() + "\\";
                }
                else
                {
                    result = TempFolder + "Solution_" + solution.Name + "_instance" + i.ToString() + "\\";
                }

                di = new DirectoryInfo( result );

                if( !di.Exists )
                {
                    break;
                }

                // A folder without lock.txt is treated as owned by this process. Lock text that
                // does not parse becomes 0 and is treated as belonging to another process.
                int currentFileOwnerId = currentProcessId;
                if (File.Exists(Path.Combine(result, "lock.txt")))
                    int.TryParse(File.ReadAllText(Path.Combine(result, "lock.txt")), out currentFileOwnerId);

                if (currentFileOwnerId == currentProcessId)
                {
                    try
                    {
                        // If deletion fails, the exception is swallowed and the loop moves on to
                        // the next index.
                        di.Delete(true); // May throw an exception, but whatever just go to next in that case
                        break;
                    }
                    catch (Exception)
                    {
                    }
                }

                i++;
            }

            di.Create();

            // Records the owner process ID. CleanupTempFolder and later InitializeSolutionFolder
            // calls read it to decide whether the folder may be removed.
            using (var sw = File.CreateText(Path.Combine(result, "lock.txt")))
            {
                sw.Write(currentProcessId);
                sw.Close();
            }

            return result;
        }


        #endregion // Private Subroutines
    }
}
