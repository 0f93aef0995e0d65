/*
 * Retest intervals in months (planning, warning, compliance) for one regulatory category code,
 * with a display name.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbRetestIntervalInfo
    {
        public string RegulatoryCategoryCode { get; set; }
        public int PlanningIntervalMonths { get; set; }
        public int WarningIntervalMonths { get; set; }
        public int ComplianceIntervalMonths { get; set; }
        public string Name { get; set; }
    }
}
