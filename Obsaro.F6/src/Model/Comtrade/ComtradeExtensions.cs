using System.Text;
using System.IO;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Static methods for reading and writing the vendor-specific (.DBC) file, held as one block
    /// of text in the header's extension text.
    /// </summary>
    public class ComtradeExtensions
    {
        public static void ComtradeDBCLoad(string filename, ComtradeHeader oHeader)
        {
            // A missing file leaves ExtensionText unchanged and raises no error.
            if (!File.Exists(filename))
            {
                return;
            }

            StreamReader inFile = null;
            try
            {
                inFile = new StreamReader(filename, Encoding.ASCII);
                oHeader.ExtensionText = inFile.ReadToEnd();
            }
            finally
            {
                if (inFile != null)
                {
                    inFile.Close();
                }
            }
        }

        public static void ComtradeDBCSave(string filename, ComtradeHeader oHeader)
        {
            StreamWriter outFile = null;
            try
            {
                outFile = new StreamWriter(filename, false, Encoding.ASCII);
                outFile.Write(oHeader.ExtensionText);
            }
            finally
            {
                if (outFile != null)
                {
                    outFile.Close();
                }
            }
        }
    }
}
