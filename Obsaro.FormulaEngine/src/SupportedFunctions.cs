using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine.Compiler;
using Obsaro.FormulaEngine.Properties;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Stores a list of functions supported by this library.
    /// This is a singleton instance.
    /// </summary>
    public class SupportedFunctions : List<string>
    {
        private static SupportedFunctions m_oInstance;

        /// <summary>
        /// This is built from the SupportedFunctions setting, split on ';' with empty entries
        /// dropped, so a trailing ';' adds nothing.
        /// </summary>
        private SupportedFunctions()
        {
            string functions = Settings.Default.SupportedFunctions;
            this.AddRange(functions.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Gets a singleton instance of the 
        /// <see cref="T:Obsaro.FormulaEngine.SupportedFunctions">
        /// SupportedFunctions</see>.
        /// </summary>
        public static SupportedFunctions Instance
        {
            get
            {
                // The list is created on first access and then reused, so it holds the setting as
                // it was read at that time.
                if (m_oInstance == null)
                {
                    m_oInstance = new SupportedFunctions();
                }

                return m_oInstance;
            }
        }

        /// <summary>
        /// Tells if the specified function is supported.
        /// </summary>
        /// <param name="function">Name of the function.</param>
        /// <returns>true if is supported.</returns>
        public static bool IsSupported(string function)
        {
            // Built-in names are always matched in upper case, whatever IsCaseSensitive says. The
            // setting only affects formulas known to the ShadowDomain. function must not be null.
            bool result = Instance.Contains(function.ToUpper());
            if (!result)
            {
                // The ShadowDomain lookup runs only when the built-in list has no match, and
                // always under LockHelper.LockObject.
                lock (LockHelper.LockObject)
                {
                    if (Settings.Default.IsCaseSensitive)
                    {
                        result = CrossAppDomainSingleton<ShadowDomain>.Instance.GetListOfAvailableFormulas().Contains(function);
                    }
                    else
                    {
                        // case insensitive comparison
                        List<string> formulas = CrossAppDomainSingleton<ShadowDomain>.Instance.GetListOfAvailableFormulas();
                        List<string> upperCaseFormulas = new List<string>();
                        // Every known formula name is upper-cased on each call, so "myFormula"
                        // matches "MYFORMULA".
                        formulas.ForEach(s => upperCaseFormulas.Add(s.ToUpper()));
                        result = upperCaseFormulas.Contains(function.ToUpper());
                    }
                }
            }

            return result;
        }
    }
}
