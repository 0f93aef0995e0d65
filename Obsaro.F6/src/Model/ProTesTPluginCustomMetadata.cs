/*
 * Plugin metadata whose custom picklist override returns the base result unchanged, an empty list.
 */
using Obsaro.Metadata;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    public class ProTesTPluginCustomMetadata : PluginCustomMetadataBase
    {
        public override List<Picklist> GetPluginCustomPicklists()
        {
            return base.GetPluginCustomPicklists();
        }
    }
}
