namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Passed to the controlling form along with a node that was clicked
    /// on in the tree control
    /// </summary>
    public enum EDbTreeControlAction
    {
          /// <summary>
          /// Actions are sent with the clicked node, and NormalSelection is the zero default.
          /// </summary>
          NormalSelection
        , RightMouseClick
        , BeforeMenuPopup
        , AfterMenuCollapse
        , MenuAdd
        , MenuDelete
        , MenuRename
        , MenuNotification
        , MenuDetails
        , NodeRenamed
    }
}
