/*
 * Lists test kinds numbered 0 to 15, with None as the zero default; inserting a member shifts
 * every later number.
 */
namespace Obsaro.Converter.Library
{
    public enum EF6tTestType
    {
        None,
        DiffChar,
        Directional,
        Extern,
        IChar,
        Notebook,
        Ramp,
        Ssimul,
        Synch,
        VFChar,
        VpHzRamp,
        Wavesim,
        ZChar,
        ZMTA,
        ZTime,
        DiffTime
    }
}
