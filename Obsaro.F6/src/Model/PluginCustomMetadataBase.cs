/*
 * Gives plugins an empty default list of custom picklists, and a helper that builds picklist
 * entries for subclasses to return when they override the list.
 */
using Obsaro.Metadata;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    public class PluginCustomMetadataBase : IPluginCustomMetadata
    {
        public virtual List<Picklist> GetPluginCustomPicklists()
        {
            return new List<Picklist>();
        }

        protected Picklist CreateNewItem(string sCode, string sDisplayName, EPicklistListType eType, EPicklistApparatus eApparatus)
        {
            // Each entry built here is marked custom and locked, whatever type and apparatus the
            // caller passes.
            Picklist item = new Picklist
            {
                Code = sCode,
                Name = sDisplayName,
                IsCustom = true,
                IsLocked = true,
                Type = eType,
                Apparatus = eApparatus
            };
            return item;
        }
    }
}
