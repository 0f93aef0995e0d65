// Stand-in for the O2S PDFView4NET field kinds.
namespace O2S.Components.PDFView4NET.Forms
{
    public enum PDFFieldType
    {
        NoType,
        TextBox,
        CheckBox,
        RadioButton,
        PushButton,
        ListBox,
        DropDownList,
        DigitalSignature,
        // a choice field shown as a drop-down list
        ComboBox = DropDownList
    }
}
