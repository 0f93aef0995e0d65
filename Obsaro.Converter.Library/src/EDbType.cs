/*
 * Names a database type, with Unknown as the zero default.
 */
namespace Obsaro.Converter.Library
{
    public enum EDbType
    {
        Unknown,
        Sybase5,
        Sybase12
    }
}
