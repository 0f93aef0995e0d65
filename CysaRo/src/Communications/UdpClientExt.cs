using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.Communications
{
    public class UdpClientExt : UdpClient
    {
        #region Public Properties

        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Socket")]
        public Socket Socket
        {
            get { return this.Client; }
        }

        #endregion
    }
} // Obsaro.Communications
