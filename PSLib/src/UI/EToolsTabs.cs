namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of globals tools specific tabs that can appear on a variant part of a multi-variant tab control.
    /// </summary>
    public enum EToolsTabs
    {
          /// <summary>
          /// Values follow declaration order, so new tools go at the end to keep stored values
          /// stable.
          /// </summary>
          CharacteristicsEditor
        , ProtestConverter
        , Equations
        , PWebUpload
        , Notifications
        , F6testConverter
        , Iec61850Tools
        , VectorCalc
        , Scripting
        , Automation
        , MyBelravelWorkorders
        , Touchup
        , Archive
        , BelravelOpenArchive
    }
}
