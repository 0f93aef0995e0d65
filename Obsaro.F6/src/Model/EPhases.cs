namespace Obsaro.F6.Model
{
    public enum EPhases
    {
        SinglePhase = 0,
        ThreePhase = 1,
        Single = 2,
        ThreePhaseWye = 3,
        ThreePhaseDelta = 4,
        esingle = 5
    }
}
