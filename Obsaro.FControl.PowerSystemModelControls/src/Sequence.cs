namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Index in the arrays of the sequence networks, positive first (sourceSeqImp[x, 0] is the
    /// positive-sequence column); the tapped parallel line also indexes its sources, load currents
    /// and line rows with it: POS the first, NEG the second, ZERO the third
    /// </summary>
    public enum Sequence
    {
        POS = 0,
        NEG = 1,
        ZERO = 2
    };
}
