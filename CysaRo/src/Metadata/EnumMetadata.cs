/*
 * Adds picklist lookup and insertion to Metadata. Codes can be given as strings or as values of
 * the enum type parameter, whose ToString name serves as the key.
 */
namespace Obsaro.Metadata
{
    using System;

    public class EnumMetadata<TPickListCodeEnum> : Metadata where TPickListCodeEnum: struct, IConvertible
    {
        /// <summary>
        /// Creates and stores an empty picklist when the code is missing, so the result is never
        /// null.
        /// </summary>
        public Picklist EnsurePicklist(string sCode)
        {
            if (!base.PickLists.ContainsKey(sCode))
            {
                Picklist picklist = new Picklist {
                    Code = sCode
                };
                base.PickLists[sCode] = picklist;
            }
            return base.PickLists[sCode];
        }

        /// <summary>
        /// Replaces any picklist under the same code. When both the old and the new picklist are of
        /// List type, the old items are appended after the new ones with no duplicate check, so old
        /// [A, B] and new [C] give [C, A, B].
        /// </summary>
        public Picklist EnsurePicklist(Picklist oNewPicklist)
        {
            string code = oNewPicklist.Code;
            Picklist picklist = base.PickLists.ContainsKey(code) ? base.PickLists[code] : null;
            if (((picklist != null) && (picklist.Type == EPicklistListType.List)) && (oNewPicklist.Type == EPicklistListType.List))
            {
                oNewPicklist.Items.AddRange(picklist.Items);
            }
            base.PickLists[code] = oNewPicklist;
            return oNewPicklist;
        }

        /// <summary>
        /// A missing code throws KeyNotFoundException from the dictionary indexer rather than
        /// returning null.
        /// </summary>
        public Picklist GetPicklist(TPickListCodeEnum eCode)
        {
            return base.PickLists[eCode.ToString()];
        }

        public Picklist GetPicklist(string sCode)
        {
            return base.PickLists[sCode];
        }

        public void PutPicklist(string sCode, Picklist oPicklist)
        {
            base.PickLists[sCode] = oPicklist;
        }
    }
}
