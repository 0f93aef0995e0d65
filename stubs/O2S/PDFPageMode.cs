// Stand-in for the O2S PDFView4NET page mode a viewer opens with (the catalog's /PageMode).
namespace O2S.Components.PDFView4NET
{
    public enum PDFPageMode
    {
        UseNone
    }
}
