namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Methods panel for over voltage relays, as the advanced wizard dialog holds it; the dialog uses
    /// none of its members yet.
    /// </summary>
    public class OvElementMethodsPanel : WizardInnerPanelBase
    {
    }
}
