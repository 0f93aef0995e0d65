// Stand-in for the ProtectionWeb server: the service hosts, at the addresses the client's MakeAddress builds
// (URL/Obsaro.ProtectionWeb.Service.<Service>.svc/<endpoint name>), over the bindings of the suite's configuration.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Obsaro.PSLib.ProtectionWeb.Authentication;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;
using Obsaro.PSLib.ProtectionWeb.Device;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.ProtectionWeb.Notification;

namespace ProtectionWebServer
{
    public class PWebServer : IDisposable
    {
        private readonly List<ServiceHost> m_cHosts = new List<ServiceHost>();
        private readonly PWebStore m_oStore;

        public PWebServer(PWebStore oStore, int iPort)
        {
            m_oStore = oStore;
            BaseUrl = String.Format("http://127.0.0.1:{0}/pweb", iPort);
        }

        public string BaseUrl { get; private set; }

        public static Binding MakeServiceBinding()
        {
            var oBinding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
            oBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            oBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return oBinding;
        }

        // As the suite's configuration makes it (text, see there).
        public static Binding MakeCompressBinding()
        {
            var oEncoding = new TextMessageEncodingBindingElement();
            oEncoding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            oEncoding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return new CustomBinding(oEncoding, new HttpTransportBindingElement { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue });
        }

        public void Open()
        {
            var oSessions = new SessionTable(m_oStore);
            Add(new AuthenticationService(m_oStore, oSessions), "AuthenticationService", typeof(IAuthenticationService), false);
            Add(new DeviceService(m_oStore, oSessions), "DeviceService", typeof(IDeviceService), false);
            Add(new NavigationService(m_oStore, oSessions), "NavigationService", typeof(INavigationService), true);
            Add(new NotificationService(m_oStore, oSessions), "NotificationService", typeof(INotificationService), false);

            var oWorkOrders = new ServiceHost(new WorkOrderService(m_oStore), new Uri(BaseUrl + "/Obsaro.ProtectionWeb.Service.BELRAVELService.svc"));
            oWorkOrders.AddServiceEndpoint(typeof(ISCEService), MakeServiceBinding(), "");
            m_cHosts.Add(oWorkOrders);

            foreach (var oHost in m_cHosts)
            {
                // Mono's default throttle stops taking requests after a few channels.
                oHost.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentCalls = 1000, MaxConcurrentSessions = 100000, MaxConcurrentInstances = 100000 });
                oHost.Open();
            }
        }

        private void Add(object oService, string sName, Type oContract, bool bCompressed)
        {
            var oHost = new ServiceHost(oService, new Uri(BaseUrl + "/Obsaro.ProtectionWeb.Service." + sName + ".svc"));
            oHost.AddServiceEndpoint(oContract, MakeServiceBinding(), "ServiceBinding");
            if (bCompressed)
            {
                oHost.AddServiceEndpoint(oContract, MakeCompressBinding(), "compressBinding");
            }
            m_cHosts.Add(oHost);
        }

        public void Dispose()
        {
            foreach (var oHost in m_cHosts)
            {
                try
                {
                    oHost.Close();
                }
                catch (Exception)
                {
                    oHost.Abort();
                }
            }
            m_cHosts.Clear();
        }
    }
}
