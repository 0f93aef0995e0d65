/*
 * Exercises the ProtectionWeb client proxies against a local server process. For each test, the
 * constructor seeds a temporary store with one user and starts ProtectionWebServer.exe under mono
 * on a free loopback port. It then reads the base URL from the server's first output line. SignIn
 * fetches a public key and sends the password encrypted with it, and the navigation and device
 * services are reached at addresses that MakeAddress builds from that URL. Dispose closes the
 * server's standard input, kills the server if it has not exited within 10000 ms, then disposes
 * the preferences scope and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.PSLib.ProtectionWeb.Authentication;
using Obsaro.PSLib.ProtectionWeb.Device;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.Tests.F6Model;
using Obsaro.Util;
using ProtectionWebServer;
using Xunit;

namespace Obsaro.Tests.ProtectionWeb
{
    /// <summary>
    /// The ProtectionWeb service references against the server stand-in, started as a program on
    /// 127.0.0.1; addresses made as the services helper's MakeAddress makes them from the URL preference,
    /// over the endpoints of the suite's configuration.
    /// </summary>
    public class ProtectionWebServerTests : IDisposable
    {
        /// <summary>
        /// The company name sent with every key request and sign-in.
        /// </summary>
        private const string COMPANY = "ObsaroEngineering";
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, store and
        /// server process.
        /// </summary>
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "PWebServerTests_" + Guid.NewGuid().ToString("N"));
        private readonly Process m_oServer;
        private readonly string m_sUrl;

        public ProtectionWebServerTests()
        {
            Directory.CreateDirectory(m_sFolder);
            // The user is written to the on-disk store before the server is started on it.
            new PWebStore(Path.Combine(m_sFolder, "store")).AddUser("tech@example.com", "Relay#42", true);

            // Port 0 lets the OS pick a free loopback port; the listener is stopped at once and
            // only the number is passed on, so the port is free only until another process binds
            // it.
            var oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            int iPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();

            string sExe = Path.Combine(Path.GetDirectoryName(typeof(PWebStore).Assembly.Location), "ProtectionWebServer.exe");
            // Arguments are the quoted exe path, the port and the quoted store path; standard
            // output is redirected for the ready line, and standard input so that Dispose can
            // close it.
            m_oServer = Process.Start(new ProcessStartInfo("mono", String.Format("\"{0}\" {1} \"{2}\"", sExe, iPort, Path.Combine(m_sFolder, "store")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // ReadLine blocks until the server prints its first line; the URL is the text after
            // that line's last space.
            string sLine = m_oServer.StandardOutput.ReadLine();
            Assert.StartsWith("ProtectionWeb stand-in listening on", sLine);
            m_sUrl = sLine.Substring(sLine.LastIndexOf(' ') + 1);
        }

        public void Dispose()
        {
            // If the process has not exited within 10000 ms it is killed, so Dispose returns
            // either way.
            m_oServer.StandardInput.Close();
            if (!m_oServer.WaitForExit(10000))
            {
                m_oServer.Kill();
            }
            m_oPreferences.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        /// <summary>
        /// For example, "AuthenticationService" with the default endpoint gives
        /// {url}/Obsaro.ProtectionWeb.Service.AuthenticationService.svc/ServiceBinding.
        /// </summary>
        private EndpointAddress MakeAddress(string sService, string sEndpoint = "ServiceBinding")
        {
            return new EndpointAddress(String.Format("{0}/Obsaro.ProtectionWeb.Service.{1}.svc/{2}", m_sUrl, sService, sEndpoint));
        }

        /// <summary>
        /// The proxy is built from the "ServiceBinding" configuration and then pointed at the local
        /// server; GetKey must succeed before the password, encrypted with its public key, goes to
        /// Authenticate.
        /// </summary>
        private AuthenticateResponse SignIn(string sUser, string sPassword)
        {
            using (var oService = new AuthenticationServiceClient("ServiceBinding"))
            {
                oService.Endpoint.Address = MakeAddress("AuthenticationService");
                var oKey = oService.GetKey(COMPANY, sUser);
                Assert.True(oKey.Success);
                return oService.Authenticate(COMPANY, sUser, EncryptionHelper.Encrypt(sPassword, oKey.PublicKey), false, "4.2.0.0001", "4.2.0.0001");
            }
        }

        [Fact]
        public void SignedInUserUploadsARelayFileAndDownloadsIt()
        {
            var oAuth = SignIn("tech@example.com", "Relay#42");
            Assert.True(oAuth.Success);

            // The navigation channel of a version 4 server goes over the compressed endpoint, as MakeFactories makes it.
            Assert.StartsWith("4", oAuth.ServerCurrentVersion);
            var oNavigation = new ChannelFactory<INavigationServiceChannel>("compressBinding", MakeAddress("NavigationService", "compressBinding"));
            var oNavChannel = oNavigation.CreateChannel();
            // The channel is used for one call and closed; the store holds exactly one database,
            // and the signed-in user is its admin.
            var oDatabases = oNavChannel.GetDatabases(new GetDatabasesRequest { SessionToken = oAuth.SessionToken, UserId = oAuth.UserId });
            oNavChannel.Close();
            var oRoot = Assert.Single(oDatabases.Databases);
            Assert.True(oRoot.Permissions.UserIsAdmin);

            // A new relay with one named test plan is saved to the temp folder; a non-null result
            // is the only success check on the save.
            Relay oRelay = Relay.CreateNewRelay();
            var oHelper = new RelayIOHelper(oRelay);
            oHelper.InsertTestPlan(new ProtectionSuiteTestPlan { Label = "Plan 87T", Relay = oRelay }, -1);
            string sPath = Path.Combine(m_sFolder, "feeder.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));

            using (var oDevice = new DeviceServiceClient("ServiceBinding"))
            {
                oDevice.Endpoint.Address = MakeAddress("DeviceService");
                // The file's bytes are uploaded under a path inside the database, with Abort as
                // the concurrency strategy.
                var oSaved = oDevice.SavePsx(new SavePsxRequest
                {
                    SessionToken = oAuth.SessionToken, UserId = oAuth.UserId, DatabaseId = oRoot.Id,
                    File = File.ReadAllBytes(sPath), DatabaseRelativePath = "Substation A/feeder.psx", Comment = "commissioning",
                    ConcurrencyStrategy = Protection.Web.Interface.Enums.EConcurrencyStrategy.Abort
                });
                Assert.True(oSaved.Success);

                // This navigation channel uses the plain endpoint; a search by the name "feeder"
                // must find exactly the uploaded device, credited to the signed-in user.
                var oFactory = new ChannelFactory<INavigationServiceChannel>("ServiceBinding", MakeAddress("NavigationService"));
                var oChannel = oFactory.CreateChannel();
                var oFound = oChannel.FindDevice(new FindDeviceRequest { SessionToken = oAuth.SessionToken, UserId = oAuth.UserId, DatabaseId = oRoot.Id, Name = "feeder" });
                oChannel.Close();
                var oInfo = Assert.Single(oFound.DevicesFound);
                Assert.Equal("tech@example.com", oInfo.CreatedBy);

                // As the services helper's DownloadPackage: the file comes back and opens as a relay.
                var oPsx = oDevice.GetPsx(new GetPsxRequest { SessionToken = oAuth.SessionToken, UserId = oAuth.UserId, DatabaseId = oInfo.DatabaseId, DeviceId = oInfo.DeviceId });
                Assert.True(oPsx.Success);
                // The downloaded bytes open from memory as a relay with the one saved plan, and
                // the package is closed after the checks.
                Relay oBack = RelayIOHelper.OpenRelayFile(new MemoryStream(oPsx.File));
                Assert.Equal(1, oBack.IOHelper.TestPlanCount);
                Assert.Equal("Plan 87T", oBack.IOHelper.OpenTestPlanAt(0).Label);
                oBack.IOHelper.ClosePackage();
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndItsSessionOpensNothing()
        {
            // The password differs from the stored one only in the case of its first letter.
            var oAuth = SignIn("tech@example.com", "relay#42");

            Assert.False(oAuth.Success);
            Assert.Equal((int)EProtectionWebError.IncorrectUserOrPassword, oAuth.ErrorNumber);
            Assert.Null(oAuth.SessionToken);
            using (var oService = new AuthenticationServiceClient("ServiceBinding"))
            {
                oService.Endpoint.Address = MakeAddress("AuthenticationService");
                // CheckConnection is given a 32-byte array that no sign-in produced and must
                // return false.
                Assert.False(oService.CheckConnection(new byte[32]));
            }
        }
    }
}
