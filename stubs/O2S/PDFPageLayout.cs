// Stand-in for the O2S PDFView4NET page layout a viewer opens with (the catalog's /PageLayout).
namespace O2S.Components.PDFView4NET
{
    public enum PDFPageLayout
    {
        SinglePage
    }
}
