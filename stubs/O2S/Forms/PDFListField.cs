// Stand-in for the O2S PDFView4NET choice field (list box or drop-down list): its items are the
// field's /Opt entries, its value the chosen item's export value.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFListField : PDFField
    {
        private const int c_iSortFlag = 1 << 19;
        private PDFListItemCollection m_cItems;

        internal PDFListField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
        {
        }

        internal override void Rebind(PdfDictionary oField)
        {
            base.Rebind(oField);
            m_cItems = null;
        }

        public PDFListItemCollection Items
        {
            get
            {
                if (m_cItems == null)
                    m_cItems = new PDFListItemCollection(m_oField);
                return m_cItems;
            }
        }

        /// <summary>The position among the items of the chosen one, or -1; setting it chooses that item.</summary>
        public int SelectedIndex
        {
            get
            {
                string sValue = GetValueText();
                for (int ix = 0; ix < Items.Count; ix++)
                    if (Items[ix].Value == sValue)
                        return ix;
                return -1;
            }
            set { SetValueText(value < 0 ? string.Empty : Items[value].Value); }
        }

        /// <summary>The chosen item, or null; setting it writes the item's export value to the field.</summary>
        public PDFListItem SelectedItem
        {
            get
            {
                int ix = SelectedIndex;
                return ix < 0 ? null : Items[ix];
            }
            set { SetValueText(value == null ? string.Empty : value.Value); }
        }

        public bool Sort
        {
            get { return GetFlag(c_iSortFlag); }
            set { SetFlag(c_iSortFlag, value); }
        }
    }
}
