/*
 * An attachment stored as raw bytes, with its id, folder, numeric file id and file name.
 */
using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Model
{
    public class DeviceAttachment
    {
        public Guid DeviceAttachmentId { get; set; }
        public string PsxFolder { get; set; }
        public byte[] Attachment { get; set; }
        public long FileId { get; set; }
        public string FileName { get; set; }
    }
}
