// Stand-in for the ProtectionWeb server's NotificationService: the notifications a user sent and received,
// their status, and the documents attached to them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Obsaro.F6.IO;
using Obsaro.PSLib.ProtectionWeb.Notification;

namespace ProtectionWebServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class NotificationService : INotificationService
    {
        private readonly PWebStore m_oStore;
        private readonly SessionTable m_oSessions;

        public NotificationService(PWebStore oStore, SessionTable oSessions)
        {
            m_oStore = oStore;
            m_oSessions = oSessions;
        }

        private static T Refuse<T>(EProtectionWebError eError) where T : Response, new()
        {
            return new T { Success = false, ErrorNumber = (int)eError, ExceptionMessage = eError.ToString() };
        }

        public GetNotificationsResponse GetNotifications(GetNotificationsRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                if (oUser == null)
                {
                    return Refuse<GetNotificationsResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var aoNotifications = m_oStore.Data.Notifications
                    .Where(o => request.Sent ? o.SenderId == oUser.Id : o.RecipientIds.Contains(oUser.Id))
                    .Select(o => new NotificationInfo { Status = o.Status }).ToArray();
                return new GetNotificationsResponse { Success = true, Notifications = aoNotifications };
            }
        }

        public UpdateNotificationResponse UpdateNotification(UpdateNotificationRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                var oNotification = m_oStore.Data.Notifications.FirstOrDefault(o => o.Id == request.RecipientId);
                if (oUser == null || oNotification == null || !oNotification.RecipientIds.Contains(oUser.Id))
                {
                    return Refuse<UpdateNotificationResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                oNotification.Status = request.Status;
                oNotification.Completed = request.CompletedDate;
                m_oStore.Save();
                return new UpdateNotificationResponse { Success = true };
            }
        }

        public AttachDocumentToNotificationResponse AttachDocumentToNotification(AttachDocumentToNotificationRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                var oNotification = m_oStore.Data.Notifications.FirstOrDefault(o => o.Id == request.NotificationId);
                if (oUser == null || oNotification == null || oNotification.SenderId != oUser.Id)
                {
                    return Refuse<AttachDocumentToNotificationResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var oId = Guid.NewGuid();
                File.WriteAllBytes(m_oStore.FilePath(oId), request.Attachment ?? new byte[0]);
                oNotification.AttachmentIds.Add(oId);
                m_oStore.Save();
                return new AttachDocumentToNotificationResponse { Success = true };
            }
        }

        /// <summary>A notification from the session's user to the users named; a name the server does not hold is refused.</summary>
        public SendNotificationResponse SendNotification(SendNotificationRequest request)
        {
            lock (m_oStore.Lock)
            {
                var oUser = m_oSessions.UserOf(request.SessionToken, request.UserId);
                if (oUser == null)
                {
                    return Refuse<SendNotificationResponse>(EProtectionWebError.UserIsNotAuthorizedForThisAction);
                }
                var cRecipients = (request.Recipients ?? new Recipient[0])
                    .Select(r => m_oStore.Data.Users.FirstOrDefault(u => String.Equals(u.Name, r.UserName, StringComparison.OrdinalIgnoreCase))).ToList();
                if (cRecipients.Count == 0 || cRecipients.Contains(null))
                {
                    return Refuse<SendNotificationResponse>(EProtectionWebError.InvalidData);
                }
                m_oStore.Data.Notifications.Add(new NotificationRecord
                {
                    Id = Guid.NewGuid(), SenderId = oUser.Id, RecipientIds = cRecipients.Select(u => u.Id).ToList(), Message = request.Message,
                    Status = "Sent", Sent = DateTime.UtcNow, CompleteBy = request.CompleteByDate, AttachmentIds = new List<Guid>()
                });
                m_oStore.Save();
                return new SendNotificationResponse { Success = true };
            }
        }

        // The address book and attachments carry no fields the stand-in could return: refused.
        public GetAddressBookUsersResponse GetAddressBookUsers(GetAddressBookUsersRequest request) { return Refuse<GetAddressBookUsersResponse>(EProtectionWebError.TechnicalError); }
        public GetAttachmentResponse GetAttachment(GetAttachmentRequest request) { return Refuse<GetAttachmentResponse>(EProtectionWebError.TechnicalError); }
    }
}
