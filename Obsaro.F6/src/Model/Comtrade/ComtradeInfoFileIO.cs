/*
 * Copies the whole text of a Comtrade info (.INF) file into the InfoText of a ComtradeHeader, and
 * writes it back out, in ASCII in both directions.
 */
using System.Text;
using System.IO;

namespace Obsaro.F6.Model.Comtrade
{
    public class ComtradeInfoFileIO
    {

        public static void ComtradeInfoLoad(string filename, ComtradeHeader oHeader)
        {
            // if file doesn't exist, return
            if (!File.Exists(filename))
            {
                // A missing file is not an error: InfoText keeps whatever value it already had.
                return;
            }

            StreamReader inFile = null;
            try
            {
                System.Text.Encoding inFileEncoding = System.Text.Encoding.ASCII;



                // The whole file becomes one string, with no parsing or validation.
                inFile = new StreamReader(filename, inFileEncoding);

                // Get Info File Text
                oHeader.InfoText = inFile.ReadToEnd();
            }
            finally
            {
                if (inFile != null)
                {
                    // Closing in finally releases the file even when reading throws.
                    inFile.Close();
                }
            }

        }

        /// <summary>
        /// Saves a Comtrade .INF format file. 
        /// </summary>
        /// <param name="filename">The filename</param>         
        public static void ComtradeInfoSave(string filename, ComtradeHeader oHeader)
        {
            StreamWriter inFile = null;
            try
            {
                // With append false, an existing file is overwritten rather than extended.
                bool bAppend = false;
                System.Text.Encoding outFileEncoding = System.Text.Encoding.ASCII;

                // Opens inFile
                inFile = new StreamWriter(filename, bAppend, outFileEncoding);

                // Write comtrade info text
                inFile.Write(oHeader.InfoText);
            }
            finally
            {
                // Closes Output Stream
                if (inFile != null)
                {
                    inFile.Close();
                }
            }

        }

    }
}
