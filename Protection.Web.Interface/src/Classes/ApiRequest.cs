/*
 * Pairs a request type name with the request body, held as a plain string in JsonRequest.
 */
namespace Protection.Web.Interface.Classes
{
    public class ApiRequest
    {
        public string RequestTypeName { get; set; }
        public string JsonRequest { get; set; }
    }
}
