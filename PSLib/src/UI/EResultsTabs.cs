namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A list of inner tab captions that can appear on a variant part of a multi-variant tab control when a test plan, test set,
    /// or test has been selected.
    /// </summary>
    public enum EResultsTabs
    {
          /// <summary>
          /// Tabulation is the zero value and therefore the default for an unset field.
          /// </summary>
          Tabulation
        , Notes
        , Overlays
        , Inspection
        , View
    }
}
