using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Obsaro.PSLib.LocalizedStrings
{
    /// <summary>
    /// Looks strings up in the LocalizedStrings.SR.srt table of one assembly; the generic forms
    /// hand back a formatter that fills the text's placeholders with its arguments.
    /// </summary>
    internal class LocalizedStringLookup
    {
        private ResourceManager m_oResourceManager;

        public LocalizedStringLookup(Assembly oAssembly)
        {
            foreach (string sName in oAssembly.GetManifestResourceNames())
            {
                if (sName.EndsWith(".LocalizedStrings.SR.srt.resources"))
                {
                    m_oResourceManager = new ResourceManager(sName.Substring(0, sName.Length - ".resources".Length), oAssembly);
                    break;
                }
            }
        }

        public string GetString(string sKey)
        {
            return (m_oResourceManager == null) ? null : m_oResourceManager.GetString(sKey, CultureInfo.CurrentUICulture);
        }

        public string GetString(string sKey, params object[] aoArgs)
        {
            return string.Format(GetString(sKey), aoArgs);
        }

        public Func<T1, TResult> GetString<T1, TResult>(string sKey)
        {
            return (a1) => (TResult)(object)GetString(sKey, a1);
        }

        public Func<T1, T2, TResult> GetString<T1, T2, TResult>(string sKey)
        {
            return (a1, a2) => (TResult)(object)GetString(sKey, a1, a2);
        }
    }
}
