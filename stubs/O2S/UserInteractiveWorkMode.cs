// Stand-in for the O2S PDFView4NET view modes: what a mouse click on the page does.
namespace O2S.Components.PDFView4NET
{
    public enum UserInteractiveWorkMode
    {
        None,
        PanAndScan,
        Edit,
        AddTextBoxField,
        AddCheckBoxField,
        AddListBoxField,
        AddDropDownListField
    }
}
