/*
 * Builds one C# class of string-in, string-out delegate methods, one per formula of a compiled
 * solution whose parameters are all supported primitive or string types. It compiles that class as
 * an extra project and registers each resulting formula with the shared ShadowDomain. Each
 * generated delegate splits its argument text on Syncfusion's argument separator and converts each
 * piece through ShadowDomain.Instance.GetValueFromArg and a Parse call. It then forwards the
 * values to ShadowDomain.Instance.InvokeFormula under the original formula name and returns the
 * result as text. On compile errors, the errors are stored on the solution and nothing is
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using Obsaro.FormulaEngine.Code;
using Syncfusion.Calculate;

namespace Obsaro.FormulaEngine.Compiler
{
    internal class SyncFusionWrapperGenerator
    {
        internal SyncFusionWrapperGenerator() { }

        internal void Connect(CompiledSolution solution)
        {
            // Generate and compile the wrapper-source
            CompiledProject project = GenerateAndCompileWrapper(solution);

            // Any wrapper compile error leaves all formulas unregistered. The errors are kept in
            // WrapperErrors rather than thrown.
            if( project.CompilerErrors.Count > 0 )
            {
                solution.WrapperErrors = project.CompilerErrors;
                return;
            }

            // Connect the wrappers to Syncfusion
            List<string> formulaNames = project.GetListOfAvailableFormulas();

            ShadowDomain shadowDomain = CrossAppDomainSingleton<ShadowDomain>.Instance;

            // Each generated delegate carries the same Formula name as the formula it wraps. The
            // names enumerated here are therefore the original formula names, now bound to the
            // string-based wrappers.
            foreach( string formulaName in formulaNames )
            {
                CallableFormula method = project.FindFormula(formulaName);
                shadowDomain.AddFunction(formulaName, method);
            }
        }

        private CompiledProject GenerateAndCompileWrapper(CompiledSolution solution)
        {
            // Generate wrapper-code
            string wrapperClass = GenerateWrapperClass(solution);

            // Generate wrapper project
            Project project = new Project();
            // The wrapper project consists of this single in-memory file and has no Solution. It
            // is built into the solution's own target folder.
            FileSource fs = new FileSource();
            fs.Code = wrapperClass;
            project.FileSources.Add(fs);

            List<string> references = GetListOfReferences(solution);

            ProjectCompiler compiler = new ProjectCompiler();
            return compiler.Compile(references, solution.TargetFolder, project);
        }

        private List<string> GetListOfReferences(CompiledSolution solution)
        {
            List<string> references = new List<string>();

            // Syncfusion.Calculate and the assembly that defines Hashtable are referenced because
            // the generated code uses CalcEngine. The solution's resolved references are appended
            // after them.
            Assembly syncfusion = Assembly.GetAssembly(typeof(CalcQuickBase));
            references.Add(syncfusion.Location);

            Assembly hashtable = Assembly.GetAssembly(typeof(System.Collections.Hashtable));
            references.Add(hashtable.Location);

            references.AddRange(solution.Source.GetResolvedReferences());

            return references;
        }

        internal string GenerateWrapperClass(CompiledSolution solution)
        {
            StringBuilder wrapperClass = new StringBuilder();

            wrapperClass.AppendLine("using System;");
            wrapperClass.AppendLine("using System.Reflection;");
            wrapperClass.AppendLine("using System.Globalization;");
            wrapperClass.AppendLine("using Syncfusion.Calculate;");
            wrapperClass.AppendLine("using Obsaro.FormulaEngine;");
            wrapperClass.AppendLine("using Obsaro.FormulaEngine.Code;");
            wrapperClass.AppendLine();
            wrapperClass.AppendLine("namespace Obsaro.FormulaEngine.Compiler {");
            wrapperClass.AppendLine();
            wrapperClass.AppendLine("[Serializable]");
            wrapperClass.AppendLine("public class DynamicallyGeneratedDelegates {");
            wrapperClass.AppendLine();

            // This static constructor runs before the generated class is first used. It sets
            // CalcEngine.ParseArgumentSeparator to the first character of the current culture's
            // list separator, such as a comma for en-US, and the delegates split their arguments
            // on that same character.
            wrapperClass.AppendLine("static DynamicallyGeneratedDelegates() { CalcEngine.ParseArgumentSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator[0]; }");
            wrapperClass.AppendLine();

            // Formulas that FindFormula cannot resolve are skipped. A formula with unsupported
            // parameters contributes only an empty line, because GenerateCode returns an empty
            // string for it.
            List<string> formulaNames = solution.GetListOfAvailableFormulas();


            foreach ( string formulaName in formulaNames)
            {
                CallableFormula formula = solution.FindFormula(formulaName);

                if (formula != null)
                    wrapperClass.AppendLine(GenerateCode(formula));
            }

            wrapperClass.AppendLine("}");
            wrapperClass.AppendLine("}");

            return wrapperClass.ToString();
        }

        private static string GenerateCode(CallableFormula formula)
        {
            MethodInfo method = formula.Method;

            // A formula with any unsupported parameter type gets no delegate at all, so it is
            // never registered with Syncfusion.
            if (!AllParameterTypeAreSupported(method))
            {
                return String.Empty;
            }

            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendLine("[Formula(\"" + formula.Name + "\")]");
            // Each delegate takes the whole argument list as one string and returns a string. Its
            // name is the formula name plus Delegate, for example AddDelegate.
            stringBuilder.AppendLine("private string " + formula.Name + "Delegate ( string args ) {");
            stringBuilder.AppendLine(" string result = String.Empty;");

            ParameterInfo[] parameters = method.GetParameters();

            if (parameters.Length > 0)
            {
                // Only formulas with parameters check the argument text. A null or empty string
                // then throws ArgumentNullException.
                stringBuilder.AppendLine(" if ( String.IsNullOrEmpty( args ) == true ) {");
                stringBuilder.AppendLine("  throw new ArgumentNullException();");
                stringBuilder.AppendLine("  }");
                stringBuilder.AppendLine(" string[] arguments = args.Split( new char[] { CalcEngine.ParseArgumentSeparator } );");

                // The split count must match the parameter count exactly: 1,2,3 passed to Add(int,
                // int) throws. The message uses the method name, which can differ from the formula
                // name.
                stringBuilder.AppendLine(" if ( arguments.Length != " + parameters.Length.ToString() + " )");
                stringBuilder.AppendLine(" {");
                stringBuilder.AppendLine("  throw new ArgumentException( \"" + method.Name + "(...) missing argument(s).\" );");
                stringBuilder.AppendLine(" }");

                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType == typeof(int))
                    {
                        // Each piece is resolved through GetValueFromArg and parsed into a local
                        // named a0, a1 and so on. These Parse overloads use the current culture,
                        // and invalid text throws FormatException out of the delegate.
                        stringBuilder.AppendLine(" int a" + i .ToString() + " = int.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(double))
                    {
                        stringBuilder.AppendLine(" double a" + i + " = double.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(decimal))
                    {
                        stringBuilder.AppendLine(" decimal a" + i + " = decimal.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(string))
                    {
                        // String arguments are resolved the same way and then stripped of every
                        // double quote character, so a quoted abc arrives as abc.
                        stringBuilder.AppendLine(" string a" + i + " = ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ).Replace( \"\\\"\", \"\") ;");
                    }
                    else if (parameters[i].ParameterType == typeof(float))
                    {
                        stringBuilder.AppendLine(" float a" + i + " = float.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(long))
                    {
                        stringBuilder.AppendLine(" long a" + i + " = long.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(short))
                    {
                        stringBuilder.AppendLine(" short a" + i + " = short.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(byte))
                    {
                        stringBuilder.AppendLine(" byte a" + i + " = byte.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(sbyte))
                    {
                        stringBuilder.AppendLine(" sbyte a" + i + " = sbyte.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(UInt16))
                    {
                        stringBuilder.AppendLine(" ushort a" + i + " = ushort.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(UInt32))
                    {
                        stringBuilder.AppendLine(" uint a" + i + " = uint.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(UInt64))
                    {
                        stringBuilder.AppendLine(" ulong a" + i + " = ulong.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else if (parameters[i].ParameterType == typeof(Boolean))
                    {
                        stringBuilder.AppendLine(" bool a" + i + " = bool.Parse( ShadowDomain.Instance.GetValueFromArg( arguments[" + i + "] ) );");
                    }
                    else // As a fallback - pass on the raw argument text
                    {
                        stringBuilder.AppendLine(" string a" + i + " = arguments[" + i + "].ToString();");
                    }
                }

                // The parsed locals are boxed into an object array in declaration order, matching
                // the method's parameter order.
                stringBuilder.AppendLine(" object[] parameters = new object[" + parameters.Length + "];");

                for (int i = 0; i < parameters.Length; i++)
                {
                    stringBuilder.AppendLine(" parameters[" + i + "] = a" + i + ";");
                }

                if (method.ReturnType != typeof(void))
                {
                    // The return type is written by its short Name, such as Int32, so it resolves
                    // only through the usings written by GenerateWrapperClass. The cast unboxes
                    // the object returned by InvokeFormula.
                    stringBuilder.Append(" " + method.ReturnType.Name + " temp = (" + method.ReturnType.Name + ") ");
                }

                stringBuilder.AppendLine(" ShadowDomain.Instance.InvokeFormula(\"" + formula.Name + "\", parameters );");

                if (method.ReturnType != typeof(void))
                {
                    // For void methods, result stays String.Empty, so the delegate returns an
                    // empty string.
                    stringBuilder.AppendLine(" result = temp.ToString();");
                }
            }
            else
            {
                // Parameterless formulas skip all argument checks, so any argument text is
                // ignored. InvokeFormula then receives null rather than an empty array.
                stringBuilder.Append(" ");

                if (method.ReturnType != typeof(void))
                {
                    stringBuilder.Append(method.ReturnType.Name + " temp = (" + method.ReturnType.Name + ")");
                }

                stringBuilder.AppendLine(" ShadowDomain.Instance.InvokeFormula(\"" + formula.Name + "\", null );");

                if (method.ReturnType != typeof(void))
                {
                    stringBuilder.AppendLine(" result = temp.ToString();");
                }
            }

            stringBuilder.AppendLine(" return result;");
            stringBuilder.AppendLine("}");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Allows exactly the thirteen types that GenerateCode parses explicitly. A method with no
        /// parameters passes, and the first unsupported parameter makes the method return false.
        /// </summary>
        private static bool AllParameterTypeAreSupported(MethodInfo method)
        {
            ParameterInfo[] info = method.GetParameters();

            for( int i = 0; i < info.Length; i++ )
            {
                if(
                    info[i].ParameterType != typeof(Int32) &&
                    info[i].ParameterType != typeof(Double) &&
                    info[i].ParameterType != typeof(Decimal) &&
                    info[i].ParameterType != typeof(String) &&
                    info[i].ParameterType != typeof(float) &&
                    info[i].ParameterType != typeof(Int64) &&
                    info[i].ParameterType != typeof(Int16) &&
                    info[i].ParameterType != typeof(Byte) &&
                    info[i].ParameterType != typeof(sbyte) &&
                    info[i].ParameterType != typeof(UInt16) &&
                    info[i].ParameterType != typeof(UInt32) &&
                    info[i].ParameterType != typeof(UInt64) &&
                    info[i].ParameterType != typeof(bool)
                )
                {
                    return false;
                }
            }

            return true;
        }
    }
}
