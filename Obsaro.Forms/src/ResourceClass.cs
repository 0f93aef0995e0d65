/*
 * Builds one resource manager over the assembly's form string table and sets the calling thread's
 * UI culture, which later GetString calls without a culture argument use for lookups.
 */
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;

namespace Obsaro.Forms
{
    public class ResourceClass
    {
        public ResourceManager m_ResourceManager;
        private CultureInfo culInfo = null;
        private readonly string BLANK = "";
        private readonly string BASE_NAME = "Obsaro.Forms.PowerSystemModelFormStrings";
        private readonly string DEFAULT = "en-US";

        #region "Constructor" "ResourceClass".

        public ResourceClass(string selectedLanguage)
		{
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(BLANK,false);
            m_ResourceManager = new ResourceManager(BASE_NAME, Assembly.GetExecutingAssembly());
            
            try
            {
                // The culture is set for the whole thread, so it also affects every form built on
                // that thread afterwards.
                culInfo = new System.Globalization.CultureInfo(selectedLanguage, false);
                System.Threading.Thread.CurrentThread.CurrentUICulture = culInfo;
            }
            catch
            {
                // A name CultureInfo rejects, such as null or an unknown tag, lands here and the
                // thread falls back to en-US.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(DEFAULT, false);
            }
        }
        #endregion
    }
}
