namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Creates a user account.
    /// </summary>
    public class PbCreateUserRequest : PbRequest
    {
        /// <summary>
        /// Details of the new user.
        /// </summary>
        public PbUser User { get; set; }

        /// <summary>
        /// User passwords are validated and hashed on the server
        /// </summary>
        public string Password { get; set; }
    }
}
