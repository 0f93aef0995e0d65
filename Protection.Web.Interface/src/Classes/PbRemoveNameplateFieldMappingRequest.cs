/*
 * Request naming the field mapping to remove by its PbFieldName string.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbRemoveNameplateFieldMappingRequest : PbRequest
    {
        public string PbFieldName { get; set; }
    }
}
