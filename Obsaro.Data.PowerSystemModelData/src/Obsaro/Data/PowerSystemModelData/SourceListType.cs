namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// Which quantities a new SourceList starts with: the phase quantities VA to IC or the
    /// symmetric components V0 to I2
    /// </summary>
    public enum SourceListType
    {
        A = 0,
        Symmetric = 1
    };
}
