// Service reference contract written from the client's calls: the operations of the service.
using System;
using System.ServiceModel;

namespace Obsaro.PSLib.ProtectionWeb.Authentication
{
    [ServiceContract(ConfigurationName = "ProtectionWeb.Authentication.IAuthenticationService")]
    public interface IAuthenticationService
    {
        [OperationContract]
        GetKeyResponse GetKey(string company, string userName);

        [OperationContract]
        AuthenticateResponse Authenticate(string company, string userName, byte[] password, bool isWindowsLogin, string minServerVersion, string expectedServerVersion);

        [OperationContract]
        void Disconnect(byte[] sessionToken);

        [OperationContract]
        bool CheckConnection(byte[] sessionToken);
    }
}
