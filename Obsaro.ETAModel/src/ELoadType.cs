namespace Obsaro.ETAModel
{
     public enum ELoadType
     {
         /// <summary>
         /// Values start at 1, so a default-initialised field holds 0, which matches no load type.
         /// </summary>
         Star = 1, //star load
         Delta = 2 //delta load
     }
}
