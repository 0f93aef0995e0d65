// Stand-in for the O2S PDFView4NET page mode a viewer opens with (the catalog's /PageMode).
namespace O2S.Components.PDFView4NET
{
    public enum PDFPageMode
    {
        UseNone,
        /// <summary>No mode named: the catalog's entry is taken out and the viewer chooses.</summary>
        Default
    }
}
