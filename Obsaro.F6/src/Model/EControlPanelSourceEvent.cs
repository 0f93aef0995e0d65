namespace Obsaro.F6.Model
{
    public enum EControlPanelSourceEvent
    {
        Not = 0,
        // EFpTimerControl's values, which CPSourceEvent sends to the front panel.
        SourceOn = 1,
        SourceOff = 2,
        StepChange = 4
    }
}
