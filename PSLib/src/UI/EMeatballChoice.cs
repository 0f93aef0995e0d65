namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the meatball menu choices.
    /// </summary>
    public enum EMeatballChoice
    {
          /// <summary>
          /// Undefined is last, not zero, so a default-initialised field reads as ProtSuite.
          /// </summary>
          ProtSuite
        , MRU
        , Tools
        , Converter
        , Wizard
        , New
        , File
        , Cal
        , Instr
        , Work
        , CP
        , Admin
        , Undefined
        
    }
}
