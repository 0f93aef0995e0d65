using System.Text;
using System.IO;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Static methods for reading and writing Comtrade header (.HDR) files.
    /// </summary>
    public class ComtradeHeaderFileIO
    {
        
        /// <summary>
        /// Loads header file (.HDR) into a ComtradeHeader. 
        /// </summary>
        /// <param name="filename">The HDR file name</param>        
        /// <param name="oHeader">Comtrade header.</param>
        public static void ComtradeHdrLoad(string filename, ComtradeHeader oHeader)
        {
            // A missing file leaves HeaderText as it was and raises no error.
            if(!File.Exists(filename))
            {
                return;
            }

            StreamReader inFile = null;
            try
            {
                System.Text.Encoding inFileEncoding = System.Text.Encoding.ASCII;

                
                // Read as ASCII, so any byte above 127 becomes '?' in HeaderText.
                inFile = new StreamReader(filename, inFileEncoding);

                // Get Header File Text
                oHeader.HeaderText = inFile.ReadToEnd();
            }
            finally
            {
                if (inFile != null)
                {
                    // Closed in finally, so the file handle is released even if the read throws.
                    inFile.Close();
                }
            }
            
        }

        /// <summary>
        /// Saves a Comtrade .HDR format file. 
        /// </summary>
        /// <param name="filename">The filename</param>         
        public static void ComtradeHdrSave(string filename, ComtradeHeader oHeader)
        {
            StreamWriter inFile = null;
            try
            {
                // False overwrites any existing file rather than appending to it.
                bool bAppend = false;
                // Characters outside ASCII are written as '?'.
                System.Text.Encoding outFileEncoding = System.Text.Encoding.ASCII;

                // Opens inFile
                inFile = new StreamWriter(filename, bAppend, outFileEncoding);

                // Write comtrade header text
                inFile.Write(oHeader.HeaderText);
            }
            finally
            {
                if (inFile != null)
                {
                    inFile.Close();
                }
            }

        }

    }
}
