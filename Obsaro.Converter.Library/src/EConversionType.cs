/*
 * Lists the three conversion choices, File, Folder and Recurse, numbered 0 to 2.
 */
namespace Obsaro.Converter.Library
{
    public enum EConversionType
    {
        File,
        Folder,
        Recurse
    }
}
