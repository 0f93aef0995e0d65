namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of DC button styles we can display
    /// </summary>
    public enum EButtonHint
    {
        /// <summary>
        /// Values follow declaration order, so new hints go at the end to keep existing numeric
        /// values stable.
        /// </summary>
        New,
        Edit,
        EditPlans,
        EditTests,
        OpenPlan,
        OpenTest,
        Save,
        Close,
        SaveRelay,
        SavePlan,
        Run,
        Compile,
        ControlPanel,
        Tools,
        RunResume,
        ElectricianNew,
        ElectricianResume,
        PrevTravelerWork
    }
}
