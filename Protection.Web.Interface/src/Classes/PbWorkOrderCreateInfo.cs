/*
 * Holds a work order Guid and a flag named WorkOrderExists.
 */
using System;


namespace Protection.Web.Interface.Classes
{
    public class PbWorkOrderCreateInfo
    {
        public Guid WorkOrderId { get; set; }
        public bool WorkOrderExists { get; set; }

        public PbWorkOrderCreateInfo()
        { }

    }
}
