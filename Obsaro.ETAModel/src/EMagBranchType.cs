namespace Obsaro.ETAModel
{
    /// <summary>
    /// Type of connections of branch 
    /// </summary>
    public enum EMagBranchType
    {
        /// <summary>
        /// undefined magnetization branch type
        /// </summary>
        undefined = 0, 

        /// <summary>
        /// star-connected magnetization branch type
        /// </summary>
        star = 1, 

        /// <summary>
        /// delta-connected magenetization branch type
        /// </summary>
        delta = 2
    } 


}
