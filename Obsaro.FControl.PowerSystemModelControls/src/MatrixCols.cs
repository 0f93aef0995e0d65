namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Column of the impedance matrices that a fault element is connected to
    /// </summary>
    public enum MatrixCols
    {
        ZERO = 0,
        ONE = 1,
        TWO = 2,
        THREE = 3,
        FOUR = 4,
        FIVE = 5
    };
}
