namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of user privileges. These are bit values that can be bitwise-ORed together to
    /// represent multiple privileges.
    /// </summary>
    [System.Flags]
    public enum ERequiredPrivilegeMask
    {
        /// <summary>
        /// None is a set bit rather than zero, so a mask test for None matches only masks that
        /// carry this bit.
        /// </summary>
        None   = 0x00000001,
        Query  = 0x00000002,
        Admin  = 0x00000004,
        Upload = 0x00000008,
        Notify = 0x00000010,
    }
}
