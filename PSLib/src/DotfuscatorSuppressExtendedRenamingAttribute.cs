using System;

namespace Obsaro.PSLib
{
    /// <summary>
    /// Marks a class whose member names must stay as written (the panels that bind grid columns by
    /// name); it has no effect at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class DotfuscatorSuppressExtendedRenamingAttribute : Attribute
    {
    }
}
