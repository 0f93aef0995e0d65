namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the variant part of the multi-variant tab control when the the admin tab is active.
    /// </summary>
    public enum EAdminTabs
    {
          /// <summary>
          /// Values follow declaration order, so inserting a tab renumbers all tabs after it.
          /// </summary>
          Users
        , Picklists
        , Testsets
        , RetestPlanner
        , History
        , WorkOrders
        , RetestCateg
        , Firmware
        , WizardPlan
        , QuerySettings
    }
}
