// Service reference contract written from the client's calls: the channel the client's factories make.
using System.ServiceModel;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    public interface INotificationServiceChannel : INotificationService, IClientChannel
    {
    }
}
