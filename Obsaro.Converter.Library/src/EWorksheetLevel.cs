/*
 * Lists worksheet levels numbered 0 to 4, with TestDefinitionLevel as the default.
 */
namespace Obsaro.Converter.Library
{
    public enum EWorksheetLevel
    {
        TestDefinitionLevel,
        FunctionLevel,
        ZElementLevel,
        IVFElementLevel,
        DiffElementLevel
    }
}
