// Stand-in for the O2S PDFView4NET page layout a viewer opens with (the catalog's /PageLayout).
namespace O2S.Components.PDFView4NET
{
    public enum PDFPageLayout
    {
        SinglePage,
        /// <summary>No layout named: the catalog's entry is taken out and the viewer chooses.</summary>
        Default
    }
}
