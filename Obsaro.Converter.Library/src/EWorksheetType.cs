/*
 * Two worksheet kinds; Worksheet is zero and so the default.
 */
namespace Obsaro.Converter.Library
{
    public enum EWorksheetType
    {
        Worksheet,
        GenericFunction
    }
}
