/*
 * One logged change to an object: its type and id, the change kind, who made it and when, and the
 * original and conflicting values.
 */
using System;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace

namespace Protection.Web.Interface.Classes
{
    public class PbPsxUploadLog
    {
        public EObjectType ObjectType { get; set; }
        public Guid ObjectId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public EChangeType ChangeType { get; set; }
        public string UserName { get; set; }
        public string ChangedTime { get; set; }
        public string OriginalValue { get; set; }
        public string OriginalUpdateBy { get; set; }
        /// <summary>
        /// OriginalUpdateDate is a non-nullable DateTime, while ChangedTime is kept as text.
        /// </summary>
        public DateTime OriginalUpdateDate { get; set; }
        public string ConflictValue { get; set; }
    }
}
