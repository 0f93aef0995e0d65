namespace Obsaro.F6.Model
{
    public enum EPhaseAction
    {
        None = 0,
        Fixed = 1,
        ActionDelta = 2,
        Action = 3,
        NoChange = 4,
        Preset = 5,
        ActionAdd = 6,
        ActionMultiply = 7,
        HoldLast = 8,
        Offset = 9,
        FixValue = 10,
        Ramp = 11,
        System = 12,
        CaptureResult = 13,
        SetToAngleOffset = 14,
        SteadyState = 15,
        Vary = 16,
        Directed = 17,
        ActionShift = 18,
        NotDefined = 19,
        Relative = 20,
        Add = 21,
        NoAction = 22,
        DoNothing = 23
    }
}
