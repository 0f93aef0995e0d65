namespace Obsaro.Forms
{
    /// <summary>
    /// The state SS1Analysis.GetPreorPostState builds: before or after the fault
    /// </summary>
    public enum PreOrPost
    {
        Pre = 0,
        Post = 1
    }
}
