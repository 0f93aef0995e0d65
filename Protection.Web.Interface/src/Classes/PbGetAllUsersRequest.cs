namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Lists users, filtered by enabled state.
    /// </summary>
    public class PbGetAllUsersRequest : PbRequest
    {
        /// <summary>
        /// whether to include disabled or enabled user.
        /// </summary>
        public UserEnabledType userEnabledType { get; set; }
    }
}
