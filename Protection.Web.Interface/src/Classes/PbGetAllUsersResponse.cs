/*
 * Response returning a list of PbUser entries in its Users property.
 */
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetAllUsersResponse : PbResponse
    {
        public List<PbUser> Users { get; set; }
    }
}
