/*
 * Links an attachment's Guid to its file name.
 */
using System;

namespace Protection.Web.Interface.Classes
{
    public class PbAttachmentInfo
    {
        public Guid Id { get; set; }
        public string FileName { get; set; }
    }
}
