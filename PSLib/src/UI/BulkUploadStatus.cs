/*
 * Plain mutable holder with no logic: two integer counters, two path strings and an error text
 * builder, all set and read directly by callers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.PSLib.UI {
    internal class BulkUploadStatus {
        public int FileCount { get; set; }
        public int ErrCount {get; set;}
        public string FullPath { get; set; }
        public string RelPath { get; set; }
        /// <summary>
        /// Starts null because nothing here creates it, so a caller must assign a builder before
        /// appending to it.
        /// </summary>
        public StringBuilder ErrorStringBuilder { get; set; }
    }
}
