namespace Obsaro.F6.UI
{
    /// <summary>
    /// The edit hints the test plan wizard tells its cases apart by.
    /// </summary>
    public static class ProtestEditHint
    {
        /// <summary>
        /// The wizard builds a plan of its own, added before the relay's other plans.
        /// </summary>
        public const EEditHint AtFirstURTPlan = EEditHint.AddTestPlanBuilderPlan;
    }
}
