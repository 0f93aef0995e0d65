/*
 * Holds a subfolder name and a file name together as one mutable pair; the constructor sets both
 * and either can be reassigned later.
 */
namespace Obsaro.Converter.Library
{
    public class ConversionFile
    {       
        public string SubFolderName { get; set; }
        public string FileName { get; set; }

        public ConversionFile(string subFolder, string fileName)
        {
            SubFolderName = subFolder;
            FileName = fileName;
        }
    }
}
