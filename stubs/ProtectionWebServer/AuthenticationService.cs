// Stand-in for the ProtectionWeb server's AuthenticationService: hands out its public key, checks the
// RSA-encrypted password against the users it holds and opens sessions.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using Obsaro.F6.IO;
using Obsaro.PSLib.ProtectionWeb.Authentication;
using Obsaro.Util;

namespace ProtectionWebServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AuthenticationService : IAuthenticationService
    {
        public const string SERVER_VERSION = "4.2.0.0001";
        private readonly PWebStore m_oStore;
        private readonly SessionTable m_oSessions;

        public AuthenticationService(PWebStore oStore, SessionTable oSessions)
        {
            m_oStore = oStore;
            m_oSessions = oSessions;
        }

        public GetKeyResponse GetKey(string company, string userName)
        {
            using (var oRsa = new RSACryptoServiceProvider())
            {
                oRsa.FromXmlString(m_oStore.Data.RsaKeyXml);
                return new GetKeyResponse { Success = true, PublicKey = oRsa.ToXmlString(false) };
            }
        }

        public AuthenticateResponse Authenticate(string company, string userName, byte[] password, bool isWindowsLogin, string minServerVersion, string expectedServerVersion)
        {
            var oResponse = new AuthenticateResponse { ServerCurrentVersion = SERVER_VERSION, ServerBackwardCompatibilityVersion = SERVER_VERSION };
            UserRecord oUser;
            lock (m_oStore.Lock)
            {
                oUser = m_oStore.Data.Users.FirstOrDefault(o => String.Equals(o.Name, userName, StringComparison.OrdinalIgnoreCase));
            }

            string sPassword = null;
            try
            {
                using (var oRsa = new RSACryptoServiceProvider())
                {
                    oRsa.FromXmlString(m_oStore.Data.RsaKeyXml);
                    sPassword = Encoding.UTF8.GetString(oRsa.Decrypt(password, false));
                }
            }
            catch (CryptographicException)
            {
            }

            if (oUser == null || isWindowsLogin || sPassword == null || HashHelper.GetHashAsString(sPassword) != oUser.PasswordHash)
            {
                oResponse.ErrorNumber = (int)EProtectionWebError.IncorrectUserOrPassword;
                return oResponse;
            }

            oResponse.Success = true;
            oResponse.SessionToken = m_oSessions.Open(oUser.Id);
            oResponse.UserId = oUser.Id;
            oResponse.UserTypeCode = oUser.UserTypeCode;
            lock (m_oStore.Lock)
            {
                oResponse.HasAnyDbPermission = m_oStore.Data.Permissions.Any(o => o.UserId == oUser.Id);
            }
            return oResponse;
        }

        public void Disconnect(byte[] sessionToken)
        {
            m_oSessions.Close(sessionToken);
        }

        public bool CheckConnection(byte[] sessionToken)
        {
            return m_oSessions.UserOf(sessionToken, Guid.Empty) != null;
        }
    }
}
