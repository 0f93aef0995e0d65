namespace Obsaro.F6.Model
{
    public enum ECTDirection
    {
        TowardsBus = 0,
        NEUTRALTOLINE = 1,
        WIRETONEUTRAL = 2,
        Reverse = 3,
        Forward = 4,
        ELECTRICAL = 5
    }
}
