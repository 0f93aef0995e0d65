/*
 * Pairs a source value with a list of choices; ChoiceList stays null unless set, since neither
 * constructor creates it.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class ContextualChoiceList
    {
        public string SourceValue;
        public List<string> ChoiceList;
       
        public ContextualChoiceList()
        { 
        }

        public ContextualChoiceList(string value)
        {
            SourceValue = value;
        }
    }
}
