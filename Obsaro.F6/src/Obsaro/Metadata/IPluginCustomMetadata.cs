/*
 * Declares one contract by which a plugin supplies its own picklists.
 */
using System.Collections.Generic;

namespace Obsaro.Metadata
{
    public interface IPluginCustomMetadata
    {
        List<Picklist> GetPluginCustomPicklists();
    }
}
