/*
 * Response returning nameplate metadata as a list of NameplateMetaDataContainer entries.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetNameplateMetaDataResponse : PbResponse
    {
        public List<NameplateMetaDataContainer> NameplateMetaData { get; set; }
    }
}
