// Service reference client written from the client's calls: the proxy over the endpoint named in the configuration.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Obsaro.PSLib.ProtectionWeb.Authentication
{
    public class AuthenticationServiceClient : ClientBase<IAuthenticationService>, IAuthenticationService
    {
        public AuthenticationServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public AuthenticationServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AuthenticationServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public GetKeyResponse GetKey(string company, string userName)
        {
            return Channel.GetKey(company, userName);
        }

        public AuthenticateResponse Authenticate(string company, string userName, byte[] password, bool isWindowsLogin, string minServerVersion, string expectedServerVersion)
        {
            return Channel.Authenticate(company, userName, password, isWindowsLogin, minServerVersion, expectedServerVersion);
        }

        public void Disconnect(byte[] sessionToken)
        {
            Channel.Disconnect(sessionToken);
        }

        public bool CheckConnection(byte[] sessionToken)
        {
            return Channel.CheckConnection(sessionToken);
        }
    }
}
