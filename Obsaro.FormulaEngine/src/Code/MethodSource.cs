/*
 * Holds the description of one generated method (name, parameters, return type, body text,
 * imports, and whether it is tagged as a formula or entry point) and turns it into a complete
 * source unit in its owning project's language. ToSource assembles the text in a fixed order from
 * private helpers. Each helper branches on Project.Language: the CSharp value produces C# syntax
 * and any other value produces Visual Basic syntax. The Project back-reference must be assigned
 * before ToSource runs, and Project does this for all of its method sources just before generating
 * code. Types are kept as System.Type for code generation and mirrored as strings for XML
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Obsaro.FormulaEngine.Code
{
    /// <summary>
    /// Defines a method-based source (e.g. a method, function or formula)
    /// </summary>
    [Serializable]
    public class MethodSource
    {
        #region Private Fields

        /// <summary>
        /// Back-reference to the owning project. Every helper reads it to pick the output language.
        /// </summary>
        private Project m_oProject;
        private bool m_bIsFormula;
        private bool m_bIsEntryPoint;
        private List<string> m_sUsings;
        private string m_sMethodName;
        private List<Parameter> m_cParameters;
        private Type m_oReturnType;
        private string m_sCode;

        #endregion // Private Fields




        #region Public Properties

        /// <summary>
        /// Because this property is internal, XmlSerializer does not write it. A deserialized
        /// MethodSource therefore has no Project until one is assigned again.
        /// </summary>
        internal Project Project
        {
            get { return m_oProject; }
            set { m_oProject = value; }
        }
        /// <summary>
        /// Indicates if this MethodSource is to be exposed as a Formula.
        /// </summary>
        public bool IsFormula
        {
            get { return m_bIsFormula; }
            set { m_bIsFormula = value; }
        }

        /// <summary>
        /// Indicates if this MethodSource is to be exposed as an Entry Point.
        /// </summary>
        public bool IsEntryPoint
        {
            get { return m_bIsEntryPoint; }
            set { m_bIsEntryPoint = value; }
        }

        /// <summary>
        /// Gets a list of Uses for this Method Source.
        /// </summary>
        public List<String> Usings
        {
            get
            {
                // The list is created lazily, so the getter never returns null, even after null
                // was assigned through the setter. Callers can add namespaces to the returned list
                // directly.
                if ( m_sUsings == null )
                {
                    m_sUsings = new List<String>();
                }
                return m_sUsings;
            }
            set { m_sUsings = value; }
        }

        /// <summary>
        /// Gets the name of the method originating from this Method Source.
        /// </summary>
        public String MethodName
        {
            get { return m_sMethodName; }
            set { m_sMethodName = value; }
        }

        /// <summary>
        /// Gets a list of parameters for this Method Source.
        /// </summary>
        public List<Parameter> Parameters
        {
            get
            {
                // Created lazily like Usings, so reading never yields null. The returned list is
                // the same one GetParameters iterates.
                if ( m_cParameters == null )
                {
                    m_cParameters = new List<Parameter>();
                }
                return m_cParameters;
            }
            set { m_cParameters = value; }
        }

        /// <summary>
        /// Gets the return type of the method originating from this Method Source.
        /// </summary>
        [XmlIgnore]
        public System.Type ReturnType
        {
            get { return m_oReturnType; }
            set { m_oReturnType = value; }
        }

        /// <summary>
        /// String mirror of ReturnType, which the serializer ignores. The getter reads FullName, so
        /// ReturnType must be set first. The setter resolves the name with Type.GetType, turning
        /// System.Int32 back into typeof(int).
        /// </summary>
        public String ReturnTypeString
        {
            get { return this.ReturnType.FullName; }
            set { this.ReturnType = System.Type.GetType(value); }
        }

        /// <summary>
        /// Gets the actual code representation from this Method Source.
        /// The Code is a string correspoing to the method body-code.
        /// </summary>
        public String Code
        {
            get { return m_sCode; }
            set { m_sCode = value; }
        }

        #endregion // Public Properties

        #region Public



        /// <summary>
        /// Returns the code for this MethodSource.
        /// </summary>
        /// <returns>The actual source code for this MethodSource.</returns>
        public string ToSource()
        {
            // Both checks protect the helpers below: every helper dereferences Project.Language,
            // and the name is written into the method header and the attributes.
            if (this.Project == null)
            {
                throw new InvalidOperationException("Cannot convert MethodSource to code if object is not part of a Project.");
            }

            if (String.IsNullOrEmpty(this.MethodName))
            {
                throw new InvalidOperationException("Cannot convert MethodSource to code without a name.");
            }

            // The pieces are emitted in this order: imports, class header, attributes, method
            // header, body, method end, class end. Attributes must sit directly above the method
            // header. For a C# formula Add(int a, int b) returning int, the output is the import
            // lines, then public class ObsaroGenerated_ followed by 32 hex digits and {, then
            // [Formula("Add")], then public System.Int32 Add( System.Int32 a, System.Int32 b ) {,
            // the body, } and }.
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(this.GetUsings());
            builder.AppendLine(this.OpenClass());
            builder.AppendLine(this.GetAttributes());
            builder.AppendLine(this.OpenMethod());
            // Code is inserted verbatim as the method body, so it must already be valid statements
            // in the project's language.
            builder.AppendLine(this.Code);
            builder.AppendLine(this.CloseMethod());
            builder.AppendLine(this.CloseClass());

            return builder.ToString();
        }

        #endregion

        #region Private Subroutines

        private string GetAttributes()
        {
            // Each attribute line carries its own newline, so with both flags set the two
            // attributes stack on separate lines. With neither flag set the result is empty, and
            // ToSource writes a blank line in its place.
            String result = String.Empty;

            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                if (this.IsFormula)
                {

                    // The short name Formula resolves to FormulaAttribute through the
                    // Obsaro.FormulaEngine.Code import that GetUsings always writes. The
                    // attribute's name argument equals MethodName.
                    result = result + "[Formula(\"" + this.MethodName + "\")]" + Environment.NewLine;
                }

                if (this.IsEntryPoint)
                {
                    result = result + "[EntryPoint(\"" + this.MethodName + "\")]" + Environment.NewLine;
                }
            }
            else
            {
                if (this.IsFormula)
                {
                    // The trailing space and underscore form a Visual Basic line continuation,
                    // which joins the attribute to the Function line that follows.
                    result = result + "<Formula(\"" + this.MethodName + "\")> _" + Environment.NewLine;
                }

                if (this.IsEntryPoint)
                {
                    result = result + "<EntryPoint(\"" + this.MethodName + "\")> _" + Environment.NewLine;
                }
            }

            return result;
        }

        private string GetUsings()
        {
            StringBuilder result = new StringBuilder();

            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                // This import is always written first so the generated attribute names resolve.
                // Each entry in Usings is then written as a namespace without any validation.
                result.AppendLine("using Obsaro.FormulaEngine.Code;");

                foreach (string ns in this.Usings)
                {
                    result.Append("using ");
                    result.Append(ns);
                    result.AppendLine(";");
                }
            }
            else
            {
                result.AppendLine("Imports Obsaro.FormulaEngine.Code");

                foreach (String ns in this.Usings)
                {
                    result.Append("Imports ");
                    // Visual Basic imports take no semicolon, so each name is followed only by a
                    // line break.
                    result.AppendLine(ns);
                }
            }

            return result.ToString();
        }

        private string OpenClass()
        {
            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                // A fresh GUID suffix is drawn on every call, so each ToSource call yields a
                // distinct class name and method sources compiled together never clash. CloseClass
                // needs no name in either language, so the suffix is not stored.
                return String.Format("public class ObsaroGenerated_{0} {{", this.GetUniqueClassName(String.Empty));
            }
            else
            {
                return String.Format("Public Class ObsaroGenerated_{0}", this.GetUniqueClassName(String.Empty));
            }
        }

        private string GetUniqueClassName(String prefix)
        {
            Guid newGuid = Guid.NewGuid();
            // Guid.ToString() without a format string gives the hyphenated form. Removing the
            // hyphens leaves 32 hexadecimal digits, and the brace removals change nothing for that
            // form.
            string suffix = newGuid.ToString().Replace("{", "").Replace("}", "").Replace("-", "");
            return prefix + suffix;
        }

        private string CloseClass()
        {
            if (this.Project.Language == EProjectLanguage.CSharp)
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
            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                // Closes what OpenMethod opened. The Visual Basic branch always writes End
                // Function because OpenMethod always writes a Function header in that language.
                return "}";
            }
            else
            {
                return "End Function";
            }
        }

        private string OpenMethod()
        {
            string methodCode = String.Empty;

            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                string methodHeader = "public {0} {1}( {2} ) {{";

                // typeof(void).ToString() prints System.Void, which C# does not accept as a return
                // type, so void is written as the keyword instead.
                if (this.ReturnType == typeof(void))
                {
                    methodCode = String.Format(methodHeader, "void", this.MethodName, this.GetParameters());
                }
                else
                {
                    // Type.ToString gives the namespace-qualified name, such as System.Int32, so
                    // no extra import is needed. ReturnType must not be null here.
                    methodCode = String.Format(methodHeader, this.ReturnType.ToString(), this.MethodName, this.GetParameters());
                }
            }
            else
            {
                // Visual Basic places the return type after the parameter list with As. No opening
                // brace is needed because CloseMethod writes End Function.
                methodCode = String.Format("Public Function {0} ( {1} ) As {2} ", this.MethodName, this.GetParameters(), this.ReturnType.ToString());
            }

            return methodCode;
        }

        private string GetParameters()
        {
            // An empty result marks the first parameter, so only later parameters get a leading
            // comma. With no parameters the list stays empty, giving a header such as Add(  ).
            string result = String.Empty;

            if (this.Project.Language == EProjectLanguage.CSharp)
            {
                foreach (MethodSource.Parameter param in this.Parameters)
                {
                    if (result == String.Empty)
                    {
                        // The C# form is Type name. Two int parameters a and b give System.Int32
                        // a, System.Int32 b.
                        result = param.ParameterType.ToString() + " " + param.Name;
                    }
                    else
                    {
                        result = result + ", " + param.ParameterType.ToString() + " " + param.Name;
                    }
                }
            }
            else
            {
                foreach (MethodSource.Parameter param in this.Parameters)
                {
                    if (result == String.Empty)
                    {
                        // The Visual Basic form is ByVal name As Type, for example ByVal a As
                        // System.Int32, ByVal b As System.Int32.
                        result = "ByVal " + param.Name + " As " + param.ParameterType.ToString();
                    }
                    else
                    {
                        result = result + ", ByVal " + param.Name + " As " + param.ParameterType.ToString();
                    }
                }
            }
            return result;
        }

        /// <seealso cref="System.Object.ToString" />
        public override string ToString()
        {
            // base.ToString returns the full type name, giving for example
            // Obsaro.FormulaEngine.Code.MethodSource{ Name = Add }.
            return base.ToString() + "{ Name = " + this.MethodName + " }";
        }
        #endregion

        #region Functions & Subroutines


        /// <summary>
        /// Creates a new instance of MethodSource.
        /// </summary>
        public MethodSource()
        {
        }

        #endregion // Functions & Subroutines




        #region Private Fields

        /// <summary>
        /// Defines a method parameter.
        /// </summary>
        [Serializable]
        public class Parameter
        {
            private String m_sName;
            private System.Type m_oParameterType;

            /// <summary>
            /// Creates a new instance of the Parameter class.
            /// </summary>
            public Parameter()
            {
            }

            /// <summary>
            /// Creates a new instance of the Parameter class.
            /// </summary>
            /// <param name="name">Name of the parameter.</param>
            /// <param name="type">Type of the parameter.</param>
            public Parameter(String name, System.Type type)
            {
                this.Name = name;
                this.ParameterType = type;
            }

            /// <summary>
            /// Gets or sets the name of a parameter.
            /// </summary>
            public String Name
            {
                get { return m_sName; }
                set { m_sName = value; }
            }

            /// <summary>
            /// XmlSerializer cannot write System.Type, so ParameterType is skipped and
            /// ParameterTypeString carries the type instead.
            /// </summary>
            [XmlIgnore]
            public System.Type ParameterType
            {
                get { return m_oParameterType; }
                set { m_oParameterType = value; }
            }

            public String ParameterTypeString
            {
                get
                {
                    // ParameterType must be set before this getter runs. The setter resolves the
                    // name back through Type.GetType.
                    return this.ParameterType.FullName;
                }
                set
                {
                    this.ParameterType = Type.GetType(value);
                }
            }
        }
        #endregion // Private Fields


    }
}
