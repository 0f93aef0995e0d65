/*
 * Login message shapes. LoginRequest wraps an action string and a Credentials object. Credentials
 * holds either a username, password and company, or Windows identity fields when isWindowsLogin is
 * set. LoginResponse returns result, message and redirect strings.
 */
namespace Protection.Web.Interface.Classes
{
    public class LoginRequest
    {
        public string action;
        public Credentials credentials;
    }

    public class Credentials
    {
        public string username;
        public string password;
        public string company;

        // Windows authentication
        public bool isWindowsLogin = false;
        public string windowsIdentityName;
        public string windowsAuthenticationType;
        public string windowsIdentitySID;
        public bool windowsIdentityAuthenticated;
    }

    public class LoginResponse
    {
        public string Result;
        public string Message;
        public string Redirect;
    }
}
