/*
 * Creates a resource manager for the application's string table and, as a side effect, sets the
 * calling thread's UI culture to the requested language, which later GetString calls without a
 * culture argument use.
 */
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace PowerSystemModelExample
{
    /// <summary>
    /// This class is to load resource accroding to 
    /// language selected.
    /// </summary>
    public class ResourceClass
    {       
        public  ResourceManager m_ResourceManager;
        private readonly string BLANK = "";
        private readonly string BASE_NAME = 
            "PowerSystemModelExample.PowerSystemModelStrings";
        private readonly string DEFAULT = "en-US";
         
        public ResourceClass(string selectedLanguage)
        {
            // The culture is first reset to invariant; a null name, or one that CultureInfo
            // rejects, falls into the catch, which sets en-US instead.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(BLANK, false);
            m_ResourceManager = new ResourceManager(BASE_NAME, Assembly.GetExecutingAssembly());
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(selectedLanguage);
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(DEFAULT, false);
            }            
        }        
    }

}
