/*
 * Compiles one project to an assembly file with the CodeDom C# or VB provider and wraps each
 * compiled type in a CompiledClass. It empties and recreates the project folder and its sources
 * subfolder, resolves references, writes each source to a randomly named file and collects
 * compiler errors. An unresolved reference skips compilation and is reported as an error instead.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.IO;
  using System.Diagnostics;
  using Obsaro.FormulaEngine.Code;



  public class ProjectCompiler
  {
    /// <summary>
    /// Initializes a new instance of ProjectCompiler.
    /// </summary>
    public ProjectCompiler()
    {
    }


    /// <summary>
    /// Compiles the specified project.
    /// </summary>    
    public CompiledProject Compile( List<string> references, string solutionFolder, Project project)
    {
      Trace.WriteLine("Compiling project.");

      // Every language other than CSharp is compiled with the VB provider.
      if (project.Language == EProjectLanguage.CSharp)
      {
        return Compile(references, solutionFolder, "C#", project);
      }
      else
      {
        return Compile(references, solutionFolder, "VB", project);
      }
    }



    private CompiledProject Compile(List<string> references, string solutionFolder, string providerName, Project project)
    {
      CompiledProject ret = new CompiledProject();


      using (CodeDomProvider provider = CodeDomProvider.CreateProvider(providerName))
      {
        string targetFolder = DetermineTargetFolderName(project);
        string targetAssembly = DetermineTargetAssemblyName(project);

        // solutionFolder must end with a path separator, since these paths are built by plain
        // concatenation.
        string projectFolder = solutionFolder + targetFolder;
        string projectSourcesFolder = solutionFolder + targetFolder + "sources\\";
        string outputAssembly = projectFolder + targetAssembly;

        DirectoryInfo dInfo = new DirectoryInfo(projectFolder);
        if (dInfo.Exists)
        {
          dInfo.Delete(true);
        }
        dInfo.Create();


        dInfo = new DirectoryInfo(projectSourcesFolder);
        if (dInfo.Exists)
        {
          dInfo.Delete(true);
        }
        dInfo.Create();

        Trace.WriteLine("projectFolder: " + projectFolder);
        Trace.WriteLine("outputAssembly: " + outputAssembly);


        CompilerParameters cp = new CompilerParameters();
        cp.OutputAssembly = outputAssembly;
        cp.ReferencedAssemblies.Add("System.dll");
        // RelativeSearchPath must be set, as it is in the domain the singleton creates, or
        // Path.Combine throws.
        cp.ReferencedAssemblies.Add(Path.Combine(AppDomain.CurrentDomain.RelativeSearchPath, "Obsaro.FormulaEngine.dll"));



        List<string> unknownReferences = new List<string>();

        for (int i = 0; i < references.Count; i++)
        {
          string arg = references[i];

          // A "[GAC] " prefix marks a reference by assembly name; for example, "[GAC] System.Xml"
          // becomes "System.Xml.dll". Any other entry must be an existing file.
          if (arg.StartsWith("[GAC] "))
          {
            cp.ReferencedAssemblies.Add(arg.Substring("[GAC] ".Length) + ".dll");
          }
          else
          {
            FileInfo fInfo = new FileInfo(arg);
            if (fInfo.Exists)
            {
              string targetRef = projectFolder + fInfo.Name;
              // The file is copied next to the output assembly unless it is already there or is
              // mscorlib.dll; the compiler still references the original path.
              if (!File.Exists(targetRef) && fInfo.Name.ToLower() != "mscorlib.dll")
              {
                fInfo.CopyTo(targetRef, true);
              }
              cp.ReferencedAssemblies.Add(fInfo.FullName);
            }
            else
            {
              unknownReferences.Add(arg);
            }
          }
        }


        if (unknownReferences.Count == 0)
        {
          cp.GenerateInMemory = false;

          string[] sources = project.GetSources();
          List<string> tempFiles = new List<string>();

          foreach (string source in sources)
          {
            if (project.Language == EProjectLanguage.CSharp)
            {
              // Each source gets a random file name, and the extension must match the provider's
              // language.
              string name = Path.GetRandomFileName();
              string randomFileName = projectSourcesFolder + name + ".cs";
              File.WriteAllText(randomFileName, source);
              tempFiles.Add(randomFileName);
            }
            else
            {
              string name = Path.GetRandomFileName();
              string randomFileName = projectSourcesFolder + name + ".vb";
              File.WriteAllText(randomFileName, source);
              tempFiles.Add(randomFileName);
            }
          }

          ret.CompiledCode = provider.CompileAssemblyFromFile(cp, tempFiles.ToArray());
          ret.FillCompilerErrors();
        }
        else
        {
          foreach (string str in unknownReferences)
          {
            ret.CompilerErrors.Add(new CompilerResult.CompilerError() { ErrorText = str });
          }
        }




        // Zero errors means compilation ran, because each unresolved reference adds an error, so
        // CompiledCode is set here; each type kept is instantiated by CompiledClass.
        if (ret.CompilerErrors.Count == 0)
        {
          foreach (Type t in ret.CompiledCode.CompiledAssembly.GetTypes())
          {
            // The VB compiler generates types in the My namespace; they are skipped rather than
            // wrapped as compiled classes.
            if (project.Language == EProjectLanguage.VB && t.FullName.StartsWith("My."))
            {
              Trace.WriteLine("Skipped class: " + t.Name);
              continue;
            }

            ret.CompiledClasses.Add(new CompiledClass(t));
          }
        } // compiled

      }

      return ret;
    }


    /// <summary>
    /// For example, project "Calc" gives "Project_Calc.dll". An unnamed project uses the current
    /// tick count, which is read separately from the folder name's reading, so the two can differ.
    /// </summary>
    private static string DetermineTargetAssemblyName(Project project)
    {
      return "Project_" + (
        string.IsNullOrEmpty(project.Name)
        ? DateTime.Now.Ticks.ToString() + ".dll"
        : project.Name + ".dll");
    }


    private static string DetermineTargetFolderName(Project project)
    {
      return "Project_" + (
        string.IsNullOrEmpty(project.Name)
        ? DateTime.Now.Ticks.ToString() + "\\"
        : project.Name + "\\");
    }
  } // ProjectCompiler
} // namespace Obsaro.FormulaEngine.Compiler
