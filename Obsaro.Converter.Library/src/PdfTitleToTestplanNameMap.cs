/*
 * Plain pair linking a PDF title to a test plan name, with no logic.
 */
using System;

namespace Obsaro.Converter.Library
{
    public class PdfTitleToTestplanNameMap
    {
        public string PdfTitle { get; set; }
        public string TestplanName { get; set; }
    }
}
