/*
 * Holds one nameplate field value: id, code, name, value and update date, all set by the
 * five-argument constructor. ContextDependentChoiceList starts as an empty list under either
 * constructor, so it is not null unless reassigned.
 */
using System;
using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    public class NameplateDetail
    {
        public Guid Id;
        public string Code;
        public string Name;
        public string Value;
        public DateTime UpdateDate;
        public List<String> ContextDependentChoiceList = new List<String>();

        public NameplateDetail(Guid id, string code, string name, string value, DateTime updateDate)
        {
            this.Id = id;
            this.Code = code;
            this.Name = name;
            this.Value = value;
            this.UpdateDate = updateDate;
        }

        public NameplateDetail() { }
    }
}
