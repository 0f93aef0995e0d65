using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine.Properties;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Stores a list of operators supported by this library.
    /// This is a singleton instance.
    /// </summary>
    public class SupportedOperators : List<string>
    {
        private static SupportedOperators m_oInstance;

        /// <summary>
        /// Entries are separated by "$$", so "-$$+$$&lt;=" yields "-", "+" and "&lt;=".
        /// </summary>
        private SupportedOperators()
        {
            string functions = Settings.Default.SupportedOperators;
            this.AddRange(functions.Split(new string[] { "$$" }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Gets a singleton instance of the 
        /// <see cref="T:Obsaro.FormulaEngine.SupportedOperators">
        /// SupportedOperators</see>.
        /// </summary>
        public static SupportedOperators Instance
        {
            get
            {
                if (m_oInstance == null)
                {
                    m_oInstance = new SupportedOperators();
                }

                return m_oInstance;
            }
        }

        /// <summary>
        /// Tells if the specified operator is supported.
        /// </summary>
        /// <param name="op">The operator.</param>
        /// <returns>true if is supported.</returns>
        public static bool IsSupported(string op)
        {
            // Lower-casing lets word operators such as "XOR" or "If" match, and leaves symbols
            // unchanged. op must not be null.
            return Instance.Contains(op.ToLower());
        }
    }
}
