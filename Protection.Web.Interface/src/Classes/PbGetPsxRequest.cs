/*
 * Request selecting content by device RLID and version Guid, together with lists of test plan,
 * test, test condition and test result Guids. Each list is null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class PbGetPsxRequest : PbRequest
    {
        /// <summary>
        /// The device id, for nameplates only
        /// </summary>
        public decimal RLID { get; set; }
        public Guid PbVersionId { get; set; }
        public List<Guid> TestPlanIds { get; set; }
        public List<Guid> TestIds { get; set; }
        public List<Guid> TestConditionIds { get; set; }
        public List<Guid> TestResultIds { get; set; }
    }
}
