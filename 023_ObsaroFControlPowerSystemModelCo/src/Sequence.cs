namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Index of a sequence network (zero, positive, negative) in the sequence arrays
    /// </summary>
    public enum Sequence
    {
        ZERO = 0,
        POS = 1,
        NEG = 2
    };
}
