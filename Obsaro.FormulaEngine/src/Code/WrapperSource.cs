/*
 * Builds the source text of one wrapper class around a single public method of a type held in a
 * referenced assembly, in C# or VB as the owning Project's Language chooses. ToSource first checks
 * that Project, TargetMethodName and TargetTypeName are set. It then joins the imports, a class
 * header, optional Formula and EntryPoint attributes, a method with the target's signature, a body
 * that creates the target type and forwards the call, and the closing lines. The target's
 * signature comes from FindMethod, which loads the assembly from a location resolved against the
 * Solution's RootFolder, so Project and its Solution must be assigned before generation.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// The WrapperSource class represents a class that was generated
    /// by one of the code generators.
    /// </summary>
    [Serializable]
    public class WrapperSource
    {
        #region -- Properties --

        /// <summary>
        /// The owning Project; ToSource refuses to run without it, and its Language and
        /// Solution.RootFolder drive generation and path resolution.
        /// </summary>
        private Project m_oProject;

        internal Project Project
        {
            get { return m_oProject; }
            set { m_oProject = value; }
        }

        private AssemblyReference m_oAssembly;

        /// <summary>
        /// The assembly holding the target type; when LocationIsRelativeToRoot is set, FindMethod
        /// combines its Location with the Solution's RootFolder.
        /// </summary>
        public AssemblyReference AssemblyReference
        {
            get { return m_oAssembly; }
            set { m_oAssembly = value; }
        }

        private string m_oTargetTypeName;

        /// <summary>
        /// Full type name used both to create the target by reflection and as the type written into
        /// the generated body.
        /// </summary>
        public string TargetTypeName
        {
            get { return m_oTargetTypeName; }
            set { m_oTargetTypeName = value; }
        }

        private string m_oTargetMethodName;

        /// <summary>
        /// Setting the name also refreshes the escaped copy used for the generated declaration and
        /// call, while the attributes still receive the raw name.
        /// </summary>
        public string TargetMethodName
        {
            get { return m_oTargetMethodName; }
            set { m_oTargetMethodName = value; 
                //need to check if method name is not "char|true|false" (reserved key words that are not caught in the token.)
                m_oTargetMethodNameString = value; 
                // Only these three words are escaped, e.g. "true" becomes "@true", while a name
                // such as "Sum" is copied unchanged.
                if (value == "char" || value == "true" || value == "false") 
                {
                    this.m_oTargetMethodNameString = "@" + this.m_oTargetMethodNameString;
                }
            }
        }
        /// <summary>
        /// A string version of the TargetMethodName that is escaped
        /// for use as an identifier in the generated code.
        /// </summary>
        private string m_oTargetMethodNameString;

        private bool m_bIsFormula;

        /// <summary>
        /// When true, GetAttributes emits a Formula attribute naming the target method.
        /// </summary>
        public bool IsFormula
        {
            get { return m_bIsFormula; }
            set { m_bIsFormula = value; }
        }

        private bool m_bIsEntryPoint;

        /// <summary>
        /// When true, GetAttributes emits an EntryPoint attribute naming the target method.
        /// </summary>
        public bool IsEntryPoint
        {
            get { return m_bIsEntryPoint; }
            set { m_bIsEntryPoint = value; }
        }

        #endregion

        #region -- Methods --

        /// <summary>
        /// Type.FullName is namespace-qualified, e.g. "Calc.Math" for type Math in namespace Calc.
        /// </summary>
        public void SetTargetTypeName(Type type)
        {
            this.TargetTypeName = type.FullName;
        }

        /// <summary>
        /// Only the name is kept; the MethodInfo is found again by name during generation, so
        /// overloads are not told apart here.
        /// </summary>
        public void SetTargetMethodName(MethodInfo m)
        {
            this.TargetMethodName = m.Name;
        }

        //this is really only a helper for the code generator.
        internal MethodInfo GetMethod()
        {
            // Each call loads the assembly and creates a new target instance, and ToSource reaches
            // this several times per wrapper.
            return FindMethod(this.TargetMethodName);
        }
        //this is really only a helper for the code generator.
        internal object GetInstance()
        {
            // Assembly.CreateInstance returns null when the type name is not found in the loaded
            // assembly.
            return Assembly.LoadFrom(this.AssemblyReference.Location).CreateInstance(this.TargetTypeName);
        }

        /// <summary>
        /// Callers must hold unrestricted reflection permission under code access security.
        /// </summary>
        [ReflectionPermission(SecurityAction.Demand, Unrestricted = true)]
        private MethodInfo FindMethod(string name)
        {
            string location;
            // A relative location needs Project.Solution to be set, since RootFolder supplies the
            // base folder.
            if (this.AssemblyReference.LocationIsRelativeToRoot)
            {
                location = System.IO.Path.Combine(this.Project.Solution.RootFolder, this.AssemblyReference.Location);
            }
            else
            {
                location = this.AssemblyReference.Location;
            }
            // An instance is created only to reach its runtime type, so the target needs a public
            // parameterless constructor.
            object o = Assembly.LoadFrom(location).CreateInstance(this.TargetTypeName);
            // GetMethods lists public methods including inherited ones; the first whose name
            // matches is returned, so with overloads the pick follows reflection order.
            foreach (MethodInfo mi in o.GetType().GetMethods())
            {
                if (mi.Name == name)
                {
                    return mi;
                }
            }
            // Null when no public method has the given name.
            return null;
        }

        internal string ToSource()
        {
            // These checks throw InvalidOperationException before any reflection happens, so a
            // wrapper missing Project or either name fails early.
            if (null == this.Project)
            {
                throw new InvalidOperationException(
                    "Cannot convert WrapperSource to code if object is not part of a Project.");
            }

            if (string.IsNullOrEmpty(this.TargetMethodName))
            {
                throw new InvalidOperationException(
                    "Cannot convert WrapperSource to code without a TargetMethodName.");
            }

            if (string.IsNullOrEmpty(this.TargetTypeName))
            {
                throw new InvalidOperationException(
                    "Cannot convert WrapperSource to code without a TargetTypeName.");
            }
            // For Calc.Math.Sum(double a, double b) in C#, the result reads: two using lines,
            // "public class ObsaroGenerated_<hex> {", the attributes, "public double Sum(
            // System.Double a, System.Double b ) {", the body, then two closing braces.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(GetUsings());
            sb.AppendLine(OpenClass());
            sb.Append(GetAttributes());
            sb.AppendLine(OpenMethod());
            sb.AppendLine(GetCode());
            sb.AppendLine(CloseMethod());
            sb.AppendLine(CloseClass());
            return sb.ToString();
        }

        private string GetCode()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The target's return type decides between a bare call followed by return and
            // returning the call's value.
            MethodInfo mi = GetMethod();
            string p = this.GetParameterList();
            if(this.Project.Language == EProjectLanguage.CSharp)
            {
                // The body builds a fresh target, e.g. "Calc.Math o = new Calc.Math();" then
                // "return o.Sum(a, b);".
                sb.AppendLine(" " + this.TargetTypeName + " o = new " + this.TargetTypeName + "();");
                if (mi.ReturnType == typeof(void))
                {
                    sb.AppendLine(" o." + m_oTargetMethodNameString + "(" + p + ");");
                    sb.AppendLine(" return;");
                }
                else
                {
                    sb.AppendLine(" return o." + m_oTargetMethodNameString + "(" + p + ");");
                }
            }
            else
            {
                // VB declares the local without a type and uses Return, and a void target gets a
                // bare Return after the call.
                sb.AppendLine(" Dim o = new " + this.TargetTypeName + "()");
                if (mi.ReturnType == typeof(void))
                {
                    sb.AppendLine(" o." + m_oTargetMethodNameString + "(" + p + ")");
                    sb.AppendLine(" Return");
                }
                else
                {
                    sb.AppendLine(" Return o." + m_oTargetMethodNameString + "(" + p + ")");
                }
            }
            return sb.ToString();
        }

        private string GetParameterList()
        {
            // Produces names only, e.g. Sum(double a, double b) gives "a, b"; the wrapper's
            // parameters share these names, so the call passes them on in order.
            ParameterInfo[] parameters = this.GetMethod().GetParameters();
            string result = string.Empty;
            if (null != parameters && parameters.Length > 0)
            {
                foreach (ParameterInfo pi in parameters)
		        {
                    // An empty result marks the first name, which gets no leading separator.
                    if (result == string.Empty)
                    {
                        result += pi.Name;
                    }
                    else
                    {
                        result += ", " + pi.Name;
                    }
                }
            }
            return result;
        }

        private string GetAttributes()
        {
            // Both attributes are emitted when both flags are set, each on its own line before the
            // method.
            string result = string.Empty;
            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                if (this.IsFormula)
                {
                    result += "[Formula(\"" + this.TargetMethodName + "\")]" + Environment.NewLine;
                }

                if (this.IsEntryPoint)
                {
                    result += "[EntryPoint(\"" + this.TargetMethodName + "\")]" + Environment.NewLine;
                }
            }
            else
            {
                if (this.IsFormula)
                {
                    // The trailing " _" continues the VB line so the attribute stays attached to
                    // the following Sub or Function.
                    result += "<Formula(\"" + this.TargetMethodName + "\")> _" + Environment.NewLine;
                }

                if (this.IsEntryPoint)
                {
                    result += "<EntryPoint(\"" + this.TargetMethodName + "\")> _" + Environment.NewLine;
                }
            }

            return result;
        }

        private string GetUsings()
        {
            StringBuilder sb = new StringBuilder();
            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                sb.AppendLine("using System;");
                sb.AppendLine("using Obsaro.FormulaEngine.Code;");
            }
            else
            {
                sb.AppendLine("Imports System");
                sb.AppendLine("Imports Obsaro.FormulaEngine.Code");
            }
            return sb.ToString();
        }

        private string GetUniqueClassName(string prefix)
        {
            // Guid.ToString() gives 32 hex digits split by hyphens; removing braces and hyphens
            // leaves a string usable inside an identifier.
            Guid guid = Guid.NewGuid();
            string name = guid.ToString();
            name = name.Replace("{", "");
            name = name.Replace("}", "");
            name = name.Replace("-", "");
            return prefix + name;
        }

        private string OpenClass()
        {
            string result = string.Empty;
            if(this.Project.Language == EProjectLanguage.CSharp)
            {
                // Each call draws a new GUID, so every ToSource call yields a distinct name such
                // as ObsaroGenerated_ followed by 32 hex digits; "{{" in the format emits a
                // literal brace.
                return string.Format("public class ObsaroGenerated_{0} {{", GetUniqueClassName(string.Empty));
            }
            else
            {
                return string.Format("Public Class ObsaroGenerated_{0}", GetUniqueClassName(string.Empty));
            }
        }

        private string CloseClass()
        {
            if(this.Project.Language == EProjectLanguage.CSharp)
            {
                return "}";
            }
            else
            {
                return "End Class";
            }
        }

        private string CloseMethod()
        {
            if(this.Project.Language == EProjectLanguage.CSharp)
            {
                return "}";
            }
            else
            {
                // Must match OpenMethod, which opens a Sub for a void target and a Function
                // otherwise.
                return this.GetMethod().ReturnType == typeof(void) ? "End Sub" : "End Function";
            }

        }

        private string OpenMethod()
        {
            string result = string.Empty;
            MethodInfo mi = this.GetMethod();
            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                // Doubled braces emit a literal "{"; the placeholders take the return type, the
                // escaped method name and the typed parameter list.
                const string method = "public {0} {1}( {2} ) {{";
                if (mi.ReturnType == typeof(void))
                {
                    result = string.Format(method,"void", m_oTargetMethodNameString, GetParameters(mi.GetParameters()));
                }
                else
                {
                    // The return type is written as a C# type name so generic types are valid source.
                    result = string.Format(method, GetCSharpTypeName(mi.ReturnType),
                        this.m_oTargetMethodNameString, GetParameters(mi.GetParameters()));
                }
            }
            else
            {
                // VB uses Sub for a void target and Function otherwise.
                if (mi.ReturnType == typeof(void))
                {
                    result = string.Format("Public Sub {0} ( {1} ) ",
                        m_oTargetMethodNameString, GetParameters(mi.GetParameters()));
                }
                else
                {
                    // VB writes the return type with Type.ToString(), e.g. System.Double, rather
                    // than a VB keyword.
                    result = string.Format("Public Function {0} ( {1} ) As {2} ",
                        m_oTargetMethodNameString, GetParameters(mi.GetParameters()), mi.ReturnType.ToString());
                }
            }
            return result;
        }

        private static string GetCSharpTypeName(Type type)
        {
            // The provider renders C# syntax, e.g. typeof(int) as "int" and List<int> as
            // "System.Collections.Generic.List<int>", where Type.ToString would give
            // "System.Collections.Generic.List`1[System.Int32]"; it is disposed after each lookup.
            using (Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider())
            {
                return provider.GetTypeOutput(new System.CodeDom.CodeTypeReference(type));
            }
        }

        private string GetParameters(ParameterInfo[] parameters)
        {
            string result = string.Empty;
            // A null or empty array yields an empty string, leaving nothing between the
            // signature's parentheses.
            if (parameters != null && parameters.Length > 0)
            {
                if (this.Project.Language == EProjectLanguage.CSharp)
                {
                    foreach (ParameterInfo pi in parameters)
                    {
                        if (result == string.Empty)
                        {
                            // C# pairs put the type before the name, e.g. "System.Double a,
                            // System.Double b", using Type.ToString for the type.
                            result = pi.ParameterType.ToString() + " " + pi.Name;
                        }
                        else
                        {
                            result += ", " + pi.ParameterType.ToString() + " " + pi.Name;
                        }
                    }                    
                }
                else
                {
                    foreach (ParameterInfo pi in parameters)
                    {
                        if (result == string.Empty)
                        {
                            // VB pairs read "ByVal a As System.Double", so every parameter is
                            // passed by value.
                            result = "ByVal " + pi.Name + " As " + pi.ParameterType.ToString();
                        }
                        else
                        {
                            result += ", ByVal " + pi.Name + " As " + pi.ParameterType.ToString();
                        }
                    } 
                }
            }
            return result;
        }

        public override string ToString()
        {
            // base.ToString() gives the full type name, so a wrapper for Sum prints
            // "Obsaro.FormulaEngine.Code.WrapperSource{ Name = Sum }".
            return base.ToString() + "{ Name = " + this.TargetMethodName + " }";
        }

        #endregion
    }
}
