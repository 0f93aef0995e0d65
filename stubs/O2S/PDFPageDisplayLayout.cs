// Stand-in for the O2S PDFView4NET arrangement of pages in the view.
namespace O2S.Components.PDFView4NET
{
    public enum PDFPageDisplayLayout
    {
        OneColumn
    }
}
