// Stand-in for the ProtectionWeb server's sessions: the tokens handed out at sign-in and the users they stand for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ProtectionWebServer
{
    public class SessionTable
    {
        private readonly Dictionary<string, Guid> m_cSessions = new Dictionary<string, Guid>();
        private readonly PWebStore m_oStore;

        public SessionTable(PWebStore oStore)
        {
            m_oStore = oStore;
        }

        public byte[] Open(Guid oUserId)
        {
            var abToken = new byte[32];
            using (var oRandom = RandomNumberGenerator.Create())
            {
                oRandom.GetBytes(abToken);
            }
            lock (m_cSessions)
            {
                m_cSessions[Convert.ToBase64String(abToken)] = oUserId;
            }
            return abToken;
        }

        public void Close(byte[] abToken)
        {
            if (abToken == null)
            {
                return;
            }
            lock (m_cSessions)
            {
                m_cSessions.Remove(Convert.ToBase64String(abToken));
            }
        }

        /// <summary>The user of a live session whose token and user id match, else null.</summary>
        public UserRecord UserOf(byte[] abToken, Guid oUserId)
        {
            if (abToken == null)
            {
                return null;
            }
            Guid oId;
            lock (m_cSessions)
            {
                if (!m_cSessions.TryGetValue(Convert.ToBase64String(abToken), out oId))
                {
                    return null;
                }
            }
            if (oUserId != Guid.Empty && oUserId != oId)
            {
                return null;
            }
            return m_oStore.Data.Users.FirstOrDefault(o => o.Id == oId);
        }
    }
}
