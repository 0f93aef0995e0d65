// Service reference contract written from the client's calls: the operations of the service.
using System;
using System.ServiceModel;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    [ServiceContract(ConfigurationName = "ProtectionWeb.Notification.INotificationService")]
    public interface INotificationService
    {
        [OperationContract]
        GetNotificationsResponse GetNotifications(GetNotificationsRequest request);

        [OperationContract]
        SendNotificationResponse SendNotification(SendNotificationRequest request);

        [OperationContract]
        UpdateNotificationResponse UpdateNotification(UpdateNotificationRequest request);

        [OperationContract]
        GetAddressBookUsersResponse GetAddressBookUsers(GetAddressBookUsersRequest request);

        [OperationContract]
        AttachDocumentToNotificationResponse AttachDocumentToNotification(AttachDocumentToNotificationRequest request);

        [OperationContract]
        GetAttachmentResponse GetAttachment(GetAttachmentRequest request);
    }
}
