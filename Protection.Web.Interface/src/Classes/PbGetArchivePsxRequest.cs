/*
 * Request selecting one archived device version by its Guid DeviceVersionId.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbGetArchivePsxRequest : PbRequest
    {
        public Guid DeviceVersionId { get; set; }
    }
}
