/*
 * Names a notification recipient, which is either a database or a user.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbRecipient
    {
        /// <summary>
        /// When IsDatabase is true DbId identifies the recipient, otherwise UserId does.
        /// </summary>
        public bool IsDatabase { get; set; }
        public Guid? DbId { get; set; }
        public decimal? UserId { get; set; }
        public string Name { get; set; }
    }
}
