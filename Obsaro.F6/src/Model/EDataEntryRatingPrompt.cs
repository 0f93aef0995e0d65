namespace Obsaro.F6.Model
{
    public enum EDataEntryRatingPrompt
    {
        None = 0,
        Auto = 1,
        ManualPrompt = 2,
        UseStepLevel = 3,
        Manual = 4,
        Prompt = 5,
        Automatic = 6,
        DontShow = 7,
        Evaluate = 8
    }
}
